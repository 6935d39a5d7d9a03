// Stand-in for the right-to-left text helper that RtlText calls (UPersian.Utils): own code that
// reverses each line holding right-to-left letters on its own, leaves other lines as they are and
// keeps the lines in order.
using System;
using System.Linq;

namespace UPersian.Utils
{
    public static class UPersianUtils
    {
        public static string RtlFix(string str)
        {
            var lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (!lines[i].Any(c => c >= '\u0590' && c <= '\u08FF' || c >= '\uFB1D' && c <= '\uFEFC')) continue;
                var chars = lines[i].ToCharArray();
                Array.Reverse(chars);
                lines[i] = new string(chars);
            }
            return string.Join("\n", lines);
        }
    }
}
