/*
 * Runs AdminCommonFunctions' accounting, voucher printing, Tally transfer, report and
 * space-booking calls against the database behind Db.Dal, seeding rows with SQL through Db.Exec
 * and using its result as the new row's id. Each test first creates its own exhibition, which
 * Exhibition stores in AlravanCurrentUser.ExhibitionId, and names get a Db.Unique suffix.
 * Assertions pick out the ids the test created, and where they compare a whole list they expect it
 * to hold only this exhibition's rows.
 */
using System;
using System.Data;
using System.Linq;
using MVPClassLib.General;
using Xunit;
using ZenroTo.General;

namespace ZenroTo.Tests
{
    public class AccountsTests
    {
        readonly AdminCommonFunctions Admin = new AdminCommonFunctions(Db.Dal);

        // A new current exhibition.
        static int Exhibition()
        {
            int Id = Db.Exec("INSERT INTO ExhibitionMaster (ExhibitionName) VALUES (@p0)", Db.Unique("expo"));
            AlravanCurrentUser.ExhibitionId = Id;
            return Id;
        }

        /// <summary>
        /// Inserts one Ledger row dated NOW(); the returned id is used later as the voucher's
        /// UniqueTransactionId. VType defaults to Invoice and User to 0.
        /// </summary>
        static int Voucher(int Ex, int Account, string DrCr, decimal Amount, string VType = "Invoice", int User = 0) =>
            Db.Exec("INSERT INTO Ledger (ExhibitionId, UserID, VType, AccountCodeId, DrCr, Amount, TransactionDate) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, NOW())",
                Ex, User, VType, Account, DrCr, Amount);

        /// <summary>
        /// Main becomes ExhibitorSpaceID: 0 for a main booking, or a main booking's id to make a
        /// sub-exhibitor under it.
        /// </summary>
        static int Space(int Ex, string Company, int Main = 0) =>
            Db.Exec("INSERT INTO SpaceBooking (ExhibitionID, UserID, ExhibitorSpaceID, CompanyName) VALUES (@p0, 0, @p1, @p2)", Ex, Main, Company);

        static int NewUser() => Db.Exec("INSERT INTO UserMaster (UserName, Password) VALUES (@p0, 'pw')", Db.Unique("u"));

        // A caller's table of keys.
        static DataTable Keys(string Name, params int[] Values)
        {
            var Table = new DataTable();
            Table.Columns.Add(Name, typeof(int));
            foreach (int Value in Values) Table.Rows.Add(Value);
            return Table;
        }

        /// <summary>
        /// Single throws unless there is exactly one row, so One also asserts the row count.
        /// </summary>
        static DataRow One(DataTable Table) => Table.Rows.Cast<DataRow>().Single();

