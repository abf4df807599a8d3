namespace BrareNix
{
    partial class FormSync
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSync));
            this.labelXstatus = new DevComponents.DotNetBar.LabelX();
            this.progressBarXsync = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.panelExButtons = new DevComponents.DotNetBar.PanelEx();
            this.buttonXcancel = new DevComponents.DotNetBar.ButtonX();
            this.buttonXclose = new DevComponents.DotNetBar.ButtonX();
            this.panelExButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelXstatus
            // 
            this.labelXstatus.Location = new System.Drawing.Point(12, 12);
            this.labelXstatus.Name = "labelXstatus";
            this.labelXstatus.Size = new System.Drawing.Size(416, 40);
            this.labelXstatus.TabIndex = 0;
            this.labelXstatus.Text = "...";
            this.labelXstatus.WordWrap = true;
            // 
            // progressBarXsync
            // 
            this.progressBarXsync.Location = new System.Drawing.Point(12, 58);
            this.progressBarXsync.Name = "progressBarXsync";
            this.progressBarXsync.Size = new System.Drawing.Size(416, 20);
            this.progressBarXsync.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarXsync.TabIndex = 1;
            // 
            // panelExButtons
            // 
            this.panelExButtons.Controls.Add(this.buttonXcancel);
            this.panelExButtons.Controls.Add(this.buttonXclose);
            this.panelExButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExButtons.Location = new System.Drawing.Point(0, 90);
            this.panelExButtons.Name = "panelExButtons";
            this.panelExButtons.Size = new System.Drawing.Size(440, 75);
            this.panelExButtons.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelExButtons.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelExButtons.TabIndex = 2;
            // 
            // buttonXcancel
            // 
            this.buttonXcancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXcancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXcancel.Image = global::BrareNix.Properties.Resources.appbar_cancel_light;
            this.buttonXcancel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXcancel.Location = new System.Drawing.Point(310, 7);
            this.buttonXcancel.Name = "buttonXcancel";
            this.buttonXcancel.Size = new System.Drawing.Size(56, 56);
            this.buttonXcancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXcancel.TabIndex = 1;
            this.buttonXcancel.Text = "Abbrechen";
            this.buttonXcancel.TextColor = System.Drawing.Color.White;
            this.buttonXcancel.Click += new System.EventHandler(this.buttonXcancel_Click);
            // 
            // buttonXclose
            // 
            this.buttonXclose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXclose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXclose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXclose.Enabled = false;
            this.buttonXclose.Image = global::BrareNix.Properties.Resources.appbar_check_light;
            this.buttonXclose.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXclose.Location = new System.Drawing.Point(372, 7);
            this.buttonXclose.Name = "buttonXclose";
            this.buttonXclose.Size = new System.Drawing.Size(56, 56);
            this.buttonXclose.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXclose.TabIndex = 0;
            this.buttonXclose.Text = "Schließen";
            this.buttonXclose.TextColor = System.Drawing.Color.White;
            // 
            // FormSync
            // 
            this.AcceptButton = this.buttonXclose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 165);
            this.Controls.Add(this.labelXstatus);
            this.Controls.Add(this.progressBarXsync);
            this.Controls.Add(this.panelExButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSync";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BrataVan-ContactSync - Synchronisierung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSync_FormClosing);
            this.Shown += new System.EventHandler(this.FormSync_Shown);
            this.panelExButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelXstatus;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarXsync;
        private DevComponents.DotNetBar.PanelEx panelExButtons;
        private DevComponents.DotNetBar.ButtonX buttonXcancel;
        private DevComponents.DotNetBar.ButtonX buttonXclose;
    }
}
