/*
 * Checks the plate form as Program opens it: a new plate (RecID 0) or a saved one, shown through
 * ShowData. Open, Well and SavedPlate are shared with PatientTests and PrintTests. Open shows a
 * record, Well finds a well control in tlpDetail, and SavedPlate confirms the default 8 × 12 size,
 * lets the caller edit the form, then saves and returns the new RecID. The tests cover daily ID
 * numbering, plate sizing, checks made on save, reloading a plate, the read-only state of a posted
 * plate, exit confirmation and a well's hover button. Every test starts from an emptied database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TALVANEX.Commons;
using TALVANEX.Modules;
using Xunit;

namespace TALVANEX.XH.IgE.Tests
{
    /// <summary>A plate and its wells (frmIgEdetectInfo), opened as the start opens it.</summary>
    public class PlateTests
    {
        /// <summary>
        /// Detect IDs are expected to be today's date in yyyyMMdd form followed by a three-digit
        /// daily sequence, such as Today + "001".
        /// </summary>
        private static readonly string Today = DateTime.Now.ToString("yyyyMMdd");

        public PlateTests()
        {
            Ui.FreshDatabase();
        }

        internal static void Open(long recId, FormulaType type, Action<frmIgEdetectInfo> inside)
        {
            frmIgEdetectInfo form = new frmIgEdetectInfo(FormStatus.AddNew);
            Ui.Modal(() => form.ShowData(recId, type), () => inside(form));
        }

        internal static frmIgeDetectControl Well(frmIgEdetectInfo form, int row, int col)
        {
            // GetControlFromPosition takes the column first, so Well's row and column are swapped
            // when passed on.
            return (frmIgeDetectControl)Ui.Get<TableLayoutPanel>(form, "tlpDetail").GetControlFromPosition(col, row);
        }

        /// <summary>A new 8 × 12 plate, confirmed and saved: its RecID.</summary>
        internal static long SavedPlate(FormulaType type, Action<frmIgEdetectInfo> before = null)
        {
            Open(0, type, form =>
            {
                Ui.Answer(DialogResult.Yes);
                Ui.Click(form, "btnSetCheckPanel");
                if (before != null) before(form);
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnSave");
            });
            // The database is emptied for every test, so the plate just saved is the header with
            // the highest RecID.
            return Convert.ToInt64(Ui.Sql("select max(RecID) from IgEDetectHdr"));
        }

        [Fact]
        public void NewPlateTakesTodaysFirstIdTheUserAndAnEditableSize()
        {
            Open(0, FormulaType.TotalIgG4, form =>
            {
                Assert.Equal(Today + "001", Ui.Get<TextBox>(form, "txtDetectID").Text);
                Assert.Equal(Environment.UserName, Ui.Get<TextBox>(form, "txtCheckName").Text);
                // A new plate opens at 8 × 12, with the size group still editable.
                Assert.True(Ui.Get<GroupBox>(form, "grpSize").Enabled);
                Assert.Equal("8", Ui.Get<TextBox>(form, "txtRow").Text);
                Assert.Equal("12", Ui.Get<TextBox>(form, "txtCol").Text);
            });
        }

        [Theory]
        [InlineData("007", "008")]
        [InlineData(null, "001")]
        public void DetectIdFollowsTodaysHighestAndRestartsOnAnotherDay(string todaysHighest, string expected)
        {
            // The highest ID belongs to another day and must be ignored.
            Ui.Sql("insert into IgEDetectHdr (DetectID) values (@p0)", "20200101009");
            if (todaysHighest != null) Ui.Sql("insert into IgEDetectHdr (DetectID) values (@p0)", Today + todaysHighest);
            // If today's highest ID is 007, the new plate gets 008. With no ID for today,
            // numbering restarts at 001 despite the 009 from the other day.
            Open(0, FormulaType.TotalIgG4, form => Assert.Equal(Today + expected, Ui.Get<TextBox>(form, "txtDetectID").Text));
        }

        [Fact]
        public void SetPlateSizeBuildsTheWellsWithRowLettersAndColumnNumbers()
        {
            Open(0, FormulaType.TotalIgG4, form =>
            {
                // Only the row count changes, so the confirmation is expected to read 3 × 12.
                Ui.Get<TextBox>(form, "txtRow").Text = "3";
                Ui.Answer(DialogResult.Yes);
                Ui.Click(form, "btnSetCheckPanel");
                Assert.Equal("确定检测版规格是 3  X  12 ? ", Ui.Messages.Single());
                // A 3 × 12 plate gives 36 well controls, row labels A to C and column labels 1 to
                // 12.
                Assert.Equal(36, Ui.Get<TableLayoutPanel>(form, "tlpDetail").Controls.OfType<frmIgeDetectControl>().Count());
                Assert.Equal(new[] { "A", "B", "C" }, Ui.Get<TableLayoutPanel>(form, "tlpRows").Controls.Cast<Control>().Select(c => c.Text));
                Assert.Equal(Enumerable.Range(1, 12).Select(i => i.ToString()), Ui.Get<TableLayoutPanel>(form, "tlpColumns").Controls.Cast<Control>().Select(c => c.Text));
                // Once the size is confirmed, it can no longer be changed.
                Assert.False(Ui.Get<GroupBox>(form, "grpSize").Enabled);
            });
        }

        [Fact]
        public void SaveRefusesAnEmptyIdThenStoresHeaderAndWellsAndCloses()
        {
            Open(0, FormulaType.IgE, form =>
            {
                Ui.Answer(DialogResult.Yes);
                Ui.Click(form, "btnSetCheckPanel");
                Ui.Get<TextBox>(form, "txtDetectID").Text = "";
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnSave");
                // An empty ID is refused with a message, the form stays open, and no header is
                // written.
                Assert.Equal("检测编号不能为空。", Ui.Messages.Last());
                Assert.True(form.Visible);
                Assert.Equal(0L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectHdr")));

                Ui.Get<TextBox>(form, "txtDetectID").Text = "P1";
                Ui.Answer(DialogResult.OK);
                Ui.Click(form, "btnSave");
                Assert.False(form.Visible);
            });
            Assert.Equal("IgE", Ui.Sql("select FormulaType from IgEDetectHdr where DetectID=@p0", "P1"));
            // A saved IgE plate stores its type in the header and one detail row for each of its
            // 96 wells.
            Assert.Equal(96L, Convert.ToInt64(Ui.Sql("select count(*) from IgEDetectDetail d join IgEDetectHdr h on h.RecID=d.HdrRecID where h.DetectID=@p0", "P1")));
        }

        [Fact]
        public void ReopenShowsThePlateAsSavedAndAPostedPlateReadOnly()
        {
            long recId = SavedPlate(FormulaType.TotalIgG4, form =>
            {
                Ui.Get<TextBox>(form, "txtCheckName").Text = "Dr. Li";
                // Row 7, column 11 is the last well (H12), so a reload must keep the whole grid.
                Well(form, 7, 11).txtSickRecID.Text = "S-42";
            });
            Open(recId, FormulaType.TotalIgG4, form =>
            {
                Assert.Equal(Today + "001", Ui.Get<TextBox>(form, "txtDetectID").Text);
                Assert.Equal("Dr. Li", Ui.Get<TextBox>(form, "txtCheckName").Text);
                Assert.Equal("8", Ui.Get<TextBox>(form, "txtRow").Text);
                Assert.Equal("S-42", Well(form, 7, 11).txtSickRecID.Text);
                Assert.True(Well(form, 0, 0).Enabled);
                Assert.True(Ui.Get<ToolStripButton>(form, "btnSave").Visible);
            });
            Ui.Sql("update IgEDetectHdr set Posted=1 where RecID=@p0", recId);
            Open(recId, FormulaType.TotalIgG4, form =>
            {
                // A posted plate hides Save and Excel import and locks its detect ID.
                Assert.False(Ui.Get<ToolStripButton>(form, "btnSave").Visible);
                Assert.False(Ui.Get<TextBox>(form, "txtDetectID").Enabled);
                Assert.False(Ui.Get<ToolStripButton>(form, "btnExcel").Visible);
            });
            Open(0, FormulaType.TotalIgG4, form =>
            {
                Ui.Get<TextBox>(form, "txtCheckName").Text = "Dr. Wu";
                Ui.Answer(DialogResult.OK);
                // This plate is saved before its size is set.
                Ui.Click(form, "btnSave"); // before the plate's size is set
            });
            // The plate saved without a size takes the next RecID and today's next ID (002). Its
            // wells appear only after the Excel import, which builds all 96 of them.
            Open(recId + 1, FormulaType.TotalIgG4, form =>
            {
                Assert.Equal(Today + "002", Ui.Get<TextBox>(form, "txtDetectID").Text);
                Assert.Equal("Dr. Wu", Ui.Get<TextBox>(form, "txtCheckName").Text);
                ResultTests.Import(form, "plate.xlsx");
                Assert.Equal(96, Ui.Get<TableLayoutPanel>(form, "tlpDetail").Controls.Count);
            });
        }

        [Fact]
        public void ExitAsksFirst()
        {
            Open(0, FormulaType.TotalIgG4, form =>
            {
                // Answering No keeps the form open, and Yes closes it; the same question is asked
                // both times.
                Ui.Answer(DialogResult.No);
                Ui.Click(form, "btnExit");
                Assert.True(form.Visible);
                Ui.Answer(DialogResult.Yes);
                Ui.Click(form, "btnExit");
                Assert.False(form.Visible);
                Assert.Equal(new[] { "确定要退出吗？", "确定要退出吗？" }, Ui.Messages);
            });
        }

        [Fact]
        public void WellDetailButtonShowsPatientAndDilution()
        {
            Open(0, FormulaType.TotalIgG4, form =>
            {
                Ui.Get<TextBox>(form, "txtCol").Text = "1"; // a well wide enough to show the button
                Ui.Answer(DialogResult.Yes);
                Ui.Click(form, "btnSetCheckPanel");
                frmIgeDetectControl well = Well(form, 0, 0);
                well.txtSickRecID.Text = "S-7";
                well.txtDilutionFactor.Text = "50";
                Button button = Ui.Get<Button>(well, "btnSickDetail");
                Ui.Invoke(well, "OnMouseHover", EventArgs.Empty);
                // With the cursor over the button, the well's mouse-leave event must not hide the
                // button.
                Cursor.Position = button.PointToScreen(new System.Drawing.Point(2, 2));
                Ui.Invoke(well, "OnMouseLeave", EventArgs.Empty);
                Assert.True(button.Visible);
                Ui.Answer(DialogResult.OK);
                Ui.Click(well, "btnSickDetail");
                // The message joins the patient id and the dilution with a newline.
                Assert.Equal("患者编号：S-7\n稀释倍数：50", Ui.Messages.Last());
                // Point (-5, -5) relative to the well lies outside its bounds, so this mouse-leave
                // event hides the button.
                Cursor.Position = well.PointToScreen(new System.Drawing.Point(-5, -5));
                Ui.Invoke(well, "OnMouseLeave", EventArgs.Empty);
                Assert.False(button.Visible);
            });
        }
    }
}
