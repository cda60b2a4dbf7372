// Stands in for UnityScript.Lang.UnityBuiltins: parseInt and parseFloat as UnityScript scripts call them.
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        private static readonly Regex LeadingInt = new Regex(@"^\s*[+-]?\d+");
        private static readonly Regex LeadingFloat = new Regex(@"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");

        /// <summary>The leading integer of the string ("12" gives 12, "3.5" gives 3); 0 if there is none.</summary>
        public static int parseInt(string value)
        {
            Match m = value == null ? Match.Empty : LeadingInt.Match(value);
            if (!m.Success) return 0;
            return long.TryParse(m.Value.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long n)
                ? (int)System.Math.Clamp(n, int.MinValue, int.MaxValue)
                : (m.Value.Contains('-') ? int.MinValue : int.MaxValue);
        }

        /// <summary>Truncates toward zero.</summary>
        public static int parseInt(float value) => (int)value;

        /// <summary>The leading number of the string, read with the invariant culture ("3.5" gives 3.5); 0 if there is none.</summary>
        public static float parseFloat(string value)
        {
            Match m = value == null ? Match.Empty : LeadingFloat.Match(value);
            return m.Success ? float.Parse(m.Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture) : 0f;
        }

        public static float parseFloat(int value) => value;
    }
}
