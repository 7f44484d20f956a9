/*
 * Tests CommonFunctions for the exhibitor side: accounts, space bookings and their installments,
 * furniture, directory listings and advertisements, fascia names, the payment gateway, and
 * sub-exhibitors created under an exhibitor's space. Each test inserts the rows it needs with Db,
 * calls the method and checks the returned table or the database. Steps depend on earlier ones in
 * the same test: a booking is confirmed before its flag and the user's SpaceId are read, a payment
 * is initiated before it is updated and checked, and a sub-exhibitor user is created before its
 * space booking.
 */
using System;
using System.Data;
using System.Linq;
using MVPClassLib.General;
using Xunit;
using ZenroTo.General;

namespace ZenroTo.Tests
{
    public class BookingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own CommonFunctions.
        /// </summary>
        readonly CommonFunctions Cf = new CommonFunctions(Db.Dal);

        static int NewUser(string Name) => Db.Exec("INSERT INTO UserMaster (UserName, Password, EmailID) VALUES (@p0, 'pw', @p1)", Name, Name + "@x");
        static int NewExhibition() => Db.Exec("INSERT INTO ExhibitionMaster (ExhibitionName) VALUES ('Expo')");
        static int NewSpace(int Ex, int User, string Company) => Db.Exec("INSERT INTO SpaceBooking (ExhibitionID, UserID, CompanyName) VALUES (@p0, @p1, @p2)", Ex, User, Company);

        /// <summary>A row with the named columns, text "1" in each, Activated true and ActivatedDate today.</summary>
        static DataRow Row(string Names)
        {
            var T = new DataTable();
            foreach (string N in Names.Split(' '))
                T.Columns.Add(N, N == "Activated" ? typeof(bool) : N == "ActivatedDate" ? typeof(DateTime) : typeof(string));
            // The row comes from NewRow and is never added to the table; it only carries values
            // into the method under test.
            DataRow R = T.NewRow();
            foreach (DataColumn C in T.Columns)
                R[C] = C.DataType == typeof(bool) ? true : C.DataType == typeof(DateTime) ? DateTime.Today : "1";
            return R;
        }

        [Fact]
        public void UserAccountIsReadRecoveredAndGetsItsCountry()
        {
            string Name = Db.Unique("u");
            int Id = NewUser(Name);
            int Country = Db.Exec("INSERT INTO CountryMaster (CountryName) VALUES ('India')");

            Assert.Equal(Name, Cf.GetUserDetails(Id).Rows[0]["UserName"]);
            // GetUnameandPassword looks the user up by name and returns the stored password.
            Assert.Equal("pw", Cf.GetUnameandPassword(Name).Rows[0]["Password"]);
            Cf.UpdateUserCountry(Id, Country);
            DataRow C = Cf.GetCountry(Id).Rows[0];
            // GetCountry reads back both the id and the name of the country set by
            // UpdateUserCountry.
            Assert.Equal(Country, C["CountryId"]);
            Assert.Equal("India", C["CountryName"]);
        }

        [Fact]
        public void FetchUserName_TrueOnlyForANameThatAnotherUserHas()
        {
            string Name = Db.Unique("u");
            int Id = NewUser(Name);
            // An id of 0 excludes no user, so an existing name gives true. Passing the holder's
            // own id gives false, and so does a name nobody has.
            Assert.True(Cf.FetchUserName(Name, 0));
            Assert.False(Cf.FetchUserName(Name, Id));
            Assert.False(Cf.FetchUserName(Db.Unique("free"), 0));
        }

        [Fact]
        public void SpaceBookingIsFoundConfirmedAndItsInstallmentsSaved()
        {
            int Ex = NewExhibition(), User = NewUser(Db.Unique("u"));
            int Space = NewSpace(Ex, User, "Acme");
            // The exhibition has two installments of 50 each. First is the id of installment 1,
            // which is passed when the payment is saved.
            int First = Db.Exec("INSERT INTO Installment (ExhibitionId, InstallmentNo, Percentage) VALUES (@p0, 1, 50)", Ex);
            Db.Exec("INSERT INTO Installment (ExhibitionId, InstallmentNo, Percentage) VALUES (@p0, 2, 50)", Ex);

            Assert.Equal(Space, Cf.CheckSpaceExistsForUser(User).Rows[0]["SpaceId"]);
            // Flag is false before ConfirmSpaceBooking. Afterwards it is true, and the user's
            // SpaceId points at the booking.
            Assert.False((bool)Cf.CheckSpaceBookingStatusExhibition(User, Ex).Tables[0].Rows[0]["Flag"]);
            Cf.ConfirmSpaceBooking(Ex, User);
            Assert.True((bool)Cf.GetUpdatedBidData(Ex, User).Rows[0]["Flag"]);
            Assert.Equal(Space, Db.Exec("SELECT SpaceId FROM UserMaster WHERE UserID = @p0", User));

            DataTable Disp = Cf.GetUserInstallmentDisp(Ex, User);
            Assert.Equal(2, Disp.Rows.Count);
            // Before any save, both installment rows have a null UniqueTransactionId.
            Assert.All(Disp.Rows.Cast<DataRow>(), r => Assert.Equal(DBNull.Value, r["UniqueTransactionId"]));
            // The save is checked through the transaction date and the early-bird flag, which now
            // show on the first row.
            Assert.True(Cf.SaveInstallment(Ex, 1, User, First, true, new DateTime(2030, 1, 2)));
            DataRow Saved = Cf.GetUserInstallmentDisp(Ex, User).Rows[0];
            Assert.Equal(new DateTime(2030, 1, 2), Saved["TransactionDate"]);
            Assert.True((bool)Saved["WithEarlyBirdDiscount"]);
        }

