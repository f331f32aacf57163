/*
 * A field's type, name, page, signer, position and value, held in plain settable properties;
 * setTag fills all of them in one call.
 */
namespace JalbeLio
{
    /// <summary>
    /// A field placed on a document page for one signer to fill in.
    /// </summary>
    public class Tag
    {
        public string type { get; set; }
        public string name { get; set; }
        public int page { get; set; }
        public int signer { get; set; }
        public int left { get; set; }
        public int top { get; set; }
        public bool required { get; set; }
        public string value { get; set; }

        /// <summary>
        /// Overwrites all eight properties at once, with no checks, so a page, signer or position
        /// is stored exactly as given.
        /// </summary>
        public void setTag(string type, string name, int page, int signer, int left, int top, bool required, string value)
        {
            this.type = type;
            this.name = name;
            this.page = page;
            this.signer = signer;
            this.left = left;
            this.top = top;
            this.required = required;
            this.value = value;
        }
    }
}
