/*
 * Wraps a System.Drawing Bitmap with helpers for drawing, text measuring, pixel editing, zooming
 * and stream serialization. Raw pixel access runs through Lock, which stores a BitmapData in
 * _bitmapData, and Unlock, which releases it. GetPixel and SetPixel read that stored data, so
 * callers must Lock before using them and Unlock afterwards; bulk operations such as Invert, Blur
 * and BumpMap wrap their loops this way. Drawing and measuring methods instead open a short-lived
 * Graphics on the bitmap field, and most of them return early when that field is null.
 * WriteToStream and LoadFromStream exchange a small header followed by compressed or raw pixel
 * bytes.
 */
using System; 
using System.Windows.Forms; 
using System.Drawing; 
using System.Drawing.Imaging; 
using System.IO; 
using System.Runtime.InteropServices; 

namespace ezMELibrary.MEDClasses {
	/// <summary>
	/// _bitmapData is marked NonSerialized because it only has meaning between a Lock call and its
	/// matching Unlock.
	/// </summary>
	[Serializable()] 
	public class JBitmap {
		/// <summary>
		/// The wrapped image. Null is a valid state: Width and Height report 0 for it, and most
		/// drawing methods do nothing. SetWidthHeight sets it to null when given a non-positive
		/// size.
		/// </summary>
		public Bitmap bitmap = null; 
		/// <summary>
		/// Holds the lock result while a Lock/Unlock pair is open. Unlock uses its non-null state
		/// to decide whether there is anything to release.
		/// </summary>
		[NonSerialized()] public BitmapData _bitmapData; 
		/// <summary>
		/// Smoothing mode applied to the Graphics objects this class creates. DrawTo overloads that
		/// target a JBitmap use the destination's value, while those that target a raw Bitmap use
		/// this instance's value.
		/// </summary>
		public 	System.Drawing.Drawing2D.SmoothingMode 	smooth = System.Drawing.Drawing2D.SmoothingMode.None; 
		/// <summary>
		/// Locks the full image read-write in its own pixel format, so GetPixel and SetPixel see
		/// the native byte layout. With a null bitmap it does nothing and leaves _bitmapData as it
		/// was.
		/// </summary>
		public void Lock () { 
			if(bitmap == null) return; 
			_bitmapData = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat); 
		} 
		/// <summary>
		/// Clearing _bitmapData after releasing makes a second Unlock call a no-op.
		/// </summary>
		public void Unlock() { 
			if (_bitmapData != null) { 
				bitmap.UnlockBits (_bitmapData); 
				_bitmapData = null; 
			} 
		} 
		/// <summary>
		/// Builds a new Bitmap from Original, so the caller keeps ownership of the one it passed. A
		/// null argument leaves bitmap null.
		/// </summary>
		public JBitmap (Bitmap Original) {
			if (Original != null) 
				bitmap = new Bitmap (Original); 
		} 
		/// <summary>
		/// Starts with an 8x8 32-bit ARGB canvas. Blur builds its scratch copy from this
		/// constructor followed by Assign.
		/// </summary>
		public JBitmap () { 
			bitmap = new Bitmap (8, 8, PixelFormat.Format32bppArgb); 
		} 

		/// <summary>
		/// Setting either dimension goes through SetWidthHeight, which draws the current content at
		/// the origin of a new canvas of the requested size.
		/// </summary>
		public int Width {
			get {
				if(bitmap == null) return 0; 
				return bitmap.Width; 
			} 
			// A null bitmap ignores the assignment, so a size cannot be given to an empty instance
			// this way.
			set {
				if(bitmap == null) return; 
				SetWidthHeight(value, Height); 
			} 
		} 
		public int Height {
			get {
				if(bitmap == null) return 0; 
				return bitmap.Height; 
			} 
			set {
				if(bitmap == null) return; 
				SetWidthHeight(Width, value); 
			} 
		} 
		/// <summary>
		/// Disposes the current image and replaces it with a 32-bit ARGB canvas of src's size, with
		/// src drawn at the origin. src and its bitmap are read directly, so both must be non-null.
		/// </summary>
		public void Assign(JBitmap src) {
			if (bitmap != null) 
				bitmap.Dispose(); 
			 
			// The fresh canvas converts any source pixel format to 32bppArgb, which the unsafe
			// 4-byte helpers below expect.
			bitmap = new Bitmap (src.GetBitmap().Width, src.GetBitmap().Height, PixelFormat.Format32bppArgb); 
			src.DrawTo (bitmap); 
		}	 

		/// <summary>
		/// Returns the live bitmap, not a copy, so disposing the result also invalidates this
		/// instance.
		/// </summary>
		public Bitmap GetBitmap () { 
			return bitmap; 
		} 

		/// <summary>
		/// Takes ownership of bmp and disposes the old image first, so the current bitmap must be
		/// non-null.
		/// </summary>
		public void SetBitmap (Bitmap bmp) {
			bitmap.Dispose(); 
			bitmap = bmp; 
		}
		 
