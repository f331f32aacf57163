using RestSharp;
using RestSharp.Authenticators;
using RestSharp.Serialization.Json;
using System.Web;

namespace JalbeLio
{
    /// <summary>
    /// Client of the e-signing web API. Each call signs in with HTTP Basic authentication; a call
    /// that fails or that the service refuses throws an HttpException carrying the HTTP status.
    /// </summary>
    public class Norsavo
    {
        private readonly string email;
        private readonly string pass;

        /// <summary>
        /// The API's address, ending in a slash; the calls' paths are relative to it.
        /// </summary>
        public string baseUrl { get; set; }

        public Norsavo(string email, string pass)
        {
            this.email = email;
            this.pass = pass;
        }

        public Client GetAccount()
        {
            return Execute<Client>(new RestRequest("v2/user", Method.GET));
        }

        /// <summary>
        /// One page of the account's documents, newest first; pages are counted from 1.
        /// </summary>
        public JsonResultDocumentList<Documents> GetDocumentList(int page, int pageSize)
        {
            RestRequest request = new RestRequest("v2/documents", Method.GET);
            request.AddQueryParameter("page", page.ToString());
            request.AddQueryParameter("pageSize", pageSize.ToString());
            return Execute<JsonResultDocumentList<Documents>>(request);
        }

        public JsonResultDocument GetOneDocument(int id)
        {
            RestRequest request = new RestRequest("v2/documents/{id}", Method.GET);
            request.AddUrlSegment("id", id.ToString());
            return Execute<JsonResultDocument>(request);
        }

        public JsonResultDocument sendDocument(Documents document, string[] paths)
        {
            return Send(document, paths);
        }

        public JsonResultDocument sendDocumentWithoutSignerTag(DocumentWithoutSignerTag document, string[] paths)
        {
            return Send(document, paths);
        }

        /// <summary>
        /// Posts the document's JSON in the form field "document" and each file under "files".
        /// </summary>
        private JsonResultDocument Send(object document, string[] paths)
        {
            RestRequest request = new RestRequest("v2/documents", Method.POST);
            request.AlwaysMultipartFormData = true;
            request.AddParameter("document", new JsonSerializer().Serialize(document));
            foreach (string path in paths)
            {
                request.AddFile("files", path);
            }
            return Execute<JsonResultDocument>(request);
        }

        private T Execute<T>(RestRequest request) where T : new()
        {
            RestClient client = new RestClient(baseUrl);
            client.Authenticator = new HttpBasicAuthenticator(email, pass);
            IRestResponse<T> response = client.Execute<T>(request);
            if (!response.IsSuccessful || response.ErrorException != null)
            {
                string message = response.ErrorMessage ?? (int)response.StatusCode + " " + response.StatusDescription + ": " + response.Content;
                throw new HttpException((int)response.StatusCode, message, response.ErrorException);
            }
            return response.Data;
        }
    }
}
