using ezMELibrary.MEDClasses;
using static ezMELibrary.MEDClasses.Transitions;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Media;
using ezMELibrary.Properties;
using Microsoft.VisualBasic;

namespace ezMELibrary
{
    public partial class UserControlME3 : UserControl
    {
        private void CreateNewMovie()
        {
            if (options.Editor.FileChanged)
            {
                //save current if modified?
            }
            //
            int w = this.defaultWidth;
            int h = this.defaultHeight;
            //
            NewMovieForm frm = new NewMovieForm(w, h);
            frm.txtWidth.Text = w.ToString();
            frm.txtHeight.Text = h.ToString();
            // The combo box index is cast to and from PixelConfig, so its items must stay in the
            // same order as that enum's values.
            frm.cbSignType.SelectedIndex = (int)this.options.Sign.SignType;
            //
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                //change layout
                w = Convert.ToInt32(frm.txtWidth.Text);
                h = Convert.ToInt32(frm.txtHeight.Text);
                //
                this.options.Sign.SignType = (MEDClasses.PixelConfig)frm.cbSignType.SelectedIndex;
                //                
                this.options.Sign.Width = w;
                this.options.Sign.Height = h;
                //
                // set zoom accordingly..
                int wz = (int)Math.Ceiling((double)640 / (double)w);
                int hz = (int)Math.Ceiling((double)480 / (double)h);
                if (wz < hz) //choose max zoom
                    this.options.Editor.Zoom = wz;
                else
                    this.options.Editor.Zoom = hz;
                //
                this.NewMovie(w, h);
                //
                this.SelectedFrame = this.medFile.movie.GetFrame(0);
                //
                this.frameWindow.frame = this.SelectedFrame;
                this.frameWindow.pixelConfig = this.options.Sign.SignType;
                this.framesSelect.pixConfig = this.options.Sign.SignType;
                //
                this.framesSelect.UpdateAllImages();
                this.ShowMovieFrames();
                this.RepaintMovieFrames();
                this.InitalizeFrameEditPanel(this.options.Editor.Zoom);
                //
                this.InitFramesTab();
                //
                this.framesSelect.Movie = this.medFile.movie;
                this.framesSelect.SelectedFrame = 0;
                //
                this.frameWindow.frame = this.SelectedFrame;
                this.frameWindow.UpdateImage(true);
                this.spritesView.SetFrame(this.frameWindow.frame);
                this.timeLine1.Frame = this.SelectedFrame;
                //
                this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
                //
                this.timeLine1.InitializeView();
                this.timeLine1.ShowSelection();
                //
                this.tabControl1.SelectTab(1);
            }
        }
        //
        private void frameWindow_OnFrameClick(object sender, EventArgs e)
        {
            //
            MouseEventArgs me = e as MouseEventArgs;
            // Only mouse clicks are handled; other event args are ignored.
            if (me == null)
                return;
            //
            if (this.renderer.State == MEDClasses.PlayerObject.PlayerStates.Playing)
            {
                // Playback is stopped first so the click acts on a still frame.
                this.PlayStop();
            }
            //
            if (me.Button == MouseButtons.Right)
            {
                // The mouse position is relative to frameWindow, while Show takes screen
                // coordinates.
                Point p = this.frameWindow.PointToScreen(new Point(me.X, me.Y));
                //
                if (this.frameWindow.FocusSprite != null)
                {
                    // The menu items are looked up by name, so renaming one in the designer makes
                    // this lookup return null and throw.
                    this.contextMenuFrame.Items["tsiFrameObjectCut"].Enabled = true;
                    this.contextMenuFrame.Items["tsiFrameObjectCopy"].Enabled = true;
                }
                else
                {
                    this.contextMenuFrame.Items["tsiFrameObjectCut"].Enabled = false;
                    this.contextMenuFrame.Items["tsiFrameObjectCopy"].Enabled = false;
                }
                // paste
                if (this.copiedSprite != null)
                    this.contextMenuFrame.Items["tsiFrameObjectPaste"].Enabled = true;
                else
                    this.contextMenuFrame.Items["tsiFrameObjectPaste"].Enabled = false;
                // show context menu
                this.contextMenuFrame.Show(p.X, p.Y);
            }
            //
            if (this.frameWindow.FocusSprite != null)
                this.timeLine1.SelectedItem = TimeLine.Rows.Objects;
            else
                this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }
        //
        private void DeleteSelectedObjects()
        {
            //
            if (this.frameWindow.FocusSprite != null) // object is selected in preview window?
            {
                // The undo snapshot is taken before removal so it still holds the sprite.
                this.frameWindow.addFrameUndo();
                //
                this.frameWindow.frame.RemoveSprite(this.frameWindow.FocusSprite);
                // Every view that held the removed sprite is cleared so none keeps pointing at it.
                this.frameWindow.SetFocusSprite(null);
                this.spritesView.FocusSprite = null;
                //
                this.textEditor.SetSpriteObject(null);
                //
                this.timeLine1.focusSprite = null;
                this.timeLine1.focusFX = null;
                this.timeLine1.InitializeView();
                this.timeLine1.ShowSelection();
                //
                this.frameWindow.FrameChanged = true;
                GC.Collect();
            }
        }
        //
        private void CutObject()
        {
            // Must copy first: DeleteSelectedObjects clears the focus sprite in every view.
            this.CopyObject();
            this.DeleteSelectedObjects();
        }
        //
        private void contextMenuFrame_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem tsi = e.ClickedItem;
            // Stays false for items not listed, such as submenu parents, so the menu stays open
            // for them.
            bool closemenu = true;
            //
            if (tsi == tsiFrameObjectRemove)
            {
                this.DeleteSelectedObjects();
            }
            else if (tsi == tsiFrameObjectCopy)
            {
                this.CopyObject();
            }
            else if (tsi == tsiFrameObjectCut)
            {
                this.CutObject();
            }
            else if (tsi == tsiFrameObjectPaste)
            {
                this.PasteCopiedObject();
            }
            else if (tsi == tsiFrameObjectSaveAs)
            {
                // The dialog branches close the menu before the dialog opens, then reach the
                // shared Close below as well.
                this.contextMenuFrame.Close(); // the menu must be closed before dialog is excuted
                this.FrameSaveAsClick(1, false); // 1:1 size
            }
            else if (tsi == tsiFrameSaveZoomed)
            {
                // save image zoomed
                this.contextMenuFrame.Close(); // the menu must be closed before dialog is excuted
                this.FrameSaveAsClick(this.options.Editor.Zoom, this.options.Editor.Pixelated);
            }
            else if (tsi == tsiFrameObjectFillEffect)
            {
                // select fill effect
                this.contextMenuFrame.Close(); // the menu must be closed before dialog is excuted
                this.SelectObjectFillEffect();
            }
            else
                closemenu = false;
            //
            if (closemenu)
                contextMenuFrame.Close();
        }

        private void contextMenuFrame_MouseLeave(object sender, EventArgs e)
        {
            // Lets the menu close on its own again once the pointer has left it.
            contextMenuFrame.AutoClose = true;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Inserts a frame at the selected position; the strip is repainted before it is
            // selected.
            this.InsertFrame(this.medFile.movie, this.selectedFrame); // insert current to selected
            this.RepaintMovieFrame(selectedFrame);
            this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
            //
            this.SelectFrame(this.selectedFrame);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (this.tabControl1.SelectedIndex)
            {
                // Case numbers are tab positions; reordering tabs changes which branch runs.
                case 2:
                    if (this.frameWindow.FrameChanged)
                    {
                        // Only an edited frame is redrawn in the movie strip.
                        this.RepaintMovieFrame(this.selectedFrame);
                    }
                    //
                    this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
                    break;
                case 1:
                    //
                    if (this.selectedFrame >= 0)
                    {
                        this.frameWindow.frame = this.SelectedFrame;
                        //
                        this.timeLine1.Frame = this.SelectedFrame;
                        //
                        this.spritesView.SetFrame(this.frameWindow.frame);
                        //
                        this.framesSelect.SelectedFrame = this.selectedFrame;
                    }
                    else
                    {
                        // Makes sure a movie with at least one frame exists before frame 0 is
                        // selected.
                        if (medFile == null) // no file
                            this.NewMovie(options.Sign.Width, options.Sign.Height);
                        //
                        if (medFile.movie.FrameCount == 0)
                        {
                            this.AddFrame(medFile.movie);
                            this.InitalizeFrameEditPanel(options.Editor.Zoom);
                            this.InitFramesTab();
                        }
                        //
                        this.SelectFrame(0);
                        //
                        this.frameWindow.FrameChanged = true;
                        this.frameWindow.UpdateImage(false);
                    }
                    this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
                    break;
                default:
                    this.timeLine1.SelectedItem = TimeLine.Rows.Movie;
                    break;
            }
        }
        //
        private void linkLabel24_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Without a movie, this opens the new-movie dialog instead of adding a frame.
            // Cancelling leaves no movie.
            if (medFile == null)
            {
                this.CreateNewMovie();
            }
            else
            {
                this.AddFrame(medFile.movie);
            }
            //
            this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }
        //
        private bool CopySelectedFrame()
        {
            // Returns false only when there is no file. An out-of-range selectedFrame copies
            // nothing but still returns true.
            if (medFile == null)
                return false;
            //
            if ((selectedFrame >= 0) && (selectedFrame < medFile.movie.FrameCount))
            {
                this.CopyFrameToClipboard(medFile.movie, selectedFrame);
            }
            //
            return true;
        }
        //
        private void linkCopyFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.CopySelectedFrame();
        }
        //
        private void PasteFrameFromClipboard(MEDClasses.FrameObject data)
        {
            if (data == null)
                return;
            //
            MEDClasses.FrameObject newFrame = this.medFile.movie.DuplicateFrame(data);
            //
            newFrame.RenderStaticFrame(true);
            //
            this.InsertFrame(medFile.movie, selectedFrame, newFrame);
            this.RepaintMovieFrame(selectedFrame);
            this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
            //
            this.SelectFrame(selectedFrame);
        }
        //
        private bool PasteCopiedFrame()
        {
            if (medFile == null)
                return false;
            //
            if (copiedFrame == null)
                return false;
            //
            this.PasteFrameFromClipboard(copiedFrame);
            //
            return true;
        }
        //
        private void linkPasteFrame_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The timeline row changes only when a paste took place.
            if (this.PasteCopiedFrame())
                this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }
        //
        private void frameWindow_DragDrop(object sender, DragEventArgs e)
        {
            // Without a movie, dropping creates a 128x96 one. Unlike CreateNewMovie, this shows no
            // dialog and leaves zoom unchanged.
            Array files = utils.GetDragFileList(e);
            //
            if (medFile == null)
                this.NewMovie(128, 96);
            //
            for (int i = 0; i < files.Length; i++)
            {
                // Every supported file is imported into the current frame; unsupported files are
                // skipped without notice.
                string fn = (string)files.GetValue(i);
                if (utils.IsFileSupported(fn))
                {
                    if (ImportFileToFrame(this.medFile.movie, this.frameWindow.frame, fn, false))
                    {
                        this.timeLine1.InitializeView();
                        this.frameWindow.FrameChanged = true;
                        this.frameWindow.UpdateImage(true);
                        //
                        this.framesSelect.UpdateImage(this.selectedFrame);
                    }
                }
            }
            //
            this.spritesView.SetFrame(this.medFile.movie.GetFrame(selectedFrame));
            //
            this.framesSelect.Movie = medFile.movie;
            //
            if (this.frameWindow.FocusSprite != null)
                this.timeLine1.SelectedItem = TimeLine.Rows.Objects;
            else
                this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }
        //
        private void pnlFrames_DragDrop(object sender, DragEventArgs e)
        {
            bool needUpdate = false;
            //
            Array files = utils.GetDragFileList(e);
            //
            if (medFile == null)
                this.NewMovie(128, 96);
            //
            for (int i = 0; i < files.Length; i++)
            {
                string fn = (string)files.GetValue(i);
                if (utils.IsFileSupported(fn))
                    if (ImportFileAsNewFrame(this.medFile.movie, fn))
                    {
                        needUpdate = true;
                        // The strip is rebuilt after each file, but the heavier tab refresh runs
                        // once and only if at least one import succeeded.
                        this.framesSelect.InitializePanel();
                    }
            }
            //
            if (needUpdate)
            {
                this.ShowMovieFrames();
                this.RepaintMovieFrames();
                this.InitFramesTab();
            }
            //
            if (this.frameWindow.FocusSprite != null)
                this.timeLine1.SelectedItem = TimeLine.Rows.Objects;
            else
                this.timeLine1.SelectedItem = TimeLine.Rows.Frames;
        }
        //
        private MEDClasses.JBitmap ResizeImportedBitmap(MEDClasses.JBitmap org, int maxw, int maxh, MEDClasses.ResizeOption opt)
        {
            Rectangle srcRect, dstRect;
            int nwidth, nheight;
            //
            nwidth = maxw;
            nheight = maxh;
            dstRect = new Rectangle(0, 0, nwidth, nheight);
            //
            srcRect = new Rectangle(0, 0, org.Width, org.Height);
            //
            switch (opt)
            {
                case MEDClasses.ResizeOption.OriginalSize:
                    // The result can be larger than the movie here; nothing clips it to maxw and
                    // maxh.
                    nwidth = org.Width;
                    nheight = org.Height;
                    dstRect = new Rectangle(0, 0, nwidth, nheight);
                    break;
                case MEDClasses.ResizeOption.Stretch:
                    nwidth = maxw;
                    nheight = maxh;
                    dstRect = new Rectangle(0, 0, maxw, maxh);
                    break;
                case MEDClasses.ResizeOption.Zoom:
                    // Scales by the smaller ratio so the whole image fits while keeping its
                    // aspect. Smaller images are enlarged too. Example: 200x100 into 128x96 gives
                    // ratios 0.64 and 0.96, so 128x64. 320x240 into 128x96 gives 0.4 both ways, so
                    // 128x96.
                    float asw, ash;
                    asw = (float)maxw / (float)org.Width;
                    ash = (float)maxh / (float)org.Height;
                    if (asw < ash)
                    {
                        nwidth = maxw;
                        nheight = (int)Math.Round((double)(org.Height * asw));
                    }
                    else
                    {
                        nheight = maxh;
                        nwidth = (int)Math.Round((double)(org.Width * ash));
                    }
                    dstRect = new Rectangle(0, 0, nwidth, nheight);
                    break;
            }
            //
            //
            MEDClasses.JBitmap result = new MEDClasses.JBitmap();
            result.SetWidthHeight(nwidth, nheight);
            //
            org.DrawTo(result.GetBitmap(), dstRect, srcRect);
            //
            return result;
        }
        //
        private MEDClasses.SpriteObject CreateNewSpriteFromImage(MEDClasses.MovieObject mov, Image img, bool UseResizeOptions)
        {
            int w, h;
            //
            string name;
            name = mov.DrawObjManager.GetUnusedName(MEDClasses.DrawObject.DrawObjectType.dtShape);
            //
            MEDClasses.ShapeObject di = new MEDClasses.ShapeObject(MEDClasses.SimpleShape.ShapeType.Rectangle);
            di.Name = name;
            if (options.Object.shadowEnabled)
                di.shadow.Assign(options.Object.shadow);
            else
                di.shadow.Offset = new Point(0, 0);
            //
            w = mov.GetWidth();
            h = mov.GetHeight();
            di.SetSize(w, h);
            //
            MEDClasses.FillEffect fe = new MEDClasses.FillEffect();
            fe.EffectType = MEDClasses.FillEffect.FillEffectType.Image;
            MEDClasses.JBitmap bm = null;
            bm = new MEDClasses.JBitmap((Bitmap)img);
            //
            MEDClasses.JBitmap tempbm = new MEDClasses.JBitmap();
            tempbm.SetWidthHeight(bm.Width, bm.Height);
            bm.DrawTo(tempbm);
            //
            if (UseResizeOptions)
            {
                if ((tempbm.Width > w) || (tempbm.Height > h))
                    fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, options.Editor.ImportResizeIfBigger);
                else
                    fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, options.Editor.ImportResizeIfSmaller);
            }
            else
            {
                fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, MEDClasses.ResizeOption.Stretch);
            }
            //
            //object of shape type
            di.Color = this.options.Object.Color;
            di.Opacity = this.options.Object.Opacity;
            MEDClasses.ShapeObject diShape = di;
            diShape.outline.Assign(this.options.Object.outline);
            // The outline options are copied for colour, but the thickness is then forced to zero
            // so the image has no border.
            diShape.outline.Thickness = 0; //always no frame
            //
            diShape.Fill = fe;
            //
            diShape.Antialias = MEDClasses.DrawObject.TMyAntialias.None;
            diShape.Shape.Parameter1 = 0;
            diShape.Shape.Parameter2 = 0;
            //
            if (fe.EffectType == MEDClasses.FillEffect.FillEffectType.Image)
            {
                if (fe.Texture.bitmap == null)
                    return null;
                //
                diShape.SetSize(fe.Texture.Width, fe.Texture.Height); //resize object to graphics size
            }
            else
            {
                if (fe.Video == null)
                    return null;
                //
                diShape.SetSize(fe.Video.MyBm.GetWidth(), fe.Video.MyBm.GetHeight());
                diShape.Fill.Video.RenderFrame(0L); //TVideoMode.Stretch
            }
            //
            diShape.PrepareBitmap();
            //
            //
            frameWindow.addFrameUndo();
            mov.DrawObjManager.AddObject(diShape);
            //Now we need to see it in the frame. Not that one single sprite can be shown in multiple frames
            MEDClasses.SpriteObject obj;
            obj = new MEDClasses.SpriteObject(di);
            obj.X = 0;
            obj.Y = 0;
            obj.exWidth = di.Width;
            obj.exHeight = di.Height;
            //
            return obj;
        }
        //
        private MEDClasses.SpriteObject CreateNewSpriteFromFile(MEDClasses.MovieObject mov, string FileName, bool UseResizeOptions, bool AllowImageCrop)
        {
            // Same result and failure rules as CreateNewSpriteFromImage, but the pixels come from
            // a file. Animated video goes through the conversion dialog. With AllowImageCrop, a
            // still image goes through the crop dialog. Otherwise the image is loaded directly.
            int w, h;
            //
            string name;
            name = mov.DrawObjManager.GetUnusedName(MEDClasses.DrawObject.DrawObjectType.dtShape);
            //
            MEDClasses.ShapeObject di = new MEDClasses.ShapeObject(MEDClasses.SimpleShape.ShapeType.Rectangle);
            di.Name = name;
            if (options.Object.shadowEnabled)
                di.shadow.Assign(options.Object.shadow);
            else
                di.shadow.Offset = new Point(0, 0);
            //
            w = mov.GetWidth();
            h = mov.GetHeight();
            di.SetSize(w, h);
            //
            MEDClasses.FillEffect fe = new MEDClasses.FillEffect();
            //
            if (utils.IsVideo(FileName) && utils.IsAnimated(FileName))
            {
                // animated format - we have additional option
                // but first we need to convert it
                //
                // convert to MEMPEG video
                //
                ImportVideo impVideoForm = new ImportVideo();
                impVideoForm.FileName = FileName;
                impVideoForm.FrameWidth = w;
                impVideoForm.FrameHeight = h;
                impVideoForm.resizeIfBigger = options.Editor.ImportResizeIfBigger;
                impVideoForm.resizeIfSmaller = options.Editor.ImportResizeIfSmaller;
                impVideoForm.DlgVideoMode = true;
                impVideoForm.ShowDialog(this); // Conversion Dialog
                // return video object from dialog
                if (impVideoForm.mbm != null)
                {
                    //
                    fe = new MEDClasses.FillEffect();
                    fe.EffectType = MEDClasses.FillEffect.FillEffectType.Video;
                    fe.Video = new VideoObject(impVideoForm.mbm);
                }
            }
            else
            {
                // static image format, convert to bitmap
                fe.EffectType = MEDClasses.FillEffect.FillEffectType.Image;
                // how ro resize if imported bitmap is smaller or/and bigger that the movie?
                if (!AllowImageCrop)
                {
                    // image loaded here
                    MEDClasses.JBitmap bm = null;
                    bm = new MEDClasses.JBitmap();
                    bm.LoadFromFile(FileName);
                    //
                    MEDClasses.JBitmap tempbm = new MEDClasses.JBitmap();
                    tempbm.SetWidthHeight(bm.Width, bm.Height);
                    bm.DrawTo(tempbm);
                    //
                    if (UseResizeOptions)
                    {
                        // Counts as bigger when either side exceeds the movie. Example: 200x50 in
                        // a 128x96 movie uses ImportResizeIfBigger even though it is shorter.
                        if ((tempbm.Width > w) || (tempbm.Height > h))
                            fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, options.Editor.ImportResizeIfBigger);
                        else
                            fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, options.Editor.ImportResizeIfSmaller);
                    }
                    else
                    {
                        fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, MEDClasses.ResizeOption.Stretch);
                    }
                }
                else
                {
                    // image loaded with crop by dialog (from any format supported by dshow filters)
                    ImportVideo impVideoForm = new ImportVideo();
                    impVideoForm.FileName = FileName;
                    impVideoForm.FrameWidth = w;
                    impVideoForm.FrameHeight = h;
                    impVideoForm.resizeIfBigger = options.Editor.ImportResizeIfBigger;
                    impVideoForm.resizeIfSmaller = options.Editor.ImportResizeIfSmaller;
                    impVideoForm.DlgVideoMode = false;
                    impVideoForm.ShowDialog(this); // Conversion Dialog
                    System.Drawing.Image bmp = impVideoForm.GetImage();
                    if (bmp == null)
                        return null;
                    // convert to JBitmap
                    MEDClasses.JBitmap tempbm = new MEDClasses.JBitmap((Bitmap)bmp);
                    // bmp is disposed while tempbm is still used below, so tempbm must not depend
                    // on bmp after construction.
                    bmp.Dispose();
                    //
                    // resize to Movie size
                    if (UseResizeOptions)
                    {
                        if ((tempbm.Width > w) || (tempbm.Height > h))
                            fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, options.Editor.ImportResizeIfBigger);
                        else
                            fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, options.Editor.ImportResizeIfSmaller);
                    }
                    else
                        fe.Texture = this.ResizeImportedBitmap(tempbm, w, h, MEDClasses.ResizeOption.Stretch);
                }
            }
            //
            //object of shape type
            di.Color = options.Object.Color;
            di.Opacity = options.Object.Opacity;
            MEDClasses.ShapeObject diShape = di;
            diShape.outline.Assign(options.Object.outline);
            diShape.outline.Thickness = 0; //always no frame. Cannot set fill frame
            //
            diShape.Fill = fe;
            //
            diShape.Antialias = MEDClasses.DrawObject.TMyAntialias.None;
            diShape.Shape.Parameter1 = 0;
            diShape.Shape.Parameter2 = 0;
            //
            if (fe.EffectType == MEDClasses.FillEffect.FillEffectType.Image)
            {
                if (fe.Texture.bitmap == null)
                    return null;
                //
                diShape.SetSize(fe.Texture.Width, fe.Texture.Height); //resize object to graphics size
            }
            else
            {
                if (fe.Video == null)
                    return null;
                //
                diShape.SetSize(fe.Video.MyBm.GetWidth(), fe.Video.MyBm.GetHeight()); //resize object to graphics size
                // Renders the first video frame so PrepareBitmap has content to show.
                diShape.Fill.Video.RenderFrame(0L); //TVideoMode.Stretch
            }
            //
            diShape.PrepareBitmap();
            //
            //
            frameWindow.addFrameUndo();
            mov.DrawObjManager.AddObject(diShape);
            //Now we need to see it in the frame. Not that one single sprite can be shown in multiple frames
            MEDClasses.SpriteObject obj;
            obj = new MEDClasses.SpriteObject(di);
            obj.X = 0;
            obj.Y = 0;
            obj.exWidth = di.Width;
            obj.exHeight = di.Height;
            //
            return obj;
        }
        //
        private bool ImportFileToFrame(MEDClasses.MovieObject mov, MEDClasses.FrameObject frame, string FileName, bool AllowImageCrop)
        {
            // Returns false when there is no frame, the file type is unsupported, or the import is
            // cancelled or fails. Only on success is the sprite added and the duration lengthened.
            if (frame == null)
                return false;
            //
            if (!utils.IsFileSupported(FileName))
                return false;
            //
            MEDClasses.SpriteObject obj = this.CreateNewSpriteFromFile(mov, FileName, true, AllowImageCrop);
            if (obj == null)
                return false;
            //
            frame.AddSprite(obj);
            this.AdjustFrameDuration(frame, obj);
            //
            return true;
        }
        //
        private void AdjustFrameDuration(MEDClasses.FrameObject frame, MEDClasses.SpriteObject sprite)
        {
            switch (sprite.DrawObj.GetDrawObjectType())
            {
                case MEDClasses.DrawObject.DrawObjectType.dtArtisticText:
                    ArtisticTextObject ato = (ArtisticTextObject)sprite.DrawObj;
                    if (ato.Fill.Video != null)
                    {
                        // check if the video is longer than previous duration
                        if (ato.Fill.Video.Duration > frame.Duration)
                            frame.Duration = (float)ato.Fill.Video.Duration;
                    }
                    break;
                case MEDClasses.DrawObject.DrawObjectType.dtShape:
                    ShapeObject so = (ShapeObject)sprite.DrawObj;
                    if (so.Fill.Video != null)
                    {
                        // check if the video is longer than previous duration
                        if (so.Fill.Video.Duration > frame.Duration)
                            frame.Duration = (float)so.Fill.Video.Duration;
                    }
                    break;
            }
        }
        //
        private bool ImportFileAsNewFrame(MEDClasses.MovieObject mov, string FileName)
        {
            if (!utils.IsFileSupported(FileName))
                return false;
            //
            if (mov == null)
                return false;
            //
            MEDClasses.SpriteObject obj = this.CreateNewSpriteFromFile(mov, FileName, false, false);
            if (obj == null)
                return false;
            //
            MEDClasses.FrameObject frame = new MEDClasses.FrameObject(mov);
            // A new frame takes its length and transition from the frame defaults in options.
            frame.Length = this.options.Frame.Length;
            frame.transition = (int)this.options.Frame.Transition;
            //
            frame.AddSprite(obj);
            this.AdjustFrameDuration(frame, obj);
            //
            int findex = mov.AddFrame(frame);
            //
            framesSelect.AddFrameAt(frame, findex);
            this.FrTabAddMovieFrameAt(frame, findex);
            //
            return true;
        }
        //
        private void pnlFrameEdit_DragDrop(object sender, DragEventArgs e)
        {
            // Only one dragged file name is taken, so a multi-file drop here imports a single
            // file.
            string fn = utils.GetDragFileName(e);
            //
            if (medFile == null)
                this.NewMovie(128, 96);
            //
            if (utils.IsFileSupported(fn))
            {
                if (ImportFileToFrame(medFile.movie, this.frameWindow.frame, fn, false))
                {
                    this.timeLine1.InitializeView();
                    this.frameWindow.FrameChanged = true;
                    this.frameWindow.UpdateImage(true);
                }
            }
        }
        //
        private void pnlFrames_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts the drop from the single name GetDragFileName returns, even though
            // pnlFrames_DragDrop imports the whole list.
            if (utils.IsFileSupported(utils.GetDragFileName(e)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        //
        private void pnlFrameEdit_DragEnter(object sender, DragEventArgs e)
        {
            if (utils.IsFileSupported(utils.GetDragFileName(e)))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        //
        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }
        //
        public ArrayList ListEnumValues(Type enum_type)
        {
            // GetFields also returns the instance field that holds an enum's value. IsLiteral
            // keeps only the named members. Names sharing one value each add an entry, so the
            // value appears more than once.
            System.Reflection.FieldInfo[] flds = enum_type.GetFields();
            ArrayList lst = new ArrayList();
            int idx = -1;
            foreach (System.Reflection.FieldInfo fld in flds)
            {
                if (fld.IsLiteral)
                {
                    idx = idx + 1;
                    lst.Add(fld.GetValue(null));
                }
            }
            //
            return lst;
            //
        }
        //
        private void AddTransitionControl(FlowLayoutPanel panel, int trans, int index)
        {
            TransitionWindow tw = new TransitionWindow();
            tw.FrameNumber = trans;
            tw.TransitionStyle = trans;
            tw.Animated = false;
            tw.FrameNumber = index;
            //
            tw.Location = new Point(0, 0);
            tw.Height = 92;
            //
            tw.Visible = false;
            // Removing a handler before adding it keeps one subscription per handler.
            tw.OnTransitionClicked -= new TransitionWindow.OnTransitionClickedEventHandler(this.TransitionPanel_OnTransitionClicked);
            tw.OnTransitionClicked += new TransitionWindow.OnTransitionClickedEventHandler(this.TransitionPanel_OnTransitionClicked);
            tw.OnTransitionDoubleClicked -=new TransitionWindow.OnTransitionDoubleClickedEventHandler(tw_OnTransitionDoubleClicked);
            tw.OnTransitionDoubleClicked += new TransitionWindow.OnTransitionDoubleClickedEventHandler(tw_OnTransitionDoubleClicked);
            tw.OnTransitionChanged -= new TransitionWindow.OnTransitionChangedEventHandler(this.TransitionWindow_OnTransitionChanged);
            tw.OnTransitionChanged += new TransitionWindow.OnTransitionChangedEventHandler(this.TransitionWindow_OnTransitionChanged);
            //
            panel.Controls.Add(tw);
        }

        void tw_OnTransitionDoubleClicked(object sender, EventArgs e, int Style)
        {
            // Each guard stops the lookups below from indexing past the frame list or into a
            // missing movie.
            if (this.selectedFrame < 0)
                return;
            //
            if (medFile == null)
                return;
            //
            if (medFile.movie == null)
                return;
            //
            if (this.selectedFrame >= medFile.movie.FrameCount)
                return;
            //
            // set effect
            medFile.movie.GetFrame(selectedFrame).transition = Style;
            this.frameWindow.FrameChanged = true;
            // update GUI..
            Panel pnlFrame = (Panel)this.pnlFrames.Controls[selectedFrame];
            ((TransitionWindow)pnlFrame.Controls[(int)Form1.FrameWindowControls.TransitionEditWindow]).TransitionStyle = Style;
            ((FrameWindowPanel)pnlFrame.Controls[(int)Form1.FrameWindowControls.FrameWindow]).Selected = true;
            //
            TransitionWindow tw = (TransitionWindow)pnlFrame.Controls[(int)Form1.FrameWindowControls.TransitionEditWindow];
            tw.Animated = true;
            tw.Selected = true;
        }

        /// <summary>
        /// Every child is cast to TransitionWindow, so the panel must hold nothing else. Animation
        /// is stopped before the controls are removed.
        /// </summary>
        private void RemoveTransitionControls(FlowLayoutPanel panel)
        {
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                TransitionWindow tw = (TransitionWindow)panel.Controls[i];
                tw.Animated = false;
                tw.AllowDrop = false;
            }
            //
            panel.Controls.Clear();
        }

        private void SetExpandsAnimated(FlowLayoutPanel panel, bool enable)
        {
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                TransitionWindow tw = (TransitionWindow)panel.Controls[i];
                tw.Animated = enable;
            }
        }

        private void ShowExpandsInPanel(FlowLayoutPanel panel)
        {
            int idx = 0;
            //
            this.RemoveTransitionControls(panel);
            //
            Expand lstVal = Expand.fromMiddle;
            ArrayList lst = ListEnumValues(lstVal.GetType());
            //
            foreach (Expand nextVal in lst)
                this.AddTransitionControl(panel, (int)nextVal, idx++);
            //
            idx = 0;
            while (idx < panel.Controls.Count)
            {
                TransitionWindow twc = (TransitionWindow)panel.Controls[idx];
                twc.Visible = true;
                twc.Animated = true;
                twc.AllowDrop = false;
                idx = idx + 1;
            }
            //
        }
        //
        private void ShowShrinksInPanel(FlowLayoutPanel panel)
        {
            int idx = 0;
            //
            this.RemoveTransitionControls(panel);
            //
            Shrink lstVal = Shrink.fromLeft;
            ArrayList lst = ListEnumValues(lstVal.GetType());
            //
            foreach (Shrink nextVal in lst)
                this.AddTransitionControl(panel, (int)nextVal, idx++);
            //
            idx = 0;
            while (idx < panel.Controls.Count)
            {
                TransitionWindow twc = (TransitionWindow)panel.Controls[idx];
                twc.Visible = true;
                twc.Animated = true;
                twc.AllowDrop = false;
                idx = idx + 1;
            }
            //
        }
        //
        private void ShowSlidesInPanel(FlowLayoutPanel panel)
        {
            int idx = 0;
            //
            this.RemoveTransitionControls(panel);
            //
            Slide lstVal = Slide.fromLeft;
            ArrayList lst = ListEnumValues(lstVal.GetType());
            //
            foreach (Slide nextVal in lst)
                this.AddTransitionControl(panel, (int)nextVal, idx++);
            //
            idx = 0;
            while (idx < panel.Controls.Count)
            {
                TransitionWindow twc = (TransitionWindow)panel.Controls[idx];
                twc.Visible = true;
                twc.Animated = true;
                twc.AllowDrop = false;
                idx = idx + 1;
            }
            //
        }
        //
        private void ShowPushesInPanel(FlowLayoutPanel panel)
        {
            int idx = 0;
            //
            this.RemoveTransitionControls(panel);
            //
            Push lstVal = Push.Down;
            ArrayList lst = ListEnumValues(lstVal.GetType());
            //
            foreach (Push nextVal in lst)
                this.AddTransitionControl(panel, (int)nextVal, idx++);
            //
            idx = 0;
            while (idx < panel.Controls.Count)
            {
                TransitionWindow twc = (TransitionWindow)panel.Controls[idx];
                twc.Visible = true;
                twc.Animated = true;
                twc.AllowDrop = false;
                idx = idx + 1;
            }
            //
        }
        //
        private void ShowRotatesInPanel(FlowLayoutPanel panel)
        {
            int idx = 0;
            //
            this.RemoveTransitionControls(panel);
            //
            Pivot lstVal = Pivot.BottomLeft;
            ArrayList lst = ListEnumValues(lstVal.GetType());
            //
            foreach (Pivot nextVal in lst)
                this.AddTransitionControl(panel, (int)nextVal, idx++);
            //
            idx = 0;
            while (idx < panel.Controls.Count)
            {
                TransitionWindow twc = (TransitionWindow)panel.Controls[idx];
                twc.Visible = true;
                twc.Animated = true;
                twc.AllowDrop = false;
                idx = idx + 1;
            }
        }
        //
        private void ShowDissolvesInPanel(FlowLayoutPanel panel)
        {
            int idx = 0;
            //
            this.RemoveTransitionControls(panel);
            //
            Dissolve lstVal = Dissolve.CrossFade;
            ArrayList lst = ListEnumValues(lstVal.GetType());
            //
            foreach (Dissolve nextVal in lst)
                this.AddTransitionControl(panel, (int)nextVal, idx++);
            //
            idx = 0;
            while (idx < panel.Controls.Count)
            {
                TransitionWindow twc = (TransitionWindow)panel.Controls[idx];
                twc.Visible = true;
                twc.Animated = true;
                twc.AllowDrop = false;
                idx = idx + 1;
            }
        }
    }
}
