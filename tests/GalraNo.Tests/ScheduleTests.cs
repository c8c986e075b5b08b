using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using GalraNo.Scheduler;
using GalraNo.VgaCommincation;
using SignController;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// Schedules: the saved collection stream, the binary schedule the sign gets, send, send
    /// additional, send to several signs and receive against the controller stand-in.
    /// </summary>
    public class ScheduleTests : IDisposable
    {
        readonly string folder;

        public ScheduleTests()
        {
            TokenLibrary.TokenLibrarySettings.InitSettings();
            folder = Path.Combine(Path.GetTempPath(), "sche-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        string Picture(string name)
        {
            // A blank 8x8 PNG is enough, because only the file's name and its presence are
            // checked.
            string path = Path.Combine(folder, name);
            using (Bitmap b = new Bitmap(8, 8))
                b.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        Schedule TwoPictures(string name, byte days)
        {
            // Fixed dates keep the round-trip comparisons exact.
            Schedule sche = new Schedule(0);
            sche.scheName = name;
            sche.startDateTime = new DateTime(2026, 1, 5, 8, 30, 0);
            sche.endDateTime = new DateTime(2026, 12, 31, 18, 0, 0);
            sche.DaysOfWeek = days;
            // Two files per schedule, named after the schedule, so the files of different
            // schedules sent into one sign folder do not clash.
            foreach (string f in new[] { name + "-a.png", name + "-b.png" })
            {
                MediaItem item = new MediaItem();
                item.strFilePath = Picture(f);
                item.MediaType = MediaItem.ContentType.Video;
                sche.addItem(item);
            }
            return sche;
        }

        static List<string> Names(Schedule sche)
        {
            // Only file names are compared, so the checks hold whatever folder the paths point to.
            return sche.contents.ConvertAll(m => Path.GetFileName(m.strFilePath));
        }

        [Fact]
        public void SavedScheduleStreamRoundTrips()
        {
            // One schedule with day mask 0x2A is written by toStream and read by a fresh
            // collection; its name, mask, end time and file order must survive.
            ScheduleCollection coll = new ScheduleCollection("");
            coll.ListSchedule.Add(TwoPictures("morning", 0x2A));
            MemoryStream ms = new MemoryStream();
            coll.toStream(ms);
            ms.Position = 0;
            ScheduleCollection back = new ScheduleCollection("");
            back.fromStream(ms);

            Schedule s = Assert.Single(back.ListSchedule);
            Assert.Equal("morning", s.scheName);
            Assert.Equal(0x2A, s.DaysOfWeek);
            Assert.Equal(new DateTime(2026, 12, 31, 18, 0, 0), s.endDateTime);
            Assert.Equal(new List<string> { "morning-a.png", "morning-b.png" }, Names(s));
        }

        [Theory]
        [InlineData(127, 0x7F)]   // every day
        [InlineData(2, 0x01)]     // Monday is the sign's bit 0
        [InlineData(1, 0x40)]     // Sunday is the sign's bit 6
        public void BinaryScheduleKeepsTheDayMaskToSevenBits(byte days, byte onSign)
        {
            // The three cases fit an input mask that counts from Sunday at bit 0, while the sign's
            // mask counts from Monday; 127 stays 0x7F.
            byte[] block = TwoPictures("d", days).GenerateBinarySchedule().ToArray();
            // The first byte is 1 in every case, and the day mask is the second byte.
            Assert.Equal(1, block[0]);
            Assert.Equal(onSign, block[1]);
        }

        [Fact]
        public void ScheduleEndingBeforeItsStartWritesNoBlock()
        {
            Schedule sche = TwoPictures("wrong", 127);
            // The end is set to one day before the start.
            sche.endDateTime = sche.startDateTime.AddDays(-1);
            // A range that ends before it starts yields an empty stream, with no block at all.
            Assert.Equal(0, sche.GenerateBinarySchedule().Length);
        }

        [Fact]
        public void NewScheduleEndsWithinAYear()
        {
            GroupEditForm ge = new GroupEditForm();
            // A new schedule must end at today plus 365 days less one second, which is 23:59:59 on
            // the 364th day after today.
            Assert.Equal(DateTime.Today.AddDays(365).AddSeconds(-1), ge.getSchedule().endDateTime);
            ge.Dispose();
        }

        [Fact]
        public void FilePathFromTheSignLosesItsPadding()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            // The stream is built by hand: the signature, an int 1 and the byte 'g', another int
            // 1, then a length-prefixed path ending in three NUL bytes that fromRowGroupStream
            // must drop.
            w.Write(Encoding.ASCII.GetBytes(Schedule.SequenceSignature1));
            w.Write(1); w.Write((byte)'g');
            w.Write(1);
            byte[] path = Encoding.ASCII.GetBytes("Movie/clip.avi\0\0\0");
            w.Write(path.Length); w.Write(path);
            ms.Position = 0;
            Schedule sche = new Schedule(1);
            Assert.True(sche.fromRowGroupStream(ms));
            Assert.Equal("Movie/clip.avi", sche.contents[0].strFilePath);
        }

        [Fact]
        public void SendSendAdditionalAndReceiveBackFromTheSign()
        {
            string signFolder = Path.Combine(folder, "sign");
            using (SignControllerServer sign = new SignControllerServer(IPAddress.Loopback, 0, signFolder))
            {
                sign.Start();
                ScheduleCollection coll = new ScheduleCollection("");
                coll.ListSchedule.Add(TwoPictures("first", 0x3E));
                // A new VgaSignCommController is made for each operation below.
                VgaSignCommController ctrl = new VgaSignCommController("127.0.0.1", sign.Port);
                Assert.Equal(VgaSignCommController.ScheduleSendStatus.Success, ctrl.SendNewSchedule(coll));
                Assert.True(File.Exists(Path.Combine(signFolder, "first-a.png")));
                Assert.True(File.Exists(Path.Combine(signFolder, "first-b.png")));
                Assert.Single(sign.State.Schedules);

                ScheduleCollection more = new ScheduleCollection("");
                more.ListSchedule.Add(TwoPictures("second", 127));
                Assert.Equal(VgaSignCommController.ScheduleSendStatus.Success,
                    new VgaSignCommController("127.0.0.1", sign.Port).SendAdditionalSchedule(more));
                Assert.Equal(2, sign.State.Schedules.Count);

                string received = Path.Combine(folder, "CURRSCHE");
                // The sign's current schedule is saved to the file CURRSCHE and parsed by
                // fromSignEndScheduleFile. The first schedule must come back with its name, mask,
                // times and file names, and the second with mask 127.
                Assert.True(new VgaSignCommController("127.0.0.1", sign.Port).SendReceiveCurrentSchedule(received));
                ScheduleCollection back = new ScheduleCollection("");
                Assert.True(back.fromSignEndScheduleFile(received));
                Assert.Equal(2, back.ListSchedule.Count);
                Schedule s = back.ListSchedule[0];
                Assert.Equal("first", s.scheName);
                Assert.Equal(0x3E, s.DaysOfWeek);
                Assert.Equal(coll.ListSchedule[0].startDateTime, s.startDateTime);
                Assert.Equal(coll.ListSchedule[0].endDateTime, s.endDateTime);
                Assert.Equal(Names(coll.ListSchedule[0]), Names(s));
                Assert.Equal(127, back.ListSchedule[1].DaysOfWeek);
            }
        }

        [Fact]
        public void SendToSeveralSignsReachesEach()
        {
            SignControllerServer one = new SignControllerServer(IPAddress.Loopback, 0, Path.Combine(folder, "one"));
            SignControllerServer two = new SignControllerServer(IPAddress.Loopback, 0, Path.Combine(folder, "two"));
            one.Start();
            two.Start();
            try
            {
                ScheduleCollection coll = new ScheduleCollection("");
                coll.ListSchedule.Add(TwoPictures("both", 127));
                List<ControllerInfo> signs = new List<ControllerInfo>();
                foreach (SignControllerServer s in new[] { one, two })
                    signs.Add(new ControllerInfo(9000 + s.Port, "sign" + s.Port, "127.0.0.1", s.Port, new Point(0, 0), new Point(320, 160), ControllerInfo.ControllerStatus.Unknown, "", 0));
                using (FormTransferForMultipleSign form = new FormTransferForMultipleSign())
                {
                    form.SendSchedule(signs, coll);
                    DateTime until = DateTime.Now.AddSeconds(60);
                    // SendSchedule returns before the transfers end, so the loop waits up to 60
                    // seconds, checking every 200 ms, for both signs to be marked synced.
                    while ((!signs[0].ScheduleSynced || !signs[1].ScheduleSynced) && DateTime.Now < until)
                        Thread.Sleep(200);
                }
                Assert.True(signs[0].ScheduleSynced && signs[1].ScheduleSynced);
                Assert.Single(one.State.Schedules);
                Assert.Single(two.State.Schedules);
            }
            finally
            {
                one.Stop();
                two.Stop();
            }
        }

        [Fact]
        public void CancelBeforeTheTransferStartsSendsNothing()
        {
            SignControllerServer one = new SignControllerServer(IPAddress.Loopback, 0, Path.Combine(folder, "one"));
            bool reached = false;
            one.Log = s => reached = true;
            one.Start();
            try
            {
                ScheduleCollection coll = new ScheduleCollection("");
                coll.ListSchedule.Add(TwoPictures("both", 127));
                List<ControllerInfo> signs = new List<ControllerInfo>();
                signs.Add(new ControllerInfo(9000 + one.Port, "sign" + one.Port, "127.0.0.1", one.Port, new Point(0, 0), new Point(320, 160), ControllerInfo.ControllerStatus.Unknown, "", 0));
                using (FormTransferForMultipleSign form = new FormTransferForMultipleSign())
                {
                    form.SendSchedule(signs, coll);
                    FormDriver.Click(form, "buttonXCancel_Click");
                    Thread.Sleep(2000);
                }
                Assert.False(reached);
            }
            finally
            {
                one.Stop();
            }
        }
    }
}
