/*
 * Edits one test plate: a header row in IgEDetectHdr and a grid of well controls backed by
 * IgEDetectDetail rows. ShowData loads an existing plate, header first (which builds the grid) and
 * then the wells, and shows the form modally; a new plate is inserted by Update the first time
 * anything is saved, and mlngRecID then ties every later write to it. The usual path is to confirm
 * the plate size, import OD readings from an Excel sheet, then either mark standard wells to fit a
 * curve or pick a stored curve, then save, which turns each sample well's OD into a concentration.
 * Posting copies concentrations into patient treatment history, after which MFormType reads as
 * Finish and InitControl shows the finished toolbar. Printing saves first, then fills a session
 * temp table that the report reads.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TALVANEX.Commons;
using TALVANEX.DB;
using TALVANEX.Modules;
using TALVANEX.XH.IgE.Properties;
using TALVANEX.XH.IgE.Reports;

namespace TALVANEX.XH.IgE
{
    /// <summary>
    /// Every loop over wells takes its size from txtRow and txtCol, so those two text boxes act as
    /// the plate size for building, loading, saving and posting.
    /// </summary>
    public class frmIgEdetectInfo : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btnExit;
        private ToolStripButton btnHelp;
        private ToolStripButton btnNew;
        private ToolStripButton btnSave;
        private ToolStripButton btnDel;
        private ToolStripButton btnExcel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnSelectFormulaFromDB;
        private ToolStripButton btnGenFormula;
        private GroupBox groupBox1;
        private GroupBox grpDetail;
        private TextBox txtParaR;
        private Label label5;
        private Label label2;
        private TextBox txtStandardFormula;
        private Label label4;
        private Label label1;
        private TextBox txtRemark;
        private TextBox txtCheckName;
        private DateTimePicker dtpDate;
        private Label label6;
        private TextBox txtDetectID;
        private Label label3;
        private TextBox txtStandardFormulaRecID;
        private Label label7;
        private GroupBox grpSize;
        private Label label9;
        private Label label8;
        private TextBox txtCol;
        private TextBox txtRow;
        private ToolStripButton btnFinishSelect;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnPosted;
        private OpenFileDialog OFDSelectExcel;
        private ToolStripButton btnSelPerson;
        private ToolStripButton btnSetCheckPanel;
        private TableLayoutPanel tlpRows;
        private TableLayoutPanel tlpColumns;
        private Panel panel1;
        private TableLayoutPanel tlpDetail;
        /// <summary>
        /// Split button whose two drop-down items both print through PrintRpt, one with blnWithAll
        /// false and one with true.
        /// </summary>
        private ToolStripSplitButton btnPreview;
        private ToolStripMenuItem 打印面板ToolStripMenuItem;
        private ToolStripMenuItem 打印检测结果ToolStripMenuItem;

        private FormStatus mfrmStatus = FormStatus.AddNew;
        /// <summary>
        /// Zero until Update inserts the header and reads back its identity; every detail, curve
        /// and history write uses it afterwards.
        /// </summary>
        private long mlngRecID = 0;
        /// <summary>
        /// Set after the first Excel import; AddControlToPanel and ImportODValue return at once
        /// while it is true.
        /// </summary>
        private bool mBlnAlreadyLoad = false;
        /// <summary>
        /// Read once in ShowData; btnSelPerson_Click skips its pre-dialog save when it is true.
        /// </summary>
        private bool mblnPosted = false;
        /// <summary>
        /// Shared connection kept for the form's life; Update, UpdateToHistory and the MFormType
        /// getter open their own instead.
        /// </summary>
        DBAccess mdbcon = new DBAccess(false, false);
        /// <summary>
        /// Cached plate status, written to DetectStatus as its integer value by Update and read
        /// back by ShowHdrInfo.
        /// </summary>
        private FormType mFormType = FormType.AddNew;//设置模版
        /// <summary>
        /// Chooses the history columns in UpdateToHistory; string.Format writes the enum's name, so
        /// the FormulaType columns hold that text.
        /// </summary>
        private FormulaType mFormulaType = FormulaType.TotalIgG4;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid is not built here; ShowData (through ShowHdrInfo) or the size button builds it.
        /// </summary>
        public frmIgEdetectInfo(FormStatus frmStatus)
        {
            InitializeComponent();
            mfrmStatus = frmStatus;
        }
        /// <summary>
        /// Reading this property costs a database query each time; writing it also refreshes the
        /// toolbar.
        /// </summary>
        private FormType MFormType//设置模版
        {
            # region == Get ==
            get
            {
                // Opens its own connection per read and disposes it in finally, so the shared
                // mdbcon is untouched.
                DBAccess dbcon = new DBAccess(false, false);
                try
                {
                    string sqlstr = "Select DetectStatus From IgEDetectHdr where RecID='" + mlngRecID + "' and posted=1";
                    System.Data.DataRow row = dbcon.GetDataFirstRow(sqlstr);
                    if (row != null)
                    {
                        // A posted plate reports Finish whatever status is cached, so the stored
                        // DetectStatus no longer matters once Posted=1.
                        return FormType.Finish;
                    }
                    return mFormType;
                }
                catch (Exception)
                {
                    // A failed query falls back to the cached status rather than throwing.
                    return mFormType;
                }
                finally
                {
                    if (dbcon != null) dbcon.Dispose();
                }


            }
            #endregion

            #region == Set ==
            set
            {
                mFormType = value;
                // Every assignment redraws the toolbar, so callers assign MFormType both to change
                // state and to refresh the buttons.
                InitControl();
            }
            #endregion
        }

        /// <summary>
        /// These integers are stored in DetectStatus, so changing a number changes the meaning of
        /// rows already saved.
        /// </summary>
        private enum FormType
        {
            AddNew = 0,
            SetGrid = 1,
            InputFromExcel = 2,
            SelectSickPerson = 3,
            WithFormula = 4,
            Finish = 5
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. a'b
            // becomes a''b; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public bool ShowData(long lngRecID, FormulaType formulaType)
        {
            mlngRecID = lngRecID;
            mFormulaType = formulaType;
            // The posted flag is read before the header loads, for any RecID including zero.
            mblnPosted = CvtFunc.ToBoolean(mdbcon.GetValue("select posted from IgEDetectHdr Where RecID='" + lngRecID + "'"));
            if (lngRecID > 0)
            {
                // Header must load first: it sets the plate size and builds the grid that
                // ShowDetailInfo fills by position.
                ShowHdrInfo();
                ShowDetailInfo();

            }
            InitControl();
            // Blocks until the form closes; the method then returns true in every case.
            ShowDialog();
            return true;
        }
        /// <summary>
        /// Hides every optional button first, then shows only what the current state allows. The
        /// result therefore depends on MFormType alone, not on the previous call.
        /// </summary>
        private void InitControl()//设置模版
        {
            btnSelectFormulaFromDB.Visible = false;
            btnGenFormula.Visible = false;
            btnExcel.Visible = false;
            btnSelPerson.Visible = false;
            btnSelectFormulaFromDB.Visible = false;
            btnGenFormula.Visible = false;
            btnSetCheckPanel.Visible = false;
            grpSize.Enabled = false;

            // Export and preview are shown in every state; the Finish branch hides export again.
            btnExcel.Visible = true;//显示按钮
            btnPreview.Visible = true;

            // MFormType is read again for each test below, and each read is a database query.
            if (MFormType == FormType.AddNew)
            {
                if (mlngRecID <= 0) // a saved plate keeps its stored detect ID and checker
                {
                    txtCheckName.Text = SysVar.UserName;
                    SetDetectID();
                }
                grpSize.Enabled = true;
                btnSetCheckPanel.Visible = true;
                btnExcel.Visible = true;
            }

            if (MFormType == FormType.SetGrid)
            {
                btnSelPerson.Visible = true;

            }
            else if (MFormType == FormType.InputFromExcel)
            {
                btnSelPerson.Visible = true;
                btnSelectFormulaFromDB.Visible = true;
                btnGenFormula.Visible = true;
                btnSetCheckPanel.Visible = false;
                txtDetectID.Enabled = false;
                if ((txtStandardFormulaRecID.Text != "") || (txtStandardFormulaRecID.Text != "0"))
                {
                    btnPosted.Visible = true;
                }
            }
            else if (MFormType == FormType.WithFormula)
            {
                btnPosted.Enabled = true;
            }
            else if (MFormType == FormType.Finish)
            {
                // Finish hides saving and locks the header fields but keeps btnSelPerson visible,
                // so the wells can still be opened through that dialog.
                btnExcel.Visible = false;
                txtDetectID.Enabled = false;
                txtCheckName.Enabled = false;
                btnSave.Visible = false;
                dtpDate.Enabled = false;
                toolStripSeparator1.Visible = false;
                toolStripSeparator2.Visible = false;
                toolStripSeparator3.Visible = false;
                btnSelPerson.Visible = true;

            }
        }

        /// <summary>
        /// Builds the next detect ID as today's date in yyyyMMdd form followed by a three-digit
        /// daily sequence.
        /// </summary>
        private void SetDetectID()
        {
            // max() on the text column compares strings; IDs of this fixed-width form sort by date
            // and then by sequence.
            string maxDetectID = DataFunctions.GetFieldValue("IgEDetectHdr", "max(DetectID) as SickID ", " 1=1 ");
            string DetectID = string.Empty;
            int Seq = 0;
            if (maxDetectID == "")
            {
                DetectID = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString().PadLeft(2, '0') + DateTime.Now.Date.Day.ToString().PadLeft(2, '0') + "001";
                txtDetectID.Text = DetectID;
            }
            else
            {
                // Expects at least eight characters here, and eleven when the date matches, for
                // the sequence read below.
                DetectID = maxDetectID.Substring(0, 8);
                string strDateTime = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString().PadLeft(2, '0') + DateTime.Now.Date.Day.ToString().PadLeft(2, '0');
                if (DetectID == strDateTime)
                {
                    // Example: a stored maximum of yyyyMMdd007 for today gives 7, then 8, then
                    // yyyyMMdd008; past 999 the number shows four digits because PadLeft never
                    // shortens.
                    Seq = CvtFunc.ToInt(maxDetectID.Substring(8, 3));
                    Seq++;
                    txtDetectID.Text = DetectID + CvtFunc.ToString(Seq).PadLeft(3, '0');

                }
                else
                {
                    // A maximum from any other day restarts the sequence at 001.
                    DetectID = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString().PadLeft(2, '0') + DateTime.Now.Date.Day.ToString().PadLeft(2, '0') + "001";
                    txtDetectID.Text = DetectID;
                }
            }
        }

        /// <summary>
        /// Fills tlpDetail with one well control per cell and adds the row and column header
        /// labels; InittlpDetail must set the counts first.
        /// </summary>
        private void AddControlToPanel()
        {
            int row = CvtFunc.ToInt(txtRow.Text);
            int col = CvtFunc.ToInt(txtCol.Text);

            if (mBlnAlreadyLoad) return;
            for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
            {
                for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
                {
                    // Each well is a Form; TopLevel must be false before a Form can be added to
                    // another control's collection.
                    frmIgeDetectControl control = new frmIgeDetectControl();
                    // The name joins row and column digits; wells are found later with
                    // GetControlFromPosition, so the cell position, not the name, identifies them.
                    control.Name = rowSeqNo.ToString() + colSeqNo.ToString();
                    control.TopMost = false;  // 设置控件，窗体不能在最前面显示
                    control.TopLevel = false; // 控件不是顶层，为了赋给Window（Container）
                    control.Top = 0;          // 设置Top，Left属性，有Container的布局管理器完成布局
                    control.Left = 0;
                    control.Visible = true;

                    // TableLayoutPanel takes column before row here, matching the
                    // GetControlFromPosition(col, row) lookups elsewhere.
                    tlpDetail.Controls.Add(control, colSeqNo, rowSeqNo); // 加到控件列表        
                }
            }
            tlpDetail.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            // 编写竖坐标
            for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
            {
                Label lbl = new Label();
                lbl.Text = (rowSeqNo + 1).ToString();
                // Row headers go through BaseFunctions.SetCharRow, the same conversion PrintRpt
                // uses for its RowSeqNo values.
                lbl.Text = BaseFunctions.SetCharRow(lbl.Text);
                tlpRows.Controls.Add(lbl);
            }
            // 编写横坐标
            for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
            {
                Label lbl = new Label();
                lbl.Text = (colSeqNo + 1).ToString();
                tlpColumns.Controls.Add(lbl);

            }

        }


        /// <summary>
        /// Copies imported readings into the wells by zero-based position; the list holds the full
        /// 8×12 sheet, so a smaller plate takes its top-left block.
        /// </summary>
        private void ImportODValue(ArrayList listODValue)//ArrayList初始化检测结果
        {
            int row = CvtFunc.ToInt(txtRow.Text);
            int col = CvtFunc.ToInt(txtCol.Text);

            if (mBlnAlreadyLoad) return;
            for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
            {
                for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
                {

                    frmIgeDetectControl tmpCtl = tlpDetail.GetControlFromPosition(colSeqNo, rowSeqNo) as frmIgeDetectControl;
                    ExcelODValue ODValue = new ExcelODValue();
                    ODValue.Col = colSeqNo.ToString();
                    ODValue.Row = rowSeqNo.ToString();
                    // Stops at the first position missing from the list, leaving later wells
                    // unchanged.
                    if (!GetODValue(listODValue, ref ODValue)) return;
                    tmpCtl.txtODValue.Text = Math.Round(ODValue.dblValue, 4).ToString();
                    // Each filled well gets a dilution factor of 100, overwriting any earlier
                    // value.
                    tmpCtl.txtDilutionFactor.Text = "100";
                }
            }
            tlpDetail.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

        }

        /// <summary>
        /// Linear search by row and column text; the struct is passed by ref so the found value
        /// reaches the caller. Returns false when no entry matches.
        /// </summary>
        private bool GetODValue(ArrayList listODValue, ref ExcelODValue ODValue)
        {
            foreach (ExcelODValue tmpODValue in listODValue)
            {
                if ((tmpODValue.Row == ODValue.Row) && ((tmpODValue.Col == ODValue.Col)))
                {
                    ODValue.dblValue = tmpODValue.dblValue;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Row and Col hold zero-based positions as strings and are compared as text.
        /// </summary>
        private struct ExcelODValue//定义一个数据结构
        {
            public string Row;
            public string Col;
            public double dblValue;
        }

        private void ShowHdrInfo()
        {
            string strSQL = "";
            strSQL = "select * from IgEDetectHdr where RecID='" + mlngRecID + "'";

            DataRow row = mdbcon.GetDataFirstRow(strSQL);
            if (row != null)
            {
                // The size must be in the text boxes before InittlpDetail and AddControlToPanel
                // run, since both read them.
                txtRow.Text = CvtFunc.ToInt(row["Rows"]).ToString();  
                txtCol.Text = CvtFunc.ToInt(row["Cols"]).ToString();

                txtCheckName.Text = CvtFunc.ToString(row["CheckName"]);
                txtDetectID.Text = CvtFunc.ToString(row["DetectID"]);
                // A stored zero is shown as an empty box, and so is a zero StandardFormulaRecID
                // below.
                txtParaR.Text = CvtFunc.ToDouble(CvtFunc.ToString(row["ParaR"])) == 0 ? "" : CvtFunc.ToString(row["ParaR"]);
                txtStandardFormula.Text = CvtFunc.ToString(row["StandardFormula"]);
                txtRemark.Text = CvtFunc.ToString(row["Remark"]);
                txtStandardFormulaRecID.Text = CvtFunc.ToLong(row["StandardFormulaRecID"]) == 0 ? "" : CvtFunc.ToString(row["StandardFormulaRecID"]);


                // The setter calls InitControl; since mlngRecID is already positive, a stored
                // AddNew plate keeps its loaded ID and checker.
                MFormType = (FormType)CvtFunc.ToInt(row["DetectStatus"]);
          


                // A plate saved before its size was confirmed gets its grid when the size is set.
                if (mFormType != FormType.AddNew)
                {
                    InittlpDetail();
                    AddControlToPanel();
                }
            }
        }
        /// <summary>
        /// Stored Rows and Cols are zero-based grid positions; may be called repeatedly to refresh
        /// wells after the database changes.
        /// </summary>
        private void ShowDetailInfo()
        {
            string strSQL = "";
            int row = 0;
            int col = 0;
            strSQL = "select * from IgEDetectDetail Where HdrRecID='" + mlngRecID + "'";
            DataTable dt = mdbcon.GetDataTable(strSQL);
            foreach (DataRow dr in dt.Rows)
            {
                row = CvtFunc.ToInt(dr["Rows"]);
                col = CvtFunc.ToInt(dr["Cols"]);
                // Relies on the grid already holding a control at this position.
                frmIgeDetectControl ctrl = tlpDetail.GetControlFromPosition(col, row) as frmIgeDetectControl;

                ctrl.txtCalValue.Text = CvtFunc.ToString(dr["CalValue"]);
                ctrl.txtODValue.Text = BaseFunctions.FormatNumeric(CvtFunc.ToString(dr["ODValue"]), "n.5");

                ctrl.txtDetectLabel.Text = CvtFunc.ToString(dr["DetectLabel"]);
                // Keeping RecID in the well makes UpdateDetail update this row instead of
                // inserting a new one.
                ctrl.txtRecID.Text = CvtFunc.ToString(dr["RecID"]);
                ctrl.txtSickRecID.Text = CvtFunc.ToString(dr["SickPersonID"]);
                ctrl.txtDilutionFactor.Text = CvtFunc.ToDouble(dr["DilutionFactor"]).ToString();
                ctrl.chkIsStandardFormula.Checked = CvtFunc.ToBoolean(dr["IsStandardFormula"]);

            }
        }

        /// <summary>
        /// Returns false only when the detect ID is empty; database errors reach the caller because
        /// there is no catch.
        /// </summary>
        private bool Update()
        {
            DBAccess dbcon = new DBAccess(false, false);
            try
            {
                if (!ValidCheck()) return false;
                string strSQL = "";

                if (mlngRecID <= 0)
                {
                    strSQL = @"Insert Into IgEDetectHdr (DetectID,CheckName,CheckDate,DetectStatus,StandardFormulaRecID,StandardFormula,ParaR,Remark,FormulaType,Rows,Cols  )
                              Values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')";
                    // Reading MFormType here runs its query, so a posted plate is stored with
                    // status Finish.
                    strSQL = string.Format(strSQL, SqlText(txtDetectID.Text), SqlText(txtCheckName.Text), dtpDate.Value, (int)MFormType, CvtFunc.ToLong(txtStandardFormulaRecID.Text), BaseFunctions.SpecialCharDeal(txtStandardFormula.Text),
                                                         CvtFunc.ToDouble(txtParaR.Text), BaseFunctions.SpecialCharDeal(txtRemark.Text), mFormulaType, CvtFunc.ToInt(txtRow.Text), CvtFunc.ToInt(txtCol.Text));
                    strSQL += ";Select @@identity";
                    // The appended select returns the new identity, which every later write for
                    // this plate uses.
                    mlngRecID = CvtFunc.ToLong(dbcon.GetObjectValue(strSQL));
                }
                else
                {
                    // Status is written on every save, so the stored state follows whatever
                    // MFormType reads now.
                    strSQL = @"Update IgEDetectHdr set DetectID='{0}'
                                                                ,CheckName='{1}'
                                                                ,CheckDate='{2}'
                                                                ,StandardFormulaRecID='{3}'
                                                                ,StandardFormula='{4}'
                                                                ,ParaR='{5}'
                                                                ,Remark='{6}'
                                                                ,FormulaType='{7}'
                                                                ,Rows='{8}'
                                                                ,Cols='{9}'
                                                                ,DetectStatus='{10}'                
                                                                Where RecID='{11}'";
                    strSQL = string.Format(strSQL, SqlText(txtDetectID.Text), SqlText(txtCheckName.Text), dtpDate.Value, CvtFunc.ToLong(txtStandardFormulaRecID.Text), BaseFunctions.SpecialCharDeal(txtStandardFormula.Text), CvtFunc.ToDouble(txtParaR.Text),
                                                        BaseFunctions.SpecialCharDeal(txtRemark.Text), mFormulaType, CvtFunc.ToInt(txtRow.Text), CvtFunc.ToInt(txtCol.Text), (int)MFormType, mlngRecID);
                    dbcon.ExecuteSql(strSQL);
                }


            }
            finally
            {
                if (dbcon != null) dbcon.Dispose();
            }

            return true;
        }
        /// <summary>
        /// Checks only that a curve text exists, not that it parses.
        /// </summary>
        private bool ValidCheckStandardFormula()
        {
            if (txtStandardFormula.Text == "")
            {
                MessageBox.Show("特异性IgG4标准曲线不能为空！", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private bool ValidCheck()
        {
            if (txtDetectID.Text == "")
            {
                MessageBox.Show("检测编号不能为空。", SysVar.WarnTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Records the current curve in IgEStandardFormula if it has no row yet and links the
        /// header to it.
        /// </summary>
        private void UpdateStandardFormula()
        {
            if (!ValidCheckStandardFormula()) return;
            // An empty RecID text matches no row, so a freshly fitted curve is inserted; a curve
            // picked from the list already has its RecID and nothing is written.
            string strSQL = "select count(*) from IgEStandardFormula where RecID='" + SqlText(txtStandardFormulaRecID.Text) + "'";
            if (CvtFunc.ToInt(mdbcon.GetValue(strSQL)) <= 0)
            {
                strSQL = @"Insert Into IgEStandardFormula ( StandardFormula,Remark,GenerateDate,DetectID,FormulaType,ParaR )
                           Values ('{0}','{1}',{2},'{3}','{4}','{5}');
                           Select @@identity";
                strSQL = String.Format(strSQL, SqlText(txtStandardFormula.Text), "", "getdate()", SqlText(txtDetectID.Text), mFormulaType, CvtFunc.ToDouble(txtParaR.Text));
                // The new curve id goes into the text box first so the header update below can use
                // it.
                txtStandardFormulaRecID.Text = CvtFunc.ToString(mdbcon.GetObjectValue(strSQL));
                strSQL = " Update IgEDetectHdr set StandardFormulaRecID='" + SqlText(txtStandardFormulaRecID.Text) + "' Where RecID='" + mlngRecID + "'";
                mdbcon.ExecuteSql(strSQL);
            }

        }


        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Size is checked before anything is read or saved.
            if (!checkGridRowCol()) return;
            if (grpSize.Enabled)
            {
                // When the size is not yet confirmed, the set-panel handler asks; on Yes it
                // assigns SetGrid, whose InitControl disables grpSize, so the next test passes. On
                // No grpSize stays enabled and the import stops.
                btnSetCheckPanel_Click(btnSetCheckPanel, new EventArgs());
            }
            if (grpSize.Enabled) return;

            ArrayList listODValue = new ArrayList();
            this.Cursor = Cursors.WaitCursor;   // 光标设置为沙漏状
            if (!ImportDataFromExcel(ref listODValue))
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // Only the header is saved here, which also gives a new plate its RecID; the imported
            // well values are saved on a later save.
            if (Update())
            {
                ImportODValue(listODValue);
                // On a fresh import no well is marked as standard, so the curve fields stay as
                // they were.
                Calculateformula();
            }
            grpSize.Enabled = false;
            mBlnAlreadyLoad = true;
            // These run even if the header save was refused.
            MFormType = FormType.InputFromExcel;
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// 获取曲线方程
        /// </summary>
        private void Calculateformula()
        {
            // Loops over the panel's own RowCount and ColumnCount rather than the text boxes.
            ArrayList arrPoint = new ArrayList();
            for (int rowSeqNo = 0; rowSeqNo <= tlpDetail.RowCount - 1; rowSeqNo++)
            {
                for (int colSeqNo = 0; colSeqNo <= tlpDetail.ColumnCount - 1; colSeqNo++)
                {
                    frmIgeDetectControl tmpCtl = tlpDetail.GetControlFromPosition(colSeqNo, rowSeqNo) as frmIgeDetectControl;
                    // Each marked well becomes a point with OD as X and its entered concentration
                    // as Y.
                    if (tmpCtl.chkIsStandardFormula.Checked)
                        arrPoint.Add(new PointF(CvtFunc.ToFloat(tmpCtl.txtODValue.Text), CvtFunc.ToFloat(tmpCtl.txtCalValue.Text)));
                }
            }
            string strFormula = "";
            double paraR = 0;
            if (arrPoint.Count > 0)
            {
                // Curve text and r change only when at least one well is marked and GetLineFormula
                // reports success.
                if (DataFunctions.GetLineFormula(arrPoint, ref strFormula, ref paraR))
                {
                    this.txtStandardFormula.Text = strFormula;
                    this.txtParaR.Text = paraR.ToString();
                }

            }

        }
        /// <summary>
        /// The limits match the 8×12 block ImportDataFromExcel reads and the 12 column groups of
        /// the print table.
        /// </summary>
        private bool checkGridRowCol()
        {
            if (CvtFunc.ToInt(this.txtRow.Text) <= 0 || CvtFunc.ToInt(this.txtRow.Text) > 8)
            {
                MessageBox.Show("行数超出范围，行数只能位于 1-8 之间", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtRow.Focus();
                return false;
            }
            if (CvtFunc.ToInt(this.txtCol.Text) <= 0 || CvtFunc.ToInt(this.txtCol.Text) > 12)
            {
                MessageBox.Show("列数超出范围，行数只能位于 1-12 之间", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                txtCol.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 布局设置
        /// </summary>
        private void InittlpDetail()
        {
            // Counts are cleared before the new size is applied; the header strips are resized to
            // match.
            tlpDetail.ColumnCount = 0;
            tlpDetail.RowCount = 0;
            int row = CvtFunc.ToInt(txtRow.Text);
            int col = CvtFunc.ToInt(txtCol.Text);
            tlpDetail.ColumnCount = col;//列数
            tlpDetail.RowCount = row;//行数
            tlpColumns.ColumnCount = col;
            tlpRows.RowCount = row;
        }

        /// <summary>
        /// Starts standard-well selection: each well shows its checkbox so the user can mark it.
        /// </summary>
        private void btnGenFormula_Click(object sender, EventArgs e)
        {
            int row = CvtFunc.ToInt(txtRow.Text);
            int col = CvtFunc.ToInt(txtCol.Text);
            for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
            {
                for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
                {
                    frmIgeDetectControl fctl = tlpDetail.GetControlFromPosition(colSeqNo, rowSeqNo) as frmIgeDetectControl;
                    if (fctl != null)
                    {
                        fctl.chkIsStandardFormula.Visible = true;
                    }

                }
            }
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                // Every toolbar item, exit included, is disabled, so only btnFinishSelect can end
                // selection.
                item.Enabled = false;
            }
            btnFinishSelect.Visible = true;
            btnFinishSelect.Enabled = true;
        }

        private void btnFinishSelect_Click(object sender, EventArgs e)
        {
            // Ends selection by re-enabling every toolbar item.
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                item.Enabled = true;
            }
            btnFinishSelect.Visible = false;

            int row = CvtFunc.ToInt(txtRow.Text);
            int col = CvtFunc.ToInt(txtCol.Text);
            for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
            {
                for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
                {
                    frmIgeDetectControl fctl = tlpDetail.GetControlFromPosition(colSeqNo, rowSeqNo) as frmIgeDetectControl;
                    if (fctl != null)
                    {
                        fctl.chkIsStandardFormula.Visible = false;
                    }
                }
            }
            // Order matters: the curve is fitted first so UpdateAllDetail recalculates sample
            // wells with it, then the wells reload from the saved rows.
            Calculateformula();
            UpdateAllDetail();
            ShowDetailInfo();
        }

        private void frmIgEdetectInfo_Load(object sender, EventArgs e)
        {
            // The designed size becomes the smallest allowed size; the title comes from the
            // current menu entry.
            this.MinimumSize = this.Size;    //设置自动缩放时的最小界面尺寸，初始化能自动大小
            this.Text = SysVar.CurrentMenuInfo.strMenuName;
            foreach (Control well in tlpDetail.Controls) well.Enabled = true; // under Mono, ShowDialog switches off the wells ShowData built before it

        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes only after a Yes.
            if (MessageBox.Show("确定要退出吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)

                this.Close();

        }
        /// <summary>
        /// 导入检测版数据的结果
        /// </summary>
        /// <param name="lstODValue"></param>
        /// <returns></returns>
        private bool ImportDataFromExcel(ref ArrayList lstODValue)
        {
            // Always reads rows 1-8 and columns 1-12 of the first sheet, whatever plate size is
            // set, and stores zero-based positions. An empty cell has a null Value2, so ToString
            // throws and the whole import is refused with a warning and returns false.
            string strPath = "";
            // The folder of the last chosen file is kept in Settings and offered as the starting
            // folder next time.
            Settings Settings = Settings.Default;
            if (Settings.InitExcelPath != "")
            {
                OFDSelectExcel.InitialDirectory = Settings.InitExcelPath;
            }
            OFDSelectExcel.Filter = "Excel文件(*.xls,*.xlsx)|*.xls;*.xlsx";
            OFDSelectExcel.Title = "检测EXCEL文件的导入";
            OFDSelectExcel.ShowDialog();
            if (!OFDSelectExcel.CheckFileExists) return false;
            if (!OFDSelectExcel.CheckPathExists) return false;
            strPath = OFDSelectExcel.FileName;
            // An empty file name ends the import with false.
            if (strPath == "")
            {
                this.Cursor = Cursors.Default;
                return false;
            }
            Settings.InitExcelPath = Path.GetDirectoryName(strPath);
            // Starts Excel through COM interop; the finally block closes the workbook and quits
            // Excel on success or failure.
            var xlApp = new Microsoft.Office.Interop.Excel.Application();
            var workBooks = xlApp.Workbooks;
            Microsoft.Office.Interop.Excel._Workbook xlBook = workBooks.Open(strPath);
            // Interop sheet indexes start at 1, so this is the first sheet.
            Microsoft.Office.Interop.Excel.Worksheet xlSheet = xlBook.Sheets[1];

            string strValue = string.Empty;
            try
            {
                int Rows = 1;
                int Cols = 1;
                // Disabled while reading and re-enabled only on failure, so after a successful
                // import the button stays disabled.
                btnExcel.Enabled = false;

                for (Rows = 1; Rows <= 8; Rows++)//从1行1列开始取数（行数排版）
                {
                    for (Cols = 1; Cols <= 12; Cols++)
                    {
                        Microsoft.Office.Interop.Excel.Range xlRange = (Microsoft.Office.Interop.Excel.Range)xlSheet.Cells[Rows, Cols];
                        strValue = xlRange.Value2.ToString();
                        ExcelODValue excelOD = new ExcelODValue();
                        // Sheet cells are 1-based; positions are stored zero-based to match the
                        // grid.
                        excelOD.Col = (Cols - 1).ToString();
                        excelOD.Row = (Rows - 1).ToString();
                        excelOD.dblValue = CvtFunc.ToDouble(strValue);
                        lstODValue.Add(excelOD);//填入存放数据结构（Rows,Cols,Value2）的ArrayList集合
                    }
                }
            }
            catch (Exception)
            {
                btnExcel.Enabled = true;
                MessageBox.Show("EXCEL文件的检测数据不完整，导入失败。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closes without saving changes to the workbook.
                xlBook.Close(false);
                xlApp.Quit();
            }
            return true;
        }

        /// <summary>
        /// Replaces the plate's curve with one chosen from stored curves and recalculates every
        /// well from it.
        /// </summary>
        private void btnSelectFormulaFromDB_Click(object sender, EventArgs e)
        {

            // Asks before replacing when a curve id is present.
            if ((txtStandardFormulaRecID.Text != "") || (CvtFunc.ToInt(txtStandardFormulaRecID.Text) > 0))
            {
                if (MessageBox.Show("曲线方程已经存在，您是否要替换原来曲线方程？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            // Lists only curves of the current formula type, matching the enum name stored with
            // each curve.
            string strDetectedSql = "SELECT RecID,StandardFormula as 曲线方程,ParaR as 方差, Remark as 备注,GenerateDate as 产生日期 FROM IgEStandardFormula where FormulaType='" + mFormulaType + "'";
            frmLookUp_Cust showForm = new frmLookUp_Cust(mdbcon, strDetectedSql, "患者选择", "", "SickRecID");
            showForm.ShowDialog();
            if (showForm.HaveReturnValue)
            {
                txtStandardFormula.Text = showForm.GetReturnValue("StandardFormula");
                txtParaR.Text = showForm.GetReturnValue("ParaR");
                txtStandardFormulaRecID.Text = showForm.GetReturnValue("RecID");

                // Clearing the standard flags in the database and reloading means no well is
                // checked, so UpdateDetail recalculates every well from the chosen curve.
                strDetectedSql = "Update IgEDetectDetail Set IsStandardFormula=0 where IsStandardFormula=1 and HdrRecID='" + mlngRecID + "'";
                mdbcon.ExecuteSql(strDetectedSql);
                ShowDetailInfo();
                if (Update())
                {
                    UpdateAllDetail();
                    // The chosen curve already has a RecID, so this writes no new curve row.
                    UpdateStandardFormula();
                }

            }

        }

        /// <summary>
        /// Header, curve and details are saved before the history, so the history gets the
        /// recalculated concentrations. Posted=1 is written last, and only once the history is
        /// written. After that, MFormType reads as Finish whenever the plate reopens.
        /// </summary>
        private void btnPosted_Click(object sender, EventArgs e)
        {
            // Posting needs a curve; without one nothing is saved.
            if (!ValidCheckStandardFormula()) return;
            if (MessageBox.Show("您确定 审核并提交此检测结果?", "提交检测结果", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (Update())
                {
                    UpdateStandardFormula();
                    UpdateAllDetail();
                    if (!UpdateToHistory()) return;
                    string strSQl = "";
                    strSQl = @"Update IgEDetectHdr Set Posted=1 Where RecID='" + mlngRecID + "' ";
                    mdbcon.ExecuteSql(strSQl);
                    MessageBox.Show("审核成功！", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The form closes only after a successful post; a failed history write leaves
                    // it open and the plate unposted.
                    Close();
                }
            }
        }

        /// <summary>
        /// Writes each well's concentration and detect label into the patient's treatment history,
        /// in the columns for the current formula type. In the template, {0} is the value column,
        /// {1} the value, {2} the need flag, {3} the label column and {4} the label. Only rows with
        /// the need flag at 1 and an empty or zero value are touched, so an existing result is
        /// kept. Any other formula type returns false at the first well. Errors are shown and also
        /// return false instead of throwing.
        /// </summary>
        private bool UpdateToHistory()
        {
            // Uses its own connection, disposed in finally.
            DBAccess dbcon = new DBAccess(false, false);
            try
            {
                int row = CvtFunc.ToInt(txtRow.Text);
                int col = CvtFunc.ToInt(txtCol.Text);
                for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
                {
                    for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
                    {

                        frmIgeDetectControl tmpCtl = tlpDetail.GetControlFromPosition(colSeqNo, rowSeqNo) as frmIgeDetectControl;
                        // Cells without a well control are skipped.
                        if (tmpCtl != null)
                        {
                            string strSQL = "update IgETreatHistory Set {0}={1},{3}='{4}' Where {2}=1 and ({0}='' or {0}=0) and SickRecID='" + SqlText(tmpCtl.txtSickRecID.Text) + "' ";
                            if (mFormulaType == FormulaType.TotalIgG4)
                            {
                                // Example: a well with value 12.5 under TotalIgG4 sets
                                // TotalIgG4Value=12.5 and TotalIgG4ID to its label where
                                // NeedTotalIgG4=1 and the value is empty or zero for that patient.
                                strSQL = string.Format(strSQL, "TotalIgG4Value", CvtFunc.ToDouble(tmpCtl.txtCalValue.Text), "NeedTotalIgG4", "TotalIgG4ID", SqlText(tmpCtl.txtDetectLabel.Text));
                            }
                            else if (mFormulaType == FormulaType.IgE)
                            {
                                strSQL = string.Format(strSQL, "IgEValue", CvtFunc.ToDouble(tmpCtl.txtCalValue.Text), "NeedIgE", "IgEID", SqlText(tmpCtl.txtDetectLabel.Text));

                            }
                            else if (mFormulaType == FormulaType.IgG4)
                            {
                                strSQL = string.Format(strSQL, "IgG4Value", CvtFunc.ToDouble(tmpCtl.txtCalValue.Text), "NeedIgG4", "IgG4ID", SqlText(tmpCtl.txtDetectLabel.Text));
                            }
                            else
                            {

                                // Any other formula type stops at the first well; writes made
                                // earlier in this call are kept.
                                return false;
                            }
                            dbcon.ExecuteSql(strSQL);
                        }

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, SysVar.WarnTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (dbcon != null) dbcon.Dispose();
            }
        }

        /// <summary>
        /// Saves the header first so a new plate has its RecID before wells and curve are written;
        /// the form closes only if the header save succeeds.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {

            if (Update())
            {

                UpdateAllDetail();
                UpdateStandardFormula();
                Close();
            }
        }

        /// <summary>
        /// Saves one well at zero-based position (intRow, intCol), first recalculating its
        /// concentration unless it is a standard well.
        /// </summary>
        private bool UpdateDetail(frmIgeDetectControl frmcontrol, int intRow, int intCol)
        {
            string strSQL = "";
            if (!frmcontrol.chkIsStandardFormula.Checked)
            {
                // Sample wells get dilution × round(formula(OD), 4); e.g. OD giving 1.2345 with
                // dilution 100 gives 123.45. Standard wells keep their entered concentration,
                // which serves as the curve's Y value.
                frmcontrol.txtCalValue.Text = CvtFunc.ToString(CvtFunc.ToDouble(frmcontrol.txtDilutionFactor.Text) * Math.Round(DataFunctions.GetCalValueFromFormula(CvtFunc.ToDouble(frmcontrol.txtODValue.Text), this.txtStandardFormula.Text), 4));
            }
          
            // A well with a stored RecID is updated; otherwise a row is inserted under the current
            // header.
            if (CvtFunc.ToLong(frmcontrol.txtRecID.Text) > 0)
            {
                strSQL = @"Update IgEDetectDetail Set Rows='{0}'
                                                      ,Cols='{1}'
                                                      ,SickPersonID='{2}'
                                                      ,DetectLabel='{3}'
                                                      ,ODValue='{4}'
                                                      ,CalValue='{5}'
                                                      ,IsStandardFormula='{6}' 
                                                      ,DilutionFactor='{7}'
                              Where RecID='{8}'";
                strSQL = string.Format(strSQL, intRow, intCol, SqlText(frmcontrol.txtSickRecID.Text), SqlText(frmcontrol.txtDetectLabel.Text),
                                                   CvtFunc.ToDouble(frmcontrol.txtODValue.Text), CvtFunc.ToDouble(frmcontrol.txtCalValue.Text),
                                                   frmcontrol.chkIsStandardFormula.Checked ? 1 : 0, CvtFunc.ToDouble(frmcontrol.txtDilutionFactor.Text),
                                                   SqlText(frmcontrol.txtRecID.Text));
                mdbcon.ExecuteSql(strSQL);
            }
            else
            {
                strSQL = @" Insert Into IgEDetectDetail (HdrRecID,Rows,Cols,SickPersonID,DetectLabel,ODValue,CalValue,IsStandardFormula,DilutionFactor)
                        Values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}') ";
                strSQL = string.Format(strSQL, mlngRecID, intRow, intCol, SqlText(frmcontrol.txtSickRecID.Text), SqlText(frmcontrol.txtDetectLabel.Text),
                                                   CvtFunc.ToDouble(frmcontrol.txtODValue.Text), CvtFunc.ToDouble(frmcontrol.txtCalValue.Text),
                                                   frmcontrol.chkIsStandardFormula.Checked ? 1 : 0, CvtFunc.ToDouble(frmcontrol.txtDilutionFactor.Text));
                strSQL += ";select @@identity";
                // The new id is kept in the well, so the next save updates this row. The method
                // returns true in every case.
                frmcontrol.txtRecID.Text = CvtFunc.ToString(mdbcon.GetObjectValue(strSQL));
            }
            return true;
        }

        /// <summary>
        /// Saves the wells, opens the label and patient dialog for this plate, then reloads and
        /// saves again.
        /// </summary>
        private void btnSelPerson_Click(object sender, EventArgs e)
        {
            if (!mblnPosted)
            {
                // A new plate is saved first so the dialog receives a real RecID.
                if (mlngRecID == 0)
                {
                    if (!Update())
                        return;

                }
                // Saving before the dialog lets it see the wells' current values.
                UpdateAllDetail();
            }

            frmIgESetDetectLabel dlg = new frmIgESetDetectLabel(mlngRecID.ToString());
            dlg.mFormulaType = mFormulaType;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.ShowDialog();
            // Reload, save, reload: picks up what the dialog wrote, recalculates concentrations
            // with any new dilution factors, then shows the stored result. This runs whether or
            // not the plate is posted.
            ShowDetailInfo();
            UpdateAllDetail();
            ShowDetailInfo();
        }
        /// <summary>
        /// Saves every well inside the size in the text boxes; missing cells are skipped.
        /// </summary>
        private void UpdateAllDetail()
        {
            int row = CvtFunc.ToInt(txtRow.Text);
            int col = CvtFunc.ToInt(txtCol.Text);
            for (int rowSeqNo = 0; rowSeqNo < row; rowSeqNo++)
            {
                for (int colSeqNo = 0; colSeqNo < col; colSeqNo++)
                {

                    frmIgeDetectControl frmcontrol = tlpDetail.GetControlFromPosition(colSeqNo, rowSeqNo) as frmIgeDetectControl;
                    if (frmcontrol != null)
                    {
                        UpdateDetail(frmcontrol, rowSeqNo, colSeqNo);
                    }

                }
            }
        }

        /// <summary>
        /// No range check here; btnExcel_Click checks before calling this handler.
        /// </summary>
        private void btnSetCheckPanel_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("确定检测版规格是 " + this.txtRow.Text + "  X  " + this.txtCol.Text + " ? ", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The grid is built before the status changes, and assigning SetGrid runs
                // InitControl again, which disables grpSize.
                InittlpDetail();
                AddControlToPanel();
                InitControl();
                MFormType = FormType.SetGrid;
            }
        }

        /// <summary>
        /// Saves everything, then fills #tmpDetectInfo with one row per plate row and 12 column
        /// groups for the report.
        /// </summary>
        private void PrintRpt(DBAccess dbcon, string strHdrRecID, bool blnWithAll)
        {
            // A refused header save stops the print.
            if (Update())
            {
                UpdateAllDetail();
                UpdateStandardFormula();
            }
            else
                return;
            // A new plate gets its RecID from the save above, after the caller passed it.
            strHdrRecID = mlngRecID.ToString();
            string strSQL = "";


            // Temp tables belong to the connection's session, so the same dbcon must build the
            // table and run the report; any earlier copy is dropped first.
            DataFunctions.DelTemporyTable(dbcon, "#tmpDetectInfo");


            strSQL = @"Create Table #tmpDetectInfo ( 
                             RecID int identity(1,1), 
                             RowSeqNo char not null default '',
                             DetectID char(20) not null default '',
                             CheckName char(20) not null default '',
                             CheckDate DateTime NULL,
                             StandardFormula varchar(150) not null default '',
                             ParaR decimal(18,8) default 0,                            
                             Remark varchar(500) not null default '',
                            ";
            // Each pass appends the column template and formats the whole string; earlier groups
            // no longer contain {0}, so only the new group gets the number, e.g. i=3 gives ID3,
            // OD3, CalValue3.
            for (int i = 1; i <= 12; i++)
            {
                strSQL += @" ID{0} varchar(20) not null default '',
                            OD{0} decimal(18,6) not null default 0,
                            CalValue{0} decimal(18,6) not null default 0,
                            SickPersonName{0} varchar(40) not null default '',
                            SickPersonID{0} char(16) not null default '',
                            DilutionFactor{0}  decimal(18,2) null,";
                strSQL = string.Format(strSQL, i.ToString());
            }
            strSQL += " DetectRecID int  not null default 0 )";
            dbcon.ExecuteSql(strSQL);
            // Stored rows are zero-based, so a plate whose highest row is 7 prints 8 rows.
            int printRows = CvtFunc.ToInt(dbcon.GetValue("select max(Rows) From IgEDetectDetail where HdrRecID='" + strHdrRecID + "'")) + 1;
            for (int RowSeqNo = 1; RowSeqNo <= printRows; RowSeqNo++)
            {
                // Each printed row copies the header fields and gets the same row label as the
                // screen.
                string strRowSeqNo = BaseFunctions.SetCharRow(RowSeqNo.ToString());
                strSQL = @"Insert Into #tmpDetectInfo (RowSeqNo,DetectRecID,DetectID,CheckName,CheckDate,StandardFormula,ParaR,Remark)
                      Select '{1}',RecID,DetectID,CheckName,CheckDate,StandardFormula,ParaR,Remark From IgEDetectHdr Where RecID='{0}'";
                strSQL = string.Format(strSQL, strHdrRecID, strRowSeqNo);
                dbcon.ExecuteSql(strSQL);
                // Always fills 12 column groups; groups with no matching well keep their defaults.
                for (int ColSeqNo = 1; ColSeqNo <= 12; ColSeqNo++)
                {
                    strSQL = @"Update #tmpDetectInfo Set 
                               ID{1}=B.DetectLabel ,
                               OD{1}=B.ODValue,
                               CalValue{1}=B.CalValue,
                               SickPersonID{1}=B.SickPersonID,  
                               DilutionFactor{1}=B.DilutionFactor                  
                               From IgEDetectDetail B Where #tmpDetectInfo.DetectRecID=B.HdrRecID and B.HdrRecID='{0}' and Cols='{2}' and Rows='{3}' and RowSeqNo='{4}'";
                    // Example: printed row 2, column 5 reads the well stored at Rows=1, Cols=4.
                    strSQL = string.Format(strSQL, strHdrRecID, ColSeqNo, ColSeqNo - 1, RowSeqNo - 1, strRowSeqNo);
                    dbcon.ExecuteSql(strSQL);
                    // A column with neither label nor patient gets a null dilution factor rather
                    // than a number.
                    strSQL = @"Update #tmpDetectInfo Set DilutionFactor{0}=null where ID{0}='' and SickPersonID{0}=''";
                    strSQL = string.Format(strSQL, ColSeqNo);
                    dbcon.ExecuteSql(strSQL);
                    // Patient names come from msickperson, matched on the patient id copied above.
                    strSQL = @"Update #tmpDetectInfo Set SickPersonName{0}=B.SickName From msickperson B where #tmpDetectInfo.SickPersonID{0}=B.SickRecID";
                    strSQL = string.Format(strSQL, ColSeqNo.ToString());
                    dbcon.ExecuteSql(strSQL);
                }
            }
            PrintInfo printInfo = new PrintInfo();
            Report report = new Report();
            report.OeDailyCashSalesPaymentReport(dbcon, printInfo, blnWithAll);
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            // Clicking the main part opens the drop-down instead of printing.
            btnPreview.ShowDropDown();
        }

        private void 打印面板ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Each print opens its own connection, disposed when printing returns, which also ends
            // the temp table's session.
            using (DBAccess dbcon = new DBAccess(false, false))
            {
                PrintRpt(dbcon, mlngRecID.ToString(), false);
            }
        }

        private void 打印检测结果ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (DBAccess dbcon = new DBAccess(false, false))
            {

                PrintRpt(dbcon, mlngRecID.ToString(), true);
            }
        }

        /// <summary>
        /// Disposes designer components and then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: the grid defaults to 8 rows and 12 columns, and txtRow and txtCol start
        /// at 8 and 12, matching the size limits.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIgEdetectInfo));
            this.toolStrip1 = new ToolStrip();
            this.btnExit = new ToolStripButton();
            this.btnHelp = new ToolStripButton();
            this.btnNew = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnDel = new ToolStripButton();
            this.btnSetCheckPanel = new ToolStripButton();
            this.btnExcel = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.btnSelPerson = new ToolStripButton();
            this.btnSelectFormulaFromDB = new ToolStripButton();
            this.btnGenFormula = new ToolStripButton();
            this.btnFinishSelect = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnPosted = new ToolStripButton();
            this.btnPreview = new ToolStripSplitButton();
            this.打印面板ToolStripMenuItem = new ToolStripMenuItem();
            this.打印检测结果ToolStripMenuItem = new ToolStripMenuItem();
            this.groupBox1 = new GroupBox();
            this.grpSize = new GroupBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.txtCol = new TextBox();
            this.txtRow = new TextBox();
            this.txtStandardFormulaRecID = new TextBox();
            this.label7 = new Label();
            this.txtDetectID = new TextBox();
            this.label3 = new Label();
            this.label6 = new Label();
            this.dtpDate = new DateTimePicker();
            this.txtParaR = new TextBox();
            this.label5 = new Label();
            this.label2 = new Label();
            this.txtStandardFormula = new TextBox();
            this.label4 = new Label();
            this.label1 = new Label();
            this.txtRemark = new TextBox();
            this.txtCheckName = new TextBox();
            this.grpDetail = new GroupBox();
            this.tlpRows = new TableLayoutPanel();
            this.tlpColumns = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.tlpDetail = new TableLayoutPanel();
            this.OFDSelectExcel = new OpenFileDialog();
            this.toolStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpSize.SuspendLayout();
            this.grpDetail.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnExit,
            this.btnHelp,
            this.btnNew,
            this.btnSave,
            this.btnDel,
            this.btnSetCheckPanel,
            this.btnExcel,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.btnSelPerson,
            this.btnSelectFormulaFromDB,
            this.btnGenFormula,
            this.btnFinishSelect,
            this.toolStripSeparator3,
            this.btnPosted,
            this.btnPreview});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1066, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnExit
            // 
            this.btnExit.Alignment = ToolStripItemAlignment.Right;
            this.btnExit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = ((Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(23, 22);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnHelp.Image = ((Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(23, 22);
            this.btnHelp.Text = "帮助";
            // 
            // btnNew
            // 
            this.btnNew.Image = ((Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(52, 22);
            this.btnNew.Text = "添加";
            this.btnNew.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Image = ((Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(52, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.Image = ((Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new Size(52, 22);
            this.btnDel.Text = "删除";
            this.btnDel.Visible = false;
            // 
            // btnSetCheckPanel
            // 
            this.btnSetCheckPanel.Image = ((Image)(resources.GetObject("btnSetCheckPanel.Image")));
            this.btnSetCheckPanel.ImageTransparentColor = Color.Magenta;
            this.btnSetCheckPanel.Name = "btnSetCheckPanel";
            this.btnSetCheckPanel.Size = new Size(88, 22);
            this.btnSetCheckPanel.Text = "设置检测板";
            this.btnSetCheckPanel.Click += new EventHandler(this.btnSetCheckPanel_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Image = ((Image)(resources.GetObject("btnExcel.Image")));
            this.btnExcel.ImageTransparentColor = Color.Magenta;
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new Size(100, 22);
            this.btnExcel.Text = "导入检测结果";
            this.btnExcel.Click += new EventHandler(this.btnExcel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // btnSelPerson
            // 
            this.btnSelPerson.Image = ((Image)(resources.GetObject("btnSelPerson.Image")));
            this.btnSelPerson.ImageTransparentColor = Color.Magenta;
            this.btnSelPerson.Name = "btnSelPerson";
            this.btnSelPerson.Size = new Size(160, 22);
            this.btnSelPerson.Text = "稀释浓度更改与选择患者";
            this.btnSelPerson.Visible = false;
            this.btnSelPerson.Click += new EventHandler(this.btnSelPerson_Click);
            // 
            // btnSelectFormulaFromDB
            // 
            this.btnSelectFormulaFromDB.Image = ((Image)(resources.GetObject("btnSelectFormulaFromDB.Image")));
            this.btnSelectFormulaFromDB.ImageTransparentColor = Color.Magenta;
            this.btnSelectFormulaFromDB.Name = "btnSelectFormulaFromDB";
            this.btnSelectFormulaFromDB.Size = new Size(164, 22);
            this.btnSelectFormulaFromDB.Text = "特异性IgG4标准曲线选择";
            this.btnSelectFormulaFromDB.Visible = false;
            this.btnSelectFormulaFromDB.Click += new EventHandler(this.btnSelectFormulaFromDB_Click);
            // 
            // btnGenFormula
            // 
            this.btnGenFormula.Image = ((Image)(resources.GetObject("btnGenFormula.Image")));
            this.btnGenFormula.ImageTransparentColor = Color.Magenta;
            this.btnGenFormula.Name = "btnGenFormula";
            this.btnGenFormula.Size = new Size(164, 22);
            this.btnGenFormula.Text = "生成特异性IgG4标准曲线";
            this.btnGenFormula.Visible = false;
            this.btnGenFormula.Click += new EventHandler(this.btnGenFormula_Click);
            // 
            // btnFinishSelect
            // 
            this.btnFinishSelect.ImageTransparentColor = Color.Magenta;
            this.btnFinishSelect.Name = "btnFinishSelect";
            this.btnFinishSelect.Size = new Size(60, 22);
            this.btnFinishSelect.Text = "完成选择";
            this.btnFinishSelect.Visible = false;
            this.btnFinishSelect.Click += new EventHandler(this.btnFinishSelect_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 25);
            // 
            // btnPosted
            // 
            this.btnPosted.Image = ((Image)(resources.GetObject("btnPosted.Image")));
            this.btnPosted.ImageTransparentColor = Color.Magenta;
            this.btnPosted.Name = "btnPosted";
            this.btnPosted.Size = new Size(112, 22);
            this.btnPosted.Text = "检测完成并提交";
            this.btnPosted.Visible = false;
            this.btnPosted.Click += new EventHandler(this.btnPosted_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.DropDownItems.AddRange(new ToolStripItem[] {
            this.打印面板ToolStripMenuItem,
            this.打印检测结果ToolStripMenuItem});
            this.btnPreview.Image = ((Image)(resources.GetObject("btnPreview.Image")));
            this.btnPreview.ImageTransparentColor = Color.Magenta;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(100, 22);
            this.btnPreview.Text = "打印检测版";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // 打印面板ToolStripMenuItem
            // 
            this.打印面板ToolStripMenuItem.Name = "打印面板ToolStripMenuItem";
            this.打印面板ToolStripMenuItem.Size = new Size(148, 22);
            this.打印面板ToolStripMenuItem.Text = "打印面板";
            this.打印面板ToolStripMenuItem.Click += new EventHandler(this.打印面板ToolStripMenuItem_Click);
            // 
            // 打印检测结果ToolStripMenuItem
            // 
            this.打印检测结果ToolStripMenuItem.Name = "打印检测结果ToolStripMenuItem";
            this.打印检测结果ToolStripMenuItem.Size = new Size(148, 22);
            this.打印检测结果ToolStripMenuItem.Text = "打印检测结果";
            this.打印检测结果ToolStripMenuItem.Click += new EventHandler(this.打印检测结果ToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.grpSize);
            this.groupBox1.Controls.Add(this.txtStandardFormulaRecID);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtDetectID);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dtpDate);
            this.groupBox1.Controls.Add(this.txtParaR);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtStandardFormula);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtRemark);
            this.groupBox1.Controls.Add(this.txtCheckName);
            this.groupBox1.Location = new Point(2, 24);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1060, 134);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "检测概要信息";
            // 
            // grpSize
            // 
            this.grpSize.Controls.Add(this.label9);
            this.grpSize.Controls.Add(this.label8);
            this.grpSize.Controls.Add(this.txtCol);
            this.grpSize.Controls.Add(this.txtRow);
            this.grpSize.Location = new Point(672, 10);
            this.grpSize.Name = "grpSize";
            this.grpSize.Size = new Size(104, 60);
            this.grpSize.TabIndex = 29;
            this.grpSize.TabStop = false;
            this.grpSize.Text = "规格";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(24, 38);
            this.label9.Name = "label9";
            this.label9.Size = new Size(17, 12);
            this.label9.TabIndex = 30;
            this.label9.Text = "列";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(24, 16);
            this.label8.Name = "label8";
            this.label8.Size = new Size(17, 12);
            this.label8.TabIndex = 29;
            this.label8.Text = "行";
            // 
            // txtCol
            // 
            this.txtCol.Location = new Point(48, 34);
            this.txtCol.Name = "txtCol";
            this.txtCol.Size = new Size(44, 21);
            this.txtCol.TabIndex = 28;
            this.txtCol.Text = "12";
            this.txtCol.TextAlign = HorizontalAlignment.Right;
            // 
            // txtRow
            // 
            this.txtRow.Location = new Point(48, 12);
            this.txtRow.Name = "txtRow";
            this.txtRow.Size = new Size(44, 21);
            this.txtRow.TabIndex = 27;
            this.txtRow.Text = "8";
            this.txtRow.TextAlign = HorizontalAlignment.Right;
            // 
            // txtStandardFormulaRecID
            // 
            this.txtStandardFormulaRecID.BackColor = Color.Snow;
            this.txtStandardFormulaRecID.Location = new Point(542, 46);
            this.txtStandardFormulaRecID.Name = "txtStandardFormulaRecID";
            this.txtStandardFormulaRecID.ReadOnly = true;
            this.txtStandardFormulaRecID.Size = new Size(100, 21);
            this.txtStandardFormulaRecID.TabIndex = 26;
            this.txtStandardFormulaRecID.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(452, 50);
            this.label7.Name = "label7";
            this.label7.Size = new Size(83, 12);
            this.label7.TabIndex = 25;
            this.label7.Text = "标准方差RecID";
            this.label7.Visible = false;
            // 
            // txtDetectID
            // 
            this.txtDetectID.BackColor = Color.Snow;
            this.txtDetectID.Location = new Point(102, 22);
            this.txtDetectID.Name = "txtDetectID";
            this.txtDetectID.Size = new Size(168, 21);
            this.txtDetectID.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(30, 24);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "检测编号";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(452, 24);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 22;
            this.label6.Text = "检测日期";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new Point(510, 20);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(132, 21);
            this.dtpDate.TabIndex = 21;
            this.dtpDate.Tag = "A";
            // 
            // txtParaR
            // 
            this.txtParaR.BackColor = Color.Snow;
            this.txtParaR.Location = new Point(334, 46);
            this.txtParaR.Name = "txtParaR";
            this.txtParaR.ReadOnly = true;
            this.txtParaR.Size = new Size(100, 21);
            this.txtParaR.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(274, 50);
            this.label5.Name = "label5";
            this.label5.Size = new Size(59, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "相关系数r";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "标准曲线方程";
            // 
            // txtStandardFormula
            // 
            this.txtStandardFormula.BackColor = Color.Snow;
            this.txtStandardFormula.Location = new Point(102, 46);
            this.txtStandardFormula.Name = "txtStandardFormula";
            this.txtStandardFormula.ReadOnly = true;
            this.txtStandardFormula.Size = new Size(168, 21);
            this.txtStandardFormula.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(28, 74);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "详细说明";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(280, 24);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "检测人";
            // 
            // txtRemark
            // 
            this.txtRemark.BackColor = Color.Snow;
            this.txtRemark.Location = new Point(102, 72);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new Size(674, 56);
            this.txtRemark.TabIndex = 12;
            // 
            // txtCheckName
            // 
            this.txtCheckName.BackColor = Color.Snow;
            this.txtCheckName.Location = new Point(334, 20);
            this.txtCheckName.Name = "txtCheckName";
            this.txtCheckName.Size = new Size(100, 21);
            this.txtCheckName.TabIndex = 9;
            // 
            // grpDetail
            // 
            this.grpDetail.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.grpDetail.Controls.Add(this.tlpRows);
            this.grpDetail.Controls.Add(this.tlpColumns);
            this.grpDetail.Controls.Add(this.panel1);
            this.grpDetail.Location = new Point(2, 158);
            this.grpDetail.Name = "grpDetail";
            this.grpDetail.Size = new Size(1062, 491);
            this.grpDetail.TabIndex = 14;
            this.grpDetail.TabStop = false;
            this.grpDetail.Text = "明细";
            // 
            // tlpRows
            // 
            this.tlpRows.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)));
            this.tlpRows.ColumnCount = 1;
            this.tlpRows.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpRows.Location = new Point(4, 30);
            this.tlpRows.Name = "tlpRows";
            this.tlpRows.RowCount = 8;
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpRows.Size = new Size(20, 454);
            this.tlpRows.TabIndex = 37;
            // 
            // tlpColumns
            // 
            this.tlpColumns.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tlpColumns.ColumnCount = 12;
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333333F));
            this.tlpColumns.Location = new Point(24, 14);
            this.tlpColumns.Name = "tlpColumns";
            this.tlpColumns.RowCount = 1;
            this.tlpColumns.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpColumns.Size = new Size(1034, 15);
            this.tlpColumns.TabIndex = 36;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tlpDetail);
            this.panel1.Location = new Point(24, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1036, 454);
            this.panel1.TabIndex = 30;
            // 
            // tlpDetail
            // 
            this.tlpDetail.ColumnCount = 12;
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.333402F));
            this.tlpDetail.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8.332569F));
            this.tlpDetail.Dock = DockStyle.Fill;
            this.tlpDetail.Location = new Point(0, 0);
            this.tlpDetail.Margin = new Padding(0);
            this.tlpDetail.Name = "tlpDetail";
            this.tlpDetail.RowCount = 8;
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.RowStyles.Add(new RowStyle(SizeType.Percent, 12.5F));
            this.tlpDetail.Size = new Size(1036, 454);
            this.tlpDetail.TabIndex = 13;
            // 
            // frmIgEdetectInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1066, 648);
            this.Controls.Add(this.grpDetail);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmIgEdetectInfo";
            this.Text = "检测详细信息";
            this.Load += new EventHandler(this.frmIgEdetectInfo_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpSize.ResumeLayout(false);
            this.grpSize.PerformLayout();
            this.grpDetail.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
