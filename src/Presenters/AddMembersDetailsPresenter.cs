/*
 * Pairs an add-member view with a model built on the given data access. The constructor registers
 * both with the base Presenter, and it loads values at once when CanFillValues is true.
 * FillValues, Save and Delete_Record forward to the base read, save and delete.
 */
using System.Data;
using MVPClassLib.Presenters;
using MVPClassLib.Models;
using MVPClassLib.Views;
using ZenroTo.Model;
using ZenroTo.View;


namespace ZenroTo.Presenters
{
    public class AddMembersDetailsPresenter : Presenter
    {
        private AddMembersDetailsModel _ADDM;
        private IAddMemberDetailsView _ADDView;

        public AddMembersDetailsPresenter(IAddMemberDetailsView ADDView, MVPClassLib.DataAccess.IDataAccess DAL, bool CanFillValues)
        {
            _ADDM = new AddMembersDetailsModel(DAL);
            _ADDView = ADDView;
            // Init has to run before FillValues, because the base ReadValues takes no arguments
            // and so works on the view and model registered here.
            base.Init(_ADDView,_ADDM);
            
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
