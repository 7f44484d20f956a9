/*
 * Reads and saves one product's details for a product view through stored procedures. ReadValues
 * fetches by ProductId and copies the first result row into the view, or resets every field to
 * zero, false or empty when nothing matches. Save sends all twelve view fields back to a save
 * procedure, and it wraps success or the exception message in a Message. Some columns are read
 * under names that differ from the parameters they are saved under. DeleteRecord only throws
 * NotSupportedException.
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
    public class ProductDetailsModel:IModel
    {
          private IDataAccess _DAL;

          public IDataAccess DAL
          {
              get { return _DAL; }
              set { _DAL = value; }
          }

          public ProductDetailsModel(MVPClassLib.DataAccess.IDataAccess Dal)
        {
            _DAL = Dal;
        }

        public DataSet ReadValues(ref IView ReadView)
        {
            #region ReadView
            // A view that is not an IProductDetailsView becomes null here, and the next property
            // access throws NullReferenceException.
            IProductDetailsView mProductView = ReadView as IProductDetailsView;

            DataSet dsT = new DataSet();
            IDbDataParameter[] Params = new IDbDataParameter[1];
            Params[0] = DAL.MakeInParams("@ProductID", SqlDbType.Int, 0, mProductView.ProductId);

            DAL.RunProc("sp_readProducts", Params, out dsT);
            // Only the first row of table 0 is read; any later rows are ignored.
            if(dsT.Tables[0].Rows.Count > 0)
            {
               DataRow dr = dsT.Tables[0].Rows[0];
               // ProductId is overwritten with the value stored in the row, not kept from the
               // request.
               mProductView.ProductId = Util.String2Int(dr["ProductId"].ToString());
               mProductView.ParentId = Util.String2Int(dr["ParentId"].ToString());
               mProductView.HasSize = Util.String2Bool(dr["HasSizes"].ToString());
               mProductView.HasChild = Util.String2Bool(dr["HasChild"].ToString());
               mProductView.Product = dr["Product"].ToString();
               mProductView.Description = dr["ProductDescription"].ToString();
               mProductView.ProductCode = dr["ProductCode"].ToString();
               // The main image comes from the UsedForImage column but is saved as @ProductImage;
               // likewise, Uses comes from UsedForText and Features from Feature.
               mProductView.productMainImage = dr["UsedForImage"].ToString();
               mProductView.IsFastMovers = Util.String2Bool(dr["IsFastMoversOnHome"].ToString());
               mProductView.Uses = dr["UsedForText"].ToString();
               mProductView.Features = dr["Feature"].ToString();
               mProductView.OptionalFeatures = dr["OptionalFeatures"].ToString();
            }
            else
            {
                // With no matching row the view is blanked, and ProductId becomes 0 even if a
                // different id was requested.
                mProductView.ProductId = 0;
                mProductView.ParentId = 0;
                mProductView.HasSize = false;
                mProductView.HasChild = false;
                mProductView.Product = "";
                mProductView.Description = "";
                mProductView.ProductCode = "";
                mProductView.productMainImage = "";
                mProductView.IsFastMovers = false;
                mProductView.Uses = "";
                mProductView.Features = "";
                mProductView.OptionalFeatures = "";
            }
            return dsT;
            #endregion
        }

          public Message Save(ref IView SaveEntity)
          {
              #region Save
              IProductDetailsView mProductView = (SaveEntity as IProductDetailsView);
              Message msg = new Message();

              // Every parameter has size 0; Features and OptionalFeatures are sent as Text, while
              // the other strings are sent as VarChar.
              IDbDataParameter[] Params = new IDbDataParameter[12];
              Params[0] = DAL.MakeInParams("@ProductId", SqlDbType.Int, 0, mProductView.ProductId);
              Params[1] = DAL.MakeInParams("@ParentId", SqlDbType.Int, 0, mProductView.ParentId);
              Params[2] = DAL.MakeInParams("@Product", SqlDbType.VarChar, 0, mProductView.Product);
              Params[3] = DAL.MakeInParams("@HasChild", SqlDbType.Bit, 0, mProductView.HasChild);
              Params[4] = DAL.MakeInParams("@ProductCode", SqlDbType.VarChar, 0, mProductView.ProductCode);
              Params[5] = DAL.MakeInParams("@HasSizes", SqlDbType.Bit, 0, mProductView.HasSize);
              Params[6] = DAL.MakeInParams("@ProductDescription", SqlDbType.VarChar , 0, mProductView.Description);
              Params[7] = DAL.MakeInParams("@ProductImage", SqlDbType.VarChar, 0, mProductView.productMainImage);
              Params[8] = DAL.MakeInParams("@IsFastMovers", SqlDbType.Bit, 0, mProductView.IsFastMovers);
              Params[9] = DAL.MakeInParams("@Uses", SqlDbType.VarChar, 0, mProductView.Uses);
              Params[10] = DAL.MakeInParams("@Features", SqlDbType.Text, 0, mProductView.Features);
              Params[11] = DAL.MakeInParams("@OptionalFeatures", SqlDbType.Text, 0, mProductView.OptionalFeatures);
              try
              {
                  DAL.RunProc("sp_saveProducts", Params);
                  msg.messageID = 0;
                  msg.message = "Saved";
              }
              catch (Exception Exp)
              {
                  // Errors are returned rather than thrown: messageID -1 carries the exception
                  // text, and 0 means saved.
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
