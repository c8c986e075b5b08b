using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// 把一行字符（CharObject）画成一个bitmap：每个字符用自己的字体（FontCode）和样式（StyleCode），
	/// 样式包括背景色、阴影、填充、轮廓和透明度，PreOffset是相对于上一个字符的X偏移量。
	/// The bitmap is as wide as the characters with their offsets, plus room for the widest
	/// outline on each side and the largest shadow offset, and as high as the tallest font plus
	/// the same margins.
	/// </summary>
	public class TextLineImage
	{
		public SmoothingMode smooth = SmoothingMode.None;
		/// <summary>
		/// Temperature of the line's tokens; the codes handed in are already expanded.
		/// </summary>
		public float tempC = 25f;

		private FontArray m_FontArray = null;
		private CharStyleArray m_StyleArray = null;
		private CharArray m_Codes = new CharArray();

		public TextLineImage()
		{
		}

		public void SetFontArray(FontArray fonts)
		{
			m_FontArray = fonts;
		}

		public void SetStyleArray(CharStyleArray styles)
		{
			m_StyleArray = styles;
		}

		public void SetCharCodes(CharArray codes)
		{
			m_Codes = codes;
		}

		/// <summary>
		/// A code whose font or style index is past the end of its array takes entry 0.
		/// </summary>
		private Font GetCharFont(CharObject c)
		{
			if (m_FontArray == null || m_FontArray.Count == 0)
				return new MyFont("Microsoft Sans Serif", 8.25f, FontStyle.Regular).font;
			return m_FontArray.GetFont(c.FontCode < m_FontArray.Count ? c.FontCode : (byte)0);
		}

		private CharStyle GetCharStyle(CharObject c)
		{
			if (m_StyleArray == null || m_StyleArray.Count == 0)
				return new CharStyle();
			return m_StyleArray.GetStyle(c.StyleCode < m_StyleArray.Count ? c.StyleCode : (byte)0);
		}

		/// <summary>
		/// Builds the character's outline path at (x, y), in pixels at 96 DPI.
		/// </summary>
		private GraphicsPath GetCharPath(CharObject c, Font fnt, float x, float y)
		{
			GraphicsPath path = new GraphicsPath();
			float emSize = 96f * fnt.SizeInPoints / 72f;
			path.AddString(Convert.ToChar(c.CharCode).ToString(), fnt.FontFamily, (int)fnt.Style, emSize, new PointF(x, y), StringFormat.GenericTypographic);
			return path;
		}

		/// <summary>
		/// The advance of one character: its typographic width, with spaces counted.
		/// </summary>
		private int MeasureChar(Graphics g, CharObject c, Font fnt)
		{
			StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
			sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			SizeF sz = g.MeasureString(Convert.ToChar(c.CharCode).ToString(), fnt, PointF.Empty, sf);
			sf.Dispose();
			return (int)Math.Ceiling(sz.Width);
		}

		/// <summary>
		/// Sets each code's CharWidth and returns the line's bitmap; an empty line gives a 1x1
		/// transparent bitmap with the height of font 0.
		/// </summary>
		public JBitmap GetBitmap()
		{
			int margin = 0;
			int shadowX = 0, shadowY = 0;
			int width = 0;
			int height = 0;
			int i;

			// Measure: advances, the tallest font, the widest outline and the largest shadow.
			using (Bitmap mb = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(mb))
			{
				g.PageUnit = GraphicsUnit.Pixel;
				for (i = 0; i < m_Codes.Count; i++)
				{
					CharObject c = m_Codes[i];
					Font fnt = GetCharFont(c);
					CharStyle st = GetCharStyle(c);
					c.CharWidth = MeasureChar(g, c, fnt);
					width += c.CharWidth + c.PreOffset;
					height = Math.Max(height, (int)Math.Ceiling(fnt.GetHeight(96f)));
					margin = Math.Max(margin, st.outline.Thickness);
					shadowX = Math.Max(shadowX, Math.Abs(st.shadow.Offset.X));
					shadowY = Math.Max(shadowY, Math.Abs(st.shadow.Offset.Y));
				}
				if (m_Codes.Count == 0)
					height = (int)Math.Ceiling(GetCharFont(new CharObject()).GetHeight(96f));
			}

			int W = Math.Max(1, width + 2 * margin + shadowX);
			int H = Math.Max(1, height + 2 * margin + shadowY);
			JBitmap bmp = new JBitmap();
			bmp.smooth = smooth;
			bmp.SetWidthHeight(W, H);
			bmp.Clear(Color.Transparent);

			// A negative shadow offset moves the text away from the left or top edge instead.
			float x = margin;
			float y = margin;
			for (i = 0; i < m_Codes.Count; i++)
			{
				x += m_Codes[i].PreOffset;
				DrawChar(bmp, m_Codes[i], x, y, height, shadowX, shadowY);
				x += m_Codes[i].CharWidth;
			}
			return bmp;
		}

		/// <summary>
		/// Paints one character: back colour behind its cell, then the shadow, the fill and the
		/// outline, the way ArtisticTextObject paints its text.
		/// </summary>
		private void DrawChar(JBitmap bmp, CharObject c, float x, float y, int lineHeight, int shadowX, int shadowY)
		{
			Font fnt = GetCharFont(c);
			CharStyle st = GetCharStyle(c);
			float dx = 0, dy = 0;
			if (st.shadow.Offset.X < 0) dx = shadowX;
			if (st.shadow.Offset.Y < 0) dy = shadowY;

			if (st.BackColor.A != 0)
				bmp.FillRect(new RectangleF(x + dx, y + dy, c.CharWidth, lineHeight), st.BackColor);

			GraphicsPath path = GetCharPath(c, fnt, x + dx, y + dy);
			if (path.PointCount == 0)
			{
				path.Dispose();
				return;
			}

			if (st.shadow.Offset.X != 0 || st.shadow.Offset.Y != 0)
			{
				GraphicsPath shadowPath = (GraphicsPath)path.Clone();
				Matrix shadowMatrix = new Matrix();
				shadowMatrix.Translate(st.shadow.Offset.X, st.shadow.Offset.Y);
				shadowPath.Transform(shadowMatrix);
				bmp.FillPath(shadowPath, st.shadow.Color);
				shadowMatrix.Dispose();
				shadowPath.Dispose();
			}

			RectangleF bounds = path.GetBounds();
			PointF[] gradientPath = new PointF[8];
			gradientPath[0] = new PointF(bounds.X, bounds.Y);
			gradientPath[1] = new PointF(bounds.X + bounds.Width / 2, bounds.Y);
			gradientPath[2] = new PointF(bounds.X + bounds.Width, bounds.Y);
			gradientPath[3] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height / 2);
			gradientPath[4] = new PointF(bounds.X + bounds.Width, bounds.Y + bounds.Height);
			gradientPath[5] = new PointF(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height);
			gradientPath[6] = new PointF(bounds.X, bounds.Y + bounds.Height);
			gradientPath[7] = new PointF(bounds.X, bounds.Y + bounds.Height / 2);

			FillEffect fill = st.fill;
			JBitmap flb = null;
			switch (fill.EffectType)
			{
				case FillEffect.FillEffectType.Gradient:
					if (fill.EffectColorsType == FillEffect.GradientFillType.TwoColors)
						fill.FillPathWithGradient(bmp, path, gradientPath, fill.Color1, fill.Color2, fill.EffectDirection, fill.EffectVariant);
					else
						fill.FillPathWithGradient(bmp, path, gradientPath, fill.Color1, Color.FromArgb(st.Opacity, fill.Darkness, fill.Darkness, fill.Darkness), fill.EffectDirection, fill.EffectVariant);
					break;
				case FillEffect.FillEffectType.Pattern:
					fill.FillPathWidthPattern(bmp, path, fill.Color1, fill.Color2, fill.PatternVariant);
					break;
				case FillEffect.FillEffectType.Texture:
				case FillEffect.FillEffectType.Image:
					if (fill.Texture != null)
					{
						flb = new JBitmap(fill.Texture.GetBitmap());
						flb.SetOpacity(st.Opacity);
						if (fill.EffectType == FillEffect.FillEffectType.Texture)
							fill.FillPathWidthTexture(bmp, path, flb.GetBitmap());
						else
							fill.FillPathWidthImage(bmp, path, flb.GetBitmap());
					}
					break;
				case FillEffect.FillEffectType.Video:
					if (fill.Video != null && fill.Video.GetBitmap() != null)
					{
						flb = new JBitmap(fill.Video.GetBitmap().bitmap);
						flb.SetOpacity(st.Opacity);
						fill.FillPathWidthImage(bmp, path, flb.GetBitmap());
					}
					break;
				default:
					SolidBrush brush = new SolidBrush(fill.Color1);
					fill.FillPathWithBrush(bmp, path, brush);
					brush.Dispose();
					break;
			}

			if (st.outline.Thickness > 0)
			{
				Graphics gn = Graphics.FromImage(bmp.GetBitmap());
				gn.SmoothingMode = bmp.smooth;
				Pen p = new Pen(st.outline.Color, st.outline.Thickness);
				p.LineJoin = LineJoin.Round;
				gn.DrawPath(p, path);
				p.Dispose();
				gn.Dispose();
			}
			if (flb != null) flb.GetBitmap().Dispose();
			path.Dispose();
		}
	}
}
