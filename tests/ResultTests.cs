/*
 * Drives the plate-entry form end to end through the Ui helpers: importing OD values from
 * spreadsheets, fitting the standard curve from wells of the plate, and posting. Import and
 * FitCurve are shared steps that later tests chain in that order, since posting needs a fitted
 * curve and the curve needs imported ODs. Each test checks both the form's controls and the saved
 * rows, read back through Ui.Sql.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TALVANEX.Commons;
using TALVANEX.Modules;
using Xunit;

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>Import of the OD values, the standard curve from the plate, and posting.</summary>
    public class ResultTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts from an empty database.
        /// </summary>
        public ResultTests()
        {
            Ui.FreshDatabase();
        }

        internal static void Import(frmIgEdetectInfo form, string file)
        {
            // The reply and the file choice are arranged before btnExcel is clicked, since the
            // click itself raises the prompt and the file dialog.
            Ui.Answer(DialogResult.Yes);
            Ui.ChooseFile("data/" + file);
            Ui.Click(form, "btnExcel");
        }

        /// <summary>Ticks A1–A3 as standards of 1000 × OD − 10 and finishes the selection.</summary>
        internal static void FitCurve(frmIgEdetectInfo form)
        {
            Ui.Click(form, "btnGenFormula");
            for (int col = 0; col < 3; col++)
            {
                // Only row 0 (A1–A3) becomes standards, so every other well is computed from the
                // curve.
                frmIgeDetectControl well = PlateTests.Well(form, 0, col);
                well.chkIsStandardFormula.Checked = true;
                // The standards lie exactly on y = 1000x − 10. For example, an OD of 0.0501 gives
                // 40.1.
                well.txtCalValue.Text = (1000 * CvtFunc.ToDouble(well.txtODValue.Text) - 10).ToString();
            }
            Ui.Click(form, "btnFinishSelect");
        }

        [Theory]
        [InlineData("plate.xlsx")]
        [InlineData("plate.xls")]
        public void ImportRefusesTooManyRowsThenFillsEveryWell(string file)
        {
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                // Row counts are accepted only from 1 to 8, so 9 is refused with a single message
                // and nothing is imported.
                Ui.Get<TextBox>(form, "txtRow").Text = "9";
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnExcel");
                Assert.Equal("行数超出范围，行数只能位于 1-8 之间", Ui.Messages.Single());

                Ui.Get<TextBox>(form, "txtRow").Text = "8";
                Import(form, file);
                // The import saves exactly one header row.
                Assert.Equal(1L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectHdr")));
                // A1 and H12 are the first and last wells of the 8 × 12 block.
                Assert.Equal("0.0501", PlateTests.Well(form, 0, 0).txtODValue.Text);
                Assert.Equal("0.8601", PlateTests.Well(form, 7, 11).txtODValue.Text);
                for (int row = 0; row < 8; row++)
                    for (int col = 0; col < 12; col++)
                        Assert.Equal("100", PlateTests.Well(form, row, col).txtDilutionFactor.Text);
                // The curve button becomes visible only once ODs are present.
                Assert.True(Ui.Get<ToolStripButton>(form, "btnGenFormula").Visible);
            });
        }

        [Theory]
        [InlineData("gap.xlsx")]
        [InlineData("small.xls")]
        public void ImportOfAnIncompleteBlockImportsNothing(string file)
        {
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                Ui.Answer(DialogResult.Yes);
                Ui.ChooseFile("data/" + file);
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnExcel");
                // An incomplete block ends with the failure message and leaves everything
                // untouched: no OD in A1, no header row, and btnExcel still enabled so the import
                // can be retried.
                Assert.Equal("EXCEL文件的检测数据不完整，导入失败。", Ui.Messages.Last());
                Assert.True(Ui.Get<ToolStripButton>(form, "btnExcel").Enabled);
                Assert.Equal("", PlateTests.Well(form, 0, 0).txtODValue.Text);
                Assert.Equal(0L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectHdr")));
            });
        }

        [Fact]
        public void CurveFromThePlateComputesAndSavesEveryOtherWell()
        {
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                Import(form, "plate.xlsx");
                FitCurve(form);
                string formula = Ui.Get<TextBox>(form, "txtStandardFormula").Text;
                Assert.StartsWith("y=", formula);
                // The standards fit the line exactly, so r is 1.
                Assert.Equal(1, CvtFunc.ToDouble(Ui.Get<TextBox>(form, "txtParaR").Text), 6);
                // A1 is a standard and keeps its entered value of 40.1, without the dilution
                // factor applied.
                Assert.Equal("40.1", PlateTests.Well(form, 0, 0).txtCalValue.Text);
                // B1: OD 0.1501, curve 140.1, dilution 100.
                Assert.Equal(14010, CvtFunc.ToDouble(PlateTests.Well(form, 1, 0).txtCalValue.Text), 1);
                // H12 is its OD put through the formula, rounded to 4 places, then multiplied by
                // the dilution of 100.
                Assert.Equal(100 * Math.Round(DataFunctions.GetCalValueFromFormula(0.8601, formula), 4), CvtFunc.ToDouble(PlateTests.Well(form, 7, 11).txtCalValue.Text), 6);
            });
            // All 96 wells are saved once the form closes, and 3 of them are flagged as standards.
            Assert.Equal(96L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectDetail")));
            Assert.Equal(3L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectDetail where IsStandardFormula=1")));
            Assert.Equal(14010, Convert.ToDouble(Ui.Sql("select CalValue from IgEDetectDetail where Rows=1 and Cols=0")), 1);
        }

        [Fact]
        public void PostRefusesAPlateWithoutCurveOrWhoseHistoryFails()
        {
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                Import(form, "plate.xlsx");
                Ui.Answer(DialogResult.OK);
                // Posting before a curve exists is refused and the form stays open.
                Ui.Click(form, "btnPosted");
                Assert.Equal("特异性IgG4标准曲线不能为空！", Ui.Messages[1]);
                Assert.True(form.Visible);

                FitCurve(form);
                // Dropping the history table makes the history write fail. Posting must then not
                // report success, and Posted in the header stays 0.
                Ui.Sql("drop table IgETreatHistory");
                Ui.Answer(DialogResult.Yes);
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnPosted");
                Assert.NotEqual("审核成功！", Ui.Messages.Last());
                Assert.True(form.Visible);
            });
            Assert.Equal(0L, Convert.ToInt64(Ui.Sql("select Posted from IgEDetectHdr")));
        }

        [Theory]
        [InlineData(FormulaType.TotalIgG4, "TotalIgG4")]
        [InlineData(FormulaType.IgE, "IgE")]
        [InlineData(FormulaType.IgG4, "IgG4")]
        public void PostWritesResultsIntoPendingHistoryAndLocksThePlate(FormulaType type, string column)
        {
            // S1 needs a value and has 0. S2 is not flagged. S3 already holds 5.
            string insert = "insert into IgETreatHistory (SickRecID,Need{0},{0}Value) values (@p0,@p1,@p2)";
            Ui.Sql(string.Format(insert, column), "S1", 1, 0);
            Ui.Sql(string.Format(insert, column), "S2", 0, 0);
            Ui.Sql(string.Format(insert, column), "S3", 1, 5);
            PlateTests.Open(0, type, form =>
            {
                Import(form, "plate.xlsx");
                for (int col = 3; col < 6; col++)
                {
                    // Wells D1–F1 get patients S1–S3 and labels L1–L3.
                    PlateTests.Well(form, 0, col).txtSickRecID.Text = "S" + (col - 2);
                    PlateTests.Well(form, 0, col).txtDetectLabel.Text = "L" + (col - 2);
                }
                FitCurve(form);
                Ui.Answer(DialogResult.Yes);
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnPosted");
                Assert.Equal("审核成功！", Ui.Messages[Ui.Messages.Count - 1]);
                Assert.False(form.Visible);
            });
            string select = string.Format("select {0}Value from IgETreatHistory where SickRecID=@p0 and {0}ID=@p1", column);
            // Only S1 receives D1's computed value, under label L1. S2 and S3 keep their values
            // with an empty ID.
            Assert.Equal(Convert.ToDouble(Ui.Sql("select CalValue from IgEDetectDetail where Rows=0 and Cols=3")), Convert.ToDouble(Ui.Sql(select, "S1", "L1")), 6);
            Assert.Equal(0.0, Convert.ToDouble(Ui.Sql(select, "S2", "")));
            Assert.Equal(5.0, Convert.ToDouble(Ui.Sql(select, "S3", "")));
            // The curve is saved under the type's name, and the posted header points at its RecID.
            Assert.Equal(column, Ui.Sql("select FormulaType from IgEStandardFormula"));
            Assert.Equal(Convert.ToInt64(Ui.Sql("select RecID from IgEStandardFormula")), Convert.ToInt64(Ui.Sql("select StandardFormulaRecID from IgEDetectHdr where Posted=1")));
            // A posted plate, reopened with 1, has its Save button hidden.
            PlateTests.Open(1, type, form => Assert.False(Ui.Get<ToolStripButton>(form, "btnSave").Visible));
        }
    }
}