        [Fact]
        public void FurnitureDirectoryAdvertisementsAndFasciaAreRead()
        {
            int Ex = NewExhibition(), User = NewUser(Db.Unique("u")), Other = NewUser(Db.Unique("u"));
            string Company = Db.Unique("Co");
            int Space = NewSpace(Ex, User, Company);
            int Chair = Db.Exec("INSERT INTO FurnitureMaster (FurnitureName) VALUES ('Chair')");
            Db.Exec("INSERT INTO FurnitureRate (ExhibitionId, FurnitureId, Rate) VALUES (@p0, @p1, 12.5)", Ex, Chair);
            int Form = Db.Exec("INSERT INTO FormMaster (FormName) VALUES ('Ad')");
            string Type = Db.Unique("Full page");
            Db.Exec("INSERT INTO DirectoryAdvertisementType (TypeName, FormId) VALUES (@p0, @p1)", Type, Form);
            Db.Exec("INSERT INTO DirectoryAdvertisement (ExhibitionId, UserId, FormId) VALUES (@p0, @p1, @p2)", Ex, User, Form);
            Db.Exec("INSERT INTO DirectoryListing (ExhibitionId, UserId, Charges) VALUES (@p0, @p1, 300)", Ex, User);
            Db.Exec("INSERT INTO FasciaDetails (ExhibitionId, UserId, FasciaName) VALUES (@p0, @p1, 'ACME')", Ex, User);

            // The data set has two tables: the furniture list, and the rates set for this
            // exhibition.
            DataSet Furniture = Cf.GetFurnitureMaster(Ex, User);
            Assert.Contains(Furniture.Tables[0].Rows.Cast<DataRow>(), r => (int)r["FurnitureId"] == Chair);
            Assert.Equal(12.5m, Furniture.Tables[1].Rows[0]["Rate"]);
            Assert.Equal(Company, Cf.GetExhibitorList(Ex).Rows[0]["CompanyName"]);
            Assert.Equal(Type, Cf.GetDirectoryAdvertisementList(Ex, User).Rows[0]["TypeName"]);
            Assert.Equal(300m, Cf.GetUserDirectoryListingDisp(Ex, User).Rows[0]["Charges"]);
            Assert.Contains(Cf.GetDirectoryAdvertisementType().Rows.Cast<DataRow>(), r => (string)r["TypeName"] == Type);
            Assert.Equal(Type, Cf.GiveDirectoryAdvertisementType(Form));
            // An unknown form id gives an empty string.
            Assert.Equal("", Cf.GiveDirectoryAdvertisementType(-1));
            Assert.Equal("ACME", Cf.GetRptFasciaName(Ex).Rows[0]["FasciaName"]);
            // an exhibitor has a space in the exhibition; a non-exhibitor has none
            Assert.Equal(Space, Cf.GetExhibitorNonExhibitorDetails(Ex, User).Rows[0]["SpaceId"]);
            // A row still comes back for Other, only with SpaceId null.
            Assert.Equal(DBNull.Value, Cf.GetExhibitorNonExhibitorDetails(Ex, Other).Rows[0]["SpaceId"]);
        }

        [Fact]
        public void PaymentIsInitiatedSentAnsweredAndChecked()
        {
            int User = NewUser(Db.Unique("u"));
            // CheckPaymentDetails is later queried with the same 3 and 7 passed here, and the
            // returned transaction id is positive.
            int Tran = Cf.InitiatePaymentGateway(User, 3, 7, 1, "INV-1", 99.5m, 1, "::1", "test", "a", "b", "c", "d", 0);
            Assert.True(Tran > 0);
            Assert.Equal("INV-1", Cf.GetSendPaymentRequest(Tran, User).Tables[0].Rows[0]["InvoiceNo"]);

            // CheckPaymentDetails then reports the CAPTURED result and the 99.5 amount given here;
            // the result column is named Reasult.
            Cf.UpdatePaymentGateway(Tran, "P1", "", "", "CAPTURED", DateTime.Today, "T1", "A1", "", "R1", 99.5m, "e");
            DataRow Paid = Cf.CheckPaymentDetails(User, 3, 7).Tables[0].Rows[0];
            Assert.Equal("CAPTURED", Paid["Reasult"]);
            Assert.Equal(99.5m, Paid["TranAmount"]);

            Db.Exec("INSERT INTO PaymentConf (UserId, MerchantId) VALUES (@p0, 'M1')", User);
            // GetCaltatorpayConf returns the merchant id stored for the user.
            Assert.Equal("M1", Cf.GetCaltatorpayConf(User).Rows[0]["MerchantId"]);
        }

