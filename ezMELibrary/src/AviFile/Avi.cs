using System;
using System.Runtime.InteropServices;

namespace AviFile
{
	/// <summary>
	/// The avifil32 declarations and structs that AviStream, JBitmap and FilterGraphObject use.
	/// avifil32 is a Windows library: off Windows a call throws DllNotFoundException.
	/// </summary>
	public class Avi
	{
		/// <summary>
		/// The fourcc "vids" of a video stream, as AVIFileGetStream takes it.
		/// </summary>
		public static readonly int streamtypeVIDEO = mmioFOURCC('v', 'i', 'd', 's');

		public static Int32 mmioFOURCC(char ch0, char ch1, char ch2, char ch3)
		{
			return ((Int32)(byte)(ch0)) | ((byte)(ch1) << 8) |
				((byte)(ch2) << 16) | ((byte)(ch3) << 24);
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BITMAPINFOHEADER
		{
			public Int32 biSize;
			public Int32 biWidth;
			public Int32 biHeight;
			public Int16 biPlanes;
			public Int16 biBitCount;
			public Int32 biCompression;
			public Int32 biSizeImage;
			public Int32 biXPelsPerMeter;
			public Int32 biYPelsPerMeter;
			public Int32 biClrUsed;
			public Int32 biClrImportant;
		}

		/// <summary>
		/// One pixel of a 24-bit bitmap in memory order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RGBTRIPLE
		{
			public byte rgbtBlue;
			public byte rgbtGreen;
			public byte rgbtRed;
		}

		[DllImport("avifil32.dll")]
		public static extern void AVIFileInit();

		[DllImport("avifil32.dll")]
		public static extern void AVIFileExit();

		[DllImport("avifil32.dll", PreserveSig = true)]
		public static extern int AVIFileOpen(ref int ppfile, String szFile, int uMode, int pclsidHandler);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileGetStream(int pfile, out IntPtr ppavi, int fccType, int lParam);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamReadFormat(IntPtr aviStream, Int32 lPos, ref BITMAPINFOHEADER lpFormat, ref Int32 cbFormat);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamRelease(IntPtr aviStream);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileRelease(int pfile);
	}
}
