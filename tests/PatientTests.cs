/*
 * Checks the dialog that assigns patients, labels and dilution factors to a plate's wells, and the
 * choice of a stored curve for the plate. Each test starts from an emptied database holding three
 * patients, and builds plates either directly with SQL or through the PlateTests and ResultTests
 * helpers. The tests then assert on dialog grid cells, on the plate form's well controls, and on
 * the rows left in IgEDetectDetail, IgEDetectHdr and IgEStandardFormula. The Dialog helpers write
 * a one-row plate and open frmIgESetDetectLabel on it, returning the plate's RecID so that a test
 * can reopen the same plate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TALVANEX.Commons;
using TALVANEX.Modules;
using Xunit;

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>Patients, labels and dilutions (frmIgESetDetectLabel), and a curve chosen from the list.</summary>
    public class PatientTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with exactly these
        /// patients. P3 is the only IgG4 patient, and the patient lookups below list only P1 and
        /// P2.
        /// </summary>
        public PatientTests()
        {
            Ui.FreshDatabase();
            string person = "insert into mSickPerson (SickRecID,SickName,Type) values (@p0,@p1,@p2)";
            Ui.Sql(person, "P1", "张三", "IgE");
            Ui.Sql(person, "P2", "李四", "IgE");
            Ui.Sql(person, "P3", "王五", "IgG4");
        }

        private static DataGridView Grid(frmIgESetDetectLabel dialog)
        {
            return Ui.Get<DataGridView>(dialog, "dgvSet");
        }

        private static string Cell(frmIgESetDetectLabel dialog, int row, string column)
        {
            // CvtFunc.ToString turns the cell's value into text, so an unset cell compares as "".
            return CvtFunc.ToString(Grid(dialog).Rows[row].Cells[column].Value);
        }

        /// <summary>A saved plate of the type with the given number of wells, and the dialog on it.</summary>
        private static long Dialog(FormulaType type, int wells, Action<frmIgESetDetectLabel> inside)
        {
            // The trailing select @@identity yields the new header's RecID. The plate has one row
            // and as many columns as wells.
            long recId = Convert.ToInt64(Ui.Sql("insert into IgEDetectHdr (DetectID,FormulaType,Rows,Cols) values ('D1',@p0,1,@p1); select @@identity", type.ToString(), wells));
            // Every well sits in row 0 with dilution 100 and no patient, so the prefill checks
            // start from empty wells.
            for (int col = 0; col < wells; col++)
                Ui.Sql("insert into IgEDetectDetail (HdrRecID,Rows,Cols,DilutionFactor) values (@p0,0,@p1,100)", recId, col);
            Dialog(recId, type, inside);
            return recId;
        }

        private static void Dialog(long recId, FormulaType type, Action<frmIgESetDetectLabel> inside)
        {
            // mFormulaType is set before the dialog is shown.
            frmIgESetDetectLabel dialog = new frmIgESetDetectLabel(recId.ToString()) { mFormulaType = type };
            Ui.Modal(() => dialog.ShowDialog(), () => inside(dialog));
        }

        [Fact]
        public void PatientsLabelsAndDilutionsAreSavedAndRecomputedOnThePlate()
        {
            // One pending TotalIgG4 record for P1 is what fills the first well (A1) when the
            // dialog opens.
            Ui.Sql("insert into IgETreatHistory (SickRecID,NeedTotalIgG4) values (@p0,1)", "P1");
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                ResultTests.Import(form, "plate.xlsx");
                ResultTests.FitCurve(form);
                Ui.Within<frmIgESetDetectLabel>(dialog =>
                {
                    // The imported plate has 8 × 12 wells, giving one grid row per well in
                    // row-major order, so grid row 3 is well A4.
                    Assert.Equal(96, Grid(dialog).Rows.Count);
                    Assert.Equal(new[] { "A", "1", "", "100.00", "P1", "张三" }, new[] { "colCharRow", "colCols", "colLabelID", "colDilutionFactor", "colSickRecID", "colSickName" }.Select(c => Cell(dialog, 0, c)));
                    // Only one record is pending, so every well after the first stays without a
                    // patient.
                    Assert.Equal("", Cell(dialog, 3, "colSickRecID"));
                    Ui.LookUp("P2");
                    Ui.ClickCell(Grid(dialog), "colSickName", 3);
                    // The lookup lists the two IgE patients, each row shown as its number, id and
                    // name.
                    Assert.Equal(new[] { "1|P1|张三|", "2|P2|李四|" }, Ui.LookUpRows);
                    Grid(dialog).Rows[3].Cells["colLabelID"].Value = "L-4";
                    Grid(dialog).Rows[3].Cells["colDilutionFactor"].Value = "50";
                    Ui.Click(dialog, "btnSave");
                    // Saving closes the dialog.
                    Assert.False(dialog.Visible);
                });
                Ui.Click(form, "btnSelPerson");
                frmIgeDetectControl well = PlateTests.Well(form, 0, 3);
                // The values chosen in the dialog reach well A4 on the plate form.
                Assert.Equal(new[] { "L-4", "P2", "50" }, new[] { well.txtDetectLabel.Text, well.txtSickRecID.Text, well.txtDilutionFactor.Text });
                string formula = Ui.Get<TextBox>(form, "txtStandardFormula").Text;
                // The well's calculated value is recomputed with the new dilution. The
                // concentration for OD 0.0801 from the fitted curve is rounded to 4 places first,
                // then multiplied by 50.
                Assert.Equal(50 * Math.Round(DataFunctions.GetCalValueFromFormula(0.0801, formula), 4), CvtFunc.ToDouble(well.txtCalValue.Text), 6);

                Ui.Within<frmIgESetDetectLabel>(dialog =>
                {
                    // Reopening the dialog shows the stored values, with the dilution formatted to
                    // two decimals ("50.00").
                    Assert.Equal(new[] { "P1", "L-4", "P2", "50.00" }, new[] { Cell(dialog, 0, "colSickRecID"), Cell(dialog, 3, "colLabelID"), Cell(dialog, 3, "colSickRecID"), Cell(dialog, 3, "colDilutionFactor") });
                    // On a plate that is not posted, the patient name column stays editable.
                    Assert.False(Grid(dialog).Columns["colSickName"].ReadOnly);
                    dialog.Close();
                });
                Ui.Click(form, "btnSelPerson");
            });
            // P2 is stored for well A4, although the plate form's own btnSave is never clicked in
            // this test.
            Assert.Equal("P2", Ui.Sql("select SickPersonID from IgEDetectDetail where Rows=0 and Cols=3"));
        }

        [Fact]
        public void PostedPlateLocksTheDialogsColumnsAndSavesNoWell()
        {
            long recId = PlateTests.SavedPlate(FormulaType.TotalIgG4);
            Ui.Sql("update IgEDetectHdr set Posted=1 where RecID=@p0", recId);
            Ui.Sql("insert into IgETreatHistory (SickRecID,NeedTotalIgG4) values (@p0,1)", "P1");
            PlateTests.Open(recId, FormulaType.TotalIgG4, form =>
            {
                Ui.Within<frmIgESetDetectLabel>(dialog =>
                {
                    // All four editable columns are read-only once Posted is 1.
                    Assert.True(new[] { "colSickName", "colSickRecID", "colLabelID", "colDilutionFactor" }.All(c => Grid(dialog).Columns[c].ReadOnly));
                    Ui.LookUp("P2");
                    Ui.ClickCell(Grid(dialog), "colSickName", 3);
                    // Clicking a name cell on a posted plate produces no lookup rows.
                    Assert.Empty(Ui.LookUpRows);
                    Ui.Click(dialog, "btnSave");
                    Assert.False(dialog.Visible);
                });
                Ui.Click(form, "btnSelPerson");
            });
            // No well gains a patient, neither from P1's pending record nor from the dialog's
            // save.
            Assert.Equal(0L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectDetail where SickPersonID!=''")));
        }

        [Theory]
        [InlineData(FormulaType.TotalIgG4, "TotalIgG4")]
        [InlineData(FormulaType.IgE, "IgE")]
        [InlineData(FormulaType.IgG4, "IgG4")]
        public void PendingRecordsOfThePlatesTypeFillTheWellsInOrder(FormulaType type, string column)
        {
            // The format string yields column names such as NeedIgE and IgEID. A record counts as
            // pending only when its ID column is empty.
            string insert = "insert into IgETreatHistory (SickRecID,Need{0},{0}ID) values (@p0,@p1,@p2)";
            // P3's records for the other two types must not reach a plate of this type.
            foreach (string other in new[] { "TotalIgG4", "IgE", "IgG4" }.Where(c => c != column))
                Ui.Sql(string.Format(insert, other), "P3", 1, "");
            // P2's first record already has an ID ("done"), so it is not pending.
            Ui.Sql(string.Format(insert, column), "P2", 1, "done");
            Ui.Sql(string.Format(insert, column), "P2", 1, "");
            Ui.Sql(string.Format(insert, column), "P1", 1, "");
            Ui.Sql(string.Format(insert, column), "P3", 1, "");
            // With two wells and pending records for P2, P1 and P3 in that order, the wells take
            // P2 and P1, and P3 is left over.
            Dialog(type, 2, dialog =>
            {
                Assert.Equal(new[] { "P2", "P1" }, new[] { Cell(dialog, 0, "colSickRecID"), Cell(dialog, 1, "colSickRecID") });
                Assert.Equal("张三", Cell(dialog, 1, "colSickName"));
            });
        }

        [Fact]
        public void NoPrefillOnceAWellHasAPatient()
        {
            // On a fresh two-well IgE plate, the first dialog prefills P1 into well A1. That
            // prefill is never saved.
            Ui.Sql("insert into IgETreatHistory (SickRecID,NeedIgE) values (@p0,1)", "P1");
            long recId = Dialog(FormulaType.IgE, 2, dialog => Assert.Equal("P1", Cell(dialog, 0, "colSickRecID")));
            // Storing P2 directly in the second well makes the plate count as already assigned.
            Ui.Sql("update IgEDetectDetail set SickPersonID=@p0 where Cols=1", "P2");
            Dialog(recId, FormulaType.IgE, dialog =>
            {
                // On reopening, P1's pending record is no longer filled in, and the first well
                // remains empty.
                Assert.Equal("", Cell(dialog, 0, "colSickRecID"));
                Assert.Equal("P2", Cell(dialog, 1, "colSickRecID"));
            });
        }

        [Fact]
        public void CancelledLookupLeavesTheRow()
        {
            Dialog(FormulaType.IgE, 1, dialog =>
            {
                Ui.LookUp(null);
                Ui.ClickCell(Grid(dialog), "colSickName", 0);
                // Both IgE patients are listed, but no choice is made, so the row keeps its empty
                // patient and the dialog stays open.
                Assert.Equal(2, Ui.LookUpRows.Count);
                Assert.Equal("", Cell(dialog, 0, "colSickRecID"));
                Assert.True(dialog.Visible);
            });
        }

        [Fact]
        public void CurveFromTheListAppliesTheStoredCurveWithoutCopyingIt()
        {
            string curve = "insert into IgEStandardFormula (StandardFormula,FormulaType,ParaR) values (@p0,@p1,@p2)";
            // The two curves get RecIDs 1 and 2. Only the second one matches the plate's TotalIgG4
            // type.
            Ui.Sql(curve, "y=2x+1", "IgE", 0.5);
            Ui.Sql(curve, "y=1000x-10", "TotalIgG4", 0.99);
            PlateTests.Open(0, FormulaType.TotalIgG4, form =>
            {
                ResultTests.Import(form, "plate.xlsx");
                ResultTests.FitCurve(form);
                Ui.LookUp("y=1000x-10");
                Ui.Click(form, "btnSelectFormulaFromDB");
                // The list offers only the TotalIgG4 curve, and the test selects it.
                Assert.Equal(new[] { "2|y=1000x-10|0.99||" }, Ui.LookUpRows);
                Assert.Equal(new[] { "y=1000x-10", "0.99", "2" }, new[] { "txtStandardFormula", "txtParaR", "txtStandardFormulaRecID" }.Select(t => Ui.Get<TextBox>(form, t).Text));
                Assert.False(PlateTests.Well(form, 0, 0).chkIsStandardFormula.Checked);
                // The plate takes the chosen curve's formula, R value and RecID 2. Well A1 is not
                // marked as a standard well, and its value under this curve is 4010.
                Assert.Equal(4010, CvtFunc.ToDouble(PlateTests.Well(form, 0, 0).txtCalValue.Text), 6);

                Ui.Answer(DialogResult.No);
                Ui.Click(form, "btnSelectFormulaFromDB");
                // Since a curve is already set, a second choice first asks whether to replace it,
                // and the answer No keeps the current curve.
                Assert.Equal("曲线方程已经存在，您是否要替换原来曲线方程？", Ui.Messages.Last());
            });
            // Neither the chosen curve nor the curve fitted earlier adds a row, so the count stays
            // at 2.
            Assert.Equal(2L, Convert.ToInt64(Ui.Sql("select count(*) from IgEStandardFormula")));
            Assert.Equal(0L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectDetail where IsStandardFormula=1")));
            Assert.Equal(4010.0, Convert.ToDouble(Ui.Sql("select CalValue from IgEDetectDetail where Rows=0 and Cols=0")), 6);
            // The header refers to the stored curve by its RecID rather than keeping a copy of it.
            Assert.Equal(2L, Convert.ToInt64(Ui.Sql("select StandardFormulaRecID from IgEDetectHdr")));
        }
    }
}
