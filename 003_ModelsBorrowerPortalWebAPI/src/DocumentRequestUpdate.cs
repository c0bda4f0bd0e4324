/*
 * Batch of upload-flag changes, each keyed by an integer document ID.
 */
using System.Collections.Generic;

namespace Models.BorrowerPortal.WebAPI
{
    public class DocumentUpdateRequest
    {
        public List<DocumentUpdate> UploadedDocuments { get; set; }
    }

    public class DocumentUpdate
    {
        public int ID { get; set; }
        public bool is_uploaded { get; set; }
    }
}
