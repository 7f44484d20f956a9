/*
 * Builds an AddUserModel on the given data access and registers it with the view through the
 * Presenter base Init. It then exposes public read, save and delete calls that each forward to a
 * base method.
 */
using MVPClassLib.Presenters;
using MVPClassLib.Views;
using MVPClassLib.Models;
using ZenroTo.View;
using ZenroTo.Model;
using MVPClassLib.DataAccess;
using System.Data;
using MVPClassLib.General;


namespace ZenroTo.Presenters
{
   public class AddUserPresenter : Presenter
    {
       #region Variables
       private AddUserModel _ADDM;
       private IAddUserView _ADDView;
       #endregion

       #region Constructor

       public  AddUserPresenter(IAddUserView ADDView, IDataAccess DAL, bool CanFillValues)
       {
           _ADDM = new AddUserModel(DAL);

           _ADDView = ADDView;

           Init(_ADDView, _ADDM);

           // With CanFillValues false no read happens on construction, and the view keeps whatever
           // values the caller set.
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
