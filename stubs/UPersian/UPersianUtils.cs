// Stand-in for the right-to-left text helper that RtlText calls (UPersian.Utils): own code that
// reverses each line of a text on its own and keeps the lines in order.
using System;

namespace UPersian.Utils
{
    public static class UPersianUtils
    {
        public static string RtlFix(string str)
        {
            var lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                var chars = lines[i].ToCharArray();
                Array.Reverse(chars);
                lines[i] = new string(chars);
            }
            return string.Join("\n", lines);
        }
    }
}
