/*
 * Integration tests that drive each admin screen presenter against the database through view stubs
 * that implement the view interfaces with plain auto-properties. A test fills a stub and builds a
 * presenter with Db.Dal and a flag. It then calls Save or FillValues and reads back from the same
 * stub the fields or the errorMessage the presenter wrote. A false flag comes before saving new
 * input, while a true flag is followed at once by assertions on loaded fields, so construction
 * with true loads the record named by the view's id. The keys of saved rows are found by SQL
 * through a value made by Db.Unique.
 */
using System;
using System.Data;
using System.Linq;
using MVPClassLib.General;
using Xunit;
using ZenroTo.General;
using ZenroTo.Presenters;
using ZenroTo.View;
using ZenroTo.Views;

namespace ZenroTo.Tests
{
    /// <summary>
    /// Stub for the user screen; the read step sets UserID, not UserId, before building the
    /// presenter, so UserID is the key the load uses here.
    /// </summary>
    class UserView : IAddUserView
    {
        /// <summary>
        /// Written by the presenter on Save; the tests expect its message to be "Saved".
        /// </summary>
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Activate { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }

    /// <summary>
    /// Stub for the team member screen; TeamID selects the row to load, and the save step sets
    /// UserId to 1.
    /// </summary>
    class MemberView : IAddMemberDetailsView
    {
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public int TeamID { get; set; }
        public string Photograph { get; set; }
        public string MemberName { get; set; }
        public string Designation { get; set; }
        public string Description { get; set; }
        public bool Activate { get; set; }
    }

    /// <summary>
    /// Stub for the banner screen, which is keyed by page: WebsitePageMasterId picks the page,
    /// BannerID reads back as -1 when that page has no banner, and dtPageMaster receives the list
    /// of pages.
    /// </summary>
    class BannerView : IBannerDetailsView
    {
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public int BannerID { get; set; }
        public int WebsitePageMasterId { get; set; }
        public DataSet dsBanner { get; set; }
        public DataTable dtPageMaster { get; set; }
        public string BannerImage { get; set; }
        public bool Activate { get; set; }
        public string BannerTooltip { get; set; }
        public string BackgroundImage { get; set; }
        public int ProductId { get; set; }
    }

    /// <summary>
    /// Stub for the content screen; ContentMasterID selects the row to load.
    /// </summary>
    class ContentView : IContentMasterView
    {
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public int ContentMasterID { get; set; }
        public int PageID { get; set; }
        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string ContentText { get; set; }
        public string Section { get; set; }
    }

    /// <summary>
    /// Stub for the events screen; ImageID and ImageName carry the event's image, and dtEvents
    /// receives the event list on load.
    /// </summary>
    class EventView : IEventsDetailsView
    {
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public int EventID { get; set; }
        public int ImageID { get; set; }
        public DataTable dtEvents { get; set; }
        public string EventTitle { get; set; }
        public string Description { get; set; }
        public bool Activate { get; set; }
        public string ImageName { get; set; }
    }

    class FAQView : IFAQDetails
    {
        public Message errorMessage { get; set; }
        public int UserId { get; set; }
        public int FAQID { get; set; }
        public string FAQQuestion { get; set; }
        public string FAQAnswer { get; set; }
        public bool Activate { get; set; }
    }

    /// <summary>
    /// Stub for the product screen; HasChild is never set before saving and is expected to read
    /// back false.
    /// </summary>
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

    public class ScreenTests
    {
        /// <summary>
        /// Saves a new user, reloads it by the key found through SQL, and expects Delete_Record to
        /// throw NotSupportedException.
        /// </summary>
        [Fact]
        public void UserScreenSavesAndReadsBack_DeleteIsRefused()
        {
            string Name = Db.Unique("u");
            var New = new UserView { UserName = Name, Password = "pw", Activate = true, FirstName = "Ann", LastName = "Lee" };
            var Presenter = new AddUserPresenter(New, Db.Dal, false);
            Presenter.Save();
            Assert.Equal("Saved", New.errorMessage.message);

            // For a SELECT, the int from Db.Exec is used as the query's single value, here the new
            // user's key.
            var Read = new UserView { UserID = Db.Exec("SELECT UserID FROM UserMaster WHERE UserName = @p0", Name) };
            // Only the loading side effect on Read matters, so the presenter is not kept.
            new AddUserPresenter(Read, Db.Dal, true);
            Assert.Equal((Name, "pw", true, "Ann", "Lee"), (Read.UserName, Read.Password, Read.Activate, Read.FirstName, Read.LastName));
            Assert.Throws<NotSupportedException>(() => Presenter.Delete_Record());
        }

