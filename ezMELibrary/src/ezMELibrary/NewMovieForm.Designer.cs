namespace ezMELibrary
{
    partial class NewMovieForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbSignType = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Name = "label1";
            this.label1.Text = "Width";
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(60, 20);
            // 
            // txtWidth
            // 
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Location = new System.Drawing.Point(80, 12);
            this.txtWidth.Size = new System.Drawing.Size(80, 20);
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Text = "Height";
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Size = new System.Drawing.Size(60, 20);
            // 
            // txtHeight
            // 
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Location = new System.Drawing.Point(80, 38);
            this.txtHeight.Size = new System.Drawing.Size(80, 20);
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Text = "Sign Type";
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Size = new System.Drawing.Size(60, 20);
            // 
            // cbSignType
            // 
            this.cbSignType.Name = "cbSignType";
            this.cbSignType.Location = new System.Drawing.Point(80, 64);
            this.cbSignType.Size = new System.Drawing.Size(120, 20);
            this.cbSignType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSignType.Items.AddRange(new object[] { "RGB", "Red 256", "Yellow 256", "Green 256", "White 256" });
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Location = new System.Drawing.Point(44, 100);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(125, 100);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // NewMovieForm
            // 
            this.ClientSize = new System.Drawing.Size(214, 136);
            this.Text = "New Movie";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbSignType);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.label1);
            this.Name = "NewMovieForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox cbSignType;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
