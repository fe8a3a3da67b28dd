namespace Aging_Rack
{
    partial class AgingRack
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgingRack));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timerCheckVer = new System.Windows.Forms.Timer(this.components);
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.open = new System.Windows.Forms.ToolStripMenuItem();
            this.exit = new System.Windows.Forms.ToolStripMenuItem();
            this.skinTabCtrl = new CCWin.SkinControl.SkinTabControl();
            this.tabPage_devList = new CCWin.SkinControl.SkinTabPage();
            this.form_status = new System.Windows.Forms.Label();
            this.deviceList = new System.Windows.Forms.DataGridView();
            this.skinMenuStrip1 = new CCWin.SkinControl.SkinMenuStrip();
            this.MenuItemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.skinTabCtrl.SuspendLayout();
            this.tabPage_devList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceList)).BeginInit();
            this.skinMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerCheckVer
            // 
            this.timerCheckVer.Enabled = true;
            this.timerCheckVer.Interval = 3000;
            this.timerCheckVer.Tick += new System.EventHandler(this.timerCheckVer_Tick);
            // 
            // serialPort
            // 
            this.serialPort.DtrEnable = true;
            this.serialPort.ReadBufferSize = 2048;
            this.serialPort.ReadTimeout = 1000;
            this.serialPort.RtsEnable = true;
            this.serialPort.WriteTimeout = 200;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "老化架";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIcon1_MouseDoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.open,
            this.exit});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 48);
            // 
            // open
            // 
            this.open.Image = global::Aging_Rack.Properties.Resources.max;
            this.open.Name = "open";
            this.open.Size = new System.Drawing.Size(100, 22);
            this.open.Text = "打开";
            this.open.Click += new System.EventHandler(this.Notify_Show);
            // 
            // exit
            // 
            this.exit.Image = global::Aging_Rack.Properties.Resources.exit;
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(100, 22);
            this.exit.Text = "退出";
            this.exit.Click += new System.EventHandler(this.Notify_Exit);
            // 
            // skinTabCtrl
            // 
            this.skinTabCtrl.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.skinTabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skinTabCtrl.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.skinTabCtrl.BackColor = System.Drawing.Color.SteelBlue;
            this.skinTabCtrl.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.skinTabCtrl.Controls.Add(this.tabPage_devList);
            this.skinTabCtrl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.skinTabCtrl.HeadBack = null;
            this.skinTabCtrl.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabCtrl.ItemSize = new System.Drawing.Size(30, 110);
            this.skinTabCtrl.Location = new System.Drawing.Point(4, 56);
            this.skinTabCtrl.Multiline = true;
            this.skinTabCtrl.Name = "skinTabCtrl";
            this.skinTabCtrl.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabCtrl.PageArrowDown")));
            this.skinTabCtrl.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabCtrl.PageArrowHover")));
            this.skinTabCtrl.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("skinTabCtrl.PageCloseHover")));
            this.skinTabCtrl.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("skinTabCtrl.PageCloseNormal")));
            this.skinTabCtrl.PageDown = ((System.Drawing.Image)(resources.GetObject("skinTabCtrl.PageDown")));
            this.skinTabCtrl.PageDownTxtColor = System.Drawing.Color.MediumVioletRed;
            this.skinTabCtrl.PageHover = ((System.Drawing.Image)(resources.GetObject("skinTabCtrl.PageHover")));
            this.skinTabCtrl.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Left;
            this.skinTabCtrl.PageNorml = null;
            this.skinTabCtrl.SelectedIndex = 0;
            this.skinTabCtrl.Size = new System.Drawing.Size(809, 446);
            this.skinTabCtrl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.skinTabCtrl.TabIndex = 4;
            this.skinTabCtrl.SelectedIndexChanged += new System.EventHandler(this.skinTabCtrl_SelectedIndexChanged);
            this.skinTabCtrl.Deselected += new System.Windows.Forms.TabControlEventHandler(this.skinTabCtrl_Deselected);
            // 
            // tabPage_devList
            // 
            this.tabPage_devList.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.tabPage_devList.Controls.Add(this.form_status);
            this.tabPage_devList.Controls.Add(this.deviceList);
            this.tabPage_devList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage_devList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPage_devList.Location = new System.Drawing.Point(110, 0);
            this.tabPage_devList.Name = "tabPage_devList";
            this.tabPage_devList.Size = new System.Drawing.Size(699, 446);
            this.tabPage_devList.TabIndex = 4;
            this.tabPage_devList.TabItemImage = null;
            this.tabPage_devList.Text = "设备列表";
            // 
            // form_status
            // 
            this.form_status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.form_status.ForeColor = System.Drawing.Color.Red;
            this.form_status.Location = new System.Drawing.Point(0, 425);
            this.form_status.Name = "form_status";
            this.form_status.Size = new System.Drawing.Size(699, 21);
            this.form_status.TabIndex = 102;
            this.form_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // deviceList
            // 
            this.deviceList.AllowUserToAddRows = false;
            this.deviceList.AllowUserToDeleteRows = false;
            this.deviceList.AllowUserToResizeRows = false;
            this.deviceList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceList.BackgroundColor = System.Drawing.SystemColors.ActiveCaption;
            this.deviceList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.deviceList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.deviceList.DefaultCellStyle = dataGridViewCellStyle5;
            this.deviceList.GridColor = System.Drawing.SystemColors.HotTrack;
            this.deviceList.Location = new System.Drawing.Point(0, 0);
            this.deviceList.MultiSelect = false;
            this.deviceList.Name = "deviceList";
            this.deviceList.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.deviceList.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.deviceList.RowHeadersVisible = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.deviceList.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.deviceList.RowTemplate.Height = 23;
            this.deviceList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.deviceList.Size = new System.Drawing.Size(699, 422);
            this.deviceList.TabIndex = 101;
            this.deviceList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.deviceList_CellFormatting);
            // 
            // skinMenuStrip1
            // 
            this.skinMenuStrip1.Arrow = System.Drawing.Color.Black;
            this.skinMenuStrip1.Back = System.Drawing.Color.White;
            this.skinMenuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.skinMenuStrip1.BackRadius = 4;
            this.skinMenuStrip1.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.skinMenuStrip1.Base = System.Drawing.Color.SkyBlue;
            this.skinMenuStrip1.BaseFore = System.Drawing.Color.Black;
            this.skinMenuStrip1.BaseForeAnamorphosis = false;
            this.skinMenuStrip1.BaseForeAnamorphosisBorder = 4;
            this.skinMenuStrip1.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.skinMenuStrip1.BaseHoverFore = System.Drawing.Color.White;
            this.skinMenuStrip1.BaseItemAnamorphosis = true;
            this.skinMenuStrip1.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.BaseItemBorderShow = true;
            this.skinMenuStrip1.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("skinMenuStrip1.BaseItemDown")));
            this.skinMenuStrip1.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("skinMenuStrip1.BaseItemMouse")));
            this.skinMenuStrip1.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.BaseItemRadius = 4;
            this.skinMenuStrip1.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinMenuStrip1.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.skinMenuStrip1.Fore = System.Drawing.Color.Black;
            this.skinMenuStrip1.HoverFore = System.Drawing.Color.White;
            this.skinMenuStrip1.ItemAnamorphosis = true;
            this.skinMenuStrip1.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.ItemBorderShow = true;
            this.skinMenuStrip1.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinMenuStrip1.ItemRadius = 4;
            this.skinMenuStrip1.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSetting,
            this.MenuItemHelp});
            this.skinMenuStrip1.Location = new System.Drawing.Point(4, 28);
            this.skinMenuStrip1.Name = "skinMenuStrip1";
            this.skinMenuStrip1.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinMenuStrip1.Size = new System.Drawing.Size(809, 25);
            this.skinMenuStrip1.SkinAllColor = true;
            this.skinMenuStrip1.TabIndex = 0;
            this.skinMenuStrip1.Text = "skinMenuStrip1";
            this.skinMenuStrip1.TitleAnamorphosis = true;
            this.skinMenuStrip1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.skinMenuStrip1.TitleRadius = 4;
            this.skinMenuStrip1.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // MenuItemSetting
            // 
            this.MenuItemSetting.Name = "MenuItemSetting";
            this.MenuItemSetting.Size = new System.Drawing.Size(59, 21);
            this.MenuItemSetting.Text = "设置(&S)";
            this.MenuItemSetting.Click += new System.EventHandler(this.MenuItemSetting_Click);
            // 
            // MenuItemHelp
            // 
            this.MenuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemLicense,
            this.MenuItemAbout});
            this.MenuItemHelp.Name = "MenuItemHelp";
            this.MenuItemHelp.Size = new System.Drawing.Size(61, 21);
            this.MenuItemHelp.Text = "帮助(&H)";
            // 
            // MenuItemLicense
            // 
            this.MenuItemLicense.Name = "MenuItemLicense";
            this.MenuItemLicense.Size = new System.Drawing.Size(100, 22);
            this.MenuItemLicense.Text = "授权";
            this.MenuItemLicense.Click += new System.EventHandler(this.MenuItemLicense_Click);
            // 
            // MenuItemAbout
            // 
            this.MenuItemAbout.Name = "MenuItemAbout";
            this.MenuItemAbout.Size = new System.Drawing.Size(100, 22);
            this.MenuItemAbout.Text = "关于";
            // 
            // AgingRack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(817, 509);
            this.Controls.Add(this.skinTabCtrl);
            this.Controls.Add(this.skinMenuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.skinMenuStrip1;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "AgingRack";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RS485 Collector";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AgingRack_FormClosing);
            this.Load += new System.EventHandler(this.AgingRack_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.skinTabCtrl.ResumeLayout(false);
            this.tabPage_devList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deviceList)).EndInit();
            this.skinMenuStrip1.ResumeLayout(false);
            this.skinMenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Timer timerCheckVer;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSetting;
        private System.Windows.Forms.ToolStripMenuItem MenuItemHelp;
        private CCWin.SkinControl.SkinMenuStrip skinMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemLicense;
        private System.Windows.Forms.ToolStripMenuItem MenuItemAbout;
        private CCWin.SkinControl.SkinTabPage tabPage_devList;
        private CCWin.SkinControl.SkinTabControl skinTabCtrl;
        private System.Windows.Forms.DataGridView deviceList;
        private System.Windows.Forms.Label form_status;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem open;
        private System.Windows.Forms.ToolStripMenuItem exit;
    }
}
