namespace JalbeLio
{
    /// <summary>
    /// An invitation to one signer of a document.
    /// </summary>
    public class Invitaion
    {
        public int id { get; set; }
        public string recipientName { get; set; }
        public string recipientEmail { get; set; }
        public string GUID { get; set; }

        public void setSigner(string name, string email)
        {
            recipientName = name;
            recipientEmail = email;
        }
    }
}
