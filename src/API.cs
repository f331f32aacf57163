namespace JalbeLio
{
    /// <summary>
    /// Values that the web API takes for a document's type and status.
    /// </summary>
    public static class API
    {
        public enum DocumentType
        {
            Signing
        }

        public enum SigningStatus
        {
            Waiting,
            UserReview
        }
    }
}
