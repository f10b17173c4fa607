/*
 * Loads the well records of one detection plate (IgEDetectDetail rows for a header RecID) into a
 * grid, lets the user assign patients, label IDs and dilution factors, and writes them back well
 * by well. FillGrid reads the wells in recid order and shows their zero-based Rows and Cols as
 * one-based numbers. If no well has a patient yet, it proposes patients in grid order from
 * IgETreatHistory rows chosen by mFormulaType. Load and Save both read Postedalready, which
 * queries the header each time, to lock the grid or skip writing. Save turns the positions back
 * into zero-based values and sends one UPDATE per grid row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TALVANEX.DB;
using TALVANEX.Commons;
using TALVANEX.Modules;

namespace TALVANEX.XH.IgE
{
    public partial class frmIgESetDetectLabel : Form
    {
        /// <summary>
        /// Shared connection used by FillGrid and the patient lookup dialog; Postedalready and the
        /// save path open connections of their own.
        /// </summary>
        private DBAccess mdbcon = new DBAccess(false, false);

        /// <summary>
        /// 检测公式
        /// </summary>
        public FormulaType mFormulaType = FormulaType.TotalIgG4;
        /// <summary>
        /// 检测主表记录编号
        /// </summary>
        private string mstrHdrRecID = "";
        private bool postedalready = false;
        /// <summary>
        /// 检测是否已过账
        /// </summary>
        public bool Postedalready
        {
            // Reads the Posted flag from the database on every access, so each read costs a query;
            // a missing header row counts as not posted.
            get
            {
                DBAccess db = new DBAccess(false, false);
                // The connection is disposed in finally, so it is released even when the query
                // throws.
                try
                {
                    string strcmd = "Select Posted From IgEDetectHdr Where RecID='" + SqlText(mstrHdrRecID) + "' ";
                    DataRow dr = db.GetDataFirstRow(strcmd);
                    if (dr == null)
                        return false;
                    else
                        return CvtFunc.ToBoolean(dr["Posted"]);
                }
                finally
                {
                    if (db != null)
                        db.Dispose();
                }
            }
            set
            {
                postedalready = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strHdrRecID">检测主表记录编号</param>
        public frmIgESetDetectLabel(string strHdrRecID)
        {
            InitializeComponent();
            // Every query filters on this value. mFormulaType is public and must be set before the
            // form is shown, because FillGrid reads it during Load.
            mstrHdrRecID = strHdrRecID;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmIgESetDetectLabel_Load(object sender, EventArgs e)
        {
            dgvSet.EditMode = DataGridViewEditMode.EditOnEnter;
            Text = "检测版设置 -- 选择患者";
            FillGrid();

            // Save finds each database well by its row and column, so these cells are locked.
            // colSickRecID is locked as well, which means patients change only through the lookup
            // on the name column.
            dgvSet.Columns[colCols.Name].ReadOnly = true;
            dgvSet.Columns[colRow.Name].ReadOnly = true;
            dgvSet.Columns[colCharRow.Name].ReadOnly = true;
            dgvSet.Columns[colRow.Name].Visible = false;
            dgvSet.Columns["colSickRecID"].ReadOnly = true;
            // Once posted, the remaining editable columns are locked too; a read-only colSickName
            // also stops the lookup in dgvSet_CellContentClick.
            if (Postedalready)
            {
                dgvSet.Columns[colSickName.Name].ReadOnly = true;
                dgvSet.Columns[colSickRecID.Name].ReadOnly = true;
                dgvSet.Columns[colLabelID.Name].ReadOnly = true;
                dgvSet.Columns[colDilutionFactor.Name].ReadOnly = true;
            }
        }

        private void FillGrid()
        {
            // True only when no well of this header has a non-empty SickPersonID, so patients are
            // proposed from treatment history for an unassigned plate only.
            bool fillFromSickPersonID = (CvtFunc.ToInt(mdbcon.GetValue("select count(*) from IgEDetectDetail Where HdrRecID='" + SqlText(mstrHdrRecID) + "' and SickPersonID!=''")) > 0 ? false : true);
            //IgE检测明细数据
            string strcmd = "select * from IgEDetectDetail Where HdrRecID='" + SqlText(mstrHdrRecID) + "' order by recid";
            DataTable dt = mdbcon.GetDataTable(strcmd);
            foreach (DataRow dr in dt.Rows)
            {
                dgvSet.Rows.Add();
                // The sequence number is the grid's row count just after adding, so the third well
                // gets 3.
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colSeqNo.Name].Value = dgvSet.Rows.Count;
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colSickRecID.Name].Value = CvtFunc.ToString(dr["SickPersonID"]);
                // Rows and Cols are stored zero-based and shown one-based: a stored Rows of 0
                // shows 1, and SetCharRow receives "1".
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colRow.Name].Value = CvtFunc.ToInt(dr["Rows"]) + 1;
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colCharRow.Name].Value = BaseFunctions.SetCharRow((CvtFunc.ToInt(dr["Rows"]) + 1).ToString());
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colCols.Name].Value = CvtFunc.ToInt(dr["Cols"]) + 1;
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colDilutionFactor.Name].Value = BaseFunctions.FormatNumeric(CvtFunc.ToDouble(dr["DilutionFactor"]), "N.2");
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colLabelID.Name].Value = CvtFunc.ToString(dr["DetectLabel"]);
                // Runs one name lookup per well against mSickPerson.
                dgvSet.Rows[dgvSet.Rows.Count - 1].Cells[colSickName.Name].Value = CvtFunc.ToString(mdbcon.GetValue("select sickname from mSickPerson Where SickRecID='" + SqlText(CvtFunc.ToString(dr["SickPersonID"])) + "'"));
            }
            dgvSet.EndEdit();
            //从治疗记录明细表填充患者
            if (fillFromSickPersonID)
            {
                string WhereFilter = "";
                // Each formula type picks patients who need that test and have no ID recorded for
                // it yet.
                if (mFormulaType == FormulaType.TotalIgG4)
                {
                    WhereFilter = " NeedTotalIgG4 = 1 and TotalIgG4ID=''";
                }
                else
                {
                    if (mFormulaType == FormulaType.IgG4)
                    {
                        WhereFilter = " NeedIgG4 = 1 and IgG4ID=''";
                    }
                    else
                    {
                        if (mFormulaType == FormulaType.IgE)
                        {
                            WhereFilter = " NeedIgE = 1 and IgEID=''";
                        }
                    }
                }
                int i = 0;
                strcmd = "Select * from IgETreatHistory Where {0} Order by RecID";
                strcmd = string.Format(strcmd, WhereFilter);
                DataTable dtTreatHistory = mdbcon.GetDataTable(strcmd);
                foreach (DataRow dr in dtTreatHistory.Rows)
                {
                    // History rows fill grid rows in order, one patient per well. Extra history
                    // rows are ignored, and wells past the last history row keep the values loaded
                    // from the database; with 96 wells and 10 patients, only wells 1 to 10 change.
                    if (i >= dgvSet.Rows.Count)
                        break;
                    // Only the patient ID and name are proposed; label and dilution factor keep
                    // their loaded values.
                    dgvSet.Rows[i].Cells[colSickRecID.Name].Value = dr["SickRecID"];
                    dgvSet.Rows[i].Cells[colSickName.Name].Value = CvtFunc.ToString(mdbcon.GetValue("select sickname from mSickPerson Where SickRecID='" + SqlText(CvtFunc.ToString(dr["SickRecID"])) + "'"));
                    i++;
                }
                dgvSet.EndEdit();
            }
            dgvSet.Columns["colSickRecID"].Width = 200;
            dgvSet.Columns["colSickName"].Width = 80;
        }

        private void dgvSet_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only patients of type IgE are offered; if the lookup is cancelled, the row is left
            // unchanged. A locked (posted) column offers no lookup.
            if (e.ColumnIndex == colSickName.Index && !dgvSet.Columns[colSickName.Name].ReadOnly)
            {
                string strQuery = "select RecID,SickRecID as 患者编号,SickName as 姓名, Sex as 性别 from mSickPerson Where Type='IgE' ";
                frmLookUp_Cust fLookUp = new frmLookUp_Cust(mdbcon, strQuery, "患者选择", "", "SickRecID");
                fLookUp.ShowDialog();
                if (fLookUp.HaveReturnValue)
                {
                    dgvSet.Rows[e.RowIndex].Cells[colSickRecID.Name].Value = fLookUp.GetReturnValue("SickRecID");
                    dgvSet.Rows[e.RowIndex].Cells[colSickName.Name].Value = fLookUp.GetReturnValue("SickName");
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell still in edit mode so its value is included in the save. A posted
            // plate's wells are not written.
            dgvSet.EndEdit();
            if (Postedalready || UpdateSickToIgEDetectdetail() == true)
            {
                Close();
            }
        }

        private bool UpdateSickToIgEDetectdetail()
        {
            try
            {
                string strcmd = "";

                // Uses its own connection, which the using block disposes even when a statement
                // throws.
                using (DBAccess dbcon = new DBAccess(false, false))
                {
                    foreach (DataGridViewRow dr in dgvSet.Rows)
                    {
                        // The placeholders are not in order: {0} patient, {1} label, {2} and {3}
                        // position, {4} dilution, {5} header. A grid row showing row 1, column 3
                        // updates the detail row with Rows='0' and Cols='2'.
                        strcmd = "update IgEDetectdetail Set SickPersonID='{0}',DetectLabel='{1}',DilutionFactor='{4}' where Rows='{2}' and Cols='{3}' and HdrRecID='{5}'";
                        strcmd = string.Format(strcmd,
                          SqlText(CvtFunc.ToString(dr.Cells["colSickRecID"].Value)),
                          SqlText(CvtFunc.ToString(dr.Cells["colLabelID"].Value)),
                          CvtFunc.ToLong(dr.Cells["colRow"].Value) - 1,
                          CvtFunc.ToLong(dr.Cells["colCols"].Value) - 1,
                          CvtFunc.ToDouble(dr.Cells[colDilutionFactor.Name].Value),
                          SqlText(mstrHdrRecID));
                        // Statements run one at a time. If one throws, the loop stops and later
                        // rows are not written.
                        dbcon.ExecuteSql(strcmd);
                    }

                    // Reached only after every grid row has been sent, and btnSave_Click then
                    // closes the form.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown and returns false, and the form stays open with the user's
                // entries intact.
                MessageBox.Show(ex.Message, SysVar.WarnTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }//End UpdateSickToIgEDetectdetail
    }
}
