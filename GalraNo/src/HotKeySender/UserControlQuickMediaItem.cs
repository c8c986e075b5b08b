/*
 * A 160-pixel tile holding one media entry: a file path or token bytes, a display name, a play
 * count and a list of thumbnail bitmaps. The user can fill it, set it up, preview it, send it to
 * the current controller, or drag it elsewhere. Filling it by double-click or Setup, and emptying
 * it with the close button, raise itemModified. toStream and fromStream write and read the same
 * fields in the same order, so they must be changed together. While the pointer hovers over the
 * picture, the timer cycles through the thumbnails, and leaving restores the first one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalraNo.Utilities;
using VideoImportLibrary;
using GalraNo.Scheduler;
using GalraNo.Preview;
using GalraNo.VgaCommincation;

namespace GalraNo.HotKeySender
{
    public partial class UserControlQuickMediaItem : UserControl
    {
        public event MediaItemModifiedEventHandler itemModified;
        private bool MouseAbove = false, CtrlPressed = false;

        /// <summary>
        /// Frame 0 is the still image shown when the pointer is away. The other frames are only
        /// shown while hovering.
        /// </summary>
        private List<Bitmap> ThumbnailList;
        /// <summary>
        /// Index of the next thumbnail the timer shows. It is reset to 0 whenever the list or the
        /// hover state changes.
        /// </summary>
        private int currImage;
        private string FilePath="";
        private int Repeat;
        /// <summary>
        /// Payload sent and previewed when MediaType is not sFile. It is null for file items.
        /// </summary>
        private byte[] tokenData;
        private Schedule.ContentType MediaType;

        public UserControlQuickMediaItem()
        {
            InitializeComponent();
            ThumbnailList = new List<Bitmap>();
            MediaType = Schedule.ContentType.sFile;
            tokenData = null;
            // A tile filled by double-click plays its media once, as an emptied tile does.
            Repeat = 1;
        }

        public void sendItemModifiedEvent()
        {
            if (itemModified != null) itemModified(this, EventArgs.Empty);
        }

        public string FileName
        {
            get
            {
                return FilePath;
            }
        }

        public int PlayCount 
        {
            get 
            { 
                return Repeat; 
            } 
        }
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All |*.opv;*.avi;*.gif;*.swf;*.mpg|Jalrobex Videos (*.opv)|*.opv|Videos (*.avi)|*.avi;*.mpg|Flash files|*.swf|GIF files|*.gif";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Picking the file the tile already holds keeps the current thumbnails and name
                // and raises no event.
                if (ofd.FileName == FilePath) return;

                FormVideoThumbnailImport form;
                String extention = System.IO.Path.GetExtension(ofd.FileName).ToLower();
                switch (extention)
                {
                    case ".gif":
                        // A GIF gets no import dialog: the file itself becomes the only thumbnail,
                        // and the label shows the bare file name.
                        ThumbnailList.Clear();
                        ThumbnailList.Add(new Bitmap(ofd.FileName));
                        FilePath = ofd.FileName;
                        pictureBox1.Image = (Image)ThumbnailList[0];
                        labelMediaName.Text = System.IO.Path.GetFileName(FilePath);
                        sendItemModifiedEvent();
                        break;
                    default:
                        // Other types go through the import form at 160x96. The tile only changes
                        // if that form returns at least one bitmap, so a failed or cancelled
                        // import leaves the old media in place.
                        form = new FormVideoThumbnailImport(ofd.FileName, 160, 96);
                        if (form.VideoImported)
                        {
                            form.ShowDialog();
                        }
                        if (form.bmpSet != null && form.bmpSet.Count > 0)
                        {
                            ThumbnailList.Clear();
                            ThumbnailList = form.bmpSet;
                            FilePath = ofd.FileName;
                            pictureBox1.Image = (Image)ThumbnailList[0];
                            labelMediaName.Text = form.MediaName;
                            sendItemModifiedEvent();
                        }
                        break;
                }
            }
        }

        private void label1_DoubleClick(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer may be running without a hover, because the designer enables it at
            // startup, so a tick does nothing unless the pointer is over the picture.
            if (!MouseAbove) return;
            if (ThumbnailList == null || ThumbnailList.Count == 0) return;

            // Wraps the index so frames loop. With three thumbnails, ticks show 0, 1, 2, then 0
            // again, one every 500 ms.
            if (currImage >= ThumbnailList.Count) currImage = 0;

            pictureBox1.Image = (Image)ThumbnailList[currImage++];
        }

        private void pictureBox1_MouseHover(object sender, EventArgs e)
        {
            MouseAbove = true;
            timer1.Enabled = true;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            MouseAbove = false;
            currImage = 0;
            timer1.Enabled = false;
            if (ThumbnailList != null && ThumbnailList.Count > 0) pictureBox1.Image = (Image)ThumbnailList[0];
        }

        /// <summary>
        /// Layout: name length and chars, path length and chars, repeat count, thumbnail count,
        /// then each thumbnail as a length-prefixed JPEG, then the media type and a length-prefixed
        /// token. A null token is written with length 0. Errors are logged, not thrown, so the
        /// stream may be left partly written.
        /// </summary>
        public void toStream(System.IO.Stream s)
        {
            try
            {
                System.IO.BinaryWriter bw = new System.IO.BinaryWriter(s);
                // The lengths are character counts, which matches how fromStream reads them back
                // with ReadChars.
                bw.Write(labelMediaName.Text.Length);
                bw.Write(labelMediaName.Text.ToCharArray());
                bw.Write(FilePath.Length);
                bw.Write(FilePath.ToCharArray());
                bw.Write(Repeat);
                bw.Write(ThumbnailList.Count);
                for (int i = 0; i < ThumbnailList.Count; i++)
                {
                    byte[] imageBits = GalraNoUtilities.ConvertImageToByte(ThumbnailList[i], System.Drawing.Imaging.ImageFormat.Jpeg);
                    bw.Write(imageBits.Length);
                    bw.Write(imageBits);
                }
                bw.Write((int)MediaType);
                if (tokenData == null) bw.Write(0);
                else
                {
                    bw.Write(tokenData.Length);
                    if (tokenData.Length >0) bw.Write(tokenData,0, tokenData.Length);
                }
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }

        }

        public void fromStream(System.IO.Stream s)
        {
            try
            {
                System.IO.BinaryReader br = new System.IO.BinaryReader(s);
                // Reads the fields in toStream's order. Any mismatch in the order shifts every
                // later field.
                Int32 len = br.ReadInt32();
                char[] name = br.ReadChars(len);
                labelMediaName.Text = new string(name);
                len = br.ReadInt32();
                char[] path = br.ReadChars(len);
                FilePath = new string(path);
                Repeat = br.ReadInt32();
                // The old thumbnails are dropped before reading, so a failure midway leaves only
                // the frames read so far.
                ThumbnailList.Clear();
                Int32 count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    len = br.ReadInt32();
                    byte[] bits = br.ReadBytes(len);
                    Bitmap bmp = (Bitmap)GalraNoUtilities.ConvertByteToImage(bits);
                    ThumbnailList.Add(bmp);
                }
                if (ThumbnailList.Count > 0) pictureBox1.Image = (Image)ThumbnailList[0];
                // A stream that ends right after the thumbnails is still accepted. The tile then
                // becomes a file item with no token data.
                if (br.PeekChar() != -1)
                {
                    MediaType = (Schedule.ContentType)br.ReadInt32();
                    {
                        len = br.ReadInt32();
                        // A length of 0 gives a null token, matching toStream's way of writing a
                        // null token.
                        tokenData = len > 0 ? br.ReadBytes(len) : null;
                    }
                }
                else
                {
                    MediaType = Schedule.ContentType.sFile;
                    tokenData = null;
                }
                
 
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new GalraNo.EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }
        }
        private void buttonSend_Click(object sender, EventArgs e)
        {
            if (MainForm.CurrControllerInfo != null)
            {
                // File items send their path. Every other type sends the token bytes instead. Both
                // carry the play count, and nothing is sent without a current controller.
                if (MediaType == Schedule.ContentType.sFile)
                {
                    FormTransfer form = new FormTransfer(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
                    form.SendQuickMedia(FilePath, Repeat);
                    form.ShowDialog();
                }
                else
                {
                    FormTransfer form = new FormTransfer(MainForm.CurrControllerInfo.IPAddr, MainForm.CurrControllerInfo.Port);
                    form.SendQuickMedia(tokenData, Repeat);
                    form.ShowDialog();
                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {
                // The drag payload is this control itself, stored under the Serializable format,
                // for a drop target that moves tiles.
                DataObject dragData = new DataObject(DataFormats.Serializable, this);
                this.DoDragDrop(dragData, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Resets the tile the same way as the close button, but raises no itemModified event.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ThumbnailList.Clear();
            currImage = 0;
            FilePath = "";
            Repeat = 1;
            pictureBox1.Image = null;
            labelMediaName.Text = "Item";
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            FormMediaItem form = new FormMediaItem();
            form.FilePath = FilePath;
            form.Repeat = Repeat;
            form.MediaName = labelMediaName.Text;
            form.MediaType = MediaType;
            if (MediaType == Schedule.ContentType.sFile)
            {
                try
                {
                    // Shows the dialog an absolute path. A path that GetFullPath rejects, such as
                    // the empty path of a new tile, is shown as an empty string.
                    form.FilePath = System.IO.Path.GetFullPath(FilePath);
                }
                catch (Exception)
                {
                    form.FilePath = "";
                }
                form.TokenData = null;
            }
            else if (MediaType == Schedule.ContentType.sToken)
            {
                FilePath = "";
                form.TokenData = tokenData;
            }
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // An empty or null thumbnail list from the dialog keeps the current thumbnails,
                // while the other fields are always overwritten on OK.
                if (form.ThumbnailList != null && form.ThumbnailList.Count > 0) ThumbnailList = form.ThumbnailList;
                labelMediaName.Text = form.MediaName;
                currImage = 0;
                FilePath = form.FilePath;
                Repeat = form.Repeat;
                MediaType = form.MediaType;
                // Only one source is kept. A file item gets an absolute path and no token, and a
                // token item gets an empty path.
                if (MediaType == Schedule.ContentType.sFile)
                {
                    FilePath = System.IO.Path.GetFullPath(FilePath);
                    tokenData = null;
                }
                else if(MediaType == Schedule.ContentType.sToken)
                {
                    FilePath = "";
                    tokenData = form.TokenData;
                }

                sendItemModifiedEvent();
                
                if (ThumbnailList.Count > 0) pictureBox1.Image = (Image)ThumbnailList[0];
            }

        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {


        }

        /// <summary>
        /// Returns the tile to its empty state (no thumbnails, no path, one play, label "Item") and
        /// tells listeners.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            ThumbnailList.Clear();
            currImage = 0;
            FilePath = "";
            Repeat = 1;
            pictureBox1.Image = null;
            labelMediaName.Text = "Item";
            sendItemModifiedEvent();
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // The preview takes its size from the current controller, so nothing plays without one.
            if (MainForm.CurrControllerInfo == null) return;
            Scheduler.MediaItem mediaItem = new Scheduler.MediaItem();
            // Maps the tile's type onto the scheduler's: file items preview as Video from the
            // path, and every other type previews as Token with the stored bytes.
            if (MediaType == Schedule.ContentType.sFile)
            {
                mediaItem.MediaType = Scheduler.MediaItem.ContentType.Video;
                mediaItem.strFilePath = FilePath;
            }
            else
            {
                mediaItem.MediaType = Scheduler.MediaItem.ContentType.Token;
                mediaItem.Data = tokenData;
            }
            Preview.MediaPreview mPreview = new MediaPreview(mediaItem);

            mPreview.Play();
            
        }


    }


}
