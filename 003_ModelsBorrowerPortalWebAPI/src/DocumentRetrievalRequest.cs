/*
 * Identifies a loan for retrieval by its loan number and GUID text.
 */
namespace Models.BorrowerPortal.WebAPI
{
    public class DocumentRetrievalRequest
    {
        public string LoanNumber { get; set; }
        public string LoanGuid { get; set; }
    }
}
