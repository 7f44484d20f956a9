/*
 * Pairs a content master view with a model built on the given data access, and it registers both
 * with the base Presenter. Passing true for CanFillValues loads values during construction. The
 * public methods forward to the base read, save and delete.
 */
using System.Data;
using MVPClassLib.Presenters;
using MVPClassLib.Models;
using MVPClassLib.Views;
using ZenroTo.View;
using ZenroTo.Modules;

namespace ZenroTo.Presenters
{
    public class ContentMasterPresenter : Presenter
    {
        private ContentMasterModel _CMM;
        private IContentMasterView _CMPView;

        public ContentMasterPresenter(IContentMasterView CMPView, MVPClassLib.DataAccess.IDataAccess DAL, bool CanFillValues)
        {
            _CMM = new ContentMasterModel(DAL);
            _CMPView = CMPView;
            // Registration comes first because the argument-free base ReadValues relies on this
            // view and model pair.
            base.Init(_CMPView,_CMM);
            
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
