/*
 * Loads and saves banner data for a banner view through stored procedures on the data access
 * object. ReadValues branches on WebsitePageMasterId. A negative id fills only the page list.
 * Otherwise it also copies the first banner row into the view's fields, or resets them when there
 * is none. Save sends those view fields, with the page and product ids and the logged-in user id,
 * to a save procedure, and it reports the outcome in a Message instead of throwing. DeleteRecord
 * only throws NotSupportedException.
 */
using System;
using MVPClassLib.Models;
using MVPClassLib.Views;
using MVPClassLib.DataAccess;
using System.Data;
using MVPClassLib.General;
using ZenroTo.View;

namespace ZenroTo.Model
{
    public class BannerDetailsModel : IModel
    {
          /// <summary>
          /// Supplied by the constructor; every procedure call below goes through the DAL property,
          /// so assigning it later redirects both reads and saves.
          /// </summary>
          private IDataAccess _DAL;

          public IDataAccess DAL
          {
              get { return _DAL; }
              set { _DAL = value; }
          }

          public BannerDetailsModel(MVPClassLib.DataAccess.IDataAccess Dal)
        {
            _DAL = Dal;
        }

          public DataSet ReadValues(ref IView ReadView)
          {
              #region ReadView
              // The 'as' cast gives null for a view that does not implement IBannerDetailsView,
              // and the property read on the next branch then throws NullReferenceException.
              IBannerDetailsView mBannerView = ReadView as IBannerDetailsView;

              DataSet dsT = new DataSet();
              // A negative id, for example -1, is passed as @WebsitePageMasterId, and table 0 of
              // the result becomes the page list; the banner fields are left untouched.
              if (mBannerView.WebsitePageMasterId < 0)
              {
                  IDbDataParameter[] Params = new IDbDataParameter[1];
                  Params[0] = DAL.MakeInParams("@WebsitePageMasterId", SqlDbType.Int, 0, mBannerView.WebsitePageMasterId);
                  DAL.RunProc("sp_getCategory", Params, out dsT);
                  mBannerView.dtPageMaster = dsT.Tables[0];
              }
              else
              {
                  // For an id of 0 or more, the result holds the banner in table 0 and the page
                  // list in table 1, selected by both page and product id.
                  IDbDataParameter[] Params = new IDbDataParameter[2];
                  Params[0] = DAL.MakeInParams("@PageID", SqlDbType.Int, 0, mBannerView.WebsitePageMasterId);
                  Params[1] = DAL.MakeInParams("@ProductID", SqlDbType.Int, 0, mBannerView.ProductId);
                  DAL.RunProc("sp_getBanner", Params, out dsT);
                  mBannerView.dtPageMaster = dsT.Tables[1];
                  // Only the first banner row is used; any further rows are ignored.
                  if (dsT.Tables[0].Rows.Count > 0)
                  {
                      DataRow dr = dsT.Tables[0].Rows[0];
                      mBannerView.BannerID = Util.String2Int(dr["BannerID"].ToString());
                      mBannerView.BannerImage = dr["BannerImage"].ToString();
                      mBannerView.BackgroundImage = dr["BackgroundImage"].ToString();
                      mBannerView.Activate = Util.String2Bool(dr["IsActive"].ToString());
                      mBannerView.BannerTooltip = dr["BannerToolTip"].ToString();
                  }
                  else
                  {
                      // With no banner row, BannerID -1 marks a new banner for the next save, and
                      // the fields are cleared so that earlier values do not carry over.
                      mBannerView.BannerID = -1;
                      mBannerView.BannerImage = "";
                      mBannerView.BackgroundImage = "";
                      mBannerView.Activate = false;
                      mBannerView.BannerTooltip = "";
                  }
              }
           
              
              // The same DataSet whose tables were handed to the view is returned.
              return dsT;
              #endregion
          }

          public Message Save(ref IView SaveEntity)
          {
              #region Save
              IBannerDetailsView mBannerView = (SaveEntity as IBannerDetailsView);
              Message msg = new Message();

              // BannerID goes out as ReadValues left it, which is -1 when no banner row was found;
              // the two image parameters carry sizes 250 and 150, and the others carry 0.
              IDbDataParameter[] Params = new IDbDataParameter[9];
              Params[0] = DAL.MakeInParams("@BannerID", SqlDbType.Int, 0, mBannerView.BannerID);
              Params[1] = DAL.MakeInParams("@BannerToolTip", SqlDbType.VarChar, 0, mBannerView.BannerTooltip);
              Params[2] = DAL.MakeInParams("@BannerImage", SqlDbType.VarChar, 250, mBannerView.BannerImage);
              Params[3] = DAL.MakeInParams("@BackgroundImage", SqlDbType.VarChar, 150, mBannerView.BackgroundImage);
              // The one logged-in user id is sent as both creator and editor.
              Params[4] = DAL.MakeInParams("@CreatedBy", SqlDbType.Int, 0, CurrentUser.LoggedInUserId);
              Params[5] = DAL.MakeInParams("@EditedBy", SqlDbType.Int, 0, CurrentUser.LoggedInUserId);
              Params[6] = DAL.MakeInParams("@IsActivate", SqlDbType.Bit, 0, mBannerView.Activate);
              Params[7] = DAL.MakeInParams("@WebsitePageMasterID", SqlDbType.Int, 0, mBannerView.WebsitePageMasterId);
              Params[8] = DAL.MakeInParams("@ProductID", SqlDbType.Int, 0, mBannerView.ProductId);
              try
              {
                  DAL.RunProc("sp_SaveBannerMaster", Params);
                  msg.messageID = 0;
                  msg.message = "Saved";
              }
              catch (Exception Exp)
              {
                  // Failures do not propagate, so callers must check messageID: 0 with "Saved" on
                  // success, -1 with the exception text otherwise.
                  msg.messageID = -1;
                  msg.message = Exp.Message;
              }
              return msg;
              #endregion

          }

         public   Message DeleteRecord(ref IView DelEntity)
          {
              // Every call throws.
              throw new NotSupportedException();
          } 
       
    }
}
