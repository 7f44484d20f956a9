using System;

namespace MVPClassLib.General
{
    /// <summary>
    /// Turns the text of a column or field into a value, giving the type's default where the text
    /// is empty or holds no such value.
    /// </summary>
    public static class Util
    {
        public static int String2Int(string Text)
        {
            int.TryParse(Text, out int Value);
            return Value;
        }

        /// <summary>
        /// "1" and "True" (in any case) are true; anything else is false.
        /// </summary>
        public static bool String2Bool(string Text)
        {
            return Text == "1" || (bool.TryParse(Text, out bool Value) && Value);
        }

        public static DateTime String2Date(string Text)
        {
            DateTime.TryParse(Text, out DateTime Value);
            return Value;
        }

        public static decimal String2Decimal(string Text)
        {
            decimal.TryParse(Text, out decimal Value);
            return Value;
        }
    }
}
