/*
 * Describes a document requested from a borrower along with the files attached to it. Also holds a
 * response that wraps the pending documents with two counts. Each RequestedFile carries its name,
 * server path, split name and extension, and its content as a string.
 */
using System;
using System.Collections.Generic;

namespace Models.BorrowerPortal.WebAPI
{

    public class RequestedDocument
    {
        public int id { get; set; }
        public string document_name { get; set; }
        public string document_type { get; set; }
        public string borrower_co_borrower { get; set; }
        public DateTime requested_datetime { get; set; }
        public string upload_datetime { get; set; }
        public string language { get; set; }
        public bool is_uploaded { get; set; }
        /// <summary>
        /// Kept separately from is_uploaded, so the two flags can differ and neither one is derived
        /// from the other.
        /// </summary>
        public bool borrowerUploaded { get; set; }

        public List<RequestedFile> Attachments { get; set; }
        /// <summary>
        /// Sits beside Attachments so a failure in gathering files can be reported while the
        /// document entry is still returned.
        /// </summary>
        public string AttachmentError { get; set; }
    }

    public class RequestedDocumentsPendingResponse
    {
        /// <summary>
        /// Both counts are plain settable values, not computed from PendingDocuments, so whoever
        /// fills this response must keep them consistent with the list.
        /// </summary>
        public int ResultCt { get; set; }
        public int PendingCt { get; set; }
        public List<RequestedDocument> PendingDocuments { get; set; }
    }

    public class RequestedFile
    {
        public string FileName { get; set; }
        public string FileServerPath { get; set; }
        public string FileNameWithoutExtension { get; set; }
        public string FileExtension { get; set; }
        public string Base64Encoded { get; set; }
    }
}
