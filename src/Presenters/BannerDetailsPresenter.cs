/*
 * Connects an IBannerDetailsView to a BannerDetailsModel built from the given data access by
 * handing both to the base Presenter through Init, and its public methods forward to the base
 * read, save and delete operations.
 */
using System;
using MVPClassLib.Presenters;
using ZenroTo.View;
using ZenroTo.Model;
using MVPClassLib.DataAccess;
using System.Data;

namespace ZenroTo.Presenters
{
    public  class BannerDetailsPresenter : Presenter
    {
        private BannerDetailsModel _BannerDetailsModel;
        private IBannerDetailsView _IBannerDetailsView;

        public BannerDetailsPresenter(IBannerDetailsView IBannerDetailsView, IDataAccess DAL, Boolean CanFillValues)
        {
            _BannerDetailsModel = new BannerDetailsModel(DAL);
            _IBannerDetailsView = IBannerDetailsView;
            // Init runs before the optional FillValues call, so the base class already holds the
            // view and model when the read happens.
            base.Init(_IBannerDetailsView, _BannerDetailsModel);
            // When CanFillValues is false the view starts with no data loaded, and FillValues can
            // be called later.
            if (CanFillValues)
            {
                FillValues();
            }
        }

        public void FillValues()
        {
            ReadValues();
            
        }
        public void Save()
        {
            DBSave();
        }
        public void Delete_Record()
        {
            DbDelete();
        }
    }
}
