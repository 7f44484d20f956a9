/*
 * Integration tests for the public site reads of CommonFunctions, plus the made-to-order save and
 * the pager. Rows are inserted directly through Db.Exec, mostly under a name from Db.Unique, and
 * most reads are checked only for including or leaving out those rows, because other rows may
 * exist in the same tables. Has compares cells by their text, and Ids casts a column to int when a
 * test needs exact sets. The pager test calls the spx_Pager stored procedure through the Dal
 * helpers to get the image total, then pages GetGalleryDemo against it.
 */
using System.Data;
using System.Linq;
using Xunit;
using ZenroTo.General;

namespace ZenroTo.Tests
{
    public class WebsiteTests
    {
        /// <summary>
        /// Both sides go through ToString, so an int id matches any cell with the same text; a
        /// DBNull cell gives an empty string.
        /// </summary>
        static bool Has(DataTable T, string Column, object Value) =>
            T.Rows.Cast<DataRow>().Any(r => r[Column].ToString() == Value.ToString());

        /// <summary>
        /// The cast needs the column to hold boxed int values, or it throws InvalidCastException.
        /// </summary>
        static int[] Ids(DataTable T, string Column) => T.Rows.Cast<DataRow>().Select(r => (int)r[Column]).ToArray();

        /// <summary>
        /// One row per table, linked where a read needs it: the image to the event, the child to
        /// the parent product, and the banner and content to the page and parent.
        /// </summary>
        [Fact]
        public void ContentReadsShowTheRowsOfTheScreensTables()
        {
            string N = Db.Unique("web");
            int Faq = Db.Exec("INSERT INTO FAQMaster (FAQQuestion) VALUES (@p0)", N);
            int Article = Db.Exec("INSERT INTO ArticleMaster (Title) VALUES (@p0)", N);
            int Team = Db.Exec("INSERT INTO TeamMaster (MemberName) VALUES (@p0)", N);
            int Event = Db.Exec("INSERT INTO EventMaster (EventTitle) VALUES (@p0)", N);
            int Image = Db.Exec("INSERT INTO EventImages (EventID, ImageName) VALUES (@p0, @p1)", Event, N);
            int Page = Db.Exec("INSERT INTO WebsitePageMaster (PageName) VALUES (@p0)", N);
            int Parent = Db.Exec("INSERT INTO ProductMaster (Product, OptionalFeatures) VALUES (@p0, 'extra')", N);
            int Child = Db.Exec("INSERT INTO ProductMaster (ParentId, Product, IsFastMoversOnHome) VALUES (@p0, @p1, TRUE)", Parent, N);
            int Banner = Db.Exec("INSERT INTO BannerMaster (BannerToolTip, WebsitePageMasterID, ProductID) VALUES (@p0, @p1, @p2)", N, Page, Parent);
            Db.Exec("INSERT INTO ContentMaster (PageID, ProductID, ContentText) VALUES (@p0, @p1, @p2)", Page, Parent, N);
            Db.Exec("INSERT INTO InfrastructureTabs (TabName) VALUES (@p0)", N);
            Db.Exec("INSERT INTO AwardMaster (AwardTitle) VALUES (@p0)", N);
            Db.Exec("INSERT INTO CaltatorGallery (ImageName) VALUES (@p0)", N);

            var Web = new CommonFunctions(Db.Dal);
            Assert.True(Has(Web.GetFAQ(), "FAQID", Faq));
            Assert.True(Has(Web.GetArticleMaster(), "ArticleID", Article));
            Assert.True(Has(Web.GetTeamMaster(), "TeamID", Team));
            Assert.True(Has(Web.GetEventsMaster(), "EventID", Event));
            // An exact match is possible because the event is new, so only this image belongs to
            // it.
            Assert.Equal(new[] { Image }, Ids(Web.GetGallery(Event), "ImageID"));
            Assert.True(Has(Web.GetWebMenuMaster(), "PageName", N));
            Assert.Equal(new[] { Banner }, Ids(Web.GetWebBanners(Page, Parent), "BannerID"));
            Assert.True(Has(Web.GetWebPages(Page, Parent), "WebsitePageMasterId", Page));
            Assert.Equal(N, Web.GetPageContentText(Page, Parent).Rows[0]["ContentText"]);
            Assert.True(Has(Web.GetProductHomeParentProducts(), "ProductId", Parent));
            Assert.True(Has(Web.GetHomeFastMovers(), "ProductId", Child));
            // Tables[0] of the returned DataSet lists the children of Parent, here only Child.
            Assert.Equal(new[] { Child }, Ids(Web.GetLeftPanelLinks(Parent).Tables[0], "ProductId"));
            Assert.True(Has(Web.GetAdditionalFeature(), "ProductId", Parent));
            Assert.True(Has(Web.FillProduct(), "ProductId", Child));
            Assert.True(Has(Web.GetRandomProducts(), "ProductId", Child));
            Assert.True(Has(Web.getInfrastructureTabs(), "TabName", N));
            Assert.True(Has(Web.GetAwards().Tables[0], "AwardTitle", N));
            Assert.True(Has(Web.GetCaltatorGallery().Tables[0], "ImageName", N));
        }

