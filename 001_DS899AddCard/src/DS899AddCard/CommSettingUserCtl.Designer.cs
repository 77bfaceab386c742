namespace DORDETEC.Tools.DS899AddCard
{
    partial class CommSettingUserCtl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbPorts = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPorts.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbPorts
            // 
            this.cmbPorts.Location = new System.Drawing.Point(89, 5);
            this.cmbPorts.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPorts.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbPorts.Size = new System.Drawing.Size(74, 21);
            this.cmbPorts.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(7, 8);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(67, 14);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "通信串口：";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // CommSettingUserCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.cmbPorts);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "CommSettingUserCtl";
            this.Size = new System.Drawing.Size(173, 31);
            this.Load += new System.EventHandler(this.CommSettingUserCtl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbPorts.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        private DevExpress.XtraEditors.ComboBoxEdit cmbPorts;
        private System.Windows.Forms.Label lblName;
        #endregion
    }
}
