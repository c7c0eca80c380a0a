/*
 * Maps named colors and sequences to string codes. The values are strings, not numbers, so callers
 * compare or pass them as text, and code 0 sorts after "1" to "9" in string order.
 */
namespace Library_BLE_Xamarin
{
    public static class ColorsController
    {
        public const string white = "1";
        public const string blue_deep = "2";
        public const string blue_lagoon = "3";
        public const string cyan = "4";
        public const string purple = "5";
        public const string magenta = "6";
        public const string pink = "7";
        public const string red = "8";
        public const string orange = "9";
        public const string green_emerald = "10";
        public const string favorite_color = "11";
        public const string fast_gradient = "16";
        public const string slow_rainbow = "17";
        public const string colors_parade = "18";
        public const string techno_rhythm = "19";
        public const string blue_variations = "20";
        public const string random_colors = "21";
        public const string random_parade = "22";
        /// <summary>
        /// american through california reuse codes 16 to 22 from fast_gradient through
        /// random_parade. A code in that range matches one name in each group, so a name cannot be
        /// recovered from the code alone.
        /// </summary>
        public const string american = "16";
        public const string sam = "17";
        public const string romance = "18";
        public const string royal = "19";
        public const string carribean = "20";
        public const string party = "21";
        public const string california = "22";
        public const string freeze_color = "26";
        /// <summary>
        /// white_warm takes code 0, which no other name in this class uses.
        /// </summary>
        public const string white_warm = "0";
    }
}