        /// <summary>
        /// An update must edit the loaded row in place: after Designation changes and the same
        /// presenter saves, FillValues reloads "CTO" and the name still has one row, so a save with
        /// a known TeamID does not add another.
        /// </summary>
        [Fact]
        public void MemberScreenSavesAndUpdates()
        {
            string Name = Db.Unique("m");
            var View = new MemberView { MemberName = Name, Designation = "CEO", Photograph = "p.jpg", Description = "d", Activate = true, UserId = 1 };
            new AddMembersDetailsPresenter(View, Db.Dal, false).Save();

            var Read = new MemberView { TeamID = Db.Exec("SELECT TeamID FROM TeamMaster WHERE MemberName = @p0", Name) };
            var Presenter = new AddMembersDetailsPresenter(Read, Db.Dal, true);
            Assert.Equal(("CEO", "p.jpg", "d", true), (Read.Designation, Read.Photograph, Read.Description, Read.Activate));
            Read.Designation = "CTO";
            Presenter.Save();
            Presenter.FillValues();
            Assert.Equal("CTO", Read.Designation);
            Assert.Equal(1, Db.Exec("SELECT COUNT(*) FROM TeamMaster WHERE MemberName = @p0", Name));
        }

        /// <summary>
        /// Covers three banner cases: listing pages with an id of -1, a page with no banner reading
        /// as BannerID -1, and a loaded view moved to a page without a banner, where FillValues
        /// must clear every field.
        /// </summary>
        [Fact]
        public void BannerScreenListsPagesAddsABannerAndClearsAllFieldsForAPageWithout()
        {
            // Two fresh pages: Page gets a banner, Empty never does.
            int Page = Db.Exec("INSERT INTO WebsitePageMaster (PageName) VALUES (@p0)", Db.Unique("page"));
            int Empty = Db.Exec("INSERT INTO WebsitePageMaster (PageName) VALUES (@p0)", Db.Unique("page"));
            // -1 matches no page, yet the page list is still filled.
            var Pages = new BannerView { WebsitePageMasterId = -1 };
            new BannerDetailsPresenter(Pages, Db.Dal, true);
            Assert.Contains(Pages.dtPageMaster.Rows.Cast<DataRow>(), r => (int)r["WebsitePageMasterId"] == Page);

            var View = new BannerView { WebsitePageMasterId = Page };
            var Presenter = new BannerDetailsPresenter(View, Db.Dal, true);
            // -1 means the page has no banner yet, and the Save that follows adds one, which the
            // reload confirms with an id above 0.
            Assert.Equal(-1, View.BannerID);
            View.BannerImage = "b.jpg"; View.BackgroundImage = "bg.jpg"; View.BannerTooltip = "tip"; View.Activate = true;
            Presenter.Save();
            Assert.Equal("Saved", View.errorMessage.message);

            var Read = new BannerView { WebsitePageMasterId = Page };
            Presenter = new BannerDetailsPresenter(Read, Db.Dal, true);
            Assert.True(Read.BannerID > 0);
            Assert.Equal(("b.jpg", "bg.jpg", "tip", true), (Read.BannerImage, Read.BackgroundImage, Read.BannerTooltip, Read.Activate));
            Assert.Contains(Read.dtPageMaster.Rows.Cast<DataRow>(), r => (int)r["WebsitePageMasterId"] == Empty);

            // The same presenter is pointed at Empty, so the values loaded for Page must be
            // replaced by -1 and empty strings, not kept and not null.
            Read.WebsitePageMasterId = Empty;
            Presenter.FillValues();
            Assert.Equal((-1, "", "", ""), (Read.BannerID, Read.BannerImage, Read.BackgroundImage, Read.BannerTooltip));
        }

