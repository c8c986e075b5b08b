/*
 * Applies style changes (shadow colour and offset, fill, line and opacity) to the draw object of
 * the focused sprite, and keeps the toolbar's menu check marks and colour swatches in step through
 * UpdateControls. Menu and button handlers stop playback and route into these change methods,
 * which also write the chosen values back into options.Object so new objects start with them.
 * Object-changing paths take an undo snapshot first, re-render the object with PrepareBitmap after
 * changing it, and then refresh the frame with UpdateImage. The New*Text methods register a new
 * object with the movie's DrawObjManager, wrap it in a sprite on the current frame, and make it
 * the focus of the frame window, timeline and sprite view.
 */
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;
using ezMELibrary.MEDClasses;
namespace ezMELibrary
{
	public partial class UserControlME3 : UserControl
	{
		////////////////////////////////////////
        private void ShadowColorChange(Color color)
        {
			// Without a focused sprite or draw object the method returns at once, so
			// UpdateControls is not called either.
			if(frameWindow.FocusSprite==null)return;
			if(frameWindow.FocusSprite.DrawObj==null)return;
			// paint stays true only for the four object types handled below; any other type skips
			// the frame refresh but still reaches UpdateControls.
			bool paint=true;
            switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtRectangle:
					// The undo snapshot is taken before the shadow is touched, so an undo restores
					// the previous colour.
					frameWindow.addObjectUndo();
					RectangleObject rectangle = ((RectangleObject)frameWindow.FocusSprite.DrawObj);
					// The alpha comes from the shadow's stored Opacity and the picked colour's
					// alpha is dropped; with Opacity 128 and a pick of (255,10,20,30) the shadow
					// becomes (128,10,20,30).
					rectangle.shadow.Color=
						Color.FromArgb((int)rectangle.shadow.Opacity,
						color.R,
						color.G,
						color.B);
					// The object's bitmap is rebuilt after the change, before UpdateImage below
					// refreshes the frame.
					rectangle.PrepareBitmap();
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					frameWindow.addObjectUndo();
					ArtisticTextObject artxt=((ArtisticTextObject)frameWindow.FocusSprite.DrawObj);
					artxt.shadow.Color=
						Color.FromArgb((int)artxt.shadow.Opacity,
						color.R,
						color.G,
						color.B);					
					artxt.PrepareBitmap();
					break;
				case DrawObject.DrawObjectType.dtText:
					frameWindow.addObjectUndo();
					TextObject txt=((TextObject)frameWindow.FocusSprite.DrawObj);
					txt.shadow.Color=
						Color.FromArgb((int)txt.shadow.Opacity,
						color.R,
						color.G,
						color.B);					
					// Text objects also take the colour per character over the text editor's
					// current selection, in addition to the object-wide shadow colour.
					int selstart,sellength;
					textEditor.GetSelection(out selstart, out sellength);
					txt.SetSelectionShadowColor(selstart,sellength,Color.FromArgb((int)txt.shadow.Opacity,
						color.R,
						color.G,
						color.B));
					// redraw is raised before PrepareBitmap so the text is laid out again rather
					// than reused.
					txt.redraw=true;
					txt.PrepareBitmap();
					// The sprite's extents follow the re-rendered text size, but only when a
					// bitmap exists.
					if(txt.GetBitmap()!=null)
					{
						frameWindow.FocusSprite.exWidth=txt.Width;
						frameWindow.FocusSprite.exHeight=txt.Height;
					}
					break;
				case DrawObject.DrawObjectType.dtShape:
					frameWindow.addObjectUndo();
					ShapeObject shp=((ShapeObject)frameWindow.FocusSprite.DrawObj);
					shp.shadow.Color=
						Color.FromArgb((int)shp.shadow.Opacity,
						color.R,
						color.G,
						color.B);					
					shp.PrepareBitmap();
					break;
				default:
					paint=false;
					break;
			}
			if(paint)
			{
				frameWindow.UpdateImage(true);
			}
			// Runs for every focused object, including types that were not changed, so the menus
			// always reflect the current state.
			UpdateControls();
        }
		////////////////////////////////////////
		private void ShadowOffsetChange(int X,int Y)
		{
			if(frameWindow.FocusSprite==null)return;
			if(frameWindow.FocusSprite.DrawObj==null)return;
			bool paint=true;
			switch (frameWindow.FocusSprite.DrawObj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtRectangle:
					RectangleObject rectobj=((RectangleObject)frameWindow.FocusSprite.DrawObj);
					// Work is done only when the offset really changes, so a repeated click adds
					// no undo entry and no resize.
					if(rectobj.shadow.Offset.X!=X || rectobj.shadow.Offset.Y!=Y)
					{
						frameWindow.addObjectUndo();
						// The sprite extents hold the object size plus the absolute shadow offset,
						// so the old offset is removed before the new one is added; with exWidth
						// 100, old X 5 and new X -8 the width becomes 100 - 5 + 8 = 103.
						frameWindow.FocusSprite.exWidth-=Math.Abs(rectobj.shadow.Offset.X);
						frameWindow.FocusSprite.exHeight-=Math.Abs(rectobj.shadow.Offset.Y);
						rectobj.shadow.Offset.X=X;
						rectobj.shadow.Offset.Y=Y;
						frameWindow.FocusSprite.exWidth+=Math.Abs(X);
						frameWindow.FocusSprite.exHeight+=Math.Abs(Y);
						// The object is resized to the new extents so the moved shadow fits inside
						// its bitmap.
						rectobj.SetSize(frameWindow.FocusSprite.exWidth,frameWindow.FocusSprite.exHeight);
						rectobj.PrepareBitmap();
					}
					break;
				case DrawObject.DrawObjectType.dtShape:
					ShapeObject shapeobj=((ShapeObject)frameWindow.FocusSprite.DrawObj);
					if(shapeobj.shadow.Offset.X!=X || shapeobj.shadow.Offset.Y!=Y)
					{
						frameWindow.addObjectUndo();
						frameWindow.FocusSprite.exWidth-=Math.Abs(shapeobj.shadow.Offset.X);
						frameWindow.FocusSprite.exHeight-=Math.Abs(shapeobj.shadow.Offset.Y);
						shapeobj.shadow.Offset.X=X;
						shapeobj.shadow.Offset.Y=Y;
						frameWindow.FocusSprite.exWidth+=Math.Abs(X);
						frameWindow.FocusSprite.exHeight+=Math.Abs(Y);
						shapeobj.SetSize(frameWindow.FocusSprite.exWidth,frameWindow.FocusSprite.exHeight);
						shapeobj.PrepareBitmap();
					}
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					ArtisticTextObject artisticobj=((ArtisticTextObject)frameWindow.FocusSprite.DrawObj);
					if(artisticobj.shadow.Offset.X!=X || artisticobj.shadow.Offset.Y!=Y)
					{
						frameWindow.addObjectUndo();
						frameWindow.FocusSprite.exWidth-=Math.Abs(artisticobj.shadow.Offset.X);
						frameWindow.FocusSprite.exHeight-=Math.Abs(artisticobj.shadow.Offset.Y);
						artisticobj.shadow.Offset.X=X;
						artisticobj.shadow.Offset.Y=Y;
						frameWindow.FocusSprite.exWidth+=Math.Abs(X);
						frameWindow.FocusSprite.exHeight+=Math.Abs(Y);
						artisticobj.SetSize(frameWindow.FocusSprite.exWidth,frameWindow.FocusSprite.exHeight);
						artisticobj.PrepareBitmap();
						// Auto-sized artistic text is re-measured after the offset change, which
						// may override the size set just above.
						if(artisticobj.AutoSize)
							AutoResizeArtText(artisticobj);
					}
					break;
				case DrawObject.DrawObjectType.dtText:
					TextObject textobj=(TextObject)frameWindow.FocusSprite.DrawObj;
					// Text objects record undo on every call without comparing offsets, apply the
					// offset to the editor selection only, and leave the sprite extents as they
					// were.
					frameWindow.addObjectUndo();
					int selstart,sellength;
					textEditor.GetSelection(out selstart, out sellength);
					textobj.SetSelectionShadowOffset(selstart,sellength,new Point(X,Y));
					textobj.redraw=true;
					textobj.PrepareBitmap();
					break;
				default:
					paint=false;
					break;
			}
			// For handled types the offset also becomes the default for new objects, and (0,0)
			// marks the shadow as disabled; the frame refresh is left to the caller.
			if(paint){
				options.Object.SetShadowOffset(X, Y);
				options.Object.shadowEnabled=!(X==0 && Y==0);
			}
		}
		////////////////////////////////////////
		private void UncheckLineTicknesses()
		{
			int count = thicknessToolStripMenuItem.DropDownItems.Count;
			// The loop stops before the last drop-down entry, which keeps its check state; every
			// earlier entry must be a ToolStripMenuItem or the cast throws.
			for(int i=0;i<count-1;i++)
			{
				ToolStripMenuItem it=(ToolStripMenuItem)thicknessToolStripMenuItem.DropDownItems[i];
				it.Checked=false;
			}
		}
		////////////////////////////////////////
		private void UncheckLineOpacities()
		{
			int count = opacityToolStripMenuItem2.DropDownItems.Count;
			// Every entry is unchecked here, so every entry must be a ToolStripMenuItem.
			for(int i=0;i<count;i++)
			{
				ToolStripMenuItem it=(ToolStripMenuItem)opacityToolStripMenuItem2.DropDownItems[i];
				it.Checked=false;
			}
		}
		////////////////////////////////////////
		private void UncheckFillOpacities()
		{
			int count = opacityToolStripMenuItem1.DropDownItems.Count;
			for(int i=0;i<count;i++)
			{
				ToolStripMenuItem it=(ToolStripMenuItem)opacityToolStripMenuItem1.DropDownItems[i];
				it.Checked=false;
			}
		}
		////////////////////////////////////////
		private void UncheckShadowOpacities()
		{
			int count = opacityToolStripMenuItem.DropDownItems.Count;
			for(int i=0;i<count;i++)
			{
				ToolStripMenuItem it=(ToolStripMenuItem)opacityToolStripMenuItem.DropDownItems[i];
				it.Checked=false;
			}
		}
		////////////////////////////////////////
		private int GetObjectLineThickness()
		{
			// Returns 0 when nothing is focused, when there is no draw object, and for line, oval
			// or any other type; UpdateControls then checks no thickness entry.
			int ret=0;
			if(frameWindow.FocusSprite==null)return ret;
			DrawObject drwobj=frameWindow.FocusSprite.DrawObj;
			if(drwobj==null)return ret;
			switch (drwobj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtRectangle:
					ret = ((RectangleObject)drwobj).outline.Thickness;
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					ret = ((ArtisticTextObject)drwobj).outline.Thickness;
					break;
				case DrawObject.DrawObjectType.dtText:
					ret = ((TextObject)drwobj).outline.Thickness;
					break;
				case DrawObject.DrawObjectType.dtShape:
					ret = ((ShapeObject)drwobj).outline.Thickness;
					break;
				case DrawObject.DrawObjectType.dtLine:
					break;
				case DrawObject.DrawObjectType.dtOval:
					break;
			}
			return ret;
		}
		////////////////////////////////////////
		private Color GetObjectFillColor()
		{
			// Rectangles report their Color property while the other handled types report the
			// first fill colour; anything else yields black.
			Color color=Color.Black;
			if(frameWindow.FocusSprite==null)return color;
			DrawObject drwobj=frameWindow.FocusSprite.DrawObj;
			if(drwobj==null)return color;
            switch (drwobj.GetDrawObjectType())
            {
				case DrawObject.DrawObjectType.dtRectangle:
					color = ((RectangleObject)drwobj).Color;
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					color = ((ArtisticTextObject)drwobj).Fill.Color1;
					break;
				case DrawObject.DrawObjectType.dtText:
					color = ((TextObject)drwobj).Fill.Color1;
					break;
				case DrawObject.DrawObjectType.dtShape:
					color = ((ShapeObject)drwobj).Fill.Color1;
					break;
                default:
                    color = Color.Black;
                    break;
            }
			return color; 
		}
		////////////////////////////////////////
		private Color GetObjectLineColor()
		{
			// Black is the fallback for no focus, no draw object, or an unhandled type.
			Color color=Color.Black;
			if(frameWindow.FocusSprite==null)return color;
			DrawObject drwobj=frameWindow.FocusSprite.DrawObj;
			if(drwobj==null)return color;
			switch (drwobj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtRectangle:
					color = ((RectangleObject)drwobj).outline.Color;
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					color = ((ArtisticTextObject)drwobj).outline.Color;
					break;
				case DrawObject.DrawObjectType.dtText:
					color = ((TextObject)drwobj).outline.Color;
					break;
				case DrawObject.DrawObjectType.dtShape:
					color = ((ShapeObject)drwobj).outline.Color;
					break;
				default:
					color = Color.Black;
					break;
			}
			return color;
		}
		////////////////////////////////////////
		private void SetLineColorButtonImage(Color color)
		{
			// Draws a colour strip from row 12 down on a copy of the current button image and
			// installs the copy, so each call overwrites the previous strip.
			Bitmap bmp = new Bitmap(toolStripOutlineSettings.Image);
			Graphics gr=Graphics.FromImage(bmp);
			// Equality on Color also compares the name, so only the named Transparent colour that
			// UpdateControls passes matches; a FromArgb colour with the same values does not.
			if(color==Color.Transparent)			
			{
				gr.FillRectangle(new SolidBrush(System.Drawing.Color.White),0,12,
					toolStripOutlineSettings.Image.Width,3);
				gr.DrawRectangle(System.Drawing.Pens.Black,0,12,
					toolStripOutlineSettings.Image.Width-1,3);
			}
			else
			{
				// The strip is drawn fully opaque, 4 rows tall, whatever the alpha of the given
				// colour.
				gr.FillRectangle(new SolidBrush(System.Drawing.Color.FromArgb(255,color.R,color.G,color.B)),0,
					12,toolStripOutlineSettings.Image.Width,4);
			}
			gr.Dispose();
			toolStripOutlineSettings.Image=bmp;
		}
		////////////////////////////////////////
		private void SetFillColorButtonImage(byte opacity, FillEffect fill)
		{
			// Works on a copy of the current fill button image; the copy is installed at the end
			// even when nothing was drawn on it.
			Bitmap bmp = new Bitmap(toolStripFill.Image);
			Graphics gr=Graphics.FromImage(bmp);

			Color clrPrim = Color.FromArgb(255,fill.Color1.R,fill.Color1.G,fill.Color1.B);
			Color clrSec = Color.FromArgb(255,fill.Color2.R,fill.Color2.G,fill.Color2.B);
			// The third swatch colour is a grey built from the fill's Darkness value, shown for
			// one-colour gradients.
			Color clrTris = Color.FromArgb(255,fill.Darkness,fill.Darkness,fill.Darkness);

			// Zero opacity shows an empty white strip with a black border instead of any colour.
			if(opacity==0){
				gr.FillRectangle(new SolidBrush(System.Drawing.Color.White),0,13, toolStripFill.Image.Width,3);
				gr.DrawRectangle(System.Drawing.Pens.Black,0,12, toolStripFill.Image.Width-1,3);
			}
			else
			{
				switch (fill.EffectType)
				{
					case FillEffect.FillEffectType.SolidColor:
						gr.FillRectangle(new SolidBrush(clrPrim),0,
							12, toolStripFill.Image.Width,4);	
						break;
					case FillEffect.FillEffectType.Gradient:
						if(fill.EffectColorsType==FillEffect.GradientFillType.OneColor)
						{
							// Halves use integer division, so with an odd width such as 15 both
							// halves are 7 pixels wide and the last column keeps its old pixels.
							gr.FillRectangle(new SolidBrush(clrPrim),0,
								12,toolStripFill.Image.Width/2,4);	
							gr.FillRectangle(new SolidBrush(clrTris),toolStripFill.Image.Width/2,
								12,toolStripFill.Image.Width/2,4);	
						}
						else
						{
							gr.FillRectangle(new SolidBrush(clrPrim),0,
								12,toolStripFill.Image.Width/2,4);	
							gr.FillRectangle(new SolidBrush(clrSec),toolStripFill.Image.Width/2,
								12,toolStripFill.Image.Width/2,4);	
							
						}
						break;
					case FillEffect.FillEffectType.Pattern:
						gr.FillRectangle(new SolidBrush(clrPrim),0,
							12,toolStripFill.Image.Width/2,4);	
						gr.FillRectangle(new SolidBrush(clrSec),toolStripFill.Image.Width/2,
							12,toolStripFill.Image.Width/2,4);	
						break;
					case FillEffect.FillEffectType.Texture:
						// Texture fills leave the strip unchanged.
						break;
				}
			}
			gr.Dispose();
			toolStripFill.Image=bmp;
		}
		////////////////////////////////////////
		private void UpdateControls()
		{
			ToolStripMenuItem mi;

			//Update fill opacity
			UncheckFillOpacities();
			// Opacity 0..255 becomes a percent and then a tenth with rounding; 128 gives
			// 128*100/255 = 50, then 5.5, truncated to item 5, and 255 gives item 10, so the menu
			// needs eleven entries ordered from Transparent to 100%.
			int op = (GetObjectOpacity(OpacityFlags.OP_FILL)*100)/255;
			op = (int)((op / 10.0) + 0.5);
			mi=(ToolStripMenuItem)opacityToolStripMenuItem1.DropDownItems[op];
			mi.Checked=true;
			// The fill swatch is drawn from the defaults in options.Object, not from the focused
			// object.
			SetFillColorButtonImage(options.Object.Opacity, options.Object.fill);

			//Update line thickness
			UncheckLineTicknesses();	
			int th = GetObjectLineThickness();
			// Thickness n checks entry n-1, so a thickness above the number of entries would index
			// past the list.
			if (th > 0) {
				mi=(ToolStripMenuItem)thicknessToolStripMenuItem.DropDownItems[th-1];
				mi.Checked=true;
			}

			// The outline swatch also follows the defaults, showing the empty swatch when the
			// default thickness is 0.
			if (options.Object.outline.Thickness == 0) {
				SetLineColorButtonImage(System.Drawing.Color.Transparent);
			}else{
				SetLineColorButtonImage(options.Object.outline.Color);
			}

			//Update line opacity
			UncheckLineOpacities();
			op = (GetObjectOpacity(OpacityFlags.OP_LINE)*100)/255;
			op = (int)((op / 10.0) + 0.5);
			mi=(ToolStripMenuItem)opacityToolStripMenuItem2.DropDownItems[op];
			mi.Checked=true;

			//Update shadow opacity
			UncheckShadowOpacities();
			// Same percent-to-tenths mapping as the fill, applied to the shadow opacity menu.
			op = (GetObjectOpacity(OpacityFlags.OP_SHADOW)*100)/255;
			op = (int)((op / 10.0) + 0.5);
			mi=(ToolStripMenuItem)opacityToolStripMenuItem.DropDownItems[op];
			mi.Checked=true;
		}
        ////////////////////////////////////////
		private void NewText(string[] lines)
		{
            // The name is taken before anything is added, so it is unused among the manager's text
            // objects at that moment.
            String name = medFile.movie.DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtText);
			TextObject text=new TextObject();
			text.Name = name;
			text.shadow.Offset.X=options.Object.shadow.Offset.X;
			text.shadow.Offset.Y=options.Object.shadow.Offset.Y;
			text.Fill.Color1=options.Object.fill.Color1;
			text.Lines=lines;
			// The fill colour is applied to the first line explicitly, in addition to being set on
			// the object's Fill.
			text.SetLineFillColor(0,text.Fill.Color1);
			text.Opacity=options.Object.Opacity;
			text.outline.Thickness=options.Object.outline.Thickness;
			text.GetBitmap().smooth=SmoothingMode.None;
			// The object is sized to its measured text extent, with fractional sizes rounded to
			// whole pixels.
			SizeF size=new SizeF(text.GetMaxWidth(),text.GetMaxHeight());
			text.SetSize((int)Math.Round(size.Width),(int)Math.Round(size.Height));
			text.PrepareBitmap();
			// The frame undo snapshot is taken before the object is registered and the sprite
			// added, so undo removes both.
			frameWindow.addFrameUndo();
			medFile.movie.DrawObjManager.AddObject(text);
			SpriteObject sprite=new SpriteObject(text);
			// New text sprites start at (10,10) with extents equal to the object's size.
			sprite.X=10;
			sprite.Y=10;
			sprite.exWidth=text.Width;
			sprite.exHeight=text.Height;
			frameWindow.frame.AddSprite(sprite);
			frameWindow.SetFocusSprite(sprite);
			frameWindow.UpdateImage(true);
			// Focus is handed to the timeline with any focused effect cleared, then the view is
			// rebuilt and the selection shown.
			timeLine1.focusSprite=sprite;
            timeLine1.focusFX = null;
			timeLine1.InitializeView();
			timeLine1.ShowSelection();
			spritesView.FocusSprite=sprite;
		}

		////////////////////////////////////////
		private void NewBMPText(string text)
		{
			String name = medFile.movie.DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtBMPText);
			BmpArtTextObject txt=new BmpArtTextObject();
			txt.Name = name;
			txt.Text=text;
			// The bitmap font comes from the current settings of the bitmap text editor.
			txt.BMPFontInfo=bmpTextEditor.GetBMPFontInfo();
			txt.GetBitmap().smooth=SmoothingMode.None;
			SizeF size=new SizeF(txt.GetMaxWidth(),txt.GetMaxHeight());
			txt.SetSize((int)Math.Round(size.Width),(int)Math.Round(size.Height));
			txt.PrepareBitmap();
			frameWindow.addFrameUndo();
			medFile.movie.DrawObjManager.AddObject(txt);
			SpriteObject sprite=new SpriteObject(txt);
			sprite.X=10;
			sprite.Y=10;
			sprite.exWidth=txt.Width;
			sprite.exHeight=txt.Height;
			frameWindow.frame.AddSprite(sprite);
			frameWindow.SetFocusSprite(sprite);
			frameWindow.UpdateImage(true);
			timeLine1.focusSprite=sprite;
            timeLine1.focusFX = null;
			timeLine1.InitializeView();
			timeLine1.ShowSelection();
			spritesView.FocusSprite=sprite;
		}
		////////////////////////////////////////
		private void AutoResizeArtText(ArtisticTextObject art)
		{
			// Measurement uses only the first font in the font array.
			MyFont font=art.m_FontArray[0];
			RectangleF rect;
			RectangleF rect2=art.GetBitmap().MeasurePathRectangle(art.Text, font.font, art.Alignment, out rect);
			// Size is the measured text rounded up plus the signed shadow offset plus twice the
			// outline; 120.3 by 40 with offset (4,4) and thickness 2 gives 129 by 48.
			art.SetSize((int)Math.Ceiling(rect2.Width)+art.shadow.Offset.X+art.outline.Thickness*2,
                        (int)Math.Ceiling(rect2.Height) + art.shadow.Offset.Y + art.outline.Thickness * 2);
			art.PrepareBitmap();
		}
		////////////////////////////////////////
		private void NewArtisticText(string[] lines)
		{
			String name = medFile.movie.DrawObjManager.GetUnusedName(DrawObject.DrawObjectType.dtArtisticText);
			ArtisticTextObject text=new ArtisticTextObject();
			text.Name = name;
			// The default shadow offset is copied only when shadows are enabled; otherwise the new
			// object has no shadow.
			if(options.Object.shadowEnabled)text.shadow.Offset=options.Object.GetShadowOffset();
			else
			{
				text.shadow.Offset.X=0;
				text.shadow.Offset.Y=0;
			}
			text.Fill.Color1=options.Object.fill.Color1;
			text.Lines=lines;
			text.Alignment=TextAlignment.taMiddle;
			text.SetFont(options.Object.Font.font);
			text.Opacity=options.Object.Opacity;			
			text.outline.Assign(options.Object.outline);
			text.GetBitmap().smooth=SmoothingMode.HighQuality;
			frameWindow.addFrameUndo();
			// Artistic text is sized to the whole frame and placed at (0,0) with middle alignment;
			// the frame image is not refreshed here.
			text.SetSize(frameWindow.frame.GetWidth(),frameWindow.frame.GetHeight());
			text.PrepareBitmap();
			medFile.movie.DrawObjManager.AddObject(text);
			SpriteObject sprite=new SpriteObject(text);
			sprite.X=0;
			sprite.Y=0;
			sprite.exWidth=text.Width;
			sprite.exHeight=text.Height;
			frameWindow.frame.AddSprite(sprite);
			frameWindow.SetFocusSprite(sprite);
			timeLine1.focusSprite=sprite;
            timeLine1.focusFX = null;
			timeLine1.InitializeView();
			timeLine1.ShowSelection();
			spritesView.FocusSprite=sprite;
		}
		////////////////////////////////////////
		private void toolStripArtisticText_Click(object sender, EventArgs e)
		{
			PlayStop();
			frameWindow.SetFocusSprite(null);
			// The editor is seeded with placeholder text, and the new object is built from its
			// lines before the editor is enabled.
			textEditor.textBox.Text="TYPE HERE";
			NewArtisticText(textEditor.textBox.Lines);
			textEditor.textBox.Enabled=true;
			tabFrameProps.SelectTab(2);
		}
		////////////////////////////////////////
		private void fillColorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog opens on the focused object's fill colour, or black when there is none.
			colorDialog1.Color=GetObjectFillColor();
			colorDialog1.AllowFullOpen=true;
			colorDialog1.AnyColor=true;
			colorDialog1.FullOpen=true;

			DialogResult res = colorDialog1.ShowDialog(this);
			if (res == DialogResult.OK)
			{
				// On OK the colour is applied to the focused object, then stored as the default
				// solid fill for new objects and for the fill button.
				FillColorChange(colorDialog1.Color);
				options.Object.Color=colorDialog1.Color;
                options.Object.fill.Color1 = colorDialog1.Color;
                options.Object.fill.EffectType = FillEffect.FillEffectType.SolidColor;
                options.Object.fill.Color1 = colorDialog1.Color;
				UpdateControls();
			}
		}
		////////////////////////////////////////
        private void noOutlineToolStripMenuItem_Click(object sender, EventArgs e)
        {		
			// A thickness of 0 is what UpdateControls treats as no outline.
			LineThicknessChange(0);
        }
		////////////////////////////////////////
		private void noShadowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlayStop();
			ShadowOffsetChange(0,0);
			frameWindow.UpdateImage(true);
		}
		////////////////////////////////////////
		private void shadowToolStripButton_Click(object sender, EventArgs e)
		{
			
		}
		////////////////////////////////////////
		private void toolStripFill_ButtonClick(object sender, EventArgs e)
		{	
			// Reapplies the current default fill colour to the focused object.
			FillColorChange(options.Object.Color);
		}
		////////////////////////////////////////
		private void toolStripButton2_ButtonClick(object sender, EventArgs e)
		{			
			// Needs a loaded file; the shape to create is chosen by the button's tooltip text.
			if(medFile==null)return;
			PlayStop();
			CreateNewShape(toolStripButton2.ToolTipText);
			frameWindow.UpdateImage(true);
			UpdateControls();
		}
		////////////////////////////////////////
		private void opacityToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			PlayStop();
			byte opacity=GetOpacityFromText(e.ClickedItem.Text);
			// Choosing Transparent removes the shadow by zeroing the offset; any other level
			// restores the default offset before applying the opacity.
			if(opacity==0)
			{
				ShadowOffsetChange(0,0);
			}
			else
			{
				ShadowOffsetChange(options.Object.shadow.Offset.X,options.Object.shadow.Offset.Y);
				OpacityChange(opacity, OpacityFlags.OP_SHADOW);
			}
			// The chosen opacity is stored as the default in both cases.
			options.Object.shadow.Opacity=opacity;
			frameWindow.UpdateImage(true);
		}
		////////////////////////////////////////
		private void shadowToolStripButton_ButtonClick(object sender, EventArgs e)
		{
			PlayStop();
			// Toggles the shadow: an object without an offset gets the default one, and an object
			// with an offset loses it.
			Point p=GetObjectShadowOffset();
			if(p.X==0 && p.Y==0)
			{
				p=options.Object.shadow.Offset;
				ShadowOffsetChange(p.X,p.Y);
			}
			else ShadowOffsetChange(0, 0);
			frameWindow.UpdateImage(true);
		}
		////////////////////////////////////////
		private void transparentToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			OpacityChange(0, OpacityFlags.OP_FILL);
		}
		////////////////////////////////////////
		private byte GetOpacityFromText(string text)
		{
			// Unknown text falls back to 100%, so it yields 255.
			int opacity=100;
			switch(text)
			{
				case "Transparent": opacity=0;break;
				case "10%":opacity=10;break;
				case "20%":opacity=20;break;
				case "30%":opacity=30;break;
				case "40%":opacity=40;break;
				case "50%":opacity=50;break;
				case "60%":opacity=60;break;
				case "70%":opacity=70;break; 
				case "80%":opacity=80;break;
				case "90%":opacity=90;break;
				case "100%":opacity=100;break;
			}
			// Integer scaling truncates; 50% gives 127 and 10% gives 25.
			opacity=opacity*255/100;
			return (byte)opacity;
		}
		////////////////////////////////////////
		private void opacityToolStripMenuItem1_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The fill opacity is applied to the focused object and also kept as the default.
			byte opacity=GetOpacityFromText(e.ClickedItem.Text);
			OpacityChange(opacity, OpacityFlags.OP_FILL);
			options.Object.Opacity = opacity;
		}
		////////////////////////////////////////
		private void SetObjectFillEffect(FillEffect fill)
		{
			// The guards come before PlayStop, so playback continues when nothing is focused; this
			// method records no undo and does not refresh the frame.
			if(frameWindow.FocusSprite==null)return;
			if(frameWindow.FocusSprite.DrawObj==null)return;
			PlayStop();
			DrawObject drwobj=frameWindow.FocusSprite.DrawObj;
            switch (drwobj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtRectangle:
					RectangleObject rectObj=((RectangleObject)drwobj);
                    rectObj.SetFillEffect(fill);
                    rectObj.PrepareBitmap();
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					ArtisticTextObject artObj=((ArtisticTextObject)drwobj);
					artObj.SetFillEffect(fill);
					artObj.PrepareBitmap();
					break;
				case DrawObject.DrawObjectType.dtShape:
					ShapeObject shapeObj=((ShapeObject)drwobj);
					shapeObj.SetFillEffect(fill);
                    // For textures, the object's opacity is copied into the texture, but only for
                    // shapes and text objects.
                    if (fill.EffectType == FillEffect.FillEffectType.Texture) shapeObj.Fill.Texture.SetOpacity(shapeObj.Opacity);
					shapeObj.PrepareBitmap();
					break;
				case DrawObject.DrawObjectType.dtText:
					TextObject textObj=((TextObject)drwobj);
					textObj.SetFillEffect(fill);
                    if (fill.EffectType == FillEffect.FillEffectType.Texture) textObj.Fill.Texture.SetOpacity(textObj.Opacity);	                
					textObj.redraw=true;
					textObj.PrepareBitmap();
					break;
                case DrawObject.DrawObjectType.dtLine:
                    break;
                case DrawObject.DrawObjectType.dtOval:
                    break;

			}		
		}
		////////////////////////////////////////
		private FillEffect GetObjectFillEffect(DrawObject obj)
		{
			// A null argument gives null; otherwise the fill is read from the focused sprite's
			// draw object rather than from the argument, and line, oval or other types give null.
			FillEffect fill=null;
			if(obj==null)return fill;
			obj=frameWindow.FocusSprite.DrawObj;
			switch (obj.GetDrawObjectType())
			{
				case DrawObject.DrawObjectType.dtRectangle:
					RectangleObject rectObj=((RectangleObject)obj);
					fill=rectObj.Fill;
					break;
				case DrawObject.DrawObjectType.dtArtisticText:
					ArtisticTextObject artObj=((ArtisticTextObject)obj);
					fill=artObj.Fill;
					break;
				case DrawObject.DrawObjectType.dtText:
					TextObject textObj=((TextObject)obj);
					fill=textObj.Fill;
					break;
				case DrawObject.DrawObjectType.dtShape:
					ShapeObject shapeObj=((ShapeObject)obj);
					fill=shapeObj.Fill;
					break;
                case DrawObject.DrawObjectType.dtLine:
                    break;
                case DrawObject.DrawObjectType.dtOval:
                    break;
			}
			return fill; 
		}
	}
}
