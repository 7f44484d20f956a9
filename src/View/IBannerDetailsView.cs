/*
 * View contract for a banner keyed by BannerID and linked to a page and a product. It holds the
 * banner's image names, tooltip and active flag, plus a DataSet and a DataTable of related rows;
 * System.Data is imported for those two.
 */
using MVPClassLib.Views;
using System.Data;

namespace ZenroTo.View
{
    public interface IBannerDetailsView : IView
    {
        int BannerID
        {
            set;
            get;
        }
        int WebsitePageMasterId
        {
            set;
            get;
        }
        DataSet dsBanner
        {
            set;
            get;
        }
        DataTable dtPageMaster
        {
            set;
            get;
        }

        string BannerImage
        {
            set;
            get;
        }
        bool Activate
        {
            set;
            get;
        }
        string BannerTooltip
        {
            set;
            get;
        }

        string BackgroundImage
        {
            set;
            get;
        }

        int ProductId
        {
            set;
            get;
        }

    }
}
