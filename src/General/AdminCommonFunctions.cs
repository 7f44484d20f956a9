/*
 * Wraps a data-access object and exposes one method per stored procedure, covering vouchers,
 * invoices, reports, user menu rights, banners, FAQs, articles, product features, users, team
 * members and events. Most methods put their arguments into an IDbDataParameter array through
 * _Dal.MakeInParams, call _Dal.RunProc, and return either the whole DataSet or its first table.
 * Report and print methods that take a DataTable first place it in a DataSet and send it as XML,
 * together with a "DataSetName/TableName" path that names the rows inside that XML. Several
 * methods also read the exhibition id and the logged-in user id from shared static context at call
 * time, so that context has to be set before they run.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MVPClassLib.General;

namespace ZenroTo.General
{
    /// <summary>
    /// Holds no state besides the data-access object. Every call reaches the database through it,
    /// so one instance can serve any number of calls in sequence.
    /// </summary>
    public class AdminCommonFunctions
    {
        /// <summary>
        /// Set once in the constructor and used by every method. A null value is not checked here
        /// and would first fail at the first call that uses it.
        /// </summary>
        private MVPClassLib.DataAccess.IDataAccess _Dal;

        /// <summary>
        /// Takes the data-access object that all procedure calls go through. The same object is
        /// kept for the life of this instance.
        /// </summary>
        public AdminCommonFunctions(MVPClassLib.DataAccess.IDataAccess DAL)
        {
            _Dal = DAL;
        }

        #region Create_Installment

        /// <summary>
        /// Sends KeyId as an Int parameter and returns the full DataSet from the procedure, so
        /// callers can read every result set it produces, not just the first.
        /// </summary>
        public DataSet GetInstallment(int KeyId)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@KeyId", SqlDbType.Int, 0,KeyId)
                                            };
            // The out argument replaces the empty DataSet created above, so the object returned is
            // whatever RunProc produced.
            _Dal.RunProc("sp_ViewInstallment", _Params, out _ds);
            return _ds;
        }

        /// <summary>
        /// Runs the procedure with no parameters and returns only its first result table.
        /// </summary>
        public DataTable GetAllCurrency()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_GetCurrecny", out _ds);
            // If the procedure returns no result set, this indexer throws IndexOutOfRangeException
            // instead of returning null. The same holds for every method below that returns
            // Tables[0].
            return _ds.Tables[0];
        }
        #endregion

        #region Payment_Receipt_Journal

        /// <summary>
        /// Parameterless lookup that returns the first table the procedure produces.
        /// </summary>
        public DataTable GetAllAccounts()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_GetAccounts", out _ds);
            return _ds.Tables[0];
        }

        #endregion

        #region VouchersList
        /// <summary>
        /// Get All vouchers against given VoucherType
        /// </summary>
        /// <param name="strVType"></param>
        /// <returns>Vouchers in DataTable</returns>
        public  DataTable GetVouchersList(string strVType)
        {
            // Forwards with a form id of 0. For example, GetVouchersList("PV") runs the same
            // procedure as GetVouchersList("PV", 0).
            return GetVouchersList(strVType,0);
        }

        /// <summary>
        /// Sends the voucher type as VarChar and the form id as Int, then returns the first result
        /// table.
        /// </summary>
        public DataTable GetVouchersList(string strVType, int ForForm)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@VType", SqlDbType.VarChar, 0,strVType),
                                                   _Dal.MakeInParams("@FormId", SqlDbType.Int, 0,ForForm)
                                               };
            _Dal.RunProc("sp_GetVoucherList", _Params, out _ds);

            return _ds.Tables[0];
        }
        #endregion

        #region GetMenu

        /// <summary>
        /// Parameterless lookup that returns the first result table of the menu procedure.
        /// </summary>
        public DataTable GetMenu()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_GetMenuMaster", out _ds);
            return _ds.Tables[0];
        }
        #endregion

        #region GetVoucherTypes

        /// <summary>
        /// Parameterless lookup that returns the first result table of the voucher-type procedure.
        /// </summary>
        public DataTable GetVoucherTypes()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_GetVoucherTypes", out _ds);
            return _ds.Tables[0];
        }

       
        #endregion

            #region StallBooking
        /// <summary>
        /// Scoped to the exhibition held in AlravanCurrentUser, so the result depends on that
        /// context being set before the call.
        /// </summary>
        public DataTable GetStallBookingList()
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId)
                                               };
            _Dal.RunProc("sp_GiveStallBookingList", _Params, out _ds);
            // Only the first result table is returned; any further result sets from the procedure
            // are dropped.
            return _ds.Tables[0];
        }

        /// <summary>
        /// Sends the transaction id and ignores the DataSet that comes back. An exception from
        /// RunProc reaches the caller, because nothing here catches it.
        /// </summary>
        public void DeleteVoucher(int UniqueTransactionId)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@UniqueTransactionId", SqlDbType.Int, 0,UniqueTransactionId)
                                               };
            _Dal.RunProc("sp_DeleteTransaction", _Params, out _ds);
        }
            #endregion

        /// <summary>
        /// dtInvoices must not already belong to another DataSet, because DataTableCollection.Add
        /// throws ArgumentException for a table that already has an owner. After the call it
        /// belongs to the DataSet built here.
        /// </summary>
        public DataTable GetInvoicePrint(DataTable dtInvoices)
        {
            DataSet _ds = new DataSet();

            DataSet _DSInvoice = new DataSet();
            // The table is wrapped in a new DataSet so that GetXml can turn its rows into one XML
            // document for the @ChildXML parameter.
            _DSInvoice.Tables.Add(dtInvoices);

            // The table path is built from the same names GetXml uses for its elements. A table
            // named "Invoice" in a new DataSet gives "NewDataSet/Invoice", which points at the row
            // elements inside the XML.
            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_DSInvoice.GetXml()),
                                                   _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_DSInvoice.DataSetName+"/"+_DSInvoice.Tables[0].TableName)
                                               };
            _Dal.RunProc("sp_PrintInvoice", _Params, out _ds);
            return _ds.Tables[0];
        }

        public DataTable GetPrintVouchers(DataTable dtInvoices, string PrintProceName)
        {
            DataSet _ds = new DataSet();

            DataSet _DSInvoice = new DataSet();
            _DSInvoice.Tables.Add(dtInvoices);

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_DSInvoice.GetXml()),
                                                   _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_DSInvoice.DataSetName+"/"+_DSInvoice.Tables[0].TableName)
                                               };
            // The procedure name is passed on unchanged. An empty or unknown name fails inside
            // RunProc, and that exception reaches the caller.
            _Dal.RunProc(PrintProceName, _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Same as the two-parameter overload, with an extra Bit parameter placed ahead of the XML
        /// pair. The procedure named by PrintProceName must accept that parameter too.
        /// </summary>
        public DataTable GetPrintVouchers(DataTable dtInvoices, string PrintProceName,bool IsBillingAddress)
        {
            DataSet _ds = new DataSet();
          
            DataSet _DSInvoice = new DataSet();
            _DSInvoice.Tables.Add(dtInvoices);

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@IsBilliingAddress", SqlDbType.Bit, 0,IsBillingAddress),
                                                   _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_DSInvoice.GetXml()),
                                                   _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_DSInvoice.DataSetName+"/"+_DSInvoice.Tables[0].TableName)
                                               };
            _Dal.RunProc(PrintProceName, _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetAdminFormDetails()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_AdminGetFormDetails", out _ds);
            return _ds.Tables[0];
        }
	
        /// <summary>
        /// The caller chooses the procedure. It receives the current exhibition id and the voucher
        /// type id, and the whole DataSet is returned, so each result set stays available to the
        /// caller.
        /// </summary>
        public DataSet dtTransferToTally(string strprocName, int intVTypeId)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                   _Dal.MakeInParams("@VoucherTypeId", SqlDbType.Int, 0,intVTypeId)
                                               };
            _Dal.RunProc(strprocName, _Params, out _ds);
            return _ds;
        }

        /// <summary>
        /// Sends the flag as a Bit parameter and returns the first result table of the voucher-type
        /// procedure.
        /// </summary>
        public DataTable GetAdminVoucherTypes(bool forTransferToTally)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
							_Dal.MakeInParams("@IsTransferToTally", SqlDbType.Bit, 0,forTransferToTally)
                                               
                                               };
            _Dal.RunProc("sp_GetAdminVoucherTypes", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Uses the caller's DataSet directly, so its own DataSetName and first table name form the
        /// path. dsForm must contain at least one table, or Tables[0] throws before the procedure
        /// runs.
        /// </summary>
        public DataSet SaveTransferredFlag(string strVType, DataSet dsForm)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@VType", SqlDbType.VarChar, 0,strVType),
                                                   _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,dsForm.GetXml()),
                                                   _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,dsForm.DataSetName+"/"+dsForm.Tables[0].TableName)
                                               };
            // The DataSet returned is the one RunProc produces, not dsForm, which is only read
            // here.
            _Dal.RunProc("sp_SaveTransferredFlag", _Params, out _ds);
            return _ds;

        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetExcelReports()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_getExcelReports",out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Looks up a single report by id and returns the first result table.
        /// </summary>
        public DataTable GetExcelReportsById(int ExcelReportId)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _params ={
                                          _Dal.MakeInParams("@ExcelReportId",SqlDbType.Int,0,ExcelReportId)
                                      };
            _Dal.RunProc("sp_GetExcelReportById",_params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Scoped to the current exhibition as well as to the given transaction id. Returns the
        /// first result table.
        /// </summary>
        public DataTable PendingAdjustment(int UniqueTransactionId)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@UniqueTransactionId", SqlDbType.Int, 0,UniqueTransactionId)
                                               };
            _Dal.RunProc("sp_GivePendingAdjustment", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns "OK" when the procedure call completes and the exception message otherwise, so
        /// callers must compare the returned text instead of catching an exception.
        /// </summary>
        public string UpdateAdjustment(DataTable dt)
        {
            string strMsg = "Error";
          
            try
            {
                DataSet _DsParent = new DataSet();
                // Keeps only rows whose AdjAmount is not zero. Rows of 500, 0 and -200 send two
                // rows. CopyToDataTable builds a new table, so dt keeps no owner, but when no row
                // passes the filter it throws InvalidOperationException, and the catch below turns
                // that into the returned message.
                _DsParent.Tables.Add(dt.Select("AdjAmount <> 0").CopyToDataTable());

             

                // The exhibition id and the logged-in user id are read from shared context when
                // the call runs, next to the XML of the filtered rows.
                IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                     _Dal.MakeInParams("@UserId", SqlDbType.Int, 0,CurrentUser.LoggedInUserId),
                                                     _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_DsParent.GetXml()),
                                                     _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_DsParent.DataSetName+"/"+_DsParent.Tables[0].TableName)
                                               };
                // The out argument replaces _DsParent with the procedure's result, which is then
                // discarded. Only success or failure is reported.
                _Dal.RunProc("sp_SavePendingAdjustment", _Params, out _DsParent);
                strMsg = "OK";
            }
            catch(Exception e)
            {
                // Every exception, whether from the filter step or from the database call, ends up
                // here as its message text.
                strMsg = e.Message;   
            }

            return strMsg;
        }

        /// <summary>
        /// Overload keyed by account id and a DrCr string instead of a transaction id. It calls a
        /// different procedure and is still scoped to the current exhibition.
        /// </summary>
        public DataTable PendingAdjustment(int AccountCodeId,string DrCr)
        {
            DataSet _ds = new DataSet();

            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                   _Dal.MakeInParams("@AccountCodeId", SqlDbType.Int, 0,AccountCodeId),
                                                     _Dal.MakeInParams("@DrCr", SqlDbType.VarChar, 0,DrCr)
                                               };
            _Dal.RunProc("sp_GivePendingAdjustmentByAccountId", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GiveAdvanceAccount()
        {
            DataSet _ds = new DataSet();

           _Dal.RunProc("sp_GiveAdvanceAccount", out _ds);
            return _ds.Tables[0];

        }

        /// <summary>
        /// Reports its result as text: "OK" after the procedure runs, or the exception message if
        /// any step throws.
        /// </summary>
        public string OpenWeb(int SpaceId)
        {
            string strMsg = "Error";
            try
            {
                IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@SpaceId", SqlDbType.Int, 0,SpaceId)                                          
                                               };
                // This RunProc overload takes no out DataSet, so any rows the procedure returns
                // are not read here.
                _Dal.RunProc("sp_OpenSpaceBooking", _Params);
                strMsg = "OK";
            }
            catch (Exception e)
            {
                strMsg = e.Message;
            }

            return strMsg;
        }

        public string UpdateSpaceBookingLoyalty(DataTable dtSpace, string strWhat)
        {
            string strMsg = "Error";
            try
            {

                DataSet _DsParent = new DataSet();
                // dtSpace must not already belong to a DataSet. If it does, Add throws and the
                // catch returns that message instead of running the procedure.
                _DsParent.Tables.Add(dtSpace);

                IDbDataParameter[] _Params ={
													 _Dal.MakeInParams("@Action", SqlDbType.VarChar, 0,strWhat),
                                                     _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_DsParent.GetXml()),
                                                     _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_DsParent.DataSetName+"/"+_DsParent.Tables[0].TableName)
                                               };
                _Dal.RunProc("sp_SaveSpaceBookingLoyaltyHallStall", _Params, out _DsParent);
                strMsg = "OK";
            }
            catch (Exception e)
            {
                strMsg = e.Message;
            }

            return strMsg;
        }

        /// <summary>
        /// Scoped to the current exhibition and filtered by the integer Status. The whole DataSet
        /// is returned, so every result set from the procedure reaches the caller.
        /// </summary>
        public DataSet GiveSpaceSummaryReport(int Status)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                   _Dal.MakeInParams("@Status", SqlDbType.Int, 0,Status)
                                      };
            _Dal.RunProc("sp_SpaceSummaryReport", _Params, out _ds);
            return _ds; 
        }

        /// <summary>
        /// Scoped to the current exhibition. Returns the first result table of the customer-list
        /// procedure.
        /// </summary>
        public DataTable GiveExhibitorList()
        {
            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0, AlravanCurrentUser.ExhibitionId)                                               
                                      };
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_CustomerList",_Params, out _ds);
            return _ds.Tables[0]; 
        }

        /// <summary>
        /// Sends the rows of dtChildTable as XML along with the current exhibition id. The table
        /// must not already belong to a DataSet.
        /// </summary>
        public DataTable GiveNetOutStandingReport(DataTable dtChildTable)
        {
            DataSet _ds = new DataSet();

           
            // The same DataSet first carries the child table for GetXml and the path string; both
            // are computed while building the parameters, before RunProc runs.
            _ds.Tables.Add(dtChildTable);
            

            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_ds.GetXml()),
                                                  _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_ds.DataSetName+"/"+_ds.Tables[0].TableName)                           
                                      };
            // After this call _ds refers to the procedure's result, so Tables[0] below is the
            // first result set, not dtChildTable.
            _Dal.RunProc("sp_NetOutStandingDetails",_Params, out _ds);
            return _ds.Tables[0]; 
        }

        /// <summary>
        /// Same XML pattern as GiveNetOutStandingReport, with a different procedure. It returns the
        /// first result table, and dtChildTable ends up owned by the DataSet created here.
        /// </summary>
        public DataTable GiveHallSummary(DataTable dtChildTable)
        {
            DataSet _ds = new DataSet();


            _ds.Tables.Add(dtChildTable);


            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_ds.GetXml()),
                                                  _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_ds.DataSetName+"/"+_ds.Tables[0].TableName)                           
                                      };
            _Dal.RunProc("sp_HallSummary", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Same XML pattern, scoped to the current exhibition. The caller's table must be free of
        /// any other DataSet before the call.
        /// </summary>
        public DataTable GiveExhibitorReport(DataTable dtChildTable)
        {
            DataSet _ds = new DataSet();


            _ds.Tables.Add(dtChildTable);


            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_ds.GetXml()),
                                                  _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_ds.DataSetName+"/"+_ds.Tables[0].TableName)                           
                                      };
            _Dal.RunProc("sp_ExhibitorStatus", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Sends the caller's rows as XML with the exhibition id and returns the first table of the
        /// label procedure.
        /// </summary>
        public DataTable GiveLabels(DataTable dtChildTable)
        {
            DataSet _ds = new DataSet();
            _ds.Tables.Add(dtChildTable);


            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_ds.GetXml()),
                                                  _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_ds.DataSetName+"/"+_ds.Tables[0].TableName)                           
                                      };
            _Dal.RunProc("sp_LabelPrinting", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Same XML pattern, but it returns the whole result DataSet, so callers can read more than
        /// one result set.
        /// </summary>
        public DataSet GiveMachineDetailsReport(DataTable dtChildTable)
        {
            DataSet _ds = new DataSet();
            _ds.Tables.Add(dtChildTable);


            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_ds.GetXml()),
                                                  _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_ds.DataSetName+"/"+_ds.Tables[0].TableName)                           
                                      };
            _Dal.RunProc("sp_MachineDetails", _Params, out _ds);
            return _ds;
        }

        /// <summary>
        /// Adds the installment number ahead of the XML pair and returns every result set.
        /// InstallmentNo is sent as an Int without any range check.
        /// </summary>
        public DataSet GiveInstallmentRemainder(DataTable dtChildTable, int InstallmentNo)
        {
            DataSet _ds = new DataSet();
            _ds.Tables.Add(dtChildTable);


            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                  _Dal.MakeInParams("@ForInstallment", SqlDbType.Int, 0,InstallmentNo),
                                                  _Dal.MakeInParams("@ChildXML", SqlDbType.Xml, 0,_ds.GetXml()),
                                                  _Dal.MakeInParams("@ChildTableName", SqlDbType.VarChar, 0,_ds.DataSetName+"/"+_ds.Tables[0].TableName)                           
                                      };
            _Dal.RunProc("sp_InstallmentRemainder", _Params, out _ds);
            return _ds;
        }

        /// <summary>
        /// Takes no arguments besides the current exhibition id from shared context and returns the
        /// full DataSet.
        /// </summary>
        public DataSet GivePendingSubExhibitor()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId)                        
                                      };
            _Dal.RunProc("sp_GivePendingSubExhibitor", _Params, out _ds);
            return _ds; 
        }

        /// <summary>
        /// Scoped to the current exhibition and one SpaceId, and returns the full DataSet.
        /// </summary>
        public DataSet GiveSubExhibitorList(int SpaceId)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                  _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,AlravanCurrentUser.ExhibitionId),
                                                   _Dal.MakeInParams("@SpaceId", SqlDbType.Int, 0,SpaceId)
                                      };
            _Dal.RunProc("sp_GiveSubExhibitorList", _Params, out _ds);
            return _ds;
        }

        /// <summary>
        /// Unlike the similar InsertInvoiceinLedger, this takes the exhibition id as an argument,
        /// not from shared context, and reports failure as false instead of throwing.
        /// </summary>
        public bool SaveDirectoryInvoice(int ExhibitionId,int FormId, int UserId, DateTime InstallmentDate)
        {
            bool result = false;

            try
            {
                DataSet _DsChild = new DataSet();
            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,ExhibitionId),
                                                   _Dal.MakeInParams("@FormId", SqlDbType.Int, 0,FormId),
                                                   _Dal.MakeInParams("@UserID", SqlDbType.Int, 0,UserId),
                                                   _Dal.MakeInParams("@InstallmentDate", SqlDbType.DateTime, 0,InstallmentDate)
                                               };

            _Dal.RunProc("sp_InsertDirectoryInvoiceInLedger", _Params, out _DsChild);
            // Reached only when RunProc returns. Any exception skips this line and goes to the
            // empty catch, so the method returns false with no detail about the failure.
            result = true;
            }
            catch (Exception)
            {
                
            }

            return result;
        }

        /// <summary>
        /// Sends both dates as SqlDbType.Date, so only the date part of each DateTime is meant to
        /// reach the procedure. Returns the first result table.
        /// </summary>
        public DataTable GetNetOutstandingExcel(DateTime startdt, DateTime EndDt)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@StartDate", SqlDbType.Date, 0,startdt),
                                                       _Dal.MakeInParams("@EndDateDate", SqlDbType.Date, 0,EndDt)
                                               };

            _Dal.RunProc("sp_ExcelNetOutStanding", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns true once RunProc returns. Failures are not caught here, so a failing call
        /// throws to the caller instead of returning false.
        /// </summary>
        public bool InsertInvoiceinLedger(int ExhibitionId, int FormId, int UserId, DateTime InstallmentDate,int FormKeyId,string Narration)
        {
            bool retResult = false;

            DataSet _DsChild = new DataSet();
            IDbDataParameter[] _Params ={
                                                   _Dal.MakeInParams("@ExhibitionId", SqlDbType.Int, 0,ExhibitionId),
                                                   _Dal.MakeInParams("@FormId", SqlDbType.Int, 0,FormId),
                                                   _Dal.MakeInParams("@UserID", SqlDbType.Int, 0,UserId),
                                                      _Dal.MakeInParams("@FormKeyId", SqlDbType.Int, 0,FormKeyId),
                                                   _Dal.MakeInParams("@InstallmentDate", SqlDbType.DateTime, 0,InstallmentDate),
                                                     _Dal.MakeInParams("@Narration", SqlDbType.VarChar, 0,Narration)
                                               };

            _Dal.RunProc("sp_InsertInvoiceInLedger", _Params, out _DsChild);
            retResult = true;
            return retResult;
        }

        /// <summary>
        /// Sends the user id and an integer active flag. Nothing is returned, and errors propagate
        /// from RunProc.
        /// </summary>
        public void Upd_IsActiveUser(int lsEmpCode, int lnActive)
        {
            IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,4, lsEmpCode),
                                      _Dal.MakeInParams("@IsActive",SqlDbType.Int,0, lnActive)
                                      };

            _Dal.RunProc("Upd_IsActiveUser", _Params);
        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetUserName()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("GetUserName", out _ds);
            return _ds.Tables[0];

        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetMenuName()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("GetMenuName", out _ds);
            return _ds.Tables[0];

        }



        /// <summary>
        /// Reads rights for one user under one parent id through a different procedure than
        /// getUserRights, which takes the same two parameters. Returns the full DataSet.
        /// </summary>
        public DataSet getUserCopyRights(int EmpID, int PageID)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,0,EmpID),
                                        _Dal.MakeInParams("@ParentId",SqlDbType.Int,0,PageID)
                                      };

            _Dal.RunProc("GetFromUserMenuRights", _Params, out _ds);
            return _ds;

        }

        /// <summary>
        /// UpdateUserRights calls this with a PageID of 0 and checks whether the first table has
        /// rows before deleting a user's existing rights.
        /// </summary>
        public DataSet getUserRights(int EmpID, int PageID)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,0,EmpID),
                                        _Dal.MakeInParams("@ParentId",SqlDbType.Int,0,PageID)
                                      };

            _Dal.RunProc("GetUserMenuRights", _Params, out _ds);
            return _ds;

        }

        /// <summary>
        /// Returns the first table of sub-menu entries for the given parent id.
        /// </summary>
        public DataTable getSubMenuddl(int args)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@ParentID", SqlDbType.Int, 0, args)
                                      };
            _Dal.RunProc("GetSubMenuCombo", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns the first result table for one user id.
        /// </summary>
        public DataTable getUserMst(int EmpCode)
        {

            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,4, EmpCode)
                                      };
            _Dal.RunProc("GetUserMst", _Params, out _ds);
            return _ds.Tables[0];

        }

        /// <summary>
        /// Either replaces a user's whole rights set with the rows given, or updates and adds
        /// rights row by row, depending on IsCopyCheck. Each row must carry UserId, PageId and
        /// every rights column, or the indexer throws ArgumentException.
        /// </summary>
        public void UpdateUserRights(int lsEmpCode, DataSet dsUpdateRight, bool IsCopyCheck)
        {
            int lsTmpEmpCode = 0;
            int lnRowAffected = 0;
            bool stChkBack;

           
            // Copy mode: any existing rights for lsEmpCode are deleted, then every row in the
            // first table is inserted under lsEmpCode, whatever UserId that row holds.
            if (IsCopyCheck == true)
            {
                DataSet ds = new DataSet();
                // The lookup with parent id 0 only decides whether a delete is needed. Its rows
                // are not reused.
                ds = getUserRights(lsEmpCode, 0);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The delete has to run before the inserts so the copied rows replace the old
                    // set instead of adding to it. Each call is separate, so an insert that throws
                    // leaves the rows deleted and inserted so far as they are.
                    Del_UserRights(lsEmpCode);
                }
                // Rows come from the first table of dsUpdateRight. If that table is empty, copy
                // mode simply leaves the user with no rights.
                foreach (DataRow dr in dsUpdateRight.Tables[0].Rows)
                {
                    lsTmpEmpCode = Convert.ToInt32(dr["UserId"]);

                    // The user id comes from lsEmpCode, not from the row, so rights copied from
                    // another user are stored under the target user.
                    IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,4, lsEmpCode),
                                      _Dal.MakeInParams("@MenuId",SqlDbType.Int, 4,dr["PageId"]),
                                        _Dal.MakeInParams("@ViewRights", SqlDbType.Bit, 4, dr["ViewRights"]),
                                      _Dal.MakeInParams("@AddRights", SqlDbType.Bit, 4, dr["AddRights"]),
                                      _Dal.MakeInParams("@DeleteRights", SqlDbType.Bit, 4, dr["DeleteRights"]),
                                      _Dal.MakeInParams("@EditRights", SqlDbType.Bit, 4,dr["EditRights"]),
                                    _Dal.MakeInParams("@PrintRights", SqlDbType.Bit, 4, dr["PrintRights"]),
                                      _Dal.MakeInParams("@MailRights", SqlDbType.Bit, 4,dr["MailRights"]),
                                     _Dal.MakeInParams("@Approval1", SqlDbType.Bit, 4,dr["Approval1"]),
                                       _Dal.MakeInParams("@Approval2", SqlDbType.Bit, 4,dr["Approval2"]),
                                     _Dal.MakeInParams("@AuditRights", SqlDbType.Bit, 4, dr["AuditRights"])
                                      };

                    _Dal.RunProc("Ins_UserMenuRights", _Params);

                }

            }
            else
            {
                if (IsCopyCheck == false)
                {
                    foreach (DataRow dr in dsUpdateRight.Tables[0].Rows)
                    {
                        lsTmpEmpCode = Convert.ToInt32(dr["UserId"]);
                        // A DBNull in UserId or ViewRights makes these conversions throw
                        // InvalidCastException, stopping the loop partway with the earlier rows
                        // already written.
                        stChkBack = Convert.ToBoolean(dr["ViewRights"]);
                       
                        // A nonzero row UserId means a stored rights row already exists, so it is
                        // updated under that row's own user id. For example, UserId 7 with PageId
                        // 3 updates user 7's rights for page 3.
                        if (lsTmpEmpCode !=0)
                        {
                           
                            // Every rights column is passed straight from the row as a Bit value,
                            // so the row's values replace the stored ones.
                            IDbDataParameter[] _Params1 ={
                                                        _Dal.MakeInParams("@UserId",SqlDbType.Int,4, dr["UserId"]),
                                                        _Dal.MakeInParams("@MenuId",SqlDbType.Int, 4,dr["PageId"]),
                                                        _Dal.MakeInParams("@ViewRights", SqlDbType.Bit, 4, dr["ViewRights"]),
                                                        _Dal.MakeInParams("@AddRights", SqlDbType.Bit, 4, dr["AddRights"]),
                                                       _Dal.MakeInParams("@DeleteRights", SqlDbType.Bit, 4, dr["DeleteRights"]),
                                                       _Dal.MakeInParams("@EditRights", SqlDbType.Bit, 4,dr["EditRights"]),
                                                        _Dal.MakeInParams("@PrintRights", SqlDbType.Bit, 4, dr["PrintRights"]),
                                                       _Dal.MakeInParams("@MailRights", SqlDbType.Bit, 4,dr["MailRights"]),
                                                        _Dal.MakeInParams("@Approval1", SqlDbType.Bit, 4,dr["Approval1"]),
                                                        _Dal.MakeInParams("@Approval2", SqlDbType.Bit, 4,dr["Approval2"]),
                                                         _Dal.MakeInParams("@AuditRights", SqlDbType.Bit, 4, dr["AuditRights"])
                                             };
                                lnRowAffected = _Dal.RunProc("Upd_UserMenuRights", _Params1);
                        }
                        else
                            if (lsTmpEmpCode == 0 && stChkBack)
                        {

                            

                            // A row with UserId 0 and ViewRights true is inserted under lsEmpCode.
                            // A row with UserId 0 and ViewRights false matches neither branch and
                            // is skipped, so no empty rights row is created.
                            IDbDataParameter[] _Params1 ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,4, lsEmpCode),
                                      _Dal.MakeInParams("@MenuId",SqlDbType.Int, 4,dr["PageId"]),
                                     _Dal.MakeInParams("@ViewRights", SqlDbType.Bit, 4, dr["ViewRights"]),
                                      _Dal.MakeInParams("@AddRights", SqlDbType.Bit, 4, dr["AddRights"]),
                                      _Dal.MakeInParams("@DeleteRights", SqlDbType.Bit, 4, dr["DeleteRights"]),
                                      _Dal.MakeInParams("@EditRights", SqlDbType.Bit, 4,dr["EditRights"]),
                                    _Dal.MakeInParams("@PrintRights", SqlDbType.Bit, 4, dr["PrintRights"]),
                                      _Dal.MakeInParams("@MailRights", SqlDbType.Bit, 4,dr["MailRights"]),
                                     _Dal.MakeInParams("@Approval1", SqlDbType.Bit, 4,dr["Approval1"]),
                                       _Dal.MakeInParams("@Approval2", SqlDbType.Bit, 4,dr["Approval2"]),
                                     _Dal.MakeInParams("@AuditRights", SqlDbType.Bit, 4, dr["AuditRights"])
                                      };
                                lnRowAffected = _Dal.RunProc("Ins_UserMenuRights", _Params1);
                        }
                    }
                }
            }
          
        }

        /// <summary>
        /// Deletes rights for the given user id through one procedure call. UpdateUserRights calls
        /// it in copy mode before inserting.
        /// </summary>
        public void Del_UserRights(int lsEmpCode)
        {

            IDbDataParameter[] _Params ={
                                      _Dal.MakeInParams("@UserId",SqlDbType.Int,4, lsEmpCode)
                                      };
            _Dal.RunProc("Del_UserMenuRights", _Params);
        
        }

        // Get ADS Master
        public DataTable GetBanners()
        {
            // Runs with an empty parameter array and returns the first result table.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("GetBanner_admin", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable FillDropPageMaster()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_FillPageMaster", _Params, out _ds);
            return _ds.Tables[0];
        }



        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable FilldropdownProduct()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_FillProductMaster", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns true once the procedure call returns. A failure throws instead of returning
        /// false, so false is never returned.
        /// </summary>
        public Boolean DeleteBanner(int BannID)
        {
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@BannerID", SqlDbType.Int, 0, BannID)
                                    };
            _Dal.RunProc("sp_DeleteBanner", _Params, out ds);
            ret = true;
            return ret;
        }

        /// <summary>
        /// Passes the search text with a size argument of 150 and returns the first result table.
        /// </summary>
        public DataTable SearchBanner(string bannertooltip)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                       _Dal.MakeInParams("@text", SqlDbType.VarChar,150,bannertooltip)
                                      };
            _Dal.RunProc("GetSearchBanner", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetHomePageContent()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetHomeContentmaster", _Params, out _ds);
            return _ds.Tables[0];
        }


        /// <summary>
        /// Passes the search text with a size argument of 7000 and returns the first result table.
        /// </summary>
        public DataTable SearchContent(string Text)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                       _Dal.MakeInParams("@ContentText", SqlDbType.VarChar,7000,Text)
                                      };
            _Dal.RunProc("SearchContent", _Params, out _ds);
            return _ds.Tables[0];
        }
        public void MoveUpDownByDisplayOrder(int FId, int MovePosition)
        {
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
												  _Dal.MakeInParams("@ID", SqlDbType.Int, 0, FId),
                                                  _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition)
                                      };

            _Dal.RunProc("Sp_MoveUpDownFAQ", _Params, out ds);
        } 

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetFAQMaster()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetFAQMaster", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns true whenever RunProc completes. Errors propagate as exceptions.
        /// </summary>
        public Boolean DeleteFAQBYID(int FID)
        {
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@FAQID", SqlDbType.Int, 0, FID)
                                    };
            _Dal.RunProc("DeleteFAQByID", _Params, out ds);
            ret = true;
            return ret;
        }

        // To search FAQ questions
        public DataTable SearchMemberByQuestion(string Question)
        {
            // Passes the question text with a size argument of 500 and returns the first result
            // table.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                       _Dal.MakeInParams("@FAQQuestion", SqlDbType.VarChar,500,Question)
                                      };
            _Dal.RunProc("sp_SearchByQuestion", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetArticleMaster()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetArticleMaster", _Params, out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns true whenever RunProc completes. A failing delete throws to the caller.
        /// </summary>
        public Boolean DeleteArticleByID(int ArticleID)
        {
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ArticleID", SqlDbType.Int, 0, ArticleID)
                                    };
            _Dal.RunProc("DeleteArticleByID", _Params, out ds);
            ret = true;
            return ret;
        }


        /// <summary>
        /// Passes the title text with a size argument of 500 and returns the first result table.
        /// </summary>
        public DataTable SearchByTitle(string Title)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                       _Dal.MakeInParams("@Title", SqlDbType.VarChar,500,Title)
                                      };
            _Dal.RunProc("sp_SearchByTitle", _Params, out _ds);
            return _ds.Tables[0];
        }

        public void MoveUpDownByDisplayOrder1(int ArticleId, int MovePosition)
        {
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
												  _Dal.MakeInParams("@ID", SqlDbType.Int, 0, ArticleId),
                                                  _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition)
                                      };

            _Dal.RunProc("sp_ArticleUpDown", _Params, out ds);
        }


        // Admin category section
        public DataSet GetCategoryMaster(int PageID)
        {
            // Returns the full DataSet for the given page id. GetCategoryForContent takes the same
            // parameter and calls a different procedure.
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@WebsitePageMasterId", SqlDbType.Int, 0, PageID)
                                    };
            _Dal.RunProc("sp_getCategory", _Params, out ds);
            return ds;
        }
        /// <summary>
        /// Returns the first result table for one page id.
        /// </summary>
        public DataTable GetBannerMaster(int WebsitePageID)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@WebsitePageMasterId", SqlDbType.Int, 0, WebsitePageID)
                                    };
            _Dal.RunProc("sp_getBannerMaster", _Params, out _ds);
            return _ds.Tables[0];
        }
        /// <summary>
        /// Narrows the banner lookup by product id as well as page id, and returns the first result
        /// table.
        /// </summary>
        public DataTable GetBannerMasterbyProduct(int webpageID,int ProductId)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@WebsitePageMasterId", SqlDbType.Int, 0, webpageID),
                                                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductId)
                                      };
            _Dal.RunProc("sp_getBannerMasterByProduct", _Params, out _ds);
            return _ds.Tables[0];
        }


        /// <summary>
        /// Returns true whenever RunProc completes. It calls a different procedure from
        /// DeleteBanner, with the same id.
        /// </summary>
        public Boolean DeleteBannerBYID(int FID)
        {
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@BannerId", SqlDbType.Int, 0, FID)
                                    };
            _Dal.RunProc("DeleteBannerByID", _Params, out ds);
            ret = true;
            return ret;
        }

        /// <summary>
        /// Reorders within a product: the id, the move value and the product id are sent together,
        /// and nothing is read back.
        /// </summary>
        public void ChangeOrder(int BanId, int MovePosition,int ProductID)
        {
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                        _Dal.MakeInParams("@ID", SqlDbType.Int, 0, BanId),
                                        _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition),
                                        _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductID)
                                      };

            _Dal.RunProc("Sp_ChangeBannerOrder", _Params, out ds);
        }

        /// <summary>
        /// Like ChangeOrder, but the reordering is scoped by page id instead of product id.
        /// </summary>
        public void ChangeOrderWithPageMasterID(int BanId, int MovePosition,int WebsitePageID)
        {
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                        _Dal.MakeInParams("@ID", SqlDbType.Int, 0, BanId),
                                        _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition),
                                        _Dal.MakeInParams("@WebsitePageMasterID", SqlDbType.Int, 0, WebsitePageID)
                                      };

            _Dal.RunProc("Sp_ChangeBannerOrderwithWebsitePageID", _Params, out ds);
        }


        //Admin get Banner by Id
        public DataTable GetBannerMasterByBannerId(int BannerId)
        {
            // Returns the first result table for one banner id.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@BannerID", SqlDbType.Int, 0, BannerId)
                                    };
            _Dal.RunProc("sp_getBannerMasterByBannerID", _Params, out _ds);
            return _ds.Tables[0];
        }


        /// <summary>
        /// Passes the event title as VarChar with size 0 and returns the first result table.
        /// </summary>
        public DataTable GetEventImages(string ImageName)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@EventTitle", SqlDbType.VarChar, 0, ImageName)
                                    };
            _Dal.RunProc("sp_getEventImages", _Params, out _ds);
            return _ds.Tables[0];
        }


        /// <summary>
        /// Returns true whenever RunProc completes. Errors propagate as exceptions.
        /// </summary>
        public Boolean DeleteImageByID(int ImageID)
        {
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ImageId", SqlDbType.Int, 0, ImageID)
                                    };
            _Dal.RunProc("DeleteImageByID", _Params, out ds);
            ret = true;
            return ret;
        }

        /// <summary>
        /// Sends the image id and the move value to a gallery-specific procedure. Nothing is
        /// returned.
        /// </summary>
        public void ChangeImagesOrder(int FId, int MovePosition)
        {
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
												  _Dal.MakeInParams("@ID", SqlDbType.Int, 0, FId),
                                                  _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition)
                                      };

            _Dal.RunProc("Sp_MoveUpDownImageGallery", _Params, out ds);
        }



        /// Admin GetProductFeatureMaster
        public DataSet GetProductFeatureMaster(int ProductId)
        {
            // Returns the full DataSet of features for one product, so each result set stays
            // available to the caller.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductId", SqlDbType.Int, 0, ProductId)
                                    };
            _Dal.RunProc("sp_readProductFeatures", _Params, out _ds);
            return _ds;

        }
        
        /// SaveProduct Feature
        public DataSet SaveProductFeatureMaster(int ProductFeatureId, int ProductID, Boolean IsOptional,string ImagePath, string Description)
        {
            // Sends the feature id, product id, optional flag, image path and description, and
            // returns the procedure's full DataSet.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductFeaturesID", SqlDbType.Int, 0, ProductFeatureId),
                                                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductID),
                                                _Dal.MakeInParams("@IsOptional", SqlDbType.Bit,0, IsOptional),
                                                _Dal.MakeInParams("@ImagePath", SqlDbType.VarChar, 0, ImagePath),
                                                _Dal.MakeInParams("@Description", SqlDbType.VarChar, 0, Description)
                                    };
            _Dal.RunProc("sp_saveOrUpdateFeatureData", _Params, out _ds);
            return _ds;

        }

        /// SaveProduct Feature
        public DataSet SaveProductFeatureMasterIsOptional(int ProductFeatureId, int ProductID, Boolean IsOptional, string ImagePath, string Description)
        {
            // Takes the same arguments as SaveProductFeatureMaster but calls a different procedure
            // name.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductFeaturesID", SqlDbType.Int, 0, ProductFeatureId),
                                                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductID),
                                                _Dal.MakeInParams("@IsOptional", SqlDbType.Bit,0, IsOptional),
                                                _Dal.MakeInParams("@ImagePath", SqlDbType.VarChar, 0, ImagePath),
                                                _Dal.MakeInParams("@Description", SqlDbType.VarChar, 0, Description)
                                    };
            _Dal.RunProc("sp_saveOrUpdateFeatureDataIsOptional  ", _Params, out _ds);
            return _ds;

        }

        /// <summary>
        /// Parameterless lookup that returns the first result table.
        /// </summary>
        public DataTable GetProductsMaster()
        {
            DataSet _ds = new DataSet();
            _Dal.RunProc("sp_getProdyctMaster", out _ds);
            return _ds.Tables[0];
        }

        /// <summary>
        /// Returns the first result table for one product id.
        /// </summary>
        public DataTable GetHasSizesProducts(int ProductId)
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductId)
                                    };
            _Dal.RunProc("sp_getProductofIsSizes", _Params, out _ds);
            return _ds.Tables[0];
        }

        //Save Has Sizes Products

        public DataSet SaveHasSizeaProducts(int ProductID, int ParentID, string Product, string ProductCode, 
                                            string Size, int Guage, int PackQty, string UsedForImage, string UsedForText, string Feature)
        {
            // Sends all ten fields as parameters: the two ids and the two numeric fields as Int,
            // the rest as VarChar. Returns the full DataSet.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductID),
                                                _Dal.MakeInParams("@ParentID", SqlDbType.Int, 0, ParentID),
                                                _Dal.MakeInParams("@Product", SqlDbType.VarChar, 0, Product),
                                                _Dal.MakeInParams("@ProductCode", SqlDbType.VarChar, 0, ProductCode),
                                                _Dal.MakeInParams("@Size", SqlDbType.VarChar, 0, Size),
                                                _Dal.MakeInParams("@Guage", SqlDbType.Int, 0 ,Guage),
                                                _Dal.MakeInParams("@PackQty", SqlDbType.Int, 0, PackQty),
                                                _Dal.MakeInParams("@UsedForImage", SqlDbType.VarChar, 0, UsedForImage),
                                                _Dal.MakeInParams("@UsedForText", SqlDbType.VarChar, 0, UsedForText),
                                                _Dal.MakeInParams("@Feature", SqlDbType.VarChar, 0, Feature)
                                    };
            _Dal.RunProc("sp_saveProductsHasSizes", _Params, out _ds);
            return _ds;
        }

        // Delete Product features By ID
        public Boolean DeleteProductFeaturesID(int ProdFeaturesId)
        {
            // Returns true whenever RunProc completes. Failures throw to the caller.
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductFeaturesID", SqlDbType.Int, 0, ProdFeaturesId)
                                    };
            _Dal.RunProc("sp_DeleteProductFeatureById", _Params, out ds);
            ret = true;
            return ret;
        }


        //Delete hasSizes Product by productId
        public Boolean DeleteHasSizesProductById(int ProdId)
        {
            // Returns true whenever RunProc completes. The id is sent as @ProductId.
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ProductId", SqlDbType.Int, 0, ProdId)
                                    };
            _Dal.RunProc("sp_DeleteHasSizesProductById", _Params, out ds);
            ret = true;
            return ret;
        }


        //To impliment change order position for products features
        public void ChangeOrderProductFeatureMaster(int Id, int prodID, Boolean IsOptional,int MovePosition)
        {
            // The feature id, product id, optional flag and move value together pick the item to
            // move. Nothing is read back.
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                        _Dal.MakeInParams("@FeatureId", SqlDbType.Int, 0, Id),
                                        _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, prodID),
                                        _Dal.MakeInParams("@Isoptional", SqlDbType.Bit,0, IsOptional),
                                        _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition)
                                      };

            _Dal.RunProc("Sp_MoveProductFeature", _Params, out ds);
        }

        //To impliment change order position for products hasSizes Products
        public void ChangeOrderProductHasSizes(int ProductID,int ParentID, int MovePosition)
        {
            // Reorders a sized product under its parent. Nothing is read back.
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                        _Dal.MakeInParams("@ProductID", SqlDbType.Int, 0, ProductID),
                                        _Dal.MakeInParams("@ParentID", SqlDbType.Int, 0, ParentID),
                                        _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePosition)
                                      };

            _Dal.RunProc("Sp_MoveProductHasSizes", _Params, out ds);
        }




        // Get all user
        public DataTable GetAdminUsers()
        {
            // Runs with an empty parameter array and returns the first result table.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetUserMaster", _Params, out _ds);
            return _ds.Tables[0];
        }

        // To delete a user
        public Boolean DeleteUser(int Uid)
        {
            // Returns true whenever RunProc completes. A failing call throws instead of returning
            // false.
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@UserId", SqlDbType.Int, 0, Uid)
                                    };
            _Dal.RunProc("DeleteUser", _Params, out ds);
            ret = true;
            return ret;
        }

        // To search user by name
        public DataTable SearchUserByName(string Name)
        {
            // Passes the name with a size argument of 50 and returns the first result table.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                       _Dal.MakeInParams("@Name", SqlDbType.VarChar,50,Name)
                                      };
            _Dal.RunProc("sp_SearchUserByName", _Params, out _ds);
            return _ds.Tables[0];
        }

        // Get content master
        public DataTable GetAdmincontent()
        {
            // Runs with an empty parameter array and returns the first result table.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetConMaster", _Params, out _ds);
            return _ds.Tables[0];
        }
        /// <summary>
        /// Returns true whenever RunProc completes. Errors propagate as exceptions.
        /// </summary>
        public Boolean DeleteContent(int ContID)
        {
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@ContentMasterID", SqlDbType.Int, 0, ContID)
                                    };
            _Dal.RunProc("sp_DeleteContent", _Params, out ds);
            ret = true;
            return ret;
        }

        /// <summary>
        /// Runs with an empty parameter array and returns the first result table.
        /// </summary>
        public DataTable GetAdminMembers()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetTeamMaster", _Params, out _ds);
            return _ds.Tables[0];
        }

        // To delete a member
        public Boolean DeleteMember(int Tid)
        {
            // Returns true whenever RunProc completes. Failures throw to the caller.
            Boolean ret = false;
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@TeamId", SqlDbType.Int, 0, Tid)
                                    };
            _Dal.RunProc("DeleteMember", _Params, out ds);
            ret = true;
            return ret;
        }

        // To search member by name
        public DataTable SearchMemberByName(string MemberName)
        {
            // Passes the member name with a size argument of 50 and returns the first result
            // table.
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params ={
                                       _Dal.MakeInParams("@MemberName", SqlDbType.VarChar,50,MemberName)
                                      };
            _Dal.RunProc("sp_SearchByMemberName", _Params, out _ds);
            return _ds.Tables[0];
        }
        // Admin category section
        public DataSet GetCategoryForContent(int PageID)
        {
            // Returns the full DataSet for one page id. GetCategoryMaster takes the same parameter
            // and calls a different procedure.
            DataSet ds = new DataSet();
            IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@WebsitePageMasterId", SqlDbType.Int, 0, PageID)
                                    };
            _Dal.RunProc("sp_getCategoryforContent", _Params, out ds);
            return ds;
        }

        /// <summary>
        /// Sends the event name with a size argument of 500 and the activate flag. No result is
        /// read.
        /// </summary>
        public void SaveEvent(string EventName,bool Activate)
        {
            IDbDataParameter[] _Params ={
                                      
                                            _Dal.MakeInParams("@EventName", SqlDbType.VarChar, 500, EventName),
                                            _Dal.MakeInParams("@Activate", SqlDbType.Bit, 0, Activate)
                                      };
            _Dal.RunProc("sp_SaveEvent", _Params);
        }
      
         /// <summary>
         /// Runs with an empty parameter array and returns the first result table.
         /// </summary>
         public DataTable GetEvent()
        {
            DataSet _ds = new DataSet();
            IDbDataParameter[] _Params = { };
            _Dal.RunProc("sp_GetEvent", _Params, out _ds);
            return _ds.Tables[0];
        }


         //Get event by ID
         public DataSet GetEventById(int EventId)
         {
             // Returns the full DataSet for one event id.
             DataSet ds = new DataSet();
             IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@EventId", SqlDbType.Int, 0, EventId)
                                    };
             _Dal.RunProc("sp_GetEventById", _Params, out ds);
             return ds;
         }
         //Get Banners By CategoryId

         public DataSet GetCategoryBanners(int CatId, int WebPageId)
         {
             // Filters banners by category id and page id, and returns every result set.
             DataSet _ds = new DataSet();
             IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@CategoryID", SqlDbType.Int, 0, CatId),
                                                _Dal.MakeInParams("@webPageID", SqlDbType.Int, 0, WebPageId)
                                    };
             _Dal.RunProc("sp_getBannerByCategory", _Params, out _ds);
             return _ds;
         }
         
         //Delete product By ID
         public Boolean DeleteProductById(int PID)
         {
             // Returns true whenever RunProc completes. Errors propagate as exceptions.
             Boolean ret = false;
             DataSet ds = new DataSet();
             IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@PID", SqlDbType.Int, 0, PID)
                                    };
             _Dal.RunProc("DeleteProductByID", _Params, out ds);
             ret = true;
             return ret;
         }

         //To delete Event


         public Boolean DeleteEventByID(int EventID)
         {
             // Returns true whenever RunProc completes. Failures throw to the caller.
             Boolean ret = false;
             DataSet ds = new DataSet();
             IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@EventID", SqlDbType.Int, 0, EventID)
                                    };
             _Dal.RunProc("DeleteEventByID", _Params, out ds);
             ret = true;
             return ret;
         }

         /// <summary>
         /// Runs with an empty parameter array and returns only the first result table.
         /// </summary>
         public DataTable GetEventandImages()
         {
             DataSet ds = new DataSet();
             IDbDataParameter[] _Params = { };
             _Dal.RunProc("sp_GetAdminEventandImages", _Params, out ds);
             return ds.Tables[0];
         }

       
         /// <summary>
         /// Sends the event and image fields in one call. It returns true once RunProc completes,
         /// and an exception otherwise reaches the caller.
         /// </summary>
         public bool SaveEventGallery(int EventID, int ImageID, string EventTitle,string Description,bool IsActive, string ImageName)
         {
             bool ret = false;
             IDbDataParameter[] _Params ={
                                                _Dal.MakeInParams("@EventID", SqlDbType.Int, 0, EventID),
                                                _Dal.MakeInParams("@ImageID", SqlDbType.Int, 0, ImageID),
                                                _Dal.MakeInParams("@EventTitle", SqlDbType.VarChar, 0, EventTitle),
                                                _Dal.MakeInParams("@Description", SqlDbType.VarChar, 0, Description),
                                                _Dal.MakeInParams("@Activate", SqlDbType.Bit, 0,IsActive),
                                                _Dal.MakeInParams("@ImageName", SqlDbType.VarChar, 150, ImageName)
                                    };
             _Dal.RunProc("sp_saveEventandImage", _Params);
             ret = true;
             return ret;
         }

         public void MoveUpDownByOrder(int FaqId, int MovePostn)
         {
             DataSet ds = new DataSet();
             IDbDataParameter[] _Params ={
												  _Dal.MakeInParams("@ID", SqlDbType.Int, 0, FaqId),
                                                  _Dal.MakeInParams("@MoveWhat", SqlDbType.Int, 0, MovePostn)
                                      };

             _Dal.RunProc("Sp_MoveUpDownEcomFAQ", _Params, out ds);
         }
       
    }
}
