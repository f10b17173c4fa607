using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TALVANEX.DB;

namespace TALVANEX.Commons
{
    /// <summary>
    /// Lists the rows of a query; choosing a row (double-click or Enter) closes it with
    /// HaveReturnValue true, closing it otherwise leaves it false.
    /// </summary>
    public class frmLookUp_Cust : Form
    {
        private readonly DataGridView dgvLookUp = new DataGridView();
        private readonly string mstrQuery;
        private DataRow mReturnRow;

        /// <summary>
        /// The last two arguments (a default value and a key field) are not needed to list or choose.
        /// </summary>
        public frmLookUp_Cust(DBAccess dbcon, string strQuery, string strTitle, string strDefaultValue, string strKeyField)
        {
            mstrQuery = strQuery;
            Text = strTitle;
            Size = new System.Drawing.Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            dgvLookUp.Dock = DockStyle.Fill;
            dgvLookUp.ReadOnly = true;
            dgvLookUp.AllowUserToAddRows = false;
            dgvLookUp.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvLookUp.DataSource = dbcon.GetDataTable(strQuery);
            dgvLookUp.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) ChooseRow(); };
            Controls.Add(dgvLookUp);
        }

        public bool HaveReturnValue
        {
            get { return mReturnRow != null; }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                ChooseRow();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ChooseRow()
        {
            if (dgvLookUp.CurrentRow == null) return;
            mReturnRow = ((DataRowView)dgvLookUp.CurrentRow.DataBoundItem).Row;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The chosen row's value of a column, found also by its source name when the query shows
        /// it under an alias ("SickRecID as 患者编号").
        /// </summary>
        public string GetReturnValue(string strField)
        {
            if (!mReturnRow.Table.Columns.Contains(strField))
            {
                Match alias = Regex.Match(mstrQuery, @"\b" + Regex.Escape(strField) + @"\s+as\s+([^\s,]+)", RegexOptions.IgnoreCase);
                if (alias.Success) strField = alias.Groups[1].Value;
            }
            return CvtFunc.ToString(mReturnRow[strField]);
        }
    }
}
