using System.Collections.Generic;

namespace JalbeLio
{
    /// <summary>
    /// One page of the account's documents, with the count of all of them.
    /// </summary>
    public class JsonResultDocumentList<T>
    {
        public int documentCount { get; set; }
        public List<T> documents { get; set; }
    }
}
