/*
 * Exercises the schedule editor's media handling end to end. Each test instance creates its files
 * under a temp folder named with an eight-character tag. Tests import or add those files through
 * the real library controls and managers, then read the results back from the database rows and
 * the grid. The import and GPC tests remove their rows by ID in finally blocks, so a failed
 * assertion leaves no row behind. Video tests rely on the constructor having linked the system
 * ffmpeg under the program folder before any import. The GPC and token tests serialize a small
 * MessagePage and look for its bytes in the binary schedule.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DalmeRio.GPCControls;
using GalraNo.GPC;
using GalraNo.GPCControls;
using GalraNo.Scheduler;
using GalraNo.Video;
using MessageEditor;
using TokenLibrary.MEProTokenCtrls;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// The media libraries of the schedule editor: the video library (ffmpeg probe, SQLite rows),
    /// GPC templates picked in FormGPCLoad, and token and GPC items in the binary schedule.
    /// </summary>
    public class MediaLibraryTests : IDisposable
    {
        readonly string folder;
        /// <summary>
        /// Eight hex characters from a new GUID, so file names and library row names from other
        /// runs do not collide; xUnit builds a new instance, and so a new tag, for each test.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);

        public MediaLibraryTests()
        {
            // Initialized before any manager or control is constructed in a test.
            TokenLibrary.TokenLibrarySettings.InitSettings();
            folder = Path.Combine(Path.GetTempPath(), "media-" + tag);
            Directory.CreateDirectory(folder);
            // FFMpegVideoModule runs <program folder>/ffmpeg/bin/ffmpeg.exe, as the build links it
            // beside GalraNo.exe.
            string link = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ffmpeg", "bin", "ffmpeg.exe");
            // The link is made once per program folder; later instances find it and skip ln.
            if (!File.Exists(link))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(link));
                // ln -sf replaces any existing link, and WaitForExit makes sure the link exists
                // before a test imports a video; this needs a Unix-like system with ffmpeg at
                // /usr/bin/ffmpeg.
                Process.Start("ln", "-sf /usr/bin/ffmpeg " + link).WaitForExit();
            }
        }

        public void Dispose()
        {
            // The recursive delete removes the generated videos and text files; library rows are
            // removed by the tests themselves.
            Directory.Delete(folder, true);
        }

        string TestPatternVideo()
        {
            string path = Path.Combine(folder, "pattern-" + tag + ".avi");
            // testsrc generates a 2-second pattern at 160x120 and 10 frames a second, so the probe
            // should report duration 2 and size 160x120; -y overwrites any file at the path, -v
            // quiet keeps ffmpeg's messages off the console, and UseShellExecute false starts
            // ffmpeg directly.
            Process.Start(new ProcessStartInfo("ffmpeg", "-v quiet -f lavfi -i testsrc=duration=2:size=160x120:rate=10 -y " + path)
            { UseShellExecute = false }).WaitForExit();
            return path;
        }

        static DataGridView Grid(Control list)
        {
            // First throws if the control holds no DataGridView child.
            return list.Controls.OfType<DataGridView>().First();
        }

        [Fact]
        public void ImportedVideoShowsThumbnailDurationAndSize()
        {
            string video = TestPatternVideo();
            UserControlVideoList list = new UserControlVideoList();
            // ImportVideo probes the file and stores a row; the test finds that row again by file
            // name, which the tag keeps unique.
            Assert.True(list.ImportVideo(video));

            VideoContent vc = new DBVideoContentManager().FindVideoByName(Path.GetFileName(video));
            try
            {
                Assert.Equal(2, vc.Duration);
                Assert.Equal(new Size(160, 120), vc.DisplaySize);
                Assert.Equal(new FileInfo(video).Length, vc.VideoSize);
                // A 160x120 source gives a 64x48 thumbnail, the same 4:3 shape scaled to 64 pixels
                // wide.
                Assert.Equal(new Size(64, 48), vc.Image.Size);
                // Rows are matched by the VideoContent kept in each row's Tag, and Single fails if
                // the grid lists the video zero times or more than once.
                DataGridViewRow row = Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((VideoContent)r.Tag).ID == vc.ID);
                // Column 3 shows the 2-second duration as hours, minutes and seconds.
                Assert.Equal("00:00:02", row.Cells[3].Value);
            }
            finally
            {
                // Removes the imported row even when an assertion above failed.
                new DBVideoContentManager().deleteVideoContentByID(vc.ID);
            }
        }

        [Fact]
        public void VideoOver2GBKeepsItsSize()
        {
            string video = TestPatternVideo();
            // Extending the file to 3L << 30 = 3221225472 bytes pushes its length past
            // int.MaxValue (2147483647), while the video data at the start is untouched, so the
            // probe still succeeds.
            using (FileStream s = new FileStream(video, FileMode.Open))
                s.SetLength(3L << 30);
            UserControlVideoList list = new UserControlVideoList();
            Assert.True(list.ImportVideo(video));

            VideoContent vc = new DBVideoContentManager().FindVideoByName(Path.GetFileName(video));
            try
            {
                Assert.Equal(3L << 30, vc.VideoSize);
                DataGridViewRow row = Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((VideoContent)r.Tag).ID == vc.ID);
                // 3221225472 bytes / 1024 = 3145728, the KB figure column 4 must show; a size cut
                // to 32 bits would give a different number.
                Assert.Equal("3145728 KB", row.Cells[4].Value);
            }
            finally
            {
                new DBVideoContentManager().deleteVideoContentByID(vc.ID);
            }
        }

        [Fact]
        public void FileThatIsNotAVideoIsRefused()
        {
            // The .avi extension alone must not make the probe accept a file whose content is
            // plain text.
            string text = Path.Combine(folder, "notes-" + tag + ".avi");
            File.WriteAllText(text, "not a video");
            Assert.Null(FFMpegVideoModule.GetBasicInfoFromVideo(text));
        }

        [Fact]
        public void CheckedVideoIsDeletedFromTheLibrary()
        {
            DBVideoContentManager mgr = new DBVideoContentManager();
            VideoContent vc = new VideoContent();
            vc.Name = "gone-" + tag;
            // No file exists at this path; the test works only with the library row.
            vc.VideoPath = "/nowhere/" + vc.Name;
            vc.Image = new Bitmap(64, 48);
            Assert.True(mgr.AddVideo(vc));

            // The list is created after AddVideo, so its grid already holds the new row; cell 0 is
            // the check box column that DeleteCheckedVideos acts on.
            UserControlVideoList list = new UserControlVideoList();
            Grid(list).Rows.Cast<DataGridViewRow>().Single(r => ((VideoContent)r.Tag).ID == vc.ID).Cells[0].Value = true;
            list.DeleteCheckedVideos();
            Assert.Null(mgr.FindVideoByName(vc.Name));
        }

        static byte[] GpcPage()
        {
            // A 96x32 page with one text element, serialized with toStream; two tests use these
            // bytes as GPC content.
            MessagePage page = new MessagePage(null, null, 96, 32);
            page.AddElement(new MessageElementText(0, 0, 40, 16, "GAS"));
            MemoryStream ms = new MemoryStream();
            page.toStream(ms);
            return ms.ToArray();
        }

        [Fact]
        public void GpcTemplateIsPickedInFormGPCLoad()
        {
            DBGPCContentManager mgr = new DBGPCContentManager();
            GPCContent gpc = new GPCContent(96, 32);
            gpc.Name = "prices-" + tag;
            gpc.setData(GpcPage());
            Assert.True(mgr.AddGPC(gpc));
            try
            {
                using (FormGPCLoad form = new FormGPCLoad())
                {
                    // Show creates the form's controls, so the grid rows and the Load button exist
                    // before they are searched for.
                    form.Show();
                    DataGridView grid = Grid(form.Controls.OfType<UserControlGPCList>().First());
                    grid.Rows.Cast<DataGridViewRow>().Single(r => ((GPCContent)r.Tag).Name == gpc.Name).Cells[0].Value = true;
                    // The Load button is found by its text inside the first PanelEx and clicked as
                    // a user would; renaming the button text breaks this lookup.
                    form.Controls.OfType<DevComponents.DotNetBar.PanelEx>().First().Controls
                        .OfType<DevComponents.DotNetBar.ButtonX>().Single(b => b.Text == "Load").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal(gpc.Name, form.Content.Name);
                    // Load must close with OK and hand back the checked template, its data byte
                    // for byte the same as what was stored.
                    Assert.Equal(gpc.getData(), form.Content.getData());
                }
            }
            finally
            {
                mgr.deleteGPCContentByID(gpc.ID);
            }
        }

        static int IndexOf(byte[] data, byte[] part)
        {
            // Tries each start offset at which part still fits: for 10 bytes of data and a part of
            // 4, i runs from 0 to 6. Returns the first match or -1, and an empty part matches at
            // 0.
            for (int i = 0; i + part.Length <= data.Length; i++)
                if (data.Skip(i).Take(part.Length).SequenceEqual(part))
                    return i;
            return -1;
        }

        [Fact]
        public void TokenAndGpcItemsGoToTheSignAsTokenData()
        {
            TokenContent token = new TokenContent(16, 8);
            token.Name = "tok-" + tag;
            // The compact data starts with the eight-character signature followed by the unique
            // name, so it can be found in the schedule block.
            token.setCompactData(Encoding.ASCII.GetBytes("~~~TOKE2" + token.Name));
            GPCContent gpc = new GPCContent(96, 32);
            gpc.Name = "gpc-" + tag;
            gpc.setData(GpcPage());

            // A one-day schedule from today with two items and no file paths; both items carry
            // their content in Data.
            Schedule sche = new Schedule(0);
            sche.scheName = "library";
            sche.startDateTime = DateTime.Today;
            sche.endDateTime = DateTime.Today.AddDays(1);
            sche.DaysOfWeek = 127;
            MediaItem tokenItem = new MediaItem();
            tokenItem.strFilePath = "";
            tokenItem.MediaType = MediaItem.ContentType.Token;
            tokenItem.Data = token.getCompactData();
            sche.addItem(tokenItem);
            MediaItem gpcItem = new MediaItem();
            gpcItem.strFilePath = "";
            gpcItem.MediaType = MediaItem.ContentType.GPC;
            gpcItem.Data = gpc.getData();
            sche.addItem(gpcItem);

            // The whole generated stream is copied to an array so it can be searched for each
            // item's bytes.
            byte[] block = sche.GenerateBinarySchedule().ToArray();
            // Greater than 0 means the data was found somewhere after the very start of the block.
            Assert.True(IndexOf(block, token.getCompactData()) > 0);
            // The GPC page goes as its token list (signature, name, duration, size, token count).
            GPCContent fromData = new GPCContent();
            fromData.setData(gpcItem.Data);
            // Rebuilding the token list from the stored GPC data gives the form the schedule
            // writes, so its first 31 bytes must appear in the block.
            byte[] gpcHeader = fromData.ToTokenListContent().getData().Take(31).ToArray();
            Assert.Equal("~~~TOKE2", Encoding.ASCII.GetString(gpcHeader, 0, 8));
            Assert.True(IndexOf(block, gpcHeader) > 0);
        }
    }
}
