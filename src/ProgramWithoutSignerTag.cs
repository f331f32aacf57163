using System;

namespace JalbeLio
{
    /// <summary>
    /// Uploads files with no preset signers or tags and marks the request for user review, so the
    /// designer page opens in the browser, behind the service's sign-in, once the upload returns.
    /// </summary>
    static class ProgramWithoutSignerTag
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string testEndpoint = "https://test.esign.example/api/";
            string testUi = "https://test.esign.example/UI/";
            string email = "user01@esign.example" ;
            string pass = "YOUR_PASSWORD";

            Norsavo api = new Norsavo(email, pass);
            api.baseUrl = testEndpoint;

            System.Console.WriteLine("JalbeLio Demo ...");

            //get current account's details
            Client account = api.GetAccount();
            System.Console.WriteLine("Your account:" + account.email + "(" + account.firstname + " " + account.lastname + "), account id:" + account.id + ", status:" + account.status);

            //get the first 5 documents of the current account
            JsonResultDocumentList<Documents> allDocuments = api.GetDocumentList(1, 5);
            System.Console.WriteLine("");
            System.Console.WriteLine("You have " + allDocuments.documentCount + " documents.");
            System.Console.WriteLine("");
            foreach (Documents doc in allDocuments.documents)
            {
                System.Console.WriteLine("DocId: " + doc.id + ", " + doc.title + ", " + doc.GUID + "," + doc.signingStatus);
            }


            //get the first document detail
            if (allDocuments.documents.Count > 0)
            {
                // Reached only when the list is non-empty, so an account with no documents skips
                // the detail lookup.
                int docId = allDocuments.documents[0].id;
                JsonResultDocument myDocument = api.GetOneDocument(docId);
                System.Console.WriteLine("");
                System.Console.WriteLine("the detail of the first doc:" + docId);

                //show all the invitations of the first document
                System.Console.WriteLine("Invitations:" + myDocument.document.invitations.Count);
                foreach (Invitaion i in myDocument.document.invitations)
                {
                    System.Console.WriteLine("id:" + i.id + ", recipient:" + i.recipientName + "," + i.recipientEmail+"; GUID: "+ i.GUID);
                }
            }


            //send a document request
            DocumentWithoutSignerTag newDocument = new DocumentWithoutSignerTag();
            // The local time keeps titles apart between runs; its format follows the current
            // culture.
            newDocument.title = "CSharp API Test " + System.DateTime.Now.ToString();
            newDocument.senderName = "C# API";
            newDocument.senderEmail = "sender@email";
            newDocument.documentType = (int)API.DocumentType.Signing;
            // UserReview is what makes the browser step at the end run; any other status leaves
            // the request without opening the designer.
            newDocument.signingStatus = (int)API.SigningStatus.UserReview;

            //document setting
            DocumentSetting setting = new DocumentSetting();
            setting.postBackUrl = "[http://your_callback_url]"; //encode the url in client side
            newDocument.documentSetting = setting;

            //prepare the files you are going to upload
            string parentFolder = System.IO.Directory.GetParent(System.IO.Directory.GetCurrentDirectory()).Parent.Parent.FullName;
            string docs = parentFolder + "\\docs";
            string[] theFilesYouWantToSend = new string[] { docs + "\\doc01.doc", docs + "\\example_doc_01.pdf" };

            JsonResultDocument newDocResult = api.sendDocumentWithoutSignerTag(newDocument, theFilesYouWantToSend);
            System.Console.WriteLine("New document has been added, id:" + newDocResult.document.id+", Title:"+newDocResult.document.title+ "; GUID: "+ newDocResult.document.GUID);

            // Checks the status set locally on newDocument, not one returned in newDocResult.
            if (newDocument.signingStatus == (int)API.SigningStatus.UserReview)
            {
                //send back the request URL to your clients
                string url = testEndpoint
                         + "v2/user/login?email=" + System.Web.HttpUtility.UrlEncode(email)
                         + "&referrer=" + testUi + "documentDesigner2.html?id=" + newDocResult.document.id.ToString();
                //auto open the URL on browser if the document is waiting for review
                System.Diagnostics.Process.Start(url);

            }

            System.Console.WriteLine("Press ENTER to exit.");
            // Console input is line-buffered, so Read returns only after ENTER and the window
            // stays open until then.
            System.Console.Read();

        }
    }
}
