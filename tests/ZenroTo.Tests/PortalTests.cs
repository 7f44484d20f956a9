/*
 * Tests the CommonFunctions methods behind the public portal pages. These cover login by e-mail,
 * recording a login along with the menu and rights it loads, exhibitions and forms with per-user
 * status, side-panel links, news and similar lists, lookup tables, and the head-office contact
 * block. Data is inserted with Db and checked through the returned tables, mostly with Has so that
 * rows from other tests do not matter. Several methods read or write the process-wide CurrentUser
 * and AlravanCurrentUser stores, so tests set those first and restore any value a later test
 * needs.
 */
using System.Data;
using System.Linq;
using MVPClassLib.General;
using Xunit;
using ZenroTo.General;

namespace ZenroTo.Tests
{
    public class PortalTests
    {
        readonly CommonFunctions Cf = new CommonFunctions(Db.Dal);

        /// <summary>
        /// Compares string forms so the value matches whatever type the column holds; for example,
        /// an int 12 matches a column storing 12 as a long.
        /// </summary>
        static bool Has(DataTable T, string Col, object V) => T.AsEnumerable().Any(r => r[Col].ToString() == V.ToString());

        [Fact]
        public void CheckLoginMatchesEmailAndPassword_SetLoginDetailsSetsTheUser()
        {
            string Mail = Db.Unique("u") + "@x.com";
            int Id = Db.Exec("INSERT INTO UserMaster (UserName, Password, EmailID) VALUES (@p0, 'pw', @p1)", Db.Unique("n"), Mail);

            // A wrong password gives an empty table, and the right one gives exactly one row.
            Assert.Empty(Cf.CheckLogin(Mail, "wrong").Rows);
            DataTable T = Cf.CheckLogin(Mail, "pw");
            Assert.Single(T.Rows);
            // SetLoginDetails fills both stores from the row: the logged-in id, the non-admin flag
            // and the user id.
            Cf.SetLoginDetails(T.Rows[0]);
            Assert.Equal(Id, CurrentUser.LoggedInUserId);
            Assert.False(CurrentUser.IsAdminUser);
            Assert.Equal(Id, AlravanCurrentUser.UserId);
        }

        [Fact]
        public void SaveLoginDetailsGivesTheNewLoginIdAndLoadsMenuAndRights_ElseFails()
        {
            int Id = Db.Exec("INSERT INTO UserMaster (UserName, Password, IsAdmin) VALUES (@p0, 'pw', TRUE)", Db.Unique("a"));
            string Menu = Db.Unique("m");
            int MenuId = Db.Exec("INSERT INTO MenuMaster (MenuName) VALUES (@p0)", Menu);
            Db.Exec("INSERT INTO UserMenuRights (UserId, MenuId, ViewRights) VALUES (@p0, @p1, TRUE)", Id, MenuId);
            // SaveLoginDetails takes no arguments and works from the stores, so the user, the IP
            // address and a login-details id of -1 are set first.
            CurrentUser.LoggedInUserId = Id;
            CurrentUser.IpAddress = "::1";
            AlravanCurrentUser.CurrentLoginDetailsId = -1;

            Message M = Cf.SaveLoginDetails();
            Assert.Equal(0, M.messageID);
            // NewId is the LoginID of the new LoginDetails row, and that row belongs to the user.
            Assert.Equal(Id, Db.Exec("SELECT UserID FROM LoginDetails WHERE LoginID = @p0", M.NewId));
            Assert.Equal(Id, AlravanCurrentUser.UserId);
            // Along with recording the login, it loads the user's menus and rights into
            // AlravanCurrentUser. The user has exactly one rights row, for the new menu.
            Assert.True(Has(AlravanCurrentUser.MenuDataTable, "MenuName", Menu));
            Assert.Single(AlravanCurrentUser.UserRightsData.Rows);
            Assert.Equal(MenuId, (int)AlravanCurrentUser.UserRightsData.Rows[0]["MenuId"]);

            // A 60-character IP address makes the save return -1 with a message. The value is put
            // back afterwards because the store outlives this test.
            CurrentUser.IpAddress = new string('9', 60);
            M = Cf.SaveLoginDetails();
            Assert.Equal(-1, M.messageID);
            Assert.NotEmpty(M.message);
            CurrentUser.IpAddress = "::1";
        }

