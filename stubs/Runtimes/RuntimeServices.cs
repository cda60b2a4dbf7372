// Stands in for Boo.Lang.Runtime.RuntimeServices: the string concatenation, conversion and
// truth-test helpers that compiled UnityScript calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => string.Concat(lhs, rhs);

        public static string op_Addition(string lhs, object rhs) => string.Concat(lhs, Text(rhs));

        public static string op_Addition(object lhs, string rhs) => string.Concat(Text(lhs), rhs);

        /// <summary>Converts a number, string or bool to toType; null gives null (or 0 for a value type).</summary>
        public static object Coerce(object value, Type toType)
        {
            if (toType == null || toType == typeof(object)) return value;
            if (value == null) return toType.IsValueType ? Activator.CreateInstance(toType) : null;
            if (toType.IsInstanceOfType(value)) return value;
            if (toType == typeof(string)) return Text(value);
            if (toType.IsEnum) return Enum.ToObject(toType, Convert.ChangeType(value, Enum.GetUnderlyingType(toType), CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
        }

        public static float UnboxSingle(object value) =>
            value is float f ? f : Convert.ToSingle(value, CultureInfo.InvariantCulture);

        /// <summary>null is false, a bool is itself, a number is true when non-zero, a string when non-empty.</summary>
        public static bool ToBool(object value)
        {
            switch (value)
            {
                case null: return false;
                case bool b: return b;
                case string s: return s.Length > 0;
                case char c: return c != '\0';
                case IConvertible n: return Convert.ToDouble(n, CultureInfo.InvariantCulture) != 0;
                default: return true;
            }
        }

        private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
