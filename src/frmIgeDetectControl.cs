using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVANEX.XH.IgE
{
    //检测体控件
    public partial class frmIgeDetectControl : Form
    {
        /// <summary>
        /// Setting this changes nothing on screen; SetFormColor and SetlblText read it only when
        /// called.
        /// </summary>
        public bool mblnIsStandardFormula = false;
        public bool IsStandardFormula
        {
            get { return mblnIsStandardFormula; }
            set { mblnIsStandardFormula = value; }
        }

        public string mstrSickRecID = "";
      
        public double mdblOrigValue = 0;
        public double OrigValue
        {
            get { return mdblOrigValue; }
            set { mdblOrigValue = value; }
        }
        public double mdblExamValue = 0;
        public double ExamValue
        {
            get { return mdblExamValue; }
            set { mdblExamValue = value; }
        }

        /// <summary>
        /// Stays 100 unless a caller sets it.
        /// </summary>
        public double mDilutionFactor = 100;//用于稀释曲线
        public double DilutionFactor
        {
            get { return mDilutionFactor; }
            set { mDilutionFactor = value; }
        }

        public string SickRecID
        {
            get { return mstrSickRecID; }
            set { mstrSickRecID = value; }
        }
        public string mstrRecID = "0";
        public string RecID
        {
            get { return mstrRecID; }
            set { mstrRecID = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public frmIgeDetectControl()
        {
            InitializeComponent();            
        }
        private void SetFormColor()
        {
            if (mblnIsStandardFormula)
            {
                this.ForeColor = Color.LightGray;
            }
            else
            {
                this.ForeColor = Color.Moccasin;
            }
        }
        /// <summary>
        /// Calibration wells get an empty ID caption; other wells keep theirs.
        /// </summary>
        private void SetlblText()
        {
            if (mblnIsStandardFormula)
            {
                lblID.Text = "";
            }
            else
            {
            }
        }
        /// <summary>
        /// The checkbox is hidden here, so only code that sets Checked can make the concentration
        /// box editable; the label and concentration start read-only.
        /// </summary>
        private void frmIgeDetectControl_Load(object sender, EventArgs e)
        {
            
            chkIsStandardFormula.Visible = false;
            txtDetectLabel.ReadOnly = true;            
            txtCalValue.ReadOnly = true;
        }

        private void chkIsStandardFormula_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsStandardFormula.Checked)
            {
                txtCalValue.ReadOnly = false;
                txtCalValue.Focus();
            }
            else
            {
               
            }
        }

        private void txtStandardValue_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnSickDetail_Click(object sender, EventArgs e)
        {
            // The well is too small to show its patient ID and dilution, so they are shown here.
            MessageBox.Show("患者编号：" + txtSickRecID.Text + "\n稀释倍数：" + txtDilutionFactor.Text);
        }

        /// <summary>
        /// Also wired to the ID label, checkbox, label box and concentration box, so hovering over
        /// them shows the button as well.
        /// </summary>
        private void frmIgeDetectControl_MouseHover(object sender, EventArgs e)
        {
            btnSickDetail.Visible = true;     
        }

        /// <summary>
        /// Wired to the form itself, which also raises MouseLeave when the pointer moves onto the
        /// button, its child, and to the children that show the button, since the pointer may
        /// leave the well straight from one of them: the button hides only once the pointer is
        /// outside the well.
        /// </summary>
        private void frmIgeDetectControl_MouseLeave(object sender, EventArgs e)
        {
            if (!ClientRectangle.Contains(PointToClient(Cursor.Position))) btnSickDetail.Visible = false;
        }      
    }
}