        [Fact]
        public void ExhibitionAndForms()
        {
            string Name = Db.Unique("e");
            int Exh = Db.Exec("INSERT INTO ExhibitionMaster (ExhibitionName, IsCurrent) VALUES (@p0, TRUE)", Name);
            int Other = Db.Exec("INSERT INTO ExhibitionMaster (ExhibitionName) VALUES (@p0)", Name + "x");
            // Only the exhibition flagged IsCurrent is listed; Other is not.
            Assert.True(Has(Cf.GetCurrentExhibition(), "ExhibitionName", Name));
            Assert.False(Has(Cf.GetCurrentExhibition(), "ExhibitionId", Other));

            int F = Db.Exec("INSERT INTO FormMaster (ExhibitionId, FormName, FormURL) VALUES (@p0, 'Stall', @p1)", Exh, Name + ".aspx");
            int G = Db.Exec("INSERT INTO FormMaster (ExhibitionId, FormName) VALUES (@p0, 'Other')", Other);
            Assert.Equal(Name + ".aspx", Cf.GetFormURL(F).Rows[0]["FormURL"]);
            // Filtering by exhibition leaves out Other's form G, while the call with no arguments
            // lists every form.
            Assert.False(Has(Cf.GetFormDetails(Exh, 7), "FormId", G));
            Assert.True(Has(Cf.GetFormDetails(), "FormId", G));
            Assert.True(Has(Cf.GetFormDetails(), "FormId", F));

            // The status is saved twice for user 7, first Sent and then Done, and each call
            // returns the saved status in its second table.
            foreach (string Status in new[] { "Sent", "Done" })
            {
                var Ds = new DataSet();
                DataTable T = Ds.Tables.Add("Table1");
                T.Columns.Add("UserId", typeof(int));
                T.Columns.Add("Status");
                // SaveFormStatus is given a table named Table1 with UserId and Status columns.
                T.Rows.Add(7, Status);
                Assert.Equal(Status, Cf.SaveFormStatus(Exh, F, Ds).Tables[1].Rows[0]["Status"]);
            }
            DataSet S = Cf.GetFormStatus(Exh, F);
            Assert.Equal("Stall", S.Tables[0].Rows[0]["FormName"]);
            // The second save updates rather than adds, so one status row remains and the form
            // shows Done for user 7.
            Assert.Single(S.Tables[1].Rows);
            DataTable D = Cf.GetFormDetails(Exh, 7);
            Assert.Single(D.Rows);
            Assert.Equal("Done", D.Rows[0]["Status"]);
        }

        [Fact]
        public void PortalPanelsAndNews()
        {
            int F = Db.Exec("INSERT INTO FormMaster (FormName) VALUES ('panels')");
            string N = Db.Unique("p");
            Db.Exec("INSERT INTO AdvertisementBanner (FormId, BannerImage) VALUES (@p0, @p1)", F, N);
            foreach (string Pos in new[] { "Top", "Middle", "Bottom" })
            {
                Db.Exec("INSERT INTO LeftPanelLink (FormId, Position, LinkText) VALUES (@p0, @p1, @p2)", F, Pos, N + Pos);
            }
            // Each left-panel getter returns only the links at its own position (top, middle or
            // bottom), and Single also checks there is just one.
            Assert.Equal(N, Cf.GetAdvertisementLis(F).Rows[0]["BannerImage"]);
            Assert.Equal(N + "Top", Cf.GetLeftPannelTopLinks(F).Rows.Cast<DataRow>().Single()["LinkText"]);
            Assert.Equal(N + "Middle", Cf.GetLeftPannelLinks(F).Rows.Cast<DataRow>().Single()["LinkText"]);
            Assert.Equal(N + "Bottom", Cf.getLeftPannelBottomLink(F).Rows.Cast<DataRow>().Single()["LinkText"]);

            Db.Exec("INSERT INTO PresidentMessage (PresidentName) VALUES (@p0)", N);
            Db.Exec("INSERT INTO NewsMaster (NewsTitle, NewsDate) VALUES (@p0, NOW())", N);
            Db.Exec("INSERT INTO DirectoryCategoryMaster (CategoryName) VALUES (@p0)", N);
            Assert.True(Has(Cf.getPresidentMessage().Tables[0], "PresidentName", N));
            Assert.True(Has(Cf.getNews(), "NewsTitle", N));
            Assert.True(Has(Cf.GetDirectoryCategoriesList(), "CategoryName", N));

            int Hall = Db.Exec("INSERT INTO HallMaster (HallName, HallMail) VALUES ('H', @p0)", N);
            int User = Db.Exec("INSERT INTO UserMaster (UserName, Password) VALUES (@p0, 'pw')", N);
            // The hall mail is reached through the user's space booking that names the hall.
            Db.Exec("INSERT INTO SpaceBooking (ExhibitionID, UserID, HallId) VALUES (1, @p0, @p1)", User, Hall);
            Assert.Equal(N, Cf.GetHallMail(User).Rows.Cast<DataRow>().Single()["HallMail"]);
        }

