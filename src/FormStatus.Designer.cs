namespace BrareNix
{
    partial class FormStatus
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStatus));
            this.metroToolbarMain = new DevComponents.DotNetBar.Metro.MetroToolbar();
            this.buttonItemRefreshAll = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAddSyncProfile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemEditSyncProfile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemDeleteSyncProfile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemSettings = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemHelp = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAbout = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemStartSync = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemServiceStatus = new DevComponents.DotNetBar.ButtonItem();
            this.metroStatusBarMain = new DevComponents.DotNetBar.Metro.MetroStatusBar();
            this.labelItemStatusLeft = new DevComponents.DotNetBar.LabelItem();
            this.progressBarItemProfileSync = new DevComponents.DotNetBar.ProgressBarItem();
            this.advTreeMain = new DevComponents.AdvTree.AdvTree();
            this.columnHeaderProfileName = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderProfileMail = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderProfileJtl = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderProfileLast = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderProfileStatus = new DevComponents.AdvTree.ColumnHeader();
            this.columnHeaderProfileEnabled = new DevComponents.AdvTree.ColumnHeader();
            this.contextMenuBarItem = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItemContextProfile = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemProfileEdit = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemProfileDelete = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemProfileStartSync = new DevComponents.DotNetBar.ButtonItem();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.panelExDemo = new DevComponents.DotNetBar.PanelEx();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeMain)).BeginInit();
            this.advTreeMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItem)).BeginInit();
            this.SuspendLayout();
            // 
            // metroToolbarMain
            // 
            this.metroToolbarMain.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.metroToolbarMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.metroToolbarMain.ContainerControlProcessDialogKey = true;
            this.metroToolbarMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.metroToolbarMain.DragDropSupport = true;
            this.metroToolbarMain.ExpandButtonVisible = false;
            this.metroToolbarMain.Font = new System.Drawing.Font("Segoe UI", 10.25F);
            this.metroToolbarMain.ForeColor = System.Drawing.Color.Black;
            this.metroToolbarMain.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemRefreshAll,
            this.buttonItemAddSyncProfile,
            this.buttonItemEditSyncProfile,
            this.buttonItemDeleteSyncProfile,
            this.buttonItemSettings,
            this.buttonItemHelp,
            this.buttonItemAbout,
            this.buttonItemStartSync,
            this.buttonItemServiceStatus});
            this.metroToolbarMain.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.metroToolbarMain.Location = new System.Drawing.Point(0, 0);
            this.metroToolbarMain.Name = "metroToolbarMain";
            this.metroToolbarMain.Size = new System.Drawing.Size(865, 54);
            this.metroToolbarMain.TabIndex = 29;
            this.metroToolbarMain.Text = "metroToolbar1";
            // 
            // buttonItemRefreshAll
            // 
            this.buttonItemRefreshAll.Image = global::BrareNix.Properties.Resources.appbar_refresh;
            this.buttonItemRefreshAll.Name = "buttonItemRefreshAll";
            this.buttonItemRefreshAll.Text = "Aktualisieren";
            this.buttonItemRefreshAll.Tooltip = "Aktualisieren";
            this.buttonItemRefreshAll.Click += new System.EventHandler(this.buttonItemRefreshAll_Click);
            // 
            // buttonItemAddSyncProfile
            // 
            this.buttonItemAddSyncProfile.BeginGroup = true;
            this.buttonItemAddSyncProfile.Image = global::BrareNix.Properties.Resources.appbar_add;
            this.buttonItemAddSyncProfile.Name = "buttonItemAddSyncProfile";
            this.buttonItemAddSyncProfile.Text = "Neues Synchronisierungsprofil anlegen";
            this.buttonItemAddSyncProfile.Tooltip = "Neues Synchronisierungsprofil anlegen";
            this.buttonItemAddSyncProfile.Click += new System.EventHandler(this.buttonItemAddSyncProfile_Click);
            // 
            // buttonItemEditSyncProfile
            // 
            this.buttonItemEditSyncProfile.Enabled = false;
            this.buttonItemEditSyncProfile.Image = global::BrareNix.Properties.Resources.appbar_edit;
            this.buttonItemEditSyncProfile.Name = "buttonItemEditSyncProfile";
            this.buttonItemEditSyncProfile.Text = "Synchronisierungsprofil bearbeiten";
            this.buttonItemEditSyncProfile.Tooltip = "Synchronisierungsprofil bearbeiten";
            this.buttonItemEditSyncProfile.Click += new System.EventHandler(this.buttonItemEditSyncProfile_Click);
            // 
            // buttonItemDeleteSyncProfile
            // 
            this.buttonItemDeleteSyncProfile.Enabled = false;
            this.buttonItemDeleteSyncProfile.Image = global::BrareNix.Properties.Resources.appbar_delete;
            this.buttonItemDeleteSyncProfile.Name = "buttonItemDeleteSyncProfile";
            this.buttonItemDeleteSyncProfile.Text = "Synchronisierungsprofil löschen";
            this.buttonItemDeleteSyncProfile.Tooltip = "Synchronisierungsprofil löschen";
            this.buttonItemDeleteSyncProfile.Click += new System.EventHandler(this.buttonItemDeleteSyncProfile_Click);
            // 
            // buttonItemSettings
            // 
            this.buttonItemSettings.Image = global::BrareNix.Properties.Resources.appbar_own_settings;
            this.buttonItemSettings.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItemSettings.Name = "buttonItemSettings";
            this.buttonItemSettings.Text = "Programmeinstellungen";
            this.buttonItemSettings.Tooltip = "Programmeinstellungen";
            this.buttonItemSettings.Click += new System.EventHandler(this.buttonItemSettings_Click);
            // 
            // buttonItemHelp
            // 
            this.buttonItemHelp.Image = global::BrareNix.Properties.Resources.appbar_question;
            this.buttonItemHelp.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItemHelp.Name = "buttonItemHelp";
            this.buttonItemHelp.Text = "Hilfe zu BrataVan-ContactSync";
            this.buttonItemHelp.Tooltip = "Hilfe zu BrataVan-ContactSync";
            this.buttonItemHelp.Visible = false;
            this.buttonItemHelp.Click += new System.EventHandler(this.buttonItemHelp_Click);
            // 
            // buttonItemAbout
            // 
            this.buttonItemAbout.Image = global::BrareNix.Properties.Resources.appbar_information_circle;
            this.buttonItemAbout.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItemAbout.Name = "buttonItemAbout";
            this.buttonItemAbout.Text = "Info über BrataVan-ContactSync";
            this.buttonItemAbout.Tooltip = "Info über BrataVan-ContactSync";
            this.buttonItemAbout.Click += new System.EventHandler(this.buttonItemAbout_Click);
            // 
            // buttonItemStartSync
            // 
            this.buttonItemStartSync.Enabled = false;
            this.buttonItemStartSync.Image = global::BrareNix.Properties.Resources.appbar_control_play_black;
            this.buttonItemStartSync.Name = "buttonItemStartSync";
            this.buttonItemStartSync.Text = "Synchronisierung manuell starten";
            this.buttonItemStartSync.Tooltip = "Synchronisierung manuell starten";
            this.buttonItemStartSync.Click += new System.EventHandler(this.buttonItemStartSync_Click);
            // 
            // buttonItemServiceStatus
            // 
            this.buttonItemServiceStatus.BeginGroup = true;
            this.buttonItemServiceStatus.Image = global::BrareNix.Properties.Resources.appbar_timer_pause;
            this.buttonItemServiceStatus.Name = "buttonItemServiceStatus";
            this.buttonItemServiceStatus.Text = "Synchronisationsdienst stoppen";
            this.buttonItemServiceStatus.Tooltip = "Synchronisationsdienst stoppen";
            this.buttonItemServiceStatus.Click += new System.EventHandler(this.buttonItemServiceStatus_Click);
            // 
            // metroStatusBarMain
            // 
            // 
            // 
            // 
            this.metroStatusBarMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.metroStatusBarMain.ContainerControlProcessDialogKey = true;
            this.metroStatusBarMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.metroStatusBarMain.DragDropSupport = true;
            this.metroStatusBarMain.Font = new System.Drawing.Font("Segoe UI", 10.25F, System.Drawing.FontStyle.Bold);
            this.metroStatusBarMain.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItemStatusLeft,
            this.progressBarItemProfileSync});
            this.metroStatusBarMain.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.metroStatusBarMain.Location = new System.Drawing.Point(0, 508);
            this.metroStatusBarMain.Name = "metroStatusBarMain";
            this.metroStatusBarMain.Size = new System.Drawing.Size(865, 22);
            this.metroStatusBarMain.TabIndex = 33;
            this.metroStatusBarMain.Text = "metroStatusBar1";
            // 
            // labelItemStatusLeft
            // 
            this.labelItemStatusLeft.Name = "labelItemStatusLeft";
            this.labelItemStatusLeft.Text = "...";
            // 
            // progressBarItemProfileSync
            // 
            // 
            // 
            // 
            this.progressBarItemProfileSync.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarItemProfileSync.ChunkGradientAngle = 0F;
            this.progressBarItemProfileSync.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.progressBarItemProfileSync.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.progressBarItemProfileSync.Name = "progressBarItemProfileSync";
            this.progressBarItemProfileSync.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.progressBarItemProfileSync.RecentlyUsed = false;
            this.progressBarItemProfileSync.Visible = false;
            this.progressBarItemProfileSync.Width = 128;
            // 
            // advTreeMain
            // 
            this.advTreeMain.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeMain.AllowUserToReorderColumns = true;
            this.advTreeMain.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTreeMain.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeMain.Columns.Add(this.columnHeaderProfileName);
            this.advTreeMain.Columns.Add(this.columnHeaderProfileMail);
            this.advTreeMain.Columns.Add(this.columnHeaderProfileJtl);
            this.advTreeMain.Columns.Add(this.columnHeaderProfileLast);
            this.advTreeMain.Columns.Add(this.columnHeaderProfileStatus);
            this.advTreeMain.Columns.Add(this.columnHeaderProfileEnabled);
            this.advTreeMain.Controls.Add(this.contextMenuBarItem);
            this.advTreeMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeMain.ExpandWidth = 0;
            this.advTreeMain.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.advTreeMain.Location = new System.Drawing.Point(0, 89);
            this.advTreeMain.Name = "advTreeMain";
            this.advTreeMain.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTreeMain.NodesConnector = this.nodeConnector1;
            this.advTreeMain.NodeStyle = this.elementStyle1;
            this.advTreeMain.PathSeparator = ";";
            this.advTreeMain.Size = new System.Drawing.Size(865, 419);
            this.advTreeMain.Styles.Add(this.elementStyle1);
            this.advTreeMain.TabIndex = 34;
            this.advTreeMain.Text = "advTree1";
            this.advTreeMain.ColumnHeaderMouseUp += new System.Windows.Forms.MouseEventHandler(this.advTreeMain_ColumnHeaderMouseUp);
            this.advTreeMain.SelectionChanged += new System.EventHandler(this.advTreeMain_SelectionChanged);
            this.advTreeMain.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.advTreeMain_NodeDoubleClick);
            this.advTreeMain.ColumnResized += new System.EventHandler(this.advTreeMain_ColumnResized);
            this.advTreeMain.ColumnMoved += new DevComponents.AdvTree.ColumnMovedHandler(this.advTreeMain_ColumnMoved);
            // 
            // columnHeaderProfileName
            // 
            this.columnHeaderProfileName.Name = "columnHeaderProfileName";
            this.columnHeaderProfileName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
            this.columnHeaderProfileName.Text = "Profilbezeichnung";
            this.columnHeaderProfileName.Width.Absolute = 200;
            // 
            // columnHeaderProfileMail
            // 
            this.columnHeaderProfileMail.Name = "columnHeaderProfileMail";
            this.columnHeaderProfileMail.Text = "Mail-Benutzer";
            this.columnHeaderProfileMail.Width.Absolute = 175;
            // 
            // columnHeaderProfileJtl
            // 
            this.columnHeaderProfileJtl.Name = "columnHeaderProfileJtl";
            this.columnHeaderProfileJtl.Text = "JTL-WAWI";
            this.columnHeaderProfileJtl.Width.Absolute = 175;
            // 
            // columnHeaderProfileLast
            // 
            this.columnHeaderProfileLast.Name = "columnHeaderProfileLast";
            this.columnHeaderProfileLast.Text = "Aktualisiert";
            this.columnHeaderProfileLast.Width.Absolute = 100;
            // 
            // columnHeaderProfileStatus
            // 
            this.columnHeaderProfileStatus.Name = "columnHeaderProfileStatus";
            this.columnHeaderProfileStatus.Text = "Status";
            this.columnHeaderProfileStatus.Width.Absolute = 120;
            // 
            // columnHeaderProfileEnabled
            // 
            this.columnHeaderProfileEnabled.Name = "columnHeaderProfileEnabled";
            this.columnHeaderProfileEnabled.Text = "Dienst";
            this.columnHeaderProfileEnabled.Width.Absolute = 70;
            // 
            // contextMenuBarItem
            // 
            this.contextMenuBarItem.AntiAlias = true;
            this.contextMenuBarItem.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBarItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBarItem.IsMaximized = false;
            this.contextMenuBarItem.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemContextProfile});
            this.contextMenuBarItem.Location = new System.Drawing.Point(330, 154);
            this.contextMenuBarItem.Name = "contextMenuBarItem";
            this.contextMenuBarItem.Size = new System.Drawing.Size(170, 25);
            this.contextMenuBarItem.Stretch = true;
            this.contextMenuBarItem.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBarItem.TabIndex = 9;
            this.contextMenuBarItem.TabStop = false;
            this.contextMenuBarItem.Text = "contextMenuBar1";
            // 
            // buttonItemContextProfile
            // 
            this.buttonItemContextProfile.AutoExpandOnClick = true;
            this.buttonItemContextProfile.Name = "buttonItemContextProfile";
            this.buttonItemContextProfile.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemProfileEdit,
            this.buttonItemProfileDelete,
            this.buttonItemProfileStartSync});
            this.buttonItemContextProfile.Text = "ProfileContext";
            // 
            // buttonItemProfileEdit
            // 
            this.buttonItemProfileEdit.FontBold = true;
            this.buttonItemProfileEdit.HotFontBold = true;
            this.buttonItemProfileEdit.Image = global::BrareNix.Properties.Resources.appbar_edit_16;
            this.buttonItemProfileEdit.Name = "buttonItemProfileEdit";
            this.buttonItemProfileEdit.Text = "Profil bearbeiten";
            this.buttonItemProfileEdit.Click += new System.EventHandler(this.buttonItemEditSyncProfile_Click);
            // 
            // buttonItemProfileDelete
            // 
            this.buttonItemProfileDelete.Image = global::BrareNix.Properties.Resources.appbar_delete_16;
            this.buttonItemProfileDelete.Name = "buttonItemProfileDelete";
            this.buttonItemProfileDelete.Text = "Profil löschen";
            this.buttonItemProfileDelete.Click += new System.EventHandler(this.buttonItemDeleteSyncProfile_Click);
            // 
            // buttonItemProfileStartSync
            // 
            this.buttonItemProfileStartSync.BeginGroup = true;
            this.buttonItemProfileStartSync.Image = global::BrareNix.Properties.Resources.appbar_control_play_16;
            this.buttonItemProfileStartSync.Name = "buttonItemProfileStartSync";
            this.buttonItemProfileStartSync.Text = "Synchronisierung starten";
            this.buttonItemProfileStartSync.Click += new System.EventHandler(this.buttonItemStartSync_Click);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            // 
            // 
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // panelExDemo
            // 
            this.panelExDemo.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExDemo.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExDemo.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExDemo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExDemo.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.panelExDemo.Location = new System.Drawing.Point(0, 54);
            this.panelExDemo.Name = "panelExDemo";
            this.panelExDemo.Size = new System.Drawing.Size(865, 35);
            // 
            // 
            // 
            this.panelExDemo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExDemo.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelExDemo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedHighlight;
            this.panelExDemo.Style.BorderWidth = 0;
            this.panelExDemo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.panelExDemo.Style.GradientAngle = 90;
            this.panelExDemo.TabIndex = 0;
            this.panelExDemo.Text = "DEMO-Version";
            // 
            // FormStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 530);
            this.Controls.Add(this.advTreeMain);
            this.Controls.Add(this.panelExDemo);
            this.Controls.Add(this.metroStatusBarMain);
            this.Controls.Add(this.metroToolbarMain);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormStatus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrataVan-ContactSync - Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStatus_FormClosing);
            this.Load += new System.EventHandler(this.FormStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeMain)).EndInit();
            this.advTreeMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBarItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Metro.MetroToolbar metroToolbarMain;
        private DevComponents.DotNetBar.ButtonItem buttonItemRefreshAll;
        private DevComponents.DotNetBar.Metro.MetroStatusBar metroStatusBarMain;
        private DevComponents.AdvTree.AdvTree advTreeMain;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.LabelItem labelItemStatusLeft;
        private DevComponents.AdvTree.ColumnHeader columnHeaderProfileName;
        private DevComponents.AdvTree.ColumnHeader columnHeaderProfileMail;
        private DevComponents.AdvTree.ColumnHeader columnHeaderProfileJtl;
        private DevComponents.AdvTree.ColumnHeader columnHeaderProfileLast;
        private DevComponents.AdvTree.ColumnHeader columnHeaderProfileStatus;
        private DevComponents.DotNetBar.ButtonItem buttonItemAddSyncProfile;
        private DevComponents.DotNetBar.ButtonItem buttonItemEditSyncProfile;
        private DevComponents.DotNetBar.ButtonItem buttonItemDeleteSyncProfile;
        private DevComponents.DotNetBar.ButtonItem buttonItemSettings;
        private DevComponents.DotNetBar.ButtonItem buttonItemHelp;
        private DevComponents.DotNetBar.ButtonItem buttonItemAbout;
        private DevComponents.DotNetBar.PanelEx panelExDemo;
        private DevComponents.DotNetBar.ButtonItem buttonItemStartSync;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBarItem;
        private DevComponents.DotNetBar.ButtonItem buttonItemContextProfile;
        private DevComponents.DotNetBar.ButtonItem buttonItemProfileEdit;
        private DevComponents.DotNetBar.ButtonItem buttonItemProfileDelete;
        private DevComponents.DotNetBar.ButtonItem buttonItemProfileStartSync;
        private DevComponents.DotNetBar.ButtonItem buttonItemServiceStatus;
        private DevComponents.DotNetBar.ProgressBarItem progressBarItemProfileSync;
        private DevComponents.AdvTree.ColumnHeader columnHeaderProfileEnabled;


    }
}
