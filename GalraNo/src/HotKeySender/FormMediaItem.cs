using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalraNo.Scheduler;
using TokenLibrary.MEProTokenCtrls;
using VideoImportLibrary;

namespace GalraNo.HotKeySender
{
    /// <summary>
    /// Sets up one quick-media tile: a media file or a token from the token library, the name
    /// shown on the tile, the play count sent with it, and the thumbnails the tile animates. The
    /// caller fills the properties, shows the dialog and reads them back after OK.
    /// </summary>
    public partial class FormMediaItem : DevComponents.DotNetBar.Office2007Form
    {
        public string FilePath = "";
        public string MediaName = "";
        public int Repeat = 1;
        public Schedule.ContentType MediaType = Schedule.ContentType.sFile;
        public byte[] TokenData;
        /// <summary>
        /// Thumbnails made in this dialog; null when none were made, so the tile keeps its own.
        /// </summary>
        public List<Bitmap> ThumbnailList;

        public FormMediaItem()
        {
            InitializeComponent();
        }

        private void FormMediaItem_Load(object sender, EventArgs e)
        {
            textBoxXFile.Text = FilePath;
            textBoxXName.Text = MediaName;
            // A play count below 1 is shown as 1.
            integerInputRepeat.Value = Math.Max(1, Repeat);
            if (MediaType == Schedule.ContentType.sToken)
                radioButtonToken.Checked = true;
            else
                radioButtonFile.Checked = true;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            textBoxXFile.Enabled = radioButtonFile.Checked;
            buttonXBrowse.Enabled = radioButtonFile.Checked;
            userControlTokenList1.Enabled = radioButtonToken.Checked;
        }

        private void buttonXBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All |*.opv;*.avi;*.gif;*.swf;*.mpg|Jalrobex Videos (*.opv)|*.opv|Videos (*.avi)|*.avi;*.mpg|Flash files|*.swf|GIF files|*.gif";
            if (ofd.ShowDialog() == DialogResult.OK)
                SetFile(ofd.FileName);
        }

        /// <summary>
        /// Takes a media file: a GIF gives one thumbnail per frame; other files go through the
        /// video thumbnail import, and keep the old thumbnails when it gives none.
        /// </summary>
        public void SetFile(string fileName)
        {
            textBoxXFile.Text = fileName;
            textBoxXName.Text = Path.GetFileName(fileName);
            if (Path.GetExtension(fileName).ToLower() == ".gif")
            {
                ThumbnailList = new List<Bitmap>();
                foreach (Bitmap frame in FormImageImport.readGifImage(fileName))
                    ThumbnailList.Add(new Bitmap(frame, 160, 96));
            }
            else
            {
                FormVideoThumbnailImport form = new FormVideoThumbnailImport(fileName, 160, 96);
                if (form.VideoImported)
                    form.ShowDialog();
                if (form.bmpSet != null && form.bmpSet.Count > 0)
                {
                    ThumbnailList = form.bmpSet;
                    textBoxXName.Text = form.MediaName;
                }
            }
            if (ThumbnailList != null && ThumbnailList.Count > 0)
                pictureBoxThumbnail.Image = ThumbnailList[0];
        }

        private void buttonXOk_Click(object sender, EventArgs e)
        {
            if (radioButtonFile.Checked)
            {
                if (!File.Exists(textBoxXFile.Text))
                {
                    MessageBox.Show("Please choose a media file.", "Quick Media", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MediaType = Schedule.ContentType.sFile;
                FilePath = textBoxXFile.Text;
                TokenData = null;
            }
            else
            {
                // A checked token replaces the one the tile holds; with none checked the tile keeps
                // its token.
                List<TokenContent> tokens = userControlTokenList1.GetCurrentSelectedTokens();
                if (tokens.Count > 0)
                {
                    TokenData = tokens[0].getCompactData() != null ? tokens[0].getCompactData() : tokens[0].getData();
                    if (textBoxXName.Text.Length == 0)
                        textBoxXName.Text = tokens[0].Name;
                    if (tokens[0].TokenImage != null)
                        ThumbnailList = new List<Bitmap> { new Bitmap(tokens[0].TokenImage, 160, 96) };
                }
                if (TokenData == null)
                {
                    MessageBox.Show("Please check a token.", "Quick Media", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MediaType = Schedule.ContentType.sToken;
                FilePath = "";
            }
            MediaName = textBoxXName.Text;
            Repeat = integerInputRepeat.Value;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonXCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
