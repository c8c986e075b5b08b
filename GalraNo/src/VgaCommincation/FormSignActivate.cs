/*
 * A dialog for activating a sign controller through a shared VgaSignCommController: Refresh sends
 * an empty key and Active sends the typed key, both through SendSoftwareActivationCommand. After a
 * successful send, the label shows the serial number from the controller's VgaInfo. If VgaInfo
 * reports the sign as activated, the dialog closes with OK; otherwise it stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GalraNo.VgaCommincation;

namespace GalraNo.VgaCommincation {
    public class FormSignActivate : Office2007Form {
        private VgaSignCommController vgaCommCtrl;
        private DevComponents.DotNetBar.ButtonX buttonXActive;
        private DevComponents.DotNetBar.ButtonX buttonXRefreshSN;
        private DevComponents.DotNetBar.LabelX labelXSN;
        private DevComponents.DotNetBar.Controls.MaskedTextBoxAdv maskedTextBoxAdvActivate;

        public FormSignActivate(VgaSignCommController control) {
            InitializeComponent();
            this.vgaCommCtrl = control;
            // Defaults to Cancel, so closing the dialog any other way tells the caller activation
            // did not happen.
            this.DialogResult = DialogResult.Cancel;
        }

        private void buttonXRefreshSN_Click(object sender, EventArgs e) {
            // Sends an empty key, so the reply only refreshes the serial number and activation
            // flag. No error is shown when the sign is not yet activated.
            if (vgaCommCtrl.SendSoftwareActivationCommand("")) {
                if (vgaCommCtrl.VgaInfo != null) {
                    this.labelXSN.Text = new string(vgaCommCtrl.VgaInfo.SerialNumber.ToCharArray());
                    if (vgaCommCtrl.VgaInfo.Actived) {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
        }

        private void buttonXActive_Click(object sender, EventArgs e) {
            // The mask keeps its dashes in Text, so a full key is 24 characters: 20 letters or
            // digits plus 4 dashes.
            if (vgaCommCtrl.SendSoftwareActivationCommand(this.maskedTextBoxAdvActivate.Text)) {
                if (vgaCommCtrl.VgaInfo != null) {
                    this.Invoke(new MethodInvoker(() => {
                        this.labelXSN.Text = new string(vgaCommCtrl.VgaInfo.SerialNumber.ToCharArray());
                    }));
                    // Unlike Refresh, a reply showing the sign is still inactive here raises an
                    // error box and keeps the dialog open.
                    if (vgaCommCtrl.VgaInfo.Actived) {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                        MessageBoxEx.Show("Sign is not Actived!", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void FormSignActivate_Load(object sender, EventArgs e) {

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            // The designer container is released only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.buttonXActive = new DevComponents.DotNetBar.ButtonX();
            this.buttonXRefreshSN = new DevComponents.DotNetBar.ButtonX();
            this.labelXSN = new DevComponents.DotNetBar.LabelX();
            this.maskedTextBoxAdvActivate = new DevComponents.DotNetBar.Controls.MaskedTextBoxAdv();
            this.SuspendLayout();
            // buttonXActive
            this.buttonXActive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXActive.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXActive.Location = new System.Drawing.Point(90, 67);
            this.buttonXActive.Name = "buttonXActive";
            this.buttonXActive.Size = new System.Drawing.Size(51, 21);
            this.buttonXActive.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXActive.TabIndex = 20;
            this.buttonXActive.Text = "Active";
            this.buttonXActive.Click += new System.EventHandler(this.buttonXActive_Click);
            // buttonXRefreshSN
            this.buttonXRefreshSN.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRefreshSN.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRefreshSN.Location = new System.Drawing.Point(140, 12);
            this.buttonXRefreshSN.Name = "buttonXRefreshSN";
            this.buttonXRefreshSN.Size = new System.Drawing.Size(51, 21);
            this.buttonXRefreshSN.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXRefreshSN.TabIndex = 19;
            this.buttonXRefreshSN.Text = "Refresh";
            this.buttonXRefreshSN.Click += new System.EventHandler(this.buttonXRefreshSN_Click);
            // labelXSN
            this.labelXSN.BackgroundStyle.Class = "";
            this.labelXSN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSN.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelXSN.Location = new System.Drawing.Point(40, 12);
            this.labelXSN.Name = "labelXSN";
            this.labelXSN.Size = new System.Drawing.Size(94, 23);
            this.labelXSN.TabIndex = 18;
            this.labelXSN.Text = "SN: ____-____";
            // maskedTextBoxAdvActivate
            this.maskedTextBoxAdvActivate.BackgroundStyle.Class = "TextBoxBorder";
            this.maskedTextBoxAdvActivate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maskedTextBoxAdvActivate.ButtonClear.Visible = true;
            this.maskedTextBoxAdvActivate.CutCopyMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            this.maskedTextBoxAdvActivate.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Default;
            this.maskedTextBoxAdvActivate.Location = new System.Drawing.Point(33, 41);
            this.maskedTextBoxAdvActivate.Mask = "AAAA-AAAA-AAAA-AAAA-AAAA";
            this.maskedTextBoxAdvActivate.Name = "maskedTextBoxAdvActivate";
            this.maskedTextBoxAdvActivate.Size = new System.Drawing.Size(164, 20);
            this.maskedTextBoxAdvActivate.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.maskedTextBoxAdvActivate.TabIndex = 17;
            this.maskedTextBoxAdvActivate.Text = "";
            this.maskedTextBoxAdvActivate.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.maskedTextBoxAdvActivate.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludeLiterals;
            // FormSignActivate
            this.ClientSize = new System.Drawing.Size(231, 102);
            this.Controls.Add(this.buttonXActive);
            this.Controls.Add(this.buttonXRefreshSN);
            this.Controls.Add(this.labelXSN);
            this.Controls.Add(this.maskedTextBoxAdvActivate);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSignActivate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Activate Sign Controller";
            this.Load += new System.EventHandler(this.FormSignActivate_Load);
            this.ResumeLayout(false);

        }
    }
}
