/*
 * One requested document tied to a loan by its GUID text, with timing and an upload flag.
 */
using System;

namespace Models.BorrowerPortal.WebAPI
{
    public class DocumentRequest
    {

        public int id { get; set; }
        public string loan_guid { get; set; }
        public string document_name { get; set; }
        public string document_type { get; set; }
        public string borrower_co_borrower { get; set; }
        public DateTime requested_datetime { get; set; }
        /// <summary>
        /// Held as text, while requested_datetime is a DateTime, so callers must parse or format it
        /// themselves.
        /// </summary>
        public string upload_datetime { get; set; }
        public bool is_uploaded { get; set; }
    }
}
