/*
 * View contract for a user record keyed by UserID, with login credentials, first and last names
 * and an active flag.
 */
using MVPClassLib.Views;

namespace ZenroTo.View
{
    public interface IAddUserView : IView
    {
        int UserID
        { get; set; }
        string UserName
        { get; set; }
        string Password
        { get; set; }
        bool Activate
        { get; set; }
        string FirstName
        { get; set; }
        string LastName
        { get; set; }


    }
}
