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
            ezME::GalraNo.GalraNoSettings.FontDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "med004_fonts")).FullName + "\\";
        }

        static string Tmp(string ext) { return Path.Combine(Path.GetTempPath(), "ed004_" + Guid.NewGuid().ToString("N") + ext); }

        static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length
                    && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static T Get<T>(object o, string name)
        {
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
        static void Click(UserControlME3 uc, string handler) { Call(uc, handler, uc, EventArgs.Empty); }
        static void Link(UserControlME3 uc, string handler) { Call(uc, handler, uc, new LinkLabelLinkClickedEventArgs(null)); }
        static void Item(UserControlME3 uc, string handler, ToolStripItem item) { Call(uc, handler, uc, new ToolStripItemClickedEventArgs(item)); }
        static void Item(UserControlME3 uc, string handler, string caption) { Item(uc, handler, new ToolStripMenuItem(caption)); }

        [Fact]
        public void NewMovie_HasOneFrameOfTheSignSize()
        {
            UserControlME3 uc = Editor(96, 48);
            Assert.Equal(1, Movie(uc).FrameCount);
            Assert.Equal(96, Movie(uc).GetWidth());
            Assert.Equal(48, Movie(uc).GetHeight());
            Assert.Same(Movie(uc).GetFrame(0), Canvas(uc).frame);
        }

        [Fact]
        public void FrameLinks_AddInsertDeleteCutCopyPaste()
        {
            UserControlME3 uc = Editor();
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
            Call(uc, "InsertFrame", Movie(uc), -1);
            Assert.Equal(2, Movie(uc).FrameCount);
        }

        [Fact]
        public void TextAndShape_AreAddedToTheFrame()
        {
            UserControlME3 uc = Editor();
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
            Item(uc, "tsiFrameObjectPosition_DropDownItemClicked", "Center on Frame");
            Assert.Equal(27, s.X);
            Assert.Equal(12, s.Y);
            Canvas(uc).ArrowKeyMove(1, -1);
            Assert.Equal(28, s.X);
            Assert.Equal(11, s.Y);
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
            Call(uc, "shadowSettings_OnOffsetChanged", uc, EventArgs.Empty, 2, 3);
            Assert.True(Get<ProgramOptions>(uc, "options").Object.shadowEnabled);
        }

        [Fact]
        public void AppearEffect_ShowsOnTheTimeline()
        {
            UserControlME3 uc = Editor();
            Click(uc, "regularToolStripMenuItem_Click");
            SpriteObject s = Canvas(uc).FocusSprite;
            Item(uc, "AddAppearFX_DropDownItemClicked", Get<ToolStripItem>(uc, "MoveAndScaleInAndRotate"));
            Assert.Equal(3, s.AppFXCount);
            Assert.Contains(Enumerable.Range(0, 3), i => s.GetAppearFX(i).effType == FXType.ftRotate);
            TimeLine tl = Get<TimeLine>(uc, "timeLine1");
            SpriteObject fs; FXObject fx;
            Assert.Equal(2, tl.GetEffectFromIndex(2, out fs, out fx));
            Assert.Same(s.GetAppearFX(2), fx);
        }

        [Fact]
        public void TransitionDroppedOnAFrame_IsStoredOnIt()
        {
            UserControlME3 uc = Editor();
            Link(uc, "linkLabel24_LinkClicked");
            Panel row = (Panel)Get<Panel>(uc, "pnlFrames").Controls[1];
            ((TransitionWindow)row.Controls[0]).DropTransition((int)Transitions.Dissolve.CrossFade);
            Assert.Equal((int)Transitions.Dissolve.CrossFade, Movie(uc).GetFrame(1).transition);
        }

        [Fact]
        public void NextFrame_OnTheLastFrame_KeepsIt()
        {
            UserControlME3 uc = Editor();
            Link(uc, "linkLabel24_LinkClicked");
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
            Assert.Equal(64 * (z + 1), Canvas(uc).Width);
            Click(uc, "pixelatedToolStripButton_Click");
            Assert.Equal(Get<ProgramOptions>(uc, "options").Editor.Pixelated, Canvas(uc).Pixelated);
        }

        [Fact]
        public void Undo_RestoresTheFrames_AndNewMovieStartsWithoutUndo()
        {
            UserControlME3 uc = Editor();
            Link(uc, "linkLabel24_LinkClicked");
            Assert.Equal(2, Movie(uc).FrameCount);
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
            Assert.False((bool)Call(uc, "OpenMovieFile", file));
            File.Delete(file);
        }
    
        [Fact]
        public void Text_TwoFontsColoursAndAlignments()
        {
            UserControlME3 uc = Editor(96, 32);
            Click(uc, "toolStripButton4_Click");
            RtfEditor te = Get<RtfEditor>(uc, "textEditor");
            Assert.Equal("NEW TEXT", te.textBox.Text);
            te.textBox.Text = "AB\nCD";
            te.textBox.Select(0, 1);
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
    }
}
