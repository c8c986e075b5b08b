/*
 * Builds a GraphicsPath outline for one of a fixed set of shape kinds, fitted inside a rectangle.
 * Parameter1 and Parameter2 tune each kind, and their meaning changes from shape to shape. The
 * Rectangle overload of CreateShape first works out default parameters from the rectangle. The
 * RectangleF overload uses the parameters it is given. SetSize and Assign both rebuild through the
 * RectangleF overload. Several builders write their clamped values back into the parameter fields,
 * so those limits persist into later rebuilds. A shape is stored as its type and two whole-number
 * parameters. Loading restores only those fields, and the Path stays as it was until CreateShape
 * or SetSize runs.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ezMELibrary.MEDClasses
{
 public class SimpleShape
 {
  public GraphicsPath Path=new GraphicsPath();
  public ShapeType Type=ShapeType.Rectangle;
  /// <summary>
  /// Depending on Type, these fields hold an apex x, an inset, a corner radius or an arc
  /// percentage.
  /// </summary>
  public float Parameter1;
  public float Parameter2;
  /// <summary>
  /// The value is written to streams as a single byte, so values must stay below 256 and must not
  /// be renumbered if existing streams are to load.
  /// </summary>
  public enum ShapeType:int{Triangle=0,
                             RightTriangle=1,
                             Rectangle=2,
                             RoundRectangle=3,
                             Parallelogram=4,
                             Trapezoid=5,
                             Diamond=6,
                             Pentagon=7,
                             Hexagon=8,
                             Octagon=9,
                             Cross=10,
                             Plaque=11,
                             Oval=12,
                             Star=13,
                             Explosion=14,
                             Wave=15,
                             Arc=16,
                             ArcLower=17,
                             ArcUpper=18,
                             Arch=19,
                             Bulge=20,
                             ShellLower=21,
                             ShellUpper=22,
                             Inflate=23,
                             Sqeeze=24,
                             Callout1=25  };
  /// <summary>
  /// Uses default parameters worked out from the rectangle.
  /// </summary>
  public SimpleShape(ShapeType type,Rectangle rect)
  {
   CreateShape(type,rect);
  }
  /// <summary>
  /// Uses the given parameters as they are.
  /// </summary>
  public SimpleShape(ShapeType type,Rectangle rect,float par1,float par2)
  {
   CreateShape(type,rect,par1,par2);
  }

  ///<summary>Сreates a rectangle</summary>
  private void CreateRectangle(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   // The path stays one pixel inside the right and bottom edges, so a 100x50 rectangle covers
   // pixel columns 0 to 99.
   RectangleF th=new RectangleF(rect.X,rect.Y,rect.Width-1,rect.Height-1);
   Path.Reset();
   Path.AddRectangle(th);
  }

  ///<summary>Сreates a rounded rectangle</summary>
  private void CreateRoundRectangle(RectangleF rect)
  {
   Path.Reset();
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   // Parameter1 is the corner radius, clamped to half the smaller side and written back. For
   // example, a 100x40 rectangle with a radius of 30 keeps 20.
   if (Parameter1>rect.Width/2)Parameter1=rect.Width/2;
   if (Parameter1>rect.Height/2)Parameter1=rect.Height/2;
   // The path runs along the bottom edge from left to right, then goes counter-clockwise round the
   // corners using negative sweeps.
   Path.AddLine(new PointF(rect.X +Parameter1,p.Y),new PointF(p.X -Parameter1,p.Y));
   // A radius of zero skips every arc, leaving plain corners joined by the edge lines.
   if (Parameter1!=0)Path.AddArc(p.X -Parameter1*2,p.Y -Parameter1*2,Parameter1*2,Parameter1*2,90,-90);
   Path.AddLine(new PointF(p.X,p.Y - Parameter1),new PointF(p.X,rect.Top+ Parameter1));
   if (Parameter1!=0)Path.AddArc(p.X -Parameter1*2,rect.Y,Parameter1*2,Parameter1*2,0,-90);
   Path.AddLine(new PointF(p.X- Parameter1,rect.Y),new PointF(rect.Left + Parameter1,rect.Y));
   if (Parameter1!=0)Path.AddArc(rect.X,rect.Y,Parameter1*2,Parameter1*2,-90,-90);
   Path.AddLine(new PointF(rect.X,rect.Y +Parameter1),new PointF(rect.X,p.Y -Parameter1));
   if (Parameter1!=0)Path.AddArc(rect.X,p.Y -Parameter1*2,Parameter1*2,Parameter1*2,-180,-90);
   Path.CloseFigure();
  }

  ///<summary>Сreates a triangle</summary>
  private void CreateTriangle(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   Path.Reset();
   // The base runs from bottom-left to bottom-right, and CloseFigure adds the side from the apex
   // back to the start.
   Path.AddLine(new PointF(rect.Left,p.Y),new PointF(p.X,p.Y));
   // Parameter1 is the absolute x of the apex: the horizontal centre gives an isosceles triangle,
   // the left edge a right triangle.
   Path.AddLine(new PointF(p.X,p.Y),new PointF(Parameter1,rect.Top));
   Path.CloseFigure();
  }

  ///<summary>Сreates a parallelogram</summary>
  private void CreateParallelogram(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   Path.Reset();
   // The sign of Parameter1 sets the slant. For 100x50 with Parameter1=25, the vertices are
   // (0,49), (74,49), (99,0) and (25,0). With -25, they are (25,49), (99,49), (74,0) and (0,0).
   if (Parameter1<=0)
   {
    Path.AddLine(new PointF(rect.Left-Parameter1,p.Y),new PointF(p.X,p.Y));
    Path.AddLine(new PointF(p.X,p.Y),new PointF(p.X+Parameter1,rect.Top));
    Path.AddLine(new PointF(p.X + Parameter1,rect.Top),new PointF(rect.Left,rect.Top));
   }else
   {
    Path.AddLine(new PointF(rect.Left,p.Y),new PointF(p.X-Parameter1,p.Y));
    Path.AddLine(new PointF(p.X-Parameter1,p.Y),new PointF(p.X,rect.Top));
    Path.AddLine(new PointF(p.X,rect.Top),new PointF(Parameter1,rect.Top));
   }
   Path.CloseFigure();
  }

  ///<summary>Сreates a diamond</summary>
  private void CreateDiamond(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   Path.Reset();
   // The four vertices are the midpoints of the four edges.
   Path.AddLine(new PointF((p.X+rect.Left)/2,p.Y),new PointF(p.X,(p.Y+rect.Top)/2));
   Path.AddLine(new PointF(p.X,(p.Y+rect.Top)/2),new PointF((p.X+rect.Left)/2,rect.Top));
   Path.AddLine(new PointF((p.X+rect.Left)/2,rect.Top),new PointF(rect.Left,(p.Y+rect.Top)/2));
   Path.CloseFigure();
  }

  ///<summary>Сreates a pentagon</summary>
  private void CreatePentagon(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   // Parameter2 insets the bottom corners from each side, and Parameter1 sets how far below the
   // top the side vertices sit. Both are clamped and written back.
   if (Parameter2+rect.Left>rect.Width/2)Parameter2=rect.Width/2-rect.Left;
   if (Parameter1>rect.Height-1)Parameter1=rect.Height/2;
   Path.Reset();
   // Example: 100x80 with the defaults 20 and 25 gives the vertices (25,79), (74,79), (99,20),
   // (49.5,0) and (0,20).
   Path.AddLine(new PointF(rect.Left + Parameter2,p.Y),new PointF(p.X - Parameter2,p.Y));
   Path.AddLine(new PointF(p.X - Parameter2,p.Y),new PointF(p.X,rect.Top+Parameter1));
   Path.AddLine(new PointF(p.X,rect.Top+Parameter1),new PointF((p.X+rect.Left)/2,rect.Top));
   Path.AddLine(new PointF((p.X+rect.Left)/2,rect.Top),new PointF(rect.Left,rect.Top+Parameter1));
   Path.CloseFigure();
  }

  ///<summary>Сreates a hexagon</summary>
  private void CreateHexagon(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   // Parameter1 insets the top and bottom edges horizontally, and the side vertices sit at
   // mid-height.
   if (Parameter1>rect.Width/2)Parameter1=rect.Width/2;
   Path.Reset();
   Path.AddLine(new PointF(rect.Left + Parameter1,p.Y),new PointF(p.X-Parameter1,p.Y));
   Path.AddLine(new PointF(p.X-Parameter1,p.Y),new PointF(p.X,(p.Y+rect.Top)/2));
   Path.AddLine(new PointF(p.X,(p.Y+rect.Top)/2),new PointF(p.X - Parameter1,rect.Top));
   Path.AddLine(new PointF(p.X - Parameter1,rect.Top),new PointF(rect.Left + Parameter1,rect.Top));
   Path.AddLine(new PointF(rect.Left + Parameter1,rect.Top),new PointF(rect.Left,(p.Y+rect.Top)/2));
   Path.CloseFigure();
  }

  ///<summary>Сreates an octagon</summary>
  private void CreateOctagon(RectangleF rect)
  {
   // A local copy is clamped, so unlike the other builders this one leaves Parameter1 unchanged.
   float par=Parameter1;
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   if (par>rect.Width/2)par=rect.Width/2;
   if (par>rect.Height/2)par=rect.Height/2;
   Path.Reset();
   Path.AddLine(new PointF(rect.Left + par,p.Y),new PointF(p.X-par,p.Y));
   Path.AddLine(new PointF(p.X-par,p.Y),new PointF(p.X,p.Y-par));
   Path.AddLine(new PointF(p.X,p.Y-par),new PointF(p.X,rect.Top+par));
   Path.AddLine(new PointF(p.X,rect.Top+par),new PointF(p.X - par,rect.Top));
   Path.AddLine(new PointF(p.X - par,rect.Top),new PointF(rect.Left+par,rect.Top));
   Path.AddLine(new PointF(rect.Left+par,rect.Top),new PointF(rect.Left,rect.Top+par));
   Path.AddLine(new PointF(rect.Left,rect.Top+par),new PointF(rect.Left,p.Y-par));
   Path.CloseFigure();
  }

  ///<summary>Сreates a trapezoid</summary>
  private void CreateTrapezoid(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   // Parameter1 insets the top edge from the left and Parameter2 from the right. Both are at least
   // 1 and together stay within the width.
   if (Parameter1>(rect.Width-Parameter2))Parameter1=rect.Width-Parameter2;
   if (Parameter1<1)Parameter1=1;
   if (Parameter2>rect.Width-Parameter1)Parameter2=rect.Width-Parameter1;
   if (Parameter2<1)Parameter2=1;
   Path.Reset();
   // Example: 100x40 with both insets at 10 gives the vertices (0,39), (99,39), (89,0) and (10,0).
   Path.AddLine(new PointF(rect.Left,p.Y),new PointF(p.X,p.Y));
   Path.AddLine(new PointF(p.X,p.Y),new PointF(p.X-Parameter2,rect.Top));
   Path.AddLine(new PointF(p.X-Parameter2,rect.Top),new PointF(rect.Left + Parameter1,rect.Top));
   Path.CloseFigure();
  }

  ///<summary>Сreates an ArcUpper</summary>
  private void CreateArcUpper(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   // Parameter1 is a percentage of 180 degrees. The radius is chosen so the arc's chord equals the
   // width, and H is the arc's height. For example, width 100 and 50% give 90 degrees, r about
   // 70.71 and H about 20.71.
   double ang=Parameter1/100  *180;
   float r=(float)Math.Abs(rect.Width/(2*Math.Sin(DegToRad(ang/2))));
   float H=(float)(r-r*Math.Cos(DegToRad(ang/2)));
   Path.Reset();
   Path.AddLine(rect.X,p.Y,p.X,p.Y);
   Path.AddLine(p.X,p.Y,p.X,rect.Y+H);
   // A positive angle puts the circle's top at the rectangle's top, so the arc bulges upward. A
   // negative angle moves the circle above the shape, so the arc dips downward instead.
   if (ang>=0)
    Path.AddArc((p.X+rect.Left)/2-r,rect.Y,r*2,r*2,(float)(270+ang/2),-(float)(ang));
   else
    Path.AddArc((p.X+rect.Left)/2-r,rect.Y+H-r*2,r*2,r*2,(float)(90+ang/2),-(float)(ang));
   Path.CloseFigure();
  }

  ///<summary>Сreates ArcLower</summary>
  private void CreateArcLower(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   double ang=Parameter1/100  *180;
   float r=(float)Math.Abs(rect.Width/(2*Math.Sin(DegToRad(ang/2))));
   float H=(float)(r-r*Math.Cos(DegToRad(ang/2)));
   Path.Reset();
   if (ang>=0)
    Path.AddArc((p.X+rect.Left)/2-r,p.Y-r*2,r*2,r*2,(float)(90+ang/2),-(float)(ang));
   else
    Path.AddArc((p.X+rect.Left)/2-r,p.Y-H,r*2,r*2,(float)(-90+ang/2),-(float)(ang));

   Path.AddLine(p.X,p.Y-H,p.X,rect.Y);
   // This zero-length line adds the top-left corner as a vertex, so the closing edge runs down the
   // left side.
   Path.AddLine(rect.X,rect.Y,rect.X,rect.Y);
   Path.CloseFigure();
  }

  ///<summary>Сreates a Bulge</summary>
  private void CreateBulge(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   double ang=Parameter1/100  *180;
   float r=(float)Math.Abs(rect.Width/(2*Math.Sin(DegToRad(ang/2))));
   float H=(float)(r-r*Math.Cos(DegToRad(ang/2)));
   Path.Reset();
   // Both the bottom and top arcs use the same radius. A positive angle curves both outward, and a
   // negative angle curves both inward.
   if (ang>=0)
   {
    Path.AddArc((p.X+rect.Left)/2-r,p.Y-r*2,r*2,r*2,(float)(90+ang/2),-(float)(ang));
    Path.AddLine(p.X,p.Y-H,p.X,rect.Y+H);
    Path.AddArc((p.X+rect.Left)/2-r,rect.Y,r*2,r*2,(float)(270+ang/2),-(float)(ang));
   }
   else
   {
    Path.AddArc((p.X+rect.Left)/2-r,p.Y-H,r*2,r*2,(float)(270+ang/2),-(float)(ang));
    Path.AddLine(p.X,p.Y-H,p.X,rect.Y+H);
    Path.AddArc((p.X+rect.Left)/2-r,rect.Y+H-r*2,r*2,r*2,(float)(90+ang/2),-(float)(ang));
   }
   Path.CloseFigure();
  }

  ///<summary>Сreates an oval</summary>
  private void CreateOval(RectangleF rect)
  {
   Path.Reset();
   RectangleF r1=new RectangleF(rect.X,rect.Y,rect.Width,rect.Height);
   // The ellipse shrinks by one pixel in each dimension larger than 1, matching the other shapes'
   // inset.
   if (r1.Width>1)r1.Width-=1;
   if (r1.Height>1)r1.Height-=1;
   Path.AddEllipse(r1);
  }

  ///<summary>Converts degrees to radians</summary>
  private double DegToRad(double deg)
  {
   return Math.PI*deg/180;
  }

  ///<summary>Сreates an Arc</summary>
  private void CreateArc(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   double ang=Parameter1/100  *180;
   float r=(float)Math.Abs(rect.Width/(2*Math.Sin(DegToRad(ang/2))));
   // Ri is the radius of a second circle that shares the outer arc's centre, so the shape is a
   // band of constant thickness between the two concentric arcs.
   float Ri=(float)Math.Abs((r-p.Y)/Math.Cos(DegToRad(ang/2)));
   float H=(float)(r-r*Math.Cos(DegToRad(ang/2)));
   Path.Reset();
   if (ang>=0)
   {
    Path.AddArc((p.X+rect.Left)/2 - Ri,rect.Y+r-Ri,Math.Abs(Ri*2),Math.Abs(Ri*2),(float)(270 - ang/2),(float)(ang));
    Path.AddArc((p.X+rect.Left)/2 - r,rect.Y,Math.Abs(r*2),Math.Abs(r*2),(float)(270 + ang/2),-(float)ang);
   }
   else
   {
    Path.AddArc((p.X+rect.Left)/2 - r,p.Y-r*2,Math.Abs(r*2),Math.Abs(r*2),(float)(90 - ang/2),(float)(ang));
    Path.AddArc((p.X+rect.Left)/2 - Ri,p.Y-(r-Ri)-Ri*2,Math.Abs(Ri*2),Math.Abs(Ri*2),(float)(90+ang/2),-(float)ang);
   }
   Path.CloseFigure();
  }

  ///<summary>Сreates an Arch</summary>
  private void CreateArch(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   double ang=Parameter1/100  *180;
   float r=(float)Math.Abs(rect.Width/(2*Math.Sin(DegToRad(ang/2))));
   float H=(float)(r-r*Math.Cos(DegToRad(ang/2)));
   Path.Reset();
   if (ang>=0)
   {
    // The lower arc runs left to right with its peak H above the bottom. The upper arc returns
    // right to left with its peak at the top, giving two congruent arcs offset vertically.
    Path.AddArc((p.X+rect.Left)/2 - r,p.Y - H,Math.Abs(r*2),Math.Abs(r*2),(float)(270 - ang/2),(float)(ang));
    Path.AddArc((p.X+rect.Left)/2 - r,rect.Y,Math.Abs(r*2),Math.Abs(r*2),(float)(270+ang/2),-(float)ang);
   }
   else
   {
    Path.AddArc((p.X+rect.Left)/2 - r,p.Y-r*2,Math.Abs(r*2),Math.Abs(r*2),(float)(90 - ang/2),(float)(ang));
    Path.AddArc((p.X+rect.Left)/2 - r,rect.Y+H-r*2,Math.Abs(r*2),Math.Abs(r*2),(float)(90+ang/2),-(float)ang);
   }
   Path.CloseFigure();
  }

  private void CreateCallout1(RectangleF rect)
  {
   PointF p=new PointF(rect.Right-1,rect.Bottom-1);
   Path.Reset();
  }

  public void SetSize(float W, float H)
  {
   SimpleShape.ShapeType tt=Type;
   // Rebuilds at the origin with the stored parameters, so any values clamped earlier carry over.
   CreateShape(Type,new RectangleF(0,0,W,H),Parameter1,Parameter2);
  }

  public void CreateShape(ShapeType type,Rectangle rect)
  {
   Type=type;
   // Types without a case leave Path as it was, although Type is still updated.
   switch(type)
   {
    case ShapeType.Rectangle:
     CreateRectangle(rect);
     break;
    case ShapeType.RoundRectangle:
     CreateRoundRectangle(rect);
     break;
    case ShapeType.Triangle:
     // The apex sits at the horizontal centre, giving an isosceles triangle.
     Parameter1=rect.Left+rect.Width/2f;
     CreateTriangle(rect);
     break;
    case ShapeType.RightTriangle:
     Parameter1=rect.Left;
     CreateTriangle(rect);
     break;
    case ShapeType.Parallelogram:
     // For a rectangle at x=0 with width 100, this yields a slant of 25.
     Parameter1=rect.Left + rect.Width/4f;
     CreateParallelogram(rect);
     break;
    case ShapeType.Diamond:
     CreateDiamond(rect);
     break;
    case ShapeType.Pentagon:
     Parameter1=rect.Height/4f;
     Parameter2=rect.Width/4f;
     CreatePentagon(rect);
     break;
    case ShapeType.Hexagon:
     Parameter1=rect.Width/4f;
     CreateHexagon(rect);
     break;
    case ShapeType.Octagon:
     // A quarter of the shorter side; for 100x40 that is 10.
     Parameter1=rect.Width>rect.Height?rect.Height:rect.Width;
     Parameter1/=4;
     CreateOctagon(rect);
     break;
    case ShapeType.Trapezoid:
     Parameter1=rect.Width>rect.Height?rect.Height:rect.Width;
     Parameter1/=4;
     Parameter2=Parameter1;
     CreateTrapezoid(rect);
     break;
    case ShapeType.ArcUpper:
     Parameter1=rect.Width>rect.Height?rect.Height:rect.Width;
     // 50 means 90 degrees of arc.
     Parameter1=50;
     CreateArcUpper(rect);
     break;
    case ShapeType.ArcLower:
     Parameter1=rect.Width>rect.Height?rect.Height:rect.Width;
     Parameter1=50;
     CreateArcLower(rect);
     break;
    case ShapeType.Arch:
     Parameter1=rect.Width>rect.Height?rect.Height:rect.Width;
     Parameter1=50;
     CreateArch(rect);
     break;
    case ShapeType.Arc:
     Parameter1=50;
     CreateArc(rect);
     break;
    case ShapeType.Bulge:
     Parameter1=rect.Width>rect.Height?rect.Height:rect.Width;
     Parameter1=50;
     CreateBulge(rect);
     break;
    case ShapeType.Oval:
     CreateOval(rect);
     break;
    case ShapeType.Callout1:
     CreateCallout1(rect);
     break;
   }
  }

  public void CreateShape(ShapeType type,RectangleF rect, float par1,float par2)
  {
   // The parameters are stored before building, so the builders' clamps act on these values and
   // may overwrite them.
   Parameter1=par1;
   Parameter2=par2;
   Type=type;
   switch(type)
   {
    case ShapeType.Rectangle:
     CreateRectangle(rect);
     break;
    case ShapeType.RoundRectangle:
     CreateRoundRectangle(rect);
     break;
    case ShapeType.Triangle:
     CreateTriangle(rect);
     break;
    case ShapeType.RightTriangle:
     CreateTriangle(rect);
     break;
    case ShapeType.Parallelogram:
     CreateParallelogram(rect);
     break;
    case ShapeType.Diamond:
     CreateDiamond(rect);
     break;
    case ShapeType.Pentagon:
     CreatePentagon(rect);
     break;
    case ShapeType.Trapezoid:
     CreateTrapezoid(rect);
     break;
    case ShapeType.Hexagon:
     CreateHexagon(rect);
     break;
    case ShapeType.Octagon:
     CreateOctagon(rect);
     break;
    case ShapeType.ArcUpper:
     CreateArcUpper(rect);
     break;
    case ShapeType.ArcLower:
     CreateArcLower(rect);
     break;
    case ShapeType.Arch:
     CreateArch(rect);
     break;
    case ShapeType.Arc:
     CreateArc(rect);
     break;
    case ShapeType.Bulge:
     CreateBulge(rect);
     break;
    case ShapeType.Oval:
     CreateOval(rect);
     break;
    case ShapeType.Callout1:
     CreateCallout1(rect);
     break;
   }
  }

  ///<summary>Assign one object to another</summary>
  public void Assign(SimpleShape val)
  {
   this.Type=val.Type;
   this.Parameter1=val.Parameter1;
   this.Parameter2=val.Parameter2;
   // The rebuild fits the source's current path bounds rather than the rectangle the source was
   // created from.
   CreateShape(Type,val.Path.GetBounds(),Parameter1,Parameter2);
  }

  ///<summary>Store a SimpleShape object in a stream</summary>
  public void WriteToStream(Stream S)
  {
   BinaryWriter s=new BinaryWriter(S);
   // The record is 9 bytes: one type byte and two 32-bit integers. The parameters are truncated
   // toward zero, so 12.7 is stored as 12.
   s.Write((byte)Type);
   s.Write((int)Parameter1);
   s.Write((int)Parameter2);
  }

  ///<summary>Load a SimpleShape object from a stream</summary>
  public void LoadFromStream(System.IO.Stream S)
  {
   BinaryReader s=new BinaryReader(S);
   // Reads the fields in the order WriteToStream writes them, but does not rebuild Path.
   Type=(SimpleShape.ShapeType)(s.ReadByte());
   Parameter1=s.ReadInt32();
   Parameter2=s.ReadInt32();
  }
 }
}
