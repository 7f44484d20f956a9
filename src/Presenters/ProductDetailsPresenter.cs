/*
 * Pairs an IProductDetailsView with a new ProductDetailsModel built on the supplied data access
 * and registers both through the Presenter base Init. It then offers public read, save and delete
 * calls that each forward to a base method.
 */
using MVPClassLib.Presenters;
using MVPClassLib.Views;
using MVPClassLib.Models;
using ZenroTo.View;
using MVPClassLib.DataAccess;
using ZenroTo.Model;
using System.Data;
using MVPClassLib.General;

namespace ZenroTo.Presenters
{
    public class ProductDetailsPresenter : Presenter
    {
        #region Variables
        private ProductDetailsModel _ProductDetailsModel;
        private IProductDetailsView _IProductDetailsView;
        #endregion

        #region Constructor
        public ProductDetailsPresenter(IProductDetailsView IProductDetailsView, IDataAccess DAL, bool CanFillValues)
        {
            _ProductDetailsModel = new ProductDetailsModel(DAL);
            _IProductDetailsView = IProductDetailsView;
            // Init runs before the optional FillValues below, so the view and model are registered
            // before any read on construction.
            Init(_IProductDetailsView, _ProductDetailsModel);
            // False skips the read, leaving the view's values as the caller set them.
            if (CanFillValues)
            {
                FillValues();
            }
        }
        #endregion
        /// <summary>
        /// Function to Bind Values
        /// </summary>
        public void FillValues()
        {
            ReadValues();
        }
        /// <summary>
        /// Function to Save
        /// </summary>
        public void Save()
        {
            DBSave();
        }

        /// <summary>
        /// Function to Delete
        /// </summary>
        public void Delete_Record()
        {
            DbDelete();
        }
    }
}
