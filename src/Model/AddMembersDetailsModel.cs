/*
 * Loads and saves one team member record through stored procedures via an IDataAccess, moving
 * field values between the database and an IAddMemberDetailsView. ReadValues takes the TeamID from
 * the view, runs the fetch procedure, copies the first row of the first table into the view or
 * blanks the view when no rows come back, and returns the DataSet. Save sends the view's fields
 * plus its UserId to the add-or-update procedure and reports the outcome in a Message instead of
 * letting the exception escape.
 */
using System;
using MVPClassLib.Models;
using MVPClassLib.DataAccess;
using MVPClassLib.Views;
using System.Data;
using MVPClassLib.General;
using ZenroTo.View;

namespace ZenroTo.Model
{
   public class AddMembersDetailsModel : IModel
    {
        private IDataAccess _DAL;
        /// <summary>
        /// The setter lets the data-access object be replaced after construction; every read and
        /// save goes through whatever is set here.
        /// </summary>
        public IDataAccess DAL {
            get
            {
                return _DAL;
            }
            set
            {
                this._DAL = value;
            }
        }
        public AddMembersDetailsModel(IDataAccess Dal)
        {
            this._DAL = Dal;


        }
        public DataSet ReadValues(ref IView ReadView)
        {
            // The cast throws InvalidCastException if the passed view does not implement
            // IAddMemberDetailsView.
            IAddMemberDetailsView AddMemberDetailsView = (IAddMemberDetailsView)ReadView;
            DataSet dsTeam = new DataSet();
            // The size argument is 0 for this Int parameter; only the VarChar parameters in Save
            // give a length.
            IDbDataParameter[] fetchRow = { DAL.MakeInParams("@TeamID", SqlDbType.Int, 0, AddMemberDetailsView.TeamID) };
            this.DAL.RunProc("Sp_GetTeamMemberById", fetchRow, out dsTeam);

            // Only the first row is copied; any further rows in the result are ignored, though
            // they stay in the returned DataSet.
            if (dsTeam.Tables[0].Rows.Count > 0)
            {
                // The id goes through a string before conversion, e.g. a cell holding 7 becomes
                // "7" and then 7.
                AddMemberDetailsView.TeamID = Convert.ToInt32(dsTeam.Tables[0].Rows[0]["TeamID"].ToString());
                AddMemberDetailsView.MemberName = dsTeam.Tables[0].Rows[0]["MemberName"].ToString();
                AddMemberDetailsView.Designation = dsTeam.Tables[0].Rows[0]["Designation"].ToString();
                AddMemberDetailsView.Photograph = dsTeam.Tables[0].Rows[0]["Photograph"].ToString();
                AddMemberDetailsView.Description = dsTeam.Tables[0].Rows[0]["Description"].ToString();
                // Convert.ToBoolean is used directly on the cell, so the column must hold a value
                // it accepts, such as a bit or "True".
                AddMemberDetailsView.Activate = Convert.ToBoolean(dsTeam.Tables[0].Rows[0]["Activate"]);


            }
            else
            {
                // Resetting every field when no row is found keeps the view from showing values
                // left over from an earlier record.
                AddMemberDetailsView.TeamID = 0;
                AddMemberDetailsView.MemberName = "";
                AddMemberDetailsView.Designation = "";
                AddMemberDetailsView.Photograph = "";
                AddMemberDetailsView.Description = "";
                AddMemberDetailsView.Activate = false;

            }
            return dsTeam;

        }
        public Message Save(ref IView SaveEntity)
        {
            IAddMemberDetailsView AddMemberDetailsView = (IAddMemberDetailsView)SaveEntity;
            Message Msg = new Message();
            // The VarChar sizes are 50 for the name, 250 for designation and photograph and 1000
            // for the description; UserId comes from the view, not from the shared current-user
            // state.
            IDbDataParameter[] param ={
                                       DAL.MakeInParams("@TeamID",SqlDbType.Int,0,AddMemberDetailsView.TeamID),
                                       DAL.MakeInParams("@MemberName",SqlDbType.VarChar,50,AddMemberDetailsView.MemberName),
                                       DAL.MakeInParams("@Designation",SqlDbType.VarChar,250,AddMemberDetailsView.Designation),
                                       DAL.MakeInParams("@Photograph",SqlDbType.VarChar,250,AddMemberDetailsView.Photograph),
                                       DAL.MakeInParams("@Description",SqlDbType.VarChar,1000,AddMemberDetailsView.Description),
                                       DAL.MakeInParams("@Activate",SqlDbType.Bit,0,AddMemberDetailsView.Activate),
                                       DAL.MakeInParams("@UserID",SqlDbType.Int,0,AddMemberDetailsView.UserId)
                                    };
            try
            {
                // This overload of RunProc takes no output DataSet, so nothing from the procedure
                // is read back into the view.
                this.DAL.RunProc("sp_AddorUpdateMember", param);
                Msg.messageID = 0;
                Msg.message = "Saved";

            }
            catch (Exception ex)
            {
                // A failure gives messageID -1 with the exception text, while success gives 0 and
                // "Saved", so callers check messageID rather than catching.
                Msg.messageID = -1;
                Msg.message = ex.Message;

            }
            return Msg;
        }
        public Message DeleteRecord(ref IView DelView)
        {
            // Deleting a member through this model is not supported; every call throws.
            throw new NotSupportedException();
        }


    }
}
