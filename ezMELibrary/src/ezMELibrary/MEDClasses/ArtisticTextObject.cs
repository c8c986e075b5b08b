/*
 * Renders a text object's lines into its own bitmap as a vector path, with alignment, stretching,
 * shadow, fill effect and outline, and saves or loads its settings to a binary stream. Changing
 * the text, lines or font, or loading from a stream, calls PrepareBitmap, which runs
 * PrepareWarpText to redraw the bitmap. PrepareWarpText reads the shared font array, Fill, shadow
 * and outline settings and the tempC value. WriteToStream and LoadFromStream must keep the same
 * field order, and Assign copies an object by running one into the other.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using ArtCharComponent;
using System.Management;
using System.Windows.Forms;
using ezMELibrary;

namespace ezMELibrary.MEDClasses
{
	public class ArtisticTextObject : AnimateObject
	{
		public TextAlignment alignment = TextAlignment.taLeft;
		private bool autoSize = false;
		public bool AutoSize{get{return autoSize;}set{autoSize = value;}}
		private StretchMode sizeMode = StretchMode.FitBoth;
		public StretchMode SizeMode{get{return sizeMode;}set{sizeMode = value;}}
		/// <summary>
		/// Overwritten by each PrepareWarpText run: true only when PutTokens changed the string.
		/// </summary>
		public bool hasTokens = true;
		private String[] lines = new String[1];
		public String[] Lines
		{
			get{return lines;}
			// The array is cloned, so later edits to the caller's array do not change this object
			// until Lines is set again.
			set{lines = (String[]) value.Clone();PrepareBitmap();}
		}
		private void SetLines(String text)
		{
			MEUtils u  = new MEUtils();
			lines = u.GetLinesFromString(text);
		}
		public String Text
		{
			get
			{
				String st = "";
				// Joins the lines with "\r\n"; for lines {"A","B"} the result is "A\r\nB".
				for(int i=0;i<lines.GetLength(0);)
				{
					if (st!="") st = st + "\r\n";
					st = st + Lines[i];
					i++;
				}
				return st;
			}
			set{SetLines(value);PrepareBitmap();}
		}

		public FontArray m_FontArray = new FontArray();
		public TextAlignment Alignment{get{return alignment;}set{alignment = value;}}

		public OutLineObj outline = new OutLineObj();
		public FillEffect Fill = new FillEffect();
		public ShadowObj shadow = new ShadowObj();

		/// <summary>
		/// Opacity is stored as the alpha channel of Fill.Color1, so setting it keeps that color's
		/// RGB and replaces only A.
		/// </summary>
		public byte Opacity{get{return Fill.Color1.A;}set{Fill.Color1 = Color.FromArgb(value,Fill.Color1.R,Fill.Color1.G,Fill.Color1.B);}}

		public ArtisticTextObject():base()
		{
			Length = 1;
			m_Type = DrawObjectType.dtArtisticText;
			MyFont mf1 = new MyFont("Microsoft Sans Sherif",8.25f,FontStyle.Regular);
			m_FontArray.Add(mf1);
			Opacity = 255;
			lines[0] = "";
		}
		/// <summary>
		/// Deep-copies val by writing it to a memory stream and reading it back, so the copy ends
		/// with a freshly rendered bitmap.
		/// </summary>
		public void Assign(ArtisticTextObject val)
		{
			MemoryStream S = new MemoryStream();
			val.WriteToStream(S);
			S.Seek(0,SeekOrigin.Begin);
			LoadFromStream(S);
			S.Close();
		}
		
		/// <summary>
		/// Passed to PutTokens on every render, so changing it takes effect at the next
		/// PrepareBitmap.
		/// </summary>
		private float tempC=25;

		public void SetTempC(float temp)
		{
		   tempC = temp;
		}
		public float GetTempC()
		{
			return tempC;
		}
		public void Clear()
		{
			this.m_FontArray.Clear();
		}

		public System.Drawing.Font Font
		{
			get{return m_FontArray.GetFont(0);}
			// SetFont leaves a single font; the size is the measured text plus the outline
			// thickness on each side, then the text is redrawn.
			set
			{
				SetFont(value);
				SizeF size = GetBitmap().MeasureDisplayStringSize4(Text,m_FontArray[0].font);
				SetSize((int)Math.Round(size.Width)+outline.Thickness*2,(int)Math.Round(size.Height)+outline.Thickness*2);
                PrepareBitmap();
			}
		}

		/// <summary>
		/// Drops every '\r' so the "\r\n" separators from Text reach GraphicsPath.AddString as
		/// plain '\n' line breaks.
		/// </summary>
		private String RemoveCR()
		{
			String newString = "";
			for(int i = 0;i < Text.Length;i++)
			{
				if (Text[i] != '\r') newString = newString + Text[i];
			}
			return newString;
		}

		public void PrepareWarpText()
		{
			// A missing or zero-sized bitmap leaves nothing to draw into.
			if ((bitmap.GetBitmap()==null)||(bitmap.GetBitmap().Width==0)||(bitmap.GetBitmap().Height==0)) return;
			GraphicsPath gPath = new GraphicsPath();
			System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(bitmap.GetBitmap());
			// Converts the point size to pixels at the bitmap's DPI: 12 pt at 96 dpi gives 16.
			float emSize = gr.DpiY * m_FontArray.GetFont(0).SizeInPoints / 72;
			gr.Dispose();
			
			StringFormat stringFormat =  (StringFormat)StringFormat.GenericTypographic.Clone();
			// Each alignment sets the horizontal and vertical alignment together; any other value
			// keeps the GenericTypographic defaults.
			switch(Alignment)
			{
				case TextAlignment.taLeft:
					stringFormat.LineAlignment = StringAlignment.Near;
					stringFormat.Alignment = StringAlignment.Near;
					break;
				case TextAlignment.taMiddle:
					stringFormat.LineAlignment = StringAlignment.Center;
					stringFormat.Alignment = StringAlignment.Center;
					break;
				case TextAlignment.taRight:
					stringFormat.LineAlignment = StringAlignment.Far;
					stringFormat.Alignment = StringAlignment.Far;
					break;
			}
			stringFormat.FormatFlags |=StringFormatFlags.NoFontFallback | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
			stringFormat.Trimming = StringTrimming.None;
			String st = RemoveCR();

			MEUtils u = new MEUtils();
			String rst="";
			rst = st;
			st = u.PutTokens(st,tempC,out hasTokens);
			// hasTokens is recomputed by comparing the text before and after substitution.
			if (String.Compare(rst,st)==0) hasTokens = false; else hasTokens = true;

			for(int i=0;i<1;)
			{
				gPath.Reset();
				gPath.AddString(st, m_FontArray.GetFont(0).FontFamily,(int) m_FontArray.GetFont(0).Style, emSize, new System.Drawing.PointF(0, 0) ,stringFormat); 
				i++;
			}
			
			// With no path points, such as empty text, this returns before the bitmap is cleared,
			// so its old contents stay.
			if (gPath.PointCount==0) return;
			RectangleF bounds = gPath.GetBounds();
			float textWidth = bounds.Width;
			float textHeight = bounds.Height;
			float newWidth = bitmap.Width;
			float newHeight = bitmap.Height;
			// With autoSize the bitmap takes the text's own bounds; otherwise it keeps its current
			// size.
			if (autoSize)
			{
				newWidth = textWidth;
				newHeight = textHeight;
			}
			else
			{
			}
			bitmap.SetWidthHeight(newWidth,newHeight);
			bitmap.Clear(Color.FromArgb(0,0,0,0));

			// Scale leaves room for the shadow offset and the outline on both sides: width 200,
			// shadow X -4, thickness 3 and text width 95 give (200-4-6)/95 = 2.
			float scaleX = ( bitmap.Width - Math.Abs(shadow.Offset.X) - 2*outline.Thickness) / bounds.Width;
			float scaleY = ( bitmap.Height - Math.Abs(shadow.Offset.Y) - 2*outline.Thickness) / bounds.Height;
			// SizeMode is used only without autoSize; None keeps the natural size, and the fit
			// modes stretch only the named axis or both.
			if (!autoSize)
			{
				switch (SizeMode)
				{
					case StretchMode.None:
						scaleX = 1;
						scaleY = 1;
						break;
					case StretchMode.FithHeight:
						scaleX = 1;
						break;
					case StretchMode.FitWidth:
						scaleY = 1;
						break;
					case StretchMode.FitBoth:
						break;
				}
			}
			System.Drawing.Drawing2D.Matrix mx = new System.Drawing.Drawing2D.Matrix();
			mx.Scale(scaleX,scaleY);
			gPath.Transform(mx);
			mx.Reset();
			//Изменить положение (потому что изменился размер)
			bounds = gPath.GetBounds();
			// Moves the scaled path's top-left corner to (thickness, thickness) so the outline
			// stroke is not cut off at the left or top edge.
			mx.Translate(-bounds.X+outline.Thickness,-bounds.Y+outline.Thickness);
			gPath.Transform(mx);
			mx.Dispose();

			bounds = gPath.GetBounds();
			if ((bounds.Width==0)&&(bounds.Height==0)) return;
			System.Drawing.RectangleF rcLocal;
			rcLocal = new RectangleF(bounds.X , bounds.Y , bounds.Width, bounds.Height );

			// Eight points going clockwise from the top-left corner, taking in each corner and
			// each edge midpoint, used as the outline for gradient fills.
			PointF[] gradientPath = new PointF[8];    
			gradientPath[0]=new PointF(bounds.X, bounds.Y);
			gradientPath[1]=new PointF(bounds.X+bounds.Width/2,bounds.Y);
			gradientPath[2]=new PointF(bounds.X+bounds.Width,bounds.Y);
			gradientPath[3]=new PointF(bounds.X+bounds.Width,bounds.Y+bounds.Height/2);
			gradientPath[4]=new PointF(bounds.X+bounds.Width,bounds.Y+bounds.Height);
			gradientPath[5]=new PointF(bounds.X+bounds.Width/2,bounds.Y+bounds.Height);
			gradientPath[6]=new PointF(bounds.X, bounds.Y+bounds.Height);
			gradientPath[7]=new PointF(bounds.X, bounds.Y+bounds.Height/2); 

			// The shadow is a copy of the path moved by the offset and filled first, so the text
			// fill paints over it.
			if (shadow.Offset.X !=0 || shadow.Offset.Y!=0)
			{
				GraphicsPath shadowPath = null;
				shadowPath = new GraphicsPath(gPath.PathPoints, gPath.PathTypes);
				System.Drawing.Drawing2D.Matrix shadowMatrix = new Matrix();
				shadowMatrix.Translate(shadow.Offset.X,shadow.Offset.Y);
				shadowPath.Transform(shadowMatrix);
				bitmap.FillPath(shadowPath,shadow.Color);

				shadowPath.Dispose();
				shadowMatrix.Dispose();
			}
			JBitmap flb=null;
			  // Gradient and solid fills apply Opacity to the whole bitmap after filling, while
			  // texture, image and video fills apply it to a copy of the source image first.
			  switch (Fill.EffectType)
			  {
				case FillEffect.FillEffectType.Gradient:
					if (Fill.EffectColorsType == FillEffect.GradientFillType.TwoColors)
						Fill.FillPathWithGradient(bitmap,gPath,gradientPath,Fill.Color1, Fill.Color2, Fill.EffectDirection, Fill.EffectVariant);
					else
						Fill.FillPathWithGradient(bitmap,gPath,gradientPath,Fill.Color1, Color.FromArgb(Opacity,Fill.Darkness,Fill.Darkness,Fill.Darkness), Fill.EffectDirection, Fill.EffectVariant);
					bitmap.SetOpacity(Opacity);
					break;
  
				case FillEffect.FillEffectType.SolidColor:
					Brush brush = new SolidBrush(Fill.Color1);
					Fill.FillPathWithBrush(bitmap,gPath,brush);
					bitmap.SetOpacity(Opacity);
					break;
  
				case FillEffect.FillEffectType.Texture:
					flb = new JBitmap(Fill.Texture.GetBitmap());
					flb.SetOpacity(Opacity);
					Fill.FillPathWidthTexture(bitmap,gPath,flb.bitmap);
					break;
  
				case FillEffect.FillEffectType.Pattern:
					Fill.FillPathWidthPattern(bitmap,gPath,Fill.Color1,Fill.Color2,Fill.PatternVariant);
					break;
				case FillEffect.FillEffectType.Image:
					flb = new JBitmap(Fill.Texture.GetBitmap());
					flb.SetOpacity(Opacity);
					Fill.FillPathWidthImage(bitmap,gPath,flb.GetBitmap());
					break;
				case FillEffect.FillEffectType.Video:
					flb = new JBitmap(Fill.Video.GetBitmap().bitmap);
					flb.SetOpacity(Opacity);
					Fill.FillPathWidthImage(bitmap,gPath,flb.GetBitmap());
					break;
			}
			// The outline is stroked last, centered on the path, so it lies over the fill edges.
			if (outline.Thickness>0)
			{
				Graphics gn = Graphics.FromImage(bitmap.GetBitmap());
				gn.SmoothingMode = bitmap.smooth;
				Pen p = new Pen(outline.Color,System.Convert.ToSingle(outline.Thickness));
				GraphicsPath g = (GraphicsPath) gPath.Clone();
				g.Widen(p);
				SolidBrush bP = new SolidBrush(outline.Color);
				gn.DrawPath(p,gPath);
				bP.Dispose();
				g.Dispose();
				p.Dispose();
				gn.Dispose();
			}
			if (gPath!=null) gPath.Dispose();
			if (flb!=null) flb.bitmap.Dispose();
		}

		public void SetFillEffect(FillEffect fill)
		{
			Fill.Assign(fill);
		}
		/// <summary>
		/// Draws the text at 100 em units into a scratch bitmap scaled to 0.2 with a yellow stroke
		/// and fill, then copies that image onto the object's bitmap shifted by (50,50) and fills
		/// the same path in black under that shift.
		/// </summary>
		private void PrepareAuraText()
		{
			System.Drawing.Bitmap b = new Bitmap(bitmap.GetBitmap().Width,bitmap.GetBitmap().Height);

			GraphicsPath gPath = new GraphicsPath();
			gPath.AddString(Text, m_FontArray.GetFont(0).FontFamily,0, (float)100, new Point(20,20) ,StringFormat.GenericDefault);
			Graphics gs = Graphics.FromImage(b);
			System.Drawing.Drawing2D.Matrix scMx = new Matrix(0.2f,0,0,0.2f,-0.2f,-0.2f);
			gs.SmoothingMode = SmoothingMode.AntiAlias;
			gs.Transform = scMx;
			Pen p1 = new Pen(Color.Yellow,3);
			gs.DrawPath(p1,gPath);
			gs.FillPath(Brushes.Yellow,gPath);
			gs.Dispose();
			
			Graphics g = Graphics.FromImage(bitmap.GetBitmap());
			g.Transform = new Matrix(1,0,0,1,50,50);
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.InterpolationMode=InterpolationMode.HighQualityBicubic;
			g.DrawImage(b, new Rectangle(0,0,b.Width,b.Height),0,0,b.Width,b.Height,GraphicsUnit.Pixel);
			g.FillPath(Brushes.Black,gPath);
			g.Dispose();
			b.Dispose();
		}
		public void PrepareBitmap() // prepares Bitmaps for drawing
		{
			PrepareWarpText();
		}

		public System.Drawing.Font GetFont()
		{
			return m_FontArray.GetFont(0);
		}
		/// <summary>
		/// Replaces the whole font array with one entry built from the font's name, point size and
		/// style.
		/// </summary>
		public void SetFont(System.Drawing.Font font)
		{
			m_FontArray.Clear();
			MyFont mf1 = new MyFont(font.Name,font.SizeInPoints,font.Style);
			m_FontArray.Add(mf1);
		}
		/// <summary>
		/// Tries the requested style first; on failure, tries FontStyle values 0 to 4 in turn and
		/// returns the first that works, or null if none do.
		/// </summary>
		private Font CreateNewFont(String name, float size, FontStyle style)
		{
			System.Drawing.Font f = null;
			bool ok = false;
			int i = 0;
			while((!ok)&&(i<5))
			{
				try
				{
					f = new System.Drawing.Font(name, size, style);
					ok = true;
				}
				catch
				{
					i = 0;
					while(i<5)
					{
						FontStyle st = (FontStyle)i;
						try
						{
							f = new System.Drawing.Font(name, size,st);
							ok = true;
							break;
						}
						catch
						{
						}
						i++;
					}
				}
			}
			return f;
		}
		public void ChangeFontName(String newname)
		{
			Font f = CreateNewFont(newname,GetFont().SizeInPoints,GetFont().Style);
			SetFont(f);
		}
		/// <summary>
		/// Layout: int32 byte count, UTF-16 text bytes, autoSize byte, sizeMode byte, font array,
		/// int32 alignment, opacity byte, then the outline, shadow and fill blocks.
		/// </summary>
		public override void WriteToStream(Stream S)
		{
			base.WriteToStream (S);
			UnicodeEncoding encoding = new UnicodeEncoding();
			byte[] temp = encoding.GetBytes(Text);
			BinaryWriter w = new BinaryWriter(S);
			w.Write(temp.Length);
			w.Write(temp);
			w.Write((byte)(autoSize?1:0));
			w.Write((byte)sizeMode);
			m_FontArray.WriteToStream(S);
			w.Write((int)this.alignment);
			w.Write(Opacity);
			outline.WriteToStream(S);
			shadow.WriteToStream(S);
			Fill.WriteToStream(S);
		}
		public override void LoadFromStream(Stream S)
		{
			base.LoadFromStream (S);
			BinaryReader r = new BinaryReader(S);
			int size = r.ReadInt32();
			// A zero count means empty text, with no bytes following.
			if (size>0)
			{
				byte[] par=new byte[size];
				par = r.ReadBytes(size);
				UnicodeEncoding encoding = new UnicodeEncoding();
				// The Text setter renders right away with the old settings; the PrepareBitmap call
				// at the end redraws once all fields are loaded.
				Text = encoding.GetString(par);
			}
			else Text = "";
			autoSize = (r.ReadByte()!=0);
			sizeMode = (StretchMode) r.ReadByte();
	  		m_FontArray = new FontArray();
			m_FontArray.LoadFromStream(S);
			this.Alignment = (TextAlignment)r.ReadInt32();
			Opacity = r.ReadByte();
			outline.LoadFromStream(S);
			shadow.LoadFromStream(S);
			Fill.LoadFromStream(S);
			// A video fill passes its AutoRewind setting on to this object.
			if (Fill.Video!=null)
			{
				this.AutoRewind = Fill.Video.AutoRewind;
			}

			MyFont mf1 = m_FontArray[0];
			// Sized the same way as the Font setter: measured text plus twice the outline
			// thickness.
			SizeF size1 = this.GetBitmap().MeasureDisplayStringSize4(Text,mf1.font);
			SetSize((int)Math.Round(size1.Width)+outline.Thickness*2,(int)Math.Round(size1.Height)+outline.Thickness*2);

			PrepareBitmap();
		}
	}
}
