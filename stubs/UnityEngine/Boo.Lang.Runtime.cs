// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices): the three calls that this game's
// scripts, compiled from UnityScript, make.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value))
                return value;
            if (toType == typeof(string))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
        }

        /// <summary>Null, false, zero and the empty string are false; any other value is true.</summary>
        public static bool ToBool(object value)
        {
            if (value == null)
                return false;
            if (value is bool)
                return (bool)value;
            if (value is string)
                return ((string)value).Length > 0;
            if (value is IConvertible)
                return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            return true;
        }

        /// <summary>String concatenation: a number is written plainly (12f gives "12").</summary>
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);
        }
    }
}
