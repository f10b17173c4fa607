using System;
using System.Collections;
using System.Drawing;
using TALVANEX.Commons;
using TALVANEX.DB;
using Xunit;

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>The helpers the jobs rest on, and the SQL Server stand-in's rewrites.</summary>
    public class RuleTests
    {
        public RuleTests()
        {
            Ui.FreshDatabase();
        }

        [Fact]
        public void LineFitGivesFormulaAndCorrelation()
        {
            string formula = "";
            double r = 0;
            ArrayList exact = new ArrayList { new PointF(0.5f, 2f), new PointF(1f, 3f), new PointF(2f, 5f) };
            Assert.True(DataFunctions.GetLineFormula(exact, ref formula, ref r));
            Assert.Equal("y=2x+1", formula);
            Assert.Equal(1, r, 9);
            Assert.Equal(7, DataFunctions.GetCalValueFromFormula(3, formula), 9);

            ArrayList scattered = new ArrayList { new PointF(1f, 1f), new PointF(2f, 1f), new PointF(3f, 3f), new PointF(4f, 2f) };
            Assert.True(DataFunctions.GetLineFormula(scattered, ref formula, ref r));
            Assert.Equal("y=0.5x+0.5", formula);
            Assert.Equal(2.5 / Math.Sqrt(5 * 2.75), r, 9);
            Assert.Equal(-0.5, DataFunctions.GetCalValueFromFormula(-2, formula), 9);
        }

        [Fact]
        public void NoLineThroughOnePointOrOneOd()
        {
            string formula = "kept";
            double r = 9;
            Assert.False(DataFunctions.GetLineFormula(new ArrayList { new PointF(1f, 2f) }, ref formula, ref r));
            ArrayList oneOd = new ArrayList();
            for (int i = 0; i < 9; i++) oneOd.Add(new PointF(2.5694f, i));
            Assert.False(DataFunctions.GetLineFormula(oneOd, ref formula, ref r));
            Assert.Equal("kept", formula);
            Assert.Equal(0, DataFunctions.GetCalValueFromFormula(1.5, ""));
        }

        [Fact]
        public void ConversionsNeverThrow()
        {
            Assert.Equal(0, CvtFunc.ToDouble(DBNull.Value));
            Assert.Equal(0, CvtFunc.ToInt("abc"));
            Assert.Equal(7, CvtFunc.ToInt("007"));
            Assert.Equal(20261214001L, CvtFunc.ToLong("20261214001"));
            Assert.Equal("", CvtFunc.ToString(null));
            Assert.True(CvtFunc.ToBoolean("True") && CvtFunc.ToBoolean("1") && CvtFunc.ToBoolean(true) && CvtFunc.ToBoolean(1L));
            Assert.False(CvtFunc.ToBoolean("") || CvtFunc.ToBoolean(DBNull.Value) || CvtFunc.ToBoolean("0") || CvtFunc.ToBoolean(false));
            Assert.Equal(1.23457, CvtFunc.ToDouble(BaseFunctions.FormatNumeric("1.234567", "n.5")));
            Assert.Equal("H", BaseFunctions.SetCharRow("8"));
        }

        [Fact]
        public void StandInRewritesIdentityGetdateAndDateLiterals()
        {
            using (DBAccess dbcon = new DBAccess(false, false))
            {
                DateTime checkDate = new DateTime(2026, 3, 4, 5, 6, 7);
                Assert.Equal(1L, Convert.ToInt64(dbcon.GetObjectValue("Insert Into IgEDetectHdr (DetectID,CheckDate) Values ('a#b','" + checkDate + "');Select @@identity")));
                Assert.Equal(2L, Convert.ToInt64(dbcon.GetObjectValue("Insert Into IgEDetectHdr (DetectID) Values ('x');Select @@identity")));
                Assert.Equal(checkDate, dbcon.GetDataFirstRow("select CheckDate from IgEDetectHdr where DetectID='a#b'")["CheckDate"]);
                dbcon.ExecuteSql("Insert Into IgEStandardFormula (StandardFormula,GenerateDate) Values ('y=1x+0',getdate())");
                Assert.InRange((DateTime)dbcon.GetValue("select GenerateDate from IgEStandardFormula"), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
                Assert.Null(dbcon.GetDataFirstRow("select * from IgEDetectHdr where DetectID='none'"));
            }
        }

        [Fact]
        public void TempTablesLiveOnTheirOwnConnection()
        {
            using (DBAccess dbcon = new DBAccess(false, false))
            using (DBAccess other = new DBAccess(false, false))
            {
                DataFunctions.DelTemporyTable(dbcon, "#tmpX");
                dbcon.ExecuteSql("Create Table #tmpX ( RecID int identity(1,1), DetectRecID int not null default 0, Name varchar(10) not null default '' )");
                Ui.Sql(dbcon, "Insert Into #tmpX (DetectRecID) Values (@p0)", 2);
                dbcon.ExecuteSql("Insert Into IgEDetectHdr (DetectID) Values ('#1')");
                dbcon.ExecuteSql("Insert Into IgEDetectHdr (DetectID) Values ('#2')");
                dbcon.ExecuteSql("Update #tmpX Set Name=B.DetectID From IgEDetectHdr B Where #tmpX.DetectRecID=B.RecID");
                Assert.Equal("#2", dbcon.GetValue("select Name from #tmpX"));
                Assert.ThrowsAny<Exception>(() => other.GetValue("select Name from #tmpX"));
                DataFunctions.DelTemporyTable(dbcon, "#tmpX");
                Assert.ThrowsAny<Exception>(() => dbcon.GetValue("select Name from #tmpX"));
            }
        }
    }
}
