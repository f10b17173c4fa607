using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TALVANEX.DB;

namespace TALVANEX.Commons
{
    public static class DataFunctions
    {
        /// <summary>
        /// The first value of the field as text, "" when there is none.
        /// </summary>
        public static string GetFieldValue(string strTable, string strField, string strWhere)
        {
            using (DBAccess dbcon = new DBAccess(false, false))
            {
                return CvtFunc.ToString(dbcon.GetValue("select " + strField + " from " + strTable + " where " + strWhere));
            }
        }

        /// <summary>
        /// Drops the temp table on that connection if it exists.
        /// </summary>
        public static void DelTemporyTable(DBAccess dbcon, string strTableName)
        {
            dbcon.ExecuteSql("drop table if exists " + strTableName);
        }

        /// <summary>
        /// Least-squares line y = a x + b through the points (x = OD, y = concentration), as the
        /// text "y=ax+b", with r the correlation coefficient. False when no line can be fitted:
        /// fewer than two points, or all at one OD.
        /// </summary>
        public static bool GetLineFormula(ArrayList arrPoint, ref string strFormula, ref double dblR)
        {
            int n = arrPoint.Count;
            // Compared directly: the sums below leave a rounding residue when every OD is the same.
            if (n < 2 || arrPoint.Cast<PointF>().All(p => p.X == ((PointF)arrPoint[0]).X)) return false;
            double sumX = 0, sumY = 0, sumXX = 0, sumYY = 0, sumXY = 0;
            foreach (PointF point in arrPoint)
            {
                sumX += point.X;
                sumY += point.Y;
                sumXX += (double)point.X * point.X;
                sumYY += (double)point.Y * point.Y;
                sumXY += (double)point.X * point.Y;
            }
            double sxx = sumXX - sumX * sumX / n;
            double syy = sumYY - sumY * sumY / n;
            double sxy = sumXY - sumX * sumY / n;
            double a = sxy / sxx;
            double b = (sumY - a * sumX) / n;
            strFormula = "y=" + a.ToString("0.######", CultureInfo.InvariantCulture) + "x" + (b < 0 ? "-" : "+") + Math.Abs(b).ToString("0.######", CultureInfo.InvariantCulture);
            dblR = syy <= 0 ? 0 : sxy / Math.Sqrt(sxx * syy);
            return true;
        }

        /// <summary>
        /// y of the formula text "y=ax+b" at x = OD; 0 when there is no formula yet.
        /// </summary>
        public static double GetCalValueFromFormula(double dblOD, string strFormula)
        {
            Match m = Regex.Match(strFormula ?? "", @"^y=(-?[\d.]+)x([+-][\d.]+)$");
            if (!m.Success) return 0;
            return double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * dblOD + double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
        }
    }
}
