namespace TALVANEX.Commons
{
    public static class BaseFunctions
    {
        /// <summary>
        /// Plate row letter: "1" gives "A", "8" gives "H".
        /// </summary>
        public static string SetCharRow(string strRow)
        {
            return ((char)('A' + CvtFunc.ToInt(strRow) - 1)).ToString();
        }

        /// <summary>
        /// The number with the decimals after the dot of the format, e.g. "N.2" gives 2, without
        /// group separators so that CvtFunc.ToDouble reads it back.
        /// </summary>
        public static string FormatNumeric(object value, string strFormat)
        {
            return CvtFunc.ToDouble(value).ToString("F" + strFormat.Substring(strFormat.IndexOf('.') + 1));
        }

        /// <summary>
        /// Text safe inside a quoted SQL literal: single quotes doubled.
        /// </summary>
        public static string SpecialCharDeal(string strText)
        {
            return strText == null ? "" : strText.Replace("'", "''");
        }
    }
}
