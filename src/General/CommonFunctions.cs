/*
 * Runs named stored procedures through one injected IDataAccess for an exhibition and web site:
 * login, forms, space booking, installments, payments, sub-exhibitors, menus, banners and other
 * web content. Most methods follow one pattern: build an IDbDataParameter array with
 * _Dal.MakeInParams or _Dal.MakeOutParams, call _Dal.RunProc, then return the first table, a
 * chosen table or the whole DataSet. A few methods read output parameters by their position at the
 * end of the array. SetLoginDetails and SaveLoginDetails share login state by writing fields on
 * CurrentUser and AlravanCurrentUser. Write methods that build a Message catch exceptions from the
 * procedure call and report them as messageID -1, while the plain readers let exceptions reach the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MVPClassLib.DataAccess;
using MVPClassLib;
using MVPClassLib.General;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZenroTo.General
{

    /// <summary>
    /// Holds no state of its own beyond the data access object, so one instance can serve many
    /// calls. Each public method costs one stored procedure round trip, except SaveLoginDetails,
    /// which runs two. Methods that return dsMain.Tables[0] or Tables[1] expect the procedure to
    /// produce that many result sets. If it returns fewer, the DataTableCollection indexer throws
    /// instead of returning null, so callers get an exception rather than an empty table.
    /// </summary>
    public class CommonFunctions
    {
        /// <summary>
        /// This Class is used to get common things
        /// </summary>
        /// <param name="DAL">Pass Data Access</param>


        private IDataAccess _Dal;
        /// <summary>
        /// Keeps the given data access object for every later call. There is no null check, so a
        /// null argument only shows up as a NullReferenceException on the first method that uses
        /// _Dal.
        /// </summary>
        public CommonFunctions(IDataAccess DAL)
        {
            _Dal = DAL;
        }

        /// <summary>
        /// Method to read login details
        /// </summary>
        /// <param name="usrEmailId">User Email ID</param>
        /// <param name="usrPwd">User Password</param>
        /// <returns>Returns users</returns>
        public DataTable CheckLogin(string usrEmailId, string usrPwd)
        {
            // RunProc takes dsMain as an out argument and so must assign it. The DataSet created
            // here is replaced by whatever RunProc hands back, and that result is what the method
            // reads.
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Passes the email and password text exactly as received, with size 0 on both VarChar
            // parameters. Any trimming or case handling is left to the caller or to sp_CheckLogin.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@EmailID", SqlDbType.VarChar, 0, usrEmailId),
                _Dal.MakeInParams("@Password", SqlDbType.VarChar, 0, usrPwd)};

            _Dal.RunProc("sp_CheckLogin", dParam, out dsMain);
            // Returns the raw rows without deciding success, so the caller checks the row count.
            // SetLoginDetails later expects one of these rows to carry UserId, UserName and
            // IsAdmin columns.
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read current Exhibition Details
        /// </summary>
        /// <returns></returns>
        public DataTable GetCurrentExhibition()
        {
            DataSet dsMain = new DataSet();
            // Uses the RunProc overload that takes no parameter array, because the current
            // exhibition depends on no input.
            _Dal.RunProc("sp_GetCurrentExhibition", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// Method to Read Form Details based on Exhibition Id and User Id
        /// </summary>
        /// <param name="ExhibitionId">Exhibition Id</param>
        /// <param name="UserId">User Id</param>
        /// <returns></returns>
        public DataTable GetFormDetails(int ExhibitionId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Both ids go to GetFormDetails unchanged. The overload without arguments calls the
            // same procedure with zeros, so a caller passing 0 and 0 here gets the same rows as
            // that overload.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionID", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("GetFormDetails", dParam, out dsMain);

            return dsMain.Tables[0];
        }
        /// <summary>
        /// To Read All Forms
        /// </summary>
        /// <returns></returns>
        public DataTable GetFormDetails()
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Sends 0 for both ExhibitionID and UserID to the same procedure as the two-argument
            // overload. Any "all forms" result comes from how GetFormDetails treats zero, not from
            // separate code here.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionID", SqlDbType.Int, 0, 0),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, 0)};

            _Dal.RunProc("GetFormDetails", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Form URL based on FormId
        /// </summary>
        /// <param name="FormId"></param>
        /// <returns></returns>
        public DataTable GetFormURL(int FormId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId)};

            // Takes one form id and returns the first table. The caller must check for an empty
            // table, because an unknown id is not treated specially here.
            _Dal.RunProc("GetFormURL", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// Method to get left pannel banner image
        /// Date created:- 24-09-2010
        /// </summary>
        /// <param name="intFormId"></param>
        /// <returns></returns>
        public DataTable GetAdvertisementLis(int intFormId = 0)
        {
            // The optional intFormId defaults to 0, so callers that omit it send @FormId = 0 to
            // sp_GetAdvertisementBannerList.
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, intFormId)};

            _Dal.RunProc("sp_GetAdvertisementBannerList", dParam, out dsMain);
            return dsMain.Tables[0];

        }

        /// <summary>
        /// To read left Panel Top Links
        /// </summary>
        /// <param name="intFormId"></param>
        /// <returns></returns>
        public DataTable GetLeftPannelTopLinks(int intFormId = 0)
        {
            // This method, GetLeftPannelLinks and getLeftPannelBottomLink each take the same
            // optional @FormId, defaulting to 0. A page that needs all three panels makes three
            // separate round trips.
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, intFormId)};

            _Dal.RunProc("sp_getLeftPannelTopLink", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Left Panel Links
        /// </summary>
        /// <param name="intFormId"></param>
        /// <returns></returns>
        public DataTable GetLeftPannelLinks(int intFormId = 0)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, intFormId)};

            // Differs from the top-link and bottom-link methods only in the procedure name.
            // GetLeftPanelLinks, with one n and a CategoryId, is a separate method that calls
            // sp_getCategoryWiseProductData.
            _Dal.RunProc("sp_getLeftPannelLinks", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// Methhod to read bottom links
        /// </summary>
        /// <param name="intFormId"></param>
        /// <returns></returns>
        public DataTable getLeftPannelBottomLink(int intFormId = 0)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, intFormId)};

            _Dal.RunProc("sp_getLeftPannelBottomLink", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        public DataSet getPresidentMessage()
        {
            DataSet dsMain = new DataSet();

            // Returns the whole DataSet instead of Tables[0], so callers pick the tables they need
            // and no table count is assumed here.
            _Dal.RunProc("sp_getPresidentMessage", out dsMain);
            return dsMain;
        }

        /// <summary>
        /// To Read News
        /// </summary>
        /// <returns></returns>
        public DataTable getNews()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getNews", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Directory Categories
        /// </summary>
        /// <returns></returns>
        public DataTable GetDirectoryCategoriesList()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_GetDirectoryCategoriesList", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// TO Read Hall Mail
        /// </summary>
        /// <param name="userid">USer Id</param>
        /// <returns></returns>
        public DataTable GetHallMail(int userid)
        {
            // Sends the user id as @UserId, and the hall mail rows come back as the first table.
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, userid)};

            _Dal.RunProc("sp_GetHallMail", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Salutation
        /// </summary>
        /// <returns></returns>
        public DataTable GetSalutation()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("GetSalutation", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// Method to read Head Office address
        /// </summary>
        /// <returns></returns>
        public string GiveHeadOfficeAddress()
        {
            DataSet ds = new DataSet();
            // Reuses SelectContactUsDetails, so the address comes from sp_ContactDetails, and only
            // the first row of its first table is used.
            ds = this.SelectContactUsDetails();
            string str;
            str = "";
            // With no contact rows the method returns an empty string, not null. Callers can write
            // the result into a page without a null check.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The company name is emitted in bold even when empty; an empty name gives
                // "<b></b><br>". Each other field below is appended only when its ToString() is
                // not "". DBNull.Value.ToString() is "", so null columns are skipped as well.
                str = "<b>" + ds.Tables[0].Rows[0]["CompanyName"] + "</b><br>";
                if (ds.Tables[0].Rows[0]["Address"].ToString() != "")
                {
                    // The address is followed by "<br> ". The city, pin code and state that follow
                    // then sit on one line after a leading space.
                    str = str + ds.Tables[0].Rows[0]["Address"] + "<br> ";
                }
                if (ds.Tables[0].Rows[0]["City"].ToString() != "")
                {
                    str = str + ds.Tables[0].Rows[0]["City"];
                }
                if (ds.Tables[0].Rows[0]["PinCode"].ToString() != "")
                {
                    // Pin code is joined to the city with a dash and followed by ", ". For
                    // example, City "Town" and PinCode "400001" give "Town-400001, ".
                    str = str + "-" + ds.Tables[0].Rows[0]["PinCode"] + ", ";
                }
                if (ds.Tables[0].Rows[0]["State"].ToString() != "")
                {
                    // State is written as " " + State + ", ". After a pin code this leaves two
                    // spaces; for example "Town-400001,  State, ". A trailing ", " stays when the
                    // country is empty.
                    str = str + " " + ds.Tables[0].Rows[0]["State"] + ", ";
                }
                if (ds.Tables[0].Rows[0]["CountryName"].ToString() != "")
                {
                    // Country starts a new line. With all fields above filled, the text so far
                    // reads like "<b>Name</b><br>Addr<br> Town-400001,  State, <br>Country".
                    str = str + "<br>" + ds.Tables[0].Rows[0]["CountryName"];
                }
                if (ds.Tables[0].Rows[0]["Telephone"].ToString() != "")
                {
                    str = str + "<br>Tel: " + ds.Tables[0].Rows[0]["Telephone"];
                }
                if (ds.Tables[0].Rows[0]["Fax"].ToString() != "")
                {
                    str = str + "<br>Fax: " + ds.Tables[0].Rows[0]["Fax"];
                }
                if (ds.Tables[0].Rows[0]["Email"].ToString() != "")
                {
                    // The email is rendered as a mailto link with CSS class 'content'. The same
                    // value is used for the href and the visible text.
                    str = str + "<br>Email: <a class='content' href='mailto:" + ds.Tables[0].Rows[0]["Email"] + "'>" + ds.Tables[0].Rows[0]["Email"] + "</a>";
                    // Email1 is checked only inside the Email branch. A second address is not
                    // shown when the first one is empty.
                    if (ds.Tables[0].Rows[0]["Email1"].ToString() != "")
                    {
                        str = str + " , <a class='content' href='mailto:" + ds.Tables[0].Rows[0]["Email1"] + "'>" + ds.Tables[0].Rows[0]["Email1"] + "</a>";
                    }
                }
                if (ds.Tables[0].Rows[0]["Website"].ToString() != "")
                {
                    str = str + "<br>Website: <a class='content' href='http://" + ds.Tables[0].Rows[0]["Website"] + "'>" + ds.Tables[0].Rows[0]["Website"] + "</a>";
                }
            }
            return str;
        }

        /// <summary>
        /// To Read Contact Details
        /// </summary>
        /// <returns></returns>
        public DataSet SelectContactUsDetails()
        {
            DataSet dsMain = new DataSet();
            // Passes a null array to the three-argument RunProc, so sp_ContactDetails gets no
            // parameters and the method returns the whole DataSet for GiveHeadOfficeAddress to
            // read.
            IDbDataParameter[] dParam = null;
            _Dal.RunProc("sp_ContactDetails", dParam, out dsMain);
            return dsMain;
        }

        /// <summary>
        /// To read Countries
        /// </summary>
        /// <returns></returns>
        public DataTable GetCountryMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_GetCountries", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read States
        /// </summary>
        /// <returns></returns>
        public DataTable GetStateMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_GetStateMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// TO Save Login Details
        /// </summary>
        /// <returns></returns>
        public Message SaveLoginDetails()
        {
            // The Message starts with its default values and is filled with either the success
            // fields or the exception text before it is returned.
            Message msgReturn = new Message();
            IDbDataParameter[] dParam;

            // The login id comes from AlravanCurrentUser.CurrentLoginDetailsId, and the user id
            // and IP come from CurrentUser. Those shared values must already be set;
            // SetLoginDetails sets LoggedInUserId but not IpAddress. The output parameter is kept
            // last on purpose, because the result is read back by position.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@LoginID", SqlDbType.Int, 0, AlravanCurrentUser.CurrentLoginDetailsId),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0,  CurrentUser.LoggedInUserId),
                _Dal.MakeInParams("@IPAddress", SqlDbType.VarChar, 0,  CurrentUser.IpAddress),
                _Dal.MakeOutParams("@CurrentLoginId", SqlDbType.Int, 0)};

            try
            {
                _Dal.RunProc("sp_SaveLoginDetails", dParam);
                msgReturn.messageID = 0;
                msgReturn.message = "Saved";
                // Reads @CurrentLoginId from the last array slot. If a parameter is ever appended
                // after it, this index must change. A DBNull output makes the (int) cast throw,
                // and the catch below turns that into messageID -1.
                msgReturn.NewId = (int)dParam[dParam.Length - 1].Value;

                //get the user rights
                DataSet dsMain = new DataSet();
                // dParam is replaced with a new array for the second procedure. The first array
                // has already given up its output value, so nothing is lost by dropping it.
                dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, CurrentUser.LoggedInUserId)};

                // GetAdminUserRights must return at least two result sets: the first becomes the
                // menu table and the second the rights table. With only one, Tables[1] throws and
                // the catch reports it.
                _Dal.RunProc("GetAdminUserRights", dParam, out dsMain);
                // Sets AlravanCurrentUser.UserId for every successful call. SetLoginDetails
                // assigns it only for non-admin users, so admins get it here.
                AlravanCurrentUser.UserId = CurrentUser.LoggedInUserId;
                AlravanCurrentUser.MenuDataTable = dsMain.Tables[0];
                AlravanCurrentUser.UserRightsData = dsMain.Tables[1];

            }
            catch (Exception exc)
            {
                // A failure in the rights load still lands here after the login row was saved. In
                // that case messageID is -1 but NewId may already hold the new login id.
                msgReturn.messageID = -1;
                msgReturn.message = exc.Message;
            }
            return msgReturn;
        }

        /// <summary>
        /// To Read Space Exists For The User
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable CheckSpaceExistsForUser(int UserId)
        {
            // Sends the user id and returns the first table. Whether space exists is decided by
            // the caller from its rows.
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("CheckSpaceExistsForUser", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read a particilar Region(Selected By User)
        /// </summary>
        /// <param name="WhoAmIID"></param>
        /// <returns></returns>
        public DataTable GetRegionFromWhoAmIMaster(string WhoAmIID)
        {
            // WhoAmIID is sent as text, not as an int, so callers pass the id in the string form
            // the procedure expects.
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@WhoAmIID", SqlDbType.VarChar, 0, WhoAmIID)};

            _Dal.RunProc("GetRegionFromWhoAmIMaster", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Regions
        /// </summary>
        /// <returns></returns>
        public DataTable GetRegions()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("GetRegions", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read ProductGroups
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductGroupMaster()
        {
            // Takes no input and returns the first table from sp_GetProductGroupMaster.
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_GetProductGroupMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Stall Categories
        /// </summary>
        /// <returns></returns>
        public DataTable GetStallCategoryMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("GetStallCategoryMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Special Stall Details
        /// </summary>
        /// <param name="CategoryID"></param>
        /// <returns></returns>
        public DataTable GetSpecialStallDetails(string CategoryID)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Unlike most text parameters here, CategoryID is sent as NVarChar with an explicit
            // size of 50.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@CategoryID", SqlDbType.NVarChar, 50, CategoryID)};

            _Dal.RunProc("GetSpecialStallDetails", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Currency
        /// </summary>
        /// <param name="RegionID"></param>
        /// <returns></returns>
        public DataTable GetCurrencyRegionWise(int RegionID)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The region id picks which currencies come back, and the procedure name is kept
            // exactly as GetCurrecnyRegionWise.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@RegionID", SqlDbType.Int, 0, RegionID)};

            _Dal.RunProc("GetCurrecnyRegionWise", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Agents
        /// </summary>
        /// <returns></returns>
        public DataTable GetAgents()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("GetAgentMaster", out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Who am
        /// </summary>
        /// <param name="RegionId"></param>
        /// <returns></returns>
        public DataTable GetWhoamIDetails(int RegionId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The who-am-I list for one region comes from the first table.
            // GetRegionFromWhoAmIMaster goes the other way, from a WhoAmIID to its region.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@RegionId", SqlDbType.Int, 0, RegionId)};

            _Dal.RunProc("GetWhoAmIMasterRegionWise", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Countries
        /// </summary>
        /// <param name="RegionId"></param>
        /// <returns></returns>
        public DataTable GetCountriesRegionWise(int RegionId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@RegionId", SqlDbType.Int, 0, RegionId)};

            _Dal.RunProc("GetCountriesRegionWise", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read User Details
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetUserDetails(int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId)};

            // User details for one id come from sp_ReadUserMaster. An unknown id gives an empty
            // table rather than an exception from this method.
            _Dal.RunProc("sp_ReadUserMaster", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To fill spaceId and Tab invioice number to User Master
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        public void ConfirmSpaceBooking(int ExhibitionId, int UserId)
        {
            IDbDataParameter[] dParam;

            // Runs sp_ConfirmSpaceBooking for the exhibition and user and returns nothing. Any
            // error from RunProc propagates to the caller uncaught.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionID", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_ConfirmSpaceBooking", dParam);
        }

        /// <summary>
        /// To read Installment disp for a particular User
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetUserInstallmentDisp(int ExhibitionId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Installment rows for one user in one exhibition. SaveInstallment is the method that
            // writes an installment to the ledger.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionID", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_GiveInstallMentsDisp", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Fetch and fill UserMaster
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool FetchUserName(string UserName, int UserId)
        {
            bool isPresent = false;
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId),
                _Dal.MakeInParams("@UserName", SqlDbType.VarChar, 0, UserName)};

            // The procedure gets both the user id and the candidate user name, so any check that
            // ignores the user's own record is up to the procedure.
            _Dal.RunProc("sp_FetchUserName", dParam, out dsMain);

            // The result is just whether any row came back. For example, one matching row gives
            // true, and an empty table gives false.
            isPresent = dsMain.Tables[0].Rows.Count > 0 ? true : false;

            return isPresent;
        }

        /// <summary>
        /// To read Uname and Password
        /// </summary>
        /// <param name="Uname"></param>
        /// <returns></returns>
        public DataTable GetUnameandPassword(string Uname)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The user name is sent with size 20. The first table returned by sp_recoverPassword
            // is passed back as is.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@Uname", SqlDbType.VarChar, 20, Uname)};

            _Dal.RunProc("sp_recoverPassword", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Space Booking Status For Exhibition
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="ExhibitionId"></param>
        /// <returns></returns>
        public DataSet CheckSpaceBookingStatusExhibition(int UserId, int ExhibitionId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId),
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId)};

            // Returns the whole DataSet, so callers can read every result set the status procedure
            // produces.
            _Dal.RunProc("sp_CheckSpaceBookingStatusExhibition", dParam, out dsMain);

            return dsMain;
        }

        /// <summary>
        /// To read Hall Master
        /// </summary>
        /// <returns></returns>
        public DataTable HallMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_GetHallMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Admin Category Master
        /// </summary>
        /// <returns></returns>
        public DataTable GetAdminCategoryMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_AdminStallCategoryMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Fetch Form Status and Related Tables
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="FormId"></param>
        /// <returns></returns>
        public DataSet GetFormStatus(int ExhibitionId, int FormId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId)};

            // Returns every table the procedure produces. SaveFormStatus takes back a DataSet of
            // form rows for the same exhibition and form ids.
            _Dal.RunProc("sp_FetchFormStatus", dParam, out dsMain);
            return dsMain;
        }

        /// <summary>
        /// To update Form Status
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="FormId"></param>
        /// <param name="dsForm"></param>
        /// <returns></returns>
        public DataSet SaveFormStatus(int ExhibitionId, int FormId, DataSet dsForm)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId),
                _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0, dsForm.GetXml()),
                _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0, dsForm.DataSetName + "/" + dsForm.Tables[0].TableName)};

            // The procedure's result is returned as a DataSet. Errors are not caught here, unlike
            // SaveInstallment.
            _Dal.RunProc("sp_SaveFormStatus", dParam, out dsMain);

            return dsMain;
        }

        /// <summary>
        /// To move an Installment to Ledger
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="FormId"></param>
        /// <param name="UserId"></param>
        /// <param name="intInstallmentId"></param>
        /// <param name="bolWithInstallment"></param>
        /// <param name="InstallmentDate"></param>
        /// <returns></returns>
        public bool SaveInstallment(int ExhibitionId, int FormId, int UserId, int intInstallmentId, bool bolWithInstallment, DateTime InstallmentDate)
        {
            // Stays false unless the procedure call returns without throwing, so false covers
            // every kind of failure without saying which one.
            bool isSaved = false;
            try
            {
                DataSet dsMain = new DataSet();
                IDbDataParameter[] dParam;

                // The bolWithInstallment argument is bound to @WithEarlyBirdDiscount, and
                // InstallmentDate is sent as DateTime.
                dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId),
                _Dal.MakeInParams("@InstallmentId", SqlDbType.Int, 0, intInstallmentId),
                _Dal.MakeInParams("@WithEarlyBirdDiscount", SqlDbType.Bit, 0, bolWithInstallment),
                _Dal.MakeInParams("@InstallmentDate", SqlDbType.DateTime, 0, InstallmentDate)};

                // The DataSet filled by the procedure is not read; only the fact that the call
                // finished matters to the return value.
                _Dal.RunProc("sp_InsertInstallmentInLedger", dParam, out dsMain);

                // Reached only when RunProc did not throw. Any exception skips this line, is
                // swallowed by the empty catch, and the method returns false.
                isSaved = true;
            }
            catch (Exception exc)
            {
            }

            return isSaved;
        }

        /// <summary>
        /// TO read Furniture Master and Furniture Rate
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataSet GetFurnitureMaster(int ExhibitionId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId)};

            // Returns both the furniture list and its rates as one DataSet, so callers index the
            // tables themselves.
            _Dal.RunProc("sp_GetFurnitureMasterandRate", dParam, out dsMain);
            return dsMain;
        }

        /// <summary>
        /// To read Exhibition List for Directory Advertisement
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <returns></returns>
        public DataTable GetExhibitorList(int ExhibitionId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The exhibitor list for one exhibition comes back as the first table.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId)};

            _Dal.RunProc("sp_GetExhibitorList ", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Directory Advertisement
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetDirectoryAdvertisementList(int ExhibitionId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The exhibition and user ids pick the advertisement rows, and the first table is
            // returned.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_getAdvertisementDetails", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Send Payment Request
        /// </summary>
        /// <param name="lngTrackId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataSet GetSendPaymentRequest(long lngTrackId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The long tracking id is bound as Decimal and matched against @PaymentGatewayTranId.
            // The user id narrows the request to that user.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@PaymentGatewayTranId", SqlDbType.Decimal, 0, lngTrackId),
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_GetSendPaymentRequest", dParam, out dsMain);

            return dsMain;
        }

        /// <summary>
        /// To Save Payment Gateway
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="FormId"></param>
        /// <param name="FormKeyId"></param>
        /// <param name="CurrencyId"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="Amount"></param>
        /// <param name="Action"></param>
        /// <param name="SentIp"></param>
        /// <param name="BrowserInfo"></param>
        /// <param name="Udf1"></param>
        /// <param name="Udf2"></param>
        /// <param name="Udf3"></param>
        /// <param name="Udf4"></param>
        /// <param name="TranId"></param>
        /// <returns></returns>
        public int InitiatePaymentGateway(int UserId, int FormId, int FormKeyId, int CurrencyId, string InvoiceNo, decimal Amount, int Action, string SentIp, string BrowserInfo, string Udf1, string Udf2, string Udf3, string Udf4, int TranId)
        {
            IDbDataParameter[] dParam;

            // Sends order, amount, client and user-defined fields to sp_InitiatePayment. The
            // TranId argument is not bound; @TranId is created as an output parameter and kept
            // last, because the return value reads it by position.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId),
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId),
                _Dal.MakeInParams("@FormKeyId", SqlDbType.Int, 0, FormKeyId),
                _Dal.MakeInParams("@CurrencyId", SqlDbType.Int, 0, CurrencyId),
                _Dal.MakeInParams("@InvoiceNo", SqlDbType.VarChar, 0, InvoiceNo),
                _Dal.MakeInParams("@Amount", SqlDbType.Decimal, 0, Amount),
                _Dal.MakeInParams("@Action", SqlDbType.Int, 0, Action),
                _Dal.MakeInParams("@SentIp", SqlDbType.VarChar, 0, SentIp),
                _Dal.MakeInParams("@BrowserInfo", SqlDbType.VarChar, 0, BrowserInfo),
                _Dal.MakeInParams("@Udf1", SqlDbType.VarChar, 0, Udf1),
                _Dal.MakeInParams("@Udf2", SqlDbType.VarChar, 0, Udf2),
                _Dal.MakeInParams("@Udf3", SqlDbType.VarChar, 0, Udf3),
                _Dal.MakeInParams("@Udf4", SqlDbType.VarChar, 0, Udf4),
                _Dal.MakeOutParams("@TranId", SqlDbType.Int, 0)};


            // Runs without a result set. Any database error propagates, since this method has no
            // try block.
            _Dal.RunProc("sp_InitiatePayment", dParam);

            // Returns the transaction id the procedure wrote to the last parameter. If the
            // procedure leaves it DBNull, the (int) cast throws InvalidCastException to the
            // caller.
            return (int)dParam[dParam.Length - 1].Value;
        }

        /// <summary>
        /// Method to Update Payment Gateway
        /// </summary>
        /// <param name="TrackID"></param>
        /// <param name="PaymentId"></param>
        /// <param name="ErrorNo"></param>
        /// <param name="ErrorMessage"></param>
        /// <param name="Reasult"></param>
        /// <param name="PostDate"></param>
        /// <param name="TranId"></param>
        /// <param name="AuthCode"></param>
        /// <param name="TranAvr"></param>
        /// <param name="TranRefNo"></param>
        /// <param name="TranAmount"></param>
        /// <param name="Udf5"></param>
        public void UpdatePaymentGateway(int TrackID, string PaymentId, string ErrorNo, string ErrorMessage, string Reasult, DateTime PostDate, string TranId, string AuthCode, string TranAvr, string TranRefNo, decimal TranAmount, string Udf5)
        {
            IDbDataParameter[] dParam;

            // Maps each response field to its own parameter; note the names Reasult and Udf5 as
            // written. Udf5 is the only NVarChar in the list and TranAmount the only Decimal.
            // TrackID is sent as Int here, while GetSendPaymentRequest sends its tracking id as
            // Decimal.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@TrackID", SqlDbType.Int, 0, TrackID),
                _Dal.MakeInParams("@PaymentId", SqlDbType.VarChar, 0, PaymentId),
                _Dal.MakeInParams("@ErrorNo", SqlDbType.VarChar, 0, ErrorNo),
                _Dal.MakeInParams("@ErrorMessage", SqlDbType.VarChar, 0, ErrorMessage),
                _Dal.MakeInParams("@Reasult", SqlDbType.VarChar, 0, Reasult),
                _Dal.MakeInParams("@PostDate", SqlDbType.DateTime, 0, PostDate),
                _Dal.MakeInParams("@TranId", SqlDbType.VarChar, 0, TranId),
                _Dal.MakeInParams("@AuthCode", SqlDbType.VarChar, 0, AuthCode),
                _Dal.MakeInParams("@TranAvr", SqlDbType.VarChar, 0, TranAvr),
                _Dal.MakeInParams("@TranRefNo", SqlDbType.VarChar, 0, TranRefNo),
                _Dal.MakeInParams("@TranAmount", SqlDbType.Decimal, 0, TranAmount),
                _Dal.MakeInParams("@Udf5", SqlDbType.NVarChar, 0, Udf5)};

            // Writes the gateway response through sp_UpdatePaymentGatewayResponse without reading
            // anything back, and any error reaches the caller.
            _Dal.RunProc("sp_UpdatePaymentGatewayResponse", dParam);
        }

        /// <summary>
        /// To Read User Directory Listing Charges
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetUserDirectoryListingDisp(int ExhibitionId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Directory listing charges for one user in one exhibition, returned as the first
            // table.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionID", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_GiveDirectoryListingCharges", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Updated Bid data
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetUpdatedBidData(int ExhibitionId, int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Reads bid data for the exhibition and user, and the first table is returned.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionID", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_GetBidData", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// Method to Save LogIn Details
        /// </summary>
        /// <param name="dr">Pass Login Datarow</param>
        public void SetLoginDetails(DataRow dr)
        {
            // Copies the login row into the shared CurrentUser state. The (int) cast needs UserId
            // to be a non-null int column; DBNull or another numeric type throws
            // InvalidCastException.
            MVPClassLib.General.CurrentUser.LoggedInUserId = (int)dr["UserId"];
            MVPClassLib.General.CurrentUser.UserName = dr["UserName"].ToString();
            // IsAdmin must be a non-null bit column, since unboxing DBNull to bool throws.
            MVPClassLib.General.CurrentUser.IsAdminUser = (bool)dr["IsAdmin"];

            // Non-admin users get AlravanCurrentUser.UserId set at once. For admins it is left as
            // it was until SaveLoginDetails sets it after a successful save.
            if (MVPClassLib.General.CurrentUser.IsAdminUser != true)//not admin
            {
                AlravanCurrentUser.UserId = MVPClassLib.General.CurrentUser.LoggedInUserId;
            }
        }

        /// <summary>
        /// To Read Payment Details
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="FormId"></param>
        /// <param name="FormKeyId"></param>
        /// <returns></returns>
        public DataSet CheckPaymentDetails(int UserId, int FormId, int FormKeyId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId),
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId),
                _Dal.MakeInParams("@FormKeyId", SqlDbType.Int, 0, FormKeyId)};

            // Sends user, form and form key ids, and returns the whole DataSet so callers can read
            // all payment-related tables.
            _Dal.RunProc("sp_CheckPayment", dParam, out dsMain);
            return dsMain;
        }

        /// <summary>
        /// To Read Directory Advertisement type
        /// </summary>
        /// <returns></returns>
        public DataTable GetDirectoryAdvertisementType()
        {
            DataSet dsMain = new DataSet();
            // Passes null for the parameter array, and the procedure runs with no inputs.
            _Dal.RunProc("sp_GetDirectoryAdvertisementType", null, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Directory Advertisement
        /// </summary>
        /// <param name="FormId"></param>
        /// <returns></returns>
        public string GiveDirectoryAdvertisementType(int FormId)
        {
            string strText = "";
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@FormId", SqlDbType.Int, 0, FormId)};

            // The procedure call sits outside the try, so database errors still reach the caller.
            // Only the row read below is guarded.
            _Dal.RunProc("sp_GiveDirectoryAdvertisementType", dParam, out dsMain);

            try
            {
                // Throws when there is no table, no row or no TypeName column. The empty catch
                // turns all of those into the empty string set above.
                strText = dsMain.Tables[0].Rows[0]["TypeName"].ToString();
            }
            catch (Exception exc)
            {
            }

            return strText;
        }

        /// <summary>
        /// To Get Gallery
        /// </summary>
        /// <returns></returns>
        public DataSet GetCaltatorGallery()
        {
            DataSet dsMain = new DataSet();
            // Passes a null parameter array and returns the whole gallery DataSet.
            _Dal.RunProc("sp_getCaltatorGallery", null, out dsMain);
            return dsMain;
        }

        /// <summary>
        /// to read ExhibitorNonExhibitorDetails
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetExhibitorNonExhibitorDetails(int ExhibitionId, int UserId)
        {

            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Returns exhibitor and non-exhibitor details for one user and exhibition as the first
            // table.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId),
                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, UserId)};

            _Dal.RunProc("sp_GetExhibitorNonExhibitorDetails", dParam, out dsMain);

            return dsMain.Tables[0];
        }

        /// <summary>
        /// TO Reas Report Fascia Name
        /// </summary>
        /// <param name="ExhibitionId"></param>
        /// <returns></returns>
        public DataTable GetRptFasciaName(int ExhibitionId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, ExhibitionId)};

            // Fascia details for one exhibition come from sp_getFasciaDetails, as the first table.
            _Dal.RunProc("sp_getFasciaDetails", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// Method to Create Sub Exhibitor
        /// </summary>
        /// <param name="ExhibitorId"></param>
        /// <param name="SpaceId"></param>
        /// <param name="SubExhNo"></param>
        /// <param name="drSave"></param>
        /// <param name="IsAlreadyExist"></param>
        /// <returns></returns>
        public Message CreateSubExhibitor(int ExhibitorId, int SpaceId, int SubExhNo, DataRow drSave, ref bool IsAlreadyExist)
        {
            Message msgReturn = new Message();
            IDbDataParameter[] dParam;

            // The array is built outside the try, so a missing drSave column throws
            // ArgumentException straight to the caller. The user name is the first up to four
            // characters of CompanyName, then SpaceId, then SubExhNo. For example, "Acme Ltd", 12
            // and 3 give "Acme123", and "AB", 5 and 1 give "AB51".
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@SubExhibitorNo", SqlDbType.Int, 0, SubExhNo),
                _Dal.MakeInParams("@ExhibitorId", SqlDbType.Int, 0, ExhibitorId),
                _Dal.MakeInParams("@SpaceId", SqlDbType.Int, 0, SpaceId),
                _Dal.MakeInParams("@UserName", SqlDbType.VarChar, 0, drSave["CompanyName"].ToString().Substring(0,Math.Min(4,drSave["CompanyName"].ToString().Length))+SpaceId.ToString()+SubExhNo.ToString()),
                _Dal.MakeInParams("@EmailID", SqlDbType.VarChar, 0, drSave["CoordinatorEmail"].ToString()),
                _Dal.MakeInParams("@Password", SqlDbType.VarChar, 0, GenerateRandomPassword(10)),
                _Dal.MakeInParams("@SalutationId", SqlDbType.Int, 0, drSave["SalutationId"].ToString()),
                _Dal.MakeInParams("@FirstName", SqlDbType.VarChar, 0, drSave["CoordinatorName"].ToString()),
                _Dal.MakeInParams("@LastName", SqlDbType.VarChar, 0, ""),
                _Dal.MakeInParams("@Company", SqlDbType.VarChar, 0, drSave["CompanyName"].ToString()),
                _Dal.MakeInParams("@Address", SqlDbType.VarChar, 0, drSave["CorrespondenceAddress"].ToString()),
                _Dal.MakeInParams("@City", SqlDbType.VarChar, 0, drSave["CorrespondenceCity"].ToString()),
                _Dal.MakeInParams("@StateId", SqlDbType.Int, 0, drSave["CorrespondenceStateId"].ToString()),
                _Dal.MakeInParams("@State", SqlDbType.VarChar, 0, drSave["CorrespondenceState"].ToString()),
                _Dal.MakeInParams("@CountryId", SqlDbType.Int, 0, drSave["CorrespondenceCountryId"].ToString()),
                _Dal.MakeInParams("@Pincode", SqlDbType.VarChar, 0, drSave["CorrespondencePincode"].ToString()),
                _Dal.MakeInParams("@TelephoneCountryCode", SqlDbType.VarChar, 0, drSave["CorrespondenceTelephoneCountryCode"].ToString()),
                _Dal.MakeInParams("@TelephoneAreaCode", SqlDbType.VarChar, 0, drSave["CorrespondenceTelephoneAreaCode"].ToString()),
                _Dal.MakeInParams("@TelephoneNumber", SqlDbType.VarChar, 0, drSave["CorrespondenceTelephoneNumber"].ToString()),
                _Dal.MakeInParams("@MobileCountryCode", SqlDbType.VarChar, 0, drSave["CorrespondenceMobileCountryCode"].ToString()),
                _Dal.MakeInParams("@MobileAreaCode", SqlDbType.VarChar, 0, drSave["CorrespondenceMobileAreaCode"].ToString()),
                _Dal.MakeInParams("@MobileNumber", SqlDbType.VarChar, 0, drSave["CorrespondenceMobileNumber"].ToString()),
                _Dal.MakeInParams("@FaxCountryCode", SqlDbType.VarChar, 0, drSave["CorrespondenceFaxCountryCode"].ToString()),
                _Dal.MakeInParams("@FaxAreaCode", SqlDbType.VarChar, 0, drSave["CorrespondenceFaxAreaCode"].ToString()),
                _Dal.MakeInParams("@Fax", SqlDbType.VarChar, 0, drSave["CorrespondenceFax"].ToString()),
                _Dal.MakeInParams("@IPAddress", SqlDbType.VarChar, 0, CurrentUser.IpAddress),
                _Dal.MakeInParams("@Website", SqlDbType.VarChar, 0, drSave["WebSite"].ToString()),
                _Dal.MakeOutParams("@newId", SqlDbType.Int, 0),
                _Dal.MakeOutParams("@AlreadyExists", SqlDbType.Bit, 0)};

            try
            {
                _Dal.RunProc("sp_CreateSubExhibitorUser", dParam);
                msgReturn.messageID = 0;
                msgReturn.message = "Saved";
                // A DBNull output makes these casts throw, and the catch reports the failure. If
                // the @newId cast fails, IsAlreadyExist keeps the value the caller passed in.
                msgReturn.NewId = (int)dParam[dParam.Length - 2].Value;
                IsAlreadyExist = (bool)dParam[dParam.Length - 1].Value;
            }
            catch (Exception exc)
            {
                // On any exception from the call or the casts, messageID becomes -1 and message
                // holds the exception text. NewId is left at its default.
                msgReturn.messageID = -1;
                msgReturn.message = exc.Message;
            }
            return msgReturn;
        }

        /// <summary>
        /// Builds a random alphanumeric password of the given length
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private static string GenerateRandomPassword(int length)
        {
            // The alphabet has 56 characters: 24 upper-case letters, 24 lower-case letters and 8
            // digits, with I, O, l, o, 0 and 1 left out.
            const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
            // 256 % 56 is 32, so limit is 224. Byte values 0..223 split evenly into 4 per
            // character, and the 32 values from 224 to 255 are rejected. This keeps every
            // character equally likely.
            int limit = 256 - (256 % chars.Length);
            StringBuilder sb = new StringBuilder(length);
            // Draws one random byte at a time, so a rejected byte only costs one more draw.
            byte[] buffer = new byte[1];
            // The provider is disposed by the using block when generation ends, including on
            // exceptions.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // Loops until exactly length characters are kept. A length of 0 returns "", and a
                // negative length makes the StringBuilder constructor throw
                // ArgumentOutOfRangeException.
                while (sb.Length < length)
                {
                    rng.GetBytes(buffer);
                    // For example, byte 230 is at or above 224 and is dropped, while byte 100
                    // passes.
                    if (buffer[0] < limit)
                    {
                        // Maps the byte with modulo 56. For example, 100 % 56 is 44, which falls
                        // in the lower-case block at offset 20, so 'w' is appended.
                        sb.Append(chars[buffer[0] % chars.Length]);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// To save sub exhibitor space booking
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="ExhibitorId"></param>
        /// <param name="SpaceId"></param>
        /// <param name="SubExhNo"></param>
        /// <param name="drSpaceSave"></param>
        /// <param name="drSubSave"></param>
        /// <returns></returns>
        public Message CreateSubExhibitorSpacebooking(int UserId,int ExhibitorId, int SpaceId, int SubExhNo, DataRow drSpaceSave,DataRow drSubSave)
        {
            Message msgReturn = new Message();
            IDbDataParameter[] dParam;

            // Space fields come from drSpaceSave and company, contact and billing fields from
            // drSubSave. The exhibition id comes from the shared AlravanCurrentUser.ExhibitionId,
            // so it must be set first. @NoSubExhibitors and @StallArea are always sent as 0.
            // Building this array runs outside the try, so missing columns or a DBNull Activated
            // value, which the direct (bool) cast rejects, throw to the caller.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserID", SqlDbType.Int, 0, UserId),
                _Dal.MakeInParams("@ExhibitorSpaceID", SqlDbType.Int, 0, SpaceId),
                _Dal.MakeInParams("@SubExhibitorNo", SqlDbType.Int, 0, SubExhNo),
                _Dal.MakeInParams("@ExhibitonID", SqlDbType.Int, 0, AlravanCurrentUser.ExhibitionId),
                _Dal.MakeInParams("@WhoAmIID", SqlDbType.VarChar, 0, drSpaceSave["WhoAmIID"].ToString()),
                _Dal.MakeInParams("@WhoAmIText", SqlDbType.VarChar, 0, drSpaceSave["WhoAmI"].ToString()),
                _Dal.MakeInParams("@WhoAmIRegion", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["WhoAmIRegionId"].ToString())),
                _Dal.MakeInParams("@ManufacturingBaseCountry", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["ManufacturingBaseCountry"].ToString())),
                _Dal.MakeInParams("@BillingRegionId", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["BillingRegionId"].ToString())),
                _Dal.MakeInParams("@CompanyName", SqlDbType.VarChar, 0, drSubSave["CompanyName"].ToString()),
                _Dal.MakeInParams("@Salutation", SqlDbType.VarChar, 0, drSubSave["Salutation"].ToString()),
                _Dal.MakeInParams("@CoordinatorName", SqlDbType.VarChar, 0, drSubSave["CoordinatorName"].ToString()),
                _Dal.MakeInParams("@CoordinatorDesignation", SqlDbType.VarChar, 0, drSubSave["CoordinatorDesignation"].ToString()),
                _Dal.MakeInParams("@CorrespondenceAddress", SqlDbType.VarChar, 0, drSubSave["CorrespondenceAddress"].ToString()),
                _Dal.MakeInParams("@CorrespondenceCity", SqlDbType.VarChar, 0, drSubSave["CorrespondenceCity"].ToString()),
                _Dal.MakeInParams("@CorrespondenceStateId", SqlDbType.Int, 0, Util.String2Int(drSubSave["CorrespondenceStateId"].ToString())),
                _Dal.MakeInParams("@CorrespondenceState", SqlDbType.VarChar, 0, drSubSave["CorrespondenceState"].ToString()),
                _Dal.MakeInParams("@CorrespondenceCountryId", SqlDbType.Int, 0, Util.String2Int(drSubSave["CorrespondenceCountryId"].ToString())),
                _Dal.MakeInParams("@CorrespondencePincode", SqlDbType.VarChar, 0, drSubSave["CorrespondencePincode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceTelephoneCountryCode", SqlDbType.VarChar, 0, drSubSave["CorrespondenceTelephoneCountryCode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceTelephoneAreaCode", SqlDbType.VarChar, 0, drSubSave["CorrespondenceTelephoneAreaCode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceTelephoneNumber", SqlDbType.VarChar, 0, drSubSave["CorrespondenceTelephoneNumber"].ToString()),
                _Dal.MakeInParams("@CorrespondenceMobileCountryCode", SqlDbType.VarChar, 0, drSubSave["CorrespondenceMobileCountryCode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceMobileAreaCode", SqlDbType.VarChar, 0, drSubSave["CorrespondenceMobileAreaCode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceMobileNumber", SqlDbType.VarChar, 0, drSubSave["CorrespondenceMobileNumber"].ToString()),
                _Dal.MakeInParams("@CorrespondenceFaxCountryCode", SqlDbType.VarChar, 0, drSubSave["CorrespondenceFaxCountryCode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceFaxAreaCode", SqlDbType.VarChar, 0, drSubSave["CorrespondenceFaxAreaCode"].ToString()),
                _Dal.MakeInParams("@CorrespondenceFax", SqlDbType.VarChar, 0, drSubSave["CorrespondenceFax"].ToString()),
                _Dal.MakeInParams("@CoordinatorEmail", SqlDbType.VarChar, 0, drSubSave["CoordinatorEmail"].ToString()),
                _Dal.MakeInParams("@WebSite", SqlDbType.VarChar, 0, drSubSave["WebSite"].ToString()),
                _Dal.MakeInParams("@HeadOfOrganisation", SqlDbType.VarChar, 0, drSubSave["HeadOfOrganisation"].ToString()),
                _Dal.MakeInParams("@HeadOfOrganisationDesignation", SqlDbType.VarChar, 0, drSubSave["HeadOfOrganisationDesignation"].ToString()),
                _Dal.MakeInParams("@HeadofOrganisationTelephoneCountryCode", SqlDbType.VarChar, 0, drSubSave["HeadofOrganisationTelephoneCountryCode"].ToString()),
                _Dal.MakeInParams("@HeadofOrganisationTelephoneAreaCode", SqlDbType.VarChar, 0, drSubSave["HeadofOrganisationTelephoneAreaCode"].ToString()),
                _Dal.MakeInParams("@HeadofOrganisationTelephoneNumber", SqlDbType.VarChar, 0, drSubSave["HeadofOrganisationTelephoneNumber"].ToString()),
                _Dal.MakeInParams("@HeadofOrganisationMobileCountryCode", SqlDbType.VarChar, 0, drSubSave["HeadofOrganisationMobileCountryCode"].ToString()),
                _Dal.MakeInParams("@HeadofOrganisationMobileAreaCode", SqlDbType.VarChar, 0, drSubSave["HeadofOrganisationMobileAreaCode"].ToString()),
                _Dal.MakeInParams("@HeadofOrganisationMobileNumber", SqlDbType.VarChar, 0, drSubSave["HeadofOrganisationMobileNumber"].ToString()),
                _Dal.MakeInParams("@HeadOfOrganisationEmail", SqlDbType.VarChar, 0, drSubSave["HeadOfOrganisationEmail"].ToString()),
                _Dal.MakeInParams("@NoSubExhibitors", SqlDbType.Int, 0, 0),
                _Dal.MakeInParams("@BillingAddress", SqlDbType.VarChar, 0, drSubSave["BillingAddress"].ToString()),
                _Dal.MakeInParams("@BillingCity", SqlDbType.VarChar, 0, drSubSave["BillingCity"].ToString()),
                _Dal.MakeInParams("@BillingStateId", SqlDbType.Int, 0, Util.String2Int(drSubSave["BillingStateId"].ToString())),
                _Dal.MakeInParams("@BillingState", SqlDbType.VarChar, 0, drSubSave["BillingState"].ToString()),
                _Dal.MakeInParams("@BillingCountryId", SqlDbType.Int, 0, Util.String2Int(drSubSave["BillingCountryId"].ToString())),
                _Dal.MakeInParams("@BillingPincode", SqlDbType.VarChar, 0, drSubSave["BillingPincode"].ToString()),
                _Dal.MakeInParams("@BillingTelephoneCountryCode", SqlDbType.VarChar, 0, drSubSave["BillingTelephoneCountryCode"].ToString()),
                _Dal.MakeInParams("@BillingTelephoneAreaCode", SqlDbType.VarChar, 0, drSubSave["BillingTelephoneAreaCode"].ToString()),
                _Dal.MakeInParams("@BillingTelephoneNumber", SqlDbType.VarChar, 0, drSubSave["BillingTelephoneNumber"].ToString()),
                _Dal.MakeInParams("@BillingMobileCountryCode", SqlDbType.VarChar, 0, drSubSave["BillingMobileCountryCode"].ToString()),
                _Dal.MakeInParams("@BillingMobileAreaCode", SqlDbType.VarChar, 0, drSubSave["BillingMobileAreaCode"].ToString()),
                _Dal.MakeInParams("@BillingMobileNumber", SqlDbType.VarChar, 0, drSubSave["BillingMobileNumber"].ToString()),
                _Dal.MakeInParams("@BillingFaxCountryCode", SqlDbType.VarChar, 0, drSubSave["BillingFaxCountryCode"].ToString()),
                _Dal.MakeInParams("@BillingFaxAreaCode", SqlDbType.VarChar, 0, drSubSave["BillingFaxAreaCode"].ToString()),
                _Dal.MakeInParams("@BillingFax", SqlDbType.VarChar, 0, drSubSave["BillingFax"].ToString()),
                _Dal.MakeInParams("@BillingEmail", SqlDbType.VarChar, 0, drSubSave["BillingEmail"].ToString()),
                _Dal.MakeInParams("@AllocatedGroup", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["AllocatedGroup"].ToString())),
                _Dal.MakeInParams("@Flag", SqlDbType.Bit, 0, Util.String2Bool(drSpaceSave["ConfirmationFlag"].ToString())),
                _Dal.MakeInParams("@ConfirmationDate", SqlDbType.DateTime, 0, Util.String2Date(drSpaceSave["ConfirmationDate"].ToString())),
                _Dal.MakeInParams("@ProductGroups", SqlDbType.VarChar, 0, drSpaceSave["ProductGroups"].ToString()),
                _Dal.MakeInParams("@ExhibitAreaId", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["ExhibitAreaId"].ToString())),
                _Dal.MakeInParams("@Remarks", SqlDbType.VarChar, 0, drSpaceSave["Remarks"].ToString()),
                _Dal.MakeInParams("@BillingCurrency", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["BillingCurrency"].ToString())),
                _Dal.MakeInParams("@StallCategoryID", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["StallCategoryID"].ToString())),
                _Dal.MakeInParams("@StallArea", SqlDbType.Decimal, 0, 0),
                _Dal.MakeInParams("@StallFrontMin", SqlDbType.Decimal, 0, Util.String2Decimal(drSpaceSave["StallFrontMin"].ToString())),
                _Dal.MakeInParams("@StallFrontMax", SqlDbType.Decimal, 0, Util.String2Decimal(drSpaceSave["StallFrontMax"].ToString())),
                _Dal.MakeInParams("@StallDepthMax", SqlDbType.Decimal, 0, Util.String2Decimal(drSpaceSave["StallDepthMax"].ToString())),
                _Dal.MakeInParams("@StallDepthMin", SqlDbType.Decimal, 0, Util.String2Decimal(drSpaceSave["StallDepthMin"].ToString())),
                _Dal.MakeInParams("@SpecialStallID", SqlDbType.Int, 0, Util.String2Int(drSpaceSave["SpecialStallID"].ToString())),
                _Dal.MakeInParams("@IAgree", SqlDbType.VarChar, 0, drSpaceSave["IAgree"].ToString()),
                _Dal.MakeInParams("@IHaveRead", SqlDbType.Bit, 0, Util.String2Bool(drSpaceSave["IHaveRead"].ToString())),
                _Dal.MakeInParams("@Activated", SqlDbType.Bit, 0, (bool)drSpaceSave["Activated"]),
                _Dal.MakeInParams("@ActivatedDate", SqlDbType.DateTime, 0, drSpaceSave["ActivatedDate"])
            };
            
                // Only the procedure call is guarded. The Message reports success or the exception
                // text, and no output parameters are read back.
                try
                {
                    _Dal.RunProc("sp_InsertSubExhibitorSpaceBooking", dParam);
                    msgReturn.messageID = 0;
                    msgReturn.message = "Saved";
                }
                catch (Exception exc)
                {
                    // Any database exception is turned into messageID -1 with its text, so the
                    // caller must check messageID rather than rely on an exception.
                    msgReturn.messageID = -1;
                    msgReturn.message = exc.Message;
                }
            return msgReturn;
        }

        /// <summary>
        /// To read Country
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetCountry(int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The int user id is declared as VarChar with size 20 when it is sent to
            // sp_CheckCountry.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.VarChar, 20, UserId)};

            _Dal.RunProc("sp_CheckCountry", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To update UserCountry
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="CountryId"></param>
        public void UpdateUserCountry(int UserId, int CountryId)
        {
            IDbDataParameter[] dParam;

            // Both ids are declared as VarChar with size 20 as written, and no result is read
            // back.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.VarChar, 20, UserId),
                _Dal.MakeInParams("@CountryId", SqlDbType.VarChar, 20, CountryId)};

            _Dal.RunProc("sp_UpdateUserMasterForCountry", dParam);
        }

        /// <summary>
        /// To read Awards
        /// </summary>
        /// <returns></returns>
        public DataSet GetAwards()
        {
            DataSet dsMain = new DataSet();
            // Returns the whole award DataSet from sp_getAwardGategory.
            _Dal.RunProc("sp_getAwardGategory", out dsMain);
            return dsMain;
        }

        /// <summary>
        /// TO Read payment Configuration
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public DataTable GetCaltatorpayConf(int UserId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Payment configuration for a user is read from the first table, with the id declared
            // as VarChar with size 20.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@UserId", SqlDbType.VarChar, 20, UserId)};

            _Dal.RunProc("sp_caltatorPaymentConf", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        #region Varaible_for_menu_mgt
        /// <summary>
        /// TO Read FAQ
        /// </summary>
        /// <returns></returns>
        public DataTable GetFAQ()
        {
            DataSet dsMain = new DataSet();
            // Takes no input and returns the FAQ rows as the first table.
            _Dal.RunProc("sp_WebFaq", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Article Master
        /// </summary>
        /// <returns></returns>
        public DataTable GetArticleMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getArticleMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Event Master
        /// </summary>
        /// <returns></returns>
        public DataTable GetEventsMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getEventMaster", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read WebMenu Master
        /// </summary>
        /// <returns></returns>
        public DataTable GetWebMenuMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getWebMenuMaster", out dsMain);
            return dsMain.Tables[0];

        }

        /// <summary>
        /// To Read Page Content Text
        /// </summary>
        /// <param name="PageID"></param>
        /// <param name="CatID"></param>
        /// <returns></returns>
        public DataTable GetPageContentText(int PageID, int CatID)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Page and category ids select the content rows.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@PageID", SqlDbType.Int, 0, PageID),
                _Dal.MakeInParams("@CategoryID", SqlDbType.Int, 0, CatID)};

            // The catch only rethrows with "throw;", which keeps the original stack trace.
            // Exceptions reach the caller just as they would without the try.
            try
            {
                _Dal.RunProc("sp_getPageContents", dParam, out dsMain);
            }
            catch (Exception)
            {
                throw;
            }
            return dsMain.Tables[0];

        }

        /// <summary>
        /// To Read WebBanners
        /// </summary>
        /// <param name="pageId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public DataTable GetWebBanners(int pageId, int productId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // Calls sp_getBanner and keeps its first result set. GetWebPages calls the same
            // procedure with the same inputs and keeps the second.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@PageID", SqlDbType.Int, 20, pageId),
                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 20, productId)};

            _Dal.RunProc("sp_getBanner", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read WebPages
        /// </summary>
        /// <param name="pageId"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        public DataTable GetWebPages(int pageId, int productId)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@PageID", SqlDbType.Int, 20, pageId),
                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 20, productId)};

            _Dal.RunProc("sp_getBanner", dParam, out dsMain);
            // Needs sp_getBanner to return at least two result sets. Getting both banners and
            // pages runs the procedure twice, once per method.
            return dsMain.Tables[1];
        }

        /// <summary>
        /// To Add Or Update Machine Detail
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="Name"></param>
        /// <param name="Company"></param>
        /// <param name="Address"></param>
        /// <param name="City"></param>
        /// <param name="Country"></param>
        /// <param name="State"></param>
        /// <param name="Phone"></param>
        /// <param name="ZipCode"></param>
        /// <param name="Fax"></param>
        /// <param name="Mobile"></param>
        /// <param name="Website"></param>
        /// <param name="Email"></param>
        /// <param name="FindUs"></param>
        /// <param name="Product"></param>
        /// <param name="EnvelopLength"></param>
        /// <param name="thickness"></param>
        /// <param name="EnvelopWidth"></param>
        /// <param name="FlagLength"></param>
        /// <param name="NumberOfSides"></param>
        /// <param name="NumberOfColor"></param>
        /// <param name="QualityPic"></param>
        /// <param name="ImagePath"></param>
        /// <param name="Specifications"></param>
        /// <param name="captch"></param>
        /// <param name="EnvelopLengthM"></param>
        /// <param name="EnvelopWidthM"></param>
        /// <param name="ThicknessM"></param>
        /// <param name="FlagLengthM"></param>
        public void AddOrUpdateMadeToOrder(int OrderID, string Name, string Company, string Address, string City, string Country, string State, string Phone, string ZipCode, string Fax, string Mobile, string Website, string Email, string FindUs, string Product, int EnvelopLength, int thickness, int EnvelopWidth, int FlagLength, int NumberOfSides, int NumberOfColor, int QualityPic, string ImagePath, string Specifications, string captch, string EnvelopLengthM, string EnvelopWidthM, string ThicknessM, string FlagLengthM)
        {
            IDbDataParameter[] dParam;

            // The FlagLength argument is bound to @FlapLength, while FlagLengthM keeps the name
            // @FlagLengthM. The numeric sizes go in as ints, and the matching "M" values go in as
            // separate text parameters. Each text parameter carries the size given in this list,
            // for example 10 for Phone and Mobile.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@MadeToOrderID", SqlDbType.Int, 0, OrderID),
                _Dal.MakeInParams("@Name", SqlDbType.VarChar, 50, Name),
                _Dal.MakeInParams("@Company", SqlDbType.VarChar, 100, Company),
                _Dal.MakeInParams("@Address", SqlDbType.VarChar, 250, Address),
                _Dal.MakeInParams("@City", SqlDbType.VarChar, 50, City),
                _Dal.MakeInParams("@Country", SqlDbType.VarChar, 50 , Country),
                _Dal.MakeInParams("@State", SqlDbType.VarChar,50, State),
                _Dal.MakeInParams("@Phone", SqlDbType.VarChar, 10, Phone),
                _Dal.MakeInParams("@ZipCode", SqlDbType.VarChar, 50, ZipCode),
                _Dal.MakeInParams("@Fax", SqlDbType.VarChar, 50, Fax),
                _Dal.MakeInParams("@Mobile", SqlDbType.VarChar, 10, Mobile),
                _Dal.MakeInParams("@WebSite", SqlDbType.VarChar, 50, Website),
                _Dal.MakeInParams("@Email", SqlDbType.VarChar, 50, Email),
                _Dal.MakeInParams("@FindUs", SqlDbType.VarChar, 50, FindUs),
                _Dal.MakeInParams("@Product", SqlDbType.VarChar, 50, Product),
                _Dal.MakeInParams("@EnvelopLength", SqlDbType.Int, 0, EnvelopLength),
                _Dal.MakeInParams("@Thickness", SqlDbType.Int, 0, thickness),
                _Dal.MakeInParams("@EnvelopWidth", SqlDbType.Int, 0, EnvelopWidth),
                _Dal.MakeInParams("@FlapLength", SqlDbType.Int, 0, FlagLength),
                _Dal.MakeInParams("@NumberOfSides", SqlDbType.Int, 0, NumberOfSides),
                _Dal.MakeInParams("@NumberOfColor", SqlDbType.Int, 0, NumberOfColor),
                _Dal.MakeInParams("@QualityInPic", SqlDbType.Int, 0, QualityPic),
                _Dal.MakeInParams("@image", SqlDbType.VarChar, 150, ImagePath),
                _Dal.MakeInParams("@AnyOtherSpecifications", SqlDbType.VarChar, 250, Specifications),
                _Dal.MakeInParams("@Captcha", SqlDbType.VarChar, 20, captch),
                _Dal.MakeInParams("@EnvelopLengthM", SqlDbType.VarChar, 10, EnvelopLengthM),
                _Dal.MakeInParams("@EnvelopWidthM", SqlDbType.VarChar, 20, EnvelopWidthM),
                _Dal.MakeInParams("@ThicknessM", SqlDbType.VarChar, 20, ThicknessM),
                _Dal.MakeInParams("@FlagLengthM" , SqlDbType.VarChar, 20, FlagLengthM)};



            // The procedure name is kept as Sp_AddOrUdateMadeToOrder. Whether it adds or updates
            // depends on the @MadeToOrderID passed in, and errors are not caught.
            _Dal.RunProc("Sp_AddOrUdateMadeToOrder", dParam);
        }
        #endregion Varaible_for_menu_mgt

        /// <summary>
        /// To read Infrastructure Tabs
        /// </summary>
        /// <returns></returns>
        #region MenuManagementFunction
        public DataTable getInfrastructureTabs()
        {
            // Takes no input and returns the infrastructure tab rows.
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getInfrastructureTabs", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Fast Movers
        /// </summary>
        /// <returns></returns>
        public DataTable GetHomeFastMovers()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getHomeFastMovers", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Parent Products
        /// </summary>
        /// <returns></returns>
        public DataTable GetProductHomeParentProducts()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getParentProducts", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// TO Read LeftPanel
        /// </summary>
        /// <param name="CategoryId"></param>
        /// <returns></returns>
        public DataSet GetLeftPanelLinks(int CategoryId)
        {
            DataSet dsMain = new DataSet();

            IDbDataParameter[] dParam;

            // Not the same as GetLeftPannelLinks: this one takes a category id and returns the
            // whole DataSet of category-wise product data.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@CategoryId", SqlDbType.Int, 20, CategoryId)
            };

            _Dal.RunProc("sp_getCategoryWiseProductData", dParam, out dsMain);
            return dsMain;
        }

        /// <summary>
        /// To Read Gallery
        /// </summary>
        /// <param name="EventID"></param>
        /// <returns></returns>
        public DataTable GetGallery(int EventID)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@EventID", SqlDbType.Int, 20, EventID)
            };

            // Returns the gallery rows for one event as the first table.
            _Dal.RunProc("sp_getGallery", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Read Team Master
        /// </summary>
        /// <returns></returns>
        public DataTable GetTeamMaster()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_GetTeamMaster", out dsMain);
            return dsMain.Tables[0];

        }

        /// <summary>
        /// To read Additional Feature
        /// </summary>
        /// <returns></returns>
        public DataTable GetAdditionalFeature()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_getproductimage", out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To Fill Product
        /// </summary>
        /// <returns></returns>
        public DataTable FillProduct()
        {
            DataSet dsMain = new DataSet();
            _Dal.RunProc("sp_FillDropProduct", out dsMain);
            return dsMain.Tables[0];

        }

        /// <summary>
        /// To Read Demo Gallery
        /// </summary>
        /// <param name="PageNo"></param>
        /// <param name="ItemsPerPage"></param>
        /// <returns></returns>
        public DataTable GetGalleryDemo(int PageNo, int ItemsPerPage)
        {
            DataSet dsMain = new DataSet();
            IDbDataParameter[] dParam;

            // The page number and page size are sent as given. @TotalRows is added as an output
            // parameter, but the method returns only the first table of rows.
            dParam = new IDbDataParameter[]{
                _Dal.MakeInParams("@PageNo", SqlDbType.Int, 0, PageNo),
                _Dal.MakeInParams("@ItemsPerPage", SqlDbType.Int, 0, ItemsPerPage),
                _Dal.MakeOutParams("@TotalRows", SqlDbType.Int, 0)};


            _Dal.RunProc("spx_Pager", dParam, out dsMain);
            return dsMain.Tables[0];
        }

        /// <summary>
        /// To read Random Products
        /// </summary>
        /// <returns></returns>
        public DataTable GetRandomProducts()
        {
            DataSet dsMain = new DataSet();
            // Takes no input, and any random choice of products is made by sp_GetRandomProducts.
            _Dal.RunProc("sp_GetRandomProducts", out dsMain);
            return dsMain.Tables[0];
        }
        #endregion MenuManagementFunction
    }

}
