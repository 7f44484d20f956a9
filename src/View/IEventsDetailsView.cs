using MVPClassLib.Views;
using System.Data;

namespace ZenroTo.View
{
    /// <summary>
    /// Event fields together with its image details. dtEvents receives the second result set of the
    /// read.
    /// </summary>
    public interface IEventsDetailsView : IView
    {
        int EventID
        {
            set;
            get;
        }

        int ImageID
        {
            set;
            get;
        }
        /// <summary>
        /// Bound on every read, whether or not an image row exists.
        /// </summary>
        DataTable dtEvents
        {
            set;
            get;
        }
        string EventTitle
        {
            set;
            get;
        }
        string Description
        {
            set;
            get;
        }
        /// <summary>
        /// Whether the image is shown; read from the image row and stored by the save.
        /// </summary>
        bool Activate
        {
            set;
            get;
        }
        string ImageName
        {
            set;
            get;
        }
    }
}
