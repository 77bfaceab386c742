namespace DORDETEC.Tools.DS899AddCard
{
    partial class DS899AddCardMngFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DS899AddCardMngFrm));
            this.barPermissionMng = new DevExpress.XtraBars.Bar();
            this.barBtnSetting = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnClose = new DevExpress.XtraBars.BarButtonItem();
            this.standaloneBarDockControl2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.grpLockInfo = new DevExpress.XtraEditors.GroupControl();
            this.grpCard = new DevExpress.XtraEditors.GroupControl();
            this.listCard = new DevExpress.XtraEditors.ListBoxControl();
            this.btnClearLockCard = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearCard = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteCard = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddCard = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddLockCard = new DevExpress.XtraEditors.SimpleButton();
            this.picResult = new System.Windows.Forms.PictureBox();
            this.barMngMain = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imgListSmall = new System.Windows.Forms.ImageList(this.components);
            this.barBtnGrpNew = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnGrpEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnGrpDelete = new DevExpress.XtraBars.BarButtonItem();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.statusMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusCom = new System.Windows.Forms.ToolStripStatusLabel();
            this.barBtnImport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnExport = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.grpLockInfo)).BeginInit();
            this.grpLockInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpCard)).BeginInit();
            this.grpCard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMngMain)).BeginInit();
            this.statusMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // barPermissionMng
            // 
            this.barPermissionMng.BarName = "Custom 2";
            this.barPermissionMng.DockCol = 0;
            this.barPermissionMng.DockRow = 0;
            this.barPermissionMng.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barPermissionMng.FloatLocation = new System.Drawing.Point(763, 207);
            this.barPermissionMng.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnClose)});
            this.barPermissionMng.OptionsBar.AllowQuickCustomization = false;
            this.barPermissionMng.OptionsBar.DrawDragBorder = false;
            this.barPermissionMng.OptionsBar.UseWholeRow = true;
            this.barPermissionMng.StandaloneBarDockControl = this.standaloneBarDockControl2;
            this.barPermissionMng.Text = "Custom 2";
            // 
            // barBtnSetting
            // 
            this.barBtnSetting.Caption = "Setting";
            this.barBtnSetting.Id = 16;
            this.barBtnSetting.ImageIndex = 8;
            this.barBtnSetting.Name = "barBtnSetting";
            this.barBtnSetting.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetting_ItemClick);
            // 
            // barBtnClose
            // 
            this.barBtnClose.Caption = "Exit";
            this.barBtnClose.Id = 9;
            this.barBtnClose.ImageIndex = 5;
            this.barBtnClose.Name = "barBtnClose";
            this.barBtnClose.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnClose_ItemClick);
            // 
            // standaloneBarDockControl2
            // 
            this.standaloneBarDockControl2.AutoSize = true;
            this.standaloneBarDockControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.standaloneBarDockControl2.Location = new System.Drawing.Point(0, 0);
            this.standaloneBarDockControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.standaloneBarDockControl2.Name = "standaloneBarDockControl2";
            this.standaloneBarDockControl2.Size = new System.Drawing.Size(1043, 26);
            this.standaloneBarDockControl2.Text = "standaloneBarDockControl2";
            // 
            // grpLockInfo
            // 
            this.grpLockInfo.Controls.Add(this.grpCard);
            this.grpLockInfo.Controls.Add(this.btnClearLockCard);
            this.grpLockInfo.Controls.Add(this.btnClearCard);
            this.grpLockInfo.Controls.Add(this.btnDeleteCard);
            this.grpLockInfo.Controls.Add(this.btnAddCard);
            this.grpLockInfo.Controls.Add(this.btnAddLockCard);
            this.grpLockInfo.Controls.Add(this.picResult);
            this.grpLockInfo.Location = new System.Drawing.Point(203, 49);
            this.grpLockInfo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grpLockInfo.Name = "grpLockInfo";
            this.grpLockInfo.Size = new System.Drawing.Size(629, 568);
            this.grpLockInfo.TabIndex = 39;
            this.grpLockInfo.Text = "Add Card Info";
            // 
            // grpCard
            // 
            this.grpCard.Controls.Add(this.listCard);
            this.grpCard.Location = new System.Drawing.Point(117, 44);
            this.grpCard.Name = "grpCard";
            this.grpCard.Size = new System.Drawing.Size(351, 359);
            this.grpCard.TabIndex = 22;
            this.grpCard.Text = "Cards";
            // 
            // listCard
            // 
            this.listCard.ColumnWidth = 110;
            this.listCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listCard.HorizontalScrollbar = true;
            this.listCard.ItemHeight = 20;
            this.listCard.Location = new System.Drawing.Point(2, 23);
            this.listCard.MultiColumn = true;
            this.listCard.Name = "listCard";
            this.listCard.Size = new System.Drawing.Size(347, 334);
            this.listCard.TabIndex = 17;
            // 
            // btnClearLockCard
            // 
            this.btnClearLockCard.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnClearLockCard.Appearance.Options.UseFont = true;
            this.btnClearLockCard.Location = new System.Drawing.Point(167, 421);
            this.btnClearLockCard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClearLockCard.Name = "btnClearLockCard";
            this.btnClearLockCard.Size = new System.Drawing.Size(97, 37);
            this.btnClearLockCard.TabIndex = 21;
            this.btnClearLockCard.Text = "Clear Lock";
            this.btnClearLockCard.Click += new System.EventHandler(this.btnClearLockCard_Click);
            // 
            // btnClearCard
            // 
            this.btnClearCard.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnClearCard.Appearance.Options.UseFont = true;
            this.btnClearCard.Location = new System.Drawing.Point(496, 145);
            this.btnClearCard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClearCard.Name = "btnClearCard";
            this.btnClearCard.Size = new System.Drawing.Size(72, 37);
            this.btnClearCard.TabIndex = 20;
            this.btnClearCard.Text = "Clear";
            this.btnClearCard.Click += new System.EventHandler(this.btnClearCard_Click);
            // 
            // btnDeleteCard
            // 
            this.btnDeleteCard.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnDeleteCard.Appearance.Options.UseFont = true;
            this.btnDeleteCard.Location = new System.Drawing.Point(496, 95);
            this.btnDeleteCard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnDeleteCard.Name = "btnDeleteCard";
            this.btnDeleteCard.Size = new System.Drawing.Size(72, 37);
            this.btnDeleteCard.TabIndex = 19;
            this.btnDeleteCard.Text = "Delete";
            this.btnDeleteCard.Click += new System.EventHandler(this.btnDeleteCard_Click);
            // 
            // btnAddCard
            // 
            this.btnAddCard.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnAddCard.Appearance.Options.UseFont = true;
            this.btnAddCard.Location = new System.Drawing.Point(496, 44);
            this.btnAddCard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAddCard.Name = "btnAddCard";
            this.btnAddCard.Size = new System.Drawing.Size(72, 37);
            this.btnAddCard.TabIndex = 18;
            this.btnAddCard.Text = "Add";
            this.btnAddCard.Click += new System.EventHandler(this.btnAddCard_Click);
            // 
            // btnAddLockCard
            // 
            this.btnAddLockCard.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnAddLockCard.Appearance.Options.UseFont = true;
            this.btnAddLockCard.Location = new System.Drawing.Point(321, 421);
            this.btnAddLockCard.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAddLockCard.Name = "btnAddLockCard";
            this.btnAddLockCard.Size = new System.Drawing.Size(97, 37);
            this.btnAddLockCard.TabIndex = 11;
            this.btnAddLockCard.Text = "Authorize";
            this.btnAddLockCard.Click += new System.EventHandler(this.btnAddLockCard_Click);
            // 
            // picResult
            // 
            this.picResult.Location = new System.Drawing.Point(271, 492);
            this.picResult.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(41, 36);
            this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picResult.TabIndex = 10;
            this.picResult.TabStop = false;
            // 
            // barMngMain
            // 
            this.barMngMain.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barPermissionMng});
            this.barMngMain.DockControls.Add(this.barDockControlTop);
            this.barMngMain.DockControls.Add(this.barDockControlBottom);
            this.barMngMain.DockControls.Add(this.barDockControlLeft);
            this.barMngMain.DockControls.Add(this.barDockControlRight);
            this.barMngMain.DockControls.Add(this.standaloneBarDockControl2);
            this.barMngMain.Form = this;
            this.barMngMain.Images = this.imgListSmall;
            this.barMngMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnClose,
            this.barBtnGrpNew,
            this.barBtnGrpEdit,
            this.barBtnGrpDelete,
            this.barBtnSetting,
            this.barBtnImport,
            this.barBtnExport});
            this.barMngMain.MaxItemId = 19;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            // 
            // imgListSmall
            // 
            this.imgListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListSmall.ImageStream")));
            this.imgListSmall.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListSmall.Images.SetKeyName(0, "新增.png");
            this.imgListSmall.Images.SetKeyName(1, "编辑.png");
            this.imgListSmall.Images.SetKeyName(2, "撤销.png");
            this.imgListSmall.Images.SetKeyName(3, "保存.png");
            this.imgListSmall.Images.SetKeyName(4, "删除.png");
            this.imgListSmall.Images.SetKeyName(5, "退出.png");
            this.imgListSmall.Images.SetKeyName(6, "MAR16.GIF");
            this.imgListSmall.Images.SetKeyName(7, "urn-content-classes-discussion16.gif");
            this.imgListSmall.Images.SetKeyName(8, "文件_15.png");
            this.imgListSmall.Images.SetKeyName(9, "导出.png");
            this.imgListSmall.Images.SetKeyName(10, "导入.png");
            // 
            // barBtnGrpNew
            // 
            this.barBtnGrpNew.Caption = "新建分组";
            this.barBtnGrpNew.Id = 11;
            this.barBtnGrpNew.Name = "barBtnGrpNew";
            // 
            // barBtnGrpEdit
            // 
            this.barBtnGrpEdit.Caption = "修改分组";
            this.barBtnGrpEdit.Id = 12;
            this.barBtnGrpEdit.Name = "barBtnGrpEdit";
            // 
            // barBtnGrpDelete
            // 
            this.barBtnGrpDelete.Caption = "删除分组";
            this.barBtnGrpDelete.Id = 13;
            this.barBtnGrpDelete.Name = "barBtnGrpDelete";
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMsg,
            this.statusCom});
            this.statusMain.Location = new System.Drawing.Point(0, 647);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(1043, 22);
            this.statusMain.TabIndex = 42;
            this.statusMain.Text = "statusStrip1";
            // 
            // statusMsg
            // 
            this.statusMsg.Name = "statusMsg";
            this.statusMsg.Size = new System.Drawing.Size(1028, 17);
            this.statusMsg.Spring = true;
            this.statusMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusCom
            // 
            this.statusCom.Name = "statusCom";
            this.statusCom.Size = new System.Drawing.Size(0, 17);
            // 
            // barBtnImport
            // 
            this.barBtnImport.Caption = "Import";
            this.barBtnImport.Id = 17;
            this.barBtnImport.ImageIndex = 10;
            this.barBtnImport.Name = "barBtnImport";
            this.barBtnImport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnImport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnImport_ItemClick);
            // 
            // barBtnExport
            // 
            this.barBtnExport.Caption = "Export";
            this.barBtnExport.Id = 18;
            this.barBtnExport.ImageIndex = 9;
            this.barBtnExport.Name = "barBtnExport";
            this.barBtnExport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnExport_ItemClick);
            // 
            // DS899AddCardMngFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1043, 669);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.grpLockInfo);
            this.Controls.Add(this.standaloneBarDockControl2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DS899AddCardMngFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DS899 Add Card Tools";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DS899AddCardMngFrm_FormClosed);
            this.Load += new System.EventHandler(this.DS899AddCardMngFrm_Load);
            this.Resize += new System.EventHandler(this.DS899AddCardMngFrm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grpLockInfo)).EndInit();
            this.grpLockInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpCard)).EndInit();
            this.grpCard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barMngMain)).EndInit();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Bar barPermissionMng;
        private DevExpress.XtraBars.BarButtonItem barBtnSetting;
        private DevExpress.XtraBars.BarButtonItem barBtnClose;
        private DevExpress.XtraBars.StandaloneBarDockControl standaloneBarDockControl2;
        private DevExpress.XtraEditors.GroupControl grpLockInfo;
        private DevExpress.XtraEditors.SimpleButton btnAddLockCard;
        private System.Windows.Forms.PictureBox picResult;
        private DevExpress.XtraBars.BarManager barMngMain;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imgListSmall;
        private DevExpress.XtraBars.BarButtonItem barBtnGrpNew;
        private DevExpress.XtraBars.BarButtonItem barBtnGrpEdit;
        private DevExpress.XtraBars.BarButtonItem barBtnGrpDelete;
        private DevExpress.XtraEditors.SimpleButton btnClearLockCard;
        private DevExpress.XtraEditors.SimpleButton btnClearCard;
        private DevExpress.XtraEditors.SimpleButton btnDeleteCard;
        private DevExpress.XtraEditors.SimpleButton btnAddCard;
        private DevExpress.XtraEditors.ListBoxControl listCard;
        private DevExpress.XtraEditors.GroupControl grpCard;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.ToolStripStatusLabel statusMsg;
        private System.Windows.Forms.ToolStripStatusLabel statusCom;
        private DevExpress.XtraBars.BarButtonItem barBtnImport;
        private DevExpress.XtraBars.BarButtonItem barBtnExport;
    }
}
