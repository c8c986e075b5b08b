using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using VideoImportLibrary;
using Xunit;
using static GalraNo.Tests.FormDriver;

namespace GalraNo.Tests
{
    /// <summary>
    /// The picture import dialog (FormImageImport): frames of a GIF or a still picture, cropped by
    /// the crop lines and, with a target size, stretched to it. The DirectShow video dialog needs COM
    /// and is run here only before a file is open.
    /// </summary>
    public class VideoImportTests
    {
        // A 40x20 GIF of 3 frames: left half black, white, yellow; right half red, green, blue.
        private const string ThreeFrameGif =
            "R0lGODlhKAAUAPIAAAAAAP//////AP8AAAD/AAAA/wAAAAAAACH/C05FVFNDQVBFMi4wAwEAAAAh+QQEMgAAACwAAAAAKAAUAAAD" +
            "Owi63D0wyjmdtTTny5f+UdeBoMiRn3mhmoqxlOvAsczQle3hoa7wPR8Q4vsNi4DhAKlkHotN6FM41SkTACH5BAQyAAAALAAAAAAo" +
            "ABQAAAM7GLrcTTDKOZ21NOfLl/5R14GgyJGfeaGairGU68CxzNCV7eGhrvA9HxDi+w2LgSEBqWQei03oUzjVKRMAIfkEBDIAAAAs" +
            "AAAAACgAFAAAAzsoutxdMMo5nbU058uX/lHXgaDIkZ95oZqKsZTrwLHM0JXt4aGu8D0fEOL7DYuCYQGpZB6LTehTONUpEwA7";

        [Fact]
        public void GifFramesAreCroppedAndStretchedToTheAskedSize()
        {
            string gif = Path.Combine(Path.GetTempPath(), "import_" + Guid.NewGuid() + ".gif");
            File.WriteAllBytes(gif, Convert.FromBase64String(ThreeFrameGif));
            try
            {
                // Mono starts a form's timer only on a thread that already has a message queue, as the
                // program's UI thread has; a test thread gets one here.
                Application.DoEvents();
                using (FormImageImport form = new FormImageImport(gif, 16, 8))
                {
                    ImportWithLeftHalfCropped(form, 3);

                    Color[] right = { Color.Red, Color.Lime, Color.Blue };
                    for (int i = 0; i < 3; i++)
                    {
                        Assert.Equal(new Size(16, 8), form.bmpSet[i].Size);
                        Assert.Equal(right[i].ToArgb(), form.bmpSet[i].GetPixel(8, 4).ToArgb());
                    }
                }
            }
            finally
            {
                File.Delete(gif);
            }
        }

        [Fact]
        public void StillPictureWithoutTargetSizeKeepsTheCropAtSourceSize()
        {
            string jpg = Path.Combine(Path.GetTempPath(), "import_" + Guid.NewGuid() + ".jpg");
            using (Bitmap picture = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(picture))
                {
                    g.Clear(Color.Black);
                    g.FillRectangle(Brushes.White, 20, 0, 20, 20);
                }
                picture.Save(jpg, ImageFormat.Jpeg);
            }
            try
            {
                Application.DoEvents();
                using (FormImageImport form = new FormImageImport(jpg, 0, 0))
                {
                    ImportWithLeftHalfCropped(form, 1);

                    Assert.Equal(new Size(20, 20), form.bmpSet[0].Size);
                    Assert.True(form.bmpSet[0].GetPixel(10, 10).R > 200);
                }
            }
            finally
            {
                File.Delete(jpg);
            }
        }

        /// <summary>
        /// Moves the left crop line to the middle of the picture, where a drag of its handle leaves
        /// it, presses Import and waits for the dialog's timer to take the frames (one a second).
        /// </summary>
        private static void ImportWithLeftHalfCropped(FormImageImport form, int frames)
        {
            form.Show();
            Control picture = form.Controls.Find("imagePanel", true)[0];
            form.Controls.Find("picCropLeft", true)[0].Left = picture.Left + picture.Width / 2;
            ((Button)form.Controls.Find("btnPreview", true)[0]).PerformClick();
            DateTime end = DateTime.Now.AddSeconds(frames + 5);
            while (form.bmpSet.Count < frames && DateTime.Now < end)
                Application.DoEvents();
            Assert.Equal(frames, form.bmpSet.Count);
        }

        [Fact]
        public void PlayerButtonsDoNothingBeforeAFileIsOpen()
        {
            using (FormVideoImport form = new FormVideoImport())
                foreach (string handler in new[] { "button1_Click", "btnPause_Click", "btnRun_Click", "btnImport_Click" })
                    Click(form, handler);
        }
    }
}
