using System.Data;
using MVPClassLib.Models;
using MVPClassLib.Views;

namespace MVPClassLib.Presenters
{
    /// <summary>
    /// Joins a view to its model; each action leaves its outcome in the view's errorMessage.
    /// </summary>
    public abstract class Presenter
    {
        private IView _View;
        private IModel _Model;

        protected void Init(IView View, IModel Model)
        {
            _View = View;
            _Model = Model;
        }

        protected DataSet ReadValues()
        {
            _View.errorMessage = new General.Message();
            return _Model.ReadValues(ref _View);
        }

        protected void DBSave()
        {
            _View.errorMessage = _Model.Save(ref _View);
        }

        protected void DbDelete()
        {
            _View.errorMessage = _Model.DeleteRecord(ref _View);
        }
    }
}
