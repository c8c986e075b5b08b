namespace GalraNo.VgaCommincation
{
    partial class FormSignSize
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
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.integerInputX = new DevComponents.Editors.IntegerInput();
            this.integerInputY = new DevComponents.Editors.IntegerInput();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.integerInputW = new DevComponents.Editors.IntegerInput();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.integerInputH = new DevComponents.Editors.IntegerInput();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonXReceive = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSend = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputH)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            // 
            // 
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(0, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(42, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "X:";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // integerInputX
            // 
            // 
            // 
            // 
            this.integerInputX.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputX.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputX.Location = new System.Drawing.Point(58, 13);
            this.integerInputX.MaxValue = 4000;
            this.integerInputX.MinValue = 0;
            this.integerInputX.Name = "integerInputX";
            this.integerInputX.ShowUpDown = true;
            this.integerInputX.Size = new System.Drawing.Size(80, 20);
            this.integerInputX.TabIndex = 1;
            // 
            // integerInputY
            // 
            // 
            // 
            // 
            this.integerInputY.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputY.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputY.Location = new System.Drawing.Point(58, 41);
            this.integerInputY.MaxValue = 4000;
            this.integerInputY.MinValue = 0;
            this.integerInputY.Name = "integerInputY";
            this.integerInputY.ShowUpDown = true;
            this.integerInputY.Size = new System.Drawing.Size(80, 20);
            this.integerInputY.TabIndex = 3;
            // 
            // labelX2
            // 
            // 
            // 
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(0, 40);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(42, 23);
            this.labelX2.TabIndex = 2;
            this.labelX2.Text = "Y:";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // integerInputW
            // 
            // 
            // 
            // 
            this.integerInputW.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputW.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputW.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputW.Location = new System.Drawing.Point(212, 13);
            this.integerInputW.MaxValue = 4000;
            this.integerInputW.MinValue = 4;
            this.integerInputW.Name = "integerInputW";
            this.integerInputW.ShowUpDown = true;
            this.integerInputW.Size = new System.Drawing.Size(80, 20);
            this.integerInputW.TabIndex = 5;
            this.integerInputW.Value = 96;
            // 
            // labelX3
            // 
            // 
            // 
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(154, 12);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(42, 23);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "Width:";
            this.labelX3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // integerInputH
            // 
            // 
            // 
            // 
            this.integerInputH.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputH.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputH.Location = new System.Drawing.Point(212, 41);
            this.integerInputH.MaxValue = 4000;
            this.integerInputH.MinValue = 4;
            this.integerInputH.Name = "integerInputH";
            this.integerInputH.ShowUpDown = true;
            this.integerInputH.Size = new System.Drawing.Size(80, 20);
            this.integerInputH.TabIndex = 7;
            this.integerInputH.Value = 48;
            // 
            // labelX4
            // 
            // 
            // 
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(154, 40);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(42, 23);
            this.labelX4.TabIndex = 6;
            this.labelX4.Text = "Height:";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // buttonXReceive
            // 
            this.buttonXReceive.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXReceive.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXReceive.Location = new System.Drawing.Point(55, 69);
            this.buttonXReceive.Name = "buttonXReceive";
            this.buttonXReceive.Size = new System.Drawing.Size(91, 28);
            this.buttonXReceive.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXReceive.TabIndex = 8;
            this.buttonXReceive.Text = "Receive";
            this.buttonXReceive.Click += new System.EventHandler(this.buttonXReceive_Click);
            // 
            // buttonXSend
            // 
            this.buttonXSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSend.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSend.Location = new System.Drawing.Point(177, 69);
            this.buttonXSend.Name = "buttonXSend";
            this.buttonXSend.Size = new System.Drawing.Size(91, 28);
            this.buttonXSend.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSend.TabIndex = 9;
            this.buttonXSend.Text = "Send";
            this.buttonXSend.Click += new System.EventHandler(this.buttonXSend_Click);
            // 
            // FormSignSize
            // 
            this.ClientSize = new System.Drawing.Size(323, 107);
            this.Controls.Add(this.buttonXSend);
            this.Controls.Add(this.buttonXReceive);
            this.Controls.Add(this.integerInputH);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.integerInputW);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.integerInputY);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.integerInputX);
            this.Controls.Add(this.labelX1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSignSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Sign Size";
            ((System.ComponentModel.ISupportInitialize)(this.integerInputX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputH)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.IntegerInput integerInputX;
        private DevComponents.Editors.IntegerInput integerInputY;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.IntegerInput integerInputW;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.Editors.IntegerInput integerInputH;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ButtonX buttonXReceive;
        private DevComponents.DotNetBar.ButtonX buttonXSend;
    }
}
