/*
 * Holds a fill-effect description and draws it into bitmaps with GDI+. The kinds are solid colour,
 * gradient, hatch pattern, texture, stretched image or video. The public fill methods pick a
 * helper by direction, variant or style. Each helper opens a Graphics on the target, builds a
 * PathGradientBrush, HatchBrush or TextureBrush, fills a rectangle, path or text, then disposes
 * what it created. The effect settings are copied with Assign and stored with WriteToStream and
 * LoadFromStream, which must keep the same field order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// Settings describing one fill, plus stateless drawing helpers that take their colours and
	/// geometry as arguments rather than reading the fields.
	/// </summary>
	public class FillEffect
	{
		/// <summary>
		/// Values are written to the stream as a single byte, so reordering or inserting members
		/// changes the meaning of stored data.
		/// </summary>
		public enum FillEffectType
		{
			SolidColor,
			Gradient,
			Pattern,
			Texture,
			Image,
			Video
		}
		/// <summary>
		/// Also serialized as a byte; the declaration order is the stored value, so it must not be
		/// reordered.
		/// </summary>
		public enum GradientFillDirection
		{
			Horizontal,
			Vertical,
			DiagonalUp,
			DiagonalDown,
			FromCorner,
			FromCenter
		}
		/// <summary>
		/// Within this class it is only copied by Assign and serialized; none of the drawing
		/// methods read it.
		/// </summary>
		public enum GradientFillType
		{
			OneColor,
			TwoColors,
			Preset
		}
		/// <summary>
		/// Decides which extra payload follows in the stream and which reference member Assign
		/// carries over: Texture for Texture and Image, Video for Video.
		/// </summary>
		public FillEffectType EffectType = FillEffectType.SolidColor;
		public GradientFillType EffectColorsType = GradientFillType.OneColor;
		public GradientFillDirection EffectDirection = GradientFillDirection.Horizontal;
		/// <summary>
		/// Stored as one byte, so only 0 to 255 survive a write and read; for example 257 is
		/// written as 1. The gradient methods use it as the variant or corner index.
		/// </summary>
		public int EffectVariant = 0;
		public Color Color1 = Color.Red;
		public Color Color2 = Color.Black;
		/// <summary>
		/// Copied and serialized here, but not used by any drawing code in this class.
		/// </summary>
		public byte Darkness = 0;
		public byte PatternVariant = 0;
		/// <summary>
		/// Used by the Texture and Image effect types; it is written only when EffectType is one of
		/// those two.
		/// </summary>
		public JBitmap Texture = null;
		public int textureObject = -1;
		public int videoObject = -1;
		/// <summary>
		/// Shared rather than duplicated by Assign: after assignment both effects refer to the same
		/// VideoObject.
		/// </summary>
		public VideoObject Video = null;
		
		/// <summary>
		/// Copies every scalar setting, then the payload matching the source's EffectType. An
		/// existing Texture is reused and filled through JBitmap.Assign, and a new one is made only
		/// when none exists. If the source's Texture or Video is null, this instance keeps whatever
		/// it already held.
		/// </summary>
		public void Assign(FillEffect value)
		{
			Color1 = value.Color1;
			Color2 = value.Color2;
			Darkness = value.Darkness;
			EffectColorsType = value.EffectColorsType;
			EffectDirection = value.EffectDirection;
			EffectType = value.EffectType;
			EffectVariant = value.EffectVariant;
			PatternVariant = value.PatternVariant;
			switch(value.EffectType)
			{
				case FillEffectType.Texture:
				case FillEffectType.Image:
					if (value.Texture != null)
					{
						if (Texture == null) Texture = new JBitmap();
						Texture.Assign(value.Texture);
					}
					break;
				case FillEffectType.Video:
					if (value.Video != null)
					{
						Video = value.Video;
					}
					break;
			}
		}
		
		/// <summary>
		/// Draw a Horizontal Gradient at the specified font in the Bitmap
		/// </summary>
		/// <param name="bmp">Bitmap to paint to</param>
		/// <param name="Text">Text to draw to the Bitmap</param>
		/// <param name="fnt">Font to use</param>
		/// <param name="bpoints">Points used to create the gradient brush</param>
		/// <param name="color1">Gradient first color</param>
		/// <param name="color2">Gradient second Color</param>
		/// <param name="variant">Gradient variant (0,1,2,3) defines the order of first and second colors</param>
		/// <param name="X">X Position to draw the text</param>
		/// <param name="Y">Y Position to draw the text</param>
		public void GradientStringHorizontal(JBitmap bmp, string Text, Font fnt, PointF[] bpoints, Color color1, Color color2, int variant, float X, float Y)
		{
			// Expects bpoints to be the eight-point clockwise ring that GradientHorizontal builds
			// (corners and edge midpoints), since each variant supplies eight surround colours,
			// one per point.
			if (bmp == null)
				return;

			// Antialiasing follows the target JBitmap's smooth setting so text edges match the
			// rest of that bitmap.
			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			// The centre starts as the per-channel integer average; for opaque red (255,255,0,0)
			// and black (255,0,0,0) that is (255,127,0,0).
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			// Variant 0 puts color1 on the top edge (points 0 to 2) and color2 on the bottom edge
			// (points 4 to 6), with the averaged colour at both side midpoints, so colour changes
			// top to bottom. Variant 1 swaps the two. Variants 2 and 3 make a band of one colour
			// across the middle, fading to the other at the top and bottom. Any other value keeps
			// the averaged centre and the brush's default surround.
			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[] 
					{
						color1, color1, color1, linGrBrush.CenterColor,
						color2, color2, color2, linGrBrush.CenterColor
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new[] 
					{
						color2, color2, color2, linGrBrush.CenterColor,
						color1, color1, color1, linGrBrush.CenterColor
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new[] 
					{
						color2, color2, color2, color1,
						color2, color2, color2, color1
					};
					linGrBrush.CenterColor = color1;
					break;
				case 3:
					linGrBrush.SurroundColors = new[] 
					{
						color1, color1, color1, color2,
						color1, color1, color1, color2
					};
					linGrBrush.CenterColor = color2;
					break;
			}

			// The gradient is laid out in bpoints' coordinate space, not relative to X and Y, so
			// the text only picks up the full range if it lies inside that ring.
			grph.DrawString(Text, fnt, linGrBrush, X, Y);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Same colour layout as GradientStringHorizontal, but the eight-point ring is built from
		/// rect and the whole rectangle is filled.
		/// </summary>
		private void GradientHorizontal(Bitmap bmp, RectangleF rect, Color color1, Color color2, int variant)
		{
			if (bmp == null) return;

			Graphics grph = Graphics.FromImage(bmp);
			PointF[] bpoints = new[]
			{
				new PointF(rect.Left, rect.Top),
				new PointF(rect.Left + rect.Width / 2, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Top + rect.Height / 2),
				new PointF(rect.Right, rect.Bottom),
				new PointF(rect.Left + rect.Width / 2, rect.Bottom),
				new PointF(rect.Left, rect.Bottom),
				new PointF(rect.Left, rect.Top + rect.Height / 2)
			};

			// The brush region is exactly the ring around rect, so FillRectangle covers the full
			// rectangle with the gradient.
			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[]
					{
						color1, color1, color1, linGrBrush.CenterColor,
						color2, color2, color2, linGrBrush.CenterColor
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new[]
					{
						color2, color2, color2, linGrBrush.CenterColor,
						color1, color1, color1, linGrBrush.CenterColor
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new[]
					{
						color2, color2, color2, color1,
						color2, color2, color2, color1
					};
					linGrBrush.CenterColor = color1;
					break;
				case 3:
					linGrBrush.SurroundColors = new[]
					{
						color1, color1, color1, color2,
						color1, color1, color1, color2
					};
					linGrBrush.CenterColor = color2;
					break;
			}

			grph.FillRectangle(linGrBrush, rect);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		
		/// <summary>
		/// Like GradientHorizontal, except the gradient geometry comes from bpoints and only the
		/// inside of path is painted. Pixels of the path outside the bpoints ring get no gradient
		/// colour from this brush.
		/// </summary>
		private void GradientPathHorizontal(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2, int variant)
		{
			if (bmp == null) return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[] 
					{
						color1, color1, color1, linGrBrush.CenterColor,
						color2, color2, color2, linGrBrush.CenterColor
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new[]
					{
						color2, color2, color2, linGrBrush.CenterColor,
						color1, color1, color1, linGrBrush.CenterColor
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new[]
					{
						color2, color2, color2, color1,
						color2, color2, color2, color1
					};
					linGrBrush.CenterColor = color1;
					break;
				case 3:
					linGrBrush.SurroundColors = new[] 
					{
						color1, color1, color1, color2,
						color1, color1, color1, color2
					};
					linGrBrush.CenterColor = color2;
					break;
			}
			grph.FillPath(linGrBrush, path);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Vertical counterpart of GradientPathHorizontal over the same eight-point ring.
		/// </summary>
		private void GradientPathVertical(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2, int variant)
		{
			if (bmp == null) return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			// Variant 0 colours the left column (points 6, 7 and 0) with color1 and the right
			// column (points 2 to 4) with color2, with the averaged colour at the top and bottom
			// midpoints, so colour changes left to right. Variants 2 and 3 place a vertical band
			// of one colour through the middle.
			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[] 
					{
						color1, linGrBrush.CenterColor, color2, color2,
						color2, linGrBrush.CenterColor, color1, color1
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new[] 
					{
						color2, linGrBrush.CenterColor, color1, color1,
						color1, linGrBrush.CenterColor, color2, color2
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new[] 
					{
						color2, color1, color2, color2,
						color2, color1, color2, color2
					};
					linGrBrush.CenterColor = color1;
					break;
				case 3:
					linGrBrush.SurroundColors = new[] 
					{
						color1, color2, color1, color1,
						color1, color2, color1, color1
					};
					linGrBrush.CenterColor = color2;
					break;
			}

			grph.FillPath(linGrBrush, path);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Uses only the four corners of the eight-point ring (indexes 0, 2, 4 and 6), so bpoints
		/// must have at least seven points. In variant 0, color1 sits at top-left and color2 at
		/// bottom-right, with the averaged colour at the other two corners.
		/// </summary>
		private void GradientPathDiagonalUp(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2, int variant)
		{
			if (bmp == null) return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			// Создаем массив точек для градиента
			PointF[] points = new[]
			{
				bpoints[0],
				bpoints[2],
				bpoints[4],
				bpoints[6]
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(points);

			// Устанавливаем центральный цвет как среднее между color1 и color2
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2
			);

			// Variants 2 and 3 colour the two diagonals alternately, so the two corners of one
			// diagonal share a colour; the centre takes the colour of the other diagonal.
			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new Color[]
					{
						color1, linGrBrush.CenterColor, color2, linGrBrush.CenterColor
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new Color[]
					{
						color2, linGrBrush.CenterColor, color1, linGrBrush.CenterColor
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new Color[]
					{
						color1, color2, color1, color2
					};
					linGrBrush.CenterColor = color2;
					break;
				case 3:
					linGrBrush.SurroundColors = new Color[]
					{
						color2, color1, color2, color1
					};
					linGrBrush.CenterColor = color1;
					break;
			}

			grph.FillPath(linGrBrush, path);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Reorders the ring's corners to bottom-left, top-left, top-right, bottom-right. The same
		/// surround arrays as GradientPathDiagonalUp therefore run the blend from bottom-left to
		/// top-right.
		/// </summary>
		private void GradientPathDiagonalDown(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2, int variant)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			// Создаем массив точек для градиента
			PointF[] points = new[]
			{
				bpoints[6],
				bpoints[0],
				bpoints[2],
				bpoints[4]
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(points);

			// Устанавливаем центральный цвет как среднее между color1 и color2
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2
			);

			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new Color[]
					{
						color1, linGrBrush.CenterColor, color2, linGrBrush.CenterColor
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new Color[]
					{
						color2, linGrBrush.CenterColor, color1, linGrBrush.CenterColor
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new Color[]
					{
						color1, color2, color1, color2
					};
					linGrBrush.CenterColor = color2;
					break;
				case 3:
					linGrBrush.SurroundColors = new Color[]
					{
						color2, color1, color2, color1
					};
					linGrBrush.CenterColor = color1;
					break;
			}

			grph.FillPath(linGrBrush, path);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// The callers swap color1 and color2 to invert it, so this method always puts its color1
		/// at the centre and color2 on the rim.
		/// </summary>
		private void GradientPathFromCenter(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			// Every listed surround entry is color2, so the rim is uniform and the fill is a
			// radial blend from the brush's centre outwards.
			linGrBrush.SurroundColors = new[] { color2, color2, color2, color2 };
			linGrBrush.CenterColor = color1;

			grph.FillPath(linGrBrush, path);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Corner index 0 to 3 picks which corner of the ring (top-left, top-right, bottom-right,
		/// bottom-left) gets color1; the other three get color2. With any other index the surround
		/// colours stay at the brush default.
		/// </summary>
		private void GradientPathFromCorner(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2, int corner)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			PointF[] points = new[]
			{
				bpoints[0],
				bpoints[2],
				bpoints[4],
				bpoints[6]
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(points);

			switch (corner)
			{
				case 0:
					linGrBrush.SurroundColors = new[] { color1, color2, color2, color2 };
					break;
				case 1:
					linGrBrush.SurroundColors = new[] { color2, color1, color2, color2 };
					break;
				case 2:
					linGrBrush.SurroundColors = new[] { color2, color2, color1, color2 };
					break;
				case 3:
					linGrBrush.SurroundColors = new[] { color2, color2, color2, color1 };
					break;
			}

			// Setting the centre after the surround colours is fine here, because these surround
			// arrays never read CenterColor.
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			grph.FillPath(linGrBrush, path);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Rectangle version of GradientPathVertical, building the same eight-point ring from rect.
		/// </summary>
		private void GradientVertical(Bitmap bmp, RectangleF rect, Color color1, Color color2, int variant)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp);

			PointF[] bpoints = new[]
			{
				new PointF(rect.Left, rect.Top),
				new PointF(rect.Left + rect.Width / 2, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Top + rect.Height / 2),
				new PointF(rect.Right, rect.Bottom),
				new PointF(rect.Left + rect.Width / 2, rect.Bottom),
				new PointF(rect.Left, rect.Bottom),
				new PointF(rect.Left, rect.Top + rect.Height / 2)
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[]
					{
						color1, linGrBrush.CenterColor, color2, color2,
						color2, linGrBrush.CenterColor, color1, color1
					};
					break;
				case 1:
					linGrBrush.SurroundColors = new[]
					{
						color2, linGrBrush.CenterColor, color1, color1,
						color1, linGrBrush.CenterColor, color2, color2
					};
					break;
				case 2:
					linGrBrush.SurroundColors = new[]
					{
						color2, color1, color2, color2,
						color2, color1, color2, color2
					};
					linGrBrush.CenterColor = color1;
					break;
				case 3:
					linGrBrush.SurroundColors = new[]
					{
						color1, color2, color1, color1,
						color1, color2, color1, color1
					};
					linGrBrush.CenterColor = color2;
					break;
			}

			grph.FillRectangle(linGrBrush, rect);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Uses a four-corner ring (top-left, top-right, bottom-right, bottom-left); variant 0
		/// blends from color1 at top-left to color2 at bottom-right.
		/// </summary>
		private void GradientDiagonalUp(Bitmap bmp, RectangleF rect, Color color1, Color color2, int variant)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp);

			PointF[] bpoints = new[]
			{
				new PointF(rect.Left, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Bottom),
				new PointF(rect.Left, rect.Bottom)
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[] { color1, linGrBrush.CenterColor, color2, linGrBrush.CenterColor };
					break;
				case 1:
					linGrBrush.SurroundColors = new[] { color2, linGrBrush.CenterColor, color1, linGrBrush.CenterColor };
					break;
				case 2:
					linGrBrush.SurroundColors = new[] { color1, color2, color1, color2 };
					linGrBrush.CenterColor = color2;
					break;
				case 3:
					linGrBrush.SurroundColors = new[] { color2, color1, color2, color1 };
					linGrBrush.CenterColor = color1;
					break;
			}

			grph.FillRectangle(linGrBrush, rect);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// The corner list starts at bottom-left, which turns the same surround arrays as
		/// GradientDiagonalUp into a blend from bottom-left to top-right.
		/// </summary>
		private void GradientDiagonalDown(Bitmap bmp, RectangleF rect, Color color1, Color color2, int variant)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp);

			PointF[] bpoints = new[]
			{
				new PointF(rect.Left, rect.Bottom),
				new PointF(rect.Left, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Bottom)
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			switch (variant)
			{
				case 0:
					linGrBrush.SurroundColors = new[] { color1, linGrBrush.CenterColor, color2, linGrBrush.CenterColor };
					break;
				case 1:
					linGrBrush.SurroundColors = new[] { color2, linGrBrush.CenterColor, color1, linGrBrush.CenterColor };
					break;
				case 2:
					linGrBrush.SurroundColors = new[] { color1, color2, color1, color2 };
					linGrBrush.CenterColor = color2;
					break;
				case 3:
					linGrBrush.SurroundColors = new[] { color2, color1, color2, color1 };
					linGrBrush.CenterColor = color1;
					break;
			}

			grph.FillRectangle(linGrBrush, rect);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Radial fill of rect, with color1 at the middle and color2 at all four corners.
		/// </summary>
		private void GradientFromCenter(Bitmap bmp, RectangleF rect, Color color1, Color color2)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp);

			PointF[] bpoints = new[]
			{
				new PointF(rect.Left, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Bottom),
				new PointF(rect.Left, rect.Bottom)
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);
			linGrBrush.SurroundColors = new[] { color2, color2, color2, color2 };
			linGrBrush.CenterColor = color1;

			grph.FillRectangle(linGrBrush, rect);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Rectangle version of GradientPathFromCorner; the corner index has the same meaning.
		/// </summary>
		private void GradientFromCorner(Bitmap bmp, RectangleF rect, Color color1, Color color2, int corner)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp);

			PointF[] bpoints = new[]
			{
				new PointF(rect.Left, rect.Top),
				new PointF(rect.Right, rect.Top),
				new PointF(rect.Right, rect.Bottom),
				new PointF(rect.Left, rect.Bottom)
			};

			PathGradientBrush linGrBrush = new PathGradientBrush(bpoints);

			switch (corner)
			{
				case 0:
					linGrBrush.SurroundColors = new[] { color1, color2, color2, color2 };
					break;
				case 1:
					linGrBrush.SurroundColors = new[] { color2, color1, color2, color2 };
					break;
				case 2:
					linGrBrush.SurroundColors = new[] { color2, color2, color1, color2 };
					break;
				case 3:
					linGrBrush.SurroundColors = new[] { color2, color2, color2, color1 };
					break;
			}

			linGrBrush.CenterColor = Color.FromArgb(
				(color1.A + color2.A) / 2,
				(color1.R + color2.R) / 2,
				(color1.G + color2.G) / 2,
				(color1.B + color2.B) / 2);

			grph.FillRectangle(linGrBrush, rect);
			grph.Dispose();
			linGrBrush.Dispose();
		}

		/// <summary>
		/// Sends the fill to the helper for dir. FromCenter uses only the parity of variant: even
		/// values keep color1 at the centre and odd values swap the colours. For example, 3 % 2 is
		/// 1, so color2 goes in the middle; a negative odd value gives -1 and also swaps.
		/// FromCorner passes variant straight through as the corner index.
		/// </summary>
		public void FillGradient(Bitmap bmp, RectangleF rect, Color color1, Color color2, GradientFillDirection dir, int variant)
		{
			switch (dir)
			{
				case GradientFillDirection.Horizontal:
					GradientHorizontal(bmp, rect, color1, color2, variant);
					break;

				case GradientFillDirection.Vertical:
					GradientVertical(bmp, rect, color1, color2, variant);
					break;

				case GradientFillDirection.DiagonalUp:
					GradientDiagonalUp(bmp, rect, color1, color2, variant);
					break;

				case GradientFillDirection.DiagonalDown:
					GradientDiagonalDown(bmp, rect, color1, color2, variant);
					break;

				case GradientFillDirection.FromCenter:
					int uD = variant % 2;
					if (uD == 0)
						GradientFromCenter(bmp, rect, color1, color2);
					else
						GradientFromCenter(bmp, rect, color2, color1);
					break;

				case GradientFillDirection.FromCorner:
					GradientFromCorner(bmp, rect, color1, color2, variant);
					break;
			}
		}

		/// <summary>
		/// Path counterpart of FillGradient, with the same dispatch and parity rule. bpoints should
		/// be the eight-point ring, because the diagonal and corner helpers read indexes up to 6.
		/// </summary>
		public void FillPathWithGradient(JBitmap bmp, GraphicsPath path, PointF[] bpoints, Color color1, Color color2, GradientFillDirection dir, int variant)
		{
			switch (dir)
			{
				case GradientFillDirection.Horizontal:
					GradientPathHorizontal(bmp, path, bpoints, color1, color2, variant);
					break;

				case GradientFillDirection.Vertical:
					GradientPathVertical(bmp, path, bpoints, color1, color2, variant);
					break;

				case GradientFillDirection.DiagonalUp:
					GradientPathDiagonalUp(bmp, path, bpoints, color1, color2, variant);
					break;

				case GradientFillDirection.DiagonalDown:
					GradientPathDiagonalDown(bmp, path, bpoints, color1, color2, variant);
					break;

				case GradientFillDirection.FromCenter:
					int uD = variant % 2;
					if (uD == 0)
						GradientPathFromCenter(bmp, path, bpoints, color1, color2);
					else
						GradientPathFromCenter(bmp, path, bpoints, color2, color1);
					break;

				case GradientFillDirection.FromCorner:
					GradientPathFromCorner(bmp, path, bpoints, color1, color2, variant);
					break;
			}
		}

		/// <summary>
		/// The brush stays owned by the caller and is not disposed here.
		/// </summary>
		public void FillWithBrush(Bitmap bmp, RectangleF rect, Brush brush)
		{
			if (bmp == null)
				return;

			Graphics grph = Graphics.FromImage(bmp);
			grph.FillRectangle(brush, rect);
			grph.Dispose();
		}

		/// <summary>
		/// Fills with antialiasing taken from the JBitmap. The brush is not disposed, and it is
		/// left to the caller.
		/// </summary>
		public void FillPathWithBrush(JBitmap bmp, GraphicsPath path, Brush brush)
		{
			if (bmp == null)
				return;

			if (bmp.GetBitmap() == null)
				return;

			Graphics grph = Graphics.FromImage(bmp.GetBitmap());
			grph.SmoothingMode = bmp.smooth;

			// The world transform shifts the path half a pixel up and left, with
			// PixelOffsetMode.None. FillPathWidthImage moves its texture brush by +0.5 to
			// counteract this shift.
			Matrix mt = new Matrix();
			grph.ResetTransform();
			mt.Translate(-0.5f, -0.5f);
			grph.Transform = mt;

			grph.PixelOffsetMode = PixelOffsetMode.None;
			grph.FillPath(brush, path);
			grph.Dispose();
		}

		/// <summary>
		/// Collects the values of an enum's literal constants in the order reflection returns them.
		/// The instance field that holds an enum's underlying value is not literal, so it is
		/// skipped. If an enum declares aliases with equal values, each alias gets its own entry,
		/// which shifts the positions of the entries after it.
		/// </summary>
		public ArrayList ListEnumValues(Type enum_type)
		{
			FieldInfo[] fields = enum_type.GetFields();
			ArrayList res = new ArrayList();
			int val = -1;

			foreach (FieldInfo field in fields)
			{
				if (field.IsLiteral)
				{
					val++;
					res.Add(field.GetValue(null));
				}
			}

			return res;
		}
		
		/// <summary>
		/// istyle is a position in the HatchStyle list from ListEnumValues, not a HatchStyle value;
		/// a position outside the list makes the ArrayList indexer throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void FillPattern(Bitmap bmp,RectangleF rect,Color color1,Color color2,int istyle)
		{
			if (bmp == null) return;
			// The initial value only supplies the enum type for the lookup.
			HatchStyle hst = HatchStyle.Horizontal;
			ArrayList allval = ListEnumValues(hst.GetType());
			hst = (HatchStyle)allval[istyle];
			// color1 is the hatch line colour and color2 the background.
			HatchBrush hb  = new HatchBrush(hst,color1,color2);
			FillWithBrush(bmp,rect,hb);
			// Disposed here because FillWithBrush leaves brush ownership with the caller.
			hb.Dispose();
		}

		/// <summary>
		/// Path version of FillPattern, with the same istyle indexing and failure on out-of-range
		/// positions.
		/// </summary>
		public void FillPathWidthPattern(JBitmap bmp, GraphicsPath path, Color color1, Color color2, int istyle)
		{
			if (bmp == null)
				return;

			if (bmp.GetBitmap() == null)
				return;

			HatchStyle hst = HatchStyle.Horizontal;
			ArrayList allval = ListEnumValues(hst.GetType());
			hst = (HatchStyle)allval[istyle];

			HatchBrush hb = new HatchBrush(hst, color1, color2);
			FillPathWithBrush(bmp, path, hb);
			hb.Dispose();
		}

		/// <summary>
		/// Tiles the texture at its natural size across the path, and returns without drawing if
		/// any input is null.
		/// </summary>
		public void FillPathWidthTexture(JBitmap bmp, GraphicsPath path, Bitmap texture)
		{
			if (bmp == null)
				return;

			if (bmp.GetBitmap() == null)
				return;

			if (path == null)
				return;

			if (texture == null)
				return;

			TextureBrush tb = new TextureBrush(texture);
			FillPathWithBrush(bmp, path, tb);
			tb.Dispose();
		}

		/// <summary>
		/// Stretches one copy of the image over the path's bounds instead of tiling it.
		/// </summary>
		public void FillPathWidthImage(JBitmap bmp, GraphicsPath path, Bitmap texture)
		{
			if (bmp == null)
				return;

			if (bmp.GetBitmap() == null)
				return;

			if (path == null)
				return;

			if (texture == null)
				return;

			// One pixel is added to each bounds dimension. For example, bounds of 99 by 49 with a
			// 200 by 100 image give 100 by 50 and a scale of 0.5 on both axes.
			RectangleF rect = path.GetBounds();
			rect.Width += 1;
			rect.Height += 1;

			TextureBrush tb = new TextureBrush(texture);
			tb.ScaleTransform(rect.Width / texture.Width, rect.Height / texture.Height);
			// Counteracts the -0.5 world translation applied in FillPathWithBrush.
			tb.TranslateTransform(0.5f, 0.5f);

			FillPathWithBrush(bmp, path, tb);
			tb.Dispose();
		}

		/// <summary>
		/// Reads the layout written by WriteToStream in the same order: three enum bytes, the
		/// variant byte, two 32-bit ARGB colours, Darkness, PatternVariant, then the type-specific
		/// payload from the same stream. For other effect types the existing Texture and Video
		/// references are left untouched.
		/// </summary>
		public void LoadFromStream(Stream S)
		{
			// The reader is not disposed, which would also close S and stop the texture or video
			// payload from being read afterwards.
			BinaryReader br = new BinaryReader(S);
			EffectType = (FillEffectType)br.ReadByte();
			EffectColorsType = (GradientFillType)br.ReadByte();
			EffectDirection = (GradientFillDirection)br.ReadByte();
			EffectVariant = br.ReadByte();
			Color1 = Color.FromArgb(br.ReadInt32());
			Color2 = Color.FromArgb(br.ReadInt32());
			Darkness = br.ReadByte();
			PatternVariant = br.ReadByte();
			switch(EffectType)
			{
				case FillEffectType.Texture:
				case FillEffectType.Image:
					Texture = new JBitmap();
					Texture.LoadFromStream(S);
					break;
				case FillEffectType.Video:
					Video = new VideoObject();
					Video.LoadFromStream(S);
					// A freshly loaded video is positioned at its StartFrame before use.
					Video.SetFrameIndex(Video.StartFrame);
					break;
			}
		}

		/// <summary>
		/// Field order must stay identical to LoadFromStream. For Texture, Image and Video effects
		/// the matching Texture or Video member must be non-null before calling this.
		/// </summary>
		public void WriteToStream(Stream S)
		{
			BinaryWriter bw = new BinaryWriter(S);
			bw.Write((byte)EffectType);
			bw.Write((byte)EffectColorsType);
			bw.Write((byte)EffectDirection);
			// The cast keeps only the low byte of EffectVariant, so values outside 0 to 255 do not
			// round-trip.
			bw.Write((byte)EffectVariant);
			bw.Write(Color1.ToArgb());
			bw.Write(Color2.ToArgb());
			bw.Write(Darkness);
			bw.Write(PatternVariant);
			switch(EffectType)
			{
				case FillEffectType.Texture:
				case FillEffectType.Image:
					Texture.WriteToStream(S);
					break;
				case FillEffectType.Video:
					Video.WriteToStream(S);
					break;
			}
		}
	}
}