        /// <summary>
        /// Two saves for the same page and product through one presenter must leave a single
        /// ContentMaster row holding the second text, so the second save updates that row.
        /// </summary>
        [Fact]
        public void ContentScreenUpdatesTheRowOfItsPageAndProduct_ReadOfNoRowClearsProductName()
        {
            int Page = Db.Exec("INSERT INTO WebsitePageMaster (PageName) VALUES (@p0)", Db.Unique("page"));
            var View = new ContentView { PageID = Page, ProductID = 7, ProductName = "Bags", ContentText = "old", Section = "top" };
            var Presenter = new ContentMasterPresenter(View, Db.Dal, false);
            Presenter.Save();
            View.ContentText = "new";
            Presenter.Save();

            int Id = Db.Exec("SELECT ContentMasterID FROM ContentMaster WHERE PageID = @p0", Page);
            var Read = new ContentView { ContentMasterID = Id };
            Presenter = new ContentMasterPresenter(Read, Db.Dal, true);
            Assert.Equal((Page, 7, "Bags", "new", "top"), (Read.PageID, Read.ProductID, Read.ProductName, Read.ContentText, Read.Section));
            Assert.Equal(1, Db.Exec("SELECT COUNT(*) FROM ContentMaster WHERE PageID = @p0", Page));

            // -5 names no row, so FillValues is expected to set ContentMasterID to 0 and empty
            // ProductName and ContentText.
            Read.ContentMasterID = -5;
            Presenter.FillValues();
            Assert.Equal((0, "", ""), (Read.ContentMasterID, Read.ProductName, Read.ContentText));
        }

        /// <summary>
        /// Activate is saved as false and must read back false; an event with no image must reset
        /// the view's image fields.
        /// </summary>
        [Fact]
        public void EventScreenSavesEventAndImage_ActivateAsGiven_EventWithoutImageResetsTheImage()
        {
            string Title = Db.Unique("ev");
            var View = new EventView { EventTitle = Title, Description = "d", ImageName = "i.jpg", Activate = false };
            new EventDetailsPresenter(View, Db.Dal, false).Save();
            Assert.Equal("Saved", View.errorMessage.message);

            int EventId = Db.Exec("SELECT EventID FROM EventMaster WHERE EventTitle = @p0", Title);
            // Activate starts true here, so reading false shows the value came from the saved row.
            var Read = new EventView { EventID = EventId, Activate = true };
            var Presenter = new EventDetailsPresenter(Read, Db.Dal, true);
            Assert.True(Read.ImageID > 0);
            Assert.Equal(("i.jpg", "d", false), (Read.ImageName, Read.Description, Read.Activate));
            Assert.Contains(Read.dtEvents.Rows.Cast<DataRow>(), r => (string)r["EventTitle"] == Title);

            // The false passed to SaveEventGallery is expected to be stored as 0 in the Activate
            // column of the new image row.
            new AdminCommonFunctions(Db.Dal).SaveEventGallery(EventId, 0, Title, "g", false, "g.jpg");
            Assert.Equal(0, Db.Exec("SELECT Activate FROM EventImages WHERE EventID = @p0 AND ImageName = 'g.jpg'", EventId));

            // A bare event row with no image; FillValues must set ImageID to 0 and ImageName to
            // empty.
            Read.EventID = Db.Exec("INSERT INTO EventMaster (EventTitle) VALUES ('no image')");
            Read.EventTitle = "no image";
            Presenter.FillValues();
            Assert.Equal((0, "", "no image"), (Read.ImageID, Read.ImageName, Read.EventTitle));
        }

        [Fact]
        public void FAQScreenSavesAndReadsBack()
        {
            string Question = Db.Unique("q");
            new FAQDetailsPresenter(new FAQView { FAQQuestion = Question, FAQAnswer = "a", Activate = true }, Db.Dal, false).Save();

            var Read = new FAQView { FAQID = Db.Exec("SELECT FAQID FROM FAQMaster WHERE FAQQuestion = @p0", Question) };
            new FAQDetailsPresenter(Read, Db.Dal, true);
            Assert.Equal((Question, "a", true), (Read.FAQQuestion, Read.FAQAnswer, Read.Activate));
        }

        /// <summary>
        /// Every field but HasChild is set on save and checked after the reload.
        /// </summary>
        [Fact]
        public void ProductScreenSavesAndReadsBack()
        {
            string Code = Db.Unique("P");
            var View = new ProductView { Product = "Envelope", ProductCode = Code, HasSize = true, Description = "desc",
                productMainImage = "e.jpg", IsFastMovers = true, Uses = "mail", Features = "f", OptionalFeatures = "o" };
            new ProductDetailsPresenter(View, Db.Dal, false).Save();

            var Read = new ProductView { ProductId = Db.Exec("SELECT ProductId FROM ProductMaster WHERE ProductCode = @p0", Code) };
            new ProductDetailsPresenter(Read, Db.Dal, true);
            Assert.Equal(("Envelope", true, false, "desc", "e.jpg", true), (Read.Product, Read.HasSize, Read.HasChild, Read.Description, Read.productMainImage, Read.IsFastMovers));
            Assert.Equal(("mail", "f", "o"), (Read.Uses, Read.Features, Read.OptionalFeatures));
        }
    }
}
