/*
 * Checks a login against the database and records the resulting session. ReadValues sends the user
 * name, password and admin requirement to a procedure. On a returned row it fills the static
 * CurrentUser state and the view's login time. Otherwise it puts a failure message on the view.
 * Save then logs the session using that CurrentUser state, so it is meaningful only after a
 * successful read.
 */
using System;
using System.Data;
using ZenroTo.Views;
using MVPClassLib.DataAccess;
using ZenroTo.General;
using MVPClassLib.General;
using MVPClassLib.Models;
using MVPClassLib.Views;

namespace ZenroTo.Models
{
  public class LoginDetailsModel:IModel
    {
       
          private IDataAccess _DAL;

          public IDataAccess DAL
          {
              get { return _DAL; }
              set { _DAL = value; }
          }   

          public LoginDetailsModel(MVPClassLib.DataAccess.IDataAccess Dal)
        {
            _DAL = Dal;
        }

        public DataSet ReadValues(ref IView ReadView)
        {
            #region ReadView
            ILoginDetailsView mLD = ReadView as ILoginDetailsView;

            DataSet dsT = new DataSet();
            IDbDataParameter[] Params = new IDbDataParameter[3];
            Params[0] = DAL.MakeInParams("@LoginID", SqlDbType.VarChar, 0, mLD.UserName);
            Params[1] = DAL.MakeInParams("@Password", SqlDbType.VarChar, 0, mLD.strPassword);
            // RequireAdmin is passed to the procedure, which decides whether the credentials
            // match.
            Params[2] = DAL.MakeInParams("@RequireAdmin", SqlDbType.Bit, 0, mLD.RequireAdmin);

            DAL.RunProc("sp_ReadLoginDetails", Params, out dsT);
            if (dsT.Tables[0].Rows.Count > 0)
            {
                CommonFunctions cf = new CommonFunctions(DAL);
                // The whole row is handed to CommonFunctions before the static CurrentUser values
                // are set below.
                cf.SetLoginDetails(dsT.Tables[0].Rows[0]);
                DataRow dr = dsT.Tables[0].Rows[0];
                // Columns are read by position with direct casts: 0 as int id, 1 as string name, 2
                // as bool admin flag and 3 as DateTime login time; a DBNull or a different type
                // throws InvalidCastException.
                CurrentUser.LoggedInUserId = (int)dr[0];
                CurrentUser.UserName = (string)dr[1];
                CurrentUser.IsAdminUser = (bool )dr[2];
                mLD.dtLoginTime = (DateTime )dr[3];
                // Only non-admin users get AlravanCurrentUser.UserId set.
                if (!CurrentUser.IsAdminUser)
                {
                    AlravanCurrentUser.UserId = CurrentUser.LoggedInUserId;
                }
            }
            else
            {
                // A failed login raises no exception; callers must check errorMessage.messageID
                // for -1.
                ReadView.errorMessage.messageID = -1;
                ReadView.errorMessage.message = "Login Failed";
            }
            return dsT;
            #endregion
        }

          public Message Save(ref IView SaveEntity)
          {
              #region Save
              ILoginDetailsView mLD = (SaveEntity as ILoginDetailsView);
              Message msg = new Message();

              // The parameters come from static state set by a successful ReadValues and from
              // AlravanCurrentUser.CurrentLoginDetailsId, not from the view itself.
              IDbDataParameter[] Params = new IDbDataParameter[4];
              Params[0] = DAL.MakeInParams("@LoginID", SqlDbType.Int, 0, AlravanCurrentUser.CurrentLoginDetailsId);
              Params[1] = DAL.MakeInParams("@UserID", SqlDbType.Int, 0, CurrentUser.LoggedInUserId);
              Params[2] = DAL.MakeInParams("@IPAddress", SqlDbType.VarChar, 0, CurrentUser.IpAddress);
              // The output parameter is only declared here; the procedure is left to assign it.
              Params[3] = DAL.MakeOutParams("@CurrentLoginId", SqlDbType.Int, 0);
              try
              {
                  DAL.RunProc("sp_SaveLoginDetails", Params);
                  msg.messageID = 0;
                  msg.message = "Saved";
              }
              catch (Exception Exp)
              {
                  // Errors come back as messageID -1 with the exception text; success gives 0.
                  msg.messageID = -1;
                  msg.message = Exp.Message;
              }
              return msg;
              #endregion

          }

         public   Message DeleteRecord(ref IView DelView)
          {
              // Every call throws.
              throw new NotSupportedException();
          }
      

    }
}
