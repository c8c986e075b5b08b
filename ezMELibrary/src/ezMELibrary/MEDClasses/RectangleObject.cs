/*
 * Renders a rectangle shape into the inherited bitmap, either square-cornered or rounded, with an
 * optional drop shadow, outline and one of three fill effects. The public fields hold the shape's
 * settings. Rendering happens only when PrepareBitmap runs, so the bitmap shows the settings as
 * they were at the last call. SetSize grows the object by the shadow offset, and both drawing
 * routines subtract that offset again to get the shape's own width and height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ezMELibrary.MEDClasses
{
 public class RectangleObject: AnimateObject
 {
  /// <summary>
  /// Opacity has no storage of its own. It reads and rewrites the alpha byte of Color, so assigning
  /// a translucent Color also changes Opacity. Gradient and pattern fills reuse this value as the
  /// alpha of their colours.
  /// </summary>
  public byte Opacity
  {
   set{this.Color=Color.FromArgb(value,Color.R,Color.G,Color.B);}
   get{return Color.A;}
  }
  public OutLineObj outline=new OutLineObj();
  public ShadowObj shadow=new ShadowObj();
  public System.Drawing.Color Color=Color.Red;
  public bool RoundCorners=false;
  public System.Drawing.Size CornersSize=new Size(8,8);
  public FillEffect Fill=new FillEffect();
  public System.Drawing.Drawing2D.SmoothingMode Smooth=SmoothingMode.None;

  public RectangleObject()
  {
   this.m_Type=DrawObject.DrawObjectType.dtRectangle;
   this.Name="";
   // Makes the default red fully opaque before the first render.
   this.Opacity=255;
   PrepareBitmap();
  }

  ///<summary>Assign from another RectangleObject</summary>
  public  void  Assign(RectangleObject value)
  {
   // Copies the drawing settings and the size, and copies outline, fill and shadow through their
   // own Assign so the instances are not shared. Name is not copied, and the bitmap is not
   // redrawn, so call PrepareBitmap afterwards.
   this.m_Type=value.m_Type;
   this.outline.Assign(value.outline);
   this.RoundCorners=value.RoundCorners;
   this.Color=value.Color;
   this.CornersSize=value.CornersSize;
   this.Fill.Assign(value.Fill);
   this.shadow.Assign(value.shadow);
   this.Smooth=value.Smooth;
   this.StartFrame=value.StartFrame;
   this.TranColor=value.TranColor;
   this.version=value.version;
   this.Width=value.Width;
   this.Height=value.Height;
  }

  ///<summary>Sets size of a RectangleObject</summary>
  public override void SetSize(float W, float H){
   // Example: SetSize(100,50) with a shadow offset of (5,-3) gives the base a size of 105x53. The
   // drawing routines then recover a 100x50 shape from that.
   base.SetSize (W+Math.Abs(shadow.Offset.X),H+Math.Abs(shadow.Offset.Y));
  }


  ///<summary>Сreates simple rectangle</summary>
  private void DrawRectangle()
  {
   float W,H;
   // W and H are the shape's own size without the shadow margin that SetSize added.
   W=Width-Math.Abs(shadow.Offset.X);H=Height-Math.Abs(shadow.Offset.Y);
   if (bitmap==null)return;
   if ((Width<=0)||(Height<=0))return;
   // Clearing to fully transparent keeps the pixels outside the shape and its shadow see-through.
   bitmap.Clear(Color.FromArgb(0,0,0,0));
   RectangleF rect=new RectangleF(0,0,W,H);
   bitmap.smooth=Smooth;
   if ((shadow.Offset.X!=0)||(shadow.Offset.Y!=0))
   {
    // The shadow is two strips, one along the bottom edge and one along the right edge. With
    // W=100, H=50 and an offset of (4,4), the strips are (4,50,96,4) and (100,4,4,50).
    bitmap.FillRectangle(shadow.Offset.X,H,W-shadow.Offset.X,shadow.Offset.Y,shadow.Color );
    bitmap.FillRectangle(W,shadow.Offset.Y,shadow.Offset.X,H,shadow.Color);
   }
   if (outline.Thickness>0)
   {
    // Insetting by half the thickness keeps the whole stroke inside the W by H area.
    bitmap.DrawRectangle(outline.Thickness/2,outline.Thickness/2,W-outline.Thickness,H-outline.Thickness,outline.Color,outline.Thickness);
   }
   // The fill area is inset by the full outline thickness on every side. For example, thickness 2
   // with W=100 gives a fill from x=2 with width 96.
   RectangleF rr=new RectangleF(outline.Thickness,outline.Thickness,W-2*outline.Thickness,H-2*outline.Thickness);//внутренний размер
   switch (Fill.EffectType)
   {
    case FillEffect.FillEffectType.SolidColor:
     bitmap.FillRectangle(rr.X,rr.Y,rr.Width,rr.Height,this.Color);
     break;
    case FillEffect.FillEffectType.Gradient:
     // A one-colour gradient runs from Color1 to a grey built from Darkness in all three channels.
     // Both ends take the Opacity alpha.
     if (Fill.EffectColorsType==FillEffect.GradientFillType.OneColor)
      Fill.FillGradient(bitmap.GetBitmap(),rr,Color.FromArgb(Opacity,Fill.Color1),Color.FromArgb(Opacity,Fill.Darkness,Fill.Darkness,Fill.Darkness),
       Fill.EffectDirection,Fill.EffectVariant);
     else if (Fill.EffectColorsType==FillEffect.GradientFillType.TwoColors)
     {
      Color cl1=Color.FromArgb(Opacity,Fill.Color1);
      Color cl2=Color.FromArgb(Opacity,Fill.Color2);
      Fill.FillGradient(bitmap.GetBitmap(),rr,cl1,cl2,
       Fill.EffectDirection,Fill.EffectVariant);
     }
     break;
    case FillEffect.FillEffectType.Pattern:
     Fill.FillPattern(bitmap.GetBitmap(),rr,Color.FromArgb(Opacity,Fill.Color1),Color.FromArgb(Opacity,Fill.Color2),
      Fill.PatternVariant);
     break;
   }
  }

  ///<summary>Сreates a rounded rectangle</summary>
  private void DrawRoundRectangle()
  {
   PointF[] points=new PointF[8];
   float W,H;
   W=Width-Math.Abs(shadow.Offset.X);H=Height-Math.Abs(shadow.Offset.Y);
   if (bitmap==null)return;
   if ((Width<=0)||(Height<=0))return;
   RectangleF rect=new RectangleF(0,0,W,H);
   // The corner ellipse is clamped so it never exceeds the shape. For example, with H=5 and the
   // default 8x8 corners, the ellipse becomes 8x5.
   SizeF sz=new Size(CornersSize.Width,CornersSize.Height);
   if (rect.Width<sz.Width)sz.Width=rect.Width;
   if (rect.Height<sz.Height)sz.Height=rect.Height;

   // The eight points run clockwise from the top edge. Each point sits half a corner size in from
   // a corner, so the polygon spans the shape but cuts across the corners.
   points[0].X=rect.Left+ sz.Width/2;
   points[0].Y=rect.Top+1;
	
   points[1].X=rect.Right -  sz.Width/2;
   points[1].Y=rect.Top+1;
	
   points[2].X=rect.Right;
   points[2].Y=rect.Top +  sz.Height/2;
	
   points[3].X=rect.Right;
   points[3].Y=rect.Bottom -  sz.Height/2;
	
   points[4].X=rect.Right -  sz.Width/2;
   points[4].Y=rect.Bottom;
	
   points[5].X=rect.Left+ sz.Width/2;
   points[5].Y=rect.Bottom;
	
   points[6].X=rect.Left+1;
   points[6].Y=rect.Bottom -  sz.Height/2;
	
   points[7].X=rect.Left+1;
   points[7].Y=rect.Top +  sz.Height/2;
   Brush b=new SolidBrush(Color.FromArgb(Color.A,Color.R,Color.G,Color.B));
   Pen p=new Pen(b,outline.Thickness);
   Brush b1=new SolidBrush(Color.FromArgb(outline.Color.A,outline.Color.R,outline.Color.G,outline.Color.B));
   Pen p1=new Pen(b1,outline.Thickness);
   bitmap.Clear(Color.FromArgb(0,0,0,0));
   Graphics g=Graphics.FromImage(bitmap.GetBitmap());

   // Each edge is drawn as an outline-coloured line, and each corner as an ellipse filled and
   // stroked in the outline colour, centred on the polygon's cut corners.
   g.DrawLine(p1,rect.Left+ sz.Width/2,rect.Top,rect.Right -  sz.Width/2,rect.Top);
   g.FillEllipse(b1,(rect.Right -  sz.Width),rect.Top,sz.Width,sz.Height);
   g.DrawEllipse(p1,(rect.Right -  sz.Width),rect.Top,sz.Width,sz.Height);

   g.DrawLine(p1,rect.Right,rect.Top +  sz.Height/2,rect.Right,rect.Bottom -  sz.Height/2);
   g.FillEllipse(b1,(rect.Right -  sz.Width),(rect.Bottom -  sz.Height),sz.Width,sz.Height);
   g.DrawEllipse(p1,(rect.Right -  sz.Width),(rect.Bottom -  sz.Height),sz.Width,sz.Height);

   g.DrawLine(p1,rect.Right -  sz.Width/2,rect.Bottom,rect.Left+ sz.Width/2,rect.Bottom);
   g.FillEllipse(b1,rect.Left,(rect.Bottom -  sz.Height),sz.Width,sz.Height);
   g.DrawEllipse(p1,rect.Left,(rect.Bottom -  sz.Height),sz.Width,sz.Height);

   g.DrawLine(p1,rect.Left,rect.Bottom -  sz.Height/2,rect.Left,rect.Top +  sz.Height/2);
   g.FillEllipse(b1,rect.Left,rect.Top,sz.Width,sz.Height);
   g.DrawEllipse(p1,rect.Left,rect.Top,sz.Width,sz.Height);
  
   // The polygon is filled last in the main colour and covers the inner part of the corner
   // ellipses.
   g.FillPolygon(b,points);

   b.Dispose();
   b1.Dispose();
   p.Dispose();
   p1.Dispose();
   g.Dispose();
  }

  public void  PrepareBitmap()
  {
   // RoundCorners picks the renderer, and both renderers overwrite the whole bitmap.
   if (RoundCorners) DrawRoundRectangle();else DrawRectangle();
  }

  public void SetFillEffect(FillEffect fill)
  {
   // Copies into the existing Fill instance rather than keeping a reference to the argument.
   Fill.Assign(fill);
  }
 }
}
