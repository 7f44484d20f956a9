using System.Data;
using MVPClassLib.General;
using MVPClassLib.Views;

namespace MVPClassLib.Models
{
    /// <summary>
    /// A screen's data: reads into the view, saves from it and deletes it.
    /// </summary>
    public interface IModel
    {
        DataSet ReadValues(ref IView ReadView);
        Message Save(ref IView SaveEntity);
        Message DeleteRecord(ref IView DelView);
    }
}