        /// <summary>
        /// Sends an enquiry with fixed values for every field except id, name and length; the 500
        /// is the value later read back as QualityInPic.
        /// </summary>
        static void SaveOrder(int Id, string Name, int Length) =>
            new CommonFunctions(Db.Dal).AddOrUpdateMadeToOrder(Id, Name, "Co", "Street 1", "Pune", "India", "MH",
                "12345", "411001", "", "98765", "example.com", "a@b.c", "Search", "Envelope", Length, 2, 3, 4, 1, 2,
                500, "img.jpg", "none", "x1", "mm", "mm", "mm", "mm");

        [Fact]
        public void MadeToOrderEnquiryIsAddedForIdZeroOrMinusOne_ElseUpdated()
        {
            string N = Db.Unique("order");
            // An id of 0 adds a new row.
            SaveOrder(0, N, 10);
            int Id = Db.Exec("SELECT MadeToOrderID FROM MadeToOrder WHERE Name = @p0", N);
            Assert.Equal(500, Db.Exec("SELECT QualityInPic FROM MadeToOrder WHERE MadeToOrderID = @p0", Id));

            // A real id updates that row: the count stays 1 and the length becomes 20.
            SaveOrder(Id, N, 20);
            Assert.Equal(1, Db.Exec("SELECT COUNT(*) FROM MadeToOrder WHERE Name = @p0", N));
            Assert.Equal(20, Db.Exec("SELECT EnvelopLength FROM MadeToOrder WHERE MadeToOrderID = @p0", Id));

            // -1 also adds, so the name now has two rows.
            SaveOrder(-1, N, 30);
            Assert.Equal(2, Db.Exec("SELECT COUNT(*) FROM MadeToOrder WHERE Name = @p0", N));
        }

        /// <summary>
        /// With All rows, pages of size All - 1 split as All - 1, then 1, then none: with 10
        /// images, page 1 has 9, page 2 has 1, page 3 has 0, and the two pages together hold 10
        /// distinct ids, including the three added here.
        /// </summary>
        [Fact]
        public void PagerGivesTheAskedPageOfGalleryImagesAndTheTotal()
        {
            int Event = Db.Exec("INSERT INTO EventMaster (EventTitle) VALUES ('pager')");
            int[] Mine = Enumerable.Range(0, 3)
                .Select(i => Db.Exec("INSERT INTO EventImages (EventID, ImageName) VALUES (@p0, 'p')", Event)).ToArray();

            var Dal = Db.Dal;
            // An output parameter whose Value holds the total row count once RunProc returns.
            var Total = Dal.MakeOutParams("@TotalRows", SqlDbType.Int, 0);
            Dal.RunProc("spx_Pager", new[] { Dal.MakeInParams("@PageNo", SqlDbType.Int, 0, 1),
                Dal.MakeInParams("@ItemsPerPage", SqlDbType.Int, 0, 1), Total }, out DataSet Ds);
            int All = (int)Total.Value;
            Assert.Equal(Db.Exec("SELECT COUNT(*) FROM EventImages"), All);
            Assert.Single(Ds.Tables[0].Rows);

            var Web = new CommonFunctions(Dal);
            int[] First = Ids(Web.GetGalleryDemo(1, All - 1), "ImageID");
            int[] Second = Ids(Web.GetGalleryDemo(2, All - 1), "ImageID");
            Assert.Equal(All - 1, First.Length);
            Assert.Single(Second);
            Assert.Empty(Web.GetGalleryDemo(3, All - 1).Rows);
            Assert.Equal(All, First.Union(Second).Count());
            Assert.Subset(First.Union(Second).ToHashSet(), Mine.ToHashSet());
        }

        /// <summary>
        /// Negative checks: an unflagged parent is not a fast mover, a child is not a home parent,
        /// a product with no children has an empty left panel, content is filtered to the product
        /// asked for when a page has two, and the page read carries no BannerID column.
        /// </summary>
        [Fact]
        public void ProductAndContentReadsKeepToTheirFlagParentPageAndCategory()
        {
            string N = Db.Unique("flt");
            int Parent = Db.Exec("INSERT INTO ProductMaster (Product) VALUES (@p0)", N);
            int Child = Db.Exec("INSERT INTO ProductMaster (ParentId, Product) VALUES (@p0, @p1)", Parent, N);
            int Other = Db.Exec("INSERT INTO ProductMaster (Product) VALUES (@p0)", N);
            int Page = Db.Exec("INSERT INTO WebsitePageMaster (PageName) VALUES (@p0)", N);
            Db.Exec("INSERT INTO ContentMaster (PageID, ProductID, ContentText) VALUES (@p0, @p1, 'mine')", Page, Parent);
            Db.Exec("INSERT INTO ContentMaster (PageID, ProductID, ContentText) VALUES (@p0, @p1, 'other')", Page, Other);

            var Web = new CommonFunctions(Db.Dal);
            Assert.False(Has(Web.GetHomeFastMovers(), "ProductId", Parent));
            Assert.False(Has(Web.GetProductHomeParentProducts(), "ProductId", Child));
            Assert.Empty(Web.GetLeftPanelLinks(Other).Tables[0].Rows);
            var Content = Web.GetPageContentText(Page, Other);
            Assert.Equal("other", Content.Rows.Cast<DataRow>().Single()["ContentText"]);
            Assert.False(Web.GetWebPages(Page, Parent).Columns.Contains("BannerID"));
        }
    }
}
