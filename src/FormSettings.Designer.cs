namespace BrareNix
{
    partial class FormSettings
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
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.labelXsyncInterval = new DevComponents.DotNetBar.LabelX();
            this.integerInputSyncInterval = new DevComponents.Editors.IntegerInput();
            this.panelExButtons = new DevComponents.DotNetBar.PanelEx();
            this.buttonXcancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonXOK = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputSyncInterval)).BeginInit();
            this.panelExButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelXsyncInterval
            // 
            this.labelXsyncInterval.Location = new System.Drawing.Point(12, 16);
            this.labelXsyncInterval.Name = "labelXsyncInterval";
            this.labelXsyncInterval.Size = new System.Drawing.Size(230, 23);
            this.labelXsyncInterval.TabIndex = 0;
            this.labelXsyncInterval.Text = "Synchronisierungsintervall (Minuten):";
            // 
            // integerInputSyncInterval
            // 
            this.integerInputSyncInterval.Location = new System.Drawing.Point(248, 16);
            this.integerInputSyncInterval.MaxValue = 1440;
            this.integerInputSyncInterval.MinValue = 1;
            this.integerInputSyncInterval.Name = "integerInputSyncInterval";
            this.integerInputSyncInterval.ShowUpDown = true;
            this.integerInputSyncInterval.Size = new System.Drawing.Size(80, 22);
            this.integerInputSyncInterval.TabIndex = 1;
            // 
            // panelExButtons
            // 
            this.panelExButtons.Controls.Add(this.buttonXcancel);
            this.panelExButtons.Controls.Add(this.buttonXOK);
            this.panelExButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExButtons.Location = new System.Drawing.Point(0, 55);
            this.panelExButtons.Name = "panelExButtons";
            this.panelExButtons.Size = new System.Drawing.Size(360, 75);
            this.panelExButtons.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelExButtons.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelExButtons.TabIndex = 2;
            // 
            // buttonXcancel
            // 
            this.buttonXcancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXcancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXcancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonXcancel.Image = global::BrareNix.Properties.Resources.appbar_cancel_light;
            this.buttonXcancel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXcancel.Location = new System.Drawing.Point(230, 7);
            this.buttonXcancel.Name = "buttonXcancel";
            this.buttonXcancel.Size = new System.Drawing.Size(56, 56);
            this.buttonXcancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXcancel.TabIndex = 1;
            this.buttonXcancel.TextColor = System.Drawing.Color.White;
            // 
            // buttonXOK
            // 
            this.buttonXOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOK.Image = global::BrareNix.Properties.Resources.appbar_check_light;
            this.buttonXOK.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXOK.Location = new System.Drawing.Point(292, 7);
            this.buttonXOK.Name = "buttonXOK";
            this.buttonXOK.Size = new System.Drawing.Size(56, 56);
            this.buttonXOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXOK.TabIndex = 0;
            this.buttonXOK.TextColor = System.Drawing.Color.White;
            // 
            // FormSettings
            // 
            this.AcceptButton = this.buttonXOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonXcancel;
            this.ClientSize = new System.Drawing.Size(360, 130);
            this.Controls.Add(this.labelXsyncInterval);
            this.Controls.Add(this.integerInputSyncInterval);
            this.Controls.Add(this.panelExButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrataVan-ContactSync - Programmeinstellungen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSettings_FormClosing);
            this.Load += new System.EventHandler(this.FormSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputSyncInterval)).EndInit();
            this.panelExButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelXsyncInterval;
        private DevComponents.Editors.IntegerInput integerInputSyncInterval;
        private DevComponents.DotNetBar.PanelEx panelExButtons;
        private DevComponents.DotNetBar.ButtonX buttonXcancel;
        private DevComponents.DotNetBar.ButtonX buttonXOK;
    }
}
