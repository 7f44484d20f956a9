/*
 * Runs a demo against the database named by DataAccess.ConnectionSetting: it adds a user, logs in
 * as that user, saves a product whose code carries the logged-in id, then finds the saved row and
 * reads it back through a second presenter. After each presenter call it prints the Message left
 * in that view's errorMessage, so each step's code and text appear in order.
 */
using System;
using System.Data;
using System.Linq;
using MVPClassLib.DataAccess;
using MVPClassLib.General;
using MySqlConnector;
using ZenroTo.General;
using ZenroTo.Presenters;
using ZenroTo.View;
using ZenroTo.Views;

// Adds a user, logs in as that user, saves a product and reads it back, printing each outcome.
IDataAccess Dal = new DataAccess(MySqlConnectorFactory.Instance, DataAccess.ConnectionSetting);
// The tick count makes each run's user name differ from earlier runs'.
string Name = "demo" + DateTime.Now.Ticks;

var User = new UserView { UserName = Name, Password = "demo-pw", Activate = true, FirstName = "Demo", LastName = "User" };
new AddUserPresenter(User, Dal, false).Save();
Print("add user " + Name, User.errorMessage);

var Login = new LoginView { UserName = Name, strPassword = "demo-pw" };
new LoginDetailsPresenter(Login, Dal, true);
Print("login", Login.errorMessage);
// Reads the static CurrentUser, which gives 0 and null for the id and name if nothing saved them.
Console.WriteLine($"  logged in as {CurrentUser.UserName} (id {CurrentUser.LoggedInUserId}) at {Login.dtLoginTime}");

// The code carries the logged-in id and is how the saved row is found again below.
var Product = new ProductView { Product = "Window envelope", ProductCode = "ENV-" + CurrentUser.LoggedInUserId,
    Description = "C5 window envelope", Uses = "Letters", Features = "Peel and seal" };
new ProductDetailsPresenter(Product, Dal, false).Save();
Print("save product", Product.errorMessage);

// Last takes the final matching row in table order and throws InvalidOperationException when none
// match; the (int) cast on the next line unboxes, so ProductId must come back as Int32.
DataRow Saved = new AdminCommonFunctions(Dal).GetProductsMaster().AsEnumerable().Last(r => r["ProductCode"].ToString() == Product.ProductCode);
var Read = new ProductView { ProductId = (int)Saved["ProductId"] };
// Only ProductId is set; the fields printed below are whatever this presenter call leaves in Read.
new ProductDetailsPresenter(Read, Dal, true);
Print("read product", Read.errorMessage);
Console.WriteLine($"  #{Read.ProductId} {Read.ProductCode} {Read.Product}: {Read.Description}; uses: {Read.Uses}; features: {Read.Features}");

// Print dereferences Outcome, so it throws NullReferenceException if a presenter call leaves
// errorMessage null, as each view starts it.
static void Print(string Action, Message Outcome) => Console.WriteLine($"{Action}: {Outcome.messageID} {Outcome.message}");

class UserView : IAddUserView
{
    public Message errorMessage { get; set; }
    public int UserId { get; set; }
    public int UserID { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public bool Activate { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
}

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

class ProductView : IProductDetailsView
{
    public Message errorMessage { get; set; }
    public int UserId { get; set; }
    public int ProductId { get; set; }
    public int ParentId { get; set; }
    public DataTable dtProducts { get; set; }
    public DataTable dtProductFeatureMaster { get; set; }
    public bool HasSize { get; set; }
    public bool HasChild { get; set; }
    public string Product { get; set; }
    public string Description { get; set; }
    public string ProductCode { get; set; }
    public string productMainImage { get; set; }
    public bool IsFastMovers { get; set; }
    public string Uses { get; set; }
    public string Features { get; set; }
    public string OptionalFeatures { get; set; }
}
