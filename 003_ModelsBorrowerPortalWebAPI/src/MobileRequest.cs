/*
 * Holds email, password and handoff token, and the Preserve attribute marks every member.
 */
namespace Models.BorrowerPortal.WebAPI
{
    [Preserve(AllMembers = true)]
    public class MobileRequest
    {

        public string Email { get; set; }

        public string Password { get; set; }

        public string HandoffToken { get; set; }

    }

}
