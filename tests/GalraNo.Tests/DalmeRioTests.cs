/*
 * Tests build a GPC page in code and check it four ways: by rendering it, by saving and reloading
 * it through toStream and fromStream, by converting it into a token list whose bytes are read back
 * field by field, and by storing gas prices in GPC.xml. GPCSettings is static, so tests in the
 * "GPCSettings" collection do not run in parallel. The price test restores the path and clears the
 * list it changed. The remaining tests check a naming dialog and text layout on single elements.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DalmeRio;
using DalmeRio.GPCControls;
using DalmeRio.Token;
using MessageAction = GalraNoMessagePlayerLibrary.MessageAction;
using MessageEditor;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// 010 DalmeRio: GPC pages (text, image and gas-price elements), their token list, gas prices
    /// in GPC.xml.
    /// </summary>
    [Collection("GPCSettings")]
    public class DalmeRioTests
    {
        /// <summary>
        /// A 96x32 page lasting 7 seconds. The red 8x8 image sits at (80,0), so pixel (84,4) falls
        /// inside it; later tests check that pixel for red to prove the image survived. The gas
        /// price element is given only the fuel name, with a price of 0.
        /// </summary>
        private static MessagePage MakePage(string gasName)
        {
            MessagePage page = new MessagePage(null, null, 96, 32);
            page.Duration = 7;
            page.AddElement(new MessageElementText(0, 0, 40, 16, "GAS"));
            Bitmap red = new Bitmap(8, 8);
            using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
            MessageElementImage image = new MessageElementImage(80, 0, 8, 8, MessageElement.Message_Image, "Image");
            image.setImage(red);
            page.AddElement(image);
            MessageElementGasPrice price = new MessageElementGasPrice(40, 16, 56, 16, 0);
            price.GasPrice = new GasPrice(gasName, 0);
            page.AddElement(price);
            // The action targets the image by its MessageID, so reloading the page must keep the
            // element and action linked.
            page.ActionList.Add(new MessageAction(MessageAction.ActionEnterPush, 0, 500, MessageAction.DirectionN, image.MessageID));
            return page;
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalmerio_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The returned folder path ends in a separator and is assigned to GPCPath as is.
            return dir + Path.DirectorySeparatorChar;
        }

        [Fact]
        public void GpcPageRendersAndSavesAndLoads()
        {
            MessagePage page = MakePage("REGULAR");
            // The page image exists only after BuildImage, which draws the elements onto it.
            page.BuildImage();
            Assert.Equal(Color.Red.ToArgb(), page.Image.GetPixel(84, 4).ToArgb());

            MemoryStream ms = new MemoryStream();
            page.toStream(ms);
            // The stream must be rewound to the start before fromStream can read what toStream
            // wrote.
            ms.Seek(0, SeekOrigin.Begin);
            MessagePage loaded = new MessagePage();
            loaded.fromStream(ms);

            // Elements come back in the order they were added: text, then image, then gas price.
            Assert.Equal(3, loaded.getElementCount());
            Assert.IsType<MessageElementText>(loaded.GetElementByIndex(0));
            Assert.IsType<MessageElementImage>(loaded.GetElementByIndex(1));
            Assert.IsType<MessageElementGasPrice>(loaded.GetElementByIndex(2));
            Assert.Equal("REGULAR", ((MessageElementGasPrice)loaded.GetElementByIndex(2)).GasPrice.Name);
            Assert.Single(loaded.ActionList);
            Assert.Equal(MessageAction.ActionEnterPush, loaded.ActionList[0].Action);
            Assert.Equal(new Size(96, 32), new Size(loaded.Width, loaded.Height));
            loaded.BuildImage();
            Assert.Equal(Color.Red.ToArgb(), loaded.Image.GetPixel(84, 4).ToArgb());
        }

        [Fact]
        public void GpcContentBecomesOneImageTokenList()
        {
            MessagePage page = MakePage("PLUS");
            MemoryStream ms = new MemoryStream();
            page.toStream(ms);
            GPCContent gpc = new GPCContent();
            gpc.Name = "Prices";
            // The GPC item holds the page in serialized form, exactly as toStream wrote it.
            gpc.setData(ms.ToArray());

            // The whole page becomes a single image token covering 96x32. The layout read below
            // is: "~~~TOKE2", an Int32-prefixed ASCII name, duration, width, height and token
            // count. Then comes each token's type byte, X and Y, width, height, picture count, and
            // each picture as Int32-prefixed bytes.
            TokenListContent tlc = gpc.ToTokenListContent();

            Assert.Equal(new Size(96, 32), tlc.DisplaySize);
            BinaryReader br = new BinaryReader(new MemoryStream(tlc.getData()));
            Assert.Equal("~~~TOKE2", Encoding.ASCII.GetString(br.ReadBytes(8)));
            Assert.Equal("Prices", Encoding.ASCII.GetString(br.ReadBytes(br.ReadInt32())));
            Assert.Equal(7, br.ReadInt32());   // duration
            Assert.Equal(96, br.ReadInt32());
            Assert.Equal(32, br.ReadInt32());
            Assert.Equal(1, br.ReadInt32());   // one token
            Assert.Equal((byte)TokenLibrary.Token.TokenTypes.Image, br.ReadByte());
            br.ReadBytes(8);                   // position 0,0
            Assert.Equal(96, br.ReadInt32());
            Assert.Equal(32, br.ReadInt32());
            Assert.Equal(1, br.ReadInt32());   // one picture
            // The picture bytes must be an encoded image that Bitmap can decode, with the red
            // square still at (84,4).
            using (Bitmap bmp = new Bitmap(new MemoryStream(br.ReadBytes(br.ReadInt32()))))
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(84, 4).ToArgb());
        }

        [Fact]
        public void GpcItemWithoutPageBecomesEmptyTokenList()
        {
            GPCContent gpc = new GPCContent();
            gpc.Name = "Broken";

            // A GPCContent that was never given data still yields a well-formed token list, not an
            // exception.
            byte[] data = gpc.ToTokenListContent().getData();

            BinaryReader br = new BinaryReader(new MemoryStream(data));
            Assert.Equal("~~~TOKE2", Encoding.ASCII.GetString(br.ReadBytes(8)));
            Assert.Equal("Broken", Encoding.ASCII.GetString(br.ReadBytes(br.ReadInt32())));
            // Skips duration, width and height: three Int32 values, 12 bytes.
            br.ReadBytes(12);
            Assert.Equal(0, br.ReadInt32());   // no tokens
        }

        [Fact]
        public void NewGasPriceElementSavesAndLoads()
        {
            MessagePage page = new MessagePage();
            // The parameterless constructor must produce an element that can be rendered, saved
            // and loaded without any further setup.
            MessageElementGasPrice element = new MessageElementGasPrice();
            element.OutLineEnabled = true;
            page.AddElement(element);
            page.BuildImage();
            MemoryStream ms = new MemoryStream();
            page.toStream(ms);
            ms.Seek(0, SeekOrigin.Begin);

            MessagePage loaded = new MessagePage();
            loaded.fromStream(ms);

            Assert.IsType<MessageElementGasPrice>(loaded.GetElementByIndex(0));
        }

        [Fact]
        public void GasPricesLoadFromAndSaveToGpcXml()
        {
            // GPCPath is static and shared, so the old value is kept here and put back in the
            // finally block.
            string oldPath = GPCSettings.GPCPath;
            try
            {
                GPCSettings.GPCPath = TempDir();
                GPCSettings.RegularGasPrice = new GasPrice("REGULAR", 3.5);
                GPCSettings.AddPrice("E85", 2.25);
                Assert.True(GPCSettings.ToXML());

                // The in-memory values are overwritten before reloading, so the checks below can
                // only pass if FromXML restored them from the file.
                GPCSettings.RegularGasPrice = new GasPrice("REGULAR", 1);
                GPCSettings.CustomGasPriceList.Clear();
                Assert.True(GPCSettings.FromXML());
                // Loading twice must still leave one custom price: FromXML replaces the list
                // rather than adding to it.
                Assert.True(GPCSettings.FromXML());
                Assert.Single(GPCSettings.CustomGasPriceList);
                // The lookup ignores case, since "regular" finds "REGULAR"; a name with no price
                // gives -1.
                Assert.Equal(3.5, GPCSettings.GetPrice("regular"));
                Assert.Equal(2.25, GPCSettings.GetPrice("E85"));
                Assert.Equal(-1, GPCSettings.GetPrice("KEROSENE"));

                MessageElementGasPrice element = new MessageElementGasPrice(0, 0, 60, 16, 0);
                element.GasPrice = new GasPrice("E85", 0);
                element.UpdateCanvas();
                // The element's text is the price's default ToString for the current culture,
                // which is why the expected value is 2.25.ToString() rather than a literal.
                Assert.Equal(2.25.ToString(), element.MessageContent);
            }
            finally
            {
                GPCSettings.CustomGasPriceList.Clear();
                GPCSettings.GPCPath = oldPath;
            }
        }

        [Fact]
        public void GpcNameDialogReturnsTheTypedName()
        {
            using (FormGPCName dialog = new FormGPCName("Old"))
            {
                // ShowDialog blocks, so the typing and the click are run from the Shown event,
                // inside the modal loop. The Set button must close the dialog with OK.
                dialog.Shown += delegate
                {
                    // The search recurses, so the controls are found even when they sit inside
                    // panels.
                    dialog.Controls.Find("textBoxXName", true)[0].Text = "Station 7";
                    ((Button)dialog.Controls.Find("buttonXSet", true)[0]).PerformClick();
                };

                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal("Station 7", dialog.GPCName);
            }
        }

        [Fact]
        public void TextAlignedToTheBottomOfATallElementIsDrawnAtTheBottom()
        {
            MessageElementText text = new MessageElementText(0, 0, 40, 40, "A");
            text.MessageFormat.LineAlignment = StringAlignment.Far;
            text.UpdateCanvas();

            Bitmap canvas = text.getCanvas();
            int top = canvas.Height;
            // The scan runs from bottom to top and keeps overwriting top, so it ends with the
            // highest lit row. If nothing is drawn, top stays at 40 and the range check fails.
            for (int y = canvas.Height - 1; y >= 0; y--)
                for (int x = 0; x < canvas.Width; x++)
                    if (canvas.GetPixel(x, y).A != 0)
                        top = y;
            // On a 40-pixel-tall canvas, the glyph's top must lie in the lower half (rows 20 to
            // 39).
            Assert.InRange(top, 20, 39);
        }

        [Fact]
        public void EasyTextWithAShadowOffsetToTheLeftIsDrawn()
        {
            MessageElementEasyText text = new MessageElementEasyText(0, 0, 40, 16, "AB");
            text.ShadowEnabled = true;
            // A negative X offset puts the shadow to the left; the test asserts only that drawing
            // completes and leaves a canvas.
            text.ShadowOffset = new Point(-2, 2);
            text.UpdateCanvas();
            Assert.NotNull(text.getCanvas());
        }
    }
}
