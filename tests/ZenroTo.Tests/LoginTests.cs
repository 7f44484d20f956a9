/*
 * Drives LoginDetailsPresenter through a view whose properties carry the entered name, password
 * and admin requirement in, and the outcome out. Constructing the presenter with true runs the
 * login check at once. Each test therefore reads errorMessage and the shared CurrentUser and
 * AlravanCurrentUser stores right after the constructor, where messageID 0 means success and -1
 * failure.
 */
using System;
using MVPClassLib.General;
using MVPClassLib.Views;
using Xunit;
using ZenroTo.General;
using ZenroTo.Presenters;
using ZenroTo.Views;

namespace ZenroTo.Tests
{
    /// <summary>
    /// Implements ILoginDetailsView with plain auto-properties, so whatever the presenter reads or
    /// writes can be set and inspected directly.
    /// </summary>
    class LoginView : ILoginDetailsView
    {
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string strPassword { get; set; }
        public bool isAdmin { get; set; }
        public bool RequireAdmin { get; set; }
        public DateTime dtLoginTime { get; set; }
    }

    public class LoginTests
    {
        [Fact]
        public void GoodLoginFillsCurrentUserAndIsRecorded_WrongPasswordFails()
        {
            string Name = Db.Unique("admin");
            int Id = Db.Exec("INSERT INTO UserMaster (UserName, Password, IsAdmin) VALUES (@p0, 'secret', TRUE)", Name);

            var View = new LoginView { UserName = Name, strPassword = "secret", RequireAdmin = true };
            var Presenter = new LoginDetailsPresenter(View, Db.Dal, true);
            // On success the constructor has already filled CurrentUser with the user's id, name
            // and admin flag.
            Assert.Equal(0, View.errorMessage.messageID);
            Assert.Equal(Id, CurrentUser.LoggedInUserId);
            Assert.Equal(Name, CurrentUser.UserName);
            Assert.True(CurrentUser.IsAdminUser);
            // The login time counts as current if it falls within the last five minutes.
            Assert.True(View.dtLoginTime > DateTime.Now.AddMinutes(-5));

            CurrentUser.IpAddress = "::1";
            AlravanCurrentUser.CurrentLoginDetailsId = -1;
            // Save records the login in LoginDetails. The IP address and CurrentLoginDetailsId are
            // preset in the shared stores beforehand, and the new row for the user is the
            // evidence.
            Presenter.Save();
            Assert.Equal("Saved", View.errorMessage.message);
            Assert.Equal(Id, Db.Exec("SELECT MAX(UserID) FROM LoginDetails WHERE UserID = @p0", Id));

            var Wrong = new LoginView { UserName = Name, strPassword = "wrong" };
            new LoginDetailsPresenter(Wrong, Db.Dal, true);
            Assert.Equal(-1, Wrong.errorMessage.messageID);
            Assert.Equal("Login Failed", Wrong.errorMessage.message);
            var WrongCase = new LoginView { UserName = Name, strPassword = "Secret" };
            // "Secret" differs from the stored password only in case and still fails, so the match
            // is case-sensitive.
            new LoginDetailsPresenter(WrongCase, Db.Dal, true);
            Assert.Equal(-1, WrongCase.errorMessage.messageID);
        }

        [Fact]
        public void UserWithoutAdminRightsFailsWhereAdminIsRequired_ElseBecomesThePortalUser()
        {
            string Name = Db.Unique("user");
            int Id = Db.Exec("INSERT INTO UserMaster (UserName, Password) VALUES (@p0, 'pw')", Name);

            // A correct password is not enough when RequireAdmin is set and the user was inserted
            // without IsAdmin.
            var Admin = new LoginView { UserName = Name, strPassword = "pw", RequireAdmin = true };
            new LoginDetailsPresenter(Admin, Db.Dal, true);
            Assert.Equal(-1, Admin.errorMessage.messageID);

            var Portal = new LoginView { UserName = Name, strPassword = "pw" };
            new LoginDetailsPresenter(Portal, Db.Dal, true);
            Assert.Equal(0, Portal.errorMessage.messageID);
            Assert.False(CurrentUser.IsAdminUser);
            // Without RequireAdmin the same user logs in as a portal user, with the admin flag
            // false and the id in AlravanCurrentUser.
            Assert.Equal(Id, AlravanCurrentUser.UserId);
        }
    }
}
