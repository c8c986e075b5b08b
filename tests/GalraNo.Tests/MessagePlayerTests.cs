/*
 * Covers 013's message player library from file format to playback. Messages are built in memory
 * with the Message helper, saved with toStream, loaded with fromStream and then drawn frame by
 * frame. Most playback tests drive MessagePlayControl directly: they call BuildImage on a frame
 * before getNextFrame and pass the last picture on, so an entering frame can draw over it. Two
 * tests run UserControlPlayer on a shown form and read the end of its play thread through
 * isFinished and the thread's console output. The remaining tests check single pieces: element
 * action lists, scrolling, glyph images, alignment, shadow and rich text editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GalraNoMessagePlayerLibrary;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// 013's message player: saving and loading a message file, playing it in UserControlPlayer,
    /// and the frame and action rules playback rests on.
    /// </summary>
    public class MessagePlayerTests
    {
        // One frame per text, 16x7 pixels (one line of the built-in 4x7 font), held holdMs each.
        static MessageCollection Message(int holdMs, params string[] texts)
        {
            // 16 pixels wide and 7 high; each text becomes one frame appended to MessageList.
            MessageCollection msg = new MessageCollection(16, 7);
            foreach (string text in texts)
            {
                msg.AddBlankMessageFrame();
                // AddBlankMessageFrame appends, so the new frame is the last in the list.
                MessageFrame frame = msg.MessageList[msg.MessageList.Count - 1];
                foreach (char c in text)
                    frame.TextLayer.RichText.Add(new RichTextItem(MessageElement.Message_Text, c));
                // The hold lasts this many milliseconds; an empty text still gives a frame that
                // holds this long.
                frame.FrameHoldAction.Duration = holdMs;
            }
            return msg;
        }

        static string Save(MessageCollection msg)
        {
            // The GUID in the name keeps tests from writing the same file; callers delete the file
            // after loading it.
            string file = Path.Combine(Path.GetTempPath(), "msgtest-" + Guid.NewGuid().ToString("N") + ".msg");
            using (FileStream s = File.Create(file))
                Assert.True(msg.toStream(s));
            return file;
        }

        static bool Lit(Bitmap b, int x, int y)
        {
            // A pixel counts as lit when its HSL brightness is above one half, so white counts and
            // black does not.
            return b.GetPixel(x, y).GetBrightness() > 0.5f;
        }

        [Fact]
        public void SavedMessageLoadsBackWithItsFramesTextAndActions()
        {
            MessageCollection msg = Message(1200, "HI", "-");
            // Frame 1 enters with a 300 ms push from DirectionW, on top of the 1200 ms hold that
            // Message set.
            msg.MessageList[1].FrameInAction = new MessageAction(MessageAction.ActionEnterPush, 0, 300, MessageAction.DirectionW, 0);
            // An extra 10x5 text element at (2,1) checks that elements outside the text layer
            // survive the round trip.
            msg.MessageList[1].addElement(new MessageElementText(2, 1, 10, 5, "x"));
            string file = Save(msg);

            MessageCollection back = new MessageCollection();
            using (FileStream s = File.OpenRead(file))
                Assert.True(back.fromStream(s));
            File.Delete(file);

            Assert.Equal(new[] { 16, 7, 2 }, new[] { back.Width, back.Height, back.MessageList.Count });
            Assert.Equal("HI", back.MessageList[0].TextLayer.MessageContent);
            Assert.Equal(1200, back.MessageList[0].Duration);
            MessageAction enter = back.MessageList[1].FrameInAction;
            Assert.Equal(new[] { MessageAction.ActionEnterPush, 300, MessageAction.DirectionW }, new[] { enter.Action, enter.Duration, enter.Direction });
            MessageElement element = back.MessageList[1].getElementByIndex(0);
            Assert.IsType<MessageElementText>(element);
            Assert.Equal(new Point(2, 1), element.position);
            // Frame 1 lasts its 300 ms push plus its 1200 ms hold: 300 + 1200 = 1500.
            Assert.Equal(1500, back.getDurationOfCurrentContent(1));
        }

        [Fact]
        public void LoadedScrollingTextIsDrawnOnTheSignsWholeWidth()
        {
            // The frame is 96 pixels wide, more than 64, so text drawn only into a 64-pixel canvas
            // would leave columns 64 to 95 dark.
            MessageCollection msg = new MessageCollection(96, 7);
            msg.AddBlankMessageFrame();
            foreach (char c in "SCROLLING BY IN 4x7")
                msg.MessageList[0].TextLayer.RichText.Add(new RichTextItem(MessageElement.Message_Text, c));
            // HScroll survives save and load, and the loaded frame must still lay its text out
            // over its full width.
            msg.MessageList[0].TextLayer.DisplayOption = MessageElement.ElementDisplayOption.HScroll;
            string file = Save(msg);
            MessageCollection back = new MessageCollection();
            using (FileStream s = File.OpenRead(file))
                Assert.True(back.fromStream(s));
            File.Delete(file);

            back.MessageList[0].BuildImage();
            Bitmap shown = back.MessageList[0].Image;
            bool litPast64 = false;
            // Any lit pixel in columns 64 to 95, over all 7 rows, passes.
            for (int x = 64; x < 96; x++)
                for (int y = 0; y < 7; y++)
                    litPast64 |= Lit(shown, x, y);
            Assert.True(litPast64, "\"4x7\" lies past the 64 px of a frame made by new MessageFrame()");
        }

        [Fact]
        public void FramesPlayInTurnAndTheNextEntersOverTheLastPicture()
        {
            MessageCollection msg = Message(90, "I", "-");
            // Frame 1 pushes in for 90 ms, so it lasts 90 + 90 = 180 ms, while frame 0 lasts 90
            // ms.
            msg.MessageList[1].FrameInAction = new MessageAction(MessageAction.ActionEnterPush, 0, 90, MessageAction.DirectionW, 0);
            List<Bitmap> shown = new List<Bitmap>();
            Bitmap last = null;
            // The loop of UserControlPlayer.PreviewMgr, without its timing.
            for (int i = 0; i < 2; i++)
            {
                // Each frame gets its own control with a 30 ms interval; last hands the previous
                // frame's final picture to the next control, so the push can start from it.
                MessagePlayControl control = new MessagePlayControl(msg.MessageList[i], 16, 7, 30, last);
                // Ticks go on while the ticks played times the interval stay within the frame's
                // duration, which is 180 ms for frame 1.
                while (control.TotalFramesPlayed() * control.frameInterval <= msg.getDurationOfCurrentContent(i))
                {
                    msg.MessageList[i].BuildImage();
                    last = control.getNextFrame();
                    // new Bitmap copies the picture, so the list keeps each tick's image as it
                    // was.
                    shown.Add(new Bitmap(last));
                }
            }

            // "I" lights (1,1); "-" lights (1,2) only. Frame 0: a stage change, 3 hold ticks, a
            // stage change, a leave tick; frame 1: 3 push ticks, a stage change, 3 hold ticks, ...
            Assert.Equal(15, shown.Count);
            // Tick 1 falls in frame 0's hold and shows "I".
            Assert.True(Lit(shown[1], 1, 1));
            // Index 6 is frame 1's first push tick, right after frame 0's six ticks; the old
            // picture must still be in place there.
            Assert.True(Lit(shown[6], 1, 1), "the push starts over the first frame's picture");
            Bitmap end = shown[shown.Count - 1];
            Assert.True(Lit(end, 1, 2));
            // Once the push is over, only "-" may be lit.
            Assert.False(Lit(end, 1, 1), "the first frame must not show through the second one");
        }

        [Fact]
        public void ActionListTellsEnterFromHoldAndKeepsAnElementShownBetweenActions()
        {
            // One element with two actions added out of time order: a hold from 500 ms lasting 500
            // ms, then an enter push from 0 ms lasting 500 ms.
            MessageElementText element = new MessageElementText(0, 0, 8, 8, "x");
            element.ActionList.Add(new MessageAction(MessageAction.ActionHoldNone, 500, 500, MessageAction.DirectionNone, element));
            element.ActionList.Add(new MessageAction(MessageAction.ActionEnterPush, 0, 500, MessageAction.DirectionW, element));
            // GetAction picks an action by time and sets the status that GetCurrentActionStatus
            // reads, so each status check must follow its GetAction call.
            MessageElementActionList list = new MessageElementActionList(element.ActionList);

            // 100 ms lies in 0..500, the push.
            Assert.Equal(MessageAction.ActionEnterPush, list.GetAction(100).Action);
            Assert.Equal(MessageElementActionList.ActionStatusEnter, list.GetCurrentActionStatus());
            // 600 ms lies in 500..1000, the hold.
            Assert.Equal(MessageAction.ActionHoldNone, list.GetAction(600).Action);
            Assert.Equal(MessageElementActionList.ActionStatusHold, list.GetCurrentActionStatus());
            // 5000 ms is past both actions. A hold with a positive duration comes back, so the
            // element stays shown, and the element's own list still holds 2 actions, so the filler
            // is not added to it.
            MessageAction filler = list.GetAction(5000);
            Assert.Equal(MessageAction.ActionHoldNone, filler.Action);
            Assert.True(filler.Duration > 0);
            Assert.Equal(2, element.ActionList.Count);
        }

        [Fact]
        public void EachElementIsDrawnByItsOwnActions()
        {
            // One empty text gives a 300 ms frame with no text to light pixels.
            MessageCollection msg = Message(300, "");
            MessageFrame frame = msg.MessageList[0];
            Bitmap white = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(white))
                g.Clear(Color.White);
            MessageElementImage always = new MessageElementImage(0, 0, 4, 4, 0, "");
            // Two white 4x4 images, one at x 0 and one at x 12, so each can be checked on its own.
            MessageElementImage later = new MessageElementImage(12, 0, 4, 4, 0, "");
            always.setImage(white);
            later.setImage(white);
            frame.addElement(always);
            frame.addElement(later);
            // Only the second element gets an action: a hold starting at 200 ms that lasts 100 ms.
            later.ActionList.Add(new MessageAction(MessageAction.ActionHoldNone, 200, 100, MessageAction.DirectionNone, later));

            MessagePlayControl control = new MessagePlayControl(frame, 16, 7, 30, null);
            frame.BuildImage();
            // The first call's picture is dropped, and the second, one 30 ms tick later, is
            // checked. At that time the first element, which has no actions, is shown, while the
            // second is still before its 200 ms start.
            control.getNextFrame();
            Bitmap first = control.getNextFrame();
            Assert.True(Lit(first, 1, 1));
            Assert.False(Lit(first, 13, 1), "the second element starts at 200 ms");
        }

        [Fact]
        public void VerticalScrollMovesAnImageUp()
        {
            // A black 4x4 image whose row 1 is white.
            Bitmap rows = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(rows))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.White, 0, 1, 4, 1);
            }
            MessageElementImage image = new MessageElementImage(0, 0, 4, 4, 0, "");
            image.setImage(rows);
            image.DisplayOption = MessageElement.ElementDisplayOption.VScroll;

            // One canvas update moves a VScroll image up by one row, so the white row lands on row
            // 0 and row 1 turns dark.
            image.updateCanvas();

            Assert.True(Lit(image.getCanvas(), 0, 0));
            Assert.False(Lit(image.getCanvas(), 0, 1));
        }

        [Fact]
        public void PlayerPlaysAFileToItsEndAndStopsForAnotherFile()
        {
            // One file with two 300 ms frames, and one with a single 60 s frame that is stopped
            // long before its end.
            string twoFrames = Save(Message(300, "A", "B"));
            string long1 = Save(Message(60000, "L"));
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            try
            {
                using (Form form = new Form())
                {
                    UserControlPlayer player = new UserControlPlayer();
                    form.Controls.Add(player);
                    form.Show();
                    // The play thread writes its frame counts to the console; the synchronized
                    // writer lets it write while the test thread reads, and finally restores the
                    // old writer.
                    Console.SetOut(TextWriter.Synchronized(output));

                    Assert.True(player.LoadFile(long1));
                    player.Play();
                    // The long file plays for about 800 ms, then Stop must end the thread; the 200
                    // ms pause lets it settle before a new file loads.
                    Thread.Sleep(800);
                    player.Stop();
                    Assert.True(WaitFinished(player), "Stop ends the play thread");
                    Thread.Sleep(200);

                    Assert.True(player.LoadFile(twoFrames));
                    player.Play();
                    Assert.True(WaitFinished(player), "the second file plays to its end");
                }
            }
            finally
            {
                Console.SetOut(console);
                File.Delete(twoFrames);
                File.Delete(long1);
            }
            // Two frames of 300 ms at 30 ms a tick: about 12 ticks each (with the stage changes),
            // played or missed; a doubled duration or the first file's frames would give more.
            Match played = Regex.Match(output.ToString(), @"Frame Played: (\d+)\s+Frame Missed: (\d+)");
            Assert.True(played.Success, output.ToString());
            // Played plus missed counts each tick once, so ticks lost to timing do not pull the
            // sum below the range.
            Assert.InRange(int.Parse(played.Groups[1].Value) + int.Parse(played.Groups[2].Value), 18, 32);
        }

        [Fact]
        public void DisposingThePlayerEndsItsPlayThread()
        {
            string file = Save(Message(60000, "L"));
            try
            {
                // The form is not in a using block: it is disposed by hand below while the file
                // still plays.
                Form form = new Form();
                UserControlPlayer player = new UserControlPlayer();
                form.Controls.Add(player);
                form.Show();
                Assert.True(player.LoadFile(file));
                player.Play();
                Thread.Sleep(800);
                // Disposing the form disposes the player it holds, and isFinished must be true at
                // once, with no wait.
                form.Dispose();
                Assert.True(player.isFinished);
            }
            finally
            {
                File.Delete(file);
            }
        }

        static bool WaitFinished(UserControlPlayer player)
        {
            // Polls at most 100 times with 50 ms sleeps, 5 seconds in all, pumping window messages
            // between checks.
            for (int i = 0; i < 100 && !player.isFinished; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return player.isFinished;
        }

        [Fact]
        public void GlyphsOf128PixelsOrMoreAndEnlargedGlyphsDrawRecolourAndLoad()
        {
            // A 130x10 glyph built from a zeroed map; pixel (127,9) is the last column below 128,
            // on the bottom row.
            BMPFontCharImage wide = new BMPFontCharImage(new byte[130 * 10], 130, 10);
            Assert.Equal(Color.White.ToArgb(), ((Bitmap)wide.getBitmap()).GetPixel(127, 9).ToArgb());

            // A stored 128x10 glyph, as toStream writes it: version, width, height, map.
            MemoryStream stored = new MemoryStream();
            BinaryWriter w = new BinaryWriter(stored);
            // Version 1, width 128 and height 10, then the map length (128 x 10 = 1280) and the
            // map itself, written as BinaryWriter's little-endian ints.
            w.Write(1); w.Write(128); w.Write(10); w.Write(1280); w.Write(new byte[1280]);
            stored.Seek(0, SeekOrigin.Begin);
            // The target glyph starts at 64x64, so fromStream must accept a stored glyph wider
            // than the one it replaces.
            Assert.True(new BMPFontCharImage(64, 64, Color.Transparent).fromStream(stored));

            BMPFontCharImage grown = new BMPFontCharImage(new byte[4 * 7], 4, 7);
            // The canvas grows from 4x7 to 6x9 before recolouring, so setCharColor works on a
            // canvas larger than the map it was built from, and the saved result must load back.
            grown.setCanvasSize(6, 9);
            grown.setCharColor(Color.Red);
            MemoryStream saved = new MemoryStream();
            Assert.True(grown.toStream(saved));
            saved.Seek(0, SeekOrigin.Begin);
            Assert.True(new BMPFontCharImage(64, 64, Color.Transparent).fromStream(saved));
        }

        [Fact]
        public void GlyphBuiltOnABackgroundTakesAColourAndSaves()
        {
            // This glyph is built only from a size and a background colour, with no byte map, yet
            // it must take a colour and save.
            BMPFontCharImage blank = new BMPFontCharImage(4, 7, Color.Black);
            blank.setCharColor(Color.Red);
            Assert.True(blank.toStream(new MemoryStream()));
        }

        [Fact]
        public void TextAlignedToTheBottomIsDrawnAtTheBottomOfTheElement()
        {
            MessageElementText text = new MessageElementText(0, 0, 40, 40, "I");
            text.DisplayOption = MessageElement.ElementDisplayOption.Fixed;
            // LineAlignment Far puts the text at the bottom of the 40x40 element.
            text.MessageFormat.LineAlignment = StringAlignment.Far;
            text.updateCanvas();
            Bitmap canvas = text.getCanvas();
            // lowest ends as the last row with any non-transparent pixel, or -1 if there is none;
            // the glyph must reach into rows 30 to 39.
            int lowest = -1;
            for (int y = 0; y < 40; y++)
                for (int x = 0; x < 40; x++)
                    if (canvas.GetPixel(x, y).A > 0)
                        lowest = y;
            Assert.InRange(lowest, 30, 39);
        }

        [Fact]
        public void FrameWithoutAnEnterActionDrawsItsHoldStage()
        {
            MessageFrame frame = Message(300, "I").MessageList[0];
            // With no enter action, the first tick must already show the hold stage, lit at (1,1).
            frame.FrameInAction = null;
            frame.BuildImage();
            Assert.True(Lit(new MessagePlayControl(frame, 16, 7, 30, null).getNextFrame(), 1, 1));
        }

        [Fact]
        public void TextLayerDrawsAShadowUpAndRightAndHoldsStillAtSpeedZero()
        {
            MessageFrame frame = Message(300, "I").MessageList[0];
            frame.TextLayer.ShadowEnabled = true;
            frame.TextLayer.ShadowColor = Color.White;
            frame.TextLayer.ShadowTransparency = 255;
            // Offset (1,-1) puts the shadow one pixel right and one pixel up, fully opaque and
            // white.
            frame.TextLayer.ShadowOffset = new Point(1, -1);
            frame.TextLayer.DisplayOption = MessageElement.ElementDisplayOption.HScroll;
            // HScroll at speed 0 must not move, so the shadow stays at (2,1).
            frame.TextLayer.ScrollSpeed = 0;
            frame.BuildImage();
            // "I" lights (1,2) but not (2,1), where its shadow falls.
            Assert.True(Lit(frame.Image, 2, 1));
        }

        [Fact]
        public void AStillImageSetOnAnAnimatedElementIsDrawn()
        {
            MessageElementImage image = new MessageElementImage(0, 0, 4, 4, 0, "");
            // Two blank frames switched every 1000 ms; sleeping 1100 ms puts the animation past
            // its first switch before the canvas is drawn.
            image.setAnimatedImages(new List<Bitmap> { new Bitmap(4, 4), new Bitmap(4, 4) });
            image.FrameInterval = 1000;
            Thread.Sleep(1100);
            image.updateCanvas();
            Bitmap white = new Bitmap(4, 4);
            using (Graphics g = Graphics.FromImage(white))
                g.Clear(Color.White);
            // setImage with a white still image must replace the animation, so the next canvas is
            // white.
            image.setImage(white);
            image.updateCanvas();
            Assert.True(Lit(image.getCanvas(), 1, 1));
        }

        [Fact]
        public void LoadedRichTextDeletesTheCharacterBeforeTheCaret()
        {
            // Saving and loading "ABC" checks that the loaded collection edits like one built in
            // memory.
            RichTextCollection text = new RichTextCollection();
            foreach (char c in "ABC")
                text.Add(new RichTextItem(MessageElement.Message_Text, c));
            MemoryStream ms = new MemoryStream();
            text.toStream(ms);
            ms.Seek(0, SeekOrigin.Begin);
            RichTextCollection back = new RichTextCollection();
            back.fromStream(ms);

            // The caret at 1 deletes the character before it, "A", and 0 comes back, one less than
            // the caret passed in.
            Assert.Equal(0, back.RemoveAtTextPosition(1));
            Assert.Equal("BC", back.ToString());
        }
    }
}
