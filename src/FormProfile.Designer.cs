namespace BrareNix {
    partial class FormProfile {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProfile));
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXcancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.panelExCategories = new DevComponents.DotNetBar.PanelEx();
            this.labelXsyncLimitInfo = new DevComponents.DotNetBar.LabelX();
            this.buttonXexchangeRefreshFolders = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxExExchangeFolder = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXexchangeServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXexchangeTest = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXexchangeEmail = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXexchangePassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXexchangeUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXexchangeDomain = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelEx14 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelXjtlVersion = new DevComponents.DotNetBar.LabelX();
            this.advTreeSources = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.checkBoxXjtlSourceSelected = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXjtlSourceAll = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.buttonXjtlRefreshClients = new DevComponents.DotNetBar.ButtonX();
            this.comboBoxExJtlClient = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.buttonXjtlTest = new DevComponents.DotNetBar.ButtonX();
            this.textBoxXjtlServer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXjtlPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXjtlUser = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.checkBoxXsyncEnabled = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.pictureBoxSyncLimitInfo = new System.Windows.Forms.PictureBox();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.comboBoxExSyncLimitMode = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.integerInputSyncLimit = new DevComponents.Editors.IntegerInput();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXdeleteContacts = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXsyncCategories = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXsyncBothWays = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxXsyncOrderHistory = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.textBoxXprofileName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
            this.highlighterControl = new DevComponents.DotNetBar.Validator.Highlighter();
            this.flyoutInfo = new DevComponents.DotNetBar.Controls.Flyout(this.components);
            this.panelEx2.SuspendLayout();
            this.panelExCategories.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeSources)).BeginInit();
            this.panelEx6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSyncLimitInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputSyncLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx2.Controls.Add(this.buttonXcancel);
            this.panelEx2.Controls.Add(this.buttonXOK);
            this.panelEx2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx2.Location = new System.Drawing.Point(0, 476);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(750, 75);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderWidth = 0;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 3;
            // 
            // buttonXcancel
            // 
            this.buttonXcancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXcancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXcancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonXcancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXcancel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.buttonXcancel.Image = global::BrareNix.Properties.Resources.appbar_cancel_light;
            this.buttonXcancel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXcancel.ImageTextSpacing = -6;
            this.buttonXcancel.Location = new System.Drawing.Point(620, 7);
            this.buttonXcancel.Name = "buttonXcancel";
            this.buttonXcancel.Size = new System.Drawing.Size(56, 56);
            this.buttonXcancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXcancel.TabIndex = 1;
            this.buttonXcancel.TextColor = System.Drawing.Color.White;
            // 
            // buttonXOK
            // 
            this.buttonXOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOK.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOK.Image = global::BrareNix.Properties.Resources.appbar_check_light;
            this.buttonXOK.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXOK.ImageTextSpacing = -6;
            this.buttonXOK.Location = new System.Drawing.Point(682, 7);
            this.buttonXOK.Name = "buttonXOK";
            this.buttonXOK.Size = new System.Drawing.Size(56, 56);
            this.buttonXOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXOK.TabIndex = 0;
            this.buttonXOK.TextColor = System.Drawing.Color.White;
            // 
            // panelExCategories
            // 
            this.panelExCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelExCategories.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExCategories.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExCategories.Controls.Add(this.labelXsyncLimitInfo);
            this.panelExCategories.Controls.Add(this.buttonXexchangeRefreshFolders);
            this.panelExCategories.Controls.Add(this.comboBoxExExchangeFolder);
            this.panelExCategories.Controls.Add(this.labelX6);
            this.panelExCategories.Controls.Add(this.textBoxXexchangeServer);
            this.panelExCategories.Controls.Add(this.buttonXexchangeTest);
            this.panelExCategories.Controls.Add(this.labelX5);
            this.panelExCategories.Controls.Add(this.textBoxXexchangeEmail);
            this.panelExCategories.Controls.Add(this.labelX4);
            this.panelExCategories.Controls.Add(this.textBoxXexchangePassword);
            this.panelExCategories.Controls.Add(this.labelX3);
            this.panelExCategories.Controls.Add(this.textBoxXexchangeUser);
            this.panelExCategories.Controls.Add(this.labelX2);
            this.panelExCategories.Controls.Add(this.textBoxXexchangeDomain);
            this.panelExCategories.Controls.Add(this.labelX1);
            this.panelExCategories.Controls.Add(this.panelEx14);
            this.panelExCategories.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExCategories.Location = new System.Drawing.Point(12, 156);
            this.panelExCategories.Name = "panelExCategories";
            this.panelExCategories.Padding = new System.Windows.Forms.Padding(1);
            this.panelExCategories.Size = new System.Drawing.Size(360, 304);
            this.panelExCategories.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExCategories.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExCategories.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExCategories.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExCategories.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExCategories.Style.GradientAngle = 90;
            this.panelExCategories.TabIndex = 1;
            // 
            // labelXsyncLimitInfo
            // 
            this.labelXsyncLimitInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXsyncLimitInfo.ForeColor = System.Drawing.Color.Black;
            this.labelXsyncLimitInfo.Location = new System.Drawing.Point(7, 255);
            this.labelXsyncLimitInfo.Name = "labelXsyncLimitInfo";
            this.labelXsyncLimitInfo.Size = new System.Drawing.Size(204, 42);
            this.labelXsyncLimitInfo.TabIndex = 87;
            this.labelXsyncLimitInfo.Text = "Microsoft empfiehlt für die Kontaktordner ab Exchange 2010 eine maximale Anzahl v" +
    "on 100.000 Kontakten.";
            this.labelXsyncLimitInfo.Visible = false;
            this.labelXsyncLimitInfo.WordWrap = true;
            // 
            // buttonXexchangeRefreshFolders
            // 
            this.buttonXexchangeRefreshFolders.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXexchangeRefreshFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXexchangeRefreshFolders.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXexchangeRefreshFolders.Image = global::BrareNix.Properties.Resources.appbar_refresh_16;
            this.buttonXexchangeRefreshFolders.Location = new System.Drawing.Point(332, 160);
            this.buttonXexchangeRefreshFolders.Name = "buttonXexchangeRefreshFolders";
            this.buttonXexchangeRefreshFolders.Size = new System.Drawing.Size(21, 21);
            this.buttonXexchangeRefreshFolders.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXexchangeRefreshFolders.TabIndex = 6;
            this.buttonXexchangeRefreshFolders.Tooltip = "Kontaktordner aktualisieren";
            this.buttonXexchangeRefreshFolders.Click += new System.EventHandler(this.buttonXexchangeRefreshFolders_Click);
            // 
            // comboBoxExExchangeFolder
            // 
            this.comboBoxExExchangeFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExExchangeFolder.DisplayMember = "Text";
            this.comboBoxExExchangeFolder.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExExchangeFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExExchangeFolder.ForeColor = System.Drawing.Color.Black;
            this.comboBoxExExchangeFolder.FormattingEnabled = true;
            this.comboBoxExExchangeFolder.ItemHeight = 15;
            this.comboBoxExExchangeFolder.Location = new System.Drawing.Point(122, 160);
            this.comboBoxExExchangeFolder.Name = "comboBoxExExchangeFolder";
            this.comboBoxExExchangeFolder.Size = new System.Drawing.Size(204, 21);
            this.comboBoxExExchangeFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxExExchangeFolder.TabIndex = 5;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ForeColor = System.Drawing.Color.Black;
            this.labelX6.Location = new System.Drawing.Point(7, 157);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(109, 23);
            this.labelX6.TabIndex = 81;
            this.labelX6.Text = "Kontaktordner:";
            // 
            // textBoxXexchangeServer
            // 
            this.textBoxXexchangeServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXexchangeServer.BackColor = System.Drawing.Color.White;
            this.textBoxXexchangeServer.Border.Class = "TextBoxBorder";
            this.textBoxXexchangeServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXexchangeServer.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXexchangeServer.ForeColor = System.Drawing.Color.Black;
            this.textBoxXexchangeServer.Location = new System.Drawing.Point(122, 30);
            this.textBoxXexchangeServer.MaxLength = 255;
            this.textBoxXexchangeServer.Name = "textBoxXexchangeServer";
            this.textBoxXexchangeServer.PreventEnterBeep = true;
            this.textBoxXexchangeServer.Size = new System.Drawing.Size(231, 20);
            this.textBoxXexchangeServer.TabIndex = 0;
            this.textBoxXexchangeServer.TextChanged += new System.EventHandler(this.textBoxXexchange_TextChanged);
            // 
            // buttonXexchangeTest
            // 
            this.buttonXexchangeTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXexchangeTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXexchangeTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXexchangeTest.Enabled = false;
            this.buttonXexchangeTest.Location = new System.Drawing.Point(243, 274);
            this.buttonXexchangeTest.Name = "buttonXexchangeTest";
            this.buttonXexchangeTest.Size = new System.Drawing.Size(110, 23);
            this.buttonXexchangeTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXexchangeTest.TabIndex = 7;
            this.buttonXexchangeTest.Text = "Verbindung testen";
            this.buttonXexchangeTest.Click += new System.EventHandler(this.buttonXexchangeTest_Click);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.ForeColor = System.Drawing.Color.Black;
            this.labelX5.Location = new System.Drawing.Point(7, 131);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(109, 23);
            this.labelX5.TabIndex = 76;
            this.labelX5.Text = "E-Mail Adresse:";
            // 
            // textBoxXexchangeEmail
            // 
            this.textBoxXexchangeEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXexchangeEmail.BackColor = System.Drawing.Color.White;
            this.textBoxXexchangeEmail.Border.Class = "TextBoxBorder";
            this.textBoxXexchangeEmail.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXexchangeEmail.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXexchangeEmail.ForeColor = System.Drawing.Color.Black;
            this.textBoxXexchangeEmail.Location = new System.Drawing.Point(122, 134);
            this.textBoxXexchangeEmail.MaxLength = 255;
            this.textBoxXexchangeEmail.Name = "textBoxXexchangeEmail";
            this.textBoxXexchangeEmail.PreventEnterBeep = true;
            this.textBoxXexchangeEmail.Size = new System.Drawing.Size(231, 20);
            this.textBoxXexchangeEmail.TabIndex = 4;
            this.textBoxXexchangeEmail.TextChanged += new System.EventHandler(this.textBoxXexchange_TextChanged);
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(7, 105);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(109, 23);
            this.labelX4.TabIndex = 74;
            this.labelX4.Text = "Kennwort:";
            // 
            // textBoxXexchangePassword
            // 
            this.textBoxXexchangePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXexchangePassword.BackColor = System.Drawing.Color.White;
            this.textBoxXexchangePassword.Border.Class = "TextBoxBorder";
            this.textBoxXexchangePassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXexchangePassword.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXexchangePassword.ForeColor = System.Drawing.Color.Black;
            this.textBoxXexchangePassword.Location = new System.Drawing.Point(122, 108);
            this.textBoxXexchangePassword.MaxLength = 255;
            this.textBoxXexchangePassword.Name = "textBoxXexchangePassword";
            this.textBoxXexchangePassword.PreventEnterBeep = true;
            this.textBoxXexchangePassword.Size = new System.Drawing.Size(231, 20);
            this.textBoxXexchangePassword.TabIndex = 3;
            this.textBoxXexchangePassword.UseSystemPasswordChar = true;
            this.textBoxXexchangePassword.TextChanged += new System.EventHandler(this.textBoxXexchange_TextChanged);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(7, 79);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(109, 23);
            this.labelX3.TabIndex = 72;
            this.labelX3.Text = "Benutzer:";
            // 
            // textBoxXexchangeUser
            // 
            this.textBoxXexchangeUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXexchangeUser.BackColor = System.Drawing.Color.White;
            this.textBoxXexchangeUser.Border.Class = "TextBoxBorder";
            this.textBoxXexchangeUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXexchangeUser.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXexchangeUser.ForeColor = System.Drawing.Color.Black;
            this.textBoxXexchangeUser.Location = new System.Drawing.Point(122, 82);
            this.textBoxXexchangeUser.MaxLength = 255;
            this.textBoxXexchangeUser.Name = "textBoxXexchangeUser";
            this.textBoxXexchangeUser.PreventEnterBeep = true;
            this.textBoxXexchangeUser.Size = new System.Drawing.Size(231, 20);
            this.textBoxXexchangeUser.TabIndex = 2;
            this.textBoxXexchangeUser.TextChanged += new System.EventHandler(this.textBoxXexchange_TextChanged);
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(7, 53);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(109, 23);
            this.labelX2.TabIndex = 70;
            this.labelX2.Text = "Domäne:";
            // 
            // textBoxXexchangeDomain
            // 
            this.textBoxXexchangeDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXexchangeDomain.BackColor = System.Drawing.Color.White;
            this.textBoxXexchangeDomain.Border.Class = "TextBoxBorder";
            this.textBoxXexchangeDomain.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXexchangeDomain.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXexchangeDomain.ForeColor = System.Drawing.Color.Black;
            this.textBoxXexchangeDomain.Location = new System.Drawing.Point(122, 56);
            this.textBoxXexchangeDomain.MaxLength = 255;
            this.textBoxXexchangeDomain.Name = "textBoxXexchangeDomain";
            this.textBoxXexchangeDomain.PreventEnterBeep = true;
            this.textBoxXexchangeDomain.Size = new System.Drawing.Size(231, 20);
            this.textBoxXexchangeDomain.TabIndex = 1;
            this.textBoxXexchangeDomain.TextChanged += new System.EventHandler(this.textBoxXexchange_TextChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(7, 27);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(109, 23);
            this.labelX1.TabIndex = 68;
            this.labelX1.Text = "Server-Adresse:";
            // 
            // panelEx14
            // 
            this.panelEx14.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx14.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx14.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panelEx14.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx14.Location = new System.Drawing.Point(1, 1);
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Size = new System.Drawing.Size(358, 23);
            this.panelEx14.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx14.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx14.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx14.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx14.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx14.Style.GradientAngle = 90;
            this.panelEx14.Style.MarginLeft = 5;
            this.panelEx14.TabIndex = 63;
            this.panelEx14.Text = "Exchange";
            // 
            // panelEx1
            // 
            this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Controls.Add(this.labelXjtlVersion);
            this.panelEx1.Controls.Add(this.advTreeSources);
            this.panelEx1.Controls.Add(this.checkBoxXjtlSourceSelected);
            this.panelEx1.Controls.Add(this.checkBoxXjtlSourceAll);
            this.panelEx1.Controls.Add(this.labelX15);
            this.panelEx1.Controls.Add(this.buttonXjtlRefreshClients);
            this.panelEx1.Controls.Add(this.comboBoxExJtlClient);
            this.panelEx1.Controls.Add(this.buttonXjtlTest);
            this.panelEx1.Controls.Add(this.textBoxXjtlServer);
            this.panelEx1.Controls.Add(this.labelX7);
            this.panelEx1.Controls.Add(this.labelX8);
            this.panelEx1.Controls.Add(this.textBoxXjtlPassword);
            this.panelEx1.Controls.Add(this.labelX9);
            this.panelEx1.Controls.Add(this.textBoxXjtlUser);
            this.panelEx1.Controls.Add(this.labelX10);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(378, 156);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelEx1.Size = new System.Drawing.Size(360, 304);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            // 
            // labelXjtlVersion
            // 
            this.labelXjtlVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelXjtlVersion.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXjtlVersion.ForeColor = System.Drawing.Color.Black;
            this.labelXjtlVersion.Location = new System.Drawing.Point(7, 274);
            this.labelXjtlVersion.Name = "labelXjtlVersion";
            this.labelXjtlVersion.Size = new System.Drawing.Size(230, 23);
            this.labelXjtlVersion.TabIndex = 105;
            // 
            // advTreeSources
            // 
            this.advTreeSources.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeSources.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advTreeSources.BackColor = System.Drawing.Color.White;
            this.advTreeSources.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeSources.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTreeSources.Enabled = false;
            this.advTreeSources.ExpandWidth = 0;
            this.advTreeSources.ForeColor = System.Drawing.Color.Black;
            this.advTreeSources.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.advTreeSources.Location = new System.Drawing.Point(122, 186);
            this.advTreeSources.Name = "advTreeSources";
            this.advTreeSources.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTreeSources.NodesConnector = this.nodeConnector1;
            this.advTreeSources.NodeStyle = this.elementStyle1;
            this.advTreeSources.PathSeparator = ";";
            this.advTreeSources.Size = new System.Drawing.Size(231, 82);
            this.advTreeSources.Styles.Add(this.elementStyle1);
            this.advTreeSources.TabIndex = 101;
            this.advTreeSources.Text = "advTree1";
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(135)))), ((int)(((byte)(135)))), ((int)(((byte)(135)))));
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.Color.Black;
            // 
            // checkBoxXjtlSourceSelected
            // 
            this.checkBoxXjtlSourceSelected.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXjtlSourceSelected.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxXjtlSourceSelected.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXjtlSourceSelected.Location = new System.Drawing.Point(122, 157);
            this.checkBoxXjtlSourceSelected.Name = "checkBoxXjtlSourceSelected";
            this.checkBoxXjtlSourceSelected.Size = new System.Drawing.Size(231, 23);
            this.checkBoxXjtlSourceSelected.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXjtlSourceSelected.TabIndex = 100;
            this.checkBoxXjtlSourceSelected.Text = "Nur die ausgewählten:";
            this.checkBoxXjtlSourceSelected.CheckedChanged += new System.EventHandler(this.checkBoxXjtlSourceSelected_CheckedChanged);
            // 
            // checkBoxXjtlSourceAll
            // 
            this.checkBoxXjtlSourceAll.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXjtlSourceAll.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxXjtlSourceAll.Checked = true;
            this.checkBoxXjtlSourceAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXjtlSourceAll.CheckValue = "Y";
            this.checkBoxXjtlSourceAll.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXjtlSourceAll.Location = new System.Drawing.Point(122, 131);
            this.checkBoxXjtlSourceAll.Name = "checkBoxXjtlSourceAll";
            this.checkBoxXjtlSourceAll.Size = new System.Drawing.Size(231, 23);
            this.checkBoxXjtlSourceAll.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXjtlSourceAll.TabIndex = 98;
            this.checkBoxXjtlSourceAll.Text = "Alle Webshops und Marktplätze";
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.ForeColor = System.Drawing.Color.Black;
            this.labelX15.Location = new System.Drawing.Point(7, 131);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(109, 23);
            this.labelX15.TabIndex = 96;
            this.labelX15.Text = "Adressherkunft:";
            // 
            // buttonXjtlRefreshClients
            // 
            this.buttonXjtlRefreshClients.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXjtlRefreshClients.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXjtlRefreshClients.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXjtlRefreshClients.Image = global::BrareNix.Properties.Resources.appbar_refresh_16;
            this.buttonXjtlRefreshClients.Location = new System.Drawing.Point(333, 109);
            this.buttonXjtlRefreshClients.Name = "buttonXjtlRefreshClients";
            this.buttonXjtlRefreshClients.Size = new System.Drawing.Size(20, 20);
            this.buttonXjtlRefreshClients.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXjtlRefreshClients.TabIndex = 92;
            this.buttonXjtlRefreshClients.Tooltip = "Mandanten aktualisieren";
            this.buttonXjtlRefreshClients.Click += new System.EventHandler(this.buttonXjtlRefreshClients_Click);
            // 
            // comboBoxExJtlClient
            // 
            this.comboBoxExJtlClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExJtlClient.DisplayMember = "Text";
            this.comboBoxExJtlClient.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExJtlClient.ForeColor = System.Drawing.Color.Black;
            this.comboBoxExJtlClient.FormattingEnabled = true;
            this.comboBoxExJtlClient.ItemHeight = 15;
            this.comboBoxExJtlClient.Location = new System.Drawing.Point(122, 108);
            this.comboBoxExJtlClient.Name = "comboBoxExJtlClient";
            this.comboBoxExJtlClient.Size = new System.Drawing.Size(205, 21);
            this.comboBoxExJtlClient.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxExJtlClient.TabIndex = 91;
            this.comboBoxExJtlClient.DropDown += new System.EventHandler(this.comboBoxExJtlClient_DropDown);
            this.comboBoxExJtlClient.SelectedIndexChanged += new System.EventHandler(this.comboBoxExJtlClient_SelectedIndexChanged);
            // 
            // buttonXjtlTest
            // 
            this.buttonXjtlTest.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXjtlTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXjtlTest.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXjtlTest.Enabled = false;
            this.buttonXjtlTest.Location = new System.Drawing.Point(243, 274);
            this.buttonXjtlTest.Name = "buttonXjtlTest";
            this.buttonXjtlTest.Size = new System.Drawing.Size(110, 23);
            this.buttonXjtlTest.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXjtlTest.TabIndex = 4;
            this.buttonXjtlTest.Text = "Verbindung testen";
            this.buttonXjtlTest.Click += new System.EventHandler(this.buttonXjtlTest_Click);
            // 
            // textBoxXjtlServer
            // 
            this.textBoxXjtlServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXjtlServer.BackColor = System.Drawing.Color.White;
            this.textBoxXjtlServer.Border.Class = "TextBoxBorder";
            this.textBoxXjtlServer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXjtlServer.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXjtlServer.ForeColor = System.Drawing.Color.Black;
            this.textBoxXjtlServer.Location = new System.Drawing.Point(122, 30);
            this.textBoxXjtlServer.MaxLength = 255;
            this.textBoxXjtlServer.Name = "textBoxXjtlServer";
            this.textBoxXjtlServer.PreventEnterBeep = true;
            this.textBoxXjtlServer.Size = new System.Drawing.Size(231, 20);
            this.textBoxXjtlServer.TabIndex = 0;
            this.textBoxXjtlServer.TextChanged += new System.EventHandler(this.textBoxXjtl_TextChanged);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.ForeColor = System.Drawing.Color.Black;
            this.labelX7.Location = new System.Drawing.Point(7, 105);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(109, 23);
            this.labelX7.TabIndex = 84;
            this.labelX7.Text = "Mandant:";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.ForeColor = System.Drawing.Color.Black;
            this.labelX8.Location = new System.Drawing.Point(7, 79);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(109, 23);
            this.labelX8.TabIndex = 82;
            this.labelX8.Text = "Datenbank-Kennwort:";
            // 
            // textBoxXjtlPassword
            // 
            this.textBoxXjtlPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXjtlPassword.BackColor = System.Drawing.Color.White;
            this.textBoxXjtlPassword.Border.Class = "TextBoxBorder";
            this.textBoxXjtlPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXjtlPassword.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXjtlPassword.ForeColor = System.Drawing.Color.Black;
            this.textBoxXjtlPassword.Location = new System.Drawing.Point(122, 82);
            this.textBoxXjtlPassword.MaxLength = 255;
            this.textBoxXjtlPassword.Name = "textBoxXjtlPassword";
            this.textBoxXjtlPassword.PreventEnterBeep = true;
            this.textBoxXjtlPassword.Size = new System.Drawing.Size(231, 20);
            this.textBoxXjtlPassword.TabIndex = 2;
            this.textBoxXjtlPassword.UseSystemPasswordChar = true;
            this.textBoxXjtlPassword.TextChanged += new System.EventHandler(this.textBoxXjtl_TextChanged);
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.ForeColor = System.Drawing.Color.Black;
            this.labelX9.Location = new System.Drawing.Point(7, 53);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(109, 23);
            this.labelX9.TabIndex = 80;
            this.labelX9.Text = "Datenbank-Benutzer:";
            // 
            // textBoxXjtlUser
            // 
            this.textBoxXjtlUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXjtlUser.BackColor = System.Drawing.Color.White;
            this.textBoxXjtlUser.Border.Class = "TextBoxBorder";
            this.textBoxXjtlUser.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXjtlUser.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXjtlUser.ForeColor = System.Drawing.Color.Black;
            this.textBoxXjtlUser.Location = new System.Drawing.Point(122, 56);
            this.textBoxXjtlUser.MaxLength = 255;
            this.textBoxXjtlUser.Name = "textBoxXjtlUser";
            this.textBoxXjtlUser.PreventEnterBeep = true;
            this.textBoxXjtlUser.Size = new System.Drawing.Size(231, 20);
            this.textBoxXjtlUser.TabIndex = 1;
            this.textBoxXjtlUser.TextChanged += new System.EventHandler(this.textBoxXjtl_TextChanged);
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.ForeColor = System.Drawing.Color.Black;
            this.labelX10.Location = new System.Drawing.Point(7, 27);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(109, 23);
            this.labelX10.TabIndex = 78;
            this.labelX10.Text = "Server-Adresse:";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panelEx3.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(1, 1);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(358, 23);
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.Style.MarginLeft = 5;
            this.panelEx3.TabIndex = 63;
            this.panelEx3.Text = "JTL WAWI";
            // 
            // panelEx6
            // 
            this.panelEx6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx6.Controls.Add(this.checkBoxXsyncEnabled);
            this.panelEx6.Controls.Add(this.labelX14);
            this.panelEx6.Controls.Add(this.pictureBoxSyncLimitInfo);
            this.panelEx6.Controls.Add(this.labelX13);
            this.panelEx6.Controls.Add(this.comboBoxExSyncLimitMode);
            this.panelEx6.Controls.Add(this.integerInputSyncLimit);
            this.panelEx6.Controls.Add(this.labelX12);
            this.panelEx6.Controls.Add(this.checkBoxXdeleteContacts);
            this.panelEx6.Controls.Add(this.checkBoxXsyncCategories);
            this.panelEx6.Controls.Add(this.checkBoxXsyncBothWays);
            this.panelEx6.Controls.Add(this.checkBoxXsyncOrderHistory);
            this.panelEx6.Controls.Add(this.textBoxXprofileName);
            this.panelEx6.Controls.Add(this.labelX11);
            this.panelEx6.Controls.Add(this.panelEx7);
            this.panelEx6.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panelEx6.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx6.Location = new System.Drawing.Point(12, 12);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Padding = new System.Windows.Forms.Padding(1);
            this.panelEx6.Size = new System.Drawing.Size(726, 138);
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 0;
            // 
            // checkBoxXsyncEnabled
            // 
            this.checkBoxXsyncEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXsyncEnabled.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXsyncEnabled.Location = new System.Drawing.Point(7, 30);
            this.checkBoxXsyncEnabled.Name = "checkBoxXsyncEnabled";
            this.checkBoxXsyncEnabled.Size = new System.Drawing.Size(346, 23);
            this.checkBoxXsyncEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXsyncEnabled.TabIndex = 93;
            this.checkBoxXsyncEnabled.Text = "Ausführung durch Hintergrunddienst";
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.ForeColor = System.Drawing.Color.Black;
            this.labelX14.Location = new System.Drawing.Point(208, 79);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(46, 23);
            this.labelX14.TabIndex = 82;
            this.labelX14.Text = "(0 = Alle)";
            // 
            // pictureBoxSyncLimitInfo
            // 
            this.pictureBoxSyncLimitInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSyncLimitInfo.BackgroundImage")));
            this.pictureBoxSyncLimitInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxSyncLimitInfo.ForeColor = System.Drawing.Color.Black;
            this.pictureBoxSyncLimitInfo.Location = new System.Drawing.Point(260, 82);
            this.pictureBoxSyncLimitInfo.Name = "pictureBoxSyncLimitInfo";
            this.pictureBoxSyncLimitInfo.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxSyncLimitInfo.TabIndex = 78;
            this.pictureBoxSyncLimitInfo.TabStop = false;
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.ForeColor = System.Drawing.Color.Black;
            this.labelX13.Location = new System.Drawing.Point(7, 105);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(109, 23);
            this.labelX13.TabIndex = 77;
            this.labelX13.Text = "Sortiert nach:";
            // 
            // comboBoxExSyncLimitMode
            // 
            this.comboBoxExSyncLimitMode.DisplayMember = "Text";
            this.comboBoxExSyncLimitMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxExSyncLimitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExSyncLimitMode.ForeColor = System.Drawing.Color.Black;
            this.comboBoxExSyncLimitMode.FormattingEnabled = true;
            this.comboBoxExSyncLimitMode.ItemHeight = 15;
            this.comboBoxExSyncLimitMode.Location = new System.Drawing.Point(122, 108);
            this.comboBoxExSyncLimitMode.Name = "comboBoxExSyncLimitMode";
            this.comboBoxExSyncLimitMode.Size = new System.Drawing.Size(231, 21);
            this.comboBoxExSyncLimitMode.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.comboBoxExSyncLimitMode.TabIndex = 2;
            // 
            // integerInputSyncLimit
            // 
            this.integerInputSyncLimit.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputSyncLimit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputSyncLimit.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputSyncLimit.ForeColor = System.Drawing.Color.Black;
            this.integerInputSyncLimit.Location = new System.Drawing.Point(122, 82);
            this.integerInputSyncLimit.MinValue = 0;
            this.integerInputSyncLimit.Name = "integerInputSyncLimit";
            this.integerInputSyncLimit.ShowUpDown = true;
            this.integerInputSyncLimit.Size = new System.Drawing.Size(80, 20);
            this.integerInputSyncLimit.TabIndex = 1;
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.ForeColor = System.Drawing.Color.Black;
            this.labelX12.Location = new System.Drawing.Point(7, 79);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(109, 23);
            this.labelX12.TabIndex = 74;
            this.labelX12.Text = "Maximale Anzahl:";
            // 
            // checkBoxXdeleteContacts
            // 
            this.checkBoxXdeleteContacts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXdeleteContacts.Checked = true;
            this.checkBoxXdeleteContacts.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXdeleteContacts.CheckValue = "Y";
            this.checkBoxXdeleteContacts.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXdeleteContacts.Location = new System.Drawing.Point(373, 81);
            this.checkBoxXdeleteContacts.Name = "checkBoxXdeleteContacts";
            this.checkBoxXdeleteContacts.Size = new System.Drawing.Size(346, 23);
            this.checkBoxXdeleteContacts.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXdeleteContacts.TabIndex = 6;
            this.checkBoxXdeleteContacts.Text = "In JTL-WAWI gelöschte Kontakte auch in Exchange löschen";
            // 
            // checkBoxXsyncCategories
            // 
            this.checkBoxXsyncCategories.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXsyncCategories.Checked = true;
            this.checkBoxXsyncCategories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxXsyncCategories.CheckValue = "Y";
            this.checkBoxXsyncCategories.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXsyncCategories.Location = new System.Drawing.Point(373, 55);
            this.checkBoxXsyncCategories.Name = "checkBoxXsyncCategories";
            this.checkBoxXsyncCategories.Size = new System.Drawing.Size(346, 23);
            this.checkBoxXsyncCategories.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXsyncCategories.TabIndex = 5;
            this.checkBoxXsyncCategories.Text = "Kategorien synchronisieren";
            // 
            // checkBoxXsyncBothWays
            // 
            this.checkBoxXsyncBothWays.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXsyncBothWays.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXsyncBothWays.Location = new System.Drawing.Point(373, 109);
            this.checkBoxXsyncBothWays.Name = "checkBoxXsyncBothWays";
            this.checkBoxXsyncBothWays.Size = new System.Drawing.Size(346, 23);
            this.checkBoxXsyncBothWays.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXsyncBothWays.TabIndex = 3;
            this.checkBoxXsyncBothWays.Text = "Änderungen in Outlook an JTL-WAWI übertragen";
            this.checkBoxXsyncBothWays.Visible = false;
            // 
            // checkBoxXsyncOrderHistory
            // 
            this.checkBoxXsyncOrderHistory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXsyncOrderHistory.ForeColor = System.Drawing.Color.Black;
            this.checkBoxXsyncOrderHistory.Location = new System.Drawing.Point(373, 29);
            this.checkBoxXsyncOrderHistory.Name = "checkBoxXsyncOrderHistory";
            this.checkBoxXsyncOrderHistory.Size = new System.Drawing.Size(346, 23);
            this.checkBoxXsyncOrderHistory.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.checkBoxXsyncOrderHistory.TabIndex = 4;
            this.checkBoxXsyncOrderHistory.Text = "Bestellhistorie in Notizfeld übernehmen";
            this.checkBoxXsyncOrderHistory.CheckedChanged += new System.EventHandler(this.checkBoxXsyncOrderHistory_CheckedChanged);
            // 
            // textBoxXprofileName
            // 
            this.textBoxXprofileName.BackColor = System.Drawing.Color.White;
            this.textBoxXprofileName.Border.Class = "TextBoxBorder";
            this.textBoxXprofileName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXprofileName.DisabledBackColor = System.Drawing.Color.White;
            this.textBoxXprofileName.ForeColor = System.Drawing.Color.Black;
            this.textBoxXprofileName.Location = new System.Drawing.Point(122, 56);
            this.textBoxXprofileName.MaxLength = 100;
            this.textBoxXprofileName.Name = "textBoxXprofileName";
            this.textBoxXprofileName.PreventEnterBeep = true;
            this.textBoxXprofileName.Size = new System.Drawing.Size(231, 20);
            this.textBoxXprofileName.TabIndex = 0;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.ForeColor = System.Drawing.Color.Black;
            this.labelX11.Location = new System.Drawing.Point(7, 53);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(109, 23);
            this.labelX11.TabIndex = 70;
            this.labelX11.Text = "Profilbezeichnung:";
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx7.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx7.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.panelEx7.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx7.Location = new System.Drawing.Point(1, 1);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(724, 23);
            this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx7.Style.GradientAngle = 90;
            this.panelEx7.Style.MarginLeft = 5;
            this.panelEx7.TabIndex = 63;
            this.panelEx7.Text = "Allgemein";
            // 
            // highlighterControl
            // 
            this.highlighterControl.ContainerControl = this;
            this.highlighterControl.FocusHighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            this.highlighterControl.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // flyoutInfo
            // 
            this.flyoutInfo.Content = this.labelXsyncLimitInfo;
            this.flyoutInfo.DisplayMode = DevComponents.DotNetBar.Controls.eFlyoutDisplayMode.AutoContent;
            this.flyoutInfo.DropShadow = false;
            this.flyoutInfo.Parent = this;
            this.flyoutInfo.TargetControl = this.pictureBoxSyncLimitInfo;
            // 
            // FormProfile
            // 
            this.AcceptButton = this.buttonXOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonXcancel;
            this.ClientSize = new System.Drawing.Size(750, 551);
            this.Controls.Add(this.panelEx6);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelExCategories);
            this.Controls.Add(this.panelEx2);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrataVan-ContactSync - Profil bearbeiten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProfile_FormClosing);
            this.Load += new System.EventHandler(this.FormProfile_Load);
            this.panelEx2.ResumeLayout(false);
            this.panelExCategories.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeSources)).EndInit();
            this.panelEx6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSyncLimitInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputSyncLimit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BrareNix.ResourceStringtable", typeof(FormProfile).Assembly);

        private ClassSettings clSettings = new ClassSettings();
        private BrataVanSyncProfile cspSelected = new BrataVanSyncProfile();

        private bool bReloading;

        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX buttonXcancel;
        private DevComponents.DotNetBar.ButtonX buttonXOK;
        private DevComponents.DotNetBar.PanelEx panelExCategories;
        private DevComponents.DotNetBar.PanelEx panelEx14;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.ButtonX buttonXexchangeTest;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXexchangeEmail;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXexchangePassword;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXexchangeUser;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXexchangeDomain;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonXjtlTest;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXjtlServer;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXjtlPassword;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXjtlUser;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXexchangeServer;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXprofileName;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private DevComponents.DotNetBar.Validator.Highlighter highlighterControl;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXdeleteContacts;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXsyncCategories;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXsyncBothWays;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXsyncOrderHistory;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExExchangeFolder;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.ButtonX buttonXexchangeRefreshFolders;
        private System.Windows.Forms.PictureBox pictureBoxSyncLimitInfo;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExSyncLimitMode;
        private DevComponents.Editors.IntegerInput integerInputSyncLimit;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.Flyout flyoutInfo;
        private DevComponents.DotNetBar.LabelX labelXsyncLimitInfo;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.ButtonX buttonXjtlRefreshClients;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxExJtlClient;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXjtlSourceSelected;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXjtlSourceAll;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.AdvTree.AdvTree advTreeSources;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXsyncEnabled;
        private DevComponents.DotNetBar.LabelX labelXjtlVersion;
    }
}
