/*
 * Renders a movie frame by frame and writes it to FileName as an AVI file. Shown copies the preset
 * FileName into the text box. The Export button reads the name back and runs Export; if Export
 * returns, it sets VideoExported and closes the dialog with OK. Export reserves room for the
 * headers and writes the frame chunks and the index first. Only then does it seek back and fill in
 * the headers, because their sizes depend on how many frames were written.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ezMELibrary.MEDClasses;

namespace ezMELibrary
{
    /// <summary>
    /// Plays the movie at the sign size and writes it as an uncompressed AVI (RIFF, 24-bit
    /// frames, FramesPerSecond). A movie over MovieSizeLimit MB (when set) is not kept.
    /// VideoExported tells whether the file was written.
    /// </summary>
    public partial class ExportVideoForm : Form
    {
        public enum VideoOutput { Player, AVI }

        public MovieFile medFile = null;
        public string FileName = "";
        public PixelConfig pixConfig = PixelConfig.RGB;
        public bool watermark = false;
        public bool VideoExported = false;
        public int FramesPerSecond = 10;
        /// <summary>
        /// Size cap in megabytes; 0 or less turns into long.MaxValue, so there is no cap.
        /// </summary>
        public int MovieSizeLimit = 0;
        private VideoOutput output = VideoOutput.AVI;

        public ExportVideoForm()
        {
            InitializeComponent();
        }

        public ExportVideoForm(VideoOutput videoOutput) : this()
        {
            output = videoOutput;
        }

        public bool ExportToLibrary
        {
            get { return chkLibrary.Checked; }
        }

        private void ExportVideoForm_Shown(object sender, EventArgs e)
        {
            txtFileName.Text = FileName;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            FileName = txtFileName.Text;
            try
            {
                Export();
                VideoExported = true;
                // Setting DialogResult closes the modal dialog; after an exception the dialog
                // stays open, so the user can change the name and try again.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                VideoExported = false;
                MessageBox.Show(this, "The movie could not be exported: " + ex.Message, this.Text);
            }
        }

        /// <summary>
        /// Plays the movie through the editor's renderer, stepped as Form1_OnRender steps it at
        /// this frame rate, and writes each picture it shows. The header, which holds the picture
        /// count, is written last; a movie that passes the size limit is deleted again.
        /// </summary>
        public void Export()
        {
            MovieObject movie = medFile.movie;
            int w = movie.GetWidth(), h = movie.GetHeight();
            // Each BGR row is padded to a multiple of 4 bytes: a width of 10 gives 30 bytes,
            // rounded up to 32.
            int stride = (w * 3 + 3) & ~3;
            int frameBytes = stride * h;
            // Bytes of the hdrl list after its size field: the 'hdrl' tag, the avih chunk and the
            // strl list with strh (56) and strf (40), 192 in all.
            int hdrlSize = 4 + (8 + 56) + (8 + 4 + (8 + 56) + (8 + 40));
            long limit = MovieSizeLimit > 0 ? (long)MovieSizeLimit * 1024 * 1024 : long.MaxValue;
            // Running file size: RIFF header 12, hdrl list 200, movi list header 12 and idx1
            // header 8, so 232 before any frame.
            long size = 12 + (8 + hdrlSize) + 12 + 8;
            int total = 0;
            Renderer renderer = new Renderer();
            renderer.movie = movie;
            renderer.TargetFrameRate = FramesPerSecond;
            renderer.Initialize();
            renderer.State = PlayerObject.PlayerStates.Playing;
            // Ticks advance by this many milliseconds per pass: at 10 frames per second each pass
            // moves the movie on by 100 ms.
            int period = (int)Math.Round(1000.0 / FramesPerSecond);
            using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                // The first frame goes at 224, right after the movi list header, leaving the
                // header bytes to be written at the end.
                fs.Position = size - 8;
                byte[] dib = new byte[frameBytes];
                // The limit is tested before each frame, so the frame that passes it is still
                // written; the loop then ends, and the check after the using block deletes the
                // file.
                for (long ticks = period; size <= limit; ticks += period)
                {
                    renderer.UpdateMovieTicks(ticks);
                    renderer.RenderMedia();
                    if (renderer.State == PlayerObject.PlayerStates.Done) break;
                    Bitmap bm = renderer.DisplayImage.GetBitmap();
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            Color c = bm.GetPixel(x, y);
                            // Rows are stored bottom-up, matching the positive height in strf:
                            // picture row 0 lands in the last stored row.
                            int o = (h - 1 - y) * stride + x * 3;
                            dib[o] = c.B; dib[o + 1] = c.G; dib[o + 2] = c.R;
                        }
                    Fourcc(bw, "00db"); bw.Write(frameBytes); bw.Write(dib);
                    total++;
                    // Each frame adds its 8-byte chunk header, its pixels and a 16-byte index
                    // entry.
                    size += 8 + frameBytes + 16;
                    progressBar1.Value = Math.Min(100, renderer.CurrFrame * 100 / movie.FrameCount);
                    Application.DoEvents();
                }
                Fourcc(bw, "idx1"); bw.Write(total * 16);
                for (int k = 0; k < total; k++)
                {
                    // Flag 0x10 marks every frame as a key frame; offsets count from the 'movi'
                    // tag, so frame 0 sits at 4.
                    Fourcc(bw, "00db"); bw.Write(0x10); bw.Write(4 + k * (8 + frameBytes)); bw.Write(frameBytes);
                }
                fs.Position = 0;
                int moviSize = 4 + total * (8 + frameBytes);
                Fourcc(bw, "RIFF"); bw.Write(4 + (8 + hdrlSize) + (8 + moviSize) + (8 + total * 16)); Fourcc(bw, "AVI ");
                Fourcc(bw, "LIST"); bw.Write(hdrlSize); Fourcc(bw, "hdrl");
                Fourcc(bw, "avih"); bw.Write(56);
                // Microseconds per frame, maximum bytes per second, padding, and the has-index
                // flag.
                bw.Write(1000000 / FramesPerSecond); bw.Write(frameBytes * FramesPerSecond); bw.Write(0); bw.Write(0x10);
                bw.Write(total); bw.Write(0); bw.Write(1); bw.Write(frameBytes); bw.Write(w); bw.Write(h);
                bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(0);
                Fourcc(bw, "LIST"); bw.Write(4 + (8 + 56) + (8 + 40)); Fourcc(bw, "strl");
                Fourcc(bw, "strh"); bw.Write(56); Fourcc(bw, "vids"); Fourcc(bw, "DIB ");
                bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(1); bw.Write(FramesPerSecond); bw.Write(0); bw.Write(total);
                bw.Write(frameBytes); bw.Write(-1); bw.Write(0); bw.Write((short)0); bw.Write((short)0); bw.Write((short)w); bw.Write((short)h);
                Fourcc(bw, "strf"); bw.Write(40);
                // A BITMAPINFOHEADER for uncompressed 24-bit RGB; the positive height means the
                // rows are stored bottom-up.
                bw.Write(40); bw.Write(w); bw.Write(h); bw.Write((short)1); bw.Write((short)24); bw.Write(0); bw.Write(frameBytes);
                bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(0);
                Fourcc(bw, "LIST"); bw.Write(moviSize); Fourcc(bw, "movi");
            }
            if (size > limit)
            {
                File.Delete(FileName);
                throw new Exception(String.Format("The movie is larger than the size limit of {0} MB.", MovieSizeLimit));
            }
        }

        private static void Fourcc(BinaryWriter bw, string code)
        {
            bw.Write(Encoding.ASCII.GetBytes(code));
        }
    }
}
