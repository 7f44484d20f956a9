/*
 * Reads and saves a content record for an IContentMasterView through stored procedures on the
 * supplied IDataAccess. ReadValues looks the record up by the view's ContentMasterID and copies
 * the first returned row onto the view, or clears the view when nothing matches. Save sends the
 * view's page, product, section and text and turns the outcome into a Message instead of throwing.
 * Both cast the IView to IContentMasterView, so another view type raises InvalidCastException.
 */
using System;
using MVPClassLib.DataAccess;
using System.Data;
using System.Data.SqlClient;
using MVPClassLib.Models;
using ZenroTo.View;
using MVPClassLib.Views;
using MVPClassLib.General;

namespace ZenroTo.Modules
{
    public class ContentMasterModel : IModel
    {
        /// <summary>
        /// Set by the constructor and replaceable through DAL; both reading and saving use it.
        /// </summary>
        private IDataAccess _DAL;
        /// <summary>
        /// Function to Set
        /// </summary>
        public IDataAccess DAL
        {
            get { return _DAL; }
            set { _DAL = value; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Dal"></param>
        public ContentMasterModel(IDataAccess Dal)
        {
            _DAL = Dal;
        }

        /// <summary>
        /// Function to Read Values
        /// </summary>
        /// <param name="ReadView"></param>
        /// <returns></returns>
        public DataSet ReadValues(ref IView ReadView)
        {
            IContentMasterView ContentM = (IContentMasterView)ReadView;
            DataSet ds = new DataSet();
            IDbDataParameter[] PrmContactDetail = { _DAL.MakeInParams("@ContentMasterID", SqlDbType.Int, 0, ContentM.ContentMasterID) };
            _DAL.RunProc("sp_GetContentMaster", PrmContactDetail, out ds);

            // Only the first row is used; extra rows are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Numbers are read as text and parsed with Convert.ToInt32. An empty or
                // non-numeric value raises FormatException and leaves the view partly filled, and
                // a database null counts as empty because it prints as an empty string.
                ContentM.ContentMasterID = Convert.ToInt32(ds.Tables[0].Rows[0]["ContentMasterID"].ToString());
                ContentM.PageID = Convert.ToInt32(ds.Tables[0].Rows[0]["PageID"].ToString());
                ContentM.ProductID = Convert.ToInt32(ds.Tables[0].Rows[0]["ProductID"].ToString());
                ContentM.ProductName = ds.Tables[0].Rows[0]["ProductName"].ToString();
                ContentM.ContentText = ds.Tables[0].Rows[0]["ContentText"].ToString();
                ContentM.Section = ds.Tables[0].Rows[0]["Section"].ToString();
            }
            else
            {
                // With no matching row the view is reset to zeros and empty text, so the screen
                // does not keep values from an earlier record.
                ContentM.ContentMasterID = 0;
                ContentM.PageID = 0;
                ContentM.ProductID = 0;
                ContentM.ProductName = "";
                ContentM.ContentText = "";
                ContentM.Section = "";
            }
            return ds;
        }

        /// <summary>
        ///Function to Save
        /// </summary>
        /// <param name="SaveEntity"></param>
        /// <returns></returns>
        public MVPClassLib.General.Message Save(ref IView SaveEntity)
        {
            IContentMasterView ContentM = (IContentMasterView)SaveEntity;

            Message msg = new Message();
            // Five values are sent. ContentText is given size 7000 and Section 250, while the ints
            // and ProductName pass size 0.
            IDbDataParameter[] prmSaveContMaster ={
              _DAL.MakeInParams("@PageID", SqlDbType.Int,0, ContentM.PageID),
              _DAL.MakeInParams("@ProductID", SqlDbType.Int,0, ContentM.ProductID),
              _DAL.MakeInParams("@ProductName", SqlDbType.VarChar, 0,ContentM.ProductName),
              _DAL.MakeInParams("@ContentText", SqlDbType.VarChar, 7000,ContentM.ContentText),
              _DAL.MakeInParams("@Section", SqlDbType.VarChar, 250,ContentM.Section)
              
                           };
            // Only RunProc is inside the try. Success sets messageID 0 and "Saved", and failure
            // sets -1 with the exception text.
            try
            {
                _DAL.RunProc("sp_AddOrUpdateContentMaster", prmSaveContMaster);
                msg.messageID = 0;
                msg.message = "Saved"; 
            }
            catch (Exception ex)
            {
                msg.messageID = -1;
                msg.message = ex.Message;
            }

            
            return msg;
        }

        /// <summary>
        /// Function to Delete
        /// </summary>
        /// <param name="DelView"></param>
        /// <returns></returns>
        public MVPClassLib.General.Message DeleteRecord(ref IView DelView)
        {
            // Every delete request through this model raises this exception.
            throw new NotSupportedException("Delete is not supported.");
        }
    }

}
