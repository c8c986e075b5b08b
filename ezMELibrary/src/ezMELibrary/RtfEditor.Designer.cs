namespace ezMELibrary
{
    partial class RtfEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.RichTextBox();
            this.pnlTools = new System.Windows.Forms.Panel();
            this.cbFont = new System.Windows.Forms.ComboBox();
            this.numSize = new System.Windows.Forms.NumericUpDown();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnCenter = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.numLineOffset = new System.Windows.Forms.NumericUpDown();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.Name = "textBox";
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.HideSelection = false;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox.SelectionChanged += new System.EventHandler(this.textBox_SelectionChanged);
            // 
            // pnlTools
            // 
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTools.Size = new System.Drawing.Size(400, 28);
            // 
            // cbFont
            // 
            this.cbFont.Name = "cbFont";
            this.cbFont.Location = new System.Drawing.Point(2, 3);
            this.cbFont.Size = new System.Drawing.Size(150, 21);
            this.cbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFont.SelectionChangeCommitted += new System.EventHandler(this.cbFont_SelectionChangeCommitted);
            // 
            // numSize
            // 
            this.numSize.Name = "numSize";
            this.numSize.Location = new System.Drawing.Point(156, 3);
            this.numSize.Size = new System.Drawing.Size(45, 20);
            this.numSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.numSize.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.numSize.ValueChanged += new System.EventHandler(this.font_Changed);
            // 
            // chkBold
            // 
            this.chkBold.Name = "chkBold";
            this.chkBold.Location = new System.Drawing.Point(206, 4);
            this.chkBold.Size = new System.Drawing.Size(34, 20);
            this.chkBold.Text = "B";
            this.chkBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkBold.CheckedChanged += new System.EventHandler(this.font_Changed);
            // 
            // chkItalic
            // 
            this.chkItalic.Name = "chkItalic";
            this.chkItalic.Location = new System.Drawing.Point(240, 4);
            this.chkItalic.Size = new System.Drawing.Size(34, 20);
            this.chkItalic.Text = "I";
            this.chkItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkItalic.CheckedChanged += new System.EventHandler(this.font_Changed);
            // 
            // btnLeft
            // 
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Location = new System.Drawing.Point(280, 3);
            this.btnLeft.Size = new System.Drawing.Size(30, 22);
            this.btnLeft.Text = "L";
            this.btnLeft.Click += new System.EventHandler(this.align_Click);
            // 
            // btnCenter
            // 
            this.btnCenter.Name = "btnCenter";
            this.btnCenter.Location = new System.Drawing.Point(310, 3);
            this.btnCenter.Size = new System.Drawing.Size(30, 22);
            this.btnCenter.Text = "C";
            this.btnCenter.Click += new System.EventHandler(this.align_Click);
            // 
            // btnRight
            // 
            this.btnRight.Name = "btnRight";
            this.btnRight.Location = new System.Drawing.Point(340, 3);
            this.btnRight.Size = new System.Drawing.Size(30, 22);
            this.btnRight.Text = "R";
            this.btnRight.Click += new System.EventHandler(this.align_Click);
            // 
            // numLineOffset
            // 
            this.numLineOffset.Name = "numLineOffset";
            this.numLineOffset.Location = new System.Drawing.Point(376, 3);
            this.numLineOffset.Size = new System.Drawing.Size(45, 20);
            this.numLineOffset.Minimum = new decimal(new int[] { 128, 0, 0, -2147483648 });
            this.numLineOffset.Maximum = new decimal(new int[] { 127, 0, 0, 0 });
            this.numLineOffset.ValueChanged += new System.EventHandler(this.numLineOffset_ValueChanged);
            // 
            // RtfEditor
            // 
            this.Size = new System.Drawing.Size(430, 160);
            this.pnlTools.Controls.AddRange(new System.Windows.Forms.Control[] { this.cbFont, this.numSize, this.chkBold, this.chkItalic, this.btnLeft, this.btnCenter, this.btnRight, this.numLineOffset });
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.pnlTools);
            this.Name = "RtfEditor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.RichTextBox textBox;
        private System.Windows.Forms.Panel pnlTools;
        private System.Windows.Forms.ComboBox cbFont;
        private System.Windows.Forms.NumericUpDown numSize;
        private System.Windows.Forms.CheckBox chkBold;
        private System.Windows.Forms.CheckBox chkItalic;
        private System.Windows.Forms.Button btnLeft;
        private System.Windows.Forms.Button btnCenter;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.NumericUpDown numLineOffset;
    }
}
