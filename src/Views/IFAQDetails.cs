/*
 * View contract that FAQDetailsModule fills and saves: an FAQ's ID, question, answer and active
 * flag, in the ZenroTo.Views namespace.
 */
using MVPClassLib.Views;

namespace ZenroTo.Views
{
   public interface IFAQDetails : IView
    {
        
        int FAQID
        {
            set;
            get;
        }

        string FAQQuestion
        {
            set;
            get;
        }

        string FAQAnswer
        {
            set;
            get;
        }

        bool Activate
        {
            set;
            get;
        }
    }
}
