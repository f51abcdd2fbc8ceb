// Stand-in for the UnityScript runtime (Boo.Lang, served by no registry here): the three members of
// RuntimeServices that the game's scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>Joins a string and a value.</summary>
        public static string op_Addition(object left, object right) => string.Concat(left, right);

        /// <summary>Compares boxed values by value, numbers across types.</summary>
        public static bool EqualityOperator(object left, object right)
        {
            if (left is IConvertible && right is IConvertible && !(left is string) && !(right is string))
                return Convert.ToDouble(left) == Convert.ToDouble(right);
            return Equals(left, right);
        }

        /// <summary>Turns a boxed number, such as the float of Mathf.Round, into an int.</summary>
        public static int UnboxInt32(object value) => Convert.ToInt32(value);
    }
}
