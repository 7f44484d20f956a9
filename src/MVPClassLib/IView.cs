using MVPClassLib.General;

namespace MVPClassLib.Views
{
    /// <summary>
    /// What every screen gives its presenter: the outcome of the last action and the user at it.
    /// </summary>
    public interface IView
    {
        Message errorMessage { get; set; }
        int UserId { get; set; }
    }
}
