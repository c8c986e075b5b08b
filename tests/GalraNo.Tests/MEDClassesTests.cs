/*
 * Drives the media editor's movie model through its test fixtures and checks the results on disk,
 * in memory and on rendered pixels. BuildMovie makes a three-frame 96x32 movie from the helpers
 * Add, Shape and Fx, which register each object in the movie's DrawObjManager and place a sprite
 * for it in a frame. Save and Load move whole movies through temporary .me3 files, and Reload
 * moves a single object through a fresh DrawObjectManager. Every temporary path comes from Tmp and
 * is deleted in a finally block. FontDirectory is a static setting shared by all tests, so any
 * test that changes it puts the old value back.
 */
extern alias ezME;
using System;
using System.Drawing;
using System.IO;
using ezME::ezMELibrary.MEDClasses;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// The media editor's movie model (004 MEDClasses), driven the way UserControlME3 drives it:
    /// objects into the movie's object list, sprites into frames, effects from EffectOptions.
    /// </summary>
    public class MEDClassesTests
    {
        /// <summary>
        /// A static constructor runs once, before the first test in this class creates an instance,
        /// so the font folder is set before any BMP text is drawn.
        /// </summary>
        static MEDClassesTests()
        {
            // As GalraNoSettings.InitSettings sets it (InitSettings also empties the shared Template
            // folder, so the tests set only this): an empty font folder, so BMP text takes the
            // embedded fallback font.
            ezME::GalraNo.GalraNoSettings.FontDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "med004_fonts")).FullName + "\\";
        }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so parallel tests never share a
        /// path. Called with "" at 791, it yields a folder path that does not exist.
        /// </summary>
        static string Tmp(string ext) { return Path.Combine(Path.GetTempPath(), "med004_" + Guid.NewGuid().ToString("N") + ext); }

        // As NewText / NewShapeObject: the object goes to the movie's list, a sprite of its size to the frame.
        static SpriteObject Add(FrameObject frame, DrawObject obj, float x, float y)
        {
            // The name is drawn from the movie's own manager for this object type, and the object
            // is then registered there, so the movie's list and the sprite refer to the same
            // instance.
            obj.Name = frame.Owner.DrawObjManager.GetUnusedName(obj.GetDrawObjectType());
            frame.Owner.DrawObjManager.AddObject(obj);
            SpriteObject sprite = new SpriteObject(obj);
            sprite.X = x; sprite.Y = y;
            // The sprite's extent is set to the object's own size, so the 30x20 rectangle in
            // BuildMovie is shown at 30x20.
            sprite.exWidth = obj.Width; sprite.exHeight = obj.Height;
            frame.AddSprite(sprite);
            return sprite;
        }

        /// <summary>
        /// Every shape gets the same two-colour yellow and blue fill settings, whatever its fill
        /// type. Only an Image fill also gets a texture.
        /// </summary>
        static ShapeObject Shape(SimpleShape.ShapeType type, FillEffect.FillEffectType fill, int w, int h)
        {
            ShapeObject shape = new ShapeObject(type);
            shape.Fill.EffectType = fill;
            shape.Fill.EffectColorsType = FillEffect.GradientFillType.TwoColors;
            shape.Fill.Color1 = Color.Yellow; shape.Fill.Color2 = Color.Blue;
            shape.Fill.PatternVariant = 3;
            if (fill == FillEffect.FillEffectType.Image)
            {
                // A 4x4 lime texture. EveryObjectTypeRoundTripsInItsSlot reads pixel (3,3), the
                // last corner of this texture, after reloading.
                shape.Fill.Texture = new JBitmap();
                shape.Fill.Texture.SetWidthHeight(4, 4);
                shape.Fill.Texture.Clear(Color.Lime);
            }
            shape.outline.Thickness = 1; shape.outline.Color = Color.White;
            // A shadow to the right and down by default. ShapeWithAShadowUpAndLeftReloadsAtItsSize
            // replaces it with a negative offset.
            shape.shadow.Offset = new Point(2, 1);
            // The size is set before PrepareBitmap, so the bitmap is drawn at w by h.
            shape.SetSize(w, h);
            shape.PrepareBitmap();
            return shape;
        }

        // As CreateNewFX: a copy of the option defaults, owned by the sprite.
        static FXObject Fx(SpriteObject s, FXObject defaults)
        {
            // The effect is a copy of the option object, so later changes to the same
            // EffectOptions do not reach effects already added. Returning it lets callers set
            // effStart, as at 460.
            FXObject fx = s.NewFXObject(defaults);
            fx.Owner = s;
            s.AddEffect(fx);
            return fx;
        }

        /// <summary>
        /// Frame 0 holds text and artistic text, frame 1 holds BMP text, a rectangle and an oval,
        /// and frame 2 holds a triangle over a full-size background rectangle. The shared
        /// EffectOptions is changed (478, 481, 485) just before each Fx call, so each copy keeps
        /// its own settings.
        /// </summary>
        static MovieFile BuildMovie()
        {
            EffectOptions fx = new EffectOptions();
            MovieFile file = new MovieFile();
            MovieObject movie = file.movie;
            movie.SetWidthHeight(96, 32);
            // Each frame gets a different transition kind, so one render pass goes through a
            // slide, a pivot and a cross-fade.
            int[] transitions = { (int)Transitions.Slide.fromLeft, (int)Transitions.Pivot.TopRight, (int)Transitions.Dissolve.CrossFade };
            for (int i = 0; i < 3; i++)
            {
                FrameObject frame = new FrameObject(movie);
                frame.BkColor = Color.Black; frame.Length = 2000; frame.transition = transitions[i];
                movie.AddFrame(frame);
            }
            FrameObject f0 = movie.GetFrame(0), f1 = movie.GetFrame(1), f2 = movie.GetFrame(2);

            TextObject text = new TextObject();
            text.Lines = new[] { "Hi", "there" };
            text.SetSelectionOutlineThickness(0, 2, 1);
            text.SetSelectionShadowOffset(2, 5, new Point(1, 1));
            // The text is sized to its measured width and height before its bitmap is prepared.
            text.SetSize(text.GetMaxWidth(), text.GetMaxHeight());
            text.PrepareBitmap();
            SpriteObject s = Add(f0, text, 2, 2);
            Fx(s, fx.movein);
            // The fade-out starts at 1000, halfway through the frame's length of 2000.
            Fx(s, fx.fadeout).effStart = 1000;

            ArtisticTextObject art = new ArtisticTextObject();
            art.Lines = new[] { "ART" };
            art.Fill.EffectType = FillEffect.FillEffectType.Gradient;
            art.outline.Thickness = 1; art.shadow.Offset = new Point(1, 1);
            art.SetSize(40, 16);
            art.PrepareBitmap();
            s = Add(f0, art, 50, 8);
            Fx(s, fx.rotate);

            BmpArtTextObject bmpText = new BmpArtTextObject();
            bmpText.Text = "BMP";
            bmpText.PrepareBitmap();
            s = Add(f1, bmpText, 0, 0);
            Fx(s, fx.sparklein);

            s = Add(f1, Shape(SimpleShape.ShapeType.Rectangle, FillEffect.FillEffectType.Gradient, 30, 20), 40, 4);
            fx.scalein.scaleType = ScaleTypes.stLeft;
            Fx(s, fx.scalein);
            s = Add(f1, Shape(SimpleShape.ShapeType.Oval, FillEffect.FillEffectType.Pattern, 20, 20), 70, 4);
            fx.moveto.Xpos = 10; fx.moveto.Ypos = 5;
            Fx(s, fx.moveto);

            s = Add(f2, Shape(SimpleShape.ShapeType.Triangle, FillEffect.FillEffectType.Image, 24, 24), 0, 4);
            fx.croll.CrollWidth = 40; fx.croll.CrollHeight = 24; fx.croll.Step = 2;
            Fx(s, fx.croll);
            Fx(s, fx.moveout).effStart = 1500;
            // The background sprite does not go through Add, so its shape is registered in the
            // movie's manager by hand. The round-trip test checks at 541 that it survives a
            // reload.
            f2.BackgroundSprite = new SpriteObject(f2, Shape(SimpleShape.ShapeType.Rectangle, FillEffect.FillEffectType.SolidColor, 96, 32));
            movie.DrawObjManager.AddObject(f2.BackgroundSprite.DrawObj);
            return file;
        }

        /// <summary>
        /// The file's bytes are returned, so two saves can be compared byte for byte at 542.
        /// </summary>
        static byte[] Save(MovieFile file)
        {
            string path = Tmp(".me3");
            try { Assert.True(file.Save(path)); return File.ReadAllBytes(path); }
            finally { File.Delete(path); }
        }

        static MovieFile Load(byte[] data)
        {
            string path = Tmp(".me3");
            try { File.WriteAllBytes(path, data); MovieFile file = new MovieFile(); Assert.True(file.Load(path)); return file; }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Counts pixels brighter than near-black on a black frame. For example (30,20,15) sums to
        /// 65 and counts, while (20,20,20) sums to 60 and does not.
        /// </summary>
        static int Lit(JBitmap bmp)
        {
            int n = 0;
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x++)
                {
                    Color c = bmp.GetBitmap().GetPixel(x, y);
                    if (c.R + c.G + c.B > 60) n++;
                }
            return n;
        }

        [Fact]
        public void MovieRendersEveryFrameSavesAndLoadsBackIdentical()
        {
            MovieFile file = BuildMovie();
            Renderer renderer = new Renderer();
            renderer.movie = file.movie;
            renderer.TargetFrameRate = 30;
            renderer.Initialize();
            int[] lit = new int[3];
            // Ticks advance 33 at a time, about 30 steps a second. The 9000 cap only bounds the
            // loop, and the assert at 535 fails if the player has not reached Done by then.
            for (long t = 0; t < 9000 && renderer.State != PlayerObject.PlayerStates.Done; t += 33)
            {
                renderer.UpdateMovieTicks(t);
                renderer.RenderMedia();
                // Samples are taken only while a frame is in play, not during a transition.
                // Math.Max keeps each frame's brightest sample, and the CurrFrame guard keeps the
                // array index in range.
                if (renderer.FrameState == PlayerObject.FrameStates.InPlay && renderer.CurrFrame < 3)
                    lit[renderer.CurrFrame] = Math.Max(lit[renderer.CurrFrame], Lit(renderer.DisplayImage));
            }
            Assert.Equal(PlayerObject.PlayerStates.Done, renderer.State);
            // Each of the three frames must have shown more than 20 lit pixels at some tick. The
            // message lists all three counts.
            Assert.All(lit, n => Assert.True(n > 20, "frame drawn: " + string.Join(",", lit)));

            byte[] saved = Save(file);
            MovieFile loaded = Load(saved);
            Assert.Equal(3, loaded.movie.FrameCount);
            Assert.NotNull(loaded.movie.GetFrame(2).BackgroundSprite);
            // Saving the loaded movie must give exactly the first file's bytes, so loading and
            // saving again loses nothing.
            Assert.Equal(saved, Save(loaded));
        }

        [Fact]
        public void FrameIsSavedAsPngAndBmp()
        {
            FrameObject frame = BuildMovie().movie.GetFrame(0);
            // The frame is rendered first, and then each format is exported from that render.
            frame.RenderStaticFrame(true);
            foreach (string ext in new[] { ".png", ".bmp" })
            {
                string path = Tmp(ext);
                try
                {
                    // "OK" is the success result, and the scale of 2 turns the 96x32 movie into
                    // the 192x64 image checked below.
                    Assert.Equal("OK", new Exporter().SaveFrameAs(frame, path, 2, true, PixelConfig.RGB));
                    using (Image img = Image.FromFile(path))
                        Assert.Equal(new Size(192, 64), img.Size);
                }
                finally { File.Delete(path); }
            }
        }

        [Fact]
        public void FrameTemplateExportsAndImports()
        {
            MovieObject movie = BuildMovie().movie;
            string path = Tmp(".met");
            try
            {
                FrameObject frame = movie.GetFrame(1);
                // Frame 1 holds BMP text, the rectangle and the oval.
                Assert.True(movie.ExportFrame(frame, path));
                Assert.Equal(MovieObject.TemplateTypes.Frame, movie.GetTemplateType(path));
                FrameObject copy = movie.ImportFrame(path);
                Assert.Equal(frame.SpriteCount, copy.SpriteCount);
                Assert.Equal(DrawObject.DrawObjectType.dtBMPText, ((SpriteObject)copy.Sprites[0]).DrawObj.GetDrawObjectType());
                // The copy's second sprite must still carry the stLeft scale set at 478.
                Assert.Equal(ScaleTypes.stLeft, ((ScaleFX)((SpriteObject)copy.Sprites[1]).GetAppearFX(0)).scaleType);

                SpriteObject sprite = (SpriteObject)movie.GetFrame(2).Sprites[0];
                // The same path is reused, so the frame template is overwritten by the triangle's
                // effect set: croll first, then moveout.
                Assert.True(movie.ExportEffects(sprite, path));
                SpriteObject target = (SpriteObject)movie.GetFrame(0).Sprites[1];
                Assert.True(movie.ImportEffects(path, target));
                // The imported effects are appended after the art sprite's rotate effect, so croll
                // is the last appear effect.
                Assert.Equal(FXType.ftCroll, target.GetAppearFX(target.AppFXCount - 1).effType);
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// An extra rectangle is put in slot 0 so the object under test is written and read back
        /// from slot 1. The asserts require the whole stream to be consumed and exactly two objects
        /// back.
        /// </summary>
        static T Reload<T>(T obj) where T : DrawObject
        {
            DrawObjectManager mng = new DrawObjectManager();
            mng.AddObject(new RectangleObject());
            mng.AddObject(obj);
            MemoryStream ms = new MemoryStream();
            mng.WriteToStream(ms);
            ms.Position = 0;
            mng = new DrawObjectManager();
            mng.LoadFromStream(ms);
            Assert.Equal(ms.Length, ms.Position);
            Assert.Equal(2, mng.ObjectCount());
            return (T)mng.GetObject(1);
        }

        [Fact]
        public void EveryObjectTypeRoundTripsInItsSlot()
        {
            TextObject text = new TextObject();
            text.Text = "ab\r\ncd";
            text.Opacity = 200;
            // Text with CRLF reads back split into Lines, and the next assert shows that setting
            // Lines leaves the original Text as written.
            Assert.Equal(new[] { "ab", "cd" }, Reload(text).Lines);
            Assert.Equal("ab\r\ncd", text.Text);

            ArtisticTextObject art = new ArtisticTextObject();
            art.Text = "word";
            art.outline.Thickness = 2;
            ArtisticTextObject art2 = Reload(art);
            Assert.Equal("word", art2.Text);
            Assert.Equal(2, art2.outline.Thickness);

            BmpArtTextObject bmpText = new BmpArtTextObject();
            bmpText.Text = "bmp";
            bmpText.PrepareBitmap();
            // Three characters give an 18 by 12 bitmap.
            Assert.Equal(new Size(3 * 6, 12), bmpText.GetBitmap().GetBitmap().Size);
            Assert.Equal("bmp", Reload(bmpText).Text);

            ShapeObject image = Shape(SimpleShape.ShapeType.Diamond, FillEffect.FillEffectType.Image, 10, 10);
            JBitmap texture = Reload(image).Fill.Texture;
            Assert.Equal(Color.Lime.ToArgb(), texture.GetBitmap().GetPixel(3, 3).ToArgb());

            // A 6x4 blue picture with a red top row, used both as video frames and as a bitmap
            // object.
            JBitmap frame = new JBitmap();
            frame.SetWidthHeight(6, 4);
            frame.Clear(Color.Blue);
            frame.FillRect(new Rectangle(0, 0, 6, 1), Color.Red);
            ShapeObject video = Shape(SimpleShape.ShapeType.Rectangle, FillEffect.FillEffectType.SolidColor, 10, 10);
            video.Fill.EffectType = FillEffect.FillEffectType.Video;
            video.Fill.Video = new VideoObject();
            video.Fill.Video.MyBm = new MyBitmaps(6, 4);
            video.Fill.Video.MyBm.AddBitmap(frame);
            video.Fill.Video.MyBm.AddBitmap(frame);
            VideoObject video2 = Reload(video).Fill.Video;
            Assert.Equal(2, video2.MyBm.FrameCount);
            // After the reload, selecting the second frame must work on the loaded frame list.
            video2.SetFrameIndex(1);

            BitmapObject bitmap = new BitmapObject(frame);
            JBitmap pixels = Reload(bitmap).GetBitmap();
            // (2,0) lies in the red top row and (2,3) in the blue below it, so rows keep their
            // order through the stream.
            Assert.Equal(Color.Red.ToArgb(), pixels.GetBitmap().GetPixel(2, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), pixels.GetBitmap().GetPixel(2, 3).ToArgb());

            RectangleObject rect = new RectangleObject();
            rect.Name = "RECT";
            Assert.Equal("RECT", Reload(rect).Name);
        }

        [Fact]
        public void EveryEffectTypeRoundTripsAndCopiesWithItsSettings()
        {
            MovieObject movie = BuildMovie().movie;
            FrameObject frame = movie.GetFrame(0);
            SpriteObject sprite = (SpriteObject)frame.Sprites[0];
            // The sprite is emptied first, so the counts below cover only these eight copies.
            sprite.ClearEffects();
            EffectOptions fx = new EffectOptions();
            FXObject[] all = { fx.movein, fx.moveout, fx.fadein, fx.scalein, fx.rotate, fx.sparklein, fx.moveto, fx.croll };
            fx.moveto.Xpos = 7; fx.moveto.Ypos = 3;
            fx.croll.CrollWidth = 50; fx.croll.Step = 3;
            fx.scalein.scaleType = ScaleTypes.stBottom;
            foreach (FXObject e in all)
            {
                FXObject copy = sprite.NewFXObject(e);
                copy.Owner = sprite;
                // Only moveout, of type ftDisMove, is a disappear effect. The other seven are
                // appear effects.
                if (e.effType == FXType.ftDisMove) sprite.AddDisappearFX(copy); else sprite.AddAppearFX(copy);
            }
            Assert.Equal(all.Length, sprite.AppFXCount + sprite.DisFXCount);

            MemoryStream ms = new MemoryStream();
            sprite.WriteToStream(ms);
            ms.Position = 0;
            SpriteObject loaded = new SpriteObject(frame);
            int idx = -1;
            // idx starts at -1 and is passed by reference as LoadFromStream requires.
            loaded.LoadFromStream(ms, ref idx);
            // Settings are checked both on the sprite read from the stream and on a copy made with
            // the copy constructor.
            foreach (SpriteObject s in new[] { loaded, new SpriteObject(sprite) })
            {
                Assert.Equal(sprite.AppFXCount, s.AppFXCount);
                for (int i = 0; i < s.AppFXCount; i++)
                {
                    FXObject e = s.GetAppearFX(i);
                    Assert.Equal(sprite.GetAppearFX(i).effType, e.effType);
                    if (e is MoveToFX) Assert.Equal(7, ((MoveToFX)e).Xpos);
                    if (e is CrollFX) Assert.Equal(3, ((CrollFX)e).Step);
                    if (e is ScaleFX) Assert.Equal(ScaleTypes.stBottom, ((ScaleFX)e).scaleType);
                }
                Assert.Equal(FXType.ftDisMove, s.GetDisappearFX(0).effType);
            }
        }

        [Fact]
        public void CreateMyBitmapsStoresTheBitmapsPixels()
        {
            JBitmap frame = new JBitmap();
            frame.SetWidthHeight(3, 2);
            frame.Clear(Color.Red);
            MemoryStream ms = new MemoryStream();
            // The writer is given the 3x2 size and the single red bitmap.
            CreateMyBitmaps writer = new CreateMyBitmaps(ms, 32, 3, 2);
            writer.AddBitmap(frame);
            writer.Done();
            BinaryReader r = new BinaryReader(new MemoryStream(ms.ToArray()));
            // The first three integers read back as the given width and height and then 1, one
            // more than the count of added bitmaps minus one.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { r.ReadInt32(), r.ReadInt32(), r.ReadInt32() });
            r.ReadInt32(); r.ReadByte();
            // One integer and one byte are skipped, then a length-prefixed zlib block is
            // decompressed.
            byte[] pixels = ZLibCompressor.Decompress(r.ReadBytes(r.ReadInt32()));
            // The four bytes at offset 20 of the block must equal red as an ARGB value.
            Assert.Equal(Color.Red.ToArgb(), BitConverter.ToInt32(pixels, 20));
        }

        [Fact]
        public void CompressedVideoFrameShowsItsPixels()
        {
            JBitmap frame = new JBitmap();
            frame.SetWidthHeight(6, 4);
            frame.Clear(Color.Blue);
            MyBitmaps frames = new MyBitmaps(6, 4);
            frames.AddBitmapCompressed(frame);
            // A frame is selected before GetBitmap, which then shows the decompressed frame.
            frames.SetFrameIndex(0);
            Assert.Equal(Color.Blue.ToArgb(), frames.GetBitmap().GetBitmap().GetPixel(2, 2).ToArgb());
        }

        [Fact]
        public void PivotTransitionTurnsTheNewPictureIn()
        {
            Transitions tr = new Transitions();
            JBitmap a = new JBitmap(), b = new JBitmap(), screen = new JBitmap();
            a.SetWidthHeight(40, 20); a.Clear(Color.Black);
            b.SetWidthHeight(40, 20); b.Clear(Color.White);
            screen.SetWidthHeight(40, 20);
            Assert.Equal("Pivot at top left", tr.GetTransitionName((int)Transitions.Pivot.TopLeft));
            // After this step, the point (14,5) near the top-left pivot already shows the white
            // new picture, while (2,18) lower down still shows the black old one.
            tr.EffectProc((int)Transitions.Pivot.TopLeft, screen, a, b, new RectangleF(0, 0, 40, 20), 1, 50);
            Assert.Equal(Color.White.ToArgb(), screen.GetBitmap().GetPixel(14, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), screen.GetBitmap().GetPixel(2, 18).ToArgb());
        }

        [Fact]
        public void OptionsRoundTripThroughTheCfgFile()
        {
            ProgramOptions options = new ProgramOptions();
            options.configurationFile = Tmp(".cfg");
            try
            {
                // Choosing fps25 must read back as a playback rate of 25.
                options.Sign.FrameRate = FrameRates.fps25;
                options.Editor.DefaultTokenFormat = TokenFormat.Wordart;
                options.Object.Opacity = 100;
                // Half alpha is used, so the check at 754 also proves the alpha channel is stored.
                options.Object.shadow.Color = Color.FromArgb(127, Color.Blue);
                options.SaveConfiguration();
                ProgramOptions loaded = new ProgramOptions();
                loaded.configurationFile = options.configurationFile;
                loaded.LoadOptions();
                Assert.Equal(25f, loaded.Sign.PlayBackFrameRate);
                Assert.Equal(TokenFormat.Wordart, loaded.Editor.DefaultTokenFormat);
                Assert.Equal(100, loaded.Object.Opacity);
                Assert.Equal(Color.FromArgb(127, Color.Blue).ToArgb(), loaded.Object.shadow.Color.ToArgb());

                // Width is spoiled and then RetreiveProperties is called with the first instance's
                // properties, which must bring the original width back.
                loaded.Sign.Width = 1;
                loaded.RetreiveProperties(options.prop);
                Assert.Equal(options.Sign.Width, loaded.Sign.Width);
            }
            finally { File.Delete(options.configurationFile); }
        }

        [Fact]
        public void AccessCodeIsAskedWhenNoneIsStored()
        {
            // Form1_Load asks for the access code when GetRegKeyValue gives null.
            MEUtils utils = new MEUtils();
            // A fresh random key under Software has no stored value, so the lookup returns null.
            Assert.Null(utils.GetRegKeyValue("Software\\med004_" + Guid.NewGuid().ToString("N") + "\\", "AccessCode"));
            Assert.True(utils.GetLogicalDriveSerialNum('/') != 0);
        }

        [Fact]
        public void LineSpacingIsReadFromRtfWithAThreeDigitValue()
        {
            // RTF \sl is given in twips, twenty to a point, so \sl360 gives 360 / 20 = 18.
            Assert.Equal(18, new MEUtils().GetLineSpacingFromRtf(@"{\rtf1\pard\sl360\slmult1 Text\par}"));
        }

        [Fact]
        public void ColourPacksToFiveBitChannelsAndUpperCaseImageNamesAreImages()
        {
            MEUtils utils = new MEUtils();
            // Orange packs to 31, 16, 0, which read back as 255, 131, 0 (0x00BBGGRR).
            Assert.Equal(0x0083FFu, utils.Color16ToUInt32(utils.Color32ToColor16(Color.FromArgb(255, 128, 0))));
            // The upper-case extension must still count as an image.
            Assert.True(utils.IsImage("LOGO.PNG"));
        }

        [Fact]
        public void BmpTextTakesTheFallbackFontWhenTheFontFolderIsMissing()
        {
            string old = ezME::GalraNo.GalraNoSettings.FontDirectory;
            // A folder that was never created. The static setting is put back in finally so other
            // tests keep their font folder.
            ezME::GalraNo.GalraNoSettings.FontDirectory = Tmp("") + "\\";
            try
            {
                BmpArtTextObject bmpText = new BmpArtTextObject();
                bmpText.BMPFontInfo = new GalraNoMessagePlayerLibrary.FontInfo { FontName = "med004 missing", FontSize = 9 };
                bmpText.Text = "bmp";
                bmpText.PrepareBitmap();
                // A missing font folder and font name still give the same 18 by 12 bitmap as at
                // 621.
                Assert.Equal(new Size(3 * 6, 12), bmpText.GetBitmap().GetBitmap().Size);
            }
            finally { ezME::GalraNo.GalraNoSettings.FontDirectory = old; }
        }

        [Fact]
        public void PictureSpriteIsNotExportedAndTheRestOfTheFrameReadsBack()
        {
            MovieObject movie = BuildMovie().movie;
            FrameObject frame = new FrameObject(movie);
            movie.AddFrame(frame);
            JBitmap pic = new JBitmap();
            pic.SetWidthHeight(4, 4);
            SpriteObject picture = Add(frame, new BitmapObject(pic), 0, 0);
            Add(frame, Shape(SimpleShape.ShapeType.Oval, FillEffect.FillEffectType.SolidColor, 10, 10), 4, 4);
            string path = Tmp(".met");
            try
            {
                // A picture sprite is refused on its own, and the frame export leaves it out, so
                // the imported copy holds only the oval.
                Assert.False(movie.ExportSprite(picture, path));
                Assert.True(movie.ExportFrame(frame, path));
                FrameObject copy = movie.ImportFrame(path);
                Assert.Equal(1, copy.SpriteCount);
                Assert.Equal(DrawObject.DrawObjectType.dtShape, ((SpriteObject)copy.Sprites[0]).DrawObj.GetDrawObjectType());
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void RotationWithANonzeroStartTurnsOnToItsEnd()
        {
            SpriteObject sprite = (SpriteObject)BuildMovie().movie.GetFrame(0).Sprites[0];
            RotateFX rot = new RotateFX(sprite);
            rot.startAngle = 90; rot.endAngle = 180;
            // From 90 to 180, the angle at 500 is the midpoint, 135, and the effect is not
            // finished. At 1001 it reports its end and sits at 180.
            Assert.False(rot.ContinueFX(500));
            Assert.Equal(135f, sprite.Angle);
            Assert.True(rot.ContinueFX(1001));
            Assert.Equal(180f, sprite.Angle);
        }

        [Fact]
        public void CrawlDoesNotReportItsEndWhileTheImageIsInTheWindow()
        {
            SpriteObject sprite = (SpriteObject)BuildMovie().movie.GetFrame(2).Sprites[0];
            // A 30-wide image moving 10 per step through a 10x10 window is still visible after
            // three steps, so none of them may report the end.
            sprite.exWidth = 30;
            CrollFX crawl = new CrollFX(sprite);
            crawl.CrollWidth = 10; crawl.CrollHeight = 10; crawl.Step = 10;
            for (int i = 0; i < 3; i++)
                Assert.False(crawl.ContinueFX(0));
        }

        [Fact]
        public void ShapeWithAShadowUpAndLeftReloadsAtItsSize()
        {
            ShapeObject shape = Shape(SimpleShape.ShapeType.Rectangle, FillEffect.FillEffectType.SolidColor, 20, 10);
            shape.shadow.Offset = new Point(-2, -1);
            // SetSize is called again after the negative shadow is set, and the shape's path
            // bounds must be the same after a reload.
            shape.SetSize(20, 10);
            Assert.Equal(shape.Shape.Path.GetBounds(), Reload(shape).Shape.Path.GetBounds());
        }

        [Fact]
        public void TextSavedInTheOlderLayoutKeepsItsText()
        {
            MemoryStream ms = new MemoryStream();
            new TextObject().WriteToStream(ms);
            byte[] saved = ms.ToArray();
            int marker = 0;
            while (BitConverter.ToUInt32(saved, marker) != 0x54585441) marker++;
            ms = new MemoryStream();
            ms.Write(saved, 0, marker);
            BinaryWriter w = new BinaryWriter(ms);
            // The fields of the older text layout follow: flags, two integers, a byte, the
            // length-prefixed font name "Arial", the length-prefixed text "OLD" and a closing
            // false.
            w.Write(false); w.Write((byte)0); w.Write(false); w.Write(0); w.Write(400); w.Write((byte)0);
            w.Write(5); w.Write(System.Text.Encoding.ASCII.GetBytes("Arial"));
            w.Write(3); w.Write(System.Text.Encoding.ASCII.GetBytes("OLD"));
            w.Write(false);
            ms.Position = 0;
            TextObject text = new TextObject();
            text.LoadFromStream(ms);
            // The reader must consume exactly the older layout and keep its text.
            Assert.Equal(ms.Length, ms.Position);
            Assert.Equal("OLD", text.Text);
        }

        [Fact]
        public void ExpandFromTopRightGrowsTheNewPictureFromThatCorner()
        {
            Transitions tr = new Transitions();
            JBitmap a = new JBitmap(), b = new JBitmap(), screen = new JBitmap();
            a.SetWidthHeight(40, 20); a.Clear(Color.Black);
            b.SetWidthHeight(40, 20); b.Clear(Color.Red);
            // The new picture is red on the left half and blue on the right half.
            b.FillRect(new Rectangle(20, 0, 20, 20), Color.Blue);
            screen.SetWidthHeight(40, 20);
            tr.EffectProc((int)Transitions.Expand.fromTopRight, screen, a, b, new RectangleF(0, 0, 40, 20), 1, 50);
            // The first growth step from the top-right corner shows the new picture at (22,5) and
            // (37,5) near the top edge, while (37,15) lower down is still black.
            Assert.Equal(Color.Red.ToArgb(), screen.GetBitmap().GetPixel(22, 5).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), screen.GetBitmap().GetPixel(37, 5).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), screen.GetBitmap().GetPixel(37, 15).ToArgb());
        }
    }
}
