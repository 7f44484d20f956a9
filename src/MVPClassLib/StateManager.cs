using System.Collections.Generic;

namespace MVPClassLib.General
{
    /// <summary>
    /// The one store of named values for the process, which CurrentUser and its subclasses keep
    /// their state in.
    /// </summary>
    public static class StateManager
    {
        private static readonly Dictionary<string, object> _State = new Dictionary<string, object>();

        public static void SaveState(string Key, object Value)
        {
            _State[Key] = Value;
        }

        public static bool Exist(string Key)
        {
            return _State.ContainsKey(Key);
        }

        /// <summary>
        /// The value saved under Key, or the type's default for a key never saved.
        /// </summary>
        public static T GetState<T>(string Key)
        {
            return _State.TryGetValue(Key, out object Value) ? (T)Value : default(T);
        }
    }
}
