namespace ezMELibrary
{
    partial class UserControlBMPTextEdit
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
            this.textBoxText = new System.Windows.Forms.TextBox();
            this.artTextControl = new ArtCharComponent.UserControlArtTextControl();
            this.SuspendLayout();
            // 
            // textBoxText
            // 
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxText.Multiline = true;
            this.textBoxText.TextChanged += new System.EventHandler(this.textBoxText_TextChanged);
            // 
            // artTextControl
            // 
            this.artTextControl.Name = "artTextControl";
            this.artTextControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.artTextControl.Size = new System.Drawing.Size(220, 160);
            this.artTextControl.OnBMPFontChanged += new ArtCharComponent.UserControlArtTextControl.OnBMPFontChangedEventHandler(this.artTextControl_OnBMPFontChanged);
            // 
            // UserControlBMPTextEdit
            // 
            this.Size = new System.Drawing.Size(430, 160);
            this.Controls.Add(this.artTextControl);
            this.Controls.Add(this.textBoxText);
            this.Name = "UserControlBMPTextEdit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox textBoxText;
        private ArtCharComponent.UserControlArtTextControl artTextControl;
    }
}
