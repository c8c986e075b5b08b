/*
 * A user control for a frame-based movie editor that ties a colour palette, a frame list, a frame
 * editing window, a timeline, a sprite property view and two text editors to the frames of a
 * loaded movie file. State is shared through selectedFrame, a zero-based index kept in step with
 * SelectedFrame and frameWindow.frame, while click handlers receive one-based frame numbers. Each
 * child panel of pnlFrames is expected to hold a TransitionWindow at position 0 and a
 * FrameWindowPanel at position 1. Editor changes flow from the focus sprite into its draw object,
 * then into repaints of the edit window and the frame thumbnails. The constructor must run
 * InitializeComponent before the panel set-up methods, because they touch designer-created
 * controls.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using ezMELibrary.MEDClasses;
using ezMELibrary;

namespace ezMELibrary
{
    public partial class UserControlME3 : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Subscriptions go into the private delegate bg rather than a compiler-generated backing
        /// field.
        /// </summary>
        public event OnRenderEventHandler OnRender
        {
            add { bg += value; }
            remove { bg -= value; }
        }

        /// <summary>
        /// Subscriptions go into the private delegate bh, which FireExportToMovieLibraryEvent
        /// invokes.
        /// </summary>
        public event ExportMovieToLibraryHandler OnExportMovieLibrary
        {
            add { bh += value; }
            remove { bh -= value; }
        }

        private IContainer components = null;
        private ProgramOptions options = new ProgramOptions();
        private FormProgress formProgress = new FormProgress();
        /// <summary>
        /// Zero-based index into the movie's frames and into pnlFrames.Controls; -1 means no frame
        /// is selected.
        /// </summary>
        private int selectedFrame = -1;
        private FrameObject SelectedFrame = null;
        /// <summary>
        /// Collects frameWindow.FrameChanged each time a frame is double-clicked, so edits made
        /// before switching frames are not lost.
        /// </summary>
        private Boolean movieChanged = false;
        private FrameObject copiedFrame = null;
        private SpriteObject copiedSprite = null;
        private float copiedSpriteX = 0;
        private float copiedSpriteY = 0;
        private int daysleft = 0;
        private bool demomode = false;
        /// <summary>
        /// The palette button that had the mouse pressed on it; mi_MouseDown sets it, and a
        /// mouse-up or a started drag clears it.
        /// </summary>
        private System.Windows.Forms.ToolStripButton sourceControl = null;
        private MEUtils utils = new MEUtils();
        private string movFileName = "NewMovie.me3";
        private Random rnd = new Random();
        private Renderer renderer = new Renderer();
        /// <summary>
        /// The undo manager is rooted at the executable's folder and is handed to frameWindow, so
        /// both share one undo history.
        /// </summary>
        public UndoManager undoMgr = new UndoManager(Path.GetDirectoryName(Application.ExecutablePath));
        private SpritesView spritesView = new SpritesView();
        private TemplatesView templatesView = new TemplatesView();
        private RtfEditor textEditor = new RtfEditor();
        private UserControlBMPTextEdit bmpTextEditor = new UserControlBMPTextEdit();
        private FrameSelectPanel framesSelect = new FrameSelectPanel();
        private ShadowSettings shadowSettings = new ShadowSettings();
        private MovieFile medFile = null;
        private int defaultWidth = 0;
        private int defaultHeight = 0;
        private int ExportMoiveSizeLimit = 0;
        private MouseButtons mouseButton = MouseButtons.None;
        private OnRenderEventHandler bg = null;
        private ExportMovieToLibraryHandler bh = null;
 
        /// <summary>
        /// Frames per second used to turn a crawl's pixel distance into a duration in CreateNewFX.
        /// </summary>
        private float TargetFrameRate = 30; // for electronic signs

        public void LunchWithoutGalraNo()
        {
            GalraNo.GalraNoSettings.LaunchWithoutGalraNo = true;
        }

        public void LunchWithoutGalraNoEnableAviOutput()
        {
            GalraNo.GalraNoSettings.LaunchWithoutGalraNo = true;
            GalraNo.GalraNoSettings.AVIOutput = true;
        }

        /// <summary>
        /// The null check means nothing is called, and no exception is thrown, when no handler is
        /// subscribed.
        /// </summary>
        public void FireExportToMovieLibraryEvent(String filename)
        {
            if (bh != null)
            {
                bh(filename);
            }
        }

        /// <summary>
        /// medFile is still null here, so the frame edit panel takes its size from options.Sign and
        /// InitFramesTab does not attach a movie.
        /// </summary>
        public UserControlME3()
		{
            selectedFrame = -1;
			SelectedFrame = null;
			InitializeComponent();
            RefreshRecentMoviesPanel();
			InitalizeFrameEditPanel(options.Editor.Zoom);
			InitFramesTab();

		}

		//refresh the recent movies
        public int RefreshRecentMoviesPanel()
        {
            // Only empties the panel, and the result is always 0.
            pnlRecent.Controls.Clear();
            return 0;
        }

        private void RepositionFramePanel()
        {
            // Centres the frame window in the edit panel. For example, a panel 400 wide with a
            // window 300 wide gives left 50; a window wider than the panel clamps to 0, so its
            // left edge stays visible.
            int newleft = pnlFrameEdit.Width / 2 - frameWindow.Width / 2;
            if (newleft < 0) newleft = 0;

            int newtop = pnlFrameEdit.Height / 2 - frameWindow.Height / 2;
            if (newtop < 0) newtop = 0;

            frameWindow.Left = newleft;
            frameWindow.Top = newtop;
            // The shadow sits 4 pixels down and right of the window and takes the same size.
            frameWindowShadow.Left = frameWindow.Left + 4;
            frameWindowShadow.Top = frameWindow.Top + 4;
            frameWindowShadow.Width = frameWindow.Width;
            frameWindowShadow.Height = frameWindow.Height;
        }

		private void CreatePaletteImages(Color[] colors)
		{
			// Button i shows palette colour i; the last button gets no new image, but every
			// button, the last included, gets the mouse handlers.
			int cnt = toolStripPalette.Items.Count;
			for (int i = 0; i < cnt; i++)
			{
				ToolStripItem bt = toolStripPalette.Items[i];
				Bitmap bm = new Bitmap(14, 14);
				if (i != (cnt - 1))
				{
					Graphics gr = Graphics.FromImage(bm);
					gr.Clear(options.palette.items[options.palette.selected].Colors[i]);
					gr.Dispose();
					JBitmap jbm = new JBitmap(bm);
                    bt.Image = (Image)(jbm.ZoomedBitmap(1, false, options.Sign.SignType));
				}
				bt.MouseDown += new MouseEventHandler(mi_MouseDown);
				bt.MouseUp += new MouseEventHandler(mi_MouseUp);
				bt.MouseLeave += new EventHandler(mi_MouseLeave);
			}
		}

		private void mi_MouseLeave(object sender, EventArgs e)
		{
			// A drag only begins when the left button was pressed on this same button and the
			// pointer then leaves it. The dragged data is the palette Color.
			if (mouseButton == MouseButtons.Left)
			{
				if (sourceControl == sender)
				{
					int i = GetPaletteButtonIndex(sender);
					if (i >= 0 && i < toolStripPalette.Items.Count)
					{
                        this.DoDragDrop((object)options.palette.items[options.palette.selected].Colors[i], DragDropEffects.Move);
						sourceControl = null;
					}
				}
			}
		}

		private int GetPaletteButtonIndex(Object bt)
		{
			// Returns the button's position, or Items.Count when sender is not in the strip, so
			// the result is never negative.
			int cnt = -1;
			cnt = 0;
			while (cnt < (toolStripPalette.Items.Count))
			{
				if (bt == toolStripPalette.Items[cnt])
				{
					break;
				}
				cnt ++;
			}
			return cnt;
		}

		private void mi_MouseUp(object sender, MouseEventArgs e)
		{
			// Acts only after mi_MouseDown has recorded a source button. Clearing it first stops a
			// later leave event from starting a drag.
			if (sourceControl == null)
				return;

			sourceControl = null;
			mouseButton = e.Button;
			int index = -1;
			index = GetPaletteButtonIndex(sender);
			if (index < 0)
				return;
			if (e.Button == MouseButtons.Right)
			{
                // Right-click colour editing applies only to palettes whose selected index is 12
                // or higher; lower palettes are left unchanged.
                if (options.palette.selected < 12)
                    return;
				colorDialog1.Color = options.palette.items[options.palette.selected].Colors[index];
				colorDialog1.AllowFullOpen = true;
				colorDialog1.AnyColor  = true;
				colorDialog1.FullOpen = true;
				DialogResult dr = colorDialog1.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
                    options.palette.items[options.palette.selected].Colors[index] = colorDialog1.Color;
                    // Button images are rebuilt so the edited colour shows at once.
                    CreatePaletteImages(options.palette.items[options.palette.selected].Colors);
				}
			}
			else
			{
                Color c = options.palette.items[options.palette.selected].Colors[index];
				//set color to selected sprite's fill
				if (frameWindow.FocusSprite != null)
				{
					// Transparent is applied as zero fill opacity rather than as a fill colour,
					// and it also becomes the default opacity for new objects.
					if (c == Color.Transparent)
					{
						OpacityChange(0, OpacityFlags.OP_FILL);
						options.Object.Opacity = 0;
					}
					else
					{
						FillColorChange(c);
						options.Object.Color = c;
						options.Object.fill.Color1 = c;
						options.Object.fill.EffectType = MEDClasses.FillEffect.FillEffectType.SolidColor;

						options.Object.fill.Color1 = c;
					}
					UpdateControls();
				}
				else
				{
					// With no focused sprite, the click sets the frame background instead; an undo
					// step is recorded before the change.
					if (frameWindow.frame != null)
					{
						frameWindow.addFrameUndo();
						frameWindow.frame.BackColor= c;
						frameWindow.UpdateImage(true);
						framesSelect.UpdateImage(selectedFrame);
					}
				}
			}
		}

		private void mi_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// A sender that is not a ToolStripButton throws on the cast. The empty catch then
				// leaves sourceControl and mouseButton as they were.
				sourceControl = (ToolStripButton)sender;
				mouseButton = e.Button;
			}
			catch
			{
			}
		}

		private void InitializeSpritesTable()
		{
			FrameObject newFrame = frameWindow.frame;
		}

		private void InitPropertiesView()
		{
			spritesView.Dock = DockStyle.Fill;
            // Each handler is removed before it is added, so re-running initialisation does not
            // subscribe it twice.
            spritesView.OnPropertyValueChanged -= new SpritesView.OnPropertyValueChangedEventHandler(spritesView_OnPropertyValueChanged);
			spritesView.OnPropertyValueChanged +=new SpritesView.OnPropertyValueChangedEventHandler(spritesView_OnPropertyValueChanged);
			spritesView.OnBeforePropertyValueChange -= new SpritesView.OnPrePropertyValueChangedEventHandler(spritesView_OnBeforePropertyValueChange);
			spritesView.OnBeforePropertyValueChange += new SpritesView.OnPrePropertyValueChangedEventHandler(spritesView_OnBeforePropertyValueChange);
			spritesView.OnEffectDoubleClicked -= new SpritesView.OnEffectDoubleClickEventHandler(spritesView_OnEffectDoubleClicked);
			spritesView.OnEffectDoubleClicked +=new SpritesView.OnEffectDoubleClickEventHandler(spritesView_OnEffectDoubleClicked);
			splitContainer13.Panel2.Controls.Add(spritesView);
		}

		/// <summary>
		/// The codes 1, 2 and 4 choose a frame, sprite or object undo step; any other code records
		/// nothing.
		/// </summary>
		private void spritesView_OnBeforePropertyValueChange(int ItemType) 
		{
			switch (ItemType) 
			{
				case 1:
					frameWindow.addFrameUndo();
					break;
				case 2:
					frameWindow.addSpriteUndo();
					break;
				case 4:
					frameWindow.addObjectUndo();
					break;
			}
		}

		private void spritesView_OnEffectDoubleClicked(string EffectName) 
		{
			Boolean timeLineUpdateRequired = false;
			// The effect is added to the timeline's focus sprite, not to the frame window's.
			SpriteObject selectedSprite = timeLine1.focusSprite;
			FXObject selectedEffect = timeLine1.focusFX;
			if (selectedSprite == null)
				return;
			// Playback is stopped before the sprite's effect list is changed.
			PlayStop();
			FXObject effect = CreateNewFX(selectedSprite, EffectName);
			// With Alt held, the effect is created but not added, and the timeline is not
			// refreshed.
			if (utils.AltKeyIsDown())
			{
				//do nothing
			}
			else
			{
				frameWindow.addSpriteUndo();
				// A crawl effect replaces every effect on the sprite. Any other effect removes
				// only crawl effects, and only when the owning frame reports a crawl for this
				// sprite, so a crawl and other effects are not kept together there.
				if (effect.effType == FXType.ftCroll)
				{
					selectedSprite.ClearEffects();
				}
				else
				{
					if (selectedSprite.OwnerFrame().GetCrawlEffect(selectedSprite) != null)
					{
						// The loops run downward, so removing at i skips no entry.
						for (int i = selectedSprite.AppFXCount - 1; i >= 0; i--)
						{
							if (selectedSprite.GetAppearFX(i).effType == FXType.ftCroll)
								selectedSprite.RemoveAppearFXAt(i);
						}
						for (int i = selectedSprite.DisFXCount - 1; i >= 0; i--)
						{
							if (selectedSprite.GetDisappearFX(i).effType == FXType.ftCroll)
								selectedSprite.RemoveDisappearFXAt(i);
						}
					}
				}
				selectedSprite.AddEffect(effect);
				timeLineUpdateRequired = true;
			}
			if (timeLineUpdateRequired) 
			{
				// The timeline is rebuilt so the new effect appears, and the first properties tab
				// is shown.
				timeLine1.InitializeView();
				tabFrameProps.SelectTab(0);
			}

		}

		private void InitTextEditView()
		{
			// Anchored top, bottom and left, so the editor stretches vertically but not
			// horizontally.
			textEditor.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			tabTextEdit.Controls.Add(textEditor);
			textEditor.OnRtfTextChanged -= new RtfEditor.OnRtfTextChangedEventHandler(textEditor_OnRtfTextChanged);
			textEditor.OnRtfTextChanged += new RtfEditor.OnRtfTextChangedEventHandler(textEditor_OnRtfTextChanged);
			textEditor.OnLineOffsetChanged -=new RtfEditor.OnLineOffsetChangedEventHandler(textEditor_OnLineOffsetChanged);
			textEditor.OnLineOffsetChanged += new RtfEditor.OnLineOffsetChangedEventHandler(textEditor_OnLineOffsetChanged);
			textEditor.OnRtfFontChanged -=new RtfEditor.OnRtfFontChangedEventHandler(textEditor_OnRtfFontChanged);
			textEditor.OnRtfFontChanged += new RtfEditor.OnRtfFontChangedEventHandler(textEditor_OnRtfFontChanged);
			textEditor.OnRtfFontNameChanged -=new RtfEditor.OnRtfFontNameChangedEventHandler(textEditor_OnRtfFontNameChanged);
			textEditor.OnRtfFontNameChanged +=new RtfEditor.OnRtfFontNameChangedEventHandler(textEditor_OnRtfFontNameChanged);
			textEditor.OnLineAlignmentChanged -= new RtfEditor.OnLineAlignmentChangedEventHandler(textEditor_OnLineAlignmentChanged);
			textEditor.OnLineAlignmentChanged += new RtfEditor.OnLineAlignmentChangedEventHandler(textEditor_OnLineAlignmentChanged);
		}

		private void textEditor_OnLineAlignmentChanged(object sender, EventArgs e, int lineidx, System.Windows.Forms.HorizontalAlignment alignment)
		{
			MEUtils utils = new MEUtils();
			if (frameWindow.frame == null)
				return;
			//Get selected sprite
			SpriteObject sprite = frameWindow.FocusSprite;
			if (sprite == null)
				return;
			if (this.IsText(sprite))
			{
				// Plain text objects store alignment per line through MEUtils.GetAlignment, then
				// redraw their bitmap.
				TextObject text = (TextObject)sprite.DrawObj;
				TextLine tl = text.GetLine(lineidx);
				tl.lineAlignment = utils.GetAlignment(alignment);
				text.redraw = true;
				text.PrepareBitmap();
				frameWindow.UpdateImage(true);
				RepaintMovieFrame(selectedFrame);
				framesSelect.UpdateImage(selectedFrame);
			}
			// Artistic text has a single alignment for the whole object. All three
			// HorizontalAlignment values are mapped.
			if (this.IsArtisticText(sprite))
			{
				ArtisticTextObject at = (ArtisticTextObject)sprite.DrawObj;
				switch(alignment)
				{
					case HorizontalAlignment.Left: 		 at.Alignment = TextAlignment.taLeft; break;
					case HorizontalAlignment.Right: 	 at.Alignment = TextAlignment.taRight; break;
					case HorizontalAlignment.Center: 	 at.Alignment = TextAlignment.taMiddle; break;
				}
				at.PrepareBitmap();
				frameWindow.UpdateImage(true);
				RepaintMovieFrame(selectedFrame);
				framesSelect.UpdateImage(selectedFrame);				
			}
		}

		private void textEditor_OnRtfFontNameChanged(object sender, EventArgs e, string fontname)
		{
			SetFocusSpriteFontName(fontname);
			RepaintMovieFrame(selectedFrame);
			framesSelect.UpdateImage(selectedFrame);
		}

		private void textEditor_OnRtfFontChanged(object sender, EventArgs e)
		{
			// The font is taken from the rich text box's current selection.
			Font font = textEditor.textBox.SelectionFont;
			SetFocusSpriteFont(font);
			RepaintMovieFrame(selectedFrame);
			framesSelect.UpdateImage(selectedFrame);
		}

		private void textEditor_OnRtfTextChanged(object sender, EventArgs e)
		{
			if (frameWindow.FocusSprite == null)
				return;
			// Artistic text receives the plain Lines array, while plain text objects receive the
			// whole editor so formatting can be read. Other draw object types are ignored.
			switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtArtisticText:
					SetFocusSpriteText(textEditor.textBox.Lines);
					RepaintMovieFrame(selectedFrame);
					framesSelect.UpdateImage(selectedFrame);
					// Focus returns to the text box after the repaints, so typing can continue.
					textEditor.textBox.Focus();
					break;
				case DrawObject.DrawObjectType.dtText:
					SetFocusSpriteText(textEditor);
					RepaintMovieFrame(selectedFrame);
					framesSelect.UpdateImage(selectedFrame);
					textEditor.textBox.Focus();
					break;
			}
		}

		/// <summary>
		/// Shifts one line of the focused plain text sprite and resizes the sprite to the new text
		/// height.
		/// </summary>
		private void SetTextLineOffset(int lineidx, int offset)
		{
			MEUtils utils = new MEUtils();
			if (frameWindow.frame == null)
				return;
			//Get selected sprite
			SpriteObject sprite = frameWindow.FocusSprite;
			if (sprite == null)
				return;
			if (!this.IsText(sprite))
				return;
			TextObject text = (TextObject)sprite.DrawObj;
			TextLine tl = text.GetLine(lineidx);
			// The offset is narrowed to sbyte, so values outside -128..127 wrap; for example, 130
			// becomes -126.
			tl.LineOffset = (sbyte)offset;
			text.redraw = true;
			text.PrepareBitmap();
			// If the text produced no bitmap, the sprite height and the edit window are left
			// unchanged.
			if (text.GetBitmap() == null)
				return;
			// The sprite's extra height follows the re-rendered text, so shifted lines are not
			// clipped.
			frameWindow.FocusSprite.exHeight = text.Height;
			frameWindow.UpdateImage(true);
		}

		private void textEditor_OnLineOffsetChanged(object sender, EventArgs e, int lineindex, int offset)
		{
			SetTextLineOffset(lineindex, offset);
			RepaintMovieFrame(selectedFrame);
			framesSelect.UpdateImage(selectedFrame);
		}


		private void InitObjectsPanel()
		{
		}	

		/// <summary>
		/// Clicking a transition selects the frame it belongs to, as a frame click does.
		/// </summary>
		private void FrameWindow_OnTransitionClicked(object sender, EventArgs e, int Index, int Style)
		{
			FrameWindow_OnFrameClicked(sender, e, Index);
		}

		private void DeselectFrame(int index)
		{
			// Controls[0] is the transition strip and Controls[1] the frame thumbnail within each
			// frame panel.
			Panel pan = (Panel)pnlFrames.Controls[index];
			FrameWindowPanel fw = (FrameWindowPanel)pan.Controls[1];
			TransitionWindow tw = (TransitionWindow)pan.Controls[0];
			fw.Selected = false;
			tw.Selected = false;
			tw.Animated = false;
		}

		/// <summary>
		/// FrameNum is one-based; for example, 3 selects selectedFrame 2 and pnlFrames.Controls[2].
		/// An out-of-range number still deselects the old frame but keeps selectedFrame unchanged.
		/// </summary>
		private void FrameClicked(int FrameNum)
		{
			PlayStop();
			if (selectedFrame != -1 && selectedFrame < pnlFrames.Controls.Count)
			{
				DeselectFrame(selectedFrame);
			}
			if (FrameNum > 0 && FrameNum <= pnlFrames.Controls.Count)
			{
				selectedFrame = FrameNum - 1;
				SelectedFrame = medFile.movie.GetFrame(selectedFrame);
				frameWindow.frame = SelectedFrame;
				frameWindow.UpdateImage(false);
				// The focus sprite and the focus effect are cleared in every view, so none keeps a
				// sprite from the previous frame.
				frameWindow.SetFocusSprite(null);
				timeLine1.Frame = SelectedFrame;
				timeLine1.focusSprite = null;
				timeLine1.focusFX = null;
				timeLine1.ShowSelection();
				spritesView.FocusSprite = null;
				textEditor.SetSpriteObject(frameWindow.FocusSprite);
				spritesView.UpdateView();
				Panel pan = (Panel)pnlFrames.Controls[selectedFrame];
				FrameWindowPanel fw = (FrameWindowPanel)pan.Controls[1];
				TransitionWindow tw = (TransitionWindow)pan.Controls[0];
				fw.Selected = true;
				tw.Selected = true;
				tw.Animated = true;
				fw.Focus();
			}
		}

		private void FrameWindow_OnFrameClicked(object sender, EventArgs e, int FrameNum)
		{
			FrameClicked(FrameNum);
		}

		/// <summary>
		/// Unlike FrameClicked, there is no range check here, and medFile must already be loaded.
		/// </summary>
		private void FrameDoubleClicked(int FrameNum)
		{
			frameWindow.frame = medFile.movie.GetFrame(FrameNum - 1);
			selectedFrame = FrameNum - 1;
			SelectedFrame = medFile.movie.GetFrame(selectedFrame);
			timeLine1.Frame = frameWindow.frame;
			// Pending edits are merged into movieChanged and the flag is reset, so each edit is
			// counted once. The control then switches to the second tab.
			movieChanged |= frameWindow.FrameChanged;
			frameWindow.FrameChanged = false;
			frameWindow.UpdateImage(false);
			tabControl1.SelectTab(1);
		}

		private void FramesSelect_OnFrameClicked(object sender, EventArgs e, int FrameNum)
		{
			FrameClicked(FrameNum);
			// The frame list's own selection is zero-based, so it takes FrameNum - 1.
			framesSelect.SelectedFrame = FrameNum - 1;
			spritesView.SetFrame(frameWindow.frame);
		}

		/// <summary>
		/// Double-clicking in the frame list behaves like a single click.
		/// </summary>
		private void FramesSelect_OnFrameDoubleClicked(object sender, EventArgs e, int FrameNum)
		{
			FrameClicked(FrameNum);
		}

		private void FrameWindow_OnFrameDoubleClicked(object sender, EventArgs e, int FrameNum)
		{
			FrameDoubleClicked(FrameNum);
		}

		private void InitFramesTab()
		{
			framesSelect.Dock = DockStyle.Fill;
			framesSelect.OnFrameClicked -= new FrameSelectPanel.OnFrameClickedEventHandler(FramesSelect_OnFrameClicked);
			framesSelect.OnFrameClicked +=new FrameSelectPanel.OnFrameClickedEventHandler(this.FramesSelect_OnFrameClicked);
			framesSelect.OnFrameDoubleClicked -=new FrameSelectPanel.OnFrameDoubleClickedEventHandler(FramesSelect_OnFrameDoubleClicked);
			framesSelect.OnFrameDoubleClicked +=new FrameSelectPanel.OnFrameDoubleClickedEventHandler(this.FramesSelect_OnFrameDoubleClicked);

			framesSelect.Dock = DockStyle.Fill;
			// Thumbnails 100 wide are stacked top to bottom, using the sign's pixel layout.
			framesSelect.panel.FlowDirection = FlowDirection.TopDown;
			framesSelect.TumbnailWidth = 100;
            framesSelect.pixConfig = options.Sign.SignType;
			xpPanelFrames.Controls.Add(framesSelect);
			// A movie is attached only when one is loaded.
			if (medFile != null)
			{
				framesSelect.Movie = medFile.movie;
				InitObjectsPanel();
			}
		}

		private void InitalizeFrameEditPanel(int Zoom)
		{
            // Palette images are rebuilt on every call, so any new palette or sign type shows up.
            this.CreatePaletteImages(options.palette.items[options.palette.selected].Colors);

			frameWindow.Zoom = Zoom;
			// A loaded movie sets the canvas size; otherwise the sign dimensions from options are
			// used.
			if (medFile != null)
			{
				frameWindow.SetWidthHeight(medFile.movie.GetWidth(), medFile.movie.GetHeight());
			}
			else
				frameWindow.SetWidthHeight(options.Sign.Width, options.Sign.Height);
			frameWindow.SnapToGridOnMove = options.Editor.SnapToGridOnMove;
			frameWindow.SnapToGridOnResize = options.Editor.SnapToGridOnResize;
			frameWindow.GridX = options.Editor.GridX;
			frameWindow.GridY = options.Editor.GridY;
			frameWindow.Pixelated = options.Editor.Pixelated;
			// Each handler is removed before it is added, so repeated calls from RepaintFrameEdit
			// do not subscribe it twice.
			frameWindow.undoMgr = undoMgr;
			frameWindow.undoEvent -= new FrameWindow.UndoEventHandler(frameWindow_undoEvent);
			frameWindow.undoEvent += new FrameWindow.UndoEventHandler(frameWindow_undoEvent);
			RepositionFramePanel();
			InitPropertiesView();

			timeLine1.OnSelectionChanged -= new TimeLine.OnSelectionChangedEventHandler(timeLine1_OnSelectionChanged);
			timeLine1.OnSelectionChanged += new TimeLine.OnSelectionChangedEventHandler(timeLine1_OnSelectionChanged);
			timeLine1.OnBeforeEffectChanged -= new TimeLine.OnBeforeEffectChangedEventHandler(timeLine1_OnBeforeEffectChanged);
			timeLine1.OnBeforeEffectChanged += new TimeLine.OnBeforeEffectChangedEventHandler(timeLine1_OnBeforeEffectChanged);
			InitTextEditView();
			tabBmpTextEdit.Controls.Add(bmpTextEditor);
			bmpTextEditor.Dock = DockStyle.Fill;
			bmpTextEditor.OnBMPTextChanged -= new UserControlBMPTextEdit.OnBMPTextChangedEventHandler(bmpTextEditor_OnBMPTextChanged);
			bmpTextEditor.OnBMPTextChanged += new UserControlBMPTextEdit.OnBMPTextChangedEventHandler(bmpTextEditor_OnBMPTextChanged);
			// The bitmap text editor starts disabled.
			bmpTextEditor.Enabled = false;
		}

		private void bmpTextEditor_OnBMPTextChanged(object sender, EventArgs e)
		{
			if (frameWindow.FocusSprite == null)
				return;
			// The type is checked before the cast to BmpArtTextObject, so other sprites are
			// ignored.
			DrawObject.DrawObjectType sptype = frameWindow.FocusSprite.DrawObj.GetDrawObjectType();
			if (sptype != DrawObject.DrawObjectType.dtBMPText)
				return;
			if (frameWindow.FocusSprite.DrawObj != null && frameWindow.FocusSprite.DrawObj is BmpArtTextObject)
			{
				SetFocusSpriteBMPText(bmpTextEditor);
				RepaintMovieFrame(selectedFrame);
				framesSelect.UpdateImage(selectedFrame);
				bmpTextEditor.textBoxText.Focus();
			}
		}

		private void frameWindow_undoEvent(object sender, EventArgs e)
		{
			updateUndoControl();
		}

		private void timeLine1_OnSelectionChanged(System.EventArgs e)
		{			
			// A timeline selection updates the frame window and the property view, with the effect
			// that was selected.
			frameWindow.FocusSprite = timeLine1.focusSprite;
			spritesView.FocusSprite = timeLine1.focusSprite;
			spritesView.focusEffect = timeLine1.focusFX;
			spritesView.UpdateProperties(timeLine1.SelectedItem);
			frameWindow.UpdateImage(false);
		}

		private void timeLine1_OnBeforeEffectChanged()
		{
			frameWindow.addSpriteUndo();
		}

		private void RepaintFrameEdit()
		{
            // During playback the edit panel is left alone; when idle it is fully re-initialised
            // from options before being redrawn.
            if (renderer.State == PlayerObject.PlayerStates.Idle)
            {
                InitalizeFrameEditPanel(options.Editor.Zoom);
                frameWindow.UpdateImage(false);
            }
		}

        private void RepaintMovieFrame(int frameNum)
		{
			// Out-of-range numbers, including -1 for no selection, are ignored; medFile must be
			// non-null.
			if (frameNum < 0 || frameNum >= medFile.movie.FrameCount)
				return;
			Panel pan = (Panel)pnlFrames.Controls[frameNum];
			FrameWindowPanel fw = (FrameWindowPanel)pan.Controls[1];
			fw.UpdateImage(true);
		}

		private void RepaintMovieFrames()
		{
			if (pnlFrames.Controls.Count <= 0)
				return;
			// Assumes pnlFrames holds one panel for each frame of the movie.
			for (int ii = 0; ii < medFile.movie.FrameCount; ii ++)
			{
				Panel pan = (Panel)pnlFrames.Controls[ii];
				FrameWindowPanel fw = (FrameWindowPanel)pan.Controls[1];
				fw.UpdateImage(true);
			}
		}
		/// <summary>
		/// Maps a menu name to a new effect for the sprite, copying defaults from options.effects
		/// and setting the owner. Effect lengths and start times are in the owner frame's units.
		/// </summary>
		private FXObject CreateNewFX(SpriteObject sprite, String fxname)
		{
			if (sprite == null)
				return null;
			FrameObject owner = sprite.OwnerFrame();
			switch(fxname)
			{
				case "Move In":
				{
					MoveInFX fx = new MoveInFX(sprite);
					fx.Assign(options.effects.movein);
					fx.Owner = sprite;
					return fx;
				}
				case "Move Out":
				{
					MoveOutFX fx = new MoveOutFX(sprite);
					fx.Assign(options.effects.moveout);
					fx.Owner = sprite;
					// Out effects end with the frame. For example, a length of 100 with effLength
					// 30 gives effStart 70, while effLength 120 gives -20, which is clamped to 0.
					fx.effStart = (int)(owner.Length - fx.effLength);
					if (fx.effStart < 0)
						fx.effStart = 0;
					return fx;
				}
				case "Fade In": 
				{
					FadeFX fx = new FadeFX(sprite);
					fx.Assign(options.effects.fadein);
					fx.Owner = sprite;
					return fx;
				}
				case "Fade Out": 
				{
					FadeFX fx = new FadeFX(sprite);
					fx.Assign(options.effects.fadeout);
					fx.Owner = sprite;
					fx.effStart = (int)(owner.Length - fx.effLength);
					if (fx.effStart < 0)
						fx.effStart = 0;
					return fx;
				}
				case "Scale In": 
				{
					ScaleFX fx = new ScaleFX(sprite);
					fx.Assign(options.effects.scalein);
					fx.Owner = sprite;
					return fx;
				}
				case "Scale Out":
				{
					ScaleFX fx = new ScaleFX(sprite);
					// Scale Out sets its factors directly, shrinking from 100 to 0, rather than
					// copying stored defaults.
					fx.StartFactor = 100;
					fx.EndFactor = 0;
					fx.effStart = (int)(owner.Length - fx.effLength);
					if (fx.effStart < 0)
						fx.effStart = 0;
					return fx;
				}
				case "Move To":
				{
					MoveToFX fx = new MoveToFX(sprite);
					fx.Assign(options.effects.moveto);
					fx.Owner = sprite;
					return fx;
				}
				case "Rotate":
				{
					RotateFX fx = new RotateFX(sprite);
					fx.Assign(options.effects.rotate);
					fx.Owner = sprite;
					return fx;
				}
				case "Sparkle In":
				{
					SparkleInFX fx = new SparkleInFX(sprite);
					fx.Assign(options.effects.sparklein);
					fx.Owner = sprite;
					return fx;
				}
				case "Crawl":
					{
						CrollFX fx = new CrollFX(sprite);
						fx.Assign(options.effects.croll);
						fx.Owner = sprite;
						// A zero step would divide by zero, so the crawl then runs for the whole
						// frame duration. Otherwise the duration is the distance over the rate
						// over the step: CrollWidth 160 plus sprite width 40 at 30 fps with step 2
						// gives 200 / 30 / 2, or about 3.33.
						if (fx.Step == 0)
						{
							fx.Duration = sprite.OwnerFrame().Duration;
						}
						else
						{
							fx.Duration = ((fx.CrollWidth + sprite.Width) / TargetFrameRate) / fx.Step;
						}
						
						return fx;
					}

			}
			// Unrecognised effect names give null.
			return null;
		}	
	}
}
