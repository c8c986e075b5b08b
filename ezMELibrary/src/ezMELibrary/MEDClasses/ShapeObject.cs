/*
 * Renders a vector shape into the object's bitmap: an optional offset shadow, then a fill chosen
 * by the fill effect type, then an outline. Opacity is stored as the alpha of Color and is
 * reapplied to every fill colour. The shape is sized to the object's size minus the absolute
 * shadow offset, so the shadow stays inside the bitmap. LoadFromStream and SetSize keep that
 * sizing, and PrepareBitmap redraws.
 */
using System;
using System.IO;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace ezMELibrary.MEDClasses
{
	//
	// Shape object
	//
	public class ShapeObject : AnimateObject
	{
		public SimpleShape Shape = new SimpleShape(SimpleShape.ShapeType.Rectangle,new Rectangle(0,0,8,8));

		public OutLineObj outline = new OutLineObj();
		public ShadowObj shadow = new ShadowObj();
		public FillEffect Fill = new FillEffect();
		public Color	Color = Color.Red;

		public byte Opacity
		{
			get
			{
				return Color.A;
			}
			set
			{
				Color = Color.FromArgb(value,Color.R,Color.G,Color.B);
			}
		}

		public ShapeObject(string FileName)
		{
			Metafile mfile = (Metafile)Bitmap.FromFile(FileName);
			PropertyItem[] pis = mfile.PropertyItems;
			PropertyItem pi;
			string s;
			foreach(PropertyItem item in pis)
			{
				pi=item;
				s=item.ToString();
			}
		}

		public ShapeObject(SimpleShape.ShapeType ShapeType)
		{
			m_Type=DrawObjectType.dtShape;
			Name = "";
			Opacity = 255;
			Shape = new SimpleShape(ShapeType,new Rectangle(0,0,64,64));
			PrepareBitmap();
		}

		/// <summary>
		/// Shape stays null here; Assign or LoadFromStream must supply it before any drawing.
		/// </summary>
		public ShapeObject() //empty
		{
			m_Type=DrawObjectType.dtShape;
			Name = "";
			Opacity = 255;
			Shape = null;
		}

		public void Assign(ShapeObject val)
		{
			base.Assign(val);
			// An empty target first gets a shape of the source's type, sized to the source path's
			// bounds, so that Shape.Assign has something to copy into.
			if (Shape == null)
			{
				RectangleF r = val.Shape.Path.GetBounds();
				Rectangle r2 = new Rectangle((int)r.X,(int)r.Y,(int)r.Width,(int)r.Height);
				Shape = new SimpleShape(val.Shape.Type,r2);
			}

			Shape.Assign(val.Shape);
			outline.Assign(val.outline);
			shadow.Assign(val.shadow);
			Fill.Assign(val.Fill);
			Color = val.Color;
			Opacity = val.Opacity;
			this.Antialias = val.Antialias;
		}

		public void SetFillEffect(FillEffect fill)
		{
			Fill.Assign(fill);
		}

		public void PrepareBitmap()
		{
			DrawShape();
		}

		/// <summary>
		/// For example, a 100 x 50 object with a shadow offset of (4, -3) gets a 96 x 47 shape.
		/// </summary>
		public override void SetSize(float W, float H)
		{
			float W0 = Width;
			float H0 = Height;

			base.SetSize (W,H);
			Shape.SetSize(W-Math.Abs(shadow.Offset.X),H-Math.Abs(shadow.Offset.Y));
		}

		private void DrawShape()
		{
			GraphicsPath shadowpath = null;

			float W = Width-Math.Abs(shadow.Offset.X);
			float H = Height-Math.Abs(shadow.Offset.Y);
			// Drawing is skipped when there is no bitmap or the size is not positive.
			if(bitmap==null)
				return;

			if(Width<=0 || Height<=0)
				return;

			// The bitmap is cleared to fully transparent so earlier drawing does not show through.
			this.bitmap.Clear(Color.FromArgb(0,0,0,0));

			RectangleF DisplayR;
			DisplayR = new RectangleF(0,0,W,H);

			if (shadow.Offset.X == 0 && shadow.Offset.Y == 0)
			{
			}
			else
			{
				// The shadow is the shape's own path, moved by the offset and filled first, so the
				// fill covers it wherever the two overlap.
				shadowpath = new GraphicsPath(Shape.Path.PathPoints,Shape.Path.PathTypes);
				Matrix m = new Matrix();
				m.Translate((float)shadow.Offset.X,(float)shadow.Offset.Y);
				shadowpath.Transform(m);
				bitmap.FillPath(shadowpath,shadow.Color);
				shadowpath.Dispose();
			}

			RectangleF myR;
			myR = new RectangleF(0,0,W,H);
			PointF[] setpoint;
			// Corners and edge midpoints, clockwise from the top-left, passed to the gradient fill
			// as its reference points.
			PointF[] sp = { 
							  new PointF(0,0),
							  new PointF(myR.Width/2,0),
							  new PointF(myR.Width,0),
							  new PointF(myR.Width,myR.Height/2),
							  new PointF(myR.Width,myR.Height),
						  	  new PointF(myR.Width/2,myR.Height),
							  new PointF(0,myR.Height),
							  new PointF(0,myR.Height/2)
						  };
			setpoint = sp;

			JBitmap sbmp;

			switch (Fill.EffectType)
			{
				case FillEffect.FillEffectType.SolidColor:
					bitmap.FillPath(Shape.Path,Color.FromArgb(Opacity,Fill.Color1) );
					break;
				case FillEffect.FillEffectType.Gradient:
					if (Fill.EffectColorsType == FillEffect.GradientFillType.OneColor)
					{
						// The one-colour gradient runs from Color1 to a grey whose red, green and
						// blue all equal Darkness.
						Fill.FillPathWithGradient(bitmap, Shape.Path,  setpoint, 
							Color.FromArgb(Opacity,Fill.Color1), 
							Color.FromArgb(Opacity,(int)Fill.Darkness,(int)Fill.Darkness,(int)Fill.Darkness), 
							Fill.EffectDirection, Fill.EffectVariant);
					}
					else if (Fill.EffectColorsType == FillEffect.GradientFillType.TwoColors)
					{
						Color Color1 = Color.FromArgb(Opacity,Fill.Color1);
						Color Color2 = Color.FromArgb(Opacity,Fill.Color2);
						Fill.FillPathWithGradient(bitmap, Shape.Path,  setpoint, Color1, Color2, 
							Fill.EffectDirection, Fill.EffectVariant);
					}
					break;
				case FillEffect.FillEffectType.Pattern:
					Fill.FillPathWidthPattern(bitmap,Shape.Path,Color.FromArgb(Opacity,Fill.Color1),Color.FromArgb(Opacity,Fill.Color2), Fill.PatternVariant);
					break;				
				case FillEffect.FillEffectType.Texture:
					// The opacity is set on the fill's texture itself, so the texture keeps that
					// opacity afterwards.
					Fill.Texture.SetOpacity(Opacity);
					Fill.FillPathWidthTexture(bitmap,Shape.Path,Fill.Texture.GetBitmap());
					break;
				case FillEffect.FillEffectType.Image:
					sbmp = new JBitmap(Fill.Texture.GetBitmap());
					sbmp.SetOpacity(Opacity);
	
					Fill.FillPathWidthImage(bitmap,Shape.Path,sbmp.GetBitmap());
					break;
				case FillEffect.FillEffectType.Video:
					sbmp = new JBitmap(Fill.Video.GetBitmap().bitmap);
					sbmp.SetOpacity(this.Opacity);
					Fill.FillPathWidthImage(bitmap,Shape.Path,sbmp.GetBitmap());
					break;
			}
		
			if(shadowpath!=null)
				shadowpath.Dispose();

			// The outline is drawn last, over the fill, and only when its thickness is positive.
			if (outline.Thickness>0)
			{
				this.bitmap.DrawPath(0,0,Shape.Path,outline.Color,outline.Thickness);
			}
		}

		//
		// stream operations
		//
		public override void WriteToStream(Stream S)
		{
			base.WriteToStream (S);
			Shape.WriteToStream(S);

			outline.WriteToStream(S);
			shadow.WriteToStream(S);
			Fill.WriteToStream(S);

			BinaryWriter w = new BinaryWriter(S);
			w.Write(Color.ToArgb());
			// Opacity is written after the full colour, so when loading it overrides the alpha
			// that Color carried.
			w.Write(Opacity);
			int P = (int)Antialias;
			w.Write(P);
		}

		public override void LoadFromStream(Stream S)
		{
			base.LoadFromStream (S);

			Shape = new SimpleShape(SimpleShape.ShapeType.Rectangle,new Rectangle(0,0,8,8));
			Shape.LoadFromStream(S);

			outline.LoadFromStream(S);
			shadow.LoadFromStream(S);
			Fill.LoadFromStream(S);

			BinaryReader R = new BinaryReader(S);
			Color = Color.FromArgb(R.ReadInt32());
			Opacity = R.ReadByte();
			Antialias = (DrawObject.TMyAntialias)R.ReadInt32();


			// After loading, the path is rebuilt at the object's size minus the shadow offset, the
			// same sizing SetSize uses, and then drawn.
			Shape.CreateShape(Shape.Type,new Rectangle(0,0,(int)Width-Math.Abs(shadow.Offset.X),(int)Height-Math.Abs(shadow.Offset.Y)) ,Shape.Parameter1, Shape.Parameter2);

			PrepareBitmap();
		}
	}
}
