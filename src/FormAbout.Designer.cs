namespace BrareNix
{
    partial class FormAbout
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAbout));
            this.labelXproduct = new DevComponents.DotNetBar.LabelX();
            this.labelXversion = new DevComponents.DotNetBar.LabelX();
            this.labelXstatus = new DevComponents.DotNetBar.LabelX();
            this.labelXstatusValue = new DevComponents.DotNetBar.LabelX();
            this.labelXedition = new DevComponents.DotNetBar.LabelX();
            this.labelXeditionValue = new DevComponents.DotNetBar.LabelX();
            this.labelXlicensee = new DevComponents.DotNetBar.LabelX();
            this.labelXlicenseeValue = new DevComponents.DotNetBar.LabelX();
            this.labelXissued = new DevComponents.DotNetBar.LabelX();
            this.labelXissuedValue = new DevComponents.DotNetBar.LabelX();
            this.labelXexpires = new DevComponents.DotNetBar.LabelX();
            this.labelXexpiresValue = new DevComponents.DotNetBar.LabelX();
            this.labelXlastCheck = new DevComponents.DotNetBar.LabelX();
            this.labelXlastCheckValue = new DevComponents.DotNetBar.LabelX();
            this.panelExButtons = new DevComponents.DotNetBar.PanelEx();
            this.buttonXOK = new DevComponents.DotNetBar.ButtonX();
            this.panelExButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelXproduct
            // 
            this.labelXproduct.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            this.labelXproduct.Location = new System.Drawing.Point(12, 12);
            this.labelXproduct.Name = "labelXproduct";
            this.labelXproduct.Size = new System.Drawing.Size(400, 23);
            this.labelXproduct.TabIndex = 0;
            this.labelXproduct.Text = "BrataVan-ContactSync";
            // 
            // labelXversion
            // 
            this.labelXversion.Location = new System.Drawing.Point(12, 38);
            this.labelXversion.Name = "labelXversion";
            this.labelXversion.Size = new System.Drawing.Size(400, 23);
            this.labelXversion.TabIndex = 1;
            this.labelXversion.Text = "Version";
            // 
            // labelXstatus
            // 
            this.labelXstatus.Location = new System.Drawing.Point(12, 72);
            this.labelXstatus.Name = "labelXstatus";
            this.labelXstatus.Size = new System.Drawing.Size(120, 23);
            this.labelXstatus.TabIndex = 2;
            this.labelXstatus.Text = "Lizenzstatus:";
            // 
            // labelXstatusValue
            // 
            this.labelXstatusValue.Location = new System.Drawing.Point(140, 72);
            this.labelXstatusValue.Name = "labelXstatusValue";
            this.labelXstatusValue.Size = new System.Drawing.Size(272, 23);
            this.labelXstatusValue.TabIndex = 3;
            this.labelXstatusValue.Text = "-";
            // 
            // labelXedition
            // 
            this.labelXedition.Location = new System.Drawing.Point(12, 98);
            this.labelXedition.Name = "labelXedition";
            this.labelXedition.Size = new System.Drawing.Size(120, 23);
            this.labelXedition.TabIndex = 4;
            this.labelXedition.Text = "Edition:";
            // 
            // labelXeditionValue
            // 
            this.labelXeditionValue.Location = new System.Drawing.Point(140, 98);
            this.labelXeditionValue.Name = "labelXeditionValue";
            this.labelXeditionValue.Size = new System.Drawing.Size(272, 23);
            this.labelXeditionValue.TabIndex = 5;
            this.labelXeditionValue.Text = "-";
            // 
            // labelXlicensee
            // 
            this.labelXlicensee.Location = new System.Drawing.Point(12, 124);
            this.labelXlicensee.Name = "labelXlicensee";
            this.labelXlicensee.Size = new System.Drawing.Size(120, 23);
            this.labelXlicensee.TabIndex = 6;
            this.labelXlicensee.Text = "Lizenznehmer:";
            // 
            // labelXlicenseeValue
            // 
            this.labelXlicenseeValue.Location = new System.Drawing.Point(140, 124);
            this.labelXlicenseeValue.Name = "labelXlicenseeValue";
            this.labelXlicenseeValue.Size = new System.Drawing.Size(272, 23);
            this.labelXlicenseeValue.TabIndex = 7;
            this.labelXlicenseeValue.Text = "-";
            // 
            // labelXissued
            // 
            this.labelXissued.Location = new System.Drawing.Point(12, 150);
            this.labelXissued.Name = "labelXissued";
            this.labelXissued.Size = new System.Drawing.Size(120, 23);
            this.labelXissued.TabIndex = 8;
            this.labelXissued.Text = "Ausgestellt am:";
            // 
            // labelXissuedValue
            // 
            this.labelXissuedValue.Location = new System.Drawing.Point(140, 150);
            this.labelXissuedValue.Name = "labelXissuedValue";
            this.labelXissuedValue.Size = new System.Drawing.Size(272, 23);
            this.labelXissuedValue.TabIndex = 9;
            this.labelXissuedValue.Text = "-";
            // 
            // labelXexpires
            // 
            this.labelXexpires.Location = new System.Drawing.Point(12, 176);
            this.labelXexpires.Name = "labelXexpires";
            this.labelXexpires.Size = new System.Drawing.Size(120, 23);
            this.labelXexpires.TabIndex = 10;
            this.labelXexpires.Text = "Gültig bis:";
            // 
            // labelXexpiresValue
            // 
            this.labelXexpiresValue.Location = new System.Drawing.Point(140, 176);
            this.labelXexpiresValue.Name = "labelXexpiresValue";
            this.labelXexpiresValue.Size = new System.Drawing.Size(272, 23);
            this.labelXexpiresValue.TabIndex = 11;
            this.labelXexpiresValue.Text = "-";
            // 
            // labelXlastCheck
            // 
            this.labelXlastCheck.Location = new System.Drawing.Point(12, 202);
            this.labelXlastCheck.Name = "labelXlastCheck";
            this.labelXlastCheck.Size = new System.Drawing.Size(120, 23);
            this.labelXlastCheck.TabIndex = 12;
            this.labelXlastCheck.Text = "Letzte Prüfung:";
            // 
            // labelXlastCheckValue
            // 
            this.labelXlastCheckValue.Location = new System.Drawing.Point(140, 202);
            this.labelXlastCheckValue.Name = "labelXlastCheckValue";
            this.labelXlastCheckValue.Size = new System.Drawing.Size(272, 23);
            this.labelXlastCheckValue.TabIndex = 13;
            this.labelXlastCheckValue.Text = "-";
            // 
            // panelExButtons
            // 
            this.panelExButtons.Controls.Add(this.buttonXOK);
            this.panelExButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelExButtons.Location = new System.Drawing.Point(0, 236);
            this.panelExButtons.Name = "panelExButtons";
            this.panelExButtons.Size = new System.Drawing.Size(424, 75);
            this.panelExButtons.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelExButtons.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(69)))), ((int)(((byte)(79)))));
            this.panelExButtons.TabIndex = 14;
            // 
            // buttonXOK
            // 
            this.buttonXOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonXOK.Image = global::BrareNix.Properties.Resources.appbar_check_light;
            this.buttonXOK.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXOK.Location = new System.Drawing.Point(356, 7);
            this.buttonXOK.Name = "buttonXOK";
            this.buttonXOK.Size = new System.Drawing.Size(56, 56);
            this.buttonXOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonXOK.TabIndex = 0;
            this.buttonXOK.TextColor = System.Drawing.Color.White;
            // 
            // FormAbout
            // 
            this.AcceptButton = this.buttonXOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonXOK;
            this.ClientSize = new System.Drawing.Size(424, 311);
            this.Controls.Add(this.labelXproduct);
            this.Controls.Add(this.labelXversion);
            this.Controls.Add(this.labelXstatus);
            this.Controls.Add(this.labelXstatusValue);
            this.Controls.Add(this.labelXedition);
            this.Controls.Add(this.labelXeditionValue);
            this.Controls.Add(this.labelXlicensee);
            this.Controls.Add(this.labelXlicenseeValue);
            this.Controls.Add(this.labelXissued);
            this.Controls.Add(this.labelXissuedValue);
            this.Controls.Add(this.labelXexpires);
            this.Controls.Add(this.labelXexpiresValue);
            this.Controls.Add(this.labelXlastCheck);
            this.Controls.Add(this.labelXlastCheckValue);
            this.Controls.Add(this.panelExButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Info über BrataVan-ContactSync";
            this.Load += new System.EventHandler(this.FormAbout_Load);
            this.panelExButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelXproduct;
        private DevComponents.DotNetBar.LabelX labelXversion;
        private DevComponents.DotNetBar.LabelX labelXstatus;
        private DevComponents.DotNetBar.LabelX labelXstatusValue;
        private DevComponents.DotNetBar.LabelX labelXedition;
        private DevComponents.DotNetBar.LabelX labelXeditionValue;
        private DevComponents.DotNetBar.LabelX labelXlicensee;
        private DevComponents.DotNetBar.LabelX labelXlicenseeValue;
        private DevComponents.DotNetBar.LabelX labelXissued;
        private DevComponents.DotNetBar.LabelX labelXissuedValue;
        private DevComponents.DotNetBar.LabelX labelXexpires;
        private DevComponents.DotNetBar.LabelX labelXexpiresValue;
        private DevComponents.DotNetBar.LabelX labelXlastCheck;
        private DevComponents.DotNetBar.LabelX labelXlastCheckValue;
        private DevComponents.DotNetBar.PanelEx panelExButtons;
        private DevComponents.DotNetBar.ButtonX buttonXOK;
    }
}