		/// <summary>
		/// Reads directly from the locked buffer, so Lock must be active, and it does no bounds
		/// check. 32-bit pixels sit in memory as B,G,R,A, which is why the offsets run backwards;
		/// other formats yield Color.Empty. Example: the bytes 10,20,30,255 give A=255, R=30, G=20,
		/// B=10.
		/// </summary>
		public Color GetPixel (int x, int y) {
			unsafe {			
				byte*	curpos; 
				Color C; 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					// The address is the row start (y times Stride, which can include row padding)
					// plus 4 bytes per pixel.
					curpos = ((byte*)_bitmapData.Scan0 + y * _bitmapData.Stride + x * 4); 
					C = Color.FromArgb (*(curpos+3), *(curpos+2), *(curpos+1), *(curpos)); 
				} else if (_bitmapData.PixelFormat == PixelFormat.Format24bppRgb) {
					curpos = ((byte*)_bitmapData.Scan0 + y * _bitmapData.Stride + x * 3); 
					// A 24-bit pixel has no alpha byte, and FromArgb with three values yields an
					// opaque colour.
					C = Color.FromArgb (*(curpos+2), *(curpos+1), *(curpos)); 
				} else { 
					C = Color.Empty; 
				} 
				return C; 
			} 
		} 
		/// <summary>
		/// Writes into the locked buffer in the same B,G,R(,A) byte order that GetPixel reads.
		/// Formats other than 32- and 24-bit are left untouched, and 24-bit targets drop the alpha
		/// value.
		/// </summary>
		public void SetPixel (int x, int y, Color c) {
			unsafe {			
				byte*	curpos; 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					curpos = ((byte*)_bitmapData.Scan0 + y * _bitmapData.Stride + x * 4); 
					*(curpos) = c.B; 
					*(curpos+1) = c.G; 
					*(curpos+2) = c.R; 
					*(curpos+3) = c.A; 
				} 
				if (_bitmapData.PixelFormat == PixelFormat.Format24bppRgb) {
					curpos = ((byte*)_bitmapData.Scan0 + y * _bitmapData.Stride + x * 3); 
					*(curpos) = c.B; 
					*(curpos+1) = c.G; 
					*(curpos+2) = c.R; 
				}
			} 
		} 
		/// <summary>
		/// Within each row, moves the first w pixels left by numPix and zero-fills the vacated
		/// right end; pixels beyond w are untouched. Each pixel is handled as a 4-byte int, so the
		/// image is expected to be 32-bit. Example: with w=5 and numPix=2, the row a b c d e
		/// becomes c d e 0 0. The method takes and releases its own lock.
		/// </summary>
		public void ShiftLeft (int numPix, int w) {
			unsafe {			
				int i, j; 
				Lock (); 
				// The row pointer later advances by Stride rather than by width times 4, so any
				// per-row padding is skipped.
				byte* 	curposLine = ((byte *)_bitmapData.Scan0 + 0 * _bitmapData.Stride); 
				for (i=0;i<bitmap.Height;i++) {
					int* curpos = (int*)curposLine; 
					int* curposShft = (int*)curpos + (numPix); 	// shift by numPix pixels
					for (j=0;j<w-numPix; j++) { 
						*curpos++ = *curposShft++; 
					} 
					for (j=0;j<numPix;j++) {
						*curpos++ = 0; 
					} 
					curposLine += _bitmapData.Stride; 
				} 
				Unlock (); 
			} 
		} 
		
		/// <summary>
		/// Builds an image zoom times larger in which each source pixel becomes a zoom-by-zoom
		/// block. The block's last column and last row are painted with a fixed grid value. Source
		/// pixels are read as 4 bytes each. A zoom of 1 or less returns the live bitmap itself, not
		/// a new one.
		/// </summary>
		public Bitmap ZoomedPixelatedBitmap (int zoom) {
			int 	i, j, k; 
			Bitmap 	bmp; 
			BitmapData 	bData; 
			unsafe {			
				byte*	curposThis; 
				byte*	curposThat; 
			
				int l; 
			
				if (zoom < 1) {
					return bitmap; 
				} 
				if (zoom == 1) {
					return bitmap; 
				} 
				// A Bitmap built from width and height alone is Format32bppArgb, so the
				// destination is also written at 4 bytes per pixel.
				bmp = new Bitmap (zoom*bitmap.Width, zoom*bitmap.Height); 
				bData = bmp.LockBits (new Rectangle (0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat); 
				Lock (); 
				 
				curposThis = (byte *)((byte *)_bitmapData.Scan0); 
				curposThat = (byte *)((byte *)bData.Scan0); 
				// For each source row, only the first destination row of its block is filled pixel
				// by pixel: zoom-1 copies of the BGRA bytes, then one grid pixel. Example: with
				// zoom=3, each source pixel becomes two copies plus one grid pixel, 3 destination
				// pixels in all.
				for (i=0;i<bitmap.Height;i++) {	// rightways y
					curposThis = (byte *)((byte *)_bitmapData.Scan0 + i * _bitmapData.Stride); 
					curposThat = (byte *)((byte *)bData.Scan0 + (i*zoom) * bData.Stride); 
					
					// fill lines 
					for (j=0;j<bitmap.Width;j++) {	
						// prefill 
						for (k=0;k<zoom-1;k++) { 
							*curposThat++ = *curposThis; 		// b
							*curposThat++ = *(curposThis+1); 	// g
							*curposThat++ = *(curposThis+2); 	// r
							*curposThat++ = *(curposThis+3); 	// a
						} 
						*curposThat++ = 112; 		// b
						*curposThat++ = 112; 		// g
						*curposThat++ = 112; 		// r
						*curposThat++ = (byte)255; 	// a
						curposThis += 4; 
					} 
					
					// copy lines 
					for (l=1;l<zoom-1;l++) {
						// Rows 1 to zoom-2 of the block are copied whole, Stride bytes each, from
						// the block's first row. With zoom=3 only row 1 is copied; with zoom=2
						// this loop does not run.
						curposThis = (byte *)((byte *)bData.Scan0 + (i*zoom) * bData.Stride); 
						curposThat = (byte *)((byte *)bData.Scan0 + (i*zoom+l) * bData.Stride); 
						for (k=0;k<bData.Stride;k++) { 
							*curposThat++ = *curposThis++; 
						} 
					} 

					// make last line of this pixel darker 
					if (zoom > 1) {
						// After the copy loop l equals zoom-1, so this addresses the block's last
						// row and overwrites it entirely with the grid value. For zoom=2, l stays
						// at its starting value of 1, which is again zoom-1.
						curposThis = (byte *)((byte *)bData.Scan0 + (i*zoom) * bData.Stride); 
						curposThat = (byte *)((byte *)curposThis + l * bData.Stride); 
						for (k=0;k<bData.Stride;k+=4) { 
							*curposThat++ = 112; 		// b
							*curposThat++ = 112; 		// g
							*curposThat++ = 112; 		// r
							*curposThat++ = (byte)255; 	// a
						} 
					} 
				} 
				Unlock (); 
				bmp.UnlockBits(bData); 
			} 
			return bmp; 
		} 
		
		/// <summary>
		/// Scales the image through Graphics.DrawImage rather than by touching pixels. When
		/// pixelated and zoom is above 1, it then draws one-pixel black lines at x = i*zoom-1 for i
		/// from 1 to Width-1, and likewise for rows. Example: with zoom=4 and a width of 3,
		/// vertical lines fall at x=3 and x=7, and the right edge of the last cell gets none.
		/// Returns null when there is no bitmap.
		/// </summary>
		public Bitmap ZoomedBitmap2 (int zoom, bool pixelated) {
			Bitmap 	bmp; 
			Graphics xg; 
			if (bitmap == null) {
				return null; 
			} 
			bmp = new Bitmap (zoom*bitmap.Width, zoom*bitmap.Height); 
			xg = Graphics.FromImage(bmp); 
			xg.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low; 
			xg.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None; 
			xg.DrawImage (bitmap, 0, 0, zoom*bitmap.Width, zoom*bitmap.Height); 
			if (pixelated && zoom > 1) { 
				for (int i=1;i<bitmap.Width;i++) { 
					xg.DrawLine (new Pen(Brushes.Black), new Point(i * zoom - 1, 0), new Point(i * zoom - 1 , bmp.Height)); 
				} 
				for (int i=1;i<bitmap.Height;i++) { 
					xg.DrawLine (new Pen(Brushes.Black), new Point(0, i * zoom - 1), new Point(bmp.Width , i * zoom - 1)); 
				} 
			} 
			xg.Dispose(); 
			return bmp; 
		} 

		/// <summary>
		/// Expands each source pixel into a zoom-by-zoom block, optionally with a grid column and
		/// row, and can recolour the pixels on the way. pixc chooses between copying colours
		/// unchanged and replacing them by a luminance value C placed in selected channels. Source
		/// and destination are both read as 32-bit words. A zoom below 1 returns the live bitmap,
		/// while a zoom of 1 still produces a new copy.
		/// </summary>
		public Bitmap ZoomedBitmap (int zoom, bool pixelated, PixelConfig pixc) {
			int 	i, j, k, m; 
			Bitmap 	bmp; 
			BitmapData 	bData; 
			unsafe {			
				byte*	curposThis; 
				byte*	curposThat; 
				uint*	curposThis4; 
				uint*	curposThat4; 
				uint	pix; 
				byte	A, R, G, B, C; 
				int l; 
				
				if (bitmap == null) {
					return null; 
				} 
				
				// m is the number of copies of each source pixel written before the grid pixel:
				// zoom-1 when pixelated, zoom otherwise. Zooms of 1 or less never reserve a grid
				// pixel. Example: zoom=4 with pixelated gives m=3 copies plus one grid pixel per
				// block.
				if (pixelated) m = zoom - 1; 
				else m = zoom; 
				if (zoom <= 1) m = zoom; 

				if (zoom < 1) {
					return bitmap; 
				} 
				
				bmp = new Bitmap (zoom*bitmap.Width, zoom*bitmap.Height); 
				bData = bmp.LockBits (new Rectangle (0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat); 
				Lock (); 
				 
				curposThis = (byte *)((byte *)_bitmapData.Scan0); 
				curposThat = (byte *)((byte *)bData.Scan0); 
				for (i=0;i<bitmap.Height;i++) {	// rightways y
					curposThis4 = (uint *)((byte *)_bitmapData.Scan0 + i * _bitmapData.Stride); 
					// The destination pointer starts at the first row of the block that belongs to
					// source row i; the other rows are filled by copying further down.
					curposThat4 = (uint *)((byte *)bData.Scan0 + (i*zoom) * bData.Stride); 
					
					// fill lines 
					switch (pixc) {
						// RGB copies each 32-bit word unchanged.
						case PixelConfig.RGB:
							for (j=0;j<bitmap.Width;j++) {	
								// prefill 
								for (k=0;k<m;k++) { 
									*curposThat4++ = *curposThis4; 
								} 
								// The grid pixel is only written when m was reduced to zoom-1, so
								// every block stays exactly zoom pixels wide.
								if (pixelated && zoom > 1) {
									*curposThat4++ = 0xff505050; 		// grid
								} 
								curposThis4 += 1; 
							} 
							break; 
						// R256 keeps alpha and puts the luminance C into the red channel's bits,
						// leaving green and blue zero.
						case PixelConfig.R256:
							for (j=0;j<bitmap.Width;j++) {	
								pix = *curposThis4;
								A = (byte)(pix >> 24); 
								R = (byte)((pix & 0x00ff0000) >> 16); 
								G = (byte)((pix & 0x0000ff00) >> 8); 
								B = (byte)((pix & 0x000000ff)); 
								// C uses the weights 0.299, 0.587 and 0.114, and the byte cast
								// truncates. Example: R=200, G=100, B=0 gives 59.8+58.7=118.5,
								// which becomes 118.
								C = (byte)(0.299*R + 0.587*G + 0.114*B); 
								// prefill 
								for (k=0;k<m;k++) { 
									*curposThat4++ = (uint)((A<<24)|(C<<16)); 
								} 
								if (pixelated && zoom > 1) {
									*curposThat4++ = 0xff505050; 		// grid
								} 
								curposThis4 += 1; 
							} 
							break; 
						// Y256 writes C into both the red and green channels, leaving blue zero.
						case PixelConfig.Y256:
							for (j=0;j<bitmap.Width;j++) {	
								pix = *curposThis4;
								A = (byte)(pix >> 24); 
								R = (byte)((pix & 0x00ff0000) >> 16); 
								G = (byte)((pix & 0x0000ff00) >> 8); 
								B = (byte)((pix & 0x000000ff)); 
								C = (byte)(0.299*R + 0.587*G + 0.114*B); 
								// prefill 
								for (k=0;k<m;k++) { 
									*curposThat4++ = (uint)((A<<24)|(C<<16)|(C<<8)); 
								} 
								if (pixelated && zoom > 1) {
									*curposThat4++ = 0xff505050; 		// grid
								} 
								curposThis4 += 1; 
							} 
							break;
						// G256 writes C into the green channel only.
						case PixelConfig.G256:
							for (j=0;j<bitmap.Width;j++) {	
								pix = *curposThis4;
								A = (byte)(pix >> 24); 
								R = (byte)((pix & 0x00ff0000) >> 16); 
								G = (byte)((pix & 0x0000ff00) >> 8); 
								B = (byte)((pix & 0x000000ff)); 
								C = (byte)(0.299*R + 0.587*G + 0.114*B); 
								// prefill 
								for (k=0;k<m;k++) { 
									*curposThat4++ = (uint)((A<<24)|(C<<8)); 
								} 
								if (pixelated && zoom > 1) {
									*curposThat4++ = 0xff505050; 		// grid
								} 
								curposThis4 += 1; 
							} 
							break;
						// W256 writes C into all three colour channels, producing a grey image
						// that keeps the source alpha.
						case PixelConfig.W256:
							for (j=0;j<bitmap.Width;j++) {	
								pix = *curposThis4;
								A = (byte)(pix >> 24); 
								R = (byte)((pix & 0x00ff0000) >> 16); 
								G = (byte)((pix & 0x0000ff00) >> 8); 
								B = (byte)((pix & 0x000000ff)); 
								C = (byte)(0.299*R + 0.587*G + 0.114*B); 
								// prefill 
								for (k=0;k<m;k++) { 
									*curposThat4++ = (uint)((A<<24)|(C<<16)|(C<<8)|(C)); 
								} 
								if (pixelated && zoom > 1) {
									*curposThat4++ = 0xff505050; 		// grid
								} 
								curposThis4 += 1; 
							} 
							break;
					} 
					
					// copy lines  
					for (l=1;l<m;l++) {
						// Rows 1 to m-1 of the block are copied across the full stride from the
						// block's first row. Without pixelation m equals zoom, so every remaining
						// row is copied; with pixelation the last row is left for the grid.
						curposThis4 = (uint *)((byte *)bData.Scan0 + (i*zoom) * bData.Stride); 
						curposThat4 = (uint *)((byte *)bData.Scan0 + ((i*zoom)+l) * bData.Stride); 
						for (k=0;k<(bData.Stride)/4;k++) { 
							*curposThat4++ = *curposThis4++; 
						} 
					} 

					// make last line of this pixel darker 
					if (zoom > 1 && pixelated) {
						// After the copy loop l equals m, which is zoom-1 in the pixelated case,
						// so this addresses the block's last row.
						curposThis4 = (uint *)((byte *)bData.Scan0 + ((i*zoom)) * bData.Stride); 
						curposThat4 = (uint *)((byte *)curposThis4 + l * bData.Stride); 
						for (k=0;k<(bData.Stride)/4;k++) { 
							*curposThat4++ = 0xff505050; 		// grid
						} 
					} 
				} 
				Unlock (); 
				bmp.UnlockBits(bData); 
			} 
			return bmp; 
		} 

		/// <summary>
		/// Inverts the RGB channels of every pixel and keeps alpha, working through the locked
		/// GetPixel and SetPixel. Only 32- and 24-bit images change. Example: (A=128, R=10, G=200,
		/// B=255) becomes (128, 245, 55, 0).
		/// </summary>
		public void Invert () {
			int 	i, j; 
			Color C; 
			Lock (); 
			for (i=0;i<bitmap.Height;i++) {
				for (j=0;j<bitmap.Width;j++) {
					C = GetPixel (j, i); 
					SetPixel (j, i, Color.FromArgb(C.A, 255-C.R, 255-C.G, 255-C.B)); 
				} 
			} 
			Unlock (); 
		} 
		 
		/// <summary>
		/// Draws the current content at the origin of a new 32bppArgb canvas of size W x H and
		/// installs a copy of it with its resolution set to 96 DPI. If either side is zero or
		/// negative, bitmap becomes null.
		/// </summary>
		public void SetWidthHeight (int W, int H) {
			Bitmap bmp; 
			if (W > 0 && H > 0) {
				bmp = new Bitmap(W, H, PixelFormat.Format32bppArgb); 
				DrawTo (bmp); 
				if (bitmap != null) 
					bitmap.Dispose(); 
				// Installing a copy made with new Bitmap(bmp) lets the temporary canvas be
				// disposed right after.
				bitmap = new Bitmap(bmp); 
				bitmap.SetResolution(96,96); 
				bmp.Dispose(); 
			} else bitmap = null; 
		} 
		
		// Stelle sicher, dass es nicht 0,x wird 
		public void SetWidthHeight (float fW, float fH) {
			Bitmap bmp; 
			// Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. Any size below
			// 0.5 rounds to 0, which sends the method to the null branch.
			int W = (int) Math.Round (fW); 
			int H = (int) Math.Round (fH); 
			
			if (W > 0 && H > 0) {
				bmp = new Bitmap(W, H, PixelFormat.Format32bppArgb); 
				DrawTo (bmp); 
				if (bitmap != null) 
					bitmap.Dispose(); 
				bitmap = new Bitmap(bmp); 
				bitmap.SetResolution(96,96); 
				bmp.Dispose(); 
			} else bitmap = null; 
		} 
		
		/// <summary>
		/// Files with an .emf extension, in any letter case, are loaded as metafiles and rasterised
		/// at their own size through GetThumbnailImage. Other files load through Image.FromFile,
		/// which keeps the file open for the life of the image, and get a 96 DPI resolution. If
		/// Image.FromFile throws on that path, the exception is swallowed and bitmap keeps its
		/// previous value.
		/// </summary>
		public void LoadFromFile (string FileName) {
			if (Path.GetExtension(FileName).ToLower() == ".emf") {
				System.Drawing.Imaging.Metafile emf = (System.Drawing.Imaging.Metafile)Image.FromFile(FileName); 
				bitmap = (Bitmap)emf.GetThumbnailImage(emf.Width, emf.Height, null, IntPtr.Zero);
			} else { 
				try {
					bitmap = (Bitmap)Image.FromFile(FileName); 
					bitmap.SetResolution(96,96); 
				} catch {} 
			} 
		} 

		/// <summary>
		/// Fills a new W x H 32-bit canvas from packed rows with no padding. For 24 bits, each
		/// group of three bytes is passed to FromArgb as red, green and blue, giving opaque pixels.
		/// For 32 bits, the bytes are B,G,R,A, matching the memory layout. Any other bits value
		/// leaves the new canvas blank. Example: W=2, H=1 at 32 bits needs 8 bytes, and pixel (1,0)
		/// comes from buf[4..7]. The previous bitmap is disposed and replaced.
		/// </summary>
		public void CreateFromBuffer (byte[] buf, int W, int H, byte bits) {
			Bitmap bmp; 
			int i, j; 
			Color C = new Color(); 
			int pos = 0; 
			bmp = new Bitmap (W, H, PixelFormat.Format32bppArgb); 
			switch (bits) {
				case 24: 
					for (i=0;i<H;i++) {
						for (j=0;j<W;j++) {
							C = Color.FromArgb(buf[pos], buf[pos+1], buf[pos+2]); 
							pos += 3; 
							bmp.SetPixel (j, i, C); 
						} 
					} 
					break; 
				case 32:
					for (i=0;i<H;i++) {
						for (j=0;j<W;j++) {
							C = Color.FromArgb(buf[pos+3], buf[pos+2], buf[pos+1], buf[pos+0]); 
							pos += 4; 
							bmp.SetPixel (j, i, C); 
						} 
					} 
					break; 
			} 
			if (bitmap != null) 
				bitmap.Dispose(); 
			bitmap = bmp; 
		} 
		
		/// <summary>
		/// Reads a little-endian header of int32 magic, int32 width, int32 height, one bits byte
		/// and an int32 data length, then the data itself. The magic value that WriteToStream
		/// writes marks zlib-compressed data, and the other accepted value marks raw data. On any
		/// rejected header or short read, the method returns without changing the image.
		/// </summary>
		public void LoadFromStream (Stream S) {
			int magic, W, H, datalen; 
			byte bits; 
			byte[] buf; 
			BinaryReader br = new BinaryReader (S);  
			magic = br.ReadInt32(); 
			if (magic != 0x4d42594d && magic != 0x594d3032) {
				return; 
			} 
			W = br.ReadInt32(); 
			H = br.ReadInt32(); 
			bits = br.ReadByte(); 
			datalen = br.ReadInt32(); 
			if (W <= 0 || H <= 0 || datalen < 0) {
				return; 
			} 
			// On a seekable stream, the declared length is checked against the remaining bytes
			// before any buffer is allocated.
			if (S.CanSeek && datalen > S.Length - S.Position) {
				return; 
			} 
			byte[] data = br.ReadBytes (datalen); 
			if (data.Length < datalen) {
				return; 
			} 
			if (magic == 0x4d42594d) {
				buf = ZLibCompressor.Decompress(data); 
			} else {
				buf = data; 
			} 
			// The needed size is W*H*3 bytes for 24 bits and 4 bytes per pixel otherwise, computed
			// as a long so large sizes cannot overflow int. Example: 100x50 at 32 bits needs 20000
			// bytes. Bits values other than 24 or 32 skip this check and produce a blank canvas.
			long needed = (long)W * H * (bits == 24 ? 3 : 4); 
			if ((bits == 24 || bits == 32) && (buf == null || buf.LongLength < needed)) {
				return; 
			} 
			// The bitmap sized here is disposed at once; CreateFromBuffer then installs its own
			// bitmap built from buf.
			SetWidthHeight (W, H); 
			bitmap.Dispose(); 
			CreateFromBuffer (buf, W, H, bits); 
		} 

		/// <summary>
		/// Writes the header that LoadFromStream reads, always with the compressed magic value.
		/// Pixel rows are copied from the locked buffer without stride padding, in memory byte
		/// order: 3 bytes per pixel for 24-bit images and 4 otherwise. Example: a 10x2 32-bit image
		/// yields 80 bytes before compression. The bits field, 24 or 32, always agrees with the
		/// bytes per pixel used.
		/// </summary>
		public void WriteToStream (Stream S) {
			BinaryWriter bw = new BinaryWriter (S); 
			int magic = 0x4d42594d;	// MYBM 
			int bpp = (bitmap.PixelFormat == PixelFormat.Format24bppRgb) ? 3 : 4; 
			byte[] buf = new byte[Width*Height*bpp]; 
			Lock (); 
			for (int y=0;y<Height;y++) 
				System.Runtime.InteropServices.Marshal.Copy(new IntPtr(_bitmapData.Scan0.ToInt64() + (long)y * _bitmapData.Stride), buf, y*Width*bpp, Width*bpp); 
			Unlock (); 
			byte[] data = ZLibCompressor.Compress(buf); 
			bw.Write(magic); 
			bw.Write(Width); 
			bw.Write(Height); 
			byte bits = 32;							// default to 32Bit 
			if (bitmap.PixelFormat == PixelFormat.Format24bppRgb) bits = 24;	// but take 24 if possible 
			bw.Write(bits); 
			bw.Write(data.Length); 
			bw.Write(data, 0, data.Length); 
		} 	
		
		/// <summary>
		/// Overwrites every pixel with the colour through a Graphics object, and does nothing on a
		/// null bitmap.
		/// </summary>
		public void Clear (System.Drawing.Color color) {
			if (bitmap == null) return; 
			Graphics gx = Graphics.FromImage(bitmap); 
			gx.Clear (color); 
			gx.Dispose(); 
		} 
		
		/// <summary>
		/// Draws the source rectangle sr, given in pixels, into the destination rectangle dr on
		/// dst, scaling to fit and using dst's smoothing mode.
		/// </summary>
		public void DrawTo (JBitmap dst, RectangleF dr, RectangleF sr) {
			if (dst == null) return; 
			if (bitmap == null) return; 
			if (dst.GetBitmap() == null) return; 
			Graphics gx = Graphics.FromImage(dst.GetBitmap()); 
			gx.SmoothingMode = dst.smooth; 
			gx.DrawImage (bitmap, dr, sr, System.Drawing.GraphicsUnit.Pixel); 
			gx.Dispose(); 
		} 
		/// <summary>
		/// Same as the JBitmap overload but for a raw Bitmap target; its Graphics keeps the default
		/// smoothing mode.
		/// </summary>
		public void DrawTo (Bitmap dst, RectangleF dr, RectangleF sr) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst); 
			gx.DrawImage (bitmap, dr, sr, System.Drawing.GraphicsUnit.Pixel); 
			gx.Dispose(); 
		} 

		/// <summary>
		/// Draws the whole image with its top-left corner at (x,y) at the image's physical size,
		/// using dst's smoothing mode.
		/// </summary>
		public void DrawTo (JBitmap dst, int x, int y) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst.GetBitmap()); 
			gx.SmoothingMode = dst.smooth;
			gx.DrawImage (bitmap, x, y); 
			gx.Dispose(); 
		} 
		
		public void DrawTo (JBitmap dst, float x, float y) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst.GetBitmap()); 
			gx.SmoothingMode = dst.smooth;
			gx.DrawImage (bitmap, x, y); 
			gx.Dispose(); 
		} 

		/// <summary>
		/// Raw Bitmap targets carry no smooth field, so this instance's mode is used.
		/// </summary>
		public void DrawTo (Bitmap dst, int x, int y) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst); 
			gx.SmoothingMode = smooth;
			gx.DrawImage (bitmap, x, y); 
			gx.Dispose(); 
		} 
		
		public void DrawTo (Bitmap dst, float x, float y) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst); 
			gx.SmoothingMode = smooth;
			gx.DrawImage (bitmap, x, y); 
			gx.Dispose(); 
		} 

		/// <summary>
		/// Both whole-image overloads delegate to the integer-position overloads with the origin.
		/// </summary>
		public void DrawTo (JBitmap dst) {
			if (dst == null || bitmap == null) return; 
			DrawTo (dst, 0, 0); 
		} 
		public void DrawTo (Bitmap dst) {
			if (dst == null || bitmap == null) return; 
			DrawTo (dst, 0, 0); 
		} 

		/// <summary>
		/// Rotates by Angle degrees, clockwise on screen because the y axis points down, around the
		/// pivot (cx,cy) taken relative to the drawing position. Example: x=10, y=20, cx=5, cy=5
		/// rotates around (15,25). Uses this instance's smoothing mode, unlike the rectangle
		/// overload.
		/// </summary>
		public void DrawRotateTo (JBitmap dst, float x, float y, float cx, float cy, float Angle) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst.GetBitmap());
			gx.SmoothingMode = smooth;
			System.Drawing.Drawing2D.Matrix M = new System.Drawing.Drawing2D.Matrix(); 
			gx.ResetTransform(); 
			M.RotateAt (Angle, new PointF(cx+x, cy+y)); 
			gx.Transform = M; 
			gx.DrawImage (bitmap, x, y); 
			gx.Dispose(); 
		} 

		/// <summary>
		/// The pivot is taken relative to dr's top-left corner, and dst's smoothing mode applies.
		/// </summary>
		public void DrawRotateTo (JBitmap dst, System.Drawing.RectangleF dr, RectangleF sr, float cx, float cy, float Angle) {
			if (dst == null || bitmap == null) return; 
			Graphics gx = Graphics.FromImage(dst.GetBitmap()); 
			System.Drawing.Drawing2D.Matrix M = new System.Drawing.Drawing2D.Matrix(); 
			gx.ResetTransform(); 
			gx.SmoothingMode = dst.smooth;
			M.RotateAt (Angle, new PointF(cx+dr.X, cy+dr.Y)); 
			gx.Transform = M; 
			gx.DrawImage (bitmap, dr, sr, System.Drawing.GraphicsUnit.Pixel); 
			gx.Dispose(); 
		} 

		public void SetTransparentColor (System.Drawing.Color C) {
		} 
		/// <summary>
		/// Fills with a solid brush; the Graphics default composites C's alpha over the existing
		/// pixels. The Rectangle overload below behaves the same way.
		/// </summary>
		public void FillRect (System.Drawing.RectangleF dr, System.Drawing.Color C) {
			if (bitmap == null) return; 
			Graphics gx = Graphics.FromImage(bitmap); 
			System.Drawing.SolidBrush sb = new SolidBrush (C); 
			gx.FillRectangle(sb, dr); 
			sb.Dispose(); 
			gx.Dispose(); 
		} 
		
		public void FillRect (System.Drawing.Rectangle dr, Color C) {
			if (bitmap == null) return; 
			Graphics gx = Graphics.FromImage(bitmap); 
			System.Drawing.SolidBrush sb = new SolidBrush (C); 
			gx.FillRectangle(sb, dr); 
			sb.Dispose(); 
			gx.Dispose(); 
		} 

		/// <summary>
		/// Uses Bitmap.GetPixel, so no Lock is needed. Coordinates at or past Width or Height
		/// return Black; with a null bitmap Width is 0, so any non-negative x returns Black.
		/// </summary>
		public System.Drawing.Color GetPixelColor (int x, int y) {
			if (x >= Width || y >= Height) return Color.Black; 
			return (System.Drawing.Color)bitmap.GetPixel(x, y); 
		} 

		/// <summary>
		/// Measures the whole text as one character range inside a 1000x1000 layout box with a
		/// default StringFormat. The result is the size of the bounds of that range, and a null
		/// bitmap gives 0x0.
		/// </summary>
		public SizeF MeasureDisplayStringSize (string text, System.Drawing.Font font) {
			if (bitmap == null) return new SizeF(0f, 0f); 
			Graphics gx = Graphics.FromImage(bitmap); 
			System.Drawing.SizeF PathSize = new SizeF(0f, 0f); 
			StringFormat format = new StringFormat(); 
			RectangleF rect = new RectangleF(0f, 0f, 1000f, 1000f); 
			CharacterRange[] ranges = { new System.Drawing.CharacterRange(0, text.Length) };    
			Region[] regions = new Region[1]; 
			format.SetMeasurableCharacterRanges(ranges);
    		regions = gx.MeasureCharacterRanges(text, font, rect, format);
			rect = regions[0].GetBounds(gx); 
			PathSize = new SizeF (rect.Width, rect.Height);  
			ranges=null;
			regions=null;
    		gx.Dispose();
			return PathSize; 
		} 

		/// <summary>
		/// Starts from the truncated MeasureString width and subtracts one for each column of row 0
		/// of bitmap scanned leftward from x=31, up to and including the first column whose red is
		/// not 255. Example: if columns 31 and 30 have red 255 and column 29 does not, 3 is
		/// subtracted.
		/// </summary>
		public int MeasureDisplayStringSize2 (string text, System.Drawing.Font font) {
			Graphics g; 
			Bitmap bmp; 
			SizeF size = new SizeF(32, 32); 
			bmp = new Bitmap ((int)size.Width, (int)size.Height); 
			g = Graphics.FromImage(bitmap); 
			SizeF dummy = g.MeasureString (text, font); 
			g = Graphics.FromImage(bmp); 
			int h = (int)dummy.Height;
			int w = (int)dummy.Width;
			if (g != null) {
				for (int i=(int)size.Width-1;i >= 0; i--) {
					w--; 
					if (bitmap.GetPixel(i,0).R != 255) {break;} 
				} 
			} 
			size.Width = w; 
			size.Height = h; 
			return w; 
		} 
				
		/// <summary>
		/// Returns the index just past the next '\n' at or after pos, or the string length if there
		/// is none, so each newline stays with the line it ends. Example: for "ab\ncd", pos 0 gives
		/// 3 and pos 3 gives 5.
		/// </summary>
		private int GetNextLineEnd (string src, int pos) {
			int SrcLen = src.Length; 
			while (pos < SrcLen){
				if (src[pos++] == '\n') {
					//because we hit a '\n' character, we have a complete substring
					break;
				}
			}
			return pos;
		} 
		
		/// <summary>
		/// Measures the text inside a layout box sized by MeasureString, with MeasureTrailingSpaces
		/// so that spaces get a width. It sums the widths of the first text.Length ranges and keeps
		/// the tallest height, so chRanges must hold at least text.Length ranges; callers pass one
		/// range for one character.
		/// </summary>
		private SizeF GetSizeFromRanges (CharacterRange[] chRanges, string text, Font font) {
			SizeF size = new SizeF(0f, 0f); 
			if (bitmap == null) return size; 
			StringFormat strFormat = StringFormat.GenericDefault;
            strFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            strFormat.Trimming = StringTrimming.None;
            strFormat.SetMeasurableCharacterRanges(chRanges);
    
			Region[] regions = new Region[text.Length + 1];
    
			Graphics g;
			g = Graphics.FromImage(bitmap); 
			size = g.MeasureString(text, font);
    
			RectangleF layoutRect = new RectangleF(0.0f,0.0f, size.Width, size.Height);  
    
			regions = g.MeasureCharacterRanges(text, font, layoutRect, strFormat);
			
			size.Width = 0; 
			size.Height = 0; 
			for (int i=0;i<text.Length;i++) { 
				Region region = regions[i];
				RectangleF bounds = region.GetBounds(g);
				size.Width += bounds.Width; 
				if (size.Height < bounds.Height) 
					size.Height = bounds.Height; 
			} 
			
			regions=null;
    		g.Dispose();
			return size; 
		} 
		
		/// <summary>
		/// Splits the text after each '\n' and measures every character on its own through
		/// GetSizeFromRanges. The width is that of the widest line, and the height is the sum of
		/// each line's tallest character. Characters below code 32, such as '\r' and '\n', add no
		/// width but still count toward height. Empty text gives 0x0.
		/// </summary>
		public SizeF MeasureDisplayStringSize3 (string text, System.Drawing.Font font) {
			 SizeF size = new SizeF(0f, 0f); 
			 SizeF chSize = new SizeF(0f, 0f); 
			 SizeF lineSize = new SizeF(0f, 0f); 
             if (text.Length == 0) return new SizeF(0f, 0f); 
             int start = 0; 
			 char[] separ = {'\r', '\n'}; 
			 SizeF extralineSize = new SizeF(0f, 0f); 
			 
             while (start < text.Length){
                 int end = GetNextLineEnd(text, start); 
                 if (end > start) {
                    string linetext = text.Substring(start, end - start);
					CharacterRange[] chRanges = {new CharacterRange(0, 1)};     
					lineSize.Width = 0f; 
					lineSize.Height = 0f; 
					for (int i=0;i<linetext.Length;i++) { 
						chRanges[0] = new CharacterRange(0, 1); 
						string one = linetext.Substring(i, 1);
						chSize = GetSizeFromRanges(chRanges, one, font); 
						// Control characters keep their measured height but lose their width.
						if (one[0] < 32) 
							chSize.Width=0; 
						lineSize.Width += chSize.Width; 
						if (lineSize.Height < chSize.Height)
							lineSize.Height = chSize.Height; 
						if (one[0] == 10)
							extralineSize.Height = chSize.Height; 
						else 
							extralineSize.Height = 0f; 
					} 
                    start = end;
                    if (size.Width < lineSize.Width)
                    	size.Width = lineSize.Width;
                    size.Height += lineSize.Height; 
                    	
                 }
             } 
             // extralineSize is non-zero only when the last character of the final line is '\n',
             // which means the text ends with a newline; the empty line after it then adds that
             // newline's height once more.
             size.Height += extralineSize.Height; 
             return size; 
		}		
		
		/// <summary>
		/// Passes straight through to MeasureDisplayStringSize3, and TextSize routes here as well.
		/// </summary>
		public SizeF MeasureDisplayStringSize4 (string text, System.Drawing.Font font) {
			return MeasureDisplayStringSize3(text, font); 
			
		} 
		
		// Misst die Dimension eines Textes in einem Path im Bitmap 
		// Gibt Dimension der Font inkl ALLER Leerzeichen + die des Textes im Pfad 
		
		public RectangleF MeasurePathRectangle(string text, System.Drawing.Font font, TextAlignment align, out RectangleF layoutRect)  
		{ 
			// Returns a rectangle at the origin whose width is the typographic MeasureString
			// width, including trailing spaces, and whose height is that of the text's outline
			// path. layoutRect receives the path bounds themselves. Alignment sets horizontal and
			// vertical alignment to the same near, center or far value relative to the point
			// (0,0). A path with no points, for example from blank text, yields zero rectangles.
			if (bitmap == null) {
				layoutRect = new RectangleF(0f, 0f, 0f, 0f); 
				return new RectangleF(0f, 0f, 0f, 0f); 
			} 
			StringFormat strfmt=(StringFormat)StringFormat.GenericTypographic.Clone();
			System.Drawing.Drawing2D.GraphicsPath pth = new System.Drawing.Drawing2D.GraphicsPath();
			switch (align) {
				case TextAlignment.taLeft: 
					strfmt.LineAlignment = StringAlignment.Near; 
					strfmt.Alignment = StringAlignment.Near; 
					break; 
				case TextAlignment.taMiddle: 
					strfmt.LineAlignment = StringAlignment.Center; 
					strfmt.Alignment = StringAlignment.Center; 
					break; 
				case TextAlignment.taRight: 
					strfmt.LineAlignment = StringAlignment.Far; 
					strfmt.Alignment = StringAlignment.Far; 
					break; 
			} 
			strfmt.FormatFlags |= 
				StringFormatFlags.NoFontFallback | 
				StringFormatFlags.MeasureTrailingSpaces | 
				StringFormatFlags.NoWrap | 
				StringFormatFlags.NoClip;   
			strfmt.Trimming = StringTrimming.None; 
			SizeF size; 
			Graphics g; 
			g = Graphics.FromImage(bitmap); 
			// AddString takes the em size in world units, so the point size is converted to pixels
			// as DpiY times points over 72. Example: 12 pt at 96 DPI gives 16.
			float fx = g.DpiY *  font.SizeInPoints / 72; 
			size = g.MeasureString (text, font, 65535, strfmt); 
			g.Dispose(); 
			for (int i=0;i<1;i++) {
				pth.Reset(); 
				pth.AddString(text, font.FontFamily, (int)font.Style, fx, new PointF(0, 0), strfmt); 
			} 
			if (pth.PointCount == 0)
			{ 
				layoutRect = new RectangleF(0f, 0f, 0f ,0f); 
				return new RectangleF(0f, 0f, 0f, 0f); 
			} 
			layoutRect = pth.GetBounds ();
			
			return new RectangleF(0f, 0f, size.Width, 
							layoutRect.Height); 
		} 

		public RectangleF MeasureCharacterRectangle(string text, System.Drawing.Font font, out RectangleF layoutRect)  
		{ 
			if (bitmap == null) {
				layoutRect = new RectangleF(0f, 0f, 0f, 0f); 
				return new RectangleF(0f, 0f, 0f, 0f); 
			} 
			// GDI+ accepts at most 32 measurable ranges, so only the first 32 characters get a
			// range. Only the bounds of the first character are returned, while layoutRect
			// receives the MeasureString box. When no region comes back, a 1x1 rectangle is
			// returned.
			CharacterRange[] ranges=new CharacterRange[Math.Min(text.Length, 32)];
			int i = 0; 
			for (; i < ranges.Length; i++) 
				ranges[i] = new CharacterRange(i,1); 
  			StringFormat format=new StringFormat();
			format.FormatFlags = StringFormatFlags.NoClip;  
			format.SetMeasurableCharacterRanges(ranges); 
			Region[] regions=new Region[text.Length + 1]; 
 			Graphics g; 
			g = Graphics.FromImage(bitmap); 
			g.SmoothingMode = smooth; 
 			SizeF size = g.MeasureString (text, font); 
 			layoutRect = new RectangleF(0f,0f, size.Width, size.Height);  
 			regions = g.MeasureCharacterRanges(text, font, layoutRect, format); 
 			RectangleF rect; 
 			if ((regions != null) && (regions.Length > 0))
 			{ 
				Region region=regions[0];
				rect = region.GetBounds(g);
 			} else 
 				rect = new RectangleF (0f, 0f, 1f, 1f); 
 			g.Dispose();
			return rect;
		}  

		public SizeF TextSize (string text, System.Drawing.Font fnt) {
			return MeasureDisplayStringSize4 (text, fnt); 
		} 

		/// <summary>
		/// Draws the text with its alpha forced to 255, one bit per pixel and grid fitting, so
		/// glyph edges are not antialiased. Trailing spaces are measured.
		/// </summary>
		public void TextOut (float x, float y, string text, System.Drawing.Font font, System.Drawing.Color color) {
			if (bitmap == null) return; 
			Graphics g; 
			g = Graphics.FromImage(bitmap); 
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit; 
			float fx = g.DpiY *  font.SizeInPoints / 72; 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb(255, color.R, color.G, color.B)); 
			g.PageUnit = GraphicsUnit.Pixel; 
			g.SmoothingMode = smooth; 
			StringFormat sf = new StringFormat (StringFormat.GenericDefault); 
			sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces; 
			g.DrawString (text, font, br, 
							new PointF(x, y), sf); 
			br.Dispose(); 
			g.Dispose(); 
		} 
		
		/// <summary>
		/// Does nothing for a null bitmap or a non-positive width or height. The brush colour is
		/// rebuilt from the four channels, so the alpha is kept.
		/// </summary>
		public void FillRectangle (int x, int y, int width, int height, Color color) {
			if (bitmap == null) return; 
			if (width <= 0 || height <= 0) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			Rectangle rect = new Rectangle(x, y, width, height); 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			g.FillRectangle(br, rect); 
			br.Dispose();
    		g.Dispose();
		} 
		
		public void FillRectangle (float x, float y, float width, float height, Color color) {
			if (bitmap == null) return; 
			if (width <= 0 || height <= 0) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			RectangleF rect = new RectangleF(x, y, width, height); 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			g.FillRectangle(br, rect); 
			br.Dispose();
    		g.Dispose();
		} 

		/// <summary>
		/// The pen width is taken as an integer, and the outline is drawn centred on the
		/// rectangle's edges.
		/// </summary>
		public void DrawRectangle (float x, float y, float width, float height, Color color, int linewidth) {
			if (bitmap == null) return; 
			if (width <= 0 || height <= 0) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			RectangleF rect = new RectangleF(x, y, width, height); 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			Pen pen = new Pen(br, (int)linewidth); 
			g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height); 
			br.Dispose();
    		g.Dispose();
		} 

		/// <summary>
		/// The offset is applied through a translation matrix on the Graphics, so the caller's path
		/// object is not modified.
		/// </summary>
		public void DrawPath (float x, float y, System.Drawing.Drawing2D.GraphicsPath path, Color color, int linewidth) {
			if (bitmap == null) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			Pen pen = new Pen(br, (int)linewidth); 
			System.Drawing.Drawing2D.Matrix M = new System.Drawing.Drawing2D.Matrix(); 
			M.Translate(x, y);
			g.Transform = M;
			g.DrawPath(pen, path); 
			pen.Dispose(); 
			br.Dispose();
    		g.Dispose();
		} 
		
		public void FillEllipse (int x, int y, int width, int height, Color color) {
			if (bitmap == null) return; 
			if (width <= 0 || height <= 0) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			Rectangle rect = new Rectangle(x, y, width, height); 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			g.FillEllipse(br, rect); 
			br.Dispose();
    		g.Dispose();
		} 
		
		/// <summary>
		/// Shrinking the box by one keeps the outline inside width by height pixels. Example: x=0
		/// and width=10 places the outline between x=0 and x=9.
		/// </summary>
		public void DrawEllipse (int x, int y, int width, int height, Color color, int linewidth) {
			if (bitmap == null) return; 
			if (width <= 0 || height <= 0) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			Rectangle rect = new Rectangle(x, y, width-1, height-1); 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			System.Drawing.Pen pen = new Pen(br, linewidth); 
			g.DrawEllipse(pen, rect); 
			pen.Dispose(); 
			br.Dispose();
    		g.Dispose();
		} 

		public void DrawEllipse (float x, float y, float width, float height, Color color, float linewidth) {
			if (bitmap == null) return; 
			if (width <= 0 || height <= 0) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			RectangleF rect = new RectangleF (x, y, width-1, height-1); 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			System.Drawing.Pen pen = new Pen(br, linewidth); 
			g.DrawEllipse(pen, rect); 
			pen.Dispose(); 
			br.Dispose();
    		g.Dispose();
		} 

		/// <summary>
		/// The path is filled in bitmap coordinates with no offset.
		/// </summary>
		public void FillPath (System.Drawing.Drawing2D.GraphicsPath path, Color color) {
			if (bitmap == null) return; 
			Graphics g = Graphics.FromImage (bitmap); 
			g.SmoothingMode = smooth; 
			System.Drawing.Brush br = new SolidBrush(Color.FromArgb((int)color.A, (int)color.R, (int)color.G, (int)color.B)); 
			g.FillPath(br, path); 
			br.Dispose();
    		g.Dispose();
		} 

		/// <summary>
		/// Scales each alpha by val/255 with integer division and leaves the colour bytes alone,
		/// for 32-bit images only. Example: alpha 200 with val 128 gives 25600/255, which is 100.
		/// </summary>
		public void SetOpacity (byte val) {
			unsafe {			
				if (bitmap == null) { return; } 
				Lock (); 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					int dataByteLen = Width * 4; 
					for (int i=0;i<Height;i++) {
						byte* curpos = (byte *)((byte *)_bitmapData.Scan0 + i * _bitmapData.Stride); 
						for (int j=0;j<dataByteLen; j+=4) {
							*(curpos+j+3) = (byte)(((int)*(curpos+j+3)*val) / 255); 
						} 
					} 
				} 
				Unlock (); 
			} 
		} 

		/// <summary>
		/// XORs every 32-bit word with the RGB mask across Height*Stride bytes, so the colours are
		/// inverted and alpha is kept. Example: 0xFF102030 becomes 0xFFEFDFCF. Running it twice
		/// restores the image.
		/// </summary>
		public void Scramble () {
			unsafe {			
				Lock (); 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					uint dataByteLen = (uint)(Width * 4); 
					uint maxpos = (uint)(Height * _bitmapData.Stride); 
					uint* curpos = (uint*)((byte *)_bitmapData.Scan0); 
					for (uint i=0;i<maxpos;i+=4) {
						*curpos = *curpos ^ 0x00ffffff; 
						curpos++; 
					} 
				} 
				Unlock (); 
			} 
		} 

		/// <summary>
		/// For 32-bit images it does the same as Scramble. For 24-bit images it XORs every byte in
		/// Height*Stride with 0xff, including any row padding. Other formats are left untouched.
		/// </summary>
		public void XOR () {
			unsafe {			
				byte[] rgbmap = {3,0,1,2}; 
				Lock (); 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					uint dataByteLen = (uint)(Width * 4); 
					uint maxpos = (uint)(Height * _bitmapData.Stride); 
					uint* curpos = (uint*)((byte *)_bitmapData.Scan0); 
					byte[] buf = new byte[_bitmapData.Stride]; 
					for (uint i=0;i<maxpos;i+=4) {
						*curpos = *curpos ^ 0x00ffffff; 
						curpos++; 
					} 
				} else if (_bitmapData.PixelFormat == PixelFormat.Format24bppRgb) {
					uint dataByteLen = (uint)(Width * 3); 
					uint maxpos = (uint)(Height * _bitmapData.Stride); 
					byte* curpos = (byte*)((byte *)_bitmapData.Scan0); 
					byte[] buf = new byte[_bitmapData.Stride]; 
					for (uint i=0;i<maxpos;i++) {
						*curpos = (byte)(*curpos ^ 0xff); 
						curpos++;
					} 
				} 
				Unlock (); 
			} 
		} 
		/// <summary>
		/// Tiles the watermark over the image, reading its row i mod wm.Height and column j mod
		/// wm.Width as a 32-bit word. Where that pixel's RGB is non-zero, this pixel's RGB is
		/// inverted and its alpha kept. Example: with a 30-pixel-wide watermark, column 65 uses
		/// watermark column 5. Both images stay locked for the whole pass.
		/// </summary>
		public void Watermark (JBitmap wm) {
			unsafe {			
				byte[] rgbmap = {3,0,1,2}; 
				Lock (); wm.Lock (); 
				int lw = wm._bitmapData.Stride * wm.Height; 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					uint dataByteLen = (uint)(Width * 4); 
					for (uint i=0;i<Height;i++) {
						byte* currow = (byte*)((byte *)_bitmapData.Scan0 + i * (int)_bitmapData.Stride); 
						uint* curpos = (uint*)currow; 
						byte* wmrow = (byte*)((byte *)wm._bitmapData.Scan0 + (i%(uint)wm.Height) * wm._bitmapData.Stride); 
						uint* wmpos = (uint*)wmrow; 
						for (uint j=0;j<Width;j++) {
							if ((*(wmpos + (j %(uint)wm.Width)) & 0x00ffffff) != 0x00000000) 
								*(curpos + j) = (*(curpos + j) & 0xff000000) | ((*(curpos + j) & 0x00ffffff) ^ 0x00ffffff); 
						} 
					} 
				}  
				wm.Unlock(); Unlock (); 
			} 
		} 

		/// <summary>
		/// Swaps pixel j with pixel Width-1-j in every row, so the middle pixel of an odd width
		/// stays in place. Example: for width 5, pixels 0 and 4 swap and 1 and 3 swap. The 24-bit
		/// branch indexes through the RGBTRIPLE struct, one struct per pixel.
		/// </summary>
		public void HorizontalMirror () {
			unsafe {			
				byte[] rgbmap = {3,0,1,2}; 
				Lock (); 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					for (uint i=0;i<Height;i++) {
						byte* currow = (byte*)((byte *)_bitmapData.Scan0 + i * (int)_bitmapData.Stride); 
						uint* curpos = (uint*)currow; 
						for (uint j=0;j<Width/2;j++) {
							uint zw = curpos[j]; 
							curpos[j] = curpos[Width-1-j]; 
							curpos[Width-1-j] = zw; 
						} 
					} 
				} else if (_bitmapData.PixelFormat == PixelFormat.Format24bppRgb) {
					for (uint i=0;i<Height;i++) {
						byte* currow = (byte*)((byte *)_bitmapData.Scan0 + i * (int)_bitmapData.Stride); 
						AviFile.Avi.RGBTRIPLE* curpos = (AviFile.Avi.RGBTRIPLE*)currow; 
						for (uint j=0;j<Width/2;j++) {
							AviFile.Avi.RGBTRIPLE zw = curpos[j]; 
							curpos[j] = curpos[Width-1-j]; 
							curpos[Width-1-j] = zw; 
						} 
					} 
				} 
				Unlock (); 
			} 
		} 
		 
		 

		/// <summary>
		/// Sets every alpha byte to val, for 32-bit images only.
		/// </summary>
		public void SetAbsoluteOpacity (byte val) {
			unsafe {			
				Lock (); 
				byte[] buf = new byte[_bitmapData.Stride]; 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					int dataByteLen = Width * 4; 
					for (int i=0;i<Height;i++) {
						byte* curpos = (byte *)((byte *)_bitmapData.Scan0 + i * _bitmapData.Stride); 
						for (int j=0;j<dataByteLen; j+=4) {
							*(curpos+j+3) = val; 
						} 
					} 
				} 
				Unlock (); 
			} 
		} 

		/// <summary>
		/// XOR with 0xff turns each alpha into 255 minus alpha, so 200 becomes 55.
		/// </summary>
		public void InvertOpacity () {
			unsafe {			
				Lock (); 
				byte[] buf = new byte[_bitmapData.Stride]; 
				if (_bitmapData.PixelFormat == PixelFormat.Format32bppArgb) {
					int dataByteLen = Width * 4; 
					for (int i=0;i<Height;i++) {
						byte* curpos = (byte *)((byte *)_bitmapData.Scan0 + i * _bitmapData.Stride); 
						for (int j=0;j<dataByteLen; j+=4) {
							*(curpos+j+3) = (byte)(*(curpos+j+3) ^ 0xff); 
						} 
					} 
				} 
				Unlock (); 
			} 
			
		} 
		
		
		
		/// <summary>
		/// width divides the squared distance directly, so it is not a standard deviation. The
		/// result is 1 at x=middle, and a width of 0 returns 1 for every x. Example: x=2, middle=0,
		/// width=4 gives e^-1, about 0.368.
		/// </summary>
		private float Gauss (float x, float middle, float width) {
			if (width == 0) return 1f; 
			double sol = -(1d/width)*((middle-x)*(middle-x)); 
			return (float)(Math.Pow (Math.E, sol)); 
		} 
		
		/// <summary>
		/// Separable blur. The horizontal pass reads this image and writes into tmp, a 32-bit copy
		/// made by Assign; the vertical pass reads tmp and writes back into this image, keeping
		/// each pixel's alpha. Example weights for horz=2 are about 0.135, 0.607, 1, 0.607, 0.135.
		/// Each sum is divided by the weights actually used, so edges renormalise, and a radius of
		/// 0 copies the pixel unchanged.
		/// </summary>
		public void Blur (int horz, int vert) {
			int i, j, k, col; 
			float gewichtet; 
			JBitmap tmp = new JBitmap(); 
			tmp.Assign (this); 
			
			Lock (); 
			tmp.Lock (); 
			
			float[] matrix = new float[horz*2+1]; 
			for (i=0;i<horz*2+1;i++) {
				float gx  = Gauss (-horz+i, 0, horz); 
				matrix[i] = gx; 
			} 
			for (i=0;i<bitmap.Height;i++) {
				for (j=0;j<bitmap.Width;j++) {
					double sums, sumg, sumb; 
					sums = 0; 
					sumg = 0; 
					sumb = 0; 
					byte alpha = GetPixel(j, i).A; 
					gewichtet = 0; 
					for (k=0;k<horz*2+1;k++) {
						col = j-horz+k; 
						// At the left edge the kernel index jumps past the entries that fall
						// before column 0, so each column keeps its own weight. Example: for j=0
						// and horz=2, k goes from 0 to 2, and only columns 0 to 2 contribute.
						if (col < 0) {
							k += -col; col = 0; 
						} 
						// Past the right edge the remaining weights are dropped, and the division
						// by gewichtet makes up for them.
						if (col > bitmap.Width-1) {
							break; 
						} 
						Color C = GetPixel(col, i); 
						sums += C.R*matrix[k]; 
						sumg += C.G*matrix[k]; 
						sumb += C.B*matrix[k]; 
						gewichtet += matrix[k]; 
					} 
					sums /= gewichtet; 
					sumg /= gewichtet; 
					sumb /= gewichtet; 
					byte red = (byte)Math.Round(sums); 
					byte grn = (byte)Math.Round(sumg); 
					byte blu = (byte)Math.Round(sumb); 
					if (red > 255) red=255; 
					if (grn > 255) grn=255; 
					if (blu > 255) blu=255; 
					tmp.SetPixel(j, i, Color.FromArgb((int)alpha, (int)red, (int)grn, (int)blu)); 
				}
			} 
			
			matrix = new float[vert*2+1]; 
			for (i=0;i<vert*2+1;i++) {
				float gx  = Gauss (-vert+i, 0, vert); 
				matrix[i] = gx; 
			} 
			
			// The vertical pass takes alpha from this image, whose alpha the horizontal pass left
			// unchanged.
			for (j=0;j<bitmap.Width;j++) {
				for (i=0;i<bitmap.Height;i++) {
					double sums, sumg, sumb; 
					sums = 0; 
					sumg = 0; 
					sumb = 0; 
					byte alpha = GetPixel(j, i).A; 
					gewichtet = 0; 
					for (k=0;k<vert*2+1;k++) {
						col = i-vert+k; 
						if (col < 0) {
							k += -col; col = 0; 
						} 
						if (col > bitmap.Height-1) {
							break; 
						} 
						Color C = tmp.GetPixel(j, col); 
						sums += C.R*matrix[k]; 
						sumg += C.G*matrix[k]; 
						sumb += C.B*matrix[k]; 
						gewichtet += matrix[k]; 
					} 
					sums /= gewichtet; 
					sumg /= gewichtet; 
					sumb /= gewichtet; 
					byte red = (byte)Math.Round(sums); 
					byte grn = (byte)Math.Round(sumg); 
					byte blu = (byte)Math.Round(sumb); 
					if (red > 255) red=255; 
					if (grn > 255) grn=255; 
					if (blu > 255) blu=255; 
					SetPixel(j, i, Color.FromArgb((int)alpha, (int)red, (int)grn, (int)blu)); 
				}
			} 
			 
			tmp.Unlock(); 
			Unlock (); 
			 
		} 
		
		/// <summary>
		/// The +0.5 rounds the weighted sum before the byte cast truncates it. Example: R=G=B=100
		/// gives 100.5, which becomes 100.
		/// </summary>
		public byte GetIntensity (int x, int y) {
			Color C = GetPixel(x,y); 
			return (byte) (C.R*0.30+C.G*0.59+C.B*0.11+0.5); 
		} 
		
		/// <summary>
		/// Clamps the coordinates into the bump map, so neighbours past a border repeat the edge
		/// pixel. The bump map must already be locked.
		/// </summary>
		private byte GetBumpMapPixel (JBitmap bmp, int x, int y) {
			if (x < 0) x=0; 
			if (x>bmp.Width-1) x = bmp.Width-1; 
			if (y < 0) y=0; 
			if (y>bmp.Height-1) y = bmp.Height-1; 
			return bmp.GetIntensity(x, y); 
		} 
		
		/// <summary>
		/// Shades this image using the bump map's intensity as height. dx and dy are neighbour
		/// differences, and dz = 255*6/bevelwidth, so a smaller bevel gives steeper normals. The
		/// normalised normal is dotted with a light direction built from azimuth and elevation in
		/// degrees, the colour is scaled by that product clamped at 0, and alpha comes from the
		/// bump map at the clamped position. Example: on a flat area the normal is (0,0,1), so the
		/// colour keeps its value when lightzalways1 is set, or is halved at a 30° elevation
		/// otherwise.
		/// </summary>
		public void BumpMap (JBitmap bumpmap, int azimuth, int elevation, int bevelwidth, bool lightzalways1) {
			bumpmap.Lock(); 
			Lock (); 
			for (int i=0;i<bitmap.Height;i++) {
				for (int j=0;j<bitmap.Width;j++) {
					byte[] buf = new byte[6]; 
					buf[0] = GetBumpMapPixel(bumpmap, j-1, i-1); 
					buf[1] = GetBumpMapPixel(bumpmap, j-1, i-0); 
					buf[2] = GetBumpMapPixel(bumpmap, j-1, i+1); 
					buf[3] = GetBumpMapPixel(bumpmap, j+1, i-1); 
					buf[4] = GetBumpMapPixel(bumpmap, j+1, i-0); 
					buf[5] = GetBumpMapPixel(bumpmap, j+1, i+1); 
					// dx is the left column's three intensities minus the right column's three,
					// and dy below is the lower row's three minus the upper row's three.
					float dx = (buf[0]+buf[1]+buf[2]-buf[3]-buf[4]-buf[5]); 
					buf[0] = GetBumpMapPixel(bumpmap, j-1, i+1); 
					buf[1] = GetBumpMapPixel(bumpmap, j-0, i+1); 
					buf[2] = GetBumpMapPixel(bumpmap, j+1, i+1); 
					buf[3] = GetBumpMapPixel(bumpmap, j-1, i-1); 
					buf[4] = GetBumpMapPixel(bumpmap, j-0, i-1); 
					buf[5] = GetBumpMapPixel(bumpmap, j+1, i-1); 
					float dy = (buf[0]+buf[1]+buf[2]-buf[3]-buf[4]-buf[5]); 
					float dz = 255f*6f/bevelwidth; 
					float len = (float) System.Math.Sqrt (dx*dx+dy*dy+dz*dz); 
					if (len != 0) { 
						dx /= len; 
						dy /= len; 
						dz /= len; 
					} 
					double azimRad = (double)azimuth/180*System.Math.PI; 
					double elevRad = (double)elevation/180*System.Math.PI; 
					float lx = (float)(System.Math.Cos(azimRad)*System.Math.Cos(elevRad)); 
					float ly = (float)(System.Math.Sin(azimRad)*System.Math.Cos(elevRad)); 
					// With lightzalways1 the light's z component stays 1 whatever the elevation,
					// so the light vector can be longer than 1.
					float lz = 1f; 
					if (!lightzalways1) lz = (float)System.Math.Sin(elevRad); 
					float arg = 0; 
					arg+=dx*lx; 
					arg+=dy*ly;
					arg+=dz*lz;
					if (arg < 0) arg = 0; 
					Color C = GetPixel(j,i); 
					float R = C.R; 
					float G = C.G; 
					float B = C.B; 
					R*=arg; 
					G*=arg; 
					B*=arg; 
					 
					// With such a light, arg can exceed 1, so each channel is clamped to 255
					// before the byte cast.
					byte red = (byte)System.Math.Min (System.Math.Round (R), 255); 
					byte grn = (byte)System.Math.Min (System.Math.Round (G), 255); 
					byte blu = (byte)System.Math.Min (System.Math.Round (B), 255); 
					byte alpha = bumpmap.GetPixel(System.Math.Min(j, bumpmap.Width-1), System.Math.Min(i, bumpmap.Height-1)).A;  
					this.SetPixel (j, i, Color.FromArgb (alpha, red, grn, blu)); 
				} 
			} 
			Unlock (); 
			bumpmap.Unlock (); 
		} 
		
		
		
	} 
	 

} 


// ----------------------------------------------- 
// Gauss = e ^ (-(1/width)(middle - x)(middle - x))   
// ----------------------------------------------- 
