/*
 * Shows a small fixed-size dialog for entering or editing a name. The text box starts with the
 * string passed to the constructor, and the caller reads the result back through GPCName. The
 * dialog result starts as Cancel and becomes OK only when Set is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeRio
{
    public class FormGPCName : DevComponents.DotNetBar.Office2007Form
    {
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX buttonXSet;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXName;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Reads the text box as it is now, so the typed text comes back even when the dialog was
        /// cancelled; check DialogResult before using it.
        /// </summary>
        public string GPCName
        {
            get
            {
                return textBoxXName.Text;
            }
        }

        public FormGPCName(string str)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            textBoxXName.Text = str;
            // Any close other than Set, such as the title-bar close button or Alt+F4, leaves this
            // Cancel result in place.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXSet = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.textBoxXName);
            this.panelEx1.Controls.Add(this.buttonXSet);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(279, 47);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // buttonXSet
            // 
            this.buttonXSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSet.Location = new System.Drawing.Point(219, 8);
            this.buttonXSet.Name = "buttonXSet";
            this.buttonXSet.Size = new System.Drawing.Size(44, 30);
            this.buttonXSet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSet.TabIndex = 4;
            this.buttonXSet.Text = "Set";
            this.buttonXSet.Click += new System.EventHandler(this.buttonXSet_Click);
            // 
            // labelX1
            // 
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(15, 16);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(35, 15);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Name:";
            // 
            // textBoxXName
            // 
            this.textBoxXName.Border.Class = "TextBoxBorder";
            this.textBoxXName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXName.Location = new System.Drawing.Point(56, 13);
            this.textBoxXName.Name = "textBoxXName";
            this.textBoxXName.Size = new System.Drawing.Size(148, 20);
            this.textBoxXName.TabIndex = 5;
            // 
            // FormGPCName
            // 
            this.ClientSize = new System.Drawing.Size(279, 47);
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGPCName";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GPC Name";
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void buttonXSet_Click(object sender, EventArgs e)
        {
            // OK has to be set before Close so that ShowDialog returns OK to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