        [Fact]
        public void LookupLists()
        {
            string N = Db.Unique("l");
            int Region = Db.Exec("INSERT INTO RegionMaster (RegionName) VALUES (@p0)", N);
            Db.Exec("INSERT INTO CountryMaster (CountryName, RegionId) VALUES (@p0, @p1)", N, Region);
            Db.Exec("INSERT INTO StateMaster (StateName) VALUES (@p0)", N);
            int Who = Db.Exec("INSERT INTO WhoAmIMaster (WhoAmI, RegionId) VALUES (@p0, @p1)", N, Region);
            Db.Exec("INSERT INTO CurrencyMaster (CurrencyName, RegionID) VALUES (@p0, @p1)", N, Region);
            Db.Exec("INSERT INTO SalutationMaster (Salutation) VALUES (@p0)", N);
            Db.Exec("INSERT INTO ProductGroupMaster (ProductGroupName) VALUES (@p0)", N);
            int Cat = Db.Exec("INSERT INTO StallCategoryMaster (CategoryName, IsSpecial) VALUES (@p0, TRUE)", N);
            Db.Exec("INSERT INTO SpecialStallMaster (CategoryID, SpecialStallName) VALUES (@p0, @p1)", Cat, N);
            Db.Exec("INSERT INTO AgentMaster (AgentName) VALUES (@p0)", N);
            Db.Exec("INSERT INTO HallMaster (HallName) VALUES (@p0)", N);

            Assert.True(Has(Cf.GetSalutation(), "Salutation", N));
            Assert.True(Has(Cf.GetCountryMaster(), "CountryName", N));
            Assert.True(Has(Cf.GetStateMaster(), "StateName", N));
            Assert.True(Has(Cf.GetRegions(), "RegionName", N));
            // GetRegionFromWhoAmIMaster, like GetSpecialStallDetails, takes the id as a string.
            Assert.Equal(N, Cf.GetRegionFromWhoAmIMaster(Who.ToString()).Rows[0]["RegionName"]);
            Assert.True(Has(Cf.GetProductGroupMaster(), "ProductGroupName", N));
            Assert.True(Has(Cf.GetStallCategoryMaster(), "CategoryName", N));
            Assert.True(Has(Cf.GetAdminCategoryMaster(), "CategoryID", Cat));
            Assert.Equal(N, Cf.GetSpecialStallDetails(Cat.ToString()).Rows.Cast<DataRow>().Single()["SpecialStallName"]);
            // Currencies, WhoAmI entries and countries are filtered by region, so each gives
            // exactly the one row tied to the new region.
            Assert.Equal(N, Cf.GetCurrencyRegionWise(Region).Rows.Cast<DataRow>().Single()["CurrencyName"]);
            Assert.True(Has(Cf.GetAgents(), "AgentName", N));
            Assert.Equal(Who, (int)Cf.GetWhoamIDetails(Region).Rows.Cast<DataRow>().Single()["WhoAmIID"]);
            Assert.Equal(N, Cf.GetCountriesRegionWise(Region).Rows.Cast<DataRow>().Single()["CountryName"]);
            Assert.True(Has(Cf.HallMaster(), "HallName", N));
        }

        [Fact]
        public void ContactDetailsGiveTheHeadOfficeAddress()
        {
            // GiveHeadOfficeAddress reads the ContactDetails table. The table is emptied first so
            // the result depends only on the row inserted here.
            Db.Exec("DELETE FROM ContactDetails");
            int Country = Db.Exec("INSERT INTO CountryMaster (CountryName) VALUES ('India')");
            Db.Exec("INSERT INTO ContactDetails (CompanyName, Address, City, PinCode, State, CountryId, Telephone, Fax, Email, Email1, Website) "
                + "VALUES ('Co', '1 Road', 'Pune', '411001', 'MH', @p0, '123', '456', 'a@x', 'b@x', 'w.x')", Country);
            Assert.Equal("India", Cf.SelectContactUsDetails().Tables[0].Rows[0]["CountryName"]);
            Assert.Equal("<b>Co</b><br>1 Road<br> Pune-411001,  MH, <br>India<br>Tel: 123<br>Fax: 456"
                + "<br>Email: <a class='content' href='mailto:a@x'>a@x</a> , <a class='content' href='mailto:b@x'>b@x</a>"
                + "<br>Website: <a class='content' href='http://w.x'>w.x</a>", Cf.GiveHeadOfficeAddress());
        }

        [Fact]
        public void HeadOfficeAddressLeavesOutEmptyParts_NoRowGivesNothing()
        {
            Db.Exec("DELETE FROM ContactDetails");
            // With no row, the address is an empty string.
            Assert.Equal("", Cf.GiveHeadOfficeAddress());
            Db.Exec("INSERT INTO ContactDetails (CompanyName, City, Telephone, Email) VALUES ('Co', 'Pune', '123', '')");
            // Missing or empty parts are dropped together with their labels and separators. With
            // only company, city and telephone set and an empty e-mail, just those three remain,
            // and the city has no pincode after it.
            Assert.Equal("<b>Co</b><br>Pune<br>Tel: 123", Cf.GiveHeadOfficeAddress());
        }
    }
}
