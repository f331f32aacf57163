namespace JalbeLio
{
    /// <summary>
    /// A document request with no preset signers or tags; they are added in the review page.
    /// </summary>
    public class DocumentWithoutSignerTag
    {
        public string title { get; set; }
        public string senderName { get; set; }
        public string senderEmail { get; set; }
        public int? documentType { get; set; }
        public int? signingStatus { get; set; }
        public DocumentSetting documentSetting { get; set; }
    }
}
