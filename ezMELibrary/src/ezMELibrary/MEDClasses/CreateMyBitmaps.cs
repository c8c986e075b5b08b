/*
 * Writes a simple frame container to a stream the caller supplies. The constructor writes width,
 * height and a zero frame-count placeholder, and records where that placeholder sits. AddBitmap
 * dispatches on the bit depth; the 32-bit path appends a record compressed by
 * ZLibCompressor.Compress. Done seeks back, overwrites the placeholder with the real count, then
 * returns to the end, so it must run after the last AddBitmap.
 */
using System.IO;
using ezMELibrary;
using System.Windows.Forms;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// Summary description for CreateMyBitmaps.
	/// </summary>

	
	public class CreateMyBitmaps
	{
		private Stream m_Stream;
		private int m_Bpp;
		private int m_Width;
		private int m_Height;
		private int m_FrameCountPos;
		private int m_FrameCount;

        public CreateMyBitmaps()
		{
		}

		public CreateMyBitmaps(Stream S,int bpp, int Width, int Height)
		{            
			m_Stream = S;

			m_Width = Width;
			m_Height = Height;
			m_Bpp = bpp;
			BinaryWriter bw = new BinaryWriter(m_Stream);

			bw.Write(m_Width);
			bw.Write(m_Height);

			m_FrameCount = 0;
			m_FrameCountPos = (int)m_Stream.Position;
			bw.Write(m_FrameCount);

		}
		private void AddBitmap8(JBitmap bm)
		{
		}
		private void AddBitmap16(JBitmap bm)
		{
		}
		private void AddBitmap24(JBitmap bm)
		{
		}
		private void AddBitmap32(JBitmap bm)
		{
			BinaryWriter bw = new BinaryWriter(m_Stream);

            // Rows are copied one at a time because Stride can differ from Width*4; the buffer is
            // packed with no row padding, e.g. width 10 gives 40 bytes per row.
            byte[] bmBits = new byte[this.m_Width*m_Height*4];
			bm.Lock();
			for (int y=0;y<m_Height;y++)
				System.Runtime.InteropServices.Marshal.Copy(new System.IntPtr(bm._bitmapData.Scan0.ToInt64() + (long)y * bm._bitmapData.Stride), bmBits, y*m_Width*4, m_Width*4);
			bm.Unlock();
			byte[] zipBits = ZLibCompressor.Compress(bmBits);
			// The prefix covers the type byte (1), the Int32 size field (4) and the data, e.g.
			// 1000 compressed bytes give 1005.
			int bit1Length = zipBits.Length+5;
			byte type = 32;

			bw.Write(bit1Length);
			bw.Write(type);
			bw.Write(zipBits.Length);
			bw.Write(zipBits, 0, zipBits.Length);
		}

	
        public void AddBitmap(JBitmap bm)
		{
			if(bm == null) return;
			switch(m_Bpp)
			{
				case 8:
					AddBitmap8(bm);
					break;
				case 16:
					AddBitmap16(bm);
					break;
				case 24:
					AddBitmap24(bm);
					break;
				case 32:
					AddBitmap32(bm);
					break;
			}
			m_FrameCount++;

		}

		public void Done()
		{
			BinaryWriter bw = new BinaryWriter(m_Stream);

			// The current end is saved so later writes continue after the last frame rather than
			// after the count.
			int position  = (int)m_Stream.Position;
			//Write frame count;
			bw.Seek(m_FrameCountPos,SeekOrigin.Begin);
			bw.Write(m_FrameCount);					
			bw.Seek(position,SeekOrigin.Begin);

		}
	}

}
