namespace JalbeLio
{
    /// <summary>
    /// Settings sent with a document request.
    /// </summary>
    public class DocumentSetting
    {
        public string postBackUrl { get; set; }
        /// <summary>
        /// Nullable, so a setting left unset is not sent as zero days.
        /// </summary>
        public int? expireDaysAfterSent { get; set; }
    }
}
