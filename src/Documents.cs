/*
 * Holds one document's data in public get/set properties: its identity, title, optional numeric
 * codes, sender details and lists of files, invitations and tags.
 */
using RestSharp;
using System.Collections.Generic;

namespace JalbeLio
{
    public class Documents
    {
        public int id { get; set; }
        public string title { get; set; }
        /// <summary>
        /// These three are nullable, so each can be null when no value is set.
        /// </summary>
        public int? signingStatus { get; set; }
        public int? documentType { get; set; }
        public int? signerCount { get; set; }
        public Client user { get; set; }
        public string senderName { get; set; }
        public string senderEmail { get; set; }
        public string DocumentRoot { get; set; }
        /// <summary>
        /// The @ prefix lets file be used as a type name.
        /// </summary>
        public List<@file> files { get; set; }
        public string GUID { get; set; }
        public DocumentSetting documentSetting { get; set; }
        public List<Invitaion> invitations { get; set; }
        public List<Tag> tags { get; set; }
    }
}
