namespace ezMELibrary
{
    partial class FillEffectsForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.cbType = new System.Windows.Forms.ComboBox();
            this.btnColor1 = new System.Windows.Forms.Button();
            this.btnColor2 = new System.Windows.Forms.Button();
            this.cbDirection = new System.Windows.Forms.ComboBox();
            this.chkTwoColors = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numPattern = new System.Windows.Forms.NumericUpDown();
            this.btnPicture = new System.Windows.Forms.Button();
            this.btnVideo = new System.Windows.Forms.Button();
            this.pbPreview = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // cbType
            // 
            this.cbType.Name = "cbType";
            this.cbType.Location = new System.Drawing.Point(12, 12);
            this.cbType.Size = new System.Drawing.Size(160, 21);
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.fill_Changed);
            // 
            // btnColor1
            // 
            this.btnColor1.Name = "btnColor1";
            this.btnColor1.Text = "Color 1...";
            this.btnColor1.Location = new System.Drawing.Point(12, 44);
            this.btnColor1.Size = new System.Drawing.Size(75, 23);
            this.btnColor1.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor2
            // 
            this.btnColor2.Name = "btnColor2";
            this.btnColor2.Text = "Color 2...";
            this.btnColor2.Location = new System.Drawing.Point(97, 44);
            this.btnColor2.Size = new System.Drawing.Size(75, 23);
            this.btnColor2.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // cbDirection
            // 
            this.cbDirection.Name = "cbDirection";
            this.cbDirection.Location = new System.Drawing.Point(12, 76);
            this.cbDirection.Size = new System.Drawing.Size(160, 21);
            this.cbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDirection.SelectedIndexChanged += new System.EventHandler(this.fill_Changed);
            // 
            // chkTwoColors
            // 
            this.chkTwoColors.Name = "chkTwoColors";
            this.chkTwoColors.Location = new System.Drawing.Point(12, 104);
            this.chkTwoColors.Size = new System.Drawing.Size(160, 20);
            this.chkTwoColors.Text = "Two colors";
            this.chkTwoColors.CheckedChanged += new System.EventHandler(this.fill_Changed);
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(12, 131);
            this.label1.Size = new System.Drawing.Size(50, 20);
            this.label1.Text = "Pattern";
            // 
            // numPattern
            // 
            this.numPattern.Name = "numPattern";
            this.numPattern.Location = new System.Drawing.Point(70, 129);
            this.numPattern.Size = new System.Drawing.Size(60, 20);
            this.numPattern.Maximum = new decimal(new int[] { 52, 0, 0, 0 });
            this.numPattern.ValueChanged += new System.EventHandler(this.fill_Changed);
            // 
            // btnPicture
            // 
            this.btnPicture.Name = "btnPicture";
            this.btnPicture.Text = "Picture...";
            this.btnPicture.Location = new System.Drawing.Point(182, 44);
            this.btnPicture.Size = new System.Drawing.Size(75, 23);
            this.btnPicture.Click += new System.EventHandler(this.btnPicture_Click);
            // 
            // btnVideo
            // 
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Text = "Video...";
            this.btnVideo.Location = new System.Drawing.Point(12, 168);
            this.btnVideo.Size = new System.Drawing.Size(75, 23);
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // pbPreview
            // 
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Location = new System.Drawing.Point(182, 76);
            this.pbPreview.Size = new System.Drawing.Size(120, 80);
            this.pbPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(146, 168);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(227, 168);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // colorDialog1
            // 
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Pictures|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.Filter = "All Supported Files|*.avi;*.mpg;*.mpeg;*.m1v;*.mov;*.qt;*.opv";
            // 
            // FillEffectsForm
            // 
            this.ClientSize = new System.Drawing.Size(314, 203);
            this.Text = "Fill Effects";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pbPreview);
            this.Controls.Add(this.btnVideo);
            this.Controls.Add(this.btnPicture);
            this.Controls.Add(this.numPattern);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkTwoColors);
            this.Controls.Add(this.cbDirection);
            this.Controls.Add(this.btnColor2);
            this.Controls.Add(this.btnColor1);
            this.Controls.Add(this.cbType);
            this.Name = "FillEffectsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Button btnColor1;
        private System.Windows.Forms.Button btnColor2;
        private System.Windows.Forms.ComboBox cbDirection;
        private System.Windows.Forms.CheckBox chkTwoColors;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numPattern;
        private System.Windows.Forms.Button btnPicture;
        private System.Windows.Forms.Button btnVideo;
        private System.Windows.Forms.PictureBox pbPreview;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
    }
}
