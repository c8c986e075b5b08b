/*
 * Tests drive the editor's private handlers by reflection and check the movie, frames, sprites and
 * options they change. Call finds the first method whose name and argument count match and whose
 * parameter types accept the arguments; it then rethrows the invoked method's own exception, so
 * assertions see the real exception type. Get reads a field declared on the object's runtime
 * class. Editor builds a control and calls NewMovie, so every test starts from a one-frame movie.
 * Tests in the "EditorUI" collection do not run in parallel. Some tests need ffmpeg on the PATH or
 * write under /proc and /usr/bin.
 */
extern alias ezME;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ezME::ezMELibrary;
using ezME::ezMELibrary.MEDClasses;
using Xunit;

namespace GalraNo.Tests
{
    /// <summary>
    /// The media editor's screen (004 UserControlME3) driven through its own handlers, the way its
    /// menus, links and toolbars call them. The tests begin behind the start-up (access code):
    /// they build the control and start a movie as NewMovie does.
    /// </summary>
    [Collection("EditorUI")]
    public class EditorTests
    {
        static EditorTests()
        {
            // Runs once, before the first test. It points the editor's font folder at a temporary
            // folder, with a trailing backslash, so the editor reads fonts from there.
            ezME::GalraNo.GalraNoSettings.FontDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "med004_fonts")).FullName + "\\";
        }

        /// <summary>
        /// With ext "" the result serves as a unique folder name.
        /// </summary>
        static string Tmp(string ext) { return Path.Combine(Path.GetTempPath(), "ed004_" + Guid.NewGuid().ToString("N") + ext); }

        static object Call(object o, string name, params object[] args)
        {
            // A null argument matches any parameter type, and a boxed int matches an int
            // parameter. When several overloads fit, the first one reflection lists is used. If
            // none fits, First throws InvalidOperationException.
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length
                    && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            // Invoke wraps what the method throws; unwrapping it lets Assert.Throws and the test
            // output see the original exception.
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static T Get<T>(object o, string name)
        {
            // Type.GetField with NonPublic does not return private fields of base classes, so the
            // field must be declared on the object's own class. Otherwise GetField gives null and
            // the call throws.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static UserControlME3 Editor(int w = 64, int h = 32)
        {
            UserControlME3 uc = new UserControlME3();
            Call(uc, "NewMovie", w, h);
            return uc;
        }

        static MovieObject Movie(UserControlME3 uc) { return Get<MovieFile>(uc, "medFile").movie; }
        static FrameWindow Canvas(UserControlME3 uc) { return Get<FrameWindow>(uc, "frameWindow"); }
        /// <summary>
        /// Handlers get the control as sender and freshly made event args, as if the UI had raised
        /// them.
        /// </summary>
        static void Click(UserControlME3 uc, string handler) { Call(uc, handler, uc, EventArgs.Empty); }
        static void Link(UserControlME3 uc, string handler) { Call(uc, handler, uc, new LinkLabelLinkClickedEventArgs(null)); }
        static void Item(UserControlME3 uc, string handler, ToolStripItem item) { Call(uc, handler, uc, new ToolStripItemClickedEventArgs(item)); }
        /// <summary>
        /// A new menu item carrying only the caption; the handler has nothing but its text to tell
        /// which entry was chosen.
        /// </summary>
        static void Item(UserControlME3 uc, string handler, string caption) { Item(uc, handler, new ToolStripMenuItem(caption)); }

        [Fact]
        public void AccessCode_ATypedCodeGivesNoOk()
        {
            using (AccessCodeEntry entry = new AccessCodeEntry())
            {
                // The user types a code and presses OK; a second hand answers the message, then Cancel.
                string told = null;
                Timer typing = FormDriver.WhenShown<AccessCodeEntry>(f =>
                {
                    f.txtAccessCode.Text = "1234-5678";
                    Get<Button>(f, "btnOK").PerformClick();
                });
                // Ticks run on the UI thread while the modal loop of ShowDialog is running. Each
                // tick closes any other visible form after recording its caption. Once a message
                // has been seen and none is open any more, it presses Cancel, which ends
                // ShowDialog.
                Timer answer = new Timer();
                answer.Interval = 100;
                answer.Tick += delegate
                {
                    Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f != entry);
                    if (message != null)
                    {
                        told = message.Text;
                        message.Close();
                    }
                    else if (told != null)
                        Get<Button>(entry, "btnCancel").PerformClick();
                };
                answer.Start();
                // Whatever button ends the dialog, the typed code must not give OK.
                Assert.NotEqual(DialogResult.OK, entry.ShowDialog());
                answer.Stop();
                // The message that pops up has the same caption as the entry form.
                Assert.Equal(entry.Text, told);
            }
        }

        [Fact]
        public void NewMovie_HasOneFrameOfTheSignSize()
        {
            UserControlME3 uc = Editor(96, 48);
            Assert.Equal(1, Movie(uc).FrameCount);
            Assert.Equal(96, Movie(uc).GetWidth());
            Assert.Equal(48, Movie(uc).GetHeight());
            // The canvas edits the very frame object stored in the movie, not a copy.
            Assert.Same(Movie(uc).GetFrame(0), Canvas(uc).frame);
        }

        [Fact]
        public void FrameLinks_AddInsertDeleteCutCopyPaste()
        {
            UserControlME3 uc = Editor();
            // Counting: start with 1 frame, add gives 2, insert gives 3. Copy and paste give 4,
            // and cut plus delete give 2. The panel keeps one row per frame throughout.
            Link(uc, "linkLabel24_LinkClicked");            // add
            Link(uc, "linkLabel1_LinkClicked");             // insert
            Assert.Equal(3, Movie(uc).FrameCount);
            Assert.Equal(3, Get<Panel>(uc, "pnlFrames").Controls.Count);
            Link(uc, "linkCopyFrame_LinkClicked");
            Link(uc, "linkPasteFrame_LinkClicked");
            Assert.Equal(4, Movie(uc).FrameCount);
            Link(uc, "linkCutFrame_LinkClicked");
            Link(uc, "linkDeleteFrame_LinkClicked");
            Assert.Equal(2, Movie(uc).FrameCount);
            Assert.Equal(2, Get<Panel>(uc, "pnlFrames").Controls.Count);
        }

        [Fact]
        public void InsertFrame_WithNoSelection_AddsAFrame()
        {
            UserControlME3 uc = Editor();
            // A selection of -1 means no frame is selected; the frame is then appended, not
            // inserted.
            Call(uc, "InsertFrame", Movie(uc), -1);
            Assert.Equal(2, Movie(uc).FrameCount);
        }

        [Fact]
        public void TextAndShape_AreAddedToTheFrame()
        {
            UserControlME3 uc = Editor();
            // Text first, then a shape: sprites are kept in creation order, and the one added last
            // takes the focus.
            Click(uc, "toolStripButton4_Click");
            Click(uc, "regularToolStripMenuItem_Click");
            FrameObject frame = Movie(uc).GetFrame(0);
            Assert.Equal(2, frame.SpriteCount);
            Assert.Equal(DrawObject.DrawObjectType.dtText, ((SpriteObject)frame.Sprites[0]).DrawObj.GetDrawObjectType());
            Assert.Equal(DrawObject.DrawObjectType.dtShape, ((SpriteObject)frame.Sprites[1]).DrawObj.GetDrawObjectType());
            Assert.Same(frame.Sprites[1], Canvas(uc).FocusSprite);
        }

        [Fact]
        public void Sprite_CentreNudgeAndResize()
        {
            UserControlME3 uc = Editor(64, 32);
            Click(uc, "regularToolStripMenuItem_Click");
            SpriteObject s = Canvas(uc).FocusSprite;
            s.exWidth = 10; s.exHeight = 8;
            // Centring uses the extent: X is (64-10)/2 = 27 and Y is (32-8)/2 = 12.
            Item(uc, "tsiFrameObjectPosition_DropDownItemClicked", "Center on Frame");
            Assert.Equal(27, s.X);
            Assert.Equal(12, s.Y);
            // Arrow moves add directly to the position, and negative Y goes up: (27,12) becomes
            // (28,11).
            Canvas(uc).ArrowKeyMove(1, -1);
            Assert.Equal(28, s.X);
            Assert.Equal(11, s.Y);
            // Fit Width moves X to 0 and sets Width to the 64-pixel frame width.
            Item(uc, "tsiFrameObjectSize_DropDownItemClicked", "Fit Width");
            Assert.Equal(0, s.X);
            Assert.Equal(64, s.Width);
        }

        [Fact]
        public void Canvas_DragSnapsToTheGrid()
        {
            UserControlME3 uc = Editor(64, 32);
            Click(uc, "regularToolStripMenuItem_Click");
            FrameWindow fw = Canvas(uc);
            SpriteObject s = fw.FocusSprite;
            s.X = 0; s.Y = 0; s.exWidth = 8; s.exHeight = 8;
            // At zoom 2 with a 4-pixel grid, the mouse-down at screen (2,2) lands on sprite pixel
            // (1,1). Moving 10 and 14 screen pixels means 5 and 7 sign pixels. Snapping rounds
            // each to the nearest multiple of 4, giving X 4 and Y 8.
            fw.Zoom = 2; fw.GridX = 4; fw.GridY = 4; fw.SnapToGridOnMove = true;
            Call(fw, "pictureBox1_MouseDown", fw, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Call(fw, "pictureBox1_MouseMove", fw, new MouseEventArgs(MouseButtons.Left, 0, 2 + 2 * 5, 2 + 2 * 7, 0));
            Assert.Equal(4, s.X);
            Assert.Equal(8, s.Y);
        }

        [Fact]
        public void ShadowOffset_EnablesShadowForNewObjects()
        {
            UserControlME3 uc = Editor();
            Click(uc, "regularToolStripMenuItem_Click");
            // The handler's two extra arguments are the X and Y offset; setting them also turns
            // shadows on in the options for objects created later.
            Call(uc, "shadowSettings_OnOffsetChanged", uc, EventArgs.Empty, 2, 3);
            Assert.True(Get<ProgramOptions>(uc, "options").Object.shadowEnabled);
            Assert.Equal(new System.Drawing.Point(2, 3), (System.Drawing.Point)Call(uc, "GetObjectShadowOffset"));

            // The sprite's extent makes room for the shadow on either side.
            SpriteObject s = Canvas(uc).FocusSprite;
            // A zero offset sets the baseline extent. An offset of (-3,-2) must then grow the
            // extent by 3 and 2, the size of the offset, whichever side it falls on.
            Call(uc, "ShadowOffsetChange", 0, 0);
            float w = s.exWidth, h = s.exHeight;
            Call(uc, "ShadowOffsetChange", -3, -2);
            Assert.Equal(w + 3, s.exWidth);
            Assert.Equal(h + 2, s.exHeight);
        }

        [Fact]
        public void AppearEffect_ShowsOnTheTimeline()
        {
            UserControlME3 uc = Editor();
            Click(uc, "regularToolStripMenuItem_Click");
            SpriteObject s = Canvas(uc).FocusSprite;
            // This one menu entry adds three appear effects to the focused sprite, one of them a
            // rotation.
            Item(uc, "AddAppearFX_DropDownItemClicked", Get<ToolStripItem>(uc, "MoveAndScaleInAndRotate"));
            Assert.Equal(3, s.AppFXCount);
            Assert.Contains(Enumerable.Range(0, 3), i => s.GetAppearFX(i).effType == FXType.ftRotate);
            TimeLine tl = Get<TimeLine>(uc, "timeLine1");
            SpriteObject fs; FXObject fx;
            // The timeline entry at index 2 must map back to this sprite's third appear effect,
            // and the call must return 2.
            Assert.Equal(2, tl.GetEffectFromIndex(2, out fs, out fx));
            Assert.Same(s.GetAppearFX(2), fx);
        }

        [Fact]
        public void TransitionDroppedOnAFrame_IsStoredOnIt()
        {
            UserControlME3 uc = Editor();
            Link(uc, "linkLabel24_LinkClicked");
            // Row 1 belongs to the second frame; its first child is the drop target for that
            // frame's transition.
            Panel row = (Panel)Get<Panel>(uc, "pnlFrames").Controls[1];
            ((TransitionWindow)row.Controls[0]).DropTransition((int)Transitions.Dissolve.CrossFade);
            Assert.Equal((int)Transitions.Dissolve.CrossFade, Movie(uc).GetFrame(1).transition);
        }

        [Fact]
        public void NextFrame_OnTheLastFrame_KeepsIt()
        {
            UserControlME3 uc = Editor();
            Link(uc, "linkLabel24_LinkClicked");
            // With two frames and the last one selected, Next must stay on frame 1 rather than
            // wrapping around; Back then goes to frame 0.
            Call(uc, "FrameClicked", 1);
            Click(uc, "toolStripButton6_Click");
            Assert.Equal(1, Get<int>(uc, "selectedFrame"));
            Click(uc, "toolStripButton6_Click");
            Assert.Equal(1, Get<int>(uc, "selectedFrame"));
            Click(uc, "backStripButton_Click");
            Assert.Equal(0, Get<int>(uc, "selectedFrame"));
        }

        [Fact]
        public void Play_RendersAndStopEnds()
        {
            UserControlME3 uc = Editor();
            Click(uc, "regularToolStripMenuItem_Click");
            Click(uc, "playStripButton_Click");
            Assert.Equal(PlayerObject.PlayerStates.Playing, Get<Renderer>(uc, "renderer").State);
            // A single manual tick must be enough for the renderer to put an image on the canvas.
            Click(uc, "playtimer_Tick");
            Assert.NotNull(Canvas(uc).pictureBox1.Image);
            Click(uc, "stopStripButton_Click");
            Assert.NotEqual(PlayerObject.PlayerStates.Playing, Get<Renderer>(uc, "renderer").State);
        }

        [Fact]
        public void ZoomAndPixelView_ResizeTheCanvas()
        {
            UserControlME3 uc = Editor(64, 32);
            int z = Canvas(uc).Zoom;
            Click(uc, "zoomInToolStripButton_Click");
            Assert.Equal(z + 1, Canvas(uc).Zoom);
            // The canvas width is the movie width times the zoom; for example, at zoom 3 a
            // 64-pixel movie gives 192.
            Assert.Equal(64 * (z + 1), Canvas(uc).Width);
            Click(uc, "pixelatedToolStripButton_Click");
            // The button toggles the option, and the canvas must follow that option.
            Assert.Equal(Get<ProgramOptions>(uc, "options").Editor.Pixelated, Canvas(uc).Pixelated);
        }

        [Fact]
        public void Undo_RestoresTheFrames_AndNewMovieStartsWithoutUndo()
        {
            UserControlME3 uc = Editor();
            Link(uc, "linkLabel24_LinkClicked");
            Assert.Equal(2, Movie(uc).FrameCount);
            // Undo reverts the frame add; a later NewMovie must clear the undo stack completely.
            Click(uc, "undoToolStripMenuItem_Click");
            Assert.Equal(1, Movie(uc).FrameCount);
            Link(uc, "linkLabel24_LinkClicked");
            Call(uc, "NewMovie", 64, 32);
            Assert.Equal(0, uc.undoMgr.Count);
        }

        [Fact]
        public void SaveAndReopen_GivesTheSameMovie()
        {
            UserControlME3 uc = Editor(80, 40);
            Click(uc, "regularToolStripMenuItem_Click");
            Link(uc, "linkLabel24_LinkClicked");
            string file = Tmp(".me3");
            Assert.True((bool)Call(uc, "SaveMovieFile", file));
            // The file is reopened in a second editor, so nothing can come from the first editor's
            // memory.
            UserControlME3 other = Editor();
            Assert.True((bool)Call(other, "OpenMovieFile", file));
            Assert.Equal(2, Movie(other).FrameCount);
            Assert.Equal(80, Movie(other).GetWidth());
            Assert.Equal(1, Movie(other).GetFrame(0).SpriteCount);
            File.Delete(file);
        }

        [Fact]
        public void OpenFileThatIsNoMovie_IsRefused()
        {
            UserControlME3 uc = Editor();
            string file = Tmp(".me3");
            File.WriteAllText(file, "this is not a movie at all");
            // A file that is not a movie yields false rather than an exception.
            Assert.False((bool)Call(uc, "OpenMovieFile", file));
            File.Delete(file);
        }
    
        [Fact]
        public void Text_TwoFontsColoursAndAlignments()
        {
            UserControlME3 uc = Editor(96, 32);
            Click(uc, "toolStripButton4_Click");
            RtfEditor te = Get<RtfEditor>(uc, "textEditor");
            // A new text object starts with the text "NEW TEXT".
            Assert.Equal("NEW TEXT", te.textBox.Text);
            te.textBox.Text = "AB\nCD";
            te.textBox.Select(0, 1);
            // Both font families must be installed; otherwise System.Drawing may fall back to the
            // same default family for both, and the name comparison below would fail.
            te.textBox.SelectionFont = new System.Drawing.Font("DejaVu Sans", 8);
            te.textBox.SelectionColor = System.Drawing.Color.Red;
            te.textBox.Select(1, 1);
            te.textBox.SelectionFont = new System.Drawing.Font("DejaVu Serif", 10);
            te.textBox.SelectionColor = System.Drawing.Color.Lime;
            Call(uc, "textEditor_OnRtfTextChanged", te, EventArgs.Empty);
            Call(uc, "textEditor_OnLineAlignmentChanged", te, EventArgs.Empty, 1, HorizontalAlignment.Right);
            TextObject t = (TextObject)Canvas(uc).FocusSprite.DrawObj;
            Assert.Equal(2, t.LineCount);
            Assert.NotEqual(t.GetCharFont(0, 0).font.Name, t.GetCharFont(0, 1).font.Name);
            Assert.Equal(System.Drawing.Color.Lime.ToArgb(), t.GetStyleArray()[t.GetLine(0).GetCodes()[1].StyleCode].fill.Color1.ToArgb());
            Assert.Equal(TextAlignment.taRight, t.GetLine(1).lineAlignment);
        }
    
        [Fact]
        public void DateToken_ShowsTodaysDate()
        {
            UserControlME3 uc = Editor(160, 32);
            Item(uc, "tssbDates_DropDownItemClicked", Get<ToolStripItem>(uc, "longDateRegionalToolStripMenuItem"));
            DrawObject obj = Canvas(uc).FocusSprite.DrawObj;
            // The date button may create either a plain or an artistic text object, so the text is
            // read in whichever way the object's type allows.
            string text = obj is TextObject ? ((TextObject)obj).Text : string.Join("", ((ArtisticTextObject)obj).Lines);
            Assert.Equal("{d1}", text.Trim());
            bool rerender;
            // The {d1} token expands to the current long date, format "D".
            Assert.Equal(String.Format("{0:D}", DateTime.Now), new MEUtils().PutTokens(text.Trim(), 25, out rerender));
        }

        [Fact]
        public void WordArt_TakesAGradientFill()
        {
            UserControlME3 uc = Editor(96, 32);
            Click(uc, "toolStripArtisticText_Click");
            ArtisticTextObject art = (ArtisticTextObject)Canvas(uc).FocusSprite.DrawObj;
            FillEffect fill = new FillEffect();
            fill.EffectType = FillEffect.FillEffectType.Gradient;
            fill.EffectColorsType = FillEffect.GradientFillType.TwoColors;
            fill.Color1 = System.Drawing.Color.Red;
            fill.Color2 = System.Drawing.Color.Blue;
            Call(uc, "SetObjectFillEffect", fill);
            Assert.Equal(FillEffect.FillEffectType.Gradient, art.Fill.EffectType);
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), art.Fill.Color2.ToArgb());
            System.Drawing.Bitmap bm = art.GetBitmap().GetBitmap();
            // The test looks for a pixel with both red and blue above 60, which only a blend
            // between the two gradient colours gives.
            var pixels = Enumerable.Range(0, bm.Width).SelectMany(x => Enumerable.Range(0, bm.Height).Select(y => bm.GetPixel(x, y))).Where(c => c.A > 0).ToList();
            // Both colours reach the text (a solid fill would leave no blue).
            Assert.Contains(pixels, c => c.R > 60 && c.B > 60);
        }

        [Fact]
        public void BmpText_InAFontFromTheFontFolder()
        {
            string old = ezME::GalraNo.GalraNoSettings.FontDirectory;
            string folder = Directory.CreateDirectory(Tmp("")).FullName;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Font", "Green_font_black_drop_shadow_12pt.ofn"), Path.Combine(folder, "green12.ofn"));
            try
            {
                // The font folder is swapped for one holding a single copied .ofn file, and the
                // finally block puts the old value back.
                ezME::GalraNo.GalraNoSettings.FontDirectory = folder + "\\";
                UserControlME3 uc = Editor(96, 32);
                Click(uc, "toolStripButtonBMPFont_Click");
                BmpArtTextObject txt = (BmpArtTextObject)Canvas(uc).FocusSprite.DrawObj;
                Assert.NotNull(txt.BMPFontInfo);
                // Typing into the editor's text box must update the object at once, and the sprite
                // must take the object's new width.
                Get<UserControlBMPTextEdit>(uc, "bmpTextEditor").textBoxText.Text = "HELLO";
                Assert.Equal("HELLO", txt.Text);
                Assert.Equal(txt.Width, Canvas(uc).FocusSprite.Width);
            }
            finally
            {
                ezME::GalraNo.GalraNoSettings.FontDirectory = old;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Templates_SpriteFrameAndEffects_AreImportedFromTheView()
        {
            UserControlME3 uc = Editor(64, 32);
            Click(uc, "regularToolStripMenuItem_Click");
            Item(uc, "AddAppearFX_DropDownItemClicked", Get<ToolStripItem>(uc, "FadeIn"));
            string dir = Directory.CreateDirectory(Tmp("")).FullName;
            // One template of each kind: a sprite, a frame and a sprite's effects, each export
            // reporting success.
            Assert.True((bool)Call(uc, "ExportFocusSprite", Path.Combine(dir, "a_sprite.met")));
            Assert.True((bool)Call(uc, "ExportSelectedFrame", Path.Combine(dir, "b_frame.met")));
            Assert.True((bool)Call(uc, "ExportSelectedSpriteEffects", Path.Combine(dir, "c_effects.met")));
            TemplatesView view = Get<TemplatesView>(uc, "templatesView");
            view.InitializeView(dir);
            Assert.Equal(3, view.pnlThumbnails.Controls.Count);
            // The template is looked up by file name rather than by position, since thumbnail
            // order is not asserted.
            int index = view.pnlThumbnails.Controls.Cast<FrameWindowPanel>().ToList().FindIndex(f => f.FileName.EndsWith("b_frame.met"));
            Call(uc, "templatesView_OnFileNameClicked", view, EventArgs.Empty, index);
            // Clicking a frame template appends a frame carrying its one sprite, so the movie goes
            // from 1 frame to 2.
            Assert.Equal(2, Movie(uc).FrameCount);
            Assert.Equal(1, Movie(uc).GetFrame(1).SpriteCount);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Templates_WordArtObject_IsShownAndUsedAsAnObject()
        {
            UserControlME3 uc = Editor(64, 32);
            Click(uc, "toolStripArtisticText_Click");
            string dir = Directory.CreateDirectory(Tmp("")).FullName;
            Assert.True((bool)Call(uc, "ExportFocusSprite", Path.Combine(dir, "wordart.met")));
            TemplatesView view = Get<TemplatesView>(uc, "templatesView");
            view.InitializeView(dir);
            FrameWindowPanel fw = (FrameWindowPanel)view.pnlThumbnails.Controls[0];
            Assert.IsType<ArtisticTextObject>(((SpriteObject)fw.frame.Sprites[0]).DrawObj);
            Call(uc, "templatesView_OnFileNameClicked", view, EventArgs.Empty, 0);
            // An object template is added to the current frame as a new sprite, going from 1
            // sprite to 2.
            Assert.Equal(2, Movie(uc).GetFrame(0).SpriteCount);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Options_GridAndFrameRate_SurviveARestart()
        {
            ProgramOptions options = new ProgramOptions();
            options.configurationFile = Tmp(".cfg");
            FormOptions form = new FormOptions();
            form.Options = options;
            DotBits.Configuration.CustomClass prop = (DotBits.Configuration.CustomClass)Get<PropertyGrid>(form, "propertyGrid1").SelectedObject;
            System.ComponentModel.PropertyDescriptorCollection props = prop.GetProperties();
            // Properties are reached through the grid's descriptors by their display names, the
            // same route the options dialog uses.
            props["Grid X"].SetValue(prop, 8);
            props["FrameRate"].SetValue(prop, FrameRates.fps25);
            // The edited options are assigned back before saving; after a reload, fps25 must come
            // back as 25 frames per second.
            options.Assign(form.Options);
            options.SaveConfiguration();
            ProgramOptions restarted = new ProgramOptions();
            restarted.configurationFile = options.configurationFile;
            restarted.LoadOptions();
            Assert.Equal(8, restarted.Editor.GridX);
            Assert.Equal(25f, restarted.Sign.PlayBackFrameRate);
            File.Delete(options.configurationFile);
        }

        [Fact]
        public void OptionsOk_KeepsTheColours_AndNewWordArtAndTextTakeThem()
        {
            UserControlME3 uc = Editor(96, 32);
            ProgramOptions options = Get<ProgramOptions>(uc, "options");
            // The colour is set before Assign, so Assign must keep it. New word art and new text
            // must then take it as their fill.
            options.Object.fill.Color1 = System.Drawing.Color.Yellow;
            Click(uc, "toolStripButton4_Click");
            // Options ▸ OK as signPropertyToolStripMenuItem_Click takes it (its dialog's owner
            // would start the editor's access prompt here).
            FormOptions form = new FormOptions();
            form.Options = options;
            options.Assign(form.Options);
            Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), options.Object.fill.Color1.ToArgb());
            Click(uc, "toolStripArtisticText_Click");
            Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), ((ArtisticTextObject)Canvas(uc).FocusSprite.DrawObj).Fill.Color1.ToArgb());
            Click(uc, "toolStripButton4_Click");
            Assert.Equal(System.Drawing.Color.Yellow.ToArgb(), ((TextObject)Canvas(uc).FocusSprite.DrawObj).Fill.Color1.ToArgb());
        }

        static string[] FrameHashes(string file)
        {
            // framemd5 prints one line per decoded frame, with the hash as the last
            // comma-separated field; lines starting with '#' are headers and are dropped.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("ffmpeg", "-v error -i \"" + file + "\" -f framemd5 -");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Split('\n').Where(l => l.Length > 0 && l[0] != '#').Select(l => l.Split(',').Last().Trim()).ToArray();
            }
        }

        [Fact]
        public void ExportMovie_ToAvi_PlaysEffectsAndTransitions()
        {
            UserControlME3 uc = Editor(32, 16);
            Click(uc, "regularToolStripMenuItem_Click");
            Item(uc, "AddAppearFX_DropDownItemClicked", Get<ToolStripItem>(uc, "MoveIn"));
            Link(uc, "linkLabel24_LinkClicked");
            ((TransitionWindow)((Panel)Get<Panel>(uc, "pnlFrames").Controls[1]).Controls[0]).DropTransition((int)Transitions.Reveal.fromLeft);
            // The first 17 hashes belong to the first frame and the next 12 to the second, which
            // begins with 6 frames of wipe; 29 in all.
            Movie(uc).GetFrame(0).Duration = 1.5f;
            Movie(uc).GetFrame(1).Duration = 0.5f;
            ExportVideoForm form = new ExportVideoForm(ExportVideoForm.VideoOutput.AVI);
            form.medFile = Get<MovieFile>(uc, "medFile");
            form.FileName = Tmp(".avi");
            form.Export();
            // As Play steps it at 10 fps: a tick to start each frame and its transition, 0.5 s of
            // wipe, then the frame for its length.
            string[] frames = FrameHashes(form.FileName);
            Assert.True(frames.Take(17).Distinct().Count() > 3, "the object moves in");
            Assert.True(frames.Skip(17).Take(6).Distinct().Count() > 3, "the second frame wipes in");
            Assert.Equal(17 + 12, frames.Length);
            File.Delete(form.FileName);
        }

        [Fact]
        public void ExportMovie_OverTheSizeLimitOrToAFolderThatCannotBeWritten_Fails()
        {
            UserControlME3 uc = Editor(320, 160);
            ExportVideoForm form = new ExportVideoForm();
            form.medFile = Get<MovieFile>(uc, "medFile");
            form.FileName = Tmp(".avi");
            // A size limit of 1 must make Export throw exactly Exception, since Assert.Throws does
            // not accept subtypes, and leave no file behind.
            form.MovieSizeLimit = 1;
            Assert.Throws<Exception>(() => form.Export());
            Assert.False(File.Exists(form.FileName));
            form.MovieSizeLimit = 0;
            // With the limit set back to 0, the file is placed under /proc, where it cannot be
            // created, so any exception is accepted.
            form.FileName = "/proc/ed004_" + Guid.NewGuid().ToString("N") + ".avi";
            Assert.ThrowsAny<Exception>(() => form.Export());
        }

        [Fact]
        public void ImportPicture_WithACrop()
        {
            string file = Tmp(".png");
            using (System.Drawing.Bitmap bm = new System.Drawing.Bitmap(40, 20)) bm.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            ImportVideo form = new ImportVideo();
            form.FileName = file;
            form.Size = new System.Drawing.Size(form.Width, form.Height);
            Call(form, "ImportVideo_Load", form, EventArgs.Empty);
            PictureBox pb = Get<PictureBox>(form, "pictureBox1");
            // The picture box scales the 40x20 image uniformly by s and centres it. Screen points
            // therefore map back to image pixels (5,2) and (25,12), and the +1 lands inside each
            // scaled pixel. The crop is 20x10.
            float s = Math.Min(pb.Width / 40f, pb.Height / 20f);
            int ox = (int)((pb.Width - 40 * s) / 2), oy = (int)((pb.Height - 20 * s) / 2);
            Call(form, "pictureBox1_MouseDown", pb, new MouseEventArgs(MouseButtons.Left, 1, ox + (int)(5 * s) + 1, oy + (int)(2 * s) + 1, 0));
            Call(form, "pictureBox1_MouseMove", pb, new MouseEventArgs(MouseButtons.Left, 0, ox + (int)(25 * s) + 1, oy + (int)(12 * s) + 1, 0));
            // No image is given until the dialog result is OK.
            Assert.Null(form.GetImage());
            form.DialogResult = DialogResult.OK;
            System.Drawing.Image img = form.GetImage();
            Assert.Equal(20, img.Width);
            Assert.Equal(10, img.Height);
            File.Delete(file);
        }
    
        [Fact]
        public void ExportInGalraNo_LandsInTheVideoLibrary()
        {
            // Puts ffmpeg.exe where the application looks for it, beside its executable, as a
            // symbolic link to the system's ffmpeg.
            string link = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ffmpeg", "bin", "ffmpeg.exe");
            if (!File.Exists(link))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(link));
                System.Diagnostics.Process.Start("ln", "-sf /usr/bin/ffmpeg " + link).WaitForExit();
            }
            // The editor is taken from the main form, so the export event reaches the main form's
            // handler.
            GalraNo.MainForm main = new GalraNo.MainForm();
            UserControlME3 uc = Get<UserControlME3>(main, "userControlME3");
            Call(uc, "NewMovie", 32, 16);
            ExportVideoForm form = new ExportVideoForm();
            form.medFile = Get<MovieFile>(uc, "medFile");
            // As ExportVideo names it: the media folder with a backslash, then the movie's name.
            string dir = Directory.CreateDirectory(Tmp("")).FullName;
            form.FileName = dir + "\\" + Path.GetFileName(Tmp(".avi"));
            form.Export();
            uc.FireExportToMovieLibraryEvent(form.FileName);
            GalraNo.Video.DBVideoContentManager mgr = new GalraNo.Video.DBVideoContentManager();
            // Substring removes the folder and the one backslash after it, leaving the file name
            // under which the video library must list the video.
            GalraNo.Video.VideoContent vc = mgr.FindVideoByName(form.FileName.Substring(dir.Length + 1));
            try
            {
                Assert.NotNull(vc);
                // The library must record a duration of 5 for this one-frame movie.
                Assert.Equal(5, vc.Duration);
            }
            finally
            {
                // The database record is removed whether or not the assertions pass.
                if (vc != null) mgr.deleteVideoContentByID(vc.ID);
                Directory.Delete(dir, true);
            }
        }
    }
}
