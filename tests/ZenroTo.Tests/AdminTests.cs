/*
 * Exercises AdminCommonFunctions against the live database. Each test seeds users, menus, rights,
 * pages, products, banners or content with direct SQL through Db, calls the admin methods, and
 * checks the returned tables or reads the rows back with SQL. Menus are built as one parent with
 * ordered children, so the rights tests work on one parent's sub-menus at a time. Names come from
 * Db.Unique, so rows left by other tests or runs do not collide, and assertions filter by the new
 * ids instead of counting whole tables.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using ZenroTo.General;

namespace ZenroTo.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// Each access builds a new AdminCommonFunctions over a new DataAccess, so nothing carries
        /// between calls within a test.
        /// </summary>
        static AdminCommonFunctions Admin => new AdminCommonFunctions(Db.Dal);

        /// <summary>
        /// Selects the rows whose column equals the id; for example, Rows(t, "MenuId", 42) filters
        /// with "MenuId = 42". The tests use it to pick out their own rows among rows left by
        /// others.
        /// </summary>
        static DataRow[] Rows(DataTable t, string Col, int Id) => t.Select(Col + " = " + Id);

        static int User() => Db.Exec("INSERT INTO UserMaster (UserName, Password) VALUES (@p0, 'pw')", Db.Unique("u"));

        static int Menu(int Parent, int Order) =>
            Db.Exec("INSERT INTO MenuMaster (ParentId, MenuName, DisplayOrder) VALUES (@p0, @p1, @p2)", Parent, Db.Unique("m"), Order);

        /// <summary>
        /// MAX over no matching row is NULL, which IFNULL turns into -1. So -1 means the user has
        /// no rights row for that menu, while 0 and 1 are a stored false or true flag.
        /// </summary>
        static int Right(int User, int Menu, string Col) => Db.Exec("SELECT IFNULL(MAX(" + Col + "), -1) FROM UserMenuRights WHERE UserId = @p0 AND MenuId = @p1", User, Menu);

        static int Banner(string Tip, int Page, int Product, int Order) => Db.Exec(
            "INSERT INTO BannerMaster (BannerToolTip, WebsitePageMasterID, ProductID, DisplayOrder) VALUES (@p0, @p1, @p2, @p3)", Tip, Page, Product, Order);

        static int Page(string Name) => Db.Exec("INSERT INTO WebsitePageMaster (PageName) VALUES (@p0)", Name);

        static int Product() => Db.Exec("INSERT INTO ProductMaster (Product) VALUES (@p0)", Db.Unique("p"));

        static int Order(int Id) => Db.Exec("SELECT DisplayOrder FROM BannerMaster WHERE BannerID = @p0", Id);

        [Fact]
        public void MenusUsersAndRightsAreListedActivatedAndDeleted()
        {
            // P is a top menu with parent 0, and A and B are its children at display orders 1 and
            // 2; only A gets a rights row for U.
            int U = User(), P = Menu(0, 1), A = Menu(P, 1), B = Menu(P, 2);
            Db.Exec("INSERT INTO UserMenuRights (UserId, MenuId, ViewRights) VALUES (@p0, @p1, TRUE)", U, A);

            Assert.Single(Rows(Admin.GetMenu(), "MenuId", A));
            Assert.Single(Rows(Admin.GetMenuName(), "MenuId", P));
            // Sub-menus come back in display order, so A comes before B.
            Assert.Equal(new[] { A, B }, Admin.getSubMenuddl(P).AsEnumerable().Select(r => Convert.ToInt32(r["MenuId"])));
            Assert.Single(Rows(Admin.GetUserName(), "UserID", U));
            Admin.Upd_IsActiveUser(U, 0);
            Assert.False((bool)Admin.getUserMst(U).Rows[0]["IsActive"]);

            // getUserRights gives one row per sub-menu of P whether or not the user has rights on
            // it. A carries U's id and flags; B, which has no rights row, shows UserId 0.
            DataTable R = Admin.getUserRights(U, P).Tables[0];
            Assert.Equal(2, R.Rows.Count);
            Assert.Equal(U, Convert.ToInt32(Rows(R, "PageId", A)[0]["UserId"]));
            Assert.True(Convert.ToBoolean(Rows(R, "PageId", A)[0]["ViewRights"]));
            Assert.Equal(0, Convert.ToInt32(Rows(R, "PageId", B)[0]["UserId"]));
            Assert.Equal(2, Admin.getUserCopyRights(U, P).Tables[0].Rows.Count);

            // Deleting the user's rights removes the row itself, so Right falls back to -1.
            Admin.Del_UserRights(U);
            Assert.Equal(-1, Right(U, A, "ViewRights"));
        }

        [Fact]
        public void CopyModeLeavesTheTargetWithExactlyTheCopiedRights()
        {
            // Other is a second top menu outside P, so it is not among the rights copied from P.
            int From = User(), To = User(), P = Menu(0, 1), A = Menu(P, 1), B = Menu(P, 2), Other = Menu(0, 2);
            Db.Exec("INSERT INTO UserMenuRights (UserId, MenuId, ViewRights, AddRights) VALUES (@p0, @p1, TRUE, TRUE)", From, A);
            Db.Exec("INSERT INTO UserMenuRights (UserId, MenuId, ViewRights, EditRights) VALUES (@p0, @p1, TRUE, TRUE)", To, B);
            Db.Exec("INSERT INTO UserMenuRights (UserId, MenuId, ViewRights) VALUES (@p0, @p1, TRUE)", To, Other);

            // This is copy mode with From's rights for P's sub-menus. Afterwards To has A's view
            // and add flags, keeps B as a row with every flag 0, and has lost its row for Other,
            // while From is unchanged.
            Admin.UpdateUserRights(To, Admin.getUserCopyRights(From, P), true);

            Assert.Equal(1, Right(To, A, "ViewRights"));
            Assert.Equal(1, Right(To, A, "AddRights"));
            Assert.Equal(0, Right(To, B, "ViewRights"));
            Assert.Equal(0, Right(To, B, "EditRights"));
            Assert.Equal(-1, Right(To, Other, "ViewRights"));
            Assert.Equal(1, Right(From, A, "AddRights"));
        }

        [Fact]
        public void EditModeUpdatesRowsAndInsertsNewOnesOnlyWithViewRights()
        {
            // C, like B, starts with no rights row.
            int U = User(), P = Menu(0, 1), A = Menu(P, 1), B = Menu(P, 2), C = Menu(P, 3);
            Db.Exec("INSERT INTO UserMenuRights (UserId, MenuId, ViewRights) VALUES (@p0, @p1, TRUE)", U, A);

            DataSet Ds = Admin.getUserRights(U, P);
            DataTable R = Ds.Tables[0];
            // The flags are edited in the data set that getUserRights returned, and the whole set
            // is passed back in edit mode (false).
            Rows(R, "PageId", A)[0]["ViewRights"] = 0;
            Rows(R, "PageId", A)[0]["EditRights"] = 1;
            Rows(R, "PageId", B)[0]["ViewRights"] = 1;
            Rows(R, "PageId", B)[0]["AddRights"] = 1;
            Rows(R, "PageId", C)[0]["AddRights"] = 1;
            Admin.UpdateUserRights(U, Ds, false);

            // A's existing row is updated even with view rights turned off. B is inserted because
            // it has view rights, while C, with add rights only, gets no row, so Right gives -1.
            Assert.Equal(0, Right(U, A, "ViewRights"));
            Assert.Equal(1, Right(U, A, "EditRights"));
            Assert.Equal(1, Right(U, B, "AddRights"));
            Assert.Equal(-1, Right(U, C, "AddRights"));
        }

        [Fact]
        public void BannersAreListedSearchedAndDeleted()
        {
            string Tip = Db.Unique("tip");
            // B1 is stored with product 0 and B2 with the new product; both share the page and the
            // tool tip.
            int Pg = Page(Db.Unique("pg")), Pr = Product(), B1 = Banner(Tip, Pg, 0, 1), B2 = Banner(Tip, Pg, Pr, 2);

            Assert.Equal(Pr, Convert.ToInt32(Rows(Admin.GetBanners(), "BannerID", B2)[0]["ProductID"]));
            Assert.Single(Rows(Admin.FillDropPageMaster(), "WebsitePageMasterId", Pg));
            Assert.Single(Rows(Admin.FilldropdownProduct(), "ProductId", Pr));
            // Substring(2) drops the first two letters, so the search matches on part of the tool
            // tip and still finds both banners.
            Assert.Equal(2, Admin.SearchBanner(Tip.Substring(2)).Rows.Count);
            Assert.Equal(Pg, (int)Admin.GetCategoryMaster(Pg).Tables[0].Rows[0]["WebsitePageMasterId"]);
            Assert.Equal(2, Admin.GetBannerMaster(Pg).Rows.Count);
            Assert.Equal(B2, (int)Admin.GetBannerMasterbyProduct(Pg, Pr).Rows[0]["BannerID"]);
            Assert.Equal(Tip, Admin.GetBannerMasterByBannerId(B1).Rows[0]["BannerToolTip"]);
            // Called with product 0, GetCategoryBanners returns only B1, the one banner on the
            // page stored with product 0.
            Assert.Equal(B1, (int)Admin.GetCategoryBanners(0, Pg).Tables[0].Rows.Cast<DataRow>().Single()["BannerID"]);

            Assert.True(Admin.DeleteBanner(B1));
            Assert.True(Admin.DeleteBannerBYID(B2));
            Assert.Equal(0, Admin.GetBannerMaster(Pg).Rows.Count);
        }

        [Fact]
        public void BannerMovesSwapDisplayOrderWithTheNeighbourUpAndDown()
        {
            int Pg = Page(Db.Unique("pg")), Pr = Product();
            // There are three banners on one page and product, with display orders 1, 2 and 3.
            int B1 = Banner("a", Pg, Pr, 1), B2 = Banner("b", Pg, Pr, 2), B3 = Banner("c", Pg, Pr, 3);

            // Direction 1 swaps with the previous banner: B2 goes from 2 to 1, B1 from 1 to 2, and
            // B3 stays at 3.
            Admin.ChangeOrder(B2, 1, Pr);
            Assert.Equal((1, 2, 3), (Order(B2), Order(B1), Order(B3)));
            // Direction 2 swaps with the next banner: B2, now at 1, trades places with B1 at 2,
            // which restores the starting orders.
            Admin.ChangeOrder(B2, 2, Pr);
            Assert.Equal((2, 1, 3), (Order(B2), Order(B1), Order(B3)));
            // The page-based variant swaps within the page, so B3 at 3 trades with B2 at 2.
            Admin.ChangeOrderWithPageMasterID(B3, 1, Pg);
            Assert.Equal((3, 2), (Order(B2), Order(B3)));
            // B1 is already first at order 1, so moving it up leaves it at 1.
            Admin.ChangeOrderWithPageMasterID(B1, 1, Pg);
            Assert.Equal(1, Order(B1));
        }

        [Fact]
        public void ContentIsListedSearchedAndDeleted()
        {
            string Text = Db.Unique("text");
            // GetHomePageContent returns content on the page named Home, so C1 is listed and C2,
            // on another page with product 7, is not.
            int Home = Page("Home"), Pg = Page(Db.Unique("pg"));
            int C1 = Db.Exec("INSERT INTO ContentMaster (PageID, ProductID, ContentText) VALUES (@p0, 0, @p1)", Home, Text);
            int C2 = Db.Exec("INSERT INTO ContentMaster (PageID, ProductID, ProductName, ContentText) VALUES (@p0, 7, 'x', @p1)", Pg, Text);

            Assert.Single(Rows(Admin.GetHomePageContent(), "ContentMasterID", C1));
            Assert.Empty(Rows(Admin.GetHomePageContent(), "ContentMasterID", C2));
            Assert.Single(Rows(Admin.GetAdmincontent(), "ContentMasterID", C2));
            // Substring(3) drops the first three letters, so the search matches inside the text
            // and finds both rows.
            Assert.Equal(2, Admin.SearchContent(Text.Substring(3)).Rows.Count);
            Assert.Equal(7, (int)Admin.GetCategoryForContent(Pg).Tables[0].Rows[0]["ProductID"]);

            Assert.True(Admin.DeleteContent(C1));
            Assert.True(Admin.DeleteContent(C2));
            // After both deletes, the full text matches nothing.
            Assert.Equal(0, Admin.SearchContent(Text).Rows.Count);
        }
    }
}
