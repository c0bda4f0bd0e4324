/*
 * Both values start as empty strings, so readers never see null unless null is assigned.
 */
namespace Models.BorrowerPortal.WebAPI
{
    [Preserve(AllMembers = true)]
    public class MobileResponse
    {
        public string Result { get; set; } = "";

        public string HandoffToken { get; set; } = "";
    }
}
