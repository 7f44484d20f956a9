/*
 * Pairs an events view with an events model built on the given data access. The constructor
 * registers both with the base Presenter, and it reads values immediately when CanFillValues is
 * true. FillValues, Save and Delete_Record delegate to the base ReadValues, DBSave and DbDelete.
 */
using System.Data;
using MVPClassLib.Presenters;
using MVPClassLib.Models;
using MVPClassLib.Views;
using ZenroTo.Model;
using ZenroTo.View;


namespace ZenroTo.Presenters
{
    public class EventDetailsPresenter : Presenter
    {
        private EventsDetailsModel _EventsDetailsModel;
        private IEventsDetailsView _IEventsDetailsView;

        public EventDetailsPresenter(IEventsDetailsView IEventsDetailsView, MVPClassLib.DataAccess.IDataAccess DAL, bool CanFillValues)
        {
            _EventsDetailsModel = new EventsDetailsModel(DAL);
            _IEventsDetailsView = IEventsDetailsView;
            // The view and model must be registered before FillValues runs, since the base read
            // takes no arguments and uses them.
            base.Init(_IEventsDetailsView,_EventsDetailsModel);
            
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
