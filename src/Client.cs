namespace JalbeLio
{
    /// <summary>
    /// The account that the API's credentials belong to.
    /// </summary>
    public class Client
    {
        public int id { get; set; }
        public string email { get; set; }
        public string firstname { get; set; }
        public string lastname { get; set; }
        public int? status { get; set; }
    }
}
