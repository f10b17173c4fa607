namespace TALVANEX.XH.IgE
{
    partial class frmIgeDetectControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblID = new System.Windows.Forms.Label();
            this.lblODValue = new System.Windows.Forms.Label();
            this.lblExamValue = new System.Windows.Forms.Label();
            this.chkIsStandardFormula = new System.Windows.Forms.CheckBox();
            this.lblSickName = new System.Windows.Forms.Label();
            this.txtDetectLabel = new System.Windows.Forms.TextBox();
            this.txtSickRecID = new System.Windows.Forms.TextBox();
            this.txtODValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCalValue = new System.Windows.Forms.TextBox();
            this.txtRecID = new System.Windows.Forms.TextBox();
            this.btnSickDetail = new System.Windows.Forms.Button();
            this.txtDilutionFactor = new System.Windows.Forms.TextBox();
            this.lblDilutionFactor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(2, 4);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(17, 12);
            this.lblID.TabIndex = 0;
            this.lblID.Text = "ID";
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblID.MouseHover += new System.EventHandler(this.frmIgeDetectControl_MouseHover);
            this.lblID.MouseLeave += new System.EventHandler(this.frmIgeDetectControl_MouseLeave);
            // 
            // lblODValue
            // 
            this.lblODValue.AutoSize = true;
            this.lblODValue.Location = new System.Drawing.Point(0, 18);
            this.lblODValue.Name = "lblODValue";
            this.lblODValue.Size = new System.Drawing.Size(29, 12);
            this.lblODValue.TabIndex = 1;
            this.lblODValue.Text = "OD：";
            this.lblODValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblExamValue
            // 
            this.lblExamValue.AutoSize = true;
            this.lblExamValue.Location = new System.Drawing.Point(0, 34);
            this.lblExamValue.Name = "lblExamValue";
            this.lblExamValue.Size = new System.Drawing.Size(41, 12);
            this.lblExamValue.TabIndex = 2;
            this.lblExamValue.Text = "浓度：";
            this.lblExamValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkIsStandardFormula
            // 
            this.chkIsStandardFormula.Location = new System.Drawing.Point(2, 18);
            this.chkIsStandardFormula.Name = "chkIsStandardFormula";
            this.chkIsStandardFormula.Size = new System.Drawing.Size(114, 16);
            this.chkIsStandardFormula.TabIndex = 3;
            this.chkIsStandardFormula.Text = "标准曲线";
            this.chkIsStandardFormula.UseVisualStyleBackColor = true;
            this.chkIsStandardFormula.CheckedChanged += new System.EventHandler(this.chkIsStandardFormula_CheckedChanged);
            this.chkIsStandardFormula.MouseHover += new System.EventHandler(this.frmIgeDetectControl_MouseHover);
            this.chkIsStandardFormula.MouseLeave += new System.EventHandler(this.frmIgeDetectControl_MouseLeave);
            // 
            // lblSickName
            // 
            this.lblSickName.AutoSize = true;
            this.lblSickName.Location = new System.Drawing.Point(2, 134);
            this.lblSickName.Name = "lblSickName";
            this.lblSickName.Size = new System.Drawing.Size(41, 12);
            this.lblSickName.TabIndex = 4;
            this.lblSickName.Text = "患者：";
            this.lblSickName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDetectLabel
            // 
            this.txtDetectLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDetectLabel.Location = new System.Drawing.Point(32, 2);
            this.txtDetectLabel.Name = "txtDetectLabel";
            this.txtDetectLabel.Size = new System.Drawing.Size(72, 14);
            this.txtDetectLabel.TabIndex = 5;
            this.txtDetectLabel.MouseHover += new System.EventHandler(this.frmIgeDetectControl_MouseHover);
            this.txtDetectLabel.MouseLeave += new System.EventHandler(this.frmIgeDetectControl_MouseLeave);
            // 
            // txtSickRecID
            // 
            this.txtSickRecID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSickRecID.Location = new System.Drawing.Point(36, 134);
            this.txtSickRecID.Name = "txtSickRecID";
            this.txtSickRecID.Size = new System.Drawing.Size(72, 14);
            this.txtSickRecID.TabIndex = 6;
            // 
            // txtODValue
            // 
            this.txtODValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtODValue.Location = new System.Drawing.Point(32, 18);
            this.txtODValue.Name = "txtODValue";
            this.txtODValue.ReadOnly = true;
            this.txtODValue.Size = new System.Drawing.Size(72, 14);
            this.txtODValue.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 174);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "计算值：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCalValue
            // 
            this.txtCalValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCalValue.Location = new System.Drawing.Point(32, 34);
            this.txtCalValue.Name = "txtCalValue";
            this.txtCalValue.Size = new System.Drawing.Size(72, 14);
            this.txtCalValue.TabIndex = 11;
            this.txtCalValue.MouseHover += new System.EventHandler(this.frmIgeDetectControl_MouseHover);
            this.txtCalValue.MouseLeave += new System.EventHandler(this.frmIgeDetectControl_MouseLeave);
            // 
            // txtRecID
            // 
            this.txtRecID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRecID.Location = new System.Drawing.Point(48, 174);
            this.txtRecID.Name = "txtRecID";
            this.txtRecID.Size = new System.Drawing.Size(72, 14);
            this.txtRecID.TabIndex = 12;
            this.txtRecID.Visible = false;
            // 
            // btnSickDetail
            // 
            this.btnSickDetail.BackColor = System.Drawing.SystemColors.Info;
            this.btnSickDetail.Location = new System.Drawing.Point(164, 0);
            this.btnSickDetail.Name = "btnSickDetail";
            this.btnSickDetail.Size = new System.Drawing.Size(12, 18);
            this.btnSickDetail.TabIndex = 13;
            this.btnSickDetail.Text = "   显示详细信息";
            this.btnSickDetail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSickDetail.UseVisualStyleBackColor = false;
            this.btnSickDetail.Visible = false;
            this.btnSickDetail.Click += new System.EventHandler(this.btnSickDetail_Click);
            // 
            // txtDilutionFactor
            // 
            this.txtDilutionFactor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDilutionFactor.Location = new System.Drawing.Point(72, 244);
            this.txtDilutionFactor.Name = "txtDilutionFactor";
            this.txtDilutionFactor.Size = new System.Drawing.Size(72, 14);
            this.txtDilutionFactor.TabIndex = 14;
            this.txtDilutionFactor.Visible = false;
            // 
            // lblDilutionFactor
            // 
            this.lblDilutionFactor.AutoSize = true;
            this.lblDilutionFactor.Location = new System.Drawing.Point(-2, 246);
            this.lblDilutionFactor.Name = "lblDilutionFactor";
            this.lblDilutionFactor.Size = new System.Drawing.Size(77, 12);
            this.lblDilutionFactor.TabIndex = 15;
            this.lblDilutionFactor.Text = "稀释浓度值：";
            this.lblDilutionFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmIgeDetectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(178, 282);
            this.Controls.Add(this.lblDilutionFactor);
            this.Controls.Add(this.txtDilutionFactor);
            this.Controls.Add(this.btnSickDetail);
            this.Controls.Add(this.chkIsStandardFormula);
            this.Controls.Add(this.txtCalValue);
            this.Controls.Add(this.txtRecID);
            this.Controls.Add(this.lblExamValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtODValue);
            this.Controls.Add(this.txtSickRecID);
            this.Controls.Add(this.txtDetectLabel);
            this.Controls.Add(this.lblSickName);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.lblODValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmIgeDetectControl";
            this.Text = "frmIgeDetectControl";
            this.Load += new System.EventHandler(this.frmIgeDetectControl_Load);
            this.MouseLeave += new System.EventHandler(this.frmIgeDetectControl_MouseLeave);
            this.MouseHover += new System.EventHandler(this.frmIgeDetectControl_MouseHover);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblID;
        public System.Windows.Forms.Label lblODValue;
        public System.Windows.Forms.Label lblExamValue;
        public System.Windows.Forms.CheckBox chkIsStandardFormula;
        public System.Windows.Forms.Label lblSickName;
        public System.Windows.Forms.TextBox txtODValue;
        public System.Windows.Forms.TextBox txtDetectLabel;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtCalValue;
        public System.Windows.Forms.TextBox txtSickRecID;
        public System.Windows.Forms.TextBox txtRecID;
        private System.Windows.Forms.Button btnSickDetail;
        public System.Windows.Forms.TextBox txtDilutionFactor;
        public System.Windows.Forms.Label lblDilutionFactor;

    }
}
