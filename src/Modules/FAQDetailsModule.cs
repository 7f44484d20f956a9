/*
 * Reads and saves one FAQ entry for an IFAQDetails view through stored procedures on the supplied
 * IDataAccess. ReadValues fetches the entry by the view's FAQID and copies the first row onto the
 * view, or clears the view. Save sends the FAQ fields together with the view's UserId and returns
 * a Message rather than throwing. Both cast the IView to IFAQDetails, so other views raise
 * InvalidCastException; deletes are refused.
 */
using System;
using MVPClassLib.DataAccess;
using System.Data;
using System.Data.SqlClient;
using MVPClassLib.Models;
using ZenroTo.Views;
using ZenroTo.View;
using MVPClassLib.General;
using MVPClassLib.Views;

namespace ZenroTo.Modules
{
    public class FAQDetailsModule : IModel
    {
        /// <summary>
        /// Set by the constructor and replaceable through DAL.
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
 
        public FAQDetailsModule(IDataAccess Dal)
        {
            _DAL = Dal;
        }

        /// <summary>
        /// Function to Read Values
        /// </summary>
        /// <param name="ReadView"></param>
        /// <returns></returns>
        public DataSet ReadValues(ref MVPClassLib.Views.IView ReadView)
        {
            IFAQDetails FAQDetailsView = (IFAQDetails)ReadView;
            DataSet ds = new DataSet();
            IDbDataParameter[] FAQDetailsreadparam = { _DAL.MakeInParams("@FAQID", SqlDbType.Int, 0, FAQDetailsView.FAQID) };
            _DAL.RunProc("Sp_GetFAQById", FAQDetailsreadparam, out ds);

            if (ds.Tables[0].Rows.Count > 0)
            {
                // FAQID is parsed from text, so an empty or non-numeric value raises
                // FormatException.
                FAQDetailsView.FAQID = Convert.ToInt32(ds.Tables[0].Rows[0]["FAQID"].ToString());
                FAQDetailsView.FAQQuestion = ds.Tables[0].Rows[0]["FAQQuestion"].ToString();
                FAQDetailsView.FAQAnswer = ds.Tables[0].Rows[0]["FAQAnswer"].ToString();
                // Activate is converted from the column object itself rather than its text. A bit
                // value maps directly to bool, while a database null raises InvalidCastException.
                FAQDetailsView.Activate = Convert.ToBoolean(ds.Tables[0].Rows[0]["Activate"]);
            }
            else
            {
                // Clearing to FAQID 0 keeps no values from an earlier entry on the view.
                FAQDetailsView.FAQID = 0;
                FAQDetailsView.FAQQuestion = "";
                FAQDetailsView.FAQAnswer = "";
                FAQDetailsView.Activate = false;
            }
            return ds;
        }

        /// <summary>
        /// Function to Save Values
        /// </summary>
        /// <param name="SaveEntity"></param>
        /// <returns></returns>
        public MVPClassLib.General.Message Save(ref IView SaveEntity)
        {
            IFAQDetails FAQDetailsView = (IFAQDetails)SaveEntity;

            Message msg = new Message();
            // All five values are always sent, so saving a cleared view sends FAQID 0.
            IDbDataParameter[] FAQDetailsprm =
                {
              _DAL.MakeInParams("@FAQID", SqlDbType.Int,0, FAQDetailsView.FAQID),
              _DAL.MakeInParams("@FAQQuestion", SqlDbType.VarChar, 0,FAQDetailsView.FAQQuestion),
              _DAL.MakeInParams("@FAQAnswer", SqlDbType.VarChar, 0,FAQDetailsView.FAQAnswer),
              _DAL.MakeInParams("@Activate", SqlDbType.Bit, 0,FAQDetailsView.Activate),
              _DAL.MakeInParams("@UserID", SqlDbType.Int,0, FAQDetailsView.UserId)
            };
            // Only the procedure call is guarded. Success gives messageID 0 and "Saved", and
            // failure gives -1 with the exception text.
            try
            {
                _DAL.RunProc("AddOrUpdateFAQMaster", FAQDetailsprm);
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
        public MVPClassLib.General.Message DeleteRecord(ref MVPClassLib.Views.IView DelView)
        {
            // Every delete request through this module raises this exception.
            throw new NotSupportedException("Delete is not supported.");
        }
    }
}
