/*
 * Static properties keep values for the current user (exhibition, login-details id, user id, agent
 * message, email, menu and rights tables) in StateManager under fixed string keys, so every caller
 * reads and writes the same stored values. Each scalar getter checks whether its key exists and,
 * if not, saves a default before reading it back, so the first read also writes that default into
 * state. The two DataTable properties skip that step and read their key directly. Setters
 * overwrite the stored value without any check.
 */
using MVPClassLib.General;
using System.Data;

namespace ZenroTo.General
{
    /// <summary>
    /// Adds only static members to CurrentUser; each key matches its property name, except the two
    /// table keys, which start with an underscore.
    /// </summary>
    public class AlravanCurrentUser : CurrentUser
    {
        public static string ExhibitionName
        {

            get
            {
                // Saving the default before reading means GetState is only called for a key that
                // exists; e.g. a fresh state returns "" here.
                if (!StateManager.Exist("ExhibitionName"))
                {
                    StateManager.SaveState("ExhibitionName", "");
                }

                return StateManager.GetState<string>("ExhibitionName");
            }

            set
            {
                StateManager.SaveState("ExhibitionName", value);
            }
        }

        public static int ExhibitionId
        {

            get
            {
                if (!StateManager.Exist("ExhibitionId"))
                {
                    StateManager.SaveState("ExhibitionId", 0);
                }

                return StateManager.GetState<int>("ExhibitionId");
            }

            set
            {
                StateManager.SaveState("ExhibitionId", value);
            }
        }
        // Login Details Identity number associated with Current User's Login

        public static int CurrentLoginDetailsId
        {

            get
            {
                if (!StateManager.Exist("CurrentLoginDetailsId"))
                {
                    // The default is -1 rather than the 0 used by ExhibitionId and UserId, so a
                    // login-details id that was never set reads as -1.
                    StateManager.SaveState("CurrentLoginDetailsId", -1);
                }

                return StateManager.GetState<int>("CurrentLoginDetailsId");
            }

            set
            {
                StateManager.SaveState("CurrentLoginDetailsId", value);
            }
        }

        public static int UserId
        {

            get
            {
                if (!StateManager.Exist("UserId"))
                {
                    StateManager.SaveState("UserId", 0);
                }

                return StateManager.GetState<int>("UserId");
            }

            set
            {
                StateManager.SaveState("UserId", value);
            }
        }

        public static string AgentMessage
        {

            get
            {
                if (!StateManager.Exist("AgentMessage"))
                {
                    StateManager.SaveState("AgentMessage", "");
                }

                return StateManager.GetState<string>("AgentMessage");
            }

            set
            {
                StateManager.SaveState("AgentMessage", value);
            }
        }

        public static string UserEmailID
        {
            get
            {
                if (!StateManager.Exist("UserEmailID"))
                {
                    // Until a value is set, the email reads as "Guest", not as an empty string.
                    StateManager.SaveState("UserEmailID", "Guest");
                }

                return StateManager.GetState<string>("UserEmailID");
            }

            set
            {
                StateManager.SaveState("UserEmailID", value);
            }
        }

        //Menu as Data Table
        public static DataTable MenuDataTable
        {
            get
            {
                // Unlike the properties above, no default is saved first, so this returns whatever
                // was last stored under "_MenuDataTable" by the setter.
                return StateManager.GetState<DataTable>("_MenuDataTable");
            }

            set
            {
                StateManager.SaveState("_MenuDataTable", value);
            }
        }

        public static DataTable UserRightsData
        {
            get
            {
                // Also read without a default; it shares the underscore-prefixed key style of the
                // menu table.
                return StateManager.GetState<DataTable>("_UserRightsData");
            }

            set
            {
                StateManager.SaveState("_UserRightsData", value);
            }
        }
    }

}
