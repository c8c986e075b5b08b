using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.IO;

namespace GalraNoMessagePlayerLibrary
{
    /// <summary>
    /// Holds one bitmap-font glyph as a 32bpp ARGB canvas plus the raw char map it was drawn from;
    /// a map byte of 0 marks an ink pixel.
    /// </summary>
    public class BMPFontCharImage
    {

	private Bitmap canvas;

	private Color backgroundColor;

	private byte[] charMap;

	private int Width=0;
	private int Height=0;/* bitmap image width and height */
	private static int SIZE_MAX=128;
	// load the char map and width/height.
	public BMPFontCharImage( byte[] buf, int w, int h)
	{
	    // The map is cloned so later changes to the caller's buffer do not alter this glyph.
	    this.charMap = (byte[])buf.Clone();
	    // A zero or negative size gives a 1x1 canvas and a one-byte map, and Width and Height read
	    // 0.
	    if(w<=0||h<=0)
	    {
		this.canvas=new Bitmap(1,1,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		this.charMap=new byte[1];
		Width=0;
		Height=0;
		return;
	    }
	    else if(w>=SIZE_MAX||h>=SIZE_MAX)
	    {
		this.canvas=new Bitmap(SIZE_MAX,SIZE_MAX,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		Width=SIZE_MAX;
		Height=SIZE_MAX;
	    }
	    else
	    {
		this.canvas=new Bitmap(w,h,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		Width=w;
		Height=h;
	    }

	    Graphics c=Graphics.FromImage(canvas);
	    // Filling with Transparent on a fresh ARGB bitmap leaves the pixels transparent; only the
	    // ink pixels are then painted white.
	    c.FillRectangle(new SolidBrush(Color.Transparent),new Rectangle(0, 0, w, h)); 

	    backgroundColor=Color.Transparent;
	    for(int x=0;x<w&&x<Width;x++)
	    {
		for(int y=0;y<h&&y<Height;y++)
		{
		    // The map is row-major with stride w: pixel (3,2) of a 10-wide glyph is byte 3+2*10 =
		    // 23. buf must hold at least w*h bytes.
		    if(buf[x+y*w]==0)
			canvas.SetPixel(x, y, Color.White);
		}
	    }
	}

	/* set character color , SLOW CODE*/
	public void setCharColor(Color color)
	{
		if(charMap.Length==0)
		    return;

		Graphics c=Graphics.FromImage(canvas);
		// Repainting the background first clears the old ink colour before the new one is set.
		c.FillRectangle(new SolidBrush(backgroundColor),new Rectangle(0, 0, canvas.Width, canvas.Height));
		for(int x=0;x<canvas.Width;x++)
		{
			for(int y=0;y<canvas.Height;y++)
			{
			    // The stride here is canvas.Width, which matches the map's stride only when the
			    // canvas was not clamped.
			    if(charMap[x+y*canvas.Width]==0)
			    {
			        canvas.SetPixel(x, y, color);
			    }
			}
		}
	}

	/* set Background Color , SLOW CODE*/
	public void setBackgroundColor(Color color)
	{
		Graphics c=Graphics.FromImage(canvas);
		this.backgroundColor=color;
		c.FillRectangle(new SolidBrush(backgroundColor),new Rectangle(0, 0, canvas.Width, canvas.Height));
		for(int x=0;x<canvas.Width;x++)
		{
			for(int y=0;y<canvas.Height;y++)
			{
			    // This paints the ink pixels in the background colour as well, so after this call
			    // the glyph shows as one solid colour.
			    if(charMap[x+y*canvas.Width]==0)
			    {
				canvas.SetPixel(x, y, color);
			    }
			}
		}
	}

	/* get thumnail pic */
	public Bitmap getThumbnail(int w,int h)
	{
	    /*SlowBest-Effort Thumnail Method in Linear*/
	    Bitmap thumnail=new Bitmap(w,h);
	    int width=canvas.Width;/* get the width of canvas */
	    int height=canvas.Height;

		for(int x=0;x<w;x++)
		{
			for(int y=0;y<h;y++)
			{
				// Nearest-neighbour sampling: for a 16-wide canvas and a 4-wide thumbnail, x=1
				// reads source column 1*16/4 = 4.
				thumnail.SetPixel(x, y, canvas.GetPixel((x*width)/w, (y*height)/h));
			}
		}

		return thumnail;
	}

	//generate a new background for the image,
	public BMPFontCharImage(int w,int h,Color backColor)
	{
	    // The char map holds no ink, so the colour setters repaint only the background.
	    if(w>=SIZE_MAX||h>=SIZE_MAX)
	    {
		canvas=new Bitmap(SIZE_MAX,SIZE_MAX,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		Width=SIZE_MAX;
		Height=SIZE_MAX;
	    }
	    else
	    {
		canvas=new Bitmap(w,h,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		Width=w;
		Height=h;
	    }

	    Graphics c=Graphics.FromImage(canvas);
	    c.FillRectangle(new System.Drawing.SolidBrush(backColor),new Rectangle(0, 0, w, h)); 
	    // Copying through ToArgb keeps only the ARGB value and drops any named-colour identity.
	    this.backgroundColor=(Color.FromArgb(backColor.ToArgb()));
	    this.charMap=Enumerable.Repeat((byte)1,Width*Height).ToArray();
	}

	/*  Sets the background color for this object*/
	public void setBackGroundColor(Color bg)
	{
		// This only records the colour; nothing already on the canvas is repainted.
		this.backgroundColor=Color.FromArgb(bg.ToArgb());
	}

	/*  get the image
	 */
	public Image getBitmap()
	{
		return canvas;
	}

	/* get the canvas' height*/
	public int getHeight()
	{
	    if(canvas!=null)
		{
			try{
				return canvas.Height;
			}
			catch(Exception e)
			{
			    Console.WriteLine("Error when Read BMP Char Weight:");
			    Console.WriteLine(e.Message);
			    Console.WriteLine(e.StackTrace);
			}
		}
		return -1;
	}

	/* get the canvas' width*/
	public int getWidth()
	{
	    if(canvas!=null)
		{
			try{
				return canvas.Width;
			}
			catch(Exception e)
			{
			    Console.WriteLine("Error when Read BMP Char Width:");
			    Console.WriteLine(e.Message);
			    Console.WriteLine(e.StackTrace);
			}
		}
		return -1;
	}

	/* get the (x,y) pixel's color */
	public Color getPointColor(int x,int y)
	{
	    if(x>=0 && x < this.getWidth() && y>=0 && y < this.getHeight())
	    {
		Color c=canvas.GetPixel(x, y);
		return c;
	    }
	    // Coordinates outside the canvas return Black instead of throwing.
	    return Color.Black;
	}

	/* change the BMP's canvas size*/
	public bool setCanvasSize(int w,int h)
	{
	    // Sizes of SIZE_MAX or more leave the canvas unchanged. The result is false on both paths.
	    if(w<SIZE_MAX&&h<SIZE_MAX)
	    {
		// The new area is filled black and the old image is drawn at the top-left, so it is
		// cropped or padded with black; the char map is resized to match, new cells not ink.
		Bitmap newCanvas=new Bitmap(w,h,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		Graphics g=Graphics.FromImage(newCanvas);

		// Paint Frame Image to the new canvas
		g.FillRectangle(System.Drawing.Brushes.Black, new Rectangle(0, 0, w, h)); 

		// Create the destination point
		Point point = new Point(0, 0);

		// Draw image to the canvas
		g.DrawImage(this.canvas, point);
		g.Dispose();
		if(charMap!=null)
		{
		    byte[] newMap=Enumerable.Repeat((byte)1,w*h).ToArray();
		    for(int x=0;x<w&&x<canvas.Width;x++)
			for(int y=0;y<h&&y<canvas.Height;y++)
			    if(x+y*canvas.Width<charMap.Length)
				newMap[x+y*w]=charMap[x+y*canvas.Width];
		    charMap=newMap;
		}
		canvas.Dispose();
		canvas=newCanvas;
	    }
	    return false;
	}

	/*drawEraser*/
	public bool drawEraser(Point point1,Point point2)
	{
		using (System.Drawing.Pen bgpen = new System.Drawing.Pen(backgroundColor)){
		    using (Graphics g = Graphics.FromImage(canvas))
			g.DrawLine(bgpen, point1, point2);
		    return true;
		}
	}

	/*drawLine */
	public bool drawLine(System.Drawing.Pen pen,Point point1,Point point2)
	{
		Graphics g=Graphics.FromImage(canvas);
		g.DrawLine(pen, point1, point2);
		g.Dispose();
		return true;
	}

	/*drawPoint */
	public bool drawPoint(Point point,Color color)
	{
		canvas.SetPixel(point.X, point.Y, color);
	    return true;
	}

	/* return the background color of a picture */
	public Color getBackGroundColor()
	{
	    return backgroundColor;
	}

	/* save the data of into the file */
	public bool toStream(System.IO.Stream s)
	{
	    try{
		// Create the writer for data.
		BinaryWriter w = new BinaryWriter(s);

		// Layout: version 1, width, height, map length, then the map bytes, each int as 4
		// little-endian bytes. fromStream reads this same order.
		w.Write((int)1);
		w.Write(canvas.Width);
		w.Write(canvas.Height);
		w.Write(charMap.Length);
		w.Write(charMap);
	    }
	    catch (Exception e)
	    {
		Console.WriteLine("Error when Saving BMP Font Item:");
		Console.WriteLine(e.Message);
		Console.WriteLine(e.StackTrace);
		return false;
	    }
	    return true;
    }

    /* build image from the data in a file */
    public bool fromStream(System.IO.Stream s)
    {
	try{
	    // Create the reader for data.
	    BinaryReader r = new BinaryReader (s, Encoding.ASCII);
	    int version=0;

	    version=r.ReadInt32();

	    // Any version other than 1 is refused before the rest is read.
	    if(version!=1)
		return false;

	    int h,w,l;
	    w=r.ReadInt32();
	    h=r.ReadInt32();
	    // Width and Height are set from the stream even when the checks below then reject the
	    // record.
	    Width=w;
	    Height=h;
	    l=r.ReadInt32();
	    // A seekable stream lets an oversized length be refused before allocating; a non-seekable
	    // one leaves ReadBytes to return fewer bytes.
	    if(l<0||(s.CanSeek&&l>s.Length-s.Position))
		return false;
	    charMap=r.ReadBytes(l);

	    if(w<=0||h<=0||l==0)
	    {
	    	// On a rejected record the canvas is replaced by a blank 16x16 bitmap so later calls
	    	// still have something to draw on.
	    	canvas=new Bitmap(16,16,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
	    	return false;
	    }

	    // The long cast keeps w*h from overflowing int before comparing it to the map length.
	    if((long)w*h>charMap.Length)
	    {
	    	canvas=new Bitmap(16,16,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
	    	return false;
	    }
		
    	if(w<SIZE_MAX&&h<SIZE_MAX)
    	{
    	    canvas=new Bitmap(w,h,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
    	}
    	else
    	    canvas=new Bitmap(SIZE_MAX,SIZE_MAX,System.Drawing.Imaging.PixelFormat.Format32bppArgb);

	    Graphics c=Graphics.FromImage(canvas);
	    c.FillRectangle(new SolidBrush(Color.Transparent),new Rectangle(0, 0, w, h)); 

	    backgroundColor=Color.Transparent;
	    for(int x=0;x<w&&x<canvas.Width;x++)
	    {
			for(int y=0;y<h&&y<canvas.Height;y++)
			{
			   if(charMap[x+y*w]==0)
			       canvas.SetPixel(x, y, Color.White);
			}
	    }
	}
	catch (Exception e)
	{
	    // Let the user know what went wrong.
	    Console.WriteLine("Error when loading BMP Font Item:");
	    Console.WriteLine(e.Message);
	    Console.WriteLine(e.StackTrace);
	    return false;
	}
	return true;
    }
    }
}
