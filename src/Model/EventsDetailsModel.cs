/*
 * Loads and saves an event's image details for an IEventsDetailsView through stored procedures on
 * the IDataAccess it is given. ReadValues sends the view's EventID. It hands the second result
 * table to the view as dtEvents and copies the first row of the first table into the image fields.
 * Save sends the event and image fields in one procedure call and reports the outcome as a
 * Message. Both cast the IView to IEventsDetailsView, so any other view raises
 * InvalidCastException.
 */
using System;
using MVPClassLib.DataAccess;
using System.Data;
using MVPClassLib.Models;
using ZenroTo.View;
using MVPClassLib.Views;
using MVPClassLib.General;

namespace ZenroTo.Model
{
    public class EventsDetailsModel : IModel
    {
        /// <summary>
        /// Set by the constructor and replaceable through DAL; every data call in this class goes
        /// through it.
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
        public EventsDetailsModel(IDataAccess Dal)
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
            IEventsDetailsView EventsView = (IEventsDetailsView)ReadView;
            DataSet ds = new DataSet();
            DataRow dr;
            IDbDataParameter[] PrmEvents = { _DAL.MakeInParams("@EventId", SqlDbType.Int, 0, EventsView.EventID) };
            _DAL.RunProc("sp_getEventsandImages", PrmEvents, out ds);

            // Table 1 is read before table 0 is checked, so the procedure has to return at least
            // two tables.
            EventsView.dtEvents = ds.Tables[1];
            // Only the first row of table 0 is copied; any further rows are ignored.
            if (ds.Tables[0].Rows.Count > 0)
            {
                dr = ds.Tables[0].Rows[0];
                EventsView.ImageID = Util.String2Int(dr["ImageID"].ToString());
                EventsView.Description = dr["Description"].ToString();
                EventsView.ImageName = dr["ImageName"].ToString();
                EventsView.Activate = Util.String2Bool(dr["Activate"].ToString());
            }
            else
            {
                // With no row, the fields the image row sets are reset, so the next save adds a
                // new image.
                EventsView.ImageID = 0;
                EventsView.ImageName = "";
                EventsView.Description = "";
                EventsView.Activate = false;
            }
            return ds;
        }

        /// <summary>
        /// Function to Save
        /// </summary>
        /// <param name="SaveEntity"></param>
        /// <returns></returns>
        public MVPClassLib.General.Message Save(ref IView SaveEntity)
        {
            IEventsDetailsView EventsView = (IEventsDetailsView)SaveEntity;

            Message msg = new Message();
            // ImageName is given size 150, while the other text parameters pass size 0.
            IDbDataParameter[] prmSaveEvents ={
              _DAL.MakeInParams("@EventID", SqlDbType.Int,0, EventsView.EventID),
              _DAL.MakeInParams("@ImageID", SqlDbType.Int,0, EventsView.ImageID),
              _DAL.MakeInParams("@EventTitle", SqlDbType.VarChar, 0,EventsView.EventTitle),
              _DAL.MakeInParams("@Description", SqlDbType.VarChar, 0,EventsView.Description),
              _DAL.MakeInParams("@Activate", SqlDbType.Bit, 0,EventsView.Activate),
              _DAL.MakeInParams("@ImageName", SqlDbType.VarChar, 150,EventsView.ImageName)
                           };
            // Only the procedure call is guarded, so an exception while building the parameters
            // above reaches the caller. Success gives messageID 0, and failure gives -1 with the
            // exception text.
            try
            {
                _DAL.RunProc("sp_saveEventandImageDetails", prmSaveEvents);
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
        /// <param name="DelEntity"></param>
        /// <returns></returns>
        public MVPClassLib.General.Message DeleteRecord(ref IView DelEntity)
        {
            // Every delete request through this model raises this exception.
            throw new NotSupportedException("Delete is not supported.");
        }
    }
}
