using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AviFile;

namespace AviFile 
{
	/// <summary>
	/// A plain pair of a file name and its password.
	/// </summary>
	public struct FilePasswordPair {
		public FilePasswordPair(string fileName, string password) {
			this.fileName = fileName;
			this.password = password;
		}
		public string fileName;
		public string password;
	}

	
	/// <summary>
	/// Info about bitmap - bitmap itself and position in app.avi (if aviPosition = -1, then not belong).
	/// </summary>
	public struct BitmapInfo {
		/// <summary>
		/// BitmapInfo is a struct, so calling this on a copy fills only that copy. A Bitmap opened
		/// from a file keeps the file locked until it is disposed.
		/// </summary>
		public void LoadBitmap(string fileName) {
			bitmap = new Bitmap(fileName);
			sourceFileName = fileName;
		}

		public Bitmap bitmap;
		public int aviPosition;	//frame number in app.avi
		public int aviCountFrames; //count frames in app.avi that belong to the bitmap
		public string sourceFileName; //name of an original file
		public long messageBytesToHide; //count bytes of a message to hide in the bitmap
	}
}
