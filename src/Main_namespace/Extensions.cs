/*
 * Formats a number as a byte size. It divides by 1024 until the value drops to 1 or below,
 * rounding at each step, then adds the matching unit suffix.
 */
using System;

namespace Main_namespace
{
    public static class Extensions
    {
        private static readonly String[] _byteUnits = {" B", " KB", " MB", " GB", " TB", " PB", " EB"};

        public static String ToFriendly(this int number, int decimals = 2) { return ToFriendly(((double)number), decimals); }
        public static String ToFriendly(this long number, int decimals = 2) { return ToFriendly(((double)number), decimals); }
        public static String ToFriendly(this double number, int decimals = 2)
        {
            int byteUnit = 0;
            var sign = number < 0 ? "-" : String.Empty;
            var absoluteNum = Math.Abs(number);
            var roundNum = number;
            while (absoluteNum > 1)
            {
                roundNum = absoluteNum;
                absoluteNum = Math.Round(absoluteNum / 1024, decimals);
                byteUnit++;
            }
            // Example: 1536 divides to 1.5 (KB), then to 0 (MB). Since 0 is below 1, the previous
            // value 1.5 and the KB unit are restored, giving "1.5 KB".
            if (absoluteNum < 1 && byteUnit > 0) // if between 0 and 1 go back on byteUnit
            {
                absoluteNum = roundNum;
                byteUnit--;
            }
            return sign + absoluteNum + _byteUnits[byteUnit];
        }
    }
}
