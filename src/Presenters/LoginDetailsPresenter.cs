/*
 * Pairs a login view with LoginDetailsModel and registers both with the base Presenter. When
 * CanFillValues is true, construction runs the login check at once. FillValues, Save and
 * Delete_Record forward to the base read, save and delete.
 */
using MVPClassLib.Presenters;
using MVPClassLib.Models;
using System.Data;
using ZenroTo.Models;
using MVPClassLib.DataAccess;
using ZenroTo.Views;
using MVPClassLib.Views;


namespace ZenroTo.Presenters
{
   public class LoginDetailsPresenter:Presenter
    {
       private LoginDetailsModel _LDM;
       private ILoginDetailsView _LDView;

       public LoginDetailsPresenter(ILoginDetailsView LDView, MVPClassLib.DataAccess.IDataAccess DAL, bool CanFillValues)
        {
            _LDM = new LoginDetailsModel(DAL);
            _LDView = LDView;
            // Registration must come first, since the base ReadValues takes no arguments and acts
            // on this view and model.
            base.Init(_LDView,_LDM);
            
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
