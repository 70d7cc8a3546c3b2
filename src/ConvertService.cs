/*
 * Turns loosely typed values into decimal or bool, giving 0 or false instead of throwing.
 * ConvertToBool first accepts "true"/"false" text, then falls back to ConvertToDecimal, so any
 * nonzero number counts as true.
 */
using System;

namespace Torvoza.Core
{
    /// <summary>
    /// Converts database and grid values; null, DBNull and values that do not convert give 0 or false.
    /// </summary>
    public static class ConvertService
    {
        public static decimal ConvertToDecimal(object value)
        {
            decimal result;
            if (value is string)
            {
                // Strings are parsed here because Convert.ToDecimal would throw FormatException,
                // which the catch below does not handle.
                return decimal.TryParse((string)value, out result) ? result : 0M;
            }
            try
            {
                return Convert.ToDecimal(value);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException)
            {
                return 0M;
            }
        }

        public static bool ConvertToBool(object value)
        {
            bool result;
            if (bool.TryParse(Convert.ToString(value).Trim(), out result))
            {
                return result;
            }
            // For example, "1" gives true, while "0" or "abc" give false.
            return ConvertToDecimal(value) != 0M;
        }
    }
}
