// Stand-in for Microsoft Excel's automation (Microsoft.Office.Interop.Excel), which needs Excel on
// Windows. Only the members the module calls: it reads the real .xlsx or .xls file through the
// package ExcelDataReader. Cells are 1-based; Value2 is a double for a number, text for text and
// null for an empty cell.
using System;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Nothing runs to be quit: each workbook was read whole and its file closed on Open.</summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public _Workbook Open(string filename)
        {
            return new _Workbook(filename);
        }
    }

    public class _Workbook
    {
        public _Workbook(string filename)
        {
            List<Worksheet> sheets = new List<Worksheet>();
            using (FileStream stream = File.OpenRead(filename))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    sheets.Add(new Worksheet(rows));
                } while (reader.NextResult());
            }
            Sheets = new Sheets(sheets);
        }

        public Sheets Sheets { get; private set; }

        public void Close(object SaveChanges)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> mSheets;

        internal Sheets(List<Worksheet> sheets)
        {
            mSheets = sheets;
        }

        public Worksheet this[int index]
        {
            get { return mSheets[index - 1]; }
        }
    }

    public class Worksheet
    {
        internal Worksheet(List<object[]> rows)
        {
            Cells = new Range(rows, null);
        }

        public Range Cells { get; private set; }
    }

    public class Range
    {
        private readonly List<object[]> mRows;

        internal Range(List<object[]> rows, object value)
        {
            mRows = rows;
            Value2 = value;
        }

        public object Value2 { get; private set; }

        public Range this[int row, int column]
        {
            get
            {
                object value = row <= mRows.Count && column <= mRows[row - 1].Length ? mRows[row - 1][column - 1] : null;
                if (value is DateTime) value = ((DateTime)value).ToOADate();
                return new Range(mRows, value is DBNull ? null : value);
            }
        }
    }
}
