using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using GalraNo.HotKeySender;
using GalraNo.VgaCommincation;
using SignController;
using TokenLibrary;
using TokenLibrary.MEProTokenCtrls;
using Xunit;
using static GalraNo.Tests.FormDriver;

namespace GalraNo.Tests
{
    /// <summary>
    /// The quick-media tiles of the main window: set-up with a GIF or a token, hover animation,
    /// Send to the controller stand-in, drag to another place and reload. Runs with the token
    /// library, the sign list and the tiles' folder pointed at a temp folder.
    /// </summary>
    [Collection("TokenLibrarySettings")]
    public class QuickMediaTests : IDisposable
    {
        readonly SignControllerServer sign;
        readonly string folder;
        readonly string gif;
        readonly string savedXml, savedQuickMedia, savedTokenDir;
        readonly List<Form> hosts = new List<Form>();

        public QuickMediaTests()
        {
            TokenLibrarySettings.InitSettings();
            // The trailing slash matters, because every path below is built by plain string
            // concatenation, such as folder + "sign" and folder + "anim.gif".
            folder = Path.Combine(Path.GetTempPath(), "quickmedia-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(folder);
            sign = new SignControllerServer(IPAddress.Loopback, 0, folder + "sign");
            sign.Start();
            // The three static settings are saved before they are changed, so Dispose can restore
            // them for the other classes in the TokenLibrarySettings collection.
            savedXml = GalraNoSettings.ControllerInfoXML;
            savedQuickMedia = GalraNoSettings.QuickMediaDirectory;
            savedTokenDir = TokenLibrarySettings.SettingsDirectory;
            GalraNoSettings.ControllerInfoXML = folder + "Controllercfg.xml";
            GalraNoSettings.QuickMediaDirectory = folder;
            TokenLibrarySettings.SettingsDirectory = folder;
            // Every tile sends to the sign held here; SendAndPlayWithoutASignDoNothing sets it
            // back to null.
            MainForm.CurrControllerInfo = new ControllerInfo(1, "Sign", "127.0.0.1", sign.Port, new Point(0, 0), new Point(128, 64), ControllerInfo.ControllerStatus.Off, "", 100);

            // A GIF of three frames: red, green, blue.
            gif = folder + "anim.gif";
            File.WriteAllBytes(gif, ThreeFrameGif());
        }

        public void Dispose()
        {
            // Disposing each host form also disposes the tiles it holds; the main windows from the
            // drag test are in this list too.
            foreach (Form host in hosts)
                host.Dispose();
            GalraNoSettings.ControllerInfoXML = savedXml;
            GalraNoSettings.QuickMediaDirectory = savedQuickMedia;
            TokenLibrarySettings.SettingsDirectory = savedTokenDir;
            MainForm.CurrControllerInfo = null;
            sign.Stop();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A 2x2 GIF89a with three frames (red, green, blue).
        /// </summary>
        static byte[] ThreeFrameGif()
        {
            List<byte> g = new List<byte>();
            g.AddRange(Encoding.ASCII.GetBytes("GIF89a"));
            g.AddRange(new byte[] { 2, 0, 2, 0, 0x81, 0, 0 });
            g.AddRange(new byte[] { 255, 0, 0, 0, 255, 0, 0, 0, 255, 0, 0, 0 });
            // Each pass writes one complete frame, and the three passes differ only in the pixel
            // index c (0, 1, 2) handed to Lzw4.
            for (byte c = 0; c < 3; c++)
            {
                g.AddRange(new byte[] { 0x21, 0xF9, 4, 0, 10, 0, 0, 0 });
                g.AddRange(new byte[] { 0x2C, 0, 0, 0, 0, 2, 0, 2, 0, 0 });
                // LZW, code size 2: clear, four pixels of colour c, end.
                byte[] data = Lzw4(c);
                // The byte ahead of the image data gives the LZW minimum code size, 2 here, as the
                // GIF format requires.
                g.Add(2);
                // The packed data goes out as one length-prefixed sub-block; six 3-bit codes make
                // 18 bits, which is 3 bytes, far below a sub-block's 255-byte limit.
                g.Add((byte)data.Length);
                g.AddRange(data);
                // A zero-length sub-block ends the frame's image data.
                g.Add(0);
            }
            // The GIF trailer byte closes the file after the last frame.
            g.Add(0x3B);
            return g.ToArray();
        }

        /// <summary>
        /// Packs the codes least-significant bit first, as GIF's LZW stream requires. For c = 1,
        /// code 4 fills bits 0-2, the four 1s fill bits 3-14 and code 5 fills bits 15-17. The loop
        /// emits 0x4C after the third code and 0x92 after the sixth, and the last two bits, value
        /// 2, are flushed as a third byte.
        /// </summary>
        static byte[] Lzw4(byte c)
        {
            // Codes of 3 bits: clear(4), c, c, c, c, end(5).
            int[] codes = { 4, c, c, c, c, 5 };
            int acc = 0, bits = 0;
            List<byte> outb = new List<byte>();
            foreach (int code in codes)
            {
                acc |= code << bits;
                bits += 3;
                // Whole bytes are moved out as soon as eight bits are ready, so acc never holds
                // more than ten bits.
                while (bits >= 8) { outb.Add((byte)(acc & 0xFF)); acc >>= 8; bits -= 8; }
            }
            // The leftover bits go into the low end of the final byte, and its unused high bits
            // stay zero.
            if (bits > 0) outb.Add((byte)acc);
            return outb.ToArray();
        }

        UserControlQuickMediaItem Tile()
        {
            // Hosting the tile in a shown form gives it a parent and a window handle before its
            // handlers run; the host is recorded so Dispose can free it.
            UserControlQuickMediaItem tile = new UserControlQuickMediaItem();
            Form host = new Form();
            host.Controls.Add(tile);
            host.Show();
            hosts.Add(host);
            return tile;
        }

        /// <summary>
        /// Sets the tile up with the GIF through its Setup button, with the given play count.
        /// </summary>
        UserControlQuickMediaItem GifTile(int playCount)
        {
            UserControlQuickMediaItem tile = Tile();
            // The handler is registered before the Setup click, so it is in place when that click
            // shows FormMediaItem; it loads the GIF, sets the play count and presses OK.
            WhenShown<FormMediaItem>(f =>
            {
                f.SetFile(gif);
                ((NumericUpDown)Field(f, "integerInputRepeat")).Value = playCount;
                Click(f, "buttonXOk_Click");
            });
            Click(tile, "buttonOptions_Click");
            return tile;
        }

        /// <summary>
        /// A saved tile holding token data, in the layout toStream writes.
        /// </summary>
        static MemoryStream TokenTileStream(string token)
        {
            // BinaryWriter writes ints little-endian, and the name goes out as an int count
            // followed by three raw chars rather than as BinaryWriter's own length-prefixed
            // string. The tests expect "tok" as the tile's label and a play count of 2 from this
            // stream.
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            w.Write(3); w.Write("tok".ToCharArray());
            w.Write(0);
            w.Write(2);
            w.Write(0);
            w.Write((int)GalraNo.Scheduler.Schedule.ContentType.sToken);
            byte[] data = Encoding.ASCII.GetBytes(token);
            w.Write(data.Length); w.Write(data);
            // The writer is left undisposed because disposing it would close the MemoryStream;
            // rewinding lets fromStream start at the first byte.
            m.Position = 0;
            return m;
        }

        [Fact]
        public void GifTileTakesOneThumbnailPerFrameAndAnimatesOnHover()
        {
            UserControlQuickMediaItem tile = GifTile(1);
            // The tile holds one bitmap per GIF frame, in frame order, so index 1 is the second
            // frame.
            List<Bitmap> frames = (List<Bitmap>)Field(tile, "ThumbnailList");
            Assert.Equal(3, frames.Count);
            Assert.Equal("anim.gif", ((Label)Field(tile, "labelMediaName")).Text);

            PictureBox picture = (PictureBox)Field(tile, "pictureBox1");
            // Hover starts the animation, and the timer is then fired twice by hand instead of
            // waiting; after that the picture must be the second thumbnail.
            Click(tile, "pictureBox1_MouseHover");
            Click(tile, "timer1_Tick");
            Click(tile, "timer1_Tick");
            Assert.Same(frames[1], picture.Image);
        }

        [Fact]
        public void TokenTileTakesTheCheckedToken()
        {
            // The token is stored through DBTokenContentManager in the fresh temp settings folder,
            // where it is the only token, so it is row 0 of the dialog's list.
            TokenContent token = new TokenContent(16, 8);
            token.Name = "Price";
            token.setCompactData(Encoding.ASCII.GetBytes("~~~TOKE2Price"));
            Assert.True(new DBTokenContentManager().AddToken(token));

            UserControlQuickMediaItem tile = Tile();
            WhenShown<FormMediaItem>(f =>
            {
                ((RadioButton)Field(f, "radioButtonToken")).Checked = true;
                ((TextBox)Field(f, "textBoxXName")).Text = "";
                // The token list's grid is its first child control, and ticking row 0's check-box
                // cell is what selects the token.
                DataGridView grid = (DataGridView)((UserControlTokenList)Field(f, "userControlTokenList1")).Controls[0];
                grid.Rows[0].Cells[0].Value = true;
                Click(f, "buttonXOk_Click");
            });
            Click(tile, "buttonOptions_Click");

            // The name box was emptied in the dialog, so this label can only come from the token's
            // own name.
            Assert.Equal("Price", ((Label)Field(tile, "labelMediaName")).Text);
            Assert.Equal("~~~TOKE2Price", Encoding.ASCII.GetString((byte[])Field(tile, "tokenData")));
            Assert.Equal("", tile.FileName);
        }

        [Fact]
        public void SendDeliversTheHotKeyMediaToTheSign()
        {
            // Play count 3 is set in the dialog so the assertion below can show it reaching the
            // sign unchanged.
            UserControlQuickMediaItem tile = GifTile(3);
            Click(tile, "buttonSend_Click");
            Assert.Equal("anim.gif", sign.State.HotKeyFile);
            Assert.Equal(3, sign.State.HotKeyPlayCount);
            Assert.True(File.Exists(Path.Combine(sign.Folder, "anim.gif")));
        }

        [Fact]
        public void SecondLoadTakesItsOwnToken()
        {
            UserControlQuickMediaItem tile = Tile();
            // Both loads go into the same tile, and the sign must receive the second token's bytes
            // and play count.
            tile.fromStream(TokenTileStream("~~~TOKE2First"));
            tile.fromStream(TokenTileStream("~~~TOKE2Second"));
            Click(tile, "buttonSend_Click");
            Assert.Equal("~~~TOKE2Second", Encoding.ASCII.GetString(sign.State.HotKeyData));
            Assert.Equal(2, sign.State.HotKeyPlayCount);
        }

        [Fact]
        public void DraggedTileKeepsItsNewPlaceAfterRestart()
        {
            // An empty controller list lets MainForm start with no signs, and item0.qmi gives it
            // one token tile in the first place.
            File.WriteAllText(GalraNoSettings.ControllerInfoXML, "<ControllerList></ControllerList>");
            using (MemoryStream m = TokenTileStream("~~~TOKE2Moved"))
                File.WriteAllBytes(folder + "item0.qmi", m.ToArray());

            MainForm main = new MainForm();
            hosts.Add(main);
            Control.ControlCollection tiles = ((FlowLayoutPanel)Field(main, "flowLayoutPanelQuickMedia")).Controls;
            Control moved = tiles[0];
            // The dragged control itself is the payload, in DataFormats.Serializable. The drop
            // handler is private, so it is called by reflection with tiles[2], the tile dropped
            // onto, as its sender.
            DataObject data = new DataObject(DataFormats.Serializable, moved);
            main.GetType().GetMethod("quickMediaItem_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(main, new object[] { tiles[2], new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move) });
            Assert.Same(moved, tiles[2]);

            // A second MainForm reads the tiles back from the folder, so the drop must have saved
            // the new order: "tok" at place 2 and a tile labelled "Item" at place 0.
            MainForm restarted = new MainForm();
            hosts.Add(restarted);
            Control.ControlCollection again = ((FlowLayoutPanel)Field(restarted, "flowLayoutPanelQuickMedia")).Controls;
            Assert.Equal("tok", ((Label)Field(again[2], "labelMediaName")).Text);
            Assert.Equal("Item", ((Label)Field(again[0], "labelMediaName")).Text);
        }

        [Fact]
        public void SendAndPlayWithoutASignDoNothing()
        {
            UserControlQuickMediaItem tile = GifTile(1);
            // The sign is cleared only after setup, so the dialog still had one; from here on,
            // Send and Play find none.
            MainForm.CurrControllerInfo = null;
            bool opened = false;
            // The timer closes and records any FormTransfer that opens, and the DoEvents below
            // gives it a chance to fire before it is stopped.
            Timer watch = WhenShown<FormTransfer>(f => { opened = true; f.Close(); });
            Click(tile, "buttonSend_Click");
            Click(tile, "buttonPlay_Click");
            Application.DoEvents();
            watch.Stop();
            Assert.False(opened);
            Assert.Null(sign.State.HotKeyFile);
        }
    }
}
