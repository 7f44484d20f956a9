/*
 * Pairs a FAQ view with a FAQ model built on the given data access, and it registers both with the
 * base Presenter. Passing true for CanFillValues reads values during construction. The public
 * methods forward to the base read, save and delete.
 */
using System.Data;
using MVPClassLib.Presenters;
using MVPClassLib.Models;
using MVPClassLib.Views;
using ZenroTo.Modules;
using ZenroTo.Views;

namespace ZenroTo.Presenters
{
   public class FAQDetailsPresenter:Presenter
{
       private FAQDetailsModule _FAQModle;
       private IFAQDetails _FAQView;

       public FAQDetailsPresenter(IFAQDetails FAQView, MVPClassLib.DataAccess.IDataAccess DAL, bool CanFillValues)
        {
            _FAQModle = new FAQDetailsModule(DAL);
            _FAQView = FAQView;
            // Init precedes FillValues because the argument-free base ReadValues acts on the pair
            // registered here.
            base.Init(_FAQView,_FAQModle);
            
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
