namespace JalbeLio
{
    /// <summary>
    /// The service's answer that carries one document.
    /// </summary>
    public class JsonResultDocument
    {
        public Documents document { get; set; }
    }
}
