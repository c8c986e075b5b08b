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
    /// Renders the movie frame by frame at the sign size and writes it as an uncompressed AVI
    /// (RIFF, 24-bit frames, FramesPerSecond). A movie over MovieSizeLimit MB (when set) is not
    /// written. VideoExported tells whether the file was written.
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
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                VideoExported = false;
                MessageBox.Show(this, "The movie could not be exported: " + ex.Message, this.Text);
            }
        }

        /// <summary>
        /// Writes each frame for its duration, FramesPerSecond pictures per second.
        /// </summary>
        public void Export()
        {
            MovieObject movie = medFile.movie;
            int w = movie.GetWidth(), h = movie.GetHeight();
            int stride = (w * 3 + 3) & ~3;
            int frameBytes = stride * h;
            int total = 0;
            for (int i = 0; i < movie.FrameCount; i++)
                total += Math.Max(1, (int)Math.Round(movie.GetFrame(i).Duration * FramesPerSecond));
            long size = 12 + 8 + (4 + (8 + 56) + (8 + 4 + (8 + 56) + (8 + 40))) + 8 + 4 + (long)total * (8 + frameBytes) + 8 + total * 16;
            if (MovieSizeLimit > 0 && size > (long)MovieSizeLimit * 1024 * 1024)
                throw new Exception(String.Format("The movie ({0:0.0} MB) is larger than the size limit of {1} MB.", size / 1048576.0, MovieSizeLimit));
            using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
            using (BinaryWriter bw = new BinaryWriter(fs))
            {
                int moviSize = 4 + total * (8 + frameBytes);
                int hdrlSize = 4 + (8 + 56) + (8 + 4 + (8 + 56) + (8 + 40));
                Fourcc(bw, "RIFF"); bw.Write(4 + (8 + hdrlSize) + (8 + moviSize) + (8 + total * 16)); Fourcc(bw, "AVI ");
                Fourcc(bw, "LIST"); bw.Write(hdrlSize); Fourcc(bw, "hdrl");
                Fourcc(bw, "avih"); bw.Write(56);
                bw.Write(1000000 / FramesPerSecond); bw.Write(frameBytes * FramesPerSecond); bw.Write(0); bw.Write(0x10);
                bw.Write(total); bw.Write(0); bw.Write(1); bw.Write(frameBytes); bw.Write(w); bw.Write(h);
                bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(0);
                Fourcc(bw, "LIST"); bw.Write(4 + (8 + 56) + (8 + 40)); Fourcc(bw, "strl");
                Fourcc(bw, "strh"); bw.Write(56); Fourcc(bw, "vids"); Fourcc(bw, "DIB ");
                bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(1); bw.Write(FramesPerSecond); bw.Write(0); bw.Write(total);
                bw.Write(frameBytes); bw.Write(-1); bw.Write(0); bw.Write((short)0); bw.Write((short)0); bw.Write((short)w); bw.Write((short)h);
                Fourcc(bw, "strf"); bw.Write(40);
                bw.Write(40); bw.Write(w); bw.Write(h); bw.Write((short)1); bw.Write((short)24); bw.Write(0); bw.Write(frameBytes);
                bw.Write(0); bw.Write(0); bw.Write(0); bw.Write(0);
                Fourcc(bw, "LIST"); bw.Write(moviSize); Fourcc(bw, "movi");
                byte[] row = new byte[stride];
                int written = 0;
                for (int i = 0; i < movie.FrameCount; i++)
                {
                    FrameObject frame = movie.GetFrame(i);
                    frame.SetWidthHeight(w, h);
                    frame.RenderStaticFrame(true);
                    Bitmap bm = frame.DisplayBitmap.GetBitmap();
                    int n = Math.Max(1, (int)Math.Round(frame.Duration * FramesPerSecond));
                    byte[] dib = new byte[frameBytes];
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            Color c = bm.GetPixel(x, y);
                            int o = (h - 1 - y) * stride + x * 3;
                            dib[o] = c.B; dib[o + 1] = c.G; dib[o + 2] = c.R;
                        }
                    for (int k = 0; k < n; k++)
                    {
                        Fourcc(bw, "00db"); bw.Write(frameBytes); bw.Write(dib);
                        written++;
                    }
                    progressBar1.Value = Math.Min(100, written * 100 / total);
                    Application.DoEvents();
                }
                Fourcc(bw, "idx1"); bw.Write(total * 16);
                for (int k = 0; k < total; k++)
                {
                    Fourcc(bw, "00db"); bw.Write(0x10); bw.Write(4 + k * (8 + frameBytes)); bw.Write(frameBytes);
                }
            }
        }

        private static void Fourcc(BinaryWriter bw, string code)
        {
            bw.Write(Encoding.ASCII.GetBytes(code));
        }
    }
}
