/*
 * View contract that ContentMasterModel reads and fills: a content record's three IDs, product
 * name, section and text.
 */
using MVPClassLib.Views;

namespace ZenroTo.View
{
    public interface IContentMasterView : IView
    {
        int ContentMasterID { get; set;}
        int PageID {get;set;}
        int ProductID
        {
            set;
            get;
        }
        string ProductName {set;get;}
        string ContentText {get;set;}
        string Section {get;set;}


    }
}
