/*
 * Answers the existence check with one flag, which is false unless set.
 */
namespace Models.BorrowerPortal.WebAPI
{
    public class DoesLoanExistResponse
    {
        public bool DoesLoanExist { get; set; }
    }
}
