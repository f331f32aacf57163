namespace JalbeLio
{
    /// <summary>
    /// A file stored with a document; nothing reads its fields, so it holds none.
    /// </summary>
    public class @file
    {
    }
}
