using TALVANEX.Commons;
namespace TALVANEX.XH.IgE
{
    partial class frmIgESetDetectLabel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIgESetDetectLabel));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnExit = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.grpSet = new System.Windows.Forms.GroupBox();
            this.dgvSet = new System.Windows.Forms.DataGridView();
            this.colSeqNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCharRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCols = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLabelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDilutionFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSickRecID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSickName = new TALVANEX.Controls.GridColumn.TextLookUpColumn();
            this.toolStrip1.SuspendLayout();
            this.grpSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExit,
            this.btnHelp,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(709, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnExit
            // 
            this.btnExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(23, 22);
            this.btnExit.Text = "退出";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(23, 22);
            this.btnHelp.Text = "帮助";
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(52, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpSet
            // 
            this.grpSet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSet.Controls.Add(this.dgvSet);
            this.grpSet.Location = new System.Drawing.Point(6, 26);
            this.grpSet.Name = "grpSet";
            this.grpSet.Size = new System.Drawing.Size(698, 510);
            this.grpSet.TabIndex = 12;
            this.grpSet.TabStop = false;
            // 
            // dgvSet
            // 
            this.dgvSet.AllowUserToAddRows = false;
            this.dgvSet.AllowUserToDeleteRows = false;
            this.dgvSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSeqNo,
            this.colRow,
            this.colCharRow,
            this.colCols,
            this.colLabelID,
            this.colDilutionFactor,
            this.colSickRecID,
            this.colSickName});
            this.dgvSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSet.Location = new System.Drawing.Point(3, 17);
            this.dgvSet.Name = "dgvSet";
            this.dgvSet.RowTemplate.Height = 23;
            this.dgvSet.Size = new System.Drawing.Size(692, 490);
            this.dgvSet.TabIndex = 0;
            this.dgvSet.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSet_CellContentClick);
            // 
            // colSeqNo
            // 
            this.colSeqNo.HeaderText = "序号";
            this.colSeqNo.Name = "colSeqNo";
            this.colSeqNo.Width = 30;
            // 
            // colRow
            // 
            this.colRow.HeaderText = "行";
            this.colRow.Name = "colRow";
            this.colRow.Visible = false;
            this.colRow.Width = 30;
            // 
            // colCharRow
            // 
            this.colCharRow.HeaderText = "行";
            this.colCharRow.Name = "colCharRow";
            this.colCharRow.Width = 30;
            // 
            // colCols
            // 
            this.colCols.HeaderText = "列";
            this.colCols.Name = "colCols";
            this.colCols.Width = 30;
            // 
            // colLabelID
            // 
            this.colLabelID.HeaderText = "标签编号";
            this.colLabelID.Name = "colLabelID";
            // 
            // colDilutionFactor
            // 
            this.colDilutionFactor.HeaderText = "稀释倍数";
            this.colDilutionFactor.Name = "colDilutionFactor";
            // 
            // colSickRecID
            // 
            this.colSickRecID.HeaderText = "患者编号";
            this.colSickRecID.Name = "colSickRecID";
            // 
            // colSickName
            // 
            this.colSickName.HeaderText = "患者姓名";
            this.colSickName.Name = "colSickName";
            // 
            // frmIgESetDetectLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 538);
            this.Controls.Add(this.grpSet);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmIgESetDetectLabel";
            this.Text = "检测板设置";
            this.Load += new System.EventHandler(this.frmIgESetDetectLabel_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.grpSet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.GroupBox grpSet;
        private System.Windows.Forms.DataGridView dgvSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSeqNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCharRow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCols;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLabelID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDilutionFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSickRecID;
        private TALVANEX.Controls.GridColumn.TextLookUpColumn colSickName;
    }
}
