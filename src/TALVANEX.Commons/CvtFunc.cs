using System;

namespace TALVANEX.Commons
{
    /// <summary>
    /// Conversions that never throw: DBNull, null, "" and text that is no number give false, 0 or "".
    /// </summary>
    public static class CvtFunc
    {
        public static string ToString(object value)
        {
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }

        public static double ToDouble(object value)
        {
            double result;
            if (value is IConvertible && !(value is string))
            {
                try { return Convert.ToDouble(value); }
                catch (InvalidCastException) { return 0; }
            }
            return double.TryParse(ToString(value), out result) ? result : 0;
        }

        public static float ToFloat(object value)
        {
            return (float)ToDouble(value);
        }

        public static long ToLong(object value)
        {
            return (long)ToDouble(value);
        }

        public static int ToInt(object value)
        {
            return (int)ToDouble(value);
        }

        /// <summary>
        /// True for a non-zero number and for the text "True"; false otherwise.
        /// </summary>
        public static bool ToBoolean(object value)
        {
            return string.Equals(ToString(value), "True", StringComparison.OrdinalIgnoreCase) || ToDouble(value) != 0;
        }
    }
}
