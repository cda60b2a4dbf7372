// Stands in for Boo.Lang.Runtime.RuntimeServices: the string concatenation and truth-test
// helpers that compiled UnityScript calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => string.Concat(lhs, rhs);

        public static string op_Addition(string lhs, object rhs) => string.Concat(lhs, Text(rhs));

        public static string op_Addition(object lhs, string rhs) => string.Concat(Text(lhs), rhs);

        /// <summary>Every caller passes a boxed bool.</summary>
        public static bool ToBool(object value) => (bool)value;

        private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
