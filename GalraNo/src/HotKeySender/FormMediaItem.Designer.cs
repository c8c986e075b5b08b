namespace GalraNo.HotKeySender
{
    partial class FormMediaItem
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
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.textBoxXFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXBrowse = new DevComponents.DotNetBar.ButtonX();
            this.radioButtonToken = new System.Windows.Forms.RadioButton();
            this.userControlTokenList1 = new TokenLibrary.MEProTokenCtrls.UserControlTokenList();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxXName = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.integerInputRepeat = new DevComponents.Editors.IntegerInput();
            this.pictureBoxThumbnail = new System.Windows.Forms.PictureBox();
            this.buttonXOk = new DevComponents.DotNetBar.ButtonX();
            this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThumbnail)).BeginInit();
            this.SuspendLayout();
            // radioButtonFile
            this.radioButtonFile.Location = new System.Drawing.Point(12, 12);
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.Size = new System.Drawing.Size(60, 20);
            this.radioButtonFile.TabIndex = 0;
            this.radioButtonFile.Text = "File";
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // textBoxXFile
            this.textBoxXFile.Border.Class = "TextBoxBorder";
            this.textBoxXFile.Location = new System.Drawing.Point(78, 12);
            this.textBoxXFile.Name = "textBoxXFile";
            this.textBoxXFile.Size = new System.Drawing.Size(300, 20);
            this.textBoxXFile.TabIndex = 1;
            // buttonXBrowse
            this.buttonXBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXBrowse.Location = new System.Drawing.Point(384, 11);
            this.buttonXBrowse.Name = "buttonXBrowse";
            this.buttonXBrowse.Size = new System.Drawing.Size(30, 22);
            this.buttonXBrowse.TabIndex = 2;
            this.buttonXBrowse.Text = "...";
            this.buttonXBrowse.Click += new System.EventHandler(this.buttonXBrowse_Click);
            // radioButtonToken
            this.radioButtonToken.Location = new System.Drawing.Point(12, 40);
            this.radioButtonToken.Name = "radioButtonToken";
            this.radioButtonToken.Size = new System.Drawing.Size(60, 20);
            this.radioButtonToken.TabIndex = 3;
            this.radioButtonToken.Text = "Token";
            this.radioButtonToken.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // userControlTokenList1
            this.userControlTokenList1.Location = new System.Drawing.Point(78, 40);
            this.userControlTokenList1.Name = "userControlTokenList1";
            this.userControlTokenList1.Size = new System.Drawing.Size(336, 200);
            this.userControlTokenList1.TabIndex = 4;
            // labelX1
            this.labelX1.Location = new System.Drawing.Point(12, 250);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(60, 20);
            this.labelX1.TabIndex = 5;
            this.labelX1.Text = "Name:";
            // textBoxXName
            this.textBoxXName.Border.Class = "TextBoxBorder";
            this.textBoxXName.Location = new System.Drawing.Point(78, 250);
            this.textBoxXName.Name = "textBoxXName";
            this.textBoxXName.Size = new System.Drawing.Size(160, 20);
            this.textBoxXName.TabIndex = 6;
            // labelX2
            this.labelX2.Location = new System.Drawing.Point(12, 278);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(66, 20);
            this.labelX2.TabIndex = 7;
            this.labelX2.Text = "Play Count:";
            // integerInputRepeat
            this.integerInputRepeat.Location = new System.Drawing.Point(78, 278);
            this.integerInputRepeat.MaxValue = 999;
            this.integerInputRepeat.MinValue = 1;
            this.integerInputRepeat.Name = "integerInputRepeat";
            this.integerInputRepeat.ShowUpDown = true;
            this.integerInputRepeat.Size = new System.Drawing.Size(80, 20);
            this.integerInputRepeat.TabIndex = 8;
            // pictureBoxThumbnail
            this.pictureBoxThumbnail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxThumbnail.Location = new System.Drawing.Point(254, 250);
            this.pictureBoxThumbnail.Name = "pictureBoxThumbnail";
            this.pictureBoxThumbnail.Size = new System.Drawing.Size(160, 96);
            this.pictureBoxThumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxThumbnail.TabIndex = 9;
            this.pictureBoxThumbnail.TabStop = false;
            // buttonXOk
            this.buttonXOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOk.Location = new System.Drawing.Point(258, 356);
            this.buttonXOk.Name = "buttonXOk";
            this.buttonXOk.Size = new System.Drawing.Size(75, 23);
            this.buttonXOk.TabIndex = 10;
            this.buttonXOk.Text = "OK";
            this.buttonXOk.Click += new System.EventHandler(this.buttonXOk_Click);
            // buttonXCancel
            this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCancel.Location = new System.Drawing.Point(339, 356);
            this.buttonXCancel.Name = "buttonXCancel";
            this.buttonXCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonXCancel.TabIndex = 11;
            this.buttonXCancel.Text = "Cancel";
            this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
            // FormMediaItem
            this.ClientSize = new System.Drawing.Size(428, 392);
            this.Controls.Add(this.radioButtonFile);
            this.Controls.Add(this.textBoxXFile);
            this.Controls.Add(this.buttonXBrowse);
            this.Controls.Add(this.radioButtonToken);
            this.Controls.Add(this.userControlTokenList1);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.textBoxXName);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.integerInputRepeat);
            this.Controls.Add(this.pictureBoxThumbnail);
            this.Controls.Add(this.buttonXOk);
            this.Controls.Add(this.buttonXCancel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMediaItem";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quick Media Setup";
            this.Load += new System.EventHandler(this.FormMediaItem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputRepeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThumbnail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonFile;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXFile;
        private DevComponents.DotNetBar.ButtonX buttonXBrowse;
        private System.Windows.Forms.RadioButton radioButtonToken;
        private TokenLibrary.MEProTokenCtrls.UserControlTokenList userControlTokenList1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXName;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.Editors.IntegerInput integerInputRepeat;
        private System.Windows.Forms.PictureBox pictureBoxThumbnail;
        private DevComponents.DotNetBar.ButtonX buttonXOk;
        private DevComponents.DotNetBar.ButtonX buttonXCancel;
    }
}
