/*
 * Keeps a sequence of same-sized frames as raw pixel records and decodes one of them on demand
 * into a single shared JBitmap. Each record is a pixel-format int, a byte-length int and the pixel
 * bytes, which may be zlib-compressed; records are kept in three parallel lists indexed by frame.
 * WriteToStream and LoadFromStream save the width, height, frame count and two timing doubles,
 * then each record with its length in front. SetFrameIndex chooses a record and rebuilds the
 * shared bitmap that GetBitmap returns. Width and Height must be set before frames are added or
 * decoded.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;

namespace ezMELibrary.MEDClasses
{
  public class MyBitmaps
  {
  	/// <summary>
  	/// Parallel lists holding each record's bytes, its length and whether its pixels are
  	/// compressed; each add and clear in this class touches all three together.
  	/// </summary>
  	private ArrayList ImageData = new ArrayList();
  	private ArrayList ImageSize = new ArrayList();
  	private ArrayList ImageCompressed = new ArrayList();
	/// <summary>
	/// The one decoded frame. SetFrameIndex replaces its image, so the object returned by GetBitmap
	/// shows whichever frame was chosen last.
	/// </summary>
	private JBitmap bitmap;
	private int Width;
	private int Height;
	private int FrameIndex;
  
  	public int FrameCount;
  	public double FrameTime;
  	public double Duration;
  
    public MyBitmaps(int W, int H)
    {
      	Width = W; Height = H;
      	Init();
    }
  
    /// <summary>
    /// Init runs with width and height zero here; LoadFromStream resizes the bitmap once the header
    /// is read.
    /// </summary>
    public MyBitmaps(System.IO.Stream S)
    {
      	Init();
      	LoadFromStream(S);
    }

    public int GetWidth() { return Width; }
    public int GetHeight() { return Height; }
	
    public void ClearAll()
    {
      	ImageData.Clear();
      	ImageSize.Clear();
      	ImageCompressed.Clear();
    }
  
    private void Init()
    {
      	bitmap = new JBitmap();
      	bitmap.SetWidthHeight(Width, Height);
    }
  
	public void SetWidthHeight(int W, int H)
	{
      Width = W; Height = H;
      Init();
	}
  
	public unsafe void AddBitmap(JBitmap bmp)
	{
      	bmp.Lock();
      	// Copies Stride times this object's Height, not the source's own height, so the source
      	// needs at least Height rows. A 400-pixel-wide 24-bit bitmap has stride 1200; with Height
      	// 300 the copy is 360000 bytes and the record is 360008.
      	int stride = Math.Abs(bmp._bitmapData.Stride * Height);
      	byte[] buf = new byte[stride];
      	PixelFormat pf = bmp._bitmapData.PixelFormat;
      	byte*  pC = (byte*) (void*) bmp._bitmapData.Scan0;
      	Marshal.Copy((IntPtr) (void *)pC, buf, 0, stride);
      	bmp.Unlock();
      	byte[] tempbuf = new byte[buf.Length+8];
      	System.IO.MemoryStream TempMemStream = new System.IO.MemoryStream(tempbuf);
      	BinaryWriter TempWriter = new BinaryWriter(TempMemStream);
      	// The record header holds the pixel format and the pixel byte count, 8 bytes in front of
      	// the pixels.
      	TempWriter.Write((int) pf);
      	TempWriter.Write(buf.Length);
      	TempWriter.Write(buf);
      	TempWriter.Close();
      	TempMemStream.Close();
      	ImageData.Add(tempbuf);
      	// The whole record, header included, is what WriteToStream writes and LoadFromStream reads
      	// back as one frame.
      	ImageSize.Add(tempbuf.Length);      
      	ImageCompressed.Add(false);
      	// FrameCount follows the list so that WriteToStream writes every added frame.
      	FrameCount = ImageData.Count;
      	
      	buf = null;
      	tempbuf = null;
	}
  
    public unsafe void AddBitmapCompressed(JBitmap bmp)
	{
      	bmp.Lock();
      	int stride = Math.Abs(bmp._bitmapData.Stride * Height);
      	byte[] buf = new byte[stride];
      	PixelFormat pf = bmp._bitmapData.PixelFormat;
      	byte*  pC = (byte*) (void*) bmp._bitmapData.Scan0;
      	Marshal.Copy((IntPtr) (void *)pC, buf, 0, stride);
      	bmp.Unlock();
      	// Frames from this method hold zlib data, so SetFrameIndex prepares them with
      	// PrepareBitmapCompressed.
      	byte[] zlibbuf = ZLibCompressor.Compress(buf);
      	// The record length follows the compressed size, so it varies from frame to frame.
      	byte[] tempbuf = new byte[zlibbuf.Length+8];
      	int zs = zlibbuf.Length;
      	System.IO.MemoryStream TempMemStream = new System.IO.MemoryStream(tempbuf);
      	BinaryWriter TempWriter = new BinaryWriter(TempMemStream);
      	TempWriter.Write((int) pf);
      	TempWriter.Write(zlibbuf.Length);
      	TempWriter.Write(zlibbuf);
      	TempWriter.Close();
      	TempMemStream.Close();
      	ImageData.Add(tempbuf);
      	ImageSize.Add(tempbuf.Length);      
      	ImageCompressed.Add(true);
      	FrameCount = ImageData.Count;
      	
      	zlibbuf = null;
      	tempbuf = null;
      	buf = null;
	}
  
  	public void AddBitmap(System.Drawing.Bitmap bmp)
  	{
  	  	JBitmap tempbmp = new JBitmap();
  	  	tempbmp.SetBitmap(bmp);
  	  	AddBitmap(tempbmp);
  	}
  
    /// <summary>
    /// Clears the existing frames first. Width and Height come straight from the stream, and each
    /// record is kept as read and flagged uncompressed.
    /// </summary>
    public void LoadFromStream(System.IO.Stream S)
    {
      BinaryReader TempRdr = new BinaryReader(S);
      ClearAll();
      Width = TempRdr.ReadInt32();
      Height = TempRdr.ReadInt32();
      FrameCount = TempRdr.ReadInt32();
      FrameTime = TempRdr.ReadDouble();
      Duration = TempRdr.ReadDouble();
      int LenSize;

      if (FrameCount < 0)
        throw new InvalidDataException("Invalid frame count");

      for (int I = 0; I < FrameCount; ++I)
      {
        LenSize = TempRdr.ReadInt32();
        // On a seekable stream, a length longer than what remains is refused before any
        // allocation; otherwise the length check below catches a short read.
        if (LenSize < 0 || (S.CanSeek && LenSize > S.Length - S.Position))
          throw new InvalidDataException("Invalid frame length");
        byte[] buf = TempRdr.ReadBytes(LenSize);
        if (buf.Length != LenSize)
          throw new EndOfStreamException();
        ImageData.Add(buf);
        ImageSize.Add(LenSize);
        ImageCompressed.Add(false);
      }
      bitmap.SetWidthHeight(Width, Height);
    }
  
    public void WriteToStream(System.IO.Stream S)
    {
      	BinaryWriter TempWriter = new BinaryWriter(S);
      	TempWriter.Write(Width);
      	TempWriter.Write(Height);
      	TempWriter.Write(FrameCount);
      	TempWriter.Write(FrameTime);
      	TempWriter.Write(Duration);
      	for (int I = 0; I < FrameCount; ++I)
      	{
        	// Writes ImageSize[I] bytes of each record, which for records built here is the whole
        	// buffer.
        	TempWriter.Write((int) ImageSize[I]);
        	TempWriter.Write((byte[]) ImageData[I], 0, (int) ImageSize[I]);
      	}
	}
  
  	/// <summary>
  	/// Makes a deep copy by round-tripping through a memory stream. FrameIndex is copied, but the
  	/// shared bitmap is not rebuilt until SetFrameIndex is called.
  	/// </summary>
  	public void Assign(MyBitmaps bm)
  	{
  		System.IO.MemoryStream memStream = new System.IO.MemoryStream();
  		bm.WriteToStream(memStream);
  		memStream.Seek(0, SeekOrigin.Begin);
  		LoadFromStream(memStream);
  		FrameIndex = bm.FrameIndex;
  		memStream.Close();
  	}

	public void SetFrameIndex(int index)
	{
		if (FrameCount == 0)
			return;

      	// Only the upper end is clamped: with 5 frames, index 9 becomes 4.
      	if (!(index < FrameCount))
        index = FrameCount - 1;
      	FrameIndex = index;
      	if ((bool) ImageCompressed[FrameIndex])
      		PrepareBitmapCompressed();
      	else
      		PrepareBitmap();
	}
  
  	public JBitmap GetBitmap()
  	{
	  return bitmap;
	}
  
  	private void Prepare8bitBitmap(byte[] buf)
  	{
  	}
  
  	private void Prepare16bitBitmap(byte[] buf)
  	{
  	}
  
  	private void Prepare24bitBitmap(byte[] buf)
  	{
  		JBitmap tempbmp = new JBitmap();
  		bitmap.CreateFromBuffer(buf, Width, Height, 24);
  	}
  
  	private void Prepare32bitBitmap(byte[] buf)
  	{	
  	}
  
  	private unsafe void PrepareBitmap()
  	{
  		byte[] buf = (byte[]) ImageData[FrameIndex];
  		System.IO.MemoryStream TempMemStream = new System.IO.MemoryStream(buf);
  		BinaryReader TempReader = new BinaryReader(TempMemStream);
  		PixelFormat pf = (PixelFormat)TempReader.ReadInt32();
  		int bufLen = TempReader.ReadInt32();
  		if (bufLen < 0 || bufLen > TempMemStream.Length - TempMemStream.Position)
  			throw new InvalidDataException("Invalid frame length");
  		byte[] tempbuf = TempReader.ReadBytes(bufLen);
  		// A new Bitmap in the stored pixel format replaces the shared one's image on each call.
  		bitmap.bitmap = new Bitmap(Width, Height, pf);
  		bitmap.Lock();
  		int bufI = 0, stride = Math.Abs(bitmap._bitmapData.Stride);
  		// Rows are filled from the last scan line upward, so the record's first stride bytes land
  		// in row Height-1. The stride used is the new bitmap's own.
  		for(int y = Height-1; y >= 0; y--){
  			byte* pLine = (byte*)(void*)bitmap._bitmapData.Scan0 + y*bitmap._bitmapData.Stride;
  			try{
  				for(int j = 0; j < stride; j++)
  					pLine[j] = tempbuf[j+bufI];
  			}
  			catch {}
  			bufI += stride;
  		}
  		bitmap.Unlock();
  		TempMemStream.Close();
  		tempbuf = null;
  	}
  
  	private unsafe void PrepareBitmapCompressed()
  	{
  		byte[] buf = (byte[]) ImageData[FrameIndex];
  		System.IO.MemoryStream TempMemStream = new System.IO.MemoryStream(buf);
  		BinaryReader TempReader = new BinaryReader(TempMemStream);
  		PixelFormat pf = (PixelFormat)TempReader.ReadInt32();
  		int bufLen = TempReader.ReadInt32();
  		if (bufLen < 0 || bufLen > TempMemStream.Length - TempMemStream.Position)
  			throw new InvalidDataException("Invalid frame length");
  		byte[] tempbuf = TempReader.ReadBytes(bufLen);
  		byte[] zlibbuf = ZLibCompressor.Decompress(tempbuf);
  		bitmap.bitmap = new Bitmap(Width, Height, pf);
  		bitmap.Lock();
  		// Uses the same bottom-up row order as PrepareBitmap, reading from the decompressed bytes.
  		int bufI = 0, stride = Math.Abs(bitmap._bitmapData.Stride);
  		for(int y = Height-1; y >= 0; y--){
  			byte* pLine = (byte*)(void*)bitmap._bitmapData.Scan0 + y*bitmap._bitmapData.Stride;
  			for(int j = 0; j < stride; j++)
  				pLine[j] = zlibbuf[j+bufI];
  			bufI += stride;
  		}
  		bitmap.Unlock();
  		TempMemStream.Close();
  		tempbuf = null;
  		zlibbuf = null;
  	}
  }
}
