/*
 * View contract for a login screen: the entered user name and password, two admin-related flags
 * and a login time, with System imported for DateTime.
 */
using System;
using MVPClassLib.Views;

namespace ZenroTo.Views
{
    public interface ILoginDetailsView : IView
    {

        string UserName
        {
            set;
            get;
        }

        string strPassword
        {
            set;
            get;
        }
  
        bool isAdmin
        {
            set;
            get;
        }
        bool RequireAdmin
        {
            set;
            get;
        }

 
        DateTime dtLoginTime
        {
            set;
            get;
        }


    }
}
