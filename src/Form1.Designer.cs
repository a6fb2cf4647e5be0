namespace ARK_Cross_Ark_Chat
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SysTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.SysTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SysTrayShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.SysTrayExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToggleAllRCONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToggleAllDiscordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToggleAdminLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToggleTribeLoggingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ServerGrid = new System.Windows.Forms.DataGridView();
            this.ServerIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RCONPort = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdminPass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ServerDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MapName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnableRCON = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.EnableDiscord = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DiscordWebhook = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscordChannelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdminLogging = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AdminWebhook = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AdminChannelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnableTribeLogs = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TribeWebhook = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AdminsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForceSAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ShowLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SysTrayMenu.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServerGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Enabled = true;
            this.UpdateTimer.Interval = 3000;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            this.saveFileDialog.Filter = "Comma Seperated Value(*.csv) | *.csv | All files(*.*) | *.* ";
            // 
            // SysTrayIcon
            // 
            this.SysTrayIcon.ContextMenuStrip = this.SysTrayMenu;
            this.SysTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("SysTrayIcon.Icon")));
            this.SysTrayIcon.Text = "Cross Ark Chat";
            // 
            // SysTrayMenu
            // 
            this.SysTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SysTrayShow,
            this.toolStripSeparator2,
            this.SysTrayExit});
            this.SysTrayMenu.Name = "NotifyMenu";
            this.SysTrayMenu.Size = new System.Drawing.Size(104, 54);
            // 
            // SysTrayShow
            // 
            this.SysTrayShow.Name = "SysTrayShow";
            this.SysTrayShow.Size = new System.Drawing.Size(103, 22);
            this.SysTrayShow.Text = "Show";
            this.SysTrayShow.Click += new System.EventHandler(this.ShowMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(100, 6);
            // 
            // SysTrayExit
            // 
            this.SysTrayExit.Name = "SysTrayExit";
            this.SysTrayExit.Size = new System.Drawing.Size(103, 22);
            this.SysTrayExit.Text = "Exit";
            this.SysTrayExit.Click += new System.EventHandler(this.SysTrayExit_Click);
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.ToggleAllRCONToolStripMenuItem,
            this.ToggleAllDiscordToolStripMenuItem,
            this.ToggleAdminLoggingToolStripMenuItem,
            this.ToggleTribeLoggingToolStripMenuItem});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(1234, 24);
            this.MenuStrip.TabIndex = 2;
            this.MenuStrip.Text = "MenuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ImportToolStripMenuItem,
            this.ExportToolStripMenuItem,
            this.toolStripSeparator1,
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "File";
            // 
            // ImportToolStripMenuItem
            // 
            this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
            this.ImportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ImportToolStripMenuItem.Text = "Import";
            this.ImportToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ExportToolStripMenuItem.Text = "Export";
            this.ExportToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ExitToolStripMenuItem.Text = "Exit";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // ToggleAllRCONToolStripMenuItem
            // 
            this.ToggleAllRCONToolStripMenuItem.Name = "ToggleAllRCONToolStripMenuItem";
            this.ToggleAllRCONToolStripMenuItem.Size = new System.Drawing.Size(107, 20);
            this.ToggleAllRCONToolStripMenuItem.Text = "Toggle All RCON";
            this.ToggleAllRCONToolStripMenuItem.Click += new System.EventHandler(this.ToggleAllRCONToolStripMenuItem_Click);
            // 
            // ToggleAllDiscordToolStripMenuItem
            // 
            this.ToggleAllDiscordToolStripMenuItem.Name = "ToggleAllDiscordToolStripMenuItem";
            this.ToggleAllDiscordToolStripMenuItem.Size = new System.Drawing.Size(114, 20);
            this.ToggleAllDiscordToolStripMenuItem.Text = "Toggle All Discord";
            this.ToggleAllDiscordToolStripMenuItem.Click += new System.EventHandler(this.ToggleAllDiscordToolStripMenuItem_Click);
            // 
            // ToggleAdminLoggingToolStripMenuItem
            // 
            this.ToggleAdminLoggingToolStripMenuItem.Name = "ToggleAdminLoggingToolStripMenuItem";
            this.ToggleAdminLoggingToolStripMenuItem.Size = new System.Drawing.Size(140, 20);
            this.ToggleAdminLoggingToolStripMenuItem.Text = "Toggle Admin Logging";
            this.ToggleAdminLoggingToolStripMenuItem.Click += new System.EventHandler(this.ToggleAdminLoggingToolStripMenuItem_Click);
            // 
            // ToggleTribeLoggingToolStripMenuItem
            // 
            this.ToggleTribeLoggingToolStripMenuItem.Name = "ToggleTribeLoggingToolStripMenuItem";
            this.ToggleTribeLoggingToolStripMenuItem.Size = new System.Drawing.Size(129, 20);
            this.ToggleTribeLoggingToolStripMenuItem.Text = "Toggle Tribe Logging";
            this.ToggleTribeLoggingToolStripMenuItem.Click += new System.EventHandler(this.ToggleTribeLoggingToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ServerGrid);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.textBox1);
            this.splitContainer1.Panel2Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(1234, 337);
            this.splitContainer1.SplitterDistance = 908;
            this.splitContainer1.TabIndex = 3;
            // 
            // ServerGrid
            // 
            this.ServerGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ServerGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ServerIP,
            this.RCONPort,
            this.AdminPass,
            this.ServerDirectory,
            this.MapName,
            this.EnableRCON,
            this.EnableDiscord,
            this.DiscordWebhook,
            this.DiscordChannelID,
            this.AdminLogging,
            this.AdminWebhook,
            this.AdminChannelID,
            this.EnableTribeLogs,
            this.TribeWebhook});
            this.ServerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ServerGrid.Location = new System.Drawing.Point(0, 0);
            this.ServerGrid.Name = "ServerGrid";
            this.ServerGrid.Size = new System.Drawing.Size(1234, 337);
            this.ServerGrid.TabIndex = 1;
            this.ServerGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.HideSecureInfo);
            // 
            // ServerIP
            // 
            this.ServerIP.HeaderText = "Server IP";
            this.ServerIP.MaxInputLength = 15;
            this.ServerIP.Name = "ServerIP";
            // 
            // RCONPort
            // 
            this.RCONPort.HeaderText = "RCON Port";
            this.RCONPort.MaxInputLength = 6;
            this.RCONPort.Name = "RCONPort";
            // 
            // AdminPass
            // 
            this.AdminPass.HeaderText = "Admin Password";
            this.AdminPass.Name = "AdminPass";
            // 
            // ServerDirectory
            // 
            this.ServerDirectory.HeaderText = "Server Directory";
            this.ServerDirectory.Name = "ServerDirectory";
            // 
            // MapName
            // 
            this.MapName.HeaderText = "Map Name";
            this.MapName.MaxInputLength = 10;
            this.MapName.Name = "MapName";
            // 
            // EnableRCON
            // 
            this.EnableRCON.HeaderText = "Enable";
            this.EnableRCON.Name = "EnableRCON";
            // 
            // EnableDiscord
            // 
            this.EnableDiscord.HeaderText = "Enable Discord";
            this.EnableDiscord.Name = "EnableDiscord";
            // 
            // DiscordWebhook
            // 
            this.DiscordWebhook.HeaderText = "Discord Webhook";
            this.DiscordWebhook.Name = "DiscordWebhook";
            this.DiscordWebhook.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DiscordWebhook.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DiscordChannelID
            // 
            this.DiscordChannelID.HeaderText = "Discord Bot Channel ID";
            this.DiscordChannelID.Name = "DiscordChannelID";
            // 
            // AdminLogging
            // 
            this.AdminLogging.HeaderText = "Admin Log";
            this.AdminLogging.Name = "AdminLogging";
            this.AdminLogging.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AdminLogging.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AdminWebhook
            // 
            this.AdminWebhook.HeaderText = "Admin Webhook";
            this.AdminWebhook.Name = "AdminWebhook";
            // 
            // AdminChannelID
            // 
            this.AdminChannelID.HeaderText = "Admin Channel ID";
            this.AdminChannelID.Name = "AdminChannelID";
            // 
            // EnableTribeLogs
            // 
            this.EnableTribeLogs.HeaderText = "Tribe Logging";
            this.EnableTribeLogs.Name = "EnableTribeLogs";
            // 
            // TribeWebhook
            // 
            this.TribeWebhook.HeaderText = "Tribe Webhook";
            this.TribeWebhook.Name = "TribeWebhook";
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(322, 337);
            this.textBox1.TabIndex = 0;
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AdminsToolStripMenuItem,
            this.ForceSAllToolStripMenuItem,
            this.ShowLogsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // AdminsToolStripMenuItem
            // 
            this.AdminsToolStripMenuItem.Name = "AdminsToolStripMenuItem";
            this.AdminsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.AdminsToolStripMenuItem.Text = "Admins";
            this.AdminsToolStripMenuItem.Click += new System.EventHandler(this.AdminsToolStripMenuItem_Click);
            // 
            // ForceSAllToolStripMenuItem
            // 
            this.ForceSAllToolStripMenuItem.CheckOnClick = true;
            this.ForceSAllToolStripMenuItem.Name = "ForceSAllToolStripMenuItem";
            this.ForceSAllToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ForceSAllToolStripMenuItem.Text = "Require \"/all\"";
            this.ForceSAllToolStripMenuItem.Click += new System.EventHandler(this.ForceSAllToolStripMenuItem_Click);
            // 
            // ShowLogsToolStripMenuItem
            // 
            this.ShowLogsToolStripMenuItem.CheckOnClick = true;
            this.ShowLogsToolStripMenuItem.Name = "ShowLogsToolStripMenuItem";
            this.ShowLogsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.ShowLogsToolStripMenuItem.Text = "Show Logs";
            this.ShowLogsToolStripMenuItem.Click += new System.EventHandler(this.ShowLogsToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1234, 361);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.MenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "ARK: Survival Evolved™ Cross-Ark Chat";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.SysTrayMenu.ResumeLayout(false);
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ServerGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Timer UpdateTimer;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.NotifyIcon SysTrayIcon;
        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToggleAllRCONToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToggleAllDiscordToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.DataGridView ServerGrid;
        private System.Windows.Forms.ContextMenuStrip SysTrayMenu;
        private System.Windows.Forms.ToolStripMenuItem SysTrayShow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem SysTrayExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn RCONPort;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdminPass;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServerDirectory;
        private System.Windows.Forms.DataGridViewTextBoxColumn MapName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableRCON;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableDiscord;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscordWebhook;
        private System.Windows.Forms.DataGridViewTextBoxColumn DiscordChannelID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AdminLogging;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdminWebhook;
        private System.Windows.Forms.DataGridViewTextBoxColumn AdminChannelID;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnableTribeLogs;
        private System.Windows.Forms.DataGridViewTextBoxColumn TribeWebhook;
        private System.Windows.Forms.ToolStripMenuItem ToggleAdminLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToggleTribeLoggingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AdminsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ForceSAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ShowLogsToolStripMenuItem;
    }
}
