/*
 * Exposes login details as static properties, each stored under its own key in StateManager's
 * process-wide dictionary; a property read before its first set returns 0, null or false.
 */
namespace MVPClassLib.General
{
    /// <summary>
    /// The logged-in user, kept in StateManager.
    /// </summary>
    public class CurrentUser
    {
        /// <summary>
        /// The getter casts the stored object, so anything but an int saved under this key throws
        /// InvalidCastException.
        /// </summary>
        public static int LoggedInUserId
        {
            get { return StateManager.GetState<int>("LoggedInUserId"); }
            set { StateManager.SaveState("LoggedInUserId", value); }
        }

        public static string UserName
        {
            get { return StateManager.GetState<string>("UserName"); }
            set { StateManager.SaveState("UserName", value); }
        }

        public static bool IsAdminUser
        {
            get { return StateManager.GetState<bool>("IsAdminUser"); }
            set { StateManager.SaveState("IsAdminUser", value); }
        }

        public static string IpAddress
        {
            get { return StateManager.GetState<string>("IpAddress"); }
            set { StateManager.SaveState("IpAddress", value); }
        }
    }
}
