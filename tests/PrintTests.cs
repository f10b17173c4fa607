/*
 * Checks the plate reports by reading what frmPrintView's report viewer holds. Capture keeps the
 * DataTable bound to the viewer's grid and the text of its label, then closes the view. Print
 * prepares that capture and clicks the given menu item on the plate form. Each report has one row
 * per plate row (RowSeqNo A, B, …), and well (r, c) appears in fields numbered c + 1, such as ID4
 * for well A4. Every test starts from an emptied database with patient P1.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using TALVANEX.Commons;
using TALVANEX.DB;
using TALVANEX.Modules;
using TALVANEX.XH.IgE.Reports;
using Xunit;

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>The plate reports, as the report viewer shows them.</summary>
    public class PrintTests
    {
        /// <summary>
        /// These hold the last captured report data and text, which the assertions read after the
        /// plate form has closed.
        /// </summary>
        private DataTable mRows;
        private string mShown;

        public PrintTests()
        {
            Ui.FreshDatabase();
            Ui.Sql("insert into mSickPerson (SickRecID,SickName,Type) values (@p0,@p1,'IgE')", "P1", "张三");
        }

        private void Capture(frmPrintView view)
        {
            // The viewer is expected to hold exactly one grid and one label; Single throws
            // otherwise.
            ReportViewer viewer = view.Controls.OfType<ReportViewer>().Single();
            mRows = (DataTable)viewer.Controls.OfType<DataGridView>().Single().DataSource;
            mShown = viewer.Controls.OfType<Label>().Single().Text;
            view.Close();
        }

        private void Print(frmIgEdetectInfo form, string item)
        {
            Ui.Answer(DialogResult.OK);
            Ui.Within<frmPrintView>(Capture);
            Ui.Click(form, item);
        }

        [Fact]
        public void PanelShowsLabelsAndPatientsOfEachPlateRow()
        {
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                ResultTests.Import(form, "plate.xlsx");
                PlateTests.Well(form, 0, 3).txtDetectLabel.Text = "L1";
                PlateTests.Well(form, 0, 3).txtSickRecID.Text = "P1";
                ToolStripSplitButton preview = Ui.Get<ToolStripSplitButton>(form, "btnPreview");
                Ui.Click(form, "btnPreview");
                Assert.True(preview.DropDown.Visible);
                // Clicking the split button drops down the two report choices: panel and results.
                Assert.Equal(new[] { "打印面板", "打印检测结果" }, preview.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                Print(form, "打印面板ToolStripMenuItem");
            });
            Assert.Equal(8, mRows.Rows.Count);
            Assert.Equal("ABCDEFGH", string.Concat(mRows.Rows.Cast<DataRow>().Select(r => r["RowSeqNo"])));
            // The panel prints well A4's label and P1's name from mSickPerson, found by the
            // patient id typed into the well.
            Assert.Equal(new[] { "L1", "张三" }, new[] { mRows.Rows[0]["ID4"], mRows.Rows[0]["SickPersonName4"] });
            // The panel has no OD columns.
            Assert.False(mRows.Columns.Contains("OD4"));
            Assert.Contains("PageTitle: 检测详细信息", mShown);
            // After the panel is printed, the plate has 96 detail rows in the database.
            Assert.Equal(96L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectDetail")));
        }

        [Fact]
        public void ResultsShowEachWellInItsColumnWithValues()
        {
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                ResultTests.Import(form, "plate.xlsx");
                for (int row = 0; row < 2; row++)
                    for (int col = 0; col < 12; col++)
                        PlateTests.Well(form, row, col).txtDetectLabel.Text = row == 1 && col == 11 ? "" : "W" + row + col;
                Print(form, "打印检测结果ToolStripMenuItem");
            });
            Assert.Equal(8, mRows.Rows.Count);
            for (int row = 0; row < 2; row++)
                for (int col = 0; col < 11; col++)
                    Assert.Equal("W" + row + col, mRows.Rows[row]["ID" + (col + 1)]);
            // Well A4 prints OD 0.0801, a calculated value of 0 and dilution 100.
            Assert.Equal(new[] { "0.0801", "0", "100" }, new[] { "OD4", "CalValue4", "DilutionFactor4" }.Select(c => Convert.ToDouble(mRows.Rows[0][c]).ToString()));
            // Wells without a label print an empty dilution, as B12 and C1 show.
            Assert.Equal("", mRows.Rows[1]["DilutionFactor12"]);
            Assert.Equal("", mRows.Rows[2]["DilutionFactor1"]);
        }

        [Fact]
        public void SmallerPlatePrintsOneRowPerPlateRow()
        {
            PlateTests.Open(0, FormulaType.IgE, form =>
            {
                Ui.Get<TextBox>(form, "txtRow").Text = "2";
                Ui.Get<TextBox>(form, "txtCol").Text = "5";
                Ui.Answer(DialogResult.Yes);
                Ui.Click(form, "btnSetCheckPanel");
                PlateTests.Well(form, 1, 4).txtDetectLabel.Text = "B5";
                Print(form, "打印面板ToolStripMenuItem");
            });
            // A 2 × 5 plate prints only rows A and B.
            Assert.Equal("AB", string.Concat(mRows.Rows.Cast<DataRow>().Select(r => r["RowSeqNo"])));
            Assert.Equal("B5", mRows.Rows[1]["ID5"]);
            // ID6 lies past the plate's five columns, so it stays empty.
            Assert.Equal("", mRows.Rows[1]["ID6"]);
        }

        [Fact]
        public void DiagnosisReportShowsTheCallersRowsWithIsDemo()
        {
            // The temp table is created on this connection and the same connection is passed to
            // the report, because a # table exists only on the connection that made it.
            using (DBAccess dbcon = new DBAccess(false, false))
            {
                // These are twelve groups of ID, OD, CalValue, SickPersonName and DilutionFactor
                // columns, one group per plate column.
                string columns = string.Concat(Enumerable.Range(1, 12).Select(i => string.Format(", ID{0} varchar(20) not null default '', OD{0} decimal(18,6) not null default 0, CalValue{0} decimal(18,6) not null default 0, SickPersonName{0} varchar(40) not null default '', DilutionFactor{0} decimal(18,2) null", i)));
                dbcon.ExecuteSql("Create Table #tmpDetectInfo ( RowSeqNo char not null default '', DetectID char(20) not null default '', CheckName char(20) not null default '', CheckDate DateTime NULL, StandardFormula varchar(150) not null default '', ParaR decimal(18,8) default 0" + columns + " )");
                Ui.Sql(dbcon, "insert into #tmpDetectInfo (RowSeqNo,ID1,CalValue1) values (@p0,@p1,@p2)", "A", "L9", 12.5);
                frmPrintView view = null;
                Ui.Modal(() => new Report().OeDailyCashSalesPaymentReport(dbcon, new PrintInfo()), () => view = Application.OpenForms.OfType<frmPrintView>().Single());
                Capture(view);
            }
            // The report shows the single row inserted by the caller, and its IsDemo parameter is
            // True.
            Assert.Equal(new object[] { "A", "L9", "12.5" }, new[] { "RowSeqNo", "ID1", "CalValue1" }.Select(c => mRows.Rows.Cast<DataRow>().Single()[c]));
            Assert.Contains("IsDemo: True", mShown);
        }

        [Fact]
        public void MissingTemplateOrUndeclaredParameterIsReported()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add("DataTable1");
            // A template name that does not exist throws LocalProcessingException.
            Assert.Throws<LocalProcessingException>(() => new frmPrintView().OutPutReport(new PrintInfo(), "OeDailyCashSalesPaymentRpt_DataTable1", "TALVANEX.XH.IgE.Reports.None.rdlc", ds, new ReportParameter[0]));
            // A parameter, IsDemo, that the template does not declare also throws
            // LocalProcessingException.
            Assert.Throws<LocalProcessingException>(() => new frmPrintView().OutPutReport(new PrintInfo(), "OeDailyCashSalesPaymentRpt_DataTable1", "TALVANEX.XH.IgE.Reports.IgEDetectInfoRptWithAll.rdlc", ds, new[] { new ReportParameter("IsDemo", "True") }));
        }
    }
}