        [Fact]
        public void SubExhibitorIsCreatedAsNonAdminAndBooked_ThenAlreadyExists()
        {
            int Ex = NewExhibition(), Exhibitor = NewUser(Db.Unique("u"));
            int Space = NewSpace(Ex, Exhibitor, "Main");
            // CreateSubExhibitorSpacebooking takes no exhibition id. The test sets it in the
            // shared AlravanCurrentUser store and later finds the booking under Ex.
            AlravanCurrentUser.ExhibitionId = Ex;
            string Addr = "Address City StateId State CountryId Pincode Fax FaxCountryCode FaxAreaCode ";
            string Phones = "TelephoneCountryCode TelephoneAreaCode TelephoneNumber MobileCountryCode MobileAreaCode MobileNumber";
            // These are the column names the sub-exhibitor row carries. Each address and phone
            // field appears twice (Address becomes CorrespondenceAddress and BillingAddress), and
            // the phone fields appear a third time with a HeadofOrganisation prefix. Addr ends in
            // a space so it joins Phones into one list.
            string Names = "CompanyName SalutationId Salutation CoordinatorName CoordinatorDesignation CoordinatorEmail WebSite HeadOfOrganisation HeadOfOrganisationDesignation HeadOfOrganisationEmail BillingEmail "
                + string.Join(" ", (Addr + Phones).Split(' ').SelectMany(n => new[] { "Correspondence" + n, "Billing" + n }))
                + " " + string.Join(" ", Phones.Split(' ').Select(n => "HeadofOrganisation" + n));
            DataRow Sub = Row(Names);
            // A unique company name and coordinator e-mail keep this sub-exhibitor from matching
            // users from earlier runs.
            Sub["CompanyName"] = Db.Unique("");
            Sub["CoordinatorEmail"] = Db.Unique("e") + "@x";
            DataRow SpaceRow = Row("WhoAmIID WhoAmI WhoAmIRegionId ManufacturingBaseCountry BillingRegionId AllocatedGroup ConfirmationFlag ConfirmationDate ProductGroups ExhibitAreaId Remarks BillingCurrency StallCategoryID StallFrontMin StallFrontMax StallDepthMax StallDepthMin SpecialStallID IAgree IHaveRead Activated ActivatedDate");

            // Exists starts true, so the false that follows shows the call clears it for a new
            // sub-exhibitor.
            bool Exists = true;
            Message Made = Cf.CreateSubExhibitor(Exhibitor, Space, 1, Sub, ref Exists);
            Assert.Equal("Saved", Made.message);
            Assert.False(Exists);
            // The new user is created with IsAdmin 0.
            Assert.Equal(0, Db.Exec("SELECT IsAdmin FROM UserMaster WHERE UserID = @p0", Made.NewId));

            Assert.Equal("Saved", Cf.CreateSubExhibitorSpacebooking(Made.NewId, Exhibitor, Space, 1, SpaceRow, Sub).message);
            // The booking is tied to the exhibitor's space, the new user and sub-exhibitor number
            // 1.
            Assert.Equal(Ex, Db.Exec("SELECT ExhibitionID FROM SpaceBooking WHERE ExhibitorSpaceID = @p0 AND UserID = @p1 AND SubExhibitorNo = 1", Space, Made.NewId));

            // the same user name again, then another name with the same e-mail
            Message Again = Cf.CreateSubExhibitor(Exhibitor, Space, 1, Sub, ref Exists);
            Assert.True(Exists);
            Assert.Equal(Made.NewId, Again.NewId);
            // Resetting to false means the true that follows must come from the call itself.
            Exists = false;
            Cf.CreateSubExhibitor(Exhibitor, Space, 2, Sub, ref Exists);
            Assert.True(Exists);

            // a company name shorter than four letters
            Sub["CompanyName"] = "Ab";
            Sub["CoordinatorEmail"] = Db.Unique("e") + "@x";
            // A fresh e-mail keeps the duplicate check out of the way, so only the short name is
            // tested, and it is still saved.
            Assert.Equal("Saved", Cf.CreateSubExhibitor(Exhibitor, Space, 3, Sub, ref Exists).message);
        }
    }
}
