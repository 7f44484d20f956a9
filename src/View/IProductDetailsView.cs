/*
 * View contract for a product keyed by ProductId with a ParentId. It holds the product's name,
 * code, main image and descriptive texts, several yes/no flags, and two DataTables of related
 * rows. Every member has both a getter and a setter, so a model can fill the view and read it
 * back.
 */
using MVPClassLib.Views;
using System.Data;

namespace ZenroTo.View
{
   public interface IProductDetailsView:IView
    {
        int ProductId
        {
            set;
            get;
        }
        int ParentId
        {
            set;
            get;
        }
        DataTable dtProducts
        {
            set;
            get;
        }

        DataTable dtProductFeatureMaster
        {
            set;
            get;
        }

        bool HasSize
        {
            set;
            get;
        }
        bool HasChild
        {
            set;
            get;
        }
        string Product
        {
            set;
            get;
        }
        string Description
        {
            set;
            get;
        }
        string ProductCode
        {
            set;
            get;
        }
        string productMainImage
        {
            set;
            get;
        }
        bool IsFastMovers
        {
            set;
            get;
        }
        string Uses
        {
            set;
            get;
        }
        string Features
        {
            set;
            get;
        }
        string OptionalFeatures
        {
            set;
            get;
        }
    }
}
