namespace GalraNo.VgaCommincation
{
    partial class FormSignTempProtection
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.checkBoxOnOff = new System.Windows.Forms.CheckBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.integerInputTemp = new DevComponents.Editors.IntegerInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.integerInputBr = new DevComponents.Editors.IntegerInput();
            this.labelXStatus = new DevComponents.DotNetBar.LabelX();
            this.buttonXGet = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSet = new DevComponents.DotNetBar.ButtonX();
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputBr)).BeginInit();
            this.SuspendLayout();
            // checkBoxOnOff
            this.checkBoxOnOff.Location = new System.Drawing.Point(12, 12);
            this.checkBoxOnOff.Name = "checkBoxOnOff";
            this.checkBoxOnOff.Size = new System.Drawing.Size(260, 20);
            this.checkBoxOnOff.TabIndex = 0;
            this.checkBoxOnOff.Text = "Temperature Protection On";
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(12, 40);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(150, 20);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Trigger Temperature (C):";
            // integerInputTemp
            this.integerInputTemp.Location = new System.Drawing.Point(168, 40);
            this.integerInputTemp.MaxValue = 150;
            this.integerInputTemp.MinValue = -50;
            this.integerInputTemp.Name = "integerInputTemp";
            this.integerInputTemp.ShowUpDown = true;
            this.integerInputTemp.Size = new System.Drawing.Size(104, 20);
            this.integerInputTemp.TabIndex = 2;
            // labelX2
            this.labelX2.Location = new System.Drawing.Point(12, 68);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(150, 20);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "Minimum Brightness (%):";
            // integerInputBr
            this.integerInputBr.Location = new System.Drawing.Point(168, 68);
            this.integerInputBr.MaxValue = 100;
            this.integerInputBr.MinValue = 0;
            this.integerInputBr.Name = "integerInputBr";
            this.integerInputBr.ShowUpDown = true;
            this.integerInputBr.Size = new System.Drawing.Size(104, 20);
            this.integerInputBr.TabIndex = 4;
            // labelXStatus
            this.labelXStatus.Location = new System.Drawing.Point(12, 96);
            this.labelXStatus.Name = "labelXStatus";
            this.labelXStatus.Size = new System.Drawing.Size(260, 20);
            this.labelXStatus.TabIndex = 5;
            this.labelXStatus.Text = "";
            // buttonXGet
            this.buttonXGet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXGet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXGet.Location = new System.Drawing.Point(36, 124);
            this.buttonXGet.Name = "buttonXGet";
            this.buttonXGet.Size = new System.Drawing.Size(75, 23);
            this.buttonXGet.TabIndex = 6;
            this.buttonXGet.Text = "Get";
            this.buttonXGet.Click += new System.EventHandler(this.buttonXGet_Click);
            // buttonXSet
            this.buttonXSet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSet.Location = new System.Drawing.Point(117, 124);
            this.buttonXSet.Name = "buttonXSet";
            this.buttonXSet.Size = new System.Drawing.Size(75, 23);
            this.buttonXSet.TabIndex = 7;
            this.buttonXSet.Text = "Set";
            this.buttonXSet.Click += new System.EventHandler(this.buttonXSet_Click);
            // buttonXClose
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXClose.Location = new System.Drawing.Point(198, 124);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(75, 23);
            this.buttonXClose.TabIndex = 8;
            this.buttonXClose.Text = "Close";
            this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
            // FormSignTempProtection
            this.ClientSize = new System.Drawing.Size(288, 160);
            this.Controls.Add(this.checkBoxOnOff);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.integerInputTemp);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.integerInputBr);
            this.Controls.Add(this.labelXStatus);
            this.Controls.Add(this.buttonXGet);
            this.Controls.Add(this.buttonXSet);
            this.Controls.Add(this.buttonXClose);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSignTempProtection";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Temperature Protection";
            this.Shown += new System.EventHandler(this.FormSignTempProtection_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputBr)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxOnOff;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.IntegerInput integerInputTemp;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.IntegerInput integerInputBr;
        private DevComponents.DotNetBar.LabelX labelXStatus;
        private DevComponents.DotNetBar.ButtonX buttonXGet;
        private DevComponents.DotNetBar.ButtonX buttonXSet;
        private DevComponents.DotNetBar.ButtonX buttonXClose;
    }
}
