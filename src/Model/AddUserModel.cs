/*
 * Loads and saves one user account through stored procedures via an IDataAccess, moving values
 * between the database and an IAddUserView. ReadValues runs the fetch procedure for the view's
 * UserID, copies the first row into the view, password included, or blanks the view when nothing
 * is found, and returns the DataSet. Save sends the view's fields, with the logged-in user's id
 * from CurrentUser, to the add-or-update procedure and turns any exception into a Message.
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
   public class AddUserModel : IModel
    {
        private IDataAccess _DAL;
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
        public AddUserModel(IDataAccess Dal)
        {
            this._DAL = Dal;


        }
        public DataSet ReadValues(ref IView ReadView)
        {
            // The cast throws InvalidCastException if the view does not implement IAddUserView.
            IAddUserView AddUserView = (IAddUserView)ReadView;
            DataSet dsUser = new DataSet();
            IDbDataParameter[] fetchRow = { DAL.MakeInParams("@UserID", SqlDbType.Int, 0, AddUserView.UserID) };
            this.DAL.RunProc("Sp_GetUserById", fetchRow, out dsUser);

            // Only the first row of the first table is used; extra rows remain only in the
            // returned DataSet.
            if (dsUser.Tables[0].Rows.Count > 0)
            {
                AddUserView.UserID = Convert.ToInt32(dsUser.Tables[0].Rows[0]["UserID"].ToString());
                AddUserView.UserName = dsUser.Tables[0].Rows[0]["UserName"].ToString();
                AddUserView.Password = dsUser.Tables[0].Rows[0]["Password"].ToString();
                // The view's Activate property is filled from the IsActive column, not from a
                // column named Activate.
                AddUserView.Activate = Convert.ToBoolean(dsUser.Tables[0].Rows[0]["IsActive"]);
                AddUserView.FirstName = dsUser.Tables[0].Rows[0]["FirstName"].ToString();
                AddUserView.LastName = dsUser.Tables[0].Rows[0]["LastName"].ToString();
               

            }
            else
            {
                // Clearing all fields on a missing user stops the view from keeping an earlier
                // user's name or password.
                AddUserView.UserID =0;
                AddUserView.UserName = "";
                AddUserView.Password = "";
                AddUserView.Activate =false ;
                AddUserView.FirstName = "";
                AddUserView.LastName = "";

                

            }
            return dsUser;

        }
        public Message Save(ref IView SaveEntity)
        {
            IAddUserView AddUserView = (IAddUserView)SaveEntity;
            Message Msg = new Message();
            // Unlike the member model, the acting user id sent as @UID is read from
            // CurrentUser.LoggedInUserId, not from the view.
            IDbDataParameter[] param ={
                                       DAL.MakeInParams("@UserID",SqlDbType.Int,0,AddUserView.UserID),
                                       DAL.MakeInParams("@UserName",SqlDbType.VarChar,50,AddUserView.UserName),
                                       DAL.MakeInParams("@Password",SqlDbType.VarChar,250,AddUserView.Password),
                                       DAL.MakeInParams("@Activate",SqlDbType.Bit,0,AddUserView.Activate),
                                       DAL.MakeInParams("@FirstName",SqlDbType.VarChar,1000,AddUserView.FirstName),
                                       DAL.MakeInParams("@LastName",SqlDbType.VarChar,1000,AddUserView.LastName),
                                       DAL.MakeInParams("@UID",SqlDbType.Int,0,CurrentUser.LoggedInUserId)
                                     };
            try
            {
                // If the procedure throws, the catch below turns the error into a Message.
                this.DAL.RunProc("sp_AddorUpdateUser", param);
                Msg.messageID = 0;
                Msg.message = "Saved";

            }
            catch (Exception ex)
            {
                // messageID -1 with the exception text marks failure, and 0 with "Saved" marks
                // success.
                Msg.messageID = -1;
                Msg.message = ex.Message;

            }
            return Msg;
        }
        public Message DeleteRecord(ref IView DelView)
        {
            // Deleting a user through this model is not supported; every call throws.
            throw new NotSupportedException();
        }


    }
}
