namespace ezMELibrary
{
    partial class UserControlME3
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMovieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spriteRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signPropertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultSignSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addBMPFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.zoomInToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.pixelatedToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.playStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopStripButton = new System.Windows.Forms.ToolStripButton();
            this.rewindStripButton = new System.Windows.Forms.ToolStripButton();
            this.backStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.playToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripMode = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripArtisticText = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBMPFont = new System.Windows.Forms.ToolStripButton();
            this.tssbDates = new System.Windows.Forms.ToolStripSplitButton();
            this.shortDateRegionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.longDateRegionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yearAndMonthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monthNameabrevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.monthToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dayNamefullToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat13ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFormat14ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tssbTime = new System.Windows.Forms.ToolStripSplitButton();
            this.timeFormat0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timeFormat7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tssbTemp = new System.Windows.Forms.ToolStripSplitButton();
            this.tempFormat0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempFormat1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempFormat2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempFormat3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripFill = new System.Windows.Forms.ToolStripSplitButton();
            this.fillColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillEffectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noFillToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transparentToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.opacityToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillOpacity10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripOutlineSettings = new System.Windows.Forms.ToolStripSplitButton();
            this.lineColorStripTextBox = new System.Windows.Forms.ToolStripMenuItem();
            this.thicknessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thickness9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thicknessMoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noOutlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opacityToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lineOpacity10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
            this.offsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noShadowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opacityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shadowOpacity10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fontToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.regularToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ellipseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.basicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape12ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape13ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape14ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shape15ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripAddVideo = new System.Windows.Forms.ToolStripButton();
            this.tsiArrange = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsiBringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSendToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiBringForward = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSendBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.position0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position9ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.position10ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectSize = new System.Windows.Forms.ToolStripMenuItem();
            this.size0ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.size1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.size2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.size3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlPalette = new System.Windows.Forms.Panel();
            this.toolStripPalette = new System.Windows.Forms.ToolStrip();
            this.paletteButton0 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton1 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton2 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton3 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton4 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton5 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton6 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton7 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton8 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton9 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton10 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton11 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton12 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton13 = new System.Windows.Forms.ToolStripButton();
            this.paletteButton14 = new System.Windows.Forms.ToolStripButton();
            this.cbPalettes = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.pnlRecent = new System.Windows.Forms.Panel();
            this.pnlStart = new System.Windows.Forms.Panel();
            this.pbNewMovie = new System.Windows.Forms.PictureBox();
            this.linkNewMovie = new System.Windows.Forms.LinkLabel();
            this.pbOpenMovie = new System.Windows.Forms.PictureBox();
            this.linkOpenMovie = new System.Windows.Forms.LinkLabel();
            this.pbSaveMovie = new System.Windows.Forms.PictureBox();
            this.linkSaveMovie = new System.Windows.Forms.LinkLabel();
            this.linkExportMovie = new System.Windows.Forms.LinkLabel();
            this.linkDeleteMovie = new System.Windows.Forms.LinkLabel();
            this.linkImportTemplate = new System.Windows.Forms.LinkLabel();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.pnlFrameEdit = new System.Windows.Forms.Panel();
            this.frameWindowShadow = new System.Windows.Forms.Panel();
            this.frameWindow = new ezMELibrary.FrameWindow();
            this.xpPanelFrames = new System.Windows.Forms.Panel();
            this.splitContainer13 = new System.Windows.Forms.SplitContainer();
            this.tabFrameProps = new System.Windows.Forms.TabControl();
            this.tabTimeline = new System.Windows.Forms.TabPage();
            this.timeLine1 = new ezMELibrary.TimeLine();
            this.tabDefault = new System.Windows.Forms.TabPage();
            this.linkAddEditFrame = new System.Windows.Forms.LinkLabel();
            this.linkInsertEditFrame = new System.Windows.Forms.LinkLabel();
            this.linkDeleteEditFrame = new System.Windows.Forms.LinkLabel();
            this.linkExportEditFrame = new System.Windows.Forms.LinkLabel();
            this.linkDeleteSprite = new System.Windows.Forms.LinkLabel();
            this.linkLabel26 = new System.Windows.Forms.LinkLabel();
            this.linkLabel27 = new System.Windows.Forms.LinkLabel();
            this.linkPasteSprite = new System.Windows.Forms.LinkLabel();
            this.linkExportFocusSprite = new System.Windows.Forms.LinkLabel();
            this.linkExporEffects = new System.Windows.Forms.LinkLabel();
            this.transitionWindowDefault = new ezMELibrary.TransitionWindow();
            this.tabTextEdit = new System.Windows.Forms.TabPage();
            this.tabBmpTextEdit = new System.Windows.Forms.TabPage();
            this.tabTemplates = new System.Windows.Forms.TabPage();
            this.pnlFrames = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTransitions = new System.Windows.Forms.FlowLayoutPanel();
            this.listBoxTransitions = new System.Windows.Forms.ListBox();
            this.pnlFrameLinks = new System.Windows.Forms.Panel();
            this.linkLabel24 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkDeleteFrame = new System.Windows.Forms.LinkLabel();
            this.linkCutFrame = new System.Windows.Forms.LinkLabel();
            this.linkCopyFrame = new System.Windows.Forms.LinkLabel();
            this.linkPasteFrame = new System.Windows.Forms.LinkLabel();
            this.linkLabelAddImgFrame = new System.Windows.Forms.LinkLabel();
            this.linkExportFrames = new System.Windows.Forms.LinkLabel();
            this.linkSaveMovie2 = new System.Windows.Forms.LinkLabel();
            this.contextMenuEffects = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.RemoveFX = new System.Windows.Forms.ToolStripMenuItem();
            this.AddAppearFX = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveIn = new System.Windows.Forms.ToolStripMenuItem();
            this.ScaleIn = new System.Windows.Forms.ToolStripMenuItem();
            this.FadeIn = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveInAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.ScaleInAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.FadeInAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveAndFadeIn = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveAndScaleInAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.AddDisappearFX = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveOut = new System.Windows.Forms.ToolStripMenuItem();
            this.ScaleOut = new System.Windows.Forms.ToolStripMenuItem();
            this.FadeOut = new System.Windows.Forms.ToolStripMenuItem();
            this.ScaleOutAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.FadeOutAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveAndFadeOut = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveAndScaleOutAndRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.AddOtherFX = new System.Windows.Forms.ToolStripMenuItem();
            this.MoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.Rotate = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFrame = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsiFrameObjectRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectCut = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameSaveZoomed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiFrameObjectFillEffect = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.playtimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStripMode.SuspendLayout();
            this.pnlPalette.SuspendLayout();
            this.toolStripPalette.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.pnlRecent.SuspendLayout();
            this.pnlStart.SuspendLayout();
            this.pnlFrameEdit.SuspendLayout();
            this.frameWindowShadow.SuspendLayout();
            this.xpPanelFrames.SuspendLayout();
            this.tabFrameProps.SuspendLayout();
            this.tabTimeline.SuspendLayout();
            this.tabDefault.SuspendLayout();
            this.tabTextEdit.SuspendLayout();
            this.tabBmpTextEdit.SuspendLayout();
            this.tabTemplates.SuspendLayout();
            this.pnlFrames.SuspendLayout();
            this.pnlTransitions.SuspendLayout();
            this.pnlFrameLinks.SuspendLayout();
            this.contextMenuEffects.SuspendLayout();
            this.contextMenuFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.openToolStripMenuItem1,
            this.saveToolStripMenuItem1,
            this.saveAsToolStripMenuItem1,
            this.exportMovieToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // tsmiNew
            // 
            this.tsmiNew.Name = "tsmiNew";
            this.tsmiNew.Text = "&New";
            this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
            // 
            // openToolStripMenuItem1
            // 
            this.openToolStripMenuItem1.Name = "openToolStripMenuItem1";
            this.openToolStripMenuItem1.Text = "&Open...";
            this.openToolStripMenuItem1.Click += new System.EventHandler(this.openToolStripMenuItem1_Click);
            // 
            // saveToolStripMenuItem1
            // 
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Text = "&Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveToolStripMenuItem1_Click);
            // 
            // saveAsToolStripMenuItem1
            // 
            this.saveAsToolStripMenuItem1.Name = "saveAsToolStripMenuItem1";
            this.saveAsToolStripMenuItem1.Text = "Save &As...";
            this.saveAsToolStripMenuItem1.Click += new System.EventHandler(this.saveAsToolStripMenuItem1_Click);
            // 
            // exportMovieToolStripMenuItem
            // 
            this.exportMovieToolStripMenuItem.Name = "exportMovieToolStripMenuItem";
            this.exportMovieToolStripMenuItem.Text = "&Export Movie...";
            this.exportMovieToolStripMenuItem.Click += new System.EventHandler(this.exportMovieToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.spriteUpToolStripMenuItem,
            this.spriteDownToolStripMenuItem,
            this.spriteLeftToolStripMenuItem,
            this.spriteRightToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Text = "&Undo";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Enabled = false;
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Text = "&Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // spriteUpToolStripMenuItem
            // 
            this.spriteUpToolStripMenuItem.Name = "spriteUpToolStripMenuItem";
            this.spriteUpToolStripMenuItem.Text = "Move Object Up";
            this.spriteUpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
            this.spriteUpToolStripMenuItem.Click += new System.EventHandler(this.spriteUpToolStripMenuItem_Click);
            // 
            // spriteDownToolStripMenuItem
            // 
            this.spriteDownToolStripMenuItem.Name = "spriteDownToolStripMenuItem";
            this.spriteDownToolStripMenuItem.Text = "Move Object Down";
            this.spriteDownToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
            this.spriteDownToolStripMenuItem.Click += new System.EventHandler(this.spriteDownToolStripMenuItem_Click);
            // 
            // spriteLeftToolStripMenuItem
            // 
            this.spriteLeftToolStripMenuItem.Name = "spriteLeftToolStripMenuItem";
            this.spriteLeftToolStripMenuItem.Text = "Move Object Left";
            this.spriteLeftToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left)));
            this.spriteLeftToolStripMenuItem.Click += new System.EventHandler(this.spriteLeftToolStripMenuItem_Click);
            // 
            // spriteRightToolStripMenuItem
            // 
            this.spriteRightToolStripMenuItem.Name = "spriteRightToolStripMenuItem";
            this.spriteRightToolStripMenuItem.Text = "Move Object Right";
            this.spriteRightToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right)));
            this.spriteRightToolStripMenuItem.Click += new System.EventHandler(this.spriteRightToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.signPropertyToolStripMenuItem,
            this.defaultSignSizeToolStripMenuItem,
            this.addBMPFontToolStripMenuItem,
            this.optionsToolStripMenuItem1});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // signPropertyToolStripMenuItem
            // 
            this.signPropertyToolStripMenuItem.Name = "signPropertyToolStripMenuItem";
            this.signPropertyToolStripMenuItem.Text = "&Options...";
            this.signPropertyToolStripMenuItem.Click += new System.EventHandler(this.signPropertyToolStripMenuItem_Click);
            // 
            // defaultSignSizeToolStripMenuItem
            // 
            this.defaultSignSizeToolStripMenuItem.Name = "defaultSignSizeToolStripMenuItem";
            this.defaultSignSizeToolStripMenuItem.Text = "Default Sign Size...";
            this.defaultSignSizeToolStripMenuItem.Click += new System.EventHandler(this.defaultSignSizeToolStripMenuItem_Click);
            // 
            // addBMPFontToolStripMenuItem
            // 
            this.addBMPFontToolStripMenuItem.Name = "addBMPFontToolStripMenuItem";
            this.addBMPFontToolStripMenuItem.Text = "Add BMP Font...";
            this.addBMPFontToolStripMenuItem.Click += new System.EventHandler(this.addBMPFontToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem1
            // 
            this.optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            this.optionsToolStripMenuItem1.Text = "Preferences";
            this.optionsToolStripMenuItem1.Click += new System.EventHandler(this.optionsToolStripMenuItem1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripButton,
            this.zoomOutToolStripButton,
            this.pixelatedToolStripButton,
            this.toolStripSeparator1,
            this.playStripButton,
            this.stopStripButton,
            this.rewindStripButton,
            this.backStripButton,
            this.toolStripButton6,
            this.toolStripSeparator2,
            this.playToolStripButton});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // zoomInToolStripButton
            // 
            this.zoomInToolStripButton.Name = "zoomInToolStripButton";
            this.zoomInToolStripButton.Text = "Zoom In";
            this.zoomInToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomInToolStripButton.Click += new System.EventHandler(this.zoomInToolStripButton_Click);
            // 
            // zoomOutToolStripButton
            // 
            this.zoomOutToolStripButton.Name = "zoomOutToolStripButton";
            this.zoomOutToolStripButton.Text = "Zoom Out";
            this.zoomOutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomOutToolStripButton.Click += new System.EventHandler(this.zoomOutToolStripButton_Click);
            // 
            // pixelatedToolStripButton
            // 
            this.pixelatedToolStripButton.Name = "pixelatedToolStripButton";
            this.pixelatedToolStripButton.Text = "Pixels";
            this.pixelatedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.pixelatedToolStripButton.Click += new System.EventHandler(this.pixelatedToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Text = "";
            // 
            // playStripButton
            // 
            this.playStripButton.Name = "playStripButton";
            this.playStripButton.Text = "Play";
            this.playStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.playStripButton.Image = global::ezMELibrary.Properties.Resources.playH;
            this.playStripButton.Click += new System.EventHandler(this.playStripButton_Click);
            // 
            // stopStripButton
            // 
            this.stopStripButton.Name = "stopStripButton";
            this.stopStripButton.Text = "Stop";
            this.stopStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stopStripButton.Click += new System.EventHandler(this.stopStripButton_Click);
            // 
            // rewindStripButton
            // 
            this.rewindStripButton.Name = "rewindStripButton";
            this.rewindStripButton.Text = "Rewind";
            this.rewindStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.rewindStripButton.Click += new System.EventHandler(this.rewindStripButton_Click);
            // 
            // backStripButton
            // 
            this.backStripButton.Name = "backStripButton";
            this.backStripButton.Text = "Previous";
            this.backStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.backStripButton.Click += new System.EventHandler(this.backStripButton_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "Next";
            this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Text = "";
            // 
            // playToolStripButton
            // 
            this.playToolStripButton.Name = "playToolStripButton";
            this.playToolStripButton.Text = "Still Transitions";
            this.playToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.playToolStripButton.Click += new System.EventHandler(this.playToolStripButton_Click);
            // 
            // toolStripMode
            // 
            this.toolStripMode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripArtisticText,
            this.toolStripButtonBMPFont,
            this.tssbDates,
            this.tssbTime,
            this.tssbTemp,
            this.toolStripFill,
            this.toolStripOutlineSettings,
            this.shadowToolStripButton,
            this.toolStripSeparator3,
            this.fontToolStripButton,
            this.toolStripButton2,
            this.toolStripAddImage,
            this.toolStripAddVideo,
            this.tsiArrange});
            this.toolStripMode.Name = "toolStripMode";
            this.toolStripMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStripMode.AllowDrop = true;
            this.toolStripMode.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMode_ItemClicked);
            this.toolStripMode.DragDrop += new System.Windows.Forms.DragEventHandler(this.toolStripMode_DragDrop);
            this.toolStripMode.DragEnter += new System.Windows.Forms.DragEventHandler(this.toolStripMode_DragEnter);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "Text";
            this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripArtisticText
            // 
            this.toolStripArtisticText.Name = "toolStripArtisticText";
            this.toolStripArtisticText.Text = "Word Art";
            this.toolStripArtisticText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripArtisticText.Click += new System.EventHandler(this.toolStripArtisticText_Click);
            // 
            // toolStripButtonBMPFont
            // 
            this.toolStripButtonBMPFont.Name = "toolStripButtonBMPFont";
            this.toolStripButtonBMPFont.Text = "BMP Text";
            this.toolStripButtonBMPFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonBMPFont.Click += new System.EventHandler(this.toolStripButtonBMPFont_Click);
            // 
            // tssbDates
            // 
            this.tssbDates.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shortDateRegionalToolStripMenuItem,
            this.longDateRegionalToolStripMenuItem,
            this.yearAndMonthToolStripMenuItem,
            this.monthNameabrevToolStripMenuItem,
            this.monthToolStripMenuItem,
            this.dayNamefullToolStripMenuItem,
            this.dateFormat6ToolStripMenuItem,
            this.dateFormat7ToolStripMenuItem,
            this.dateFormat8ToolStripMenuItem,
            this.dateFormat9ToolStripMenuItem,
            this.dateFormat10ToolStripMenuItem,
            this.dateFormat11ToolStripMenuItem,
            this.dateFormat12ToolStripMenuItem,
            this.dateFormat13ToolStripMenuItem,
            this.dateFormat14ToolStripMenuItem});
            this.tssbDates.Name = "tssbDates";
            this.tssbDates.Text = "Date";
            this.tssbDates.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tssbDates_DropDownItemClicked);
            // 
            // shortDateRegionalToolStripMenuItem
            // 
            this.shortDateRegionalToolStripMenuItem.Name = "shortDateRegionalToolStripMenuItem";
            this.shortDateRegionalToolStripMenuItem.Text = "Short Date";
            this.shortDateRegionalToolStripMenuItem.Checked = true;
            // 
            // longDateRegionalToolStripMenuItem
            // 
            this.longDateRegionalToolStripMenuItem.Name = "longDateRegionalToolStripMenuItem";
            this.longDateRegionalToolStripMenuItem.Text = "Long Date";
            // 
            // yearAndMonthToolStripMenuItem
            // 
            this.yearAndMonthToolStripMenuItem.Name = "yearAndMonthToolStripMenuItem";
            this.yearAndMonthToolStripMenuItem.Text = "Year and Month";
            // 
            // monthNameabrevToolStripMenuItem
            // 
            this.monthNameabrevToolStripMenuItem.Name = "monthNameabrevToolStripMenuItem";
            this.monthNameabrevToolStripMenuItem.Text = "Month and Day";
            // 
            // monthToolStripMenuItem
            // 
            this.monthToolStripMenuItem.Name = "monthToolStripMenuItem";
            this.monthToolStripMenuItem.Text = "Month";
            // 
            // dayNamefullToolStripMenuItem
            // 
            this.dayNamefullToolStripMenuItem.Name = "dayNamefullToolStripMenuItem";
            this.dayNamefullToolStripMenuItem.Text = "Day of Week";
            // 
            // dateFormat6ToolStripMenuItem
            // 
            this.dateFormat6ToolStripMenuItem.Name = "dateFormat6ToolStripMenuItem";
            this.dateFormat6ToolStripMenuItem.Text = "M/D/YYYY";
            // 
            // dateFormat7ToolStripMenuItem
            // 
            this.dateFormat7ToolStripMenuItem.Name = "dateFormat7ToolStripMenuItem";
            this.dateFormat7ToolStripMenuItem.Text = "MM/DD/YY";
            // 
            // dateFormat8ToolStripMenuItem
            // 
            this.dateFormat8ToolStripMenuItem.Name = "dateFormat8ToolStripMenuItem";
            this.dateFormat8ToolStripMenuItem.Text = "M/D";
            // 
            // dateFormat9ToolStripMenuItem
            // 
            this.dateFormat9ToolStripMenuItem.Name = "dateFormat9ToolStripMenuItem";
            this.dateFormat9ToolStripMenuItem.Text = "MM/DD";
            // 
            // dateFormat10ToolStripMenuItem
            // 
            this.dateFormat10ToolStripMenuItem.Name = "dateFormat10ToolStripMenuItem";
            this.dateFormat10ToolStripMenuItem.Text = "D.M.YYYY";
            // 
            // dateFormat11ToolStripMenuItem
            // 
            this.dateFormat11ToolStripMenuItem.Name = "dateFormat11ToolStripMenuItem";
            this.dateFormat11ToolStripMenuItem.Text = "DD.M.YYYY";
            // 
            // dateFormat12ToolStripMenuItem
            // 
            this.dateFormat12ToolStripMenuItem.Name = "dateFormat12ToolStripMenuItem";
            this.dateFormat12ToolStripMenuItem.Text = "DD.MM.YY";
            // 
            // dateFormat13ToolStripMenuItem
            // 
            this.dateFormat13ToolStripMenuItem.Name = "dateFormat13ToolStripMenuItem";
            this.dateFormat13ToolStripMenuItem.Text = "D.M";
            // 
            // dateFormat14ToolStripMenuItem
            // 
            this.dateFormat14ToolStripMenuItem.Name = "dateFormat14ToolStripMenuItem";
            this.dateFormat14ToolStripMenuItem.Text = "DD.MM";
            // 
            // tssbTime
            // 
            this.tssbTime.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timeFormat0ToolStripMenuItem,
            this.timeFormat1ToolStripMenuItem,
            this.timeFormat2ToolStripMenuItem,
            this.timeFormat3ToolStripMenuItem,
            this.timeFormat4ToolStripMenuItem,
            this.timeFormat5ToolStripMenuItem,
            this.timeFormat6ToolStripMenuItem,
            this.timeFormat7ToolStripMenuItem});
            this.tssbTime.Name = "tssbTime";
            this.tssbTime.Text = "Time";
            this.tssbTime.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tssbDates_DropDownItemClicked);
            // 
            // timeFormat0ToolStripMenuItem
            // 
            this.timeFormat0ToolStripMenuItem.Name = "timeFormat0ToolStripMenuItem";
            this.timeFormat0ToolStripMenuItem.Text = "h:mm AM/PM";
            this.timeFormat0ToolStripMenuItem.Checked = true;
            // 
            // timeFormat1ToolStripMenuItem
            // 
            this.timeFormat1ToolStripMenuItem.Name = "timeFormat1ToolStripMenuItem";
            this.timeFormat1ToolStripMenuItem.Text = "hh:mm AM/PM";
            // 
            // timeFormat2ToolStripMenuItem
            // 
            this.timeFormat2ToolStripMenuItem.Name = "timeFormat2ToolStripMenuItem";
            this.timeFormat2ToolStripMenuItem.Text = "h:mm:ss AM/PM";
            // 
            // timeFormat3ToolStripMenuItem
            // 
            this.timeFormat3ToolStripMenuItem.Name = "timeFormat3ToolStripMenuItem";
            this.timeFormat3ToolStripMenuItem.Text = "hh:mm:ss AM/PM";
            // 
            // timeFormat4ToolStripMenuItem
            // 
            this.timeFormat4ToolStripMenuItem.Name = "timeFormat4ToolStripMenuItem";
            this.timeFormat4ToolStripMenuItem.Text = "h:mm (24 hour)";
            // 
            // timeFormat5ToolStripMenuItem
            // 
            this.timeFormat5ToolStripMenuItem.Name = "timeFormat5ToolStripMenuItem";
            this.timeFormat5ToolStripMenuItem.Text = "hh:mm (24 hour)";
            // 
            // timeFormat6ToolStripMenuItem
            // 
            this.timeFormat6ToolStripMenuItem.Name = "timeFormat6ToolStripMenuItem";
            this.timeFormat6ToolStripMenuItem.Text = "h:mm:ss (24 hour)";
            // 
            // timeFormat7ToolStripMenuItem
            // 
            this.timeFormat7ToolStripMenuItem.Name = "timeFormat7ToolStripMenuItem";
            this.timeFormat7ToolStripMenuItem.Text = "hh:mm:ss (24 hour)";
            // 
            // tssbTemp
            // 
            this.tssbTemp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tempFormat0ToolStripMenuItem,
            this.tempFormat1ToolStripMenuItem,
            this.tempFormat2ToolStripMenuItem,
            this.tempFormat3ToolStripMenuItem});
            this.tssbTemp.Name = "tssbTemp";
            this.tssbTemp.Text = "Temperature";
            this.tssbTemp.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tssbDates_DropDownItemClicked);
            // 
            // tempFormat0ToolStripMenuItem
            // 
            this.tempFormat0ToolStripMenuItem.Name = "tempFormat0ToolStripMenuItem";
            this.tempFormat0ToolStripMenuItem.Text = "25°C";
            this.tempFormat0ToolStripMenuItem.Checked = true;
            // 
            // tempFormat1ToolStripMenuItem
            // 
            this.tempFormat1ToolStripMenuItem.Name = "tempFormat1ToolStripMenuItem";
            this.tempFormat1ToolStripMenuItem.Text = "25.0°C";
            // 
            // tempFormat2ToolStripMenuItem
            // 
            this.tempFormat2ToolStripMenuItem.Name = "tempFormat2ToolStripMenuItem";
            this.tempFormat2ToolStripMenuItem.Text = "77°F";
            // 
            // tempFormat3ToolStripMenuItem
            // 
            this.tempFormat3ToolStripMenuItem.Name = "tempFormat3ToolStripMenuItem";
            this.tempFormat3ToolStripMenuItem.Text = "77.0°F";
            // 
            // toolStripFill
            // 
            this.toolStripFill.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fillColorToolStripMenuItem,
            this.fillEffectToolStripMenuItem,
            this.noFillToolStripMenuItem,
            this.transparentToolStripMenuItem1,
            this.opacityToolStripMenuItem1});
            this.toolStripFill.Name = "toolStripFill";
            this.toolStripFill.Text = "Fill";
            this.toolStripFill.Image = new System.Drawing.Bitmap(16, 16);
            this.toolStripFill.ButtonClick += new System.EventHandler(this.toolStripFill_ButtonClick);
            // 
            // fillColorToolStripMenuItem
            // 
            this.fillColorToolStripMenuItem.Name = "fillColorToolStripMenuItem";
            this.fillColorToolStripMenuItem.Text = "Fill Color...";
            this.fillColorToolStripMenuItem.Click += new System.EventHandler(this.fillColorToolStripMenuItem_Click);
            // 
            // fillEffectToolStripMenuItem
            // 
            this.fillEffectToolStripMenuItem.Name = "fillEffectToolStripMenuItem";
            this.fillEffectToolStripMenuItem.Text = "Fill Effects...";
            this.fillEffectToolStripMenuItem.Click += new System.EventHandler(this.fillEffectToolStripMenuItem_Click);
            // 
            // noFillToolStripMenuItem
            // 
            this.noFillToolStripMenuItem.Name = "noFillToolStripMenuItem";
            this.noFillToolStripMenuItem.Text = "No Fill";
            this.noFillToolStripMenuItem.Click += new System.EventHandler(this.noFillToolStripMenuItem_Click);
            // 
            // transparentToolStripMenuItem1
            // 
            this.transparentToolStripMenuItem1.Name = "transparentToolStripMenuItem1";
            this.transparentToolStripMenuItem1.Text = "Transparent";
            this.transparentToolStripMenuItem1.Click += new System.EventHandler(this.transparentToolStripMenuItem1_Click);
            // 
            // opacityToolStripMenuItem1
            // 
            this.opacityToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fillOpacity0ToolStripMenuItem,
            this.fillOpacity1ToolStripMenuItem,
            this.fillOpacity2ToolStripMenuItem,
            this.fillOpacity3ToolStripMenuItem,
            this.fillOpacity4ToolStripMenuItem,
            this.fillOpacity5ToolStripMenuItem,
            this.fillOpacity6ToolStripMenuItem,
            this.fillOpacity7ToolStripMenuItem,
            this.fillOpacity8ToolStripMenuItem,
            this.fillOpacity9ToolStripMenuItem,
            this.fillOpacity10ToolStripMenuItem});
            this.opacityToolStripMenuItem1.Name = "opacityToolStripMenuItem1";
            this.opacityToolStripMenuItem1.Text = "Opacity";
            this.opacityToolStripMenuItem1.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.opacityToolStripMenuItem1_DropDownItemClicked);
            // 
            // fillOpacity0ToolStripMenuItem
            // 
            this.fillOpacity0ToolStripMenuItem.Name = "fillOpacity0ToolStripMenuItem";
            this.fillOpacity0ToolStripMenuItem.Text = "Transparent";
            // 
            // fillOpacity1ToolStripMenuItem
            // 
            this.fillOpacity1ToolStripMenuItem.Name = "fillOpacity1ToolStripMenuItem";
            this.fillOpacity1ToolStripMenuItem.Text = "10%";
            // 
            // fillOpacity2ToolStripMenuItem
            // 
            this.fillOpacity2ToolStripMenuItem.Name = "fillOpacity2ToolStripMenuItem";
            this.fillOpacity2ToolStripMenuItem.Text = "20%";
            // 
            // fillOpacity3ToolStripMenuItem
            // 
            this.fillOpacity3ToolStripMenuItem.Name = "fillOpacity3ToolStripMenuItem";
            this.fillOpacity3ToolStripMenuItem.Text = "30%";
            // 
            // fillOpacity4ToolStripMenuItem
            // 
            this.fillOpacity4ToolStripMenuItem.Name = "fillOpacity4ToolStripMenuItem";
            this.fillOpacity4ToolStripMenuItem.Text = "40%";
            // 
            // fillOpacity5ToolStripMenuItem
            // 
            this.fillOpacity5ToolStripMenuItem.Name = "fillOpacity5ToolStripMenuItem";
            this.fillOpacity5ToolStripMenuItem.Text = "50%";
            // 
            // fillOpacity6ToolStripMenuItem
            // 
            this.fillOpacity6ToolStripMenuItem.Name = "fillOpacity6ToolStripMenuItem";
            this.fillOpacity6ToolStripMenuItem.Text = "60%";
            // 
            // fillOpacity7ToolStripMenuItem
            // 
            this.fillOpacity7ToolStripMenuItem.Name = "fillOpacity7ToolStripMenuItem";
            this.fillOpacity7ToolStripMenuItem.Text = "70%";
            // 
            // fillOpacity8ToolStripMenuItem
            // 
            this.fillOpacity8ToolStripMenuItem.Name = "fillOpacity8ToolStripMenuItem";
            this.fillOpacity8ToolStripMenuItem.Text = "80%";
            // 
            // fillOpacity9ToolStripMenuItem
            // 
            this.fillOpacity9ToolStripMenuItem.Name = "fillOpacity9ToolStripMenuItem";
            this.fillOpacity9ToolStripMenuItem.Text = "90%";
            // 
            // fillOpacity10ToolStripMenuItem
            // 
            this.fillOpacity10ToolStripMenuItem.Name = "fillOpacity10ToolStripMenuItem";
            this.fillOpacity10ToolStripMenuItem.Text = "100%";
            // 
            // toolStripOutlineSettings
            // 
            this.toolStripOutlineSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lineColorStripTextBox,
            this.thicknessToolStripMenuItem,
            this.noOutlineToolStripMenuItem,
            this.opacityToolStripMenuItem2});
            this.toolStripOutlineSettings.Name = "toolStripOutlineSettings";
            this.toolStripOutlineSettings.Text = "Outline";
            this.toolStripOutlineSettings.Image = new System.Drawing.Bitmap(16, 16);
            this.toolStripOutlineSettings.ButtonClick += new System.EventHandler(this.toolStripOutlineSettings_ButtonClick);
            // 
            // lineColorStripTextBox
            // 
            this.lineColorStripTextBox.Name = "lineColorStripTextBox";
            this.lineColorStripTextBox.Text = "Line Color...";
            this.lineColorStripTextBox.Click += new System.EventHandler(this.lineColorStripTextBox_Click);
            // 
            // thicknessToolStripMenuItem
            // 
            this.thicknessToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thickness1ToolStripMenuItem,
            this.thickness2ToolStripMenuItem,
            this.thickness3ToolStripMenuItem,
            this.thickness4ToolStripMenuItem,
            this.thickness5ToolStripMenuItem,
            this.thickness6ToolStripMenuItem,
            this.thickness7ToolStripMenuItem,
            this.thickness8ToolStripMenuItem,
            this.thickness9ToolStripMenuItem,
            this.thicknessMoreToolStripMenuItem});
            this.thicknessToolStripMenuItem.Name = "thicknessToolStripMenuItem";
            this.thicknessToolStripMenuItem.Text = "Thickness";
            this.thicknessToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.thicknessToolStripMenuItem_DropDownItemClicked);
            // 
            // thickness1ToolStripMenuItem
            // 
            this.thickness1ToolStripMenuItem.Name = "thickness1ToolStripMenuItem";
            this.thickness1ToolStripMenuItem.Text = "1 pixel";
            // 
            // thickness2ToolStripMenuItem
            // 
            this.thickness2ToolStripMenuItem.Name = "thickness2ToolStripMenuItem";
            this.thickness2ToolStripMenuItem.Text = "2 pixels";
            // 
            // thickness3ToolStripMenuItem
            // 
            this.thickness3ToolStripMenuItem.Name = "thickness3ToolStripMenuItem";
            this.thickness3ToolStripMenuItem.Text = "3 pixels";
            // 
            // thickness4ToolStripMenuItem
            // 
            this.thickness4ToolStripMenuItem.Name = "thickness4ToolStripMenuItem";
            this.thickness4ToolStripMenuItem.Text = "4 pixels";
            // 
            // thickness5ToolStripMenuItem
            // 
            this.thickness5ToolStripMenuItem.Name = "thickness5ToolStripMenuItem";
            this.thickness5ToolStripMenuItem.Text = "5 pixels";
            // 
            // thickness6ToolStripMenuItem
            // 
            this.thickness6ToolStripMenuItem.Name = "thickness6ToolStripMenuItem";
            this.thickness6ToolStripMenuItem.Text = "6 pixels";
            // 
            // thickness7ToolStripMenuItem
            // 
            this.thickness7ToolStripMenuItem.Name = "thickness7ToolStripMenuItem";
            this.thickness7ToolStripMenuItem.Text = "7 pixels";
            // 
            // thickness8ToolStripMenuItem
            // 
            this.thickness8ToolStripMenuItem.Name = "thickness8ToolStripMenuItem";
            this.thickness8ToolStripMenuItem.Text = "8 pixels";
            // 
            // thickness9ToolStripMenuItem
            // 
            this.thickness9ToolStripMenuItem.Name = "thickness9ToolStripMenuItem";
            this.thickness9ToolStripMenuItem.Text = "9 pixels";
            // 
            // thicknessMoreToolStripMenuItem
            // 
            this.thicknessMoreToolStripMenuItem.Name = "thicknessMoreToolStripMenuItem";
            this.thicknessMoreToolStripMenuItem.Text = "More Lines...";
            // 
            // noOutlineToolStripMenuItem
            // 
            this.noOutlineToolStripMenuItem.Name = "noOutlineToolStripMenuItem";
            this.noOutlineToolStripMenuItem.Text = "No Outline";
            this.noOutlineToolStripMenuItem.Click += new System.EventHandler(this.noOutlineToolStripMenuItem_Click);
            // 
            // opacityToolStripMenuItem2
            // 
            this.opacityToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lineOpacity0ToolStripMenuItem,
            this.lineOpacity1ToolStripMenuItem,
            this.lineOpacity2ToolStripMenuItem,
            this.lineOpacity3ToolStripMenuItem,
            this.lineOpacity4ToolStripMenuItem,
            this.lineOpacity5ToolStripMenuItem,
            this.lineOpacity6ToolStripMenuItem,
            this.lineOpacity7ToolStripMenuItem,
            this.lineOpacity8ToolStripMenuItem,
            this.lineOpacity9ToolStripMenuItem,
            this.lineOpacity10ToolStripMenuItem});
            this.opacityToolStripMenuItem2.Name = "opacityToolStripMenuItem2";
            this.opacityToolStripMenuItem2.Text = "Opacity";
            this.opacityToolStripMenuItem2.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.opacityToolStripMenuItem2_DropDownItemClicked);
            // 
            // lineOpacity0ToolStripMenuItem
            // 
            this.lineOpacity0ToolStripMenuItem.Name = "lineOpacity0ToolStripMenuItem";
            this.lineOpacity0ToolStripMenuItem.Text = "Transparent";
            // 
            // lineOpacity1ToolStripMenuItem
            // 
            this.lineOpacity1ToolStripMenuItem.Name = "lineOpacity1ToolStripMenuItem";
            this.lineOpacity1ToolStripMenuItem.Text = "10%";
            // 
            // lineOpacity2ToolStripMenuItem
            // 
            this.lineOpacity2ToolStripMenuItem.Name = "lineOpacity2ToolStripMenuItem";
            this.lineOpacity2ToolStripMenuItem.Text = "20%";
            // 
            // lineOpacity3ToolStripMenuItem
            // 
            this.lineOpacity3ToolStripMenuItem.Name = "lineOpacity3ToolStripMenuItem";
            this.lineOpacity3ToolStripMenuItem.Text = "30%";
            // 
            // lineOpacity4ToolStripMenuItem
            // 
            this.lineOpacity4ToolStripMenuItem.Name = "lineOpacity4ToolStripMenuItem";
            this.lineOpacity4ToolStripMenuItem.Text = "40%";
            // 
            // lineOpacity5ToolStripMenuItem
            // 
            this.lineOpacity5ToolStripMenuItem.Name = "lineOpacity5ToolStripMenuItem";
            this.lineOpacity5ToolStripMenuItem.Text = "50%";
            // 
            // lineOpacity6ToolStripMenuItem
            // 
            this.lineOpacity6ToolStripMenuItem.Name = "lineOpacity6ToolStripMenuItem";
            this.lineOpacity6ToolStripMenuItem.Text = "60%";
            // 
            // lineOpacity7ToolStripMenuItem
            // 
            this.lineOpacity7ToolStripMenuItem.Name = "lineOpacity7ToolStripMenuItem";
            this.lineOpacity7ToolStripMenuItem.Text = "70%";
            // 
            // lineOpacity8ToolStripMenuItem
            // 
            this.lineOpacity8ToolStripMenuItem.Name = "lineOpacity8ToolStripMenuItem";
            this.lineOpacity8ToolStripMenuItem.Text = "80%";
            // 
            // lineOpacity9ToolStripMenuItem
            // 
            this.lineOpacity9ToolStripMenuItem.Name = "lineOpacity9ToolStripMenuItem";
            this.lineOpacity9ToolStripMenuItem.Text = "90%";
            // 
            // lineOpacity10ToolStripMenuItem
            // 
            this.lineOpacity10ToolStripMenuItem.Name = "lineOpacity10ToolStripMenuItem";
            this.lineOpacity10ToolStripMenuItem.Text = "100%";
            // 
            // shadowToolStripButton
            // 
            this.shadowToolStripButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.offsetToolStripMenuItem,
            this.shadowColorToolStripMenuItem,
            this.noShadowToolStripMenuItem,
            this.opacityToolStripMenuItem});
            this.shadowToolStripButton.Name = "shadowToolStripButton";
            this.shadowToolStripButton.Text = "Shadow";
            this.shadowToolStripButton.ButtonClick += new System.EventHandler(this.shadowToolStripButton_ButtonClick);
            this.shadowToolStripButton.Click += new System.EventHandler(this.shadowToolStripButton_Click);
            // 
            // offsetToolStripMenuItem
            // 
            this.offsetToolStripMenuItem.Name = "offsetToolStripMenuItem";
            this.offsetToolStripMenuItem.Text = "Shadow Offset...";
            this.offsetToolStripMenuItem.Click += new System.EventHandler(this.offsetToolStripMenuItem_Click);
            // 
            // shadowColorToolStripMenuItem
            // 
            this.shadowColorToolStripMenuItem.Name = "shadowColorToolStripMenuItem";
            this.shadowColorToolStripMenuItem.Text = "Shadow Color...";
            this.shadowColorToolStripMenuItem.Click += new System.EventHandler(this.shadowColorToolStripMenuItem_Click);
            // 
            // noShadowToolStripMenuItem
            // 
            this.noShadowToolStripMenuItem.Name = "noShadowToolStripMenuItem";
            this.noShadowToolStripMenuItem.Text = "No Shadow";
            this.noShadowToolStripMenuItem.Click += new System.EventHandler(this.noShadowToolStripMenuItem_Click);
            // 
            // opacityToolStripMenuItem
            // 
            this.opacityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shadowOpacity0ToolStripMenuItem,
            this.shadowOpacity1ToolStripMenuItem,
            this.shadowOpacity2ToolStripMenuItem,
            this.shadowOpacity3ToolStripMenuItem,
            this.shadowOpacity4ToolStripMenuItem,
            this.shadowOpacity5ToolStripMenuItem,
            this.shadowOpacity6ToolStripMenuItem,
            this.shadowOpacity7ToolStripMenuItem,
            this.shadowOpacity8ToolStripMenuItem,
            this.shadowOpacity9ToolStripMenuItem,
            this.shadowOpacity10ToolStripMenuItem});
            this.opacityToolStripMenuItem.Name = "opacityToolStripMenuItem";
            this.opacityToolStripMenuItem.Text = "Opacity";
            this.opacityToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.opacityToolStripMenuItem_DropDownItemClicked);
            // 
            // shadowOpacity0ToolStripMenuItem
            // 
            this.shadowOpacity0ToolStripMenuItem.Name = "shadowOpacity0ToolStripMenuItem";
            this.shadowOpacity0ToolStripMenuItem.Text = "Transparent";
            // 
            // shadowOpacity1ToolStripMenuItem
            // 
            this.shadowOpacity1ToolStripMenuItem.Name = "shadowOpacity1ToolStripMenuItem";
            this.shadowOpacity1ToolStripMenuItem.Text = "10%";
            // 
            // shadowOpacity2ToolStripMenuItem
            // 
            this.shadowOpacity2ToolStripMenuItem.Name = "shadowOpacity2ToolStripMenuItem";
            this.shadowOpacity2ToolStripMenuItem.Text = "20%";
            // 
            // shadowOpacity3ToolStripMenuItem
            // 
            this.shadowOpacity3ToolStripMenuItem.Name = "shadowOpacity3ToolStripMenuItem";
            this.shadowOpacity3ToolStripMenuItem.Text = "30%";
            // 
            // shadowOpacity4ToolStripMenuItem
            // 
            this.shadowOpacity4ToolStripMenuItem.Name = "shadowOpacity4ToolStripMenuItem";
            this.shadowOpacity4ToolStripMenuItem.Text = "40%";
            // 
            // shadowOpacity5ToolStripMenuItem
            // 
            this.shadowOpacity5ToolStripMenuItem.Name = "shadowOpacity5ToolStripMenuItem";
            this.shadowOpacity5ToolStripMenuItem.Text = "50%";
            // 
            // shadowOpacity6ToolStripMenuItem
            // 
            this.shadowOpacity6ToolStripMenuItem.Name = "shadowOpacity6ToolStripMenuItem";
            this.shadowOpacity6ToolStripMenuItem.Text = "60%";
            // 
            // shadowOpacity7ToolStripMenuItem
            // 
            this.shadowOpacity7ToolStripMenuItem.Name = "shadowOpacity7ToolStripMenuItem";
            this.shadowOpacity7ToolStripMenuItem.Text = "70%";
            // 
            // shadowOpacity8ToolStripMenuItem
            // 
            this.shadowOpacity8ToolStripMenuItem.Name = "shadowOpacity8ToolStripMenuItem";
            this.shadowOpacity8ToolStripMenuItem.Text = "80%";
            // 
            // shadowOpacity9ToolStripMenuItem
            // 
            this.shadowOpacity9ToolStripMenuItem.Name = "shadowOpacity9ToolStripMenuItem";
            this.shadowOpacity9ToolStripMenuItem.Text = "90%";
            // 
            // shadowOpacity10ToolStripMenuItem
            // 
            this.shadowOpacity10ToolStripMenuItem.Name = "shadowOpacity10ToolStripMenuItem";
            this.shadowOpacity10ToolStripMenuItem.Text = "100%";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Text = "";
            // 
            // fontToolStripButton
            // 
            this.fontToolStripButton.Name = "fontToolStripButton";
            this.fontToolStripButton.Text = "Font";
            this.fontToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fontToolStripButton.Click += new System.EventHandler(this.fontToolStripButton_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.regularToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.ellipseToolStripMenuItem,
            this.basicToolStripMenuItem});
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Rectangle";
            this.toolStripButton2.ToolTipText = "Rectangle";
            this.toolStripButton2.ButtonClick += new System.EventHandler(this.toolStripButton2_ButtonClick);
            // 
            // regularToolStripMenuItem
            // 
            this.regularToolStripMenuItem.Name = "regularToolStripMenuItem";
            this.regularToolStripMenuItem.Text = "Rectangle";
            this.regularToolStripMenuItem.Click += new System.EventHandler(this.regularToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Round Rectangle 2";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Round Rectangle 4";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Round Rectangle 6";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Round Rectangle 8";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // ellipseToolStripMenuItem
            // 
            this.ellipseToolStripMenuItem.Name = "ellipseToolStripMenuItem";
            this.ellipseToolStripMenuItem.Text = "Ellipse";
            this.ellipseToolStripMenuItem.Click += new System.EventHandler(this.ellipseToolStripMenuItem_Click);
            // 
            // basicToolStripMenuItem
            // 
            this.basicToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.shape0ToolStripMenuItem,
            this.shape1ToolStripMenuItem,
            this.shape2ToolStripMenuItem,
            this.shape3ToolStripMenuItem,
            this.shape4ToolStripMenuItem,
            this.shape5ToolStripMenuItem,
            this.shape6ToolStripMenuItem,
            this.shape7ToolStripMenuItem,
            this.shape8ToolStripMenuItem,
            this.shape9ToolStripMenuItem,
            this.shape10ToolStripMenuItem,
            this.shape11ToolStripMenuItem,
            this.shape12ToolStripMenuItem,
            this.shape13ToolStripMenuItem,
            this.shape14ToolStripMenuItem,
            this.shape15ToolStripMenuItem});
            this.basicToolStripMenuItem.Name = "basicToolStripMenuItem";
            this.basicToolStripMenuItem.Text = "Basic Shapes";
            this.basicToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.basicToolStripMenuItem_DropDownItemClicked);
            // 
            // shape0ToolStripMenuItem
            // 
            this.shape0ToolStripMenuItem.Name = "shape0ToolStripMenuItem";
            this.shape0ToolStripMenuItem.Text = "Rectangle";
            // 
            // shape1ToolStripMenuItem
            // 
            this.shape1ToolStripMenuItem.Name = "shape1ToolStripMenuItem";
            this.shape1ToolStripMenuItem.Text = "Round Rectangle";
            // 
            // shape2ToolStripMenuItem
            // 
            this.shape2ToolStripMenuItem.Name = "shape2ToolStripMenuItem";
            this.shape2ToolStripMenuItem.Text = "Oval";
            // 
            // shape3ToolStripMenuItem
            // 
            this.shape3ToolStripMenuItem.Name = "shape3ToolStripMenuItem";
            this.shape3ToolStripMenuItem.Text = "Parallelogram";
            // 
            // shape4ToolStripMenuItem
            // 
            this.shape4ToolStripMenuItem.Name = "shape4ToolStripMenuItem";
            this.shape4ToolStripMenuItem.Text = "Diamond";
            // 
            // shape5ToolStripMenuItem
            // 
            this.shape5ToolStripMenuItem.Name = "shape5ToolStripMenuItem";
            this.shape5ToolStripMenuItem.Text = "Triangle";
            // 
            // shape6ToolStripMenuItem
            // 
            this.shape6ToolStripMenuItem.Name = "shape6ToolStripMenuItem";
            this.shape6ToolStripMenuItem.Text = "Right Triangle";
            // 
            // shape7ToolStripMenuItem
            // 
            this.shape7ToolStripMenuItem.Name = "shape7ToolStripMenuItem";
            this.shape7ToolStripMenuItem.Text = "Pentagon";
            // 
            // shape8ToolStripMenuItem
            // 
            this.shape8ToolStripMenuItem.Name = "shape8ToolStripMenuItem";
            this.shape8ToolStripMenuItem.Text = "Hexagon";
            // 
            // shape9ToolStripMenuItem
            // 
            this.shape9ToolStripMenuItem.Name = "shape9ToolStripMenuItem";
            this.shape9ToolStripMenuItem.Text = "Octagon";
            // 
            // shape10ToolStripMenuItem
            // 
            this.shape10ToolStripMenuItem.Name = "shape10ToolStripMenuItem";
            this.shape10ToolStripMenuItem.Text = "Trapezoid";
            // 
            // shape11ToolStripMenuItem
            // 
            this.shape11ToolStripMenuItem.Name = "shape11ToolStripMenuItem";
            this.shape11ToolStripMenuItem.Text = "Arc";
            // 
            // shape12ToolStripMenuItem
            // 
            this.shape12ToolStripMenuItem.Name = "shape12ToolStripMenuItem";
            this.shape12ToolStripMenuItem.Text = "Arch";
            // 
            // shape13ToolStripMenuItem
            // 
            this.shape13ToolStripMenuItem.Name = "shape13ToolStripMenuItem";
            this.shape13ToolStripMenuItem.Text = "Arc Upper";
            // 
            // shape14ToolStripMenuItem
            // 
            this.shape14ToolStripMenuItem.Name = "shape14ToolStripMenuItem";
            this.shape14ToolStripMenuItem.Text = "Arc Lower";
            // 
            // shape15ToolStripMenuItem
            // 
            this.shape15ToolStripMenuItem.Name = "shape15ToolStripMenuItem";
            this.shape15ToolStripMenuItem.Text = "Bulge";
            // 
            // toolStripAddImage
            // 
            this.toolStripAddImage.Name = "toolStripAddImage";
            this.toolStripAddImage.Text = "Image";
            this.toolStripAddImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripAddImage.Click += new System.EventHandler(this.toolStripAddImage_Click);
            // 
            // toolStripAddVideo
            // 
            this.toolStripAddVideo.Name = "toolStripAddVideo";
            this.toolStripAddVideo.Text = "Video";
            this.toolStripAddVideo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripAddVideo.Click += new System.EventHandler(this.toolStripAddVideo_Click);
            // 
            // tsiArrange
            // 
            this.tsiArrange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiBringToFront,
            this.tsiSendToBack,
            this.tsiBringForward,
            this.tsiSendBackward,
            this.tsiFrameObjectPosition,
            this.tsiFrameObjectSize});
            this.tsiArrange.Name = "tsiArrange";
            this.tsiArrange.Text = "Arrange";
            // 
            // tsiBringToFront
            // 
            this.tsiBringToFront.Name = "tsiBringToFront";
            this.tsiBringToFront.Text = "Bring to Front";
            this.tsiBringToFront.Click += new System.EventHandler(this.tsiBringToFront_Click);
            // 
            // tsiSendToBack
            // 
            this.tsiSendToBack.Name = "tsiSendToBack";
            this.tsiSendToBack.Text = "Send to Back";
            this.tsiSendToBack.Click += new System.EventHandler(this.tsiSendToBack_Click);
            // 
            // tsiBringForward
            // 
            this.tsiBringForward.Name = "tsiBringForward";
            this.tsiBringForward.Text = "Bring Forward";
            this.tsiBringForward.Click += new System.EventHandler(this.tsiBringForward_Click);
            // 
            // tsiSendBackward
            // 
            this.tsiSendBackward.Name = "tsiSendBackward";
            this.tsiSendBackward.Text = "Send Backward";
            this.tsiSendBackward.Click += new System.EventHandler(this.tsiSendBackward_Click);
            // 
            // tsiFrameObjectPosition
            // 
            this.tsiFrameObjectPosition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.position0ToolStripMenuItem,
            this.position1ToolStripMenuItem,
            this.position2ToolStripMenuItem,
            this.position3ToolStripMenuItem,
            this.position4ToolStripMenuItem,
            this.position5ToolStripMenuItem,
            this.position6ToolStripMenuItem,
            this.position7ToolStripMenuItem,
            this.position8ToolStripMenuItem,
            this.position9ToolStripMenuItem,
            this.position10ToolStripMenuItem});
            this.tsiFrameObjectPosition.Name = "tsiFrameObjectPosition";
            this.tsiFrameObjectPosition.Text = "Position";
            this.tsiFrameObjectPosition.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsiFrameObjectPosition_DropDownItemClicked);
            // 
            // position0ToolStripMenuItem
            // 
            this.position0ToolStripMenuItem.Name = "position0ToolStripMenuItem";
            this.position0ToolStripMenuItem.Text = "Center on Frame";
            // 
            // position1ToolStripMenuItem
            // 
            this.position1ToolStripMenuItem.Name = "position1ToolStripMenuItem";
            this.position1ToolStripMenuItem.Text = "Center Horizontally";
            // 
            // position2ToolStripMenuItem
            // 
            this.position2ToolStripMenuItem.Name = "position2ToolStripMenuItem";
            this.position2ToolStripMenuItem.Text = "Center Vertically";
            // 
            // position3ToolStripMenuItem
            // 
            this.position3ToolStripMenuItem.Name = "position3ToolStripMenuItem";
            this.position3ToolStripMenuItem.Text = "Left";
            // 
            // position4ToolStripMenuItem
            // 
            this.position4ToolStripMenuItem.Name = "position4ToolStripMenuItem";
            this.position4ToolStripMenuItem.Text = "Right";
            // 
            // position5ToolStripMenuItem
            // 
            this.position5ToolStripMenuItem.Name = "position5ToolStripMenuItem";
            this.position5ToolStripMenuItem.Text = "Top";
            // 
            // position6ToolStripMenuItem
            // 
            this.position6ToolStripMenuItem.Name = "position6ToolStripMenuItem";
            this.position6ToolStripMenuItem.Text = "Bottom";
            // 
            // position7ToolStripMenuItem
            // 
            this.position7ToolStripMenuItem.Name = "position7ToolStripMenuItem";
            this.position7ToolStripMenuItem.Text = "Top Left";
            // 
            // position8ToolStripMenuItem
            // 
            this.position8ToolStripMenuItem.Name = "position8ToolStripMenuItem";
            this.position8ToolStripMenuItem.Text = "Top Right";
            // 
            // position9ToolStripMenuItem
            // 
            this.position9ToolStripMenuItem.Name = "position9ToolStripMenuItem";
            this.position9ToolStripMenuItem.Text = "Bottom Left";
            // 
            // position10ToolStripMenuItem
            // 
            this.position10ToolStripMenuItem.Name = "position10ToolStripMenuItem";
            this.position10ToolStripMenuItem.Text = "Bottom Right";
            // 
            // tsiFrameObjectSize
            // 
            this.tsiFrameObjectSize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.size0ToolStripMenuItem,
            this.size1ToolStripMenuItem,
            this.size2ToolStripMenuItem,
            this.size3ToolStripMenuItem});
            this.tsiFrameObjectSize.Name = "tsiFrameObjectSize";
            this.tsiFrameObjectSize.Text = "Size";
            this.tsiFrameObjectSize.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsiFrameObjectSize_DropDownItemClicked);
            // 
            // size0ToolStripMenuItem
            // 
            this.size0ToolStripMenuItem.Name = "size0ToolStripMenuItem";
            this.size0ToolStripMenuItem.Text = "Fit Frame";
            // 
            // size1ToolStripMenuItem
            // 
            this.size1ToolStripMenuItem.Name = "size1ToolStripMenuItem";
            this.size1ToolStripMenuItem.Text = "Half Frame";
            // 
            // size2ToolStripMenuItem
            // 
            this.size2ToolStripMenuItem.Name = "size2ToolStripMenuItem";
            this.size2ToolStripMenuItem.Text = "Fit Width";
            // 
            // size3ToolStripMenuItem
            // 
            this.size3ToolStripMenuItem.Name = "size3ToolStripMenuItem";
            this.size3ToolStripMenuItem.Text = "Fit Height";
            // 
            // pnlPalette
            // 
            this.pnlPalette.Controls.Add(this.toolStripPalette);
            this.pnlPalette.Controls.Add(this.cbPalettes);
            this.pnlPalette.Name = "pnlPalette";
            this.pnlPalette.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPalette.Size = new System.Drawing.Size(800, 27);
            // 
            // toolStripPalette
            // 
            this.toolStripPalette.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.paletteButton0,
            this.paletteButton1,
            this.paletteButton2,
            this.paletteButton3,
            this.paletteButton4,
            this.paletteButton5,
            this.paletteButton6,
            this.paletteButton7,
            this.paletteButton8,
            this.paletteButton9,
            this.paletteButton10,
            this.paletteButton11,
            this.paletteButton12,
            this.paletteButton13,
            this.paletteButton14});
            this.toolStripPalette.Name = "toolStripPalette";
            this.toolStripPalette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripPalette.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripPalette.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripPalette_ItemClicked);
            this.toolStripPalette.MouseUp += new System.Windows.Forms.MouseEventHandler(this.toolStripPalette_MouseUp);
            // 
            // paletteButton0
            // 
            this.paletteButton0.Name = "paletteButton0";
            this.paletteButton0.Text = "";
            this.paletteButton0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton1
            // 
            this.paletteButton1.Name = "paletteButton1";
            this.paletteButton1.Text = "";
            this.paletteButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton2
            // 
            this.paletteButton2.Name = "paletteButton2";
            this.paletteButton2.Text = "";
            this.paletteButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton3
            // 
            this.paletteButton3.Name = "paletteButton3";
            this.paletteButton3.Text = "";
            this.paletteButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton4
            // 
            this.paletteButton4.Name = "paletteButton4";
            this.paletteButton4.Text = "";
            this.paletteButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton5
            // 
            this.paletteButton5.Name = "paletteButton5";
            this.paletteButton5.Text = "";
            this.paletteButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton6
            // 
            this.paletteButton6.Name = "paletteButton6";
            this.paletteButton6.Text = "";
            this.paletteButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton7
            // 
            this.paletteButton7.Name = "paletteButton7";
            this.paletteButton7.Text = "";
            this.paletteButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton8
            // 
            this.paletteButton8.Name = "paletteButton8";
            this.paletteButton8.Text = "";
            this.paletteButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton9
            // 
            this.paletteButton9.Name = "paletteButton9";
            this.paletteButton9.Text = "";
            this.paletteButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton10
            // 
            this.paletteButton10.Name = "paletteButton10";
            this.paletteButton10.Text = "";
            this.paletteButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton11
            // 
            this.paletteButton11.Name = "paletteButton11";
            this.paletteButton11.Text = "";
            this.paletteButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton12
            // 
            this.paletteButton12.Name = "paletteButton12";
            this.paletteButton12.Text = "";
            this.paletteButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton13
            // 
            this.paletteButton13.Name = "paletteButton13";
            this.paletteButton13.Text = "";
            this.paletteButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // 
            // paletteButton14
            // 
            this.paletteButton14.Name = "paletteButton14";
            this.paletteButton14.Text = "Transparent";
            this.paletteButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            // 
            // cbPalettes
            // 
            this.cbPalettes.Name = "cbPalettes";
            this.cbPalettes.Dock = System.Windows.Forms.DockStyle.Left;
            this.cbPalettes.Size = new System.Drawing.Size(140, 21);
            this.cbPalettes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPalettes.DropDownClosed += new System.EventHandler(this.cbPalettes_DropDownClosed);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.AllowDrop = true;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabControl1_DragDrop);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlStart);
            this.tabPage1.Controls.Add(this.pnlRecent);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Start";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.splitContainer6);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Edit Frame";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.pnlFrames);
            this.tabPage2.Controls.Add(this.pnlFrameLinks);
            this.tabPage2.Controls.Add(this.listBoxTransitions);
            this.tabPage2.Controls.Add(this.pnlTransitions);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Frames";
            // 
            // pnlRecent
            // 
            this.pnlRecent.Name = "pnlRecent";
            this.pnlRecent.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // pnlStart
            // 
            this.pnlStart.Controls.Add(this.linkImportTemplate);
            this.pnlStart.Controls.Add(this.linkDeleteMovie);
            this.pnlStart.Controls.Add(this.linkExportMovie);
            this.pnlStart.Controls.Add(this.linkSaveMovie);
            this.pnlStart.Controls.Add(this.pbSaveMovie);
            this.pnlStart.Controls.Add(this.linkOpenMovie);
            this.pnlStart.Controls.Add(this.pbOpenMovie);
            this.pnlStart.Controls.Add(this.linkNewMovie);
            this.pnlStart.Controls.Add(this.pbNewMovie);
            this.pnlStart.Name = "pnlStart";
            this.pnlStart.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlStart.Size = new System.Drawing.Size(220, 400);
            // 
            // pbNewMovie
            // 
            this.pbNewMovie.Name = "pbNewMovie";
            this.pbNewMovie.Location = new System.Drawing.Point(12, 12);
            this.pbNewMovie.Size = new System.Drawing.Size(32, 32);
            this.pbNewMovie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbNewMovie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbNewMovie.Click += new System.EventHandler(this.pbNewMovie_Click);
            // 
            // linkNewMovie
            // 
            this.linkNewMovie.Name = "linkNewMovie";
            this.linkNewMovie.Text = "New Movie";
            this.linkNewMovie.Location = new System.Drawing.Point(52, 20);
            this.linkNewMovie.Size = new System.Drawing.Size(150, 17);
            this.linkNewMovie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNewMovie_LinkClicked);
            // 
            // pbOpenMovie
            // 
            this.pbOpenMovie.Name = "pbOpenMovie";
            this.pbOpenMovie.Location = new System.Drawing.Point(12, 52);
            this.pbOpenMovie.Size = new System.Drawing.Size(32, 32);
            this.pbOpenMovie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbOpenMovie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbOpenMovie.Click += new System.EventHandler(this.pbOpenMovie_Click);
            // 
            // linkOpenMovie
            // 
            this.linkOpenMovie.Name = "linkOpenMovie";
            this.linkOpenMovie.Text = "Open Movie";
            this.linkOpenMovie.Location = new System.Drawing.Point(52, 60);
            this.linkOpenMovie.Size = new System.Drawing.Size(150, 17);
            this.linkOpenMovie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkOpenMovie_LinkClicked);
            // 
            // pbSaveMovie
            // 
            this.pbSaveMovie.Name = "pbSaveMovie";
            this.pbSaveMovie.Location = new System.Drawing.Point(12, 92);
            this.pbSaveMovie.Size = new System.Drawing.Size(32, 32);
            this.pbSaveMovie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSaveMovie.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbSaveMovie.Click += new System.EventHandler(this.pbSaveMovie_Click);
            // 
            // linkSaveMovie
            // 
            this.linkSaveMovie.Name = "linkSaveMovie";
            this.linkSaveMovie.Text = "Save Movie";
            this.linkSaveMovie.Location = new System.Drawing.Point(52, 100);
            this.linkSaveMovie.Size = new System.Drawing.Size(150, 17);
            this.linkSaveMovie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSaveMovie_LinkClicked);
            // 
            // linkExportMovie
            // 
            this.linkExportMovie.Name = "linkExportMovie";
            this.linkExportMovie.Text = "Export Movie";
            this.linkExportMovie.Location = new System.Drawing.Point(52, 140);
            this.linkExportMovie.Size = new System.Drawing.Size(150, 17);
            this.linkExportMovie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExportMovie_LinkClicked);
            // 
            // linkDeleteMovie
            // 
            this.linkDeleteMovie.Name = "linkDeleteMovie";
            this.linkDeleteMovie.Text = "Delete Movie";
            this.linkDeleteMovie.Location = new System.Drawing.Point(52, 165);
            this.linkDeleteMovie.Size = new System.Drawing.Size(150, 17);
            this.linkDeleteMovie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeleteMovie_LinkClicked);
            // 
            // linkImportTemplate
            // 
            this.linkImportTemplate.Name = "linkImportTemplate";
            this.linkImportTemplate.Text = "Import Template";
            this.linkImportTemplate.Location = new System.Drawing.Point(52, 190);
            this.linkImportTemplate.Size = new System.Drawing.Size(150, 17);
            this.linkImportTemplate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkImportTemplate_LinkClicked);
            // 
            // splitContainer6
            // 
            this.splitContainer6.Panel1.Controls.Add(this.pnlFrameEdit);
            this.splitContainer6.Panel1.Controls.Add(this.xpPanelFrames);
            this.splitContainer6.Panel2.Controls.Add(this.splitContainer13);
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer6.SplitterDistance = 300;
            this.splitContainer6.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer6_SplitterMoved);
            // 
            // pnlFrameEdit
            // 
            this.pnlFrameEdit.Controls.Add(this.frameWindow);
            this.pnlFrameEdit.Controls.Add(this.frameWindowShadow);
            this.pnlFrameEdit.Name = "pnlFrameEdit";
            this.pnlFrameEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFrameEdit.AutoScroll = true;
            this.pnlFrameEdit.AllowDrop = true;
            this.pnlFrameEdit.BackColor = System.Drawing.Color.DimGray;
            this.pnlFrameEdit.Click += new System.EventHandler(this.pnlFrameEdit_Click);
            this.pnlFrameEdit.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlFrameEdit_DragDrop);
            this.pnlFrameEdit.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlFrameEdit_DragEnter);
            this.pnlFrameEdit.SizeChanged += new System.EventHandler(this.pnlFrameEdit_SizeChanged);
            // 
            // frameWindowShadow
            // 
            this.frameWindowShadow.Name = "frameWindowShadow";
            this.frameWindowShadow.Location = new System.Drawing.Point(14, 14);
            this.frameWindowShadow.Size = new System.Drawing.Size(160, 120);
            this.frameWindowShadow.BackColor = System.Drawing.Color.Black;
            // 
            // frameWindow
            // 
            this.frameWindow.Name = "frameWindow";
            this.frameWindow.Location = new System.Drawing.Point(10, 10);
            this.frameWindow.Size = new System.Drawing.Size(160, 120);
            this.frameWindow.AllowDrop = true;
            this.frameWindow.DragDrop += new System.Windows.Forms.DragEventHandler(this.frameWindow_DragDrop);
            this.frameWindow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frameWindow_KeyDown);
            this.frameWindow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frameWindow_KeyUp);
            this.frameWindow.OnFocusSpriteChanged += new System.EventHandler(this.frameWindow_OnFocusSpriteChanged);
            this.frameWindow.OnFocusSpriteMove += new System.EventHandler(this.frameWindow_OnFocusSpriteMove);
            this.frameWindow.OnFocusSpriteSize += new System.EventHandler(this.frameWindow_OnFocusSpriteSize);
            this.frameWindow.OnFrameClick += new System.EventHandler(this.frameWindow_OnFrameClick);
            this.frameWindow.OnFrameDoubleClick += new System.EventHandler(this.frameWindow_OnFrameDoubleClick);
            // 
            // xpPanelFrames
            // 
            this.xpPanelFrames.Name = "xpPanelFrames";
            this.xpPanelFrames.Dock = System.Windows.Forms.DockStyle.Left;
            this.xpPanelFrames.Size = new System.Drawing.Size(130, 300);
            // 
            // splitContainer13
            // 
            this.splitContainer13.Panel1.Controls.Add(this.tabFrameProps);
            this.splitContainer13.Name = "splitContainer13";
            this.splitContainer13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer13.SplitterDistance = 520;
            // 
            // tabFrameProps
            // 
            this.tabFrameProps.Controls.Add(this.tabTimeline);
            this.tabFrameProps.Controls.Add(this.tabDefault);
            this.tabFrameProps.Controls.Add(this.tabTextEdit);
            this.tabFrameProps.Controls.Add(this.tabBmpTextEdit);
            this.tabFrameProps.Controls.Add(this.tabTemplates);
            this.tabFrameProps.Name = "tabFrameProps";
            this.tabFrameProps.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabTimeline
            // 
            this.tabTimeline.Controls.Add(this.timeLine1);
            this.tabTimeline.Name = "tabTimeline";
            this.tabTimeline.Text = "Timeline";
            this.tabTimeline.Click += new System.EventHandler(this.tabTimeline_Click);
            // 
            // timeLine1
            // 
            this.timeLine1.Name = "timeLine1";
            this.timeLine1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeLine1.ContextMenuStrip = this.contextMenuEffects;
            // 
            // tabDefault
            // 
            this.tabDefault.Controls.Add(this.transitionWindowDefault);
            this.tabDefault.Controls.Add(this.linkExporEffects);
            this.tabDefault.Controls.Add(this.linkExportFocusSprite);
            this.tabDefault.Controls.Add(this.linkPasteSprite);
            this.tabDefault.Controls.Add(this.linkLabel27);
            this.tabDefault.Controls.Add(this.linkLabel26);
            this.tabDefault.Controls.Add(this.linkDeleteSprite);
            this.tabDefault.Controls.Add(this.linkExportEditFrame);
            this.tabDefault.Controls.Add(this.linkDeleteEditFrame);
            this.tabDefault.Controls.Add(this.linkInsertEditFrame);
            this.tabDefault.Controls.Add(this.linkAddEditFrame);
            this.tabDefault.Name = "tabDefault";
            this.tabDefault.Text = "Frame";
            this.tabDefault.AutoScroll = true;
            // 
            // linkAddEditFrame
            // 
            this.linkAddEditFrame.Name = "linkAddEditFrame";
            this.linkAddEditFrame.Text = "Add Frame";
            this.linkAddEditFrame.Location = new System.Drawing.Point(8, 8);
            this.linkAddEditFrame.Size = new System.Drawing.Size(165, 17);
            this.linkAddEditFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAddEditFrame_LinkClicked);
            // 
            // linkInsertEditFrame
            // 
            this.linkInsertEditFrame.Name = "linkInsertEditFrame";
            this.linkInsertEditFrame.Text = "Insert Frame";
            this.linkInsertEditFrame.Location = new System.Drawing.Point(8, 30);
            this.linkInsertEditFrame.Size = new System.Drawing.Size(165, 17);
            this.linkInsertEditFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkInsertEditFrame_LinkClicked);
            // 
            // linkDeleteEditFrame
            // 
            this.linkDeleteEditFrame.Name = "linkDeleteEditFrame";
            this.linkDeleteEditFrame.Text = "Delete Frame";
            this.linkDeleteEditFrame.Location = new System.Drawing.Point(8, 52);
            this.linkDeleteEditFrame.Size = new System.Drawing.Size(165, 17);
            this.linkDeleteEditFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeleteEditFrame_LinkClicked);
            // 
            // linkExportEditFrame
            // 
            this.linkExportEditFrame.Name = "linkExportEditFrame";
            this.linkExportEditFrame.Text = "Save Frame as Template";
            this.linkExportEditFrame.Location = new System.Drawing.Point(8, 74);
            this.linkExportEditFrame.Size = new System.Drawing.Size(165, 17);
            this.linkExportEditFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExportEditFrame_LinkClicked);
            // 
            // linkDeleteSprite
            // 
            this.linkDeleteSprite.Name = "linkDeleteSprite";
            this.linkDeleteSprite.Text = "Delete Object";
            this.linkDeleteSprite.Location = new System.Drawing.Point(8, 96);
            this.linkDeleteSprite.Size = new System.Drawing.Size(165, 17);
            this.linkDeleteSprite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeleteSprite_LinkClicked);
            // 
            // linkLabel26
            // 
            this.linkLabel26.Name = "linkLabel26";
            this.linkLabel26.Text = "Copy Object";
            this.linkLabel26.Location = new System.Drawing.Point(178, 8);
            this.linkLabel26.Size = new System.Drawing.Size(165, 17);
            this.linkLabel26.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel26_LinkClicked);
            // 
            // linkLabel27
            // 
            this.linkLabel27.Name = "linkLabel27";
            this.linkLabel27.Text = "Cut Object";
            this.linkLabel27.Location = new System.Drawing.Point(178, 30);
            this.linkLabel27.Size = new System.Drawing.Size(165, 17);
            this.linkLabel27.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel27_LinkClicked);
            // 
            // linkPasteSprite
            // 
            this.linkPasteSprite.Name = "linkPasteSprite";
            this.linkPasteSprite.Text = "Paste Object";
            this.linkPasteSprite.Location = new System.Drawing.Point(178, 52);
            this.linkPasteSprite.Size = new System.Drawing.Size(165, 17);
            this.linkPasteSprite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPasteSprite_LinkClicked);
            // 
            // linkExportFocusSprite
            // 
            this.linkExportFocusSprite.Name = "linkExportFocusSprite";
            this.linkExportFocusSprite.Text = "Save Object as Template";
            this.linkExportFocusSprite.Location = new System.Drawing.Point(178, 74);
            this.linkExportFocusSprite.Size = new System.Drawing.Size(165, 17);
            this.linkExportFocusSprite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExportFocusSprite_LinkClicked);
            // 
            // linkExporEffects
            // 
            this.linkExporEffects.Name = "linkExporEffects";
            this.linkExporEffects.Text = "Save Effects as Template";
            this.linkExporEffects.Location = new System.Drawing.Point(178, 96);
            this.linkExporEffects.Size = new System.Drawing.Size(165, 17);
            this.linkExporEffects.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExporEffects_LinkClicked);
            // 
            // transitionWindowDefault
            // 
            this.transitionWindowDefault.Name = "transitionWindowDefault";
            this.transitionWindowDefault.Location = new System.Drawing.Point(360, 8);
            this.transitionWindowDefault.Size = new System.Drawing.Size(72, 92);
            this.transitionWindowDefault.DragDrop += new System.Windows.Forms.DragEventHandler(this.transitionWindowDefault_DragDrop);
            // 
            // tabTextEdit
            // 
            this.tabTextEdit.Name = "tabTextEdit";
            this.tabTextEdit.Text = "Text";
            // 
            // tabBmpTextEdit
            // 
            this.tabBmpTextEdit.Name = "tabBmpTextEdit";
            this.tabBmpTextEdit.Text = "BMP Text";
            // 
            // tabTemplates
            // 
            this.tabTemplates.Name = "tabTemplates";
            this.tabTemplates.Text = "Templates";
            // 
            // pnlFrames
            // 
            this.pnlFrames.Name = "pnlFrames";
            this.pnlFrames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFrames.AutoScroll = true;
            this.pnlFrames.AllowDrop = true;
            this.pnlFrames.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlFrames_DragDrop);
            this.pnlFrames.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlFrames_DragEnter);
            // 
            // pnlTransitions
            // 
            this.pnlTransitions.Name = "pnlTransitions";
            this.pnlTransitions.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlTransitions.Size = new System.Drawing.Size(250, 300);
            this.pnlTransitions.AutoScroll = true;
            this.pnlTransitions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlTransitions_MouseDown);
            // 
            // listBoxTransitions
            // 
            this.listBoxTransitions.Name = "listBoxTransitions";
            this.listBoxTransitions.Dock = System.Windows.Forms.DockStyle.Right;
            this.listBoxTransitions.Size = new System.Drawing.Size(90, 300);
            this.listBoxTransitions.Items.AddRange(new object[] { "Wipes", "Pushes", "Slides", "Expands", "Shrinks", "Rotates", "Special", "Dissolves", "Flips", "Blinds" });
            this.listBoxTransitions.SelectedIndexChanged += new System.EventHandler(this.listBoxTransitions_SelectedIndexChanged);
            // 
            // pnlFrameLinks
            // 
            this.pnlFrameLinks.Controls.Add(this.linkSaveMovie2);
            this.pnlFrameLinks.Controls.Add(this.linkExportFrames);
            this.pnlFrameLinks.Controls.Add(this.linkLabelAddImgFrame);
            this.pnlFrameLinks.Controls.Add(this.linkPasteFrame);
            this.pnlFrameLinks.Controls.Add(this.linkCopyFrame);
            this.pnlFrameLinks.Controls.Add(this.linkCutFrame);
            this.pnlFrameLinks.Controls.Add(this.linkDeleteFrame);
            this.pnlFrameLinks.Controls.Add(this.linkLabel1);
            this.pnlFrameLinks.Controls.Add(this.linkLabel24);
            this.pnlFrameLinks.Name = "pnlFrameLinks";
            this.pnlFrameLinks.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFrameLinks.Size = new System.Drawing.Size(140, 300);
            // 
            // linkLabel24
            // 
            this.linkLabel24.Name = "linkLabel24";
            this.linkLabel24.Text = "Add Frame";
            this.linkLabel24.Location = new System.Drawing.Point(8, 8);
            this.linkLabel24.Size = new System.Drawing.Size(125, 17);
            this.linkLabel24.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel24_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "Insert Frame";
            this.linkLabel1.Location = new System.Drawing.Point(8, 30);
            this.linkLabel1.Size = new System.Drawing.Size(125, 17);
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // linkDeleteFrame
            // 
            this.linkDeleteFrame.Name = "linkDeleteFrame";
            this.linkDeleteFrame.Text = "Delete Frame";
            this.linkDeleteFrame.Location = new System.Drawing.Point(8, 52);
            this.linkDeleteFrame.Size = new System.Drawing.Size(125, 17);
            this.linkDeleteFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDeleteFrame_LinkClicked);
            // 
            // linkCutFrame
            // 
            this.linkCutFrame.Name = "linkCutFrame";
            this.linkCutFrame.Text = "Cut Frame";
            this.linkCutFrame.Location = new System.Drawing.Point(8, 74);
            this.linkCutFrame.Size = new System.Drawing.Size(125, 17);
            this.linkCutFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCutFrame_LinkClicked);
            // 
            // linkCopyFrame
            // 
            this.linkCopyFrame.Name = "linkCopyFrame";
            this.linkCopyFrame.Text = "Copy Frame";
            this.linkCopyFrame.Location = new System.Drawing.Point(8, 96);
            this.linkCopyFrame.Size = new System.Drawing.Size(125, 17);
            this.linkCopyFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCopyFrame_LinkClicked);
            // 
            // linkPasteFrame
            // 
            this.linkPasteFrame.Name = "linkPasteFrame";
            this.linkPasteFrame.Text = "Paste Frame";
            this.linkPasteFrame.Location = new System.Drawing.Point(8, 118);
            this.linkPasteFrame.Size = new System.Drawing.Size(125, 17);
            this.linkPasteFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkPasteFrame_LinkClicked);
            // 
            // linkLabelAddImgFrame
            // 
            this.linkLabelAddImgFrame.Name = "linkLabelAddImgFrame";
            this.linkLabelAddImgFrame.Text = "Add Image Frames";
            this.linkLabelAddImgFrame.Location = new System.Drawing.Point(8, 140);
            this.linkLabelAddImgFrame.Size = new System.Drawing.Size(125, 17);
            this.linkLabelAddImgFrame.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddImgFrame_LinkClicked);
            // 
            // linkExportFrames
            // 
            this.linkExportFrames.Name = "linkExportFrames";
            this.linkExportFrames.Text = "Export Movie";
            this.linkExportFrames.Location = new System.Drawing.Point(8, 162);
            this.linkExportFrames.Size = new System.Drawing.Size(125, 17);
            this.linkExportFrames.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExportFrames_LinkClicked);
            // 
            // linkSaveMovie2
            // 
            this.linkSaveMovie2.Name = "linkSaveMovie2";
            this.linkSaveMovie2.Text = "Save Movie";
            this.linkSaveMovie2.Location = new System.Drawing.Point(8, 184);
            this.linkSaveMovie2.Size = new System.Drawing.Size(125, 17);
            this.linkSaveMovie2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSaveMovie2_LinkClicked);
            // 
            // contextMenuEffects
            // 
            this.contextMenuEffects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RemoveFX,
            this.AddAppearFX,
            this.AddDisappearFX,
            this.AddOtherFX});
            this.contextMenuEffects.Name = "contextMenuEffects";
            this.contextMenuEffects.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuEffects_ItemClicked);
            // 
            // RemoveFX
            // 
            this.RemoveFX.Name = "RemoveFX";
            this.RemoveFX.Text = "Remove Effect";
            // 
            // AddAppearFX
            // 
            this.AddAppearFX.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MoveIn,
            this.ScaleIn,
            this.FadeIn,
            this.MoveInAndRotate,
            this.ScaleInAndRotate,
            this.FadeInAndRotate,
            this.MoveAndFadeIn,
            this.MoveAndScaleInAndRotate});
            this.AddAppearFX.Name = "AddAppearFX";
            this.AddAppearFX.Text = "Add Appear Effect";
            this.AddAppearFX.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.AddAppearFX_DropDownItemClicked);
            // 
            // MoveIn
            // 
            this.MoveIn.Name = "MoveIn";
            this.MoveIn.Text = "Move In";
            // 
            // ScaleIn
            // 
            this.ScaleIn.Name = "ScaleIn";
            this.ScaleIn.Text = "Scale In";
            // 
            // FadeIn
            // 
            this.FadeIn.Name = "FadeIn";
            this.FadeIn.Text = "Fade In";
            // 
            // MoveInAndRotate
            // 
            this.MoveInAndRotate.Name = "MoveInAndRotate";
            this.MoveInAndRotate.Text = "Move In and Rotate";
            // 
            // ScaleInAndRotate
            // 
            this.ScaleInAndRotate.Name = "ScaleInAndRotate";
            this.ScaleInAndRotate.Text = "Scale In and Rotate";
            // 
            // FadeInAndRotate
            // 
            this.FadeInAndRotate.Name = "FadeInAndRotate";
            this.FadeInAndRotate.Text = "Fade In and Rotate";
            // 
            // MoveAndFadeIn
            // 
            this.MoveAndFadeIn.Name = "MoveAndFadeIn";
            this.MoveAndFadeIn.Text = "Move and Fade In";
            // 
            // MoveAndScaleInAndRotate
            // 
            this.MoveAndScaleInAndRotate.Name = "MoveAndScaleInAndRotate";
            this.MoveAndScaleInAndRotate.Text = "Move, Scale In and Rotate";
            // 
            // AddDisappearFX
            // 
            this.AddDisappearFX.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MoveOut,
            this.ScaleOut,
            this.FadeOut,
            this.ScaleOutAndRotate,
            this.FadeOutAndRotate,
            this.MoveAndFadeOut,
            this.MoveAndScaleOutAndRotate});
            this.AddDisappearFX.Name = "AddDisappearFX";
            this.AddDisappearFX.Text = "Add Disappear Effect";
            this.AddDisappearFX.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.AddDisappearFX_DropDownItemClicked);
            // 
            // MoveOut
            // 
            this.MoveOut.Name = "MoveOut";
            this.MoveOut.Text = "Move Out";
            // 
            // ScaleOut
            // 
            this.ScaleOut.Name = "ScaleOut";
            this.ScaleOut.Text = "Scale Out";
            // 
            // FadeOut
            // 
            this.FadeOut.Name = "FadeOut";
            this.FadeOut.Text = "Fade Out";
            // 
            // ScaleOutAndRotate
            // 
            this.ScaleOutAndRotate.Name = "ScaleOutAndRotate";
            this.ScaleOutAndRotate.Text = "Scale Out and Rotate";
            // 
            // FadeOutAndRotate
            // 
            this.FadeOutAndRotate.Name = "FadeOutAndRotate";
            this.FadeOutAndRotate.Text = "Fade Out and Rotate";
            // 
            // MoveAndFadeOut
            // 
            this.MoveAndFadeOut.Name = "MoveAndFadeOut";
            this.MoveAndFadeOut.Text = "Move and Fade Out";
            // 
            // MoveAndScaleOutAndRotate
            // 
            this.MoveAndScaleOutAndRotate.Name = "MoveAndScaleOutAndRotate";
            this.MoveAndScaleOutAndRotate.Text = "Move, Scale Out and Rotate";
            // 
            // AddOtherFX
            // 
            this.AddOtherFX.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MoveTo,
            this.Rotate});
            this.AddOtherFX.Name = "AddOtherFX";
            this.AddOtherFX.Text = "Add Other Effect";
            this.AddOtherFX.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.AddOtherFX_DropDownItemClicked);
            // 
            // MoveTo
            // 
            this.MoveTo.Name = "MoveTo";
            this.MoveTo.Text = "Move To";
            // 
            // Rotate
            // 
            this.Rotate.Name = "Rotate";
            this.Rotate.Text = "Rotate";
            // 
            // contextMenuFrame
            // 
            this.contextMenuFrame.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiFrameObjectRemove,
            this.tsiFrameObjectCopy,
            this.tsiFrameObjectCut,
            this.tsiFrameObjectPaste,
            this.tsiFrameObjectSaveAs,
            this.tsiFrameSaveZoomed,
            this.tsiFrameObjectFillEffect});
            this.contextMenuFrame.Name = "contextMenuFrame";
            this.contextMenuFrame.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuFrame_ItemClicked);
            this.contextMenuFrame.MouseLeave += new System.EventHandler(this.contextMenuFrame_MouseLeave);
            // 
            // tsiFrameObjectRemove
            // 
            this.tsiFrameObjectRemove.Name = "tsiFrameObjectRemove";
            this.tsiFrameObjectRemove.Text = "Remove";
            // 
            // tsiFrameObjectCopy
            // 
            this.tsiFrameObjectCopy.Name = "tsiFrameObjectCopy";
            this.tsiFrameObjectCopy.Text = "Copy";
            // 
            // tsiFrameObjectCut
            // 
            this.tsiFrameObjectCut.Name = "tsiFrameObjectCut";
            this.tsiFrameObjectCut.Text = "Cut";
            // 
            // tsiFrameObjectPaste
            // 
            this.tsiFrameObjectPaste.Name = "tsiFrameObjectPaste";
            this.tsiFrameObjectPaste.Text = "Paste";
            // 
            // tsiFrameObjectSaveAs
            // 
            this.tsiFrameObjectSaveAs.Name = "tsiFrameObjectSaveAs";
            this.tsiFrameObjectSaveAs.Text = "Save Frame As...";
            // 
            // tsiFrameSaveZoomed
            // 
            this.tsiFrameSaveZoomed.Name = "tsiFrameSaveZoomed";
            this.tsiFrameSaveZoomed.Text = "Save Zoomed Frame As...";
            // 
            // tsiFrameObjectFillEffect
            // 
            this.tsiFrameObjectFillEffect.Name = "tsiFrameObjectFillEffect";
            this.tsiFrameObjectFillEffect.Text = "Fill Effects...";
            // 
            // colorDialog1
            // 
            // 
            // fontDialog1
            // 
            // 
            // saveFileDialog1
            // 
            // 
            // playtimer
            // 
            this.playtimer.Interval = 33;
            this.playtimer.Tick += new System.EventHandler(this.playtimer_Tick);
            // 
            // UserControlME3
            // 
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnlPalette);
            this.Controls.Add(this.toolStripMode);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "UserControlME3";
            this.Size = new System.Drawing.Size(1000, 700);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.contextMenuFrame.ResumeLayout(false);
            this.contextMenuEffects.ResumeLayout(false);
            this.pnlFrameLinks.ResumeLayout(false);
            this.pnlTransitions.ResumeLayout(false);
            this.pnlFrames.ResumeLayout(false);
            this.tabTemplates.ResumeLayout(false);
            this.tabBmpTextEdit.ResumeLayout(false);
            this.tabTextEdit.ResumeLayout(false);
            this.tabDefault.ResumeLayout(false);
            this.tabTimeline.ResumeLayout(false);
            this.tabFrameProps.ResumeLayout(false);
            this.xpPanelFrames.ResumeLayout(false);
            this.frameWindowShadow.ResumeLayout(false);
            this.pnlFrameEdit.ResumeLayout(false);
            this.pnlStart.ResumeLayout(false);
            this.pnlRecent.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.toolStripPalette.ResumeLayout(false);
            this.pnlPalette.ResumeLayout(false);
            this.toolStripMode.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsmiNew;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exportMovieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spriteUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spriteDownToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spriteLeftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spriteRightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signPropertyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultSignSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addBMPFontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton zoomInToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomOutToolStripButton;
        private System.Windows.Forms.ToolStripButton pixelatedToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton playStripButton;
        private System.Windows.Forms.ToolStripButton stopStripButton;
        private System.Windows.Forms.ToolStripButton rewindStripButton;
        private System.Windows.Forms.ToolStripButton backStripButton;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton playToolStripButton;
        private System.Windows.Forms.ToolStrip toolStripMode;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripArtisticText;
        private System.Windows.Forms.ToolStripButton toolStripButtonBMPFont;
        private System.Windows.Forms.ToolStripSplitButton tssbDates;
        private System.Windows.Forms.ToolStripMenuItem shortDateRegionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem longDateRegionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yearAndMonthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monthNameabrevToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem monthToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dayNamefullToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat13ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateFormat14ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton tssbTime;
        private System.Windows.Forms.ToolStripMenuItem timeFormat0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timeFormat7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton tssbTemp;
        private System.Windows.Forms.ToolStripMenuItem tempFormat0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tempFormat1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tempFormat2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tempFormat3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton toolStripFill;
        private System.Windows.Forms.ToolStripMenuItem fillColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillEffectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noFillToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transparentToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem opacityToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fillOpacity10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton toolStripOutlineSettings;
        private System.Windows.Forms.ToolStripMenuItem lineColorStripTextBox;
        private System.Windows.Forms.ToolStripMenuItem thicknessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thickness9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem thicknessMoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noOutlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opacityToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lineOpacity10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton shadowToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem offsetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowColorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem noShadowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opacityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shadowOpacity10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton fontToolStripButton;
        private System.Windows.Forms.ToolStripSplitButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem regularToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem ellipseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem basicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape12ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape13ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape14ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shape15ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripAddImage;
        private System.Windows.Forms.ToolStripButton toolStripAddVideo;
        private System.Windows.Forms.ToolStripDropDownButton tsiArrange;
        private System.Windows.Forms.ToolStripMenuItem tsiBringToFront;
        private System.Windows.Forms.ToolStripMenuItem tsiSendToBack;
        private System.Windows.Forms.ToolStripMenuItem tsiBringForward;
        private System.Windows.Forms.ToolStripMenuItem tsiSendBackward;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectPosition;
        private System.Windows.Forms.ToolStripMenuItem position0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position6ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position7ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position9ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem position10ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectSize;
        private System.Windows.Forms.ToolStripMenuItem size0ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem size1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem size2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem size3ToolStripMenuItem;
        private System.Windows.Forms.Panel pnlPalette;
        private System.Windows.Forms.ToolStrip toolStripPalette;
        private System.Windows.Forms.ToolStripButton paletteButton0;
        private System.Windows.Forms.ToolStripButton paletteButton1;
        private System.Windows.Forms.ToolStripButton paletteButton2;
        private System.Windows.Forms.ToolStripButton paletteButton3;
        private System.Windows.Forms.ToolStripButton paletteButton4;
        private System.Windows.Forms.ToolStripButton paletteButton5;
        private System.Windows.Forms.ToolStripButton paletteButton6;
        private System.Windows.Forms.ToolStripButton paletteButton7;
        private System.Windows.Forms.ToolStripButton paletteButton8;
        private System.Windows.Forms.ToolStripButton paletteButton9;
        private System.Windows.Forms.ToolStripButton paletteButton10;
        private System.Windows.Forms.ToolStripButton paletteButton11;
        private System.Windows.Forms.ToolStripButton paletteButton12;
        private System.Windows.Forms.ToolStripButton paletteButton13;
        private System.Windows.Forms.ToolStripButton paletteButton14;
        private System.Windows.Forms.ComboBox cbPalettes;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel pnlRecent;
        private System.Windows.Forms.Panel pnlStart;
        private System.Windows.Forms.PictureBox pbNewMovie;
        private System.Windows.Forms.LinkLabel linkNewMovie;
        private System.Windows.Forms.PictureBox pbOpenMovie;
        private System.Windows.Forms.LinkLabel linkOpenMovie;
        private System.Windows.Forms.PictureBox pbSaveMovie;
        private System.Windows.Forms.LinkLabel linkSaveMovie;
        private System.Windows.Forms.LinkLabel linkExportMovie;
        private System.Windows.Forms.LinkLabel linkDeleteMovie;
        private System.Windows.Forms.LinkLabel linkImportTemplate;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.Panel pnlFrameEdit;
        private System.Windows.Forms.Panel frameWindowShadow;
        private ezMELibrary.FrameWindow frameWindow;
        private System.Windows.Forms.Panel xpPanelFrames;
        private System.Windows.Forms.SplitContainer splitContainer13;
        private System.Windows.Forms.TabControl tabFrameProps;
        private System.Windows.Forms.TabPage tabTimeline;
        private ezMELibrary.TimeLine timeLine1;
        private System.Windows.Forms.TabPage tabDefault;
        private System.Windows.Forms.LinkLabel linkAddEditFrame;
        private System.Windows.Forms.LinkLabel linkInsertEditFrame;
        private System.Windows.Forms.LinkLabel linkDeleteEditFrame;
        private System.Windows.Forms.LinkLabel linkExportEditFrame;
        private System.Windows.Forms.LinkLabel linkDeleteSprite;
        private System.Windows.Forms.LinkLabel linkLabel26;
        private System.Windows.Forms.LinkLabel linkLabel27;
        private System.Windows.Forms.LinkLabel linkPasteSprite;
        private System.Windows.Forms.LinkLabel linkExportFocusSprite;
        private System.Windows.Forms.LinkLabel linkExporEffects;
        private ezMELibrary.TransitionWindow transitionWindowDefault;
        private System.Windows.Forms.TabPage tabTextEdit;
        private System.Windows.Forms.TabPage tabBmpTextEdit;
        private System.Windows.Forms.TabPage tabTemplates;
        private System.Windows.Forms.FlowLayoutPanel pnlFrames;
        private System.Windows.Forms.FlowLayoutPanel pnlTransitions;
        private System.Windows.Forms.ListBox listBoxTransitions;
        private System.Windows.Forms.Panel pnlFrameLinks;
        private System.Windows.Forms.LinkLabel linkLabel24;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkDeleteFrame;
        private System.Windows.Forms.LinkLabel linkCutFrame;
        private System.Windows.Forms.LinkLabel linkCopyFrame;
        private System.Windows.Forms.LinkLabel linkPasteFrame;
        private System.Windows.Forms.LinkLabel linkLabelAddImgFrame;
        private System.Windows.Forms.LinkLabel linkExportFrames;
        private System.Windows.Forms.LinkLabel linkSaveMovie2;
        private System.Windows.Forms.ContextMenuStrip contextMenuEffects;
        private System.Windows.Forms.ToolStripMenuItem RemoveFX;
        private System.Windows.Forms.ToolStripMenuItem AddAppearFX;
        private System.Windows.Forms.ToolStripMenuItem MoveIn;
        private System.Windows.Forms.ToolStripMenuItem ScaleIn;
        private System.Windows.Forms.ToolStripMenuItem FadeIn;
        private System.Windows.Forms.ToolStripMenuItem MoveInAndRotate;
        private System.Windows.Forms.ToolStripMenuItem ScaleInAndRotate;
        private System.Windows.Forms.ToolStripMenuItem FadeInAndRotate;
        private System.Windows.Forms.ToolStripMenuItem MoveAndFadeIn;
        private System.Windows.Forms.ToolStripMenuItem MoveAndScaleInAndRotate;
        private System.Windows.Forms.ToolStripMenuItem AddDisappearFX;
        private System.Windows.Forms.ToolStripMenuItem MoveOut;
        private System.Windows.Forms.ToolStripMenuItem ScaleOut;
        private System.Windows.Forms.ToolStripMenuItem FadeOut;
        private System.Windows.Forms.ToolStripMenuItem ScaleOutAndRotate;
        private System.Windows.Forms.ToolStripMenuItem FadeOutAndRotate;
        private System.Windows.Forms.ToolStripMenuItem MoveAndFadeOut;
        private System.Windows.Forms.ToolStripMenuItem MoveAndScaleOutAndRotate;
        private System.Windows.Forms.ToolStripMenuItem AddOtherFX;
        private System.Windows.Forms.ToolStripMenuItem MoveTo;
        private System.Windows.Forms.ToolStripMenuItem Rotate;
        private System.Windows.Forms.ContextMenuStrip contextMenuFrame;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectRemove;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectCopy;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectCut;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectPaste;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameSaveZoomed;
        private System.Windows.Forms.ToolStripMenuItem tsiFrameObjectFillEffect;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer playtimer;
    }
}
