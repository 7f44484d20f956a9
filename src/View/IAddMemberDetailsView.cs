/*
 * View contract for a team member keyed by TeamID, with photograph, name and text fields and an
 * active flag.
 */
using MVPClassLib.Views;

namespace ZenroTo.View
{
    public interface IAddMemberDetailsView : IView
    {
        int TeamID
        { get; set; }
        string Photograph
        { get; set; }
        string MemberName
        { get; set; }
        string Designation
        { get; set; }
        string Description
        { get; set; }
        bool Activate
        { get; set; }
    }
}
