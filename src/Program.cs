using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace JalbeLio
{
    /// <summary>
    /// Presets two signers and four tags and sends with Waiting status, so the browser step at the
    /// end is skipped.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            string testEndpoint = "http://localhost/api/";
            string testUi = "http://localhost/UI/";
            string email = "demo.user@esign.example" ;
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
            Documents newDocument = new Documents();
            newDocument.title = "CSharp API Test " + System.DateTime.Now.ToString();
            newDocument.senderName = "C# API";
            newDocument.senderEmail = "sender@email";
            newDocument.documentType = (int)API.DocumentType.Signing;
            // Waiting instead of UserReview means the UserReview check at the end is false and no
            // designer page opens.
            newDocument.signingStatus = (int)API.SigningStatus.Waiting;

            //document setting
            DocumentSetting setting = new DocumentSetting();
            setting.postBackUrl = "[http://your_callback_url]"; //encode the url in client side
            // 3650 days is roughly ten years.
            setting.expireDaysAfterSent = 3650;//auto void the document after X days if it is not signed by rignts people. Must be a positive integer# .
            newDocument.documentSetting = setting;

            //prepare other signers
            List<Invitaion> invitations = new List<Invitaion>();
            Invitaion signer1 = new Invitaion();
            signer1.setSigner("User 01", "signer1@youremail.ca");
            invitations.Add(signer1);
            Invitaion signer2 = new Invitaion();
            signer2.setSigner("User 02", "signer2@youremail.ca");
            invitations.Add(signer2);
            newDocument.invitations = invitations;

            //add tags
            List<Tag> tags = new List<Tag>();

            // The tag list is assigned by reference as well; a tag built but never added to it is
            // not sent.
            Tag tag_1_left = new Tag();
            tag_1_left.setTag("sign", "sign01", 4, 1, 400, -2, true, "");
            tags.Add(tag_1_left);

            Tag tag_2_left_self = new Tag();
            tag_2_left_self.setTag("sign", "sign02", 4, 2, 100, 280, true, "");
            tags.Add(tag_2_left_self);

            Tag tag_3_left = new Tag();
            // This is the only tag here with a non-empty last argument; the others pass "".
            tag_3_left.setTag("text", "text tag for sign02", 4, 2, 100, 480, true, "AAAAA");
            tags.Add(tag_3_left);

            //add date tag by date
            Tag tag_4_left = new Tag();
            tag_4_left.setTag("date", "date tag for sign02", 4, 2, 200, 480, true, "");
            tags.Add(tag_4_left);

            //add tags into your request
            newDocument.tags = tags;

            //prepare the files you are going to upload
            string parentFolder = System.IO.Directory.GetParent(System.IO.Directory.GetCurrentDirectory()).Parent.Parent.FullName;
            string docs = parentFolder + "\\docs";
            string[] theFilesYouWantToSend = new string[] { docs + "\\doc01.doc", docs + "\\example_doc_01.pdf" };

            // The other entry point sends DocumentWithoutSignerTag through
            // sendDocumentWithoutSignerTag. This one sends Documents through sendDocument,
            // carrying the invitations and tags set above.
            JsonResultDocument newDocResult = api.sendDocument(newDocument, theFilesYouWantToSend);
            System.Console.WriteLine("New document has been added, id:" + newDocResult.document.id+", Title:"+newDocResult.document.title+ "; GUID: "+ newDocResult.document.GUID);

            // signingStatus is only ever set to Waiting above, so this branch runs only if that
            // line changes to UserReview.
            if (newDocument.signingStatus == (int)API.SigningStatus.UserReview)
            {
                //send back the request URL to your clients
                string url = testEndpoint
                         + "v2/user/login?email=" + System.Web.HttpUtility.UrlEncode(email)
                         + "&password=" + System.Web.HttpUtility.UrlEncode(pass)
                         + "&referrer=" + testUi + "documentDesigner2.html?id=" + newDocResult.document.id.ToString();
                //auto open the URL on browser if the document is waiting for review
                System.Diagnostics.Process.Start(url);

            }

            System.Console.WriteLine("Press ENTER to exit.");
            // Read returns only after ENTER because console input is line-buffered.
            System.Console.Read();

        }
    }
}