        /// <summary>
        /// Convert.ToInt32 accepts any numeric column type, and the array keeps row order, so
        /// Assert.Equal against it checks order as well as membership.
        /// </summary>
        static int[] Ids(DataTable Table, string Column) => Table.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[Column])).ToArray();

        [Fact]
        public void AccountsCurrenciesInstallmentsVoucherTypesAndInvoices()
        {
            int Ex = Exhibition();
            string Name = Db.Unique("acct");
            // The test expects IsAdvance TRUE to put this account in GiveAdvanceAccount as well as
            // GetAllAccounts.
            int Account = Db.Exec("INSERT INTO AccountMaster (AccountName, IsAdvance) VALUES (@p0, TRUE)", Name);
            int Currency = Db.Exec("INSERT INTO CurrencyMaster (CurrencyName) VALUES (@p0)", Name);
            Assert.Contains(Account, Ids(Admin.GetAllAccounts(), "AccountCodeId"));
            Assert.Contains(Account, Ids(Admin.GiveAdvanceAccount(), "AccountCodeId"));
            Assert.Contains(Currency, Ids(Admin.GetAllCurrency(), "CurrencyId"));

            int Sp = Space(Ex, "Acme");
            // Inserted as 2 then 1, so the next assertion expects GetInstallment to return them
            // sorted by InstallmentNo.
            Db.Exec("INSERT INTO Installment (ExhibitionId, KeyId, InstallmentNo) VALUES (@p0, @p1, 2), (@p0, @p1, 1)", Ex, Sp);
            Assert.Equal(new[] { 1, 2 }, Ids(Admin.GetInstallment(Sp).Tables[0], "InstallmentNo"));

            int Type = Db.Exec("INSERT INTO VoucherTypeMaster (VType, IsTransferToTally) VALUES (@p0, TRUE)", Db.Unique("v"));
            Assert.Contains(Type, Ids(Admin.GetVoucherTypes(), "VoucherTypeId"));
            Assert.Contains(Type, Ids(Admin.GetAdminVoucherTypes(true), "VoucherTypeId"));
            Assert.DoesNotContain(Type, Ids(Admin.GetAdminVoucherTypes(false), "VoucherTypeId"));

            int Form = Db.Exec("INSERT INTO FormMaster (ExhibitionId, FormName) VALUES (@p0, 'a')", Ex);
            int Directory = Db.Exec("INSERT INTO FormMaster (ExhibitionId, FormName) VALUES (@p0, 'b')", Ex);
            // Name also becomes the invoice's narration and Sp its FormKeyId, as the checks below
            // read back.
            Assert.True(Admin.InsertInvoiceinLedger(Ex, Form, 7, DateTime.Today, Sp, Name));
            Assert.True(Admin.SaveDirectoryInvoice(Ex, Directory, 7, DateTime.Today));
            DataRow Invoice = One(Admin.GetVouchersList("Invoice", Form));
            Assert.Equal(Name, Invoice["Narration"]);
            Assert.Equal(Sp, Invoice["FormKeyId"]);
            Assert.Equal(2, Admin.GetVouchersList("Invoice").Select("ExhibitionId = " + Ex).Length);

            Admin.DeleteVoucher((int)Invoice["UniqueTransactionId"]);
            Assert.Empty(Admin.GetVouchersList("Invoice", Form).Rows);
        }

        [Fact]
        public void UpdateAdjustmentSavesOnlyNonZeroRows_NoneGivesTheErrorMessage()
        {
            int Ex = Exhibition();
            // StateManager keeps this for the whole process, so the id stays set for any test that
            // runs afterwards.
            CurrentUser.LoggedInUserId = 9;
            int Acc = Db.Exec("INSERT INTO AccountMaster (AccountName) VALUES (@p0)", Db.Unique("party"));
            int Inv1 = Voucher(Ex, Acc, "Dr", 100), Inv2 = Voucher(Ex, Acc, "Dr", 50), Rec = Voucher(Ex, Acc, "Cr", 120, "Receipt");

            DataTable Pending = Admin.PendingAdjustment(Rec);
            Assert.Equal(new[] { Inv1, Inv2 }, Ids(Pending, "AgainstTransactionId"));
            // Only the first row gets an amount, 100 against Inv1, so afterwards Inv1 is fully
            // adjusted, only Inv2 stays pending against the receipt, and the receipt has 120 - 100
            // = 20 left.
            Pending.Rows[0]["AdjAmount"] = 100m;
            Assert.Equal("OK", Admin.UpdateAdjustment(Pending));
            // Db.Exec is read here as a scalar count; one LedgerAdjustment row means the zero row
            // for Inv2 was not saved.
            Assert.Equal(1, Db.Exec("SELECT COUNT(*) FROM LedgerAdjustment WHERE UniqueTransactionId = @p0", Rec));
            Assert.Equal(new[] { Inv2 }, Ids(Admin.PendingAdjustment(Rec), "AgainstTransactionId"));
            Assert.Equal(20m, One(Admin.PendingAdjustment(Acc, "Cr"))["PendingAmount"]);
            Assert.Equal(new[] { Inv2 }, Ids(Admin.PendingAdjustment(Acc, "Dr"), "UniqueTransactionId"));

            // A fresh pending table has no amounts filled in, so UpdateAdjustment reports
            // something other than OK and the count stays at one.
            Assert.NotEqual("OK", Admin.UpdateAdjustment(Admin.PendingAdjustment(Rec)));
            Assert.Equal(1, Db.Exec("SELECT COUNT(*) FROM LedgerAdjustment WHERE UniqueTransactionId = @p0", Rec));

            Admin.DeleteVoucher(Rec);
            // Deleting the receipt brings Inv1 back into the Dr pending list, so its adjustment no
            // longer counts.
            Assert.Equal(new[] { Inv1, Inv2 }, Ids(Admin.PendingAdjustment(Acc, "Dr"), "UniqueTransactionId"));
        }

        [Fact]
        public void VouchersPrintWithTheProcedureTheirTypeNames()
        {
            int Ex = Exhibition(), User = NewUser();
            Db.Exec("INSERT INTO SpaceBooking (ExhibitionID, UserID, CompanyName, BillingAddress, CorrespondenceAddress) VALUES (@p0, @p1, 'Acme', 'Bill St', 'Post St')", Ex, User);
            string VType = Db.Unique("p");
            // Two vouchers share the type but only Id goes into the key tables below, so each
            // print call returns Id's row alone.
            int Id = Voucher(Ex, 0, "Dr", 100, VType, User);
            Voucher(Ex, 0, "Dr", 5, VType, User);
            // VType prints through sp_PrintInvoice and VType + "a" through
            // sp_PrintVoucherWithAddress; the test reads those names back from GetVoucherTypes
            // instead of passing them directly.
            Db.Exec("INSERT INTO VoucherTypeMaster (VType, PrintProcName) VALUES (@p0, 'sp_PrintInvoice'), (@p1, 'sp_PrintVoucherWithAddress')", VType, VType + "a");
            DataTable Types = Admin.GetVoucherTypes();
            string Plain = (string)Types.Select($"VType = '{VType}'")[0]["PrintProcName"];
            string WithAddress = (string)Types.Select($"VType = '{VType}a'")[0]["PrintProcName"];

            DataRow Row = One(Admin.GetPrintVouchers(Keys("UniqueTransactionId", Id), Plain));
            Assert.Equal(Id, Row["UniqueTransactionId"]);
            Assert.Equal("Acme", Row["CompanyName"]);
            // The last argument picks the address: true gives BillingAddress, false
            // CorrespondenceAddress, from the booking inserted above.
            Assert.Equal("Bill St", Admin.GetPrintVouchers(Keys("UniqueTransactionId", Id), WithAddress, true).Rows[0]["Address"]);
            Assert.Equal("Post St", Admin.GetPrintVouchers(Keys("UniqueTransactionId", Id), WithAddress, false).Rows[0]["Address"]);
            Assert.Equal(new[] { Id }, Ids(Admin.GetInvoicePrint(Keys("UniqueTransactionId", Id)), "UniqueTransactionId"));
        }

        [Fact]
        public void TransferToTallyWithTheTypesProcedure_FlaggedVouchersAreNotTransferredAgain()
        {
            int Ex = Exhibition();
            string VType = Db.Unique("t");
            // TransferProcName names the procedure the test reads back through
            // GetAdminVoucherTypes(true) and hands to dtTransferToTally.
            int Type = Db.Exec("INSERT INTO VoucherTypeMaster (VType, TransferProcName, IsTransferToTally) VALUES (@p0, 'sp_TransferVouchersToTally', TRUE)", VType);
            int A = Voucher(Ex, 0, "Cr", 10, VType), B = Voucher(Ex, 0, "Cr", 20, VType);
            string Proc = (string)Admin.GetAdminVoucherTypes(true).Select("VoucherTypeId = " + Type)[0]["TransferProcName"];

            DataSet Vouchers = Admin.dtTransferToTally(Proc, Type);
            Assert.Equal(new[] { A, B }, Ids(Vouchers.Tables[0], "UniqueTransactionId"));
            // RemoveAt drops B from the table outright instead of marking it Deleted, so
            // SaveTransferredFlag receives only A and flags only that voucher.
            Vouchers.Tables[0].Rows.RemoveAt(1);
            Admin.SaveTransferredFlag(VType, Vouchers);
            Assert.Equal(new[] { B }, Ids(Admin.dtTransferToTally(Proc, Type).Tables[0], "UniqueTransactionId"));
        }

        [Fact]
        public void ReportsTakeExactlyTheKeysOfTheirTable()
        {
            int Ex = Exhibition(), User = NewUser();
            int Hall = Db.Exec("INSERT INTO HallMaster (HallName) VALUES (@p0)", Db.Unique("h"));
            int Cat = Db.Exec("INSERT INTO StallCategoryMaster (CategoryName) VALUES ('c')");
            string Sql = "INSERT INTO SpaceBooking (ExhibitionID, UserID, CompanyName, HallId, StallArea, StallCategoryID, Activated, CoordinatorName) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 'Ann')";
            int S1 = Db.Exec(Sql, Ex, User, "One", Hall, 30, Cat, true), S2 = Db.Exec(Sql, Ex, User, "Two", Hall, 20, Cat, false);
            Db.Exec("INSERT INTO MachineDetails (SpaceId, MachineName) VALUES (@p0, 'Lathe')", S2);
            Db.Exec("INSERT INTO Installment (ExhibitionId, KeyId, InstallmentNo, Percentage) VALUES (@p0, @p1, 1, 40), (@p0, @p1, 2, 60)", Ex, S1);
            // An invoice of 100 Dr and a receipt of 30 Cr for the user give the net outstanding of
            // 100 - 30 = 70 checked below.
            Voucher(Ex, 0, "Dr", 100, "Invoice", User);
            Voucher(Ex, 0, "Cr", 30, "Receipt", User);
            string Name = Db.Unique("r");
            int Report = Db.Exec("INSERT INTO ExcelReportMaster (ReportName) VALUES (@p0)", Name);
            int Form = Db.Exec("INSERT INTO FormMaster (ExhibitionId, FormName) VALUES (@p0, 'f')", Ex);

            Assert.Contains(Report, Ids(Admin.GetExcelReports(), "ExcelReportId"));
            Assert.Equal(Name, Admin.GetExcelReportsById(Report).Rows[0]["ReportName"]);
            Assert.Contains(Form, Ids(Admin.GetAdminFormDetails(), "FormId"));
            Assert.Equal(new[] { S1, S2 }, Ids(Admin.GetStallBookingList(), "SpaceId"));
            Assert.Equal(new[] { S1, S2 }, Ids(Admin.GiveExhibitorList(), "SpaceId"));
            // One row with 30, S1's area, so only the activated booking is counted here, while the
            // hall summary below adds both: 30 + 20 = 50.
            Assert.Equal(30m, One(Admin.GiveSpaceSummaryReport(1).Tables[0])["StallArea"]);
            Assert.Equal(70m, Admin.GiveNetOutStandingReport(Keys("UserID", User)).Rows[0]["NetOutstanding"]);
            Assert.Equal(50m, Admin.GiveHallSummary(Keys("HallId", Hall)).Rows[0]["StallArea"]);
            Assert.Equal(new[] { S2 }, Ids(Admin.GiveExhibitorReport(Keys("SpaceId", S2)), "SpaceId"));
            Assert.Equal(new[] { S1 }, Ids(Admin.GiveLabels(Keys("SpaceId", S1)), "SpaceId"));
            // Both bookings are keys but only S2 has a machine, so exactly one row comes back.
            Assert.Equal("Lathe", One(Admin.GiveMachineDetailsReport(Keys("SpaceId", S1, S2)).Tables[0])["MachineName"]);
            // Asks for installment 2 of S1, whose percentage is 60 of the 40/60 split.
            Assert.Equal(60m, One(Admin.GiveInstallmentRemainder(Keys("SpaceId", S1), 2).Tables[0])["Percentage"]);
            Assert.Equal(70m, Admin.GetNetOutstandingExcel(DateTime.Today, DateTime.Today).Select("UserID = " + User)[0]["NetOutstanding"]);
        }

        [Fact]
        public void SpaceBookingAdmin_OpenWebActivates_LoyaltyHallStallSetTheirColumn()
        {
            int Ex = Exhibition();
            int Main = Space(Ex, "Main"), Sub = Space(Ex, "Sub", Main), Sub2 = Space(Ex, "Sub2", Main);
            Assert.Equal(new[] { Sub, Sub2 }, Ids(Admin.GivePendingSubExhibitor().Tables[0], "SpaceId"));
            Assert.Equal("OK", Admin.OpenWeb(Sub));
            Assert.Equal(new[] { Sub2 }, Ids(Admin.GivePendingSubExhibitor().Tables[0], "SpaceId"));
            Assert.True((bool)Admin.GiveSubExhibitorList(Main).Tables[0].Select("SpaceId = " + Sub)[0]["Activated"]);

            var Table = new DataTable();
            Table.Columns.Add("SpaceId", typeof(int));
            Table.Columns.Add("Loyalty", typeof(bool));
            Table.Columns.Add("HallId", typeof(int));
            Table.Columns.Add("StallNo");
            Table.Rows.Add(Main, true, 5, "A1");
            // Copy gives each call its own table, so later calls get the original row whatever an
            // earlier call did with the table it received; the mode Loyalty changes only Loyalty,
            // leaving HallId at 0.
            Assert.Equal("OK", Admin.UpdateSpaceBookingLoyalty(Table.Copy(), "Loyalty"));
            // Re-reads the list on each call, which is why Row is fetched again after the updates.
            DataRow Booking(int Id) => Admin.GetStallBookingList().Select("SpaceId = " + Id)[0];
            DataRow Row = Booking(Main);
            Assert.True((bool)Row["Loyalty"]);
            Assert.Equal(0, Row["HallId"]);
            Admin.UpdateSpaceBookingLoyalty(Table.Copy(), "Hall");
            Admin.UpdateSpaceBookingLoyalty(Table, "Stall");
            Row = Booking(Main);
            Assert.Equal(5, Row["HallId"]);
            Assert.Equal("A1", Row["StallNo"]);
            Assert.False((bool)Booking(Sub)["Loyalty"]);
        }
    }
}
