/*
 * Gathers the editor's helper routines into one class with no fields: modifier-key checks,
 * conversions between packed 16-bit, packed 24-bit and Color values, hit tests that can undo a
 * rotation, media-type tests by extension, drag-and-drop payload extraction, current-user registry
 * access, line splitting, replacement of {token} fields with time, date or temperature text, a
 * licence day count, and a tag kept in an AVI JUNK chunk. Since no state is shared, the methods
 * can be called in any order. PutTokens passes each token to GetTokenText, which picks
 * GetTimeString, GetDateString or GetTempString by the token's first letter. GetLinesFromString
 * repeatedly calls GetLine, and GetDaysLeft decrypts through DecryptBuff. AviFileTag and
 * GetAviFileDecodeMethod both find the chunk with FindStringInBuff and share its layout.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;
using Microsoft.VisualBasic.FileIO;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// Every member works only on its arguments and constants, so any instance, including a fresh
	/// one, behaves the same.
	/// </summary>
	public class MEUtils
	{

		/// <summary>
		/// Windows virtual-key codes for Shift, Ctrl and Alt, in the form GetKeyState expects.
		/// </summary>
		public const short SHIFT_KEY = 16;
		public const short CTRL_KEY = 17;
		public const short ALT_KEY = 18;
		public const int FS_REGULAR = 0;
		public const int FS_BOLD = 0;
		public const int FS_ITALIC = 0;
		public const int FS_UNDERLINE = 0;


		/// <summary>
		/// GetKeyState returns a short whose high bit is set while the given virtual key is held
		/// down.
		/// </summary>
		[DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)] 
		public static extern short GetKeyState(int keyCode);


		public MEUtils()
		{
		}

		// return ture if control key is down

		public bool CtrlKeyIsDown()
		{ 
			// Control.ModifierKeys reads the same key state where user32's GetKeyState is missing (Mono).
			return (Control.ModifierKeys & Keys.Control) != 0;
		}

		// return ture if alt key is down

		public bool AltKeyIsDown()
		{
			return (Control.ModifierKeys & Keys.Alt) != 0;
		}

		// return ture if shift key is down
		public bool ShiftKeyIsDown()
		{
			return (Control.ModifierKeys & Keys.Shift) != 0;
		}

		// convert a 32 bit color into a 16 bit color

		public ushort Color32ToColor16(Color color)
		{
			ushort c16;
			// Packs 5 bits per channel in the layout Color16ToColor unpacks: red in bits 10-14,
			// green in bits 5-9, blue in bits 0-4, top bit clear. For example, (255,128,0) gives
			// 31<<10 plus 16<<5, which is 32256 or 0x7E00. The low 3 bits of each channel are
			// lost.
			c16 = (ushort) ((color.R >> 3) << 5);
			c16 += (ushort) (color.G >> 3);
			c16 <<= 5;
			c16 += (ushort) (color.B >> 3);

			return c16;
		}

		// convert a unint32 fo rthe 720 to a color

		public Color Color32ToColor(uint c32)
		{
			byte r,g,b;
			byte bb;
			Color color;
			color = new Color();
			// The packed value holds red in the low byte, green in bits 8-15 and blue in bits
			// 16-23, the same order Color16ToUInt32 produces. FromArgb takes red first, so the low
			// byte b goes first and bb goes last. For example, 0x0000FF gives pure red.
			bb = (byte) ((c32 & 0xFF0000) >> 16);
			g = (byte) ((c32 & 0x00FF00) >> 8);
			b = (byte) (c32 & 0x0000FF);
			color = Color.FromArgb(b,g,bb);

			return color;
		}

		// convert a 2 byte 662 color value to an int

		public System.UInt32 Color16ToUInt32(ushort color)
		{
			uint c32;
			int r,g,b;
			// Each 5-bit field is scaled to 0-255 by multiplying by 255 and then integer-dividing
			// by 31. That way 31 maps to exactly 255, and a middle value of 16 gives 4080/31,
			// which is 131.
			r = (((ushort)( color & (ushort)0x7C00 )) >> 10) * 255 / 31;
			g = (((ushort)( color & (ushort)0x03E0 )) >> 5) * 255 / 31;
			b = ( color & (ushort)0x001F ) * 255 / 31;

			// Red goes in the low byte and blue in the high byte, so 0x7C00 (full red) becomes
			// 255. Color32ToColor reads the value back in that order.
			c32 = (uint) (b * 256 * 256 + g*256 + r);

			return c32;
		}

		// convert a 16 bit color into a 32 bit color

		public  Color Color16ToColor(ushort c16)
		{
			Color c32 = new Color();

			// Uses the same 5-to-8-bit scaling as Color16ToUInt32. For example, 0x03E0 yields
			// green 255 with red and blue 0.
			int r = (((ushort)( c16 & (ushort)0x7C00 )) >> 10) * 255 / 31;
			int g = (((ushort)( c16 & (ushort)0x03E0 )) >> 5) * 255 / 31;
			int b = ( c16 & (ushort)0x001F ) * 255 / 31;
			c32 = Color.FromArgb(r,g,b);

			return c32;
		}

		// Map our font style to the .net style

		public FontStyle ConvertFontStyle(int fontStyle)
		{
			FontStyle fs = FontStyle.Regular;

			fs = (FontStyle) fontStyle;
			// The switch compares the whole value, so only an exact match with one of the four
			// FontStyles members gives a style. A combination of flags, or any other value, falls
			// to Regular.
			switch ((FontStyles) fontStyle)
			{
				case FontStyles.fsBold:
					fs = FontStyle.Bold;
					break;

				case FontStyles.fsItalic:
					fs = FontStyle.Italic;
					break;
		
				case FontStyles.fsStrikeOut:
					fs = FontStyle.Strikeout;
					break;

				case FontStyles.fsUnderline:
					fs = FontStyle.Underline;
					break;

				default:
					fs = FontStyle.Regular;
					break;
			}

			return fs;
		}

		// Return true if the point is in the rectangle

		public bool PointInRect(float X, float Y, RectangleF rc)
		{
			// Left and top edges count as inside, right and bottom edges do not. With rc from
			// (0,0) to (10,10), X=0 is inside and X=10 is outside.
			if (X < rc.Right && X >= rc.Left && Y < rc.Bottom && Y >= rc.Top)
				return true;
			else
				return false;
		}

		// converts a point to a new location based on a rotation amount about a specified point
		
		public PointF GetRotatedPoint(float x, float y, float angle, float cx, float cy)
		{
			float rad;
			float newx, newy;
			float m,n;

			// Converts degrees to radians and negates them, so the point turns by minus the given
			// angle. For a 90 degree angle, rad is -pi/2.
			rad = -(float)(2 * angle * Math.PI / 360);
			m = x - cx;
			n = y - cy;
			x -= cx;
			y -= cy;

			// A standard 2D rotation applied after translating the centre to the origin, then
			// translated back. For example, (1,0) about (0,0) at 90 degrees becomes (0,-1).
			newx = (float) (x * Math.Cos(rad) - y * Math.Sin(rad)) + cx;
			newy = (float) (x * Math.Sin(rad) + y * Math.Cos(rad)) + cy;

			return new PointF(newx, newy);
		}

        // converts the point to new x and y values based on the rotated angle
        // Test to see if that point falls in the specified rectangle

        public bool PointInRect(float x, float y, RectangleF rc, float angle, float cx, float cy)
        {
            float rad;
            float newx, newy;
            float dx, dy;

            // The point is turned with the same negated-angle rotation as GetRotatedPoint about
            // (cx,cy). The result is then checked against the unrotated rc.
            rad = -(float)(2 * angle * Math.PI / 360);
            dx = x - cx;
            dy = y - cy;
            x -= cx;
            y -= cy;
            newx = (float)(x * Math.Cos(rad) - y * Math.Sin(rad)) + cx;
            newy = (float)(x * Math.Sin(rad) + y * Math.Cos(rad)) + cy;

            // Uses the same half-open edge rule as the unrotated overload.
            if (newx < rc.Right && newx >= rc.Left && newy < rc.Bottom && newy >= rc.Top)
                return true;
            else
                return false;
        }

		// return true if this supported file name

		public bool FileNameSupported(string fn)
		{
			bool s = false;

			// Path.GetExtension includes the leading dot and returns an empty string when there is
			// none, so a name without an extension is unsupported. The name must not be null,
			// because ToLower is called on the result.
			fn = Path.GetExtension(fn).ToLower();
			switch (fn)
			{
				// Same list as IsFileSupported except ".opv", which this method rejects.
				case ".jpg":
				case ".bmp":
				case ".png":
				case ".avi":
				case ".mpg":
				case ".gif":
				case ".mpeg":
                case ".wmv":
                case ".m1v":
                case ".mov":
                case ".qt":
                case ".emf":
                case ".ico":
                case ".tif":
                case ".tiff":
					s = true;
					break;

				default:
					break;
			}

			return s;
		}

        public bool IsFileSupported( string FileName )
        {
            String extension;

            extension = Path.GetExtension(FileName);

            // The comparison is upper-case, so letter case in the name does not matter. Any listed
            // extension breaks out to return true.
            switch( extension.ToUpper() )
            {
                case ".JPG" :
                case ".BMP" :
                case ".PNG" :
                case ".AVI" :
                case ".MPG" :
                case ".MPEG" :
                case ".WMV" :
                case ".M1V" :
                case ".MOV" :
                case ".QT" :
                case ".GIF" :
                case ".EMF" :
                case ".ICO" :
                case ".TIF" :
                case ".TIFF" :
                case ".OPV" :
                   break;

                default: 
                    return  false;
            }

            return  true;
        }


		public bool IsImage(string fn)
		{
			bool b = false;

			// Only these four extensions count as still images. GIF, TIFF and ICO, although
			// accepted by the support checks, return false here.
			fn = Path.GetExtension(fn).ToLower();
			switch (fn)
			{
				case ".bmp":
				case ".png":
				case ".jpg":
				case ".emf":
					b = true;
					break;

				default:
					break;
			}

			return b;
		}

		public bool IsAnimated(string fn)
		{
			bool a = false;

			int win = 0;
			// A window value of 0 is passed to the filter graph object. The answer comes entirely
			// from what SetupGraph reports about the clip.
			FilterGraphObject fg = new FilterGraphObject(fn, win);
			if (fg == null)
				return a;
			if (fg.SetupGraph())
			{
				// With a known frame time, the frame count is Duration divided by frameTime,
				// rounded. For example, 2.0 divided by 0.04 gives 50 frames, which counts as
				// animated, while a single frame does not.
				if (fg.frameTime > 0)
				{
					int nframes = (int) System.Math.Round(fg.Duration / fg.frameTime);
					if ( nframes > 1)
						a = true;
				}
				else
				{
					// Without a positive frame time, any clip reported as having video is treated
					// as animated.
					if (fg.clipType == FilterGraphObject.ClipType.AudioVideo ||
						fg.clipType == FilterGraphObject.ClipType.VideoOnly)
						a = true;
				}
			}
			// Close and Dispose run whether or not SetupGraph succeeded.
			fg.Close();
			fg.Dispose();

			return a;
		}

		public bool IsVideo(string fn)
		{
			bool b = false;

			// Animated GIFs and ".opv" files are classed as video alongside the movie formats.
			fn = Path.GetExtension(fn);
			fn = fn.ToLower();
			switch (fn)
			{
				case ".mpeg":
				case ".mpg":
				case ".m1v":
				case ".mov":
				case ".wmv":
				case ".qt":
				case ".avi":
                case ".gif":
                case ".opv":
                    b = true;
					break;

				default:
					break;
			}

			return b;
		}


		public Array GetDragFileList(DragEventArgs e)
		{
			Array fileList = null;
			// GetFormats(true) also lists formats the data can be converted to. "FileDrop" is the
			// name Windows Forms uses for a list of dropped paths.
			string[] Dragged = e.Data.GetFormats(true);

			for (int i = 0; i < Dragged.Length; i++)
			{
				if (Dragged[i] == "FileDrop")
				{
					object Data = e.Data.GetData(Dragged[i]);
					fileList = (Array) Data;
				}
			}

			// Null when the drag carries no file list.
			return fileList;
		}

		public string GetDragFileName(DragEventArgs e)
		{
			string fileName = "";
			string[] Dragged = e.Data.GetFormats(true);

			for (int i = 0; i < Dragged.Length; i++)
			{
				if (Dragged[i] == "FileDrop")
				{
					object Data = e.Data.GetData(Dragged[i]);
					// Takes only the first dropped path. The result stays empty when no file list
					// is present.
					fileName = (string) ((Array)Data).GetValue(0);
				}
			}

			return fileName;
		}

		public string GetDraggedTransitionName(DragEventArgs e)
		{
			string fileName = "";
			string[] Dragged = e.Data.GetFormats(true);

			for (int i = 0; i < Dragged.Length; i++)
			{
				// Transitions are dragged as plain text, so the "System.String" format is read
				// instead of a file list.
				if (Dragged[i] == "System.String")
				{
					object Data = e.Data.GetData(Dragged[i]);
					fileName = Data.ToString();
				}
			}

			return fileName;
		}

		public bool FileExists(string FileName)
		{
			FileStream file = null;
			
			try
			{
				// Opening the file for reading is the test. Any failure, such as a missing file,
				// denied access or another process holding it open for writing, leaves file null
				// and gives false.
				file = new FileStream(FileName, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read );
			}
			catch
			{
			}
			if (file == null)
				return false;
			file.Close();
			return true;
		}

		public Color GetFXBackColor(FXObject fx)
		{
			Color c = new Color();
			// Each effect type gets a fill colour here and a matching darker or contrasting text
			// colour in GetFXForeColor. For example, ftFade is MediumPurple behind DarkBlue.
			switch (fx.effType)
			{
				case FXType.ftAppMove:
					c = Color.Red;
					break;
				case FXType.ftDisMove:
					c = Color.Red;
					break;
				case FXType.ftFade:
					c = Color.MediumPurple;
					break;
				case FXType.ftScale:
					c = Color.LightGreen;
					break;
				case FXType.ftRotate:
					c = Color.Yellow;
					break;
				case FXType.ftMoveTo:
					c = Color.Orange;
					break;
				case FXType.ftHold:
					c = Color.Black;
					break;
				case FXType.ftNone:
					c = Color.Black;
					break;
				case FXType.ftSparkleIn:
					c = Color.Cyan;
					break;
				case FXType.ftSparkleOut:
					break;
				case FXType.ftCroll:
					c = Color.Khaki;
					break;
			}
			return c;
		}

		public Color GetFXForeColor(FXObject fx)
		{
			Color c = new Color();

			// Chosen to contrast with the same type's colour from GetFXBackColor. For example,
			// ftHold and ftNone pair white text with black.
			switch (fx.effType)
			{
				case FXType.ftAppMove:
					c = Color.DarkRed;
					break;
				case FXType.ftDisMove:
					c = Color.DarkRed;
					break;
				case FXType.ftFade:
					c = Color.DarkBlue;
					break;
				case FXType.ftScale:
					c = Color.DarkGreen;
					break;
				case FXType.ftRotate:
					c = Color.Orange;
					break;
				case FXType.ftMoveTo:
					c = Color.Brown;
					break;
				case FXType.ftHold:
					c = Color.White;
					break;
				case FXType.ftNone:
					c = Color.White;
					break;
				case FXType.ftSparkleIn:
					c = Color.DarkCyan;
					break;
				case FXType.ftSparkleOut:
					break;
				case FXType.ftCroll:
					c = Color.DarkKhaki;
					break;
			}
			return c;
		}

		public string GetLine(ref string text)
		{
			// Removes the first line from text through the ref parameter. For example, "ab\r\ncd"
			// returns "ab" and leaves "cd", and the next call returns "cd" and leaves "".
			int i = text.IndexOf('\n');
			string line;
			if (i >= 0)
				line = text.Substring(0, i);
			else
			{
				if (text.Length > 0)
				{
					line = text;
					// The last line without a newline empties text, which is the signal
					// GetLinesFromString's loop stops on.
					text = "";
				}
				else
					line = "";
			}
			// Removes the CR that precedes LF in CRLF text, so "\r\n" endings give the same lines
			// as "\n" endings.
			line = line.TrimEnd('\x0D');
			if (i >= 0)
				text = text.Substring(i + 1);
			return line;
		}

		public string[] GetLinesFromString(string text)
		{
			ArrayList al = new ArrayList();
			string[] sa;
			// Null or empty input still yields one empty line, so callers always get at least one
			// element.
			if (text == null || text == "")
			{
				sa = new string[1];
				sa[0] = "";
				return sa;
			}
			else
			{

				// remove return carriage returns
				// TextBox puts out crlf characters that cause an extra line if not removed

				al.Clear();

				// A trailing newline adds no empty last line, because text becomes "" right after
				// the last line. Blank lines in the middle are kept: "a\n\nb" gives "a", "" and
				// "b".
				do
				{
					string s = GetLine(ref text);
					al.Add(s);
				} while (text != "");

				sa = new string[al.Count];

				for (int i = 0; i < al.Count; i++)
					sa.SetValue((string)al[i], i);
				return sa;
			}
		}

		public HorizontalAlignment GetHorizontalAlignment(TextAlignment ta)
		{
			// Center is the default, and GetAlignment likewise defaults to taMiddle, so the two
			// mappings round-trip.
			HorizontalAlignment a = HorizontalAlignment.Center;
			switch (ta)
			{
				case TextAlignment.taLeft:
					a = HorizontalAlignment.Left;
					break;

				case TextAlignment.taMiddle:
					a = HorizontalAlignment.Center;
					break;

				case TextAlignment.taRight:
					a = HorizontalAlignment.Right;
					break;
			}
			return a;
		}

		public TextAlignment GetAlignment(HorizontalAlignment a)
		{
			TextAlignment ta = TextAlignment.taMiddle;

			switch (a)
			{
				case HorizontalAlignment.Left:
					ta = TextAlignment.taLeft;
					break;

				case HorizontalAlignment.Right:
					ta = TextAlignment.taRight;
					break;

				case HorizontalAlignment.Center:
					ta =  TextAlignment.taMiddle;
					break;
			}

			return ta;
		}

		public int GetLineSpacingFromRtf(string srtf)
		{
			// Finds the first RTF \sl control word, whose optional signed argument is the line
			// spacing in twips. No match means 0.
			Match m = Regex.Match(srtf, @"\\sl(-?\d+)");
			if  (!m.Success)
				return 0;

			string srtf1 = m.Groups[1].Value;


			int a = Convert.ToInt32(srtf1); 
			// There are 20 twips per point, so "\sl360" gives 18. Integer division truncates
			// toward zero, so -250 gives -12.
			a = a / 20;

			return a;
		}

		public byte[] DecryptBuff(byte[] encrypted, string sKey, string sIV)
		{
			int i;
			RijndaelManaged  r = new RijndaelManaged ();
			// Each character's low byte becomes one key or IV byte. The string lengths must
			// therefore match a Rijndael key size and block size, or creating the decryptor fails.
			byte[] key = new byte[sKey.Length];
			byte[] IV = new byte[sIV.Length];

			for (i = 0; i < key.Length; i ++)
				key[i] = (byte) sKey[i];
			for (i = 0; i < sIV.Length; i++)
				IV[i] = (byte) sIV[i];

			byte[] src = null;

			try
			{
				MemoryStream ms = new MemoryStream(encrypted);
				CryptoStream cse;
				// The result buffer is as long as the ciphertext. Plaintext fills it from the
				// start, and any bytes the single Read does not fill stay zero.
				src = new byte[encrypted.Length];

				cse = new  CryptoStream(ms,
					r.CreateDecryptor(key, IV),
					CryptoStreamMode.Read);

				// Exceptions from the crypto layer are swallowed. The caller receives src in
				// whatever state it had reached.
				cse.Read(src, 0, src.GetLength(0));
			}
			catch
			{
			}

			return src;
		}

		public long GetLogicalDriveSerialNum(char drive)
		{
			// Looks up a single drive letter in the disk collection. A drive that is not found
			// gives 0 rather than an exception.
			DiskInfo.DiskCollection CDrives = new DiskInfo.DiskCollection();
			DiskInfo.DiskCollection.LogicalDriveInfo ldi = CDrives.Find(drive);

			if (ldi == null)
				return 0;

			return ldi.Volumeserialnumber;
		}

		/// <summary>
		/// Result codes: -1 for no data, -2 when the order record holds no valid date, -3 when the
		/// record's id is not drive_serial_no, and 0 on success with daysleft filled in. demomode
		/// reports which record was used.
		/// </summary>
		public int GetDaysLeft(int drive_serial_no, byte[] encrypted, ref int daysleft, ref bool demomode)
		{
			if (encrypted == null)
			{
				daysleft = 0;
				return -1;
			}

			byte[] src = new byte[10];
			MemoryStream ms = new MemoryStream(src);
			BinaryWriter bw = new BinaryWriter(ms);

			 DateTime now = System.DateTime.Now;

			DateTime dt1 = new DateTime(now.Year, now.Month, now.Day);

			bw.Write(drive_serial_no);
			bw.Write(dt1.Year);
			bw.Write((byte) dt1.Month);
			bw.Write((byte) dt1.Day);

			// The same ciphertext is decrypted with two key pairs, once for the purchased record
			// and once for the demo record. Only one of the two is expected to give meaningful
			// fields.
			byte[] orcheck = DecryptBuff(encrypted, "<order-key>", "<licence-iv>");
			byte[] democheck = DecryptBuff(encrypted, "<demo-key>", "<licence-iv>");
			MemoryStream msorc = new MemoryStream(orcheck);
			BinaryReader brorc = new BinaryReader(msorc);
			MemoryStream msdemo = new MemoryStream(democheck);
			BinaryReader brdemo = new BinaryReader(msdemo);

			// Each record is read as a little-endian Int32 id, an Int16 year, a month byte and a
			// day byte. That is 8 bytes, so encrypted must be at least 8 bytes long.
			int orc_id = brorc.ReadInt32();
			int orc_year = brorc.ReadInt16();
			byte orc_month = brorc.ReadByte();
			byte orc_day = brorc.ReadByte();
			DateTime  orc_end_date = new DateTime();

			int demo_id = brdemo.ReadInt32();
			int demo_year = brdemo.ReadInt16();
			byte demo_month = brdemo.ReadByte();
			byte demo_day = brdemo.ReadByte();
			DateTime  demo_end_date = new DateTime();

			demomode= false;

			try
			{
				// Garbage from the wrong key usually forms no valid date, and the DateTime
				// constructor then throws. That leaves demomode false and passes control to the
				// purchased-record check.
				demo_end_date = new DateTime(demo_year, demo_month, demo_day);
				demomode = true;

				// if demo_id doesn't match id then invalid
				if (drive_serial_no != demo_id)
				{ 
					return -3;
				}
			}
			catch
			{
			}

			// Only reached when the demo fields did not form a date. The id is checked before the
			// date, so a mismatched id gives -3 even if its date is also invalid.
			if (!demomode)
			{
				// try the ore check

				try
				{
					//if this not our purchased key then invalid code
					if (drive_serial_no != orc_id)
					{
						return -3;
					}

					orc_end_date = new DateTime(orc_year, orc_month, orc_day);
				}
				catch
				{
					// code not valid
					daysleft = 0;
					return -2;
				}
			}

			DateTime current_date = System.DateTime.Now;

			if (demomode)
			{
				// The end date is at midnight and the current time has hours, so the span is
				// truncated and then raised by one. For example, 33 hours before the end date
				// gives Days 1 and daysleft 2. Mid-afternoon on the end date gives -15 hours, Days
				// 0 and daysleft 1. A day later gives 0.
				TimeSpan span = demo_end_date - current_date;

				daysleft = span.Days;
				daysleft += 1;	// to account for the partial day
			}
			else
			{
				TimeSpan span = orc_end_date - current_date;

				daysleft = span.Days;
				daysleft += 1;	// to account for the partial day
			}

			return 0;
		}

		// return null if error or not found

		public string GetRegKeyValue(string keyName, string valName)
		{
			RegistryKey key = null;
			string regString = null;
			
			try
			{
				// A missing key makes OpenSubKey return null, and a non-string value fails the
				// cast. Both fall into the catch and return null.
				key = Registry.CurrentUser.OpenSubKey(keyName);
				regString = (string) key.GetValue(valName);
				key.Close();
			}
			catch
			{
			}

			return regString;
		}

		// delete the value in the registry, if error simply return

		public void DeleteRegKeyValue(string keyName, string valName)
		{
			RegistryKey key = null;
			
			try
			{
				// The key is opened writable so the value can be removed. A missing key or value
				// throws and is ignored.
				key = Registry.CurrentUser.OpenSubKey(keyName, true);
				key.DeleteValue(valName);
			}
			catch
			{
			}
			if (key != null)
				key.Close();
		}

		public bool WriteRegKeyStringValue(string keyName, string valName, string val)
		{
			bool success = false;
			RegistryKey key = null;
			
			try
			{
				// CreateSubKey opens the key, creating it if needed. success is set only after
				// SetValue returns.
				key = Registry.CurrentUser.CreateSubKey(keyName);
				key.SetValue(valName, val);
				success = true;
			}
			catch
			{
			}
			if (key != null)
				key.Close();

			return success;
		}

		public string RemoveChars(string src, string chars)
		{
			string nstr = "";
			
			char[] sep = chars.ToCharArray();

			// A null src returns null. chars is used before this check and must be non-null.
			if (src == null)
				return null;
			// Keeps each character that matches none of the characters in chars. For example,
			// RemoveChars("a-b c", "- ") gives "abc".
			for (int i = 0; i < src.Length; i++)
			{
				bool bDone = false;
				for (int n = 0; n < chars.Length; n++)
				{
					if (src[i] == chars[n])
					{
						bDone = true;
						break;
					}
				}
				if (!bDone)
					nstr += src[i];
			}
			return nstr;
		}

		public byte[] CodeToByteArray(string hexStr)
		{
			if (hexStr == null)
				return null;
			int l = hexStr.Length;
			// Needs a non-empty string with an even length, two hex digits per byte. For example,
			// "0A1f" gives 0x0A and 0x1F.
			if ( l <= 0 || ( l % 2 ) != 0)
				return null;
			byte[] bb = new byte[l/2];
			string tst;
			for (int i = 0; i < l/2; i++)
			{
				try
				{
					tst = hexStr.Substring(i*2, 2);

					byte value = Convert.ToByte(tst, 16);
					bb[i] = value;
				}
				catch
				{
					// Any pair that is not valid base-16 discards the partial result, so the
					// caller gets all bytes or null.
					return null;
				}
			}
			return bb;
		}

		public System.Drawing.Imaging.ColorPalette GetColorPalette(uint nColors)
		{
			PixelFormat pf;
			// Picks the smallest indexed format that holds nColors: up to 2 gives 1 bpp, up to 16
			// gives 4 bpp, and anything more gives 8 bpp. For example, 20 colours gives 8 bpp.
			pf = PixelFormat.Format1bppIndexed;
			if (nColors > 2)
				pf = PixelFormat.Format4bppIndexed;
			if (nColors > 16)
				pf = PixelFormat.Format8bppIndexed;

			ColorPalette plt;
			// ColorPalette has no public constructor, so a throwaway 1x1 indexed bitmap supplies
			// one of the right size.
			Bitmap bmp = new Bitmap(1, 1, pf);
			plt = bmp.Palette;
			bmp.Dispose();

			return plt;
		}

		public string GetTimeString(string type, DateTime dt)
		{
			// am covers hours 0 to 11. In the pm branches, 12 is printed as is and later hours
			// have 12 subtracted.
			bool am = dt.Hour < 12;
			string str = "";
			switch (type)
			{
				// t0 is a 12-hour time without a leading zero, so 13:05 gives "1:05 pm". t1 pads
				// the hour, giving "01:05 pm". t2 and t3 are the same with seconds added.
				case "t0":
					if (am)
					{
						if (dt.Hour == 12)
							str = String.Format("{0,0:d}", dt.Hour);
						else
							str = String.Format("{0,0:d}", dt.Hour);
						str += ":";
						// d2 pads to two digits. The -2 alignment left-aligns within a width of 2,
						// which has no effect once the value has two digits.
						str += String.Format("{0,-2:d2}", dt.Minute);
						str += " am";
					}
					else
					{
						if (dt.Hour == 12)
							str = String.Format("{0,0:d}", dt.Hour);
						else
							str = String.Format("{0,0:d}", dt.Hour - 12);
						str += ":";
						str += String.Format("{0,-2:d2}", dt.Minute);
						str += " pm";
					}
					break;

				case "t1":
					if (am)
					{
						if (dt.Hour == 12)
							str = String.Format("{0,-2:d2}",dt.Hour);
						else
							str = String.Format("{0,-2:d2}",dt.Hour);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Minute);
						str += " am";
					}
					else
					{			
						if (dt.Hour == 12)
							str = String.Format("{0,-2:d2}",dt.Hour);
						else
							str = String.Format("{0,-2:d2}",dt.Hour - 12);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Minute);
						str += " pm";
					}
					break;

				case "t2":
					if (am)
					{
						if (dt.Hour == 12)
							str = String.Format("{0,0:d}", dt.Hour);
						else
							str = String.Format("{0,0:d}", dt.Hour);
						str += ":";
						str += String.Format("{0,-2:d2}", dt.Minute);
						str += ":";
						str += String.Format("{0,-2:d2}", dt.Second);
						str += " am";
					}
					else
					{
						if (dt.Hour == 12)
							str = String.Format("{0,0:d}", dt.Hour);
						else
							str = String.Format("{0,0:d}", dt.Hour -12);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Minute);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Second);
						str += " pm";
					}
					break;

				case "t3":
					if (am)
					{
						if (dt.Hour == 12)
							str = String.Format("{0,-2:d2}",dt.Hour);
						else
							str = String.Format("{0,-2:d2}",dt.Hour);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Minute);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Second);
						str += " am";
					}
					else
					{
						if (dt.Hour == 12)
							str = String.Format("{0,-2:d2}",dt.Hour);
						else
							str = String.Format("{0,-2:d2}",dt.Hour -12);
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Minute);	
						str += ":";
						str += String.Format("{0,-2:d2}",dt.Second);
						str += " pm";
					}
					break;
				// t4 to t7 use the 24-hour clock without am/pm. t5 pads the hour, t6 and t7 add
				// unpadded-hour seconds, and any unknown code returns "".
				case "t4":
					str = String.Format("{0,0:d}", dt.Hour);
					str += ":";
					str += String.Format("{0,-2:d2}", dt.Minute);
					break;

				case "t5":
					str = String.Format("{0,-2:d2}",dt.Hour);
					str += ":";
					str += String.Format("{0,-2:d2}",dt.Minute);
					break;

				case "t6":
					str = String.Format("{0,0:d}", dt.Hour);
					str += ":";
					str += String.Format("{0,-2:d2}", dt.Minute);
					str += ":";
					str += String.Format("{0,-2:d2}", dt.Second);
					break;

				case "t7":
					str = String.Format("{0,0:d}", dt.Hour);
					str += ":";
					str += String.Format("{0,-2:d2}", dt.Minute);
					str += ":";
					str += String.Format("{0,-2:d2}", dt.Second);
					break;
			}
			return str;
		}

		public string GetTempString(string type, float tempC)
		{
			string str = "";
			
			switch (type)
			{
				case "c0":
					// c0 and c1 print Celsius with 0 or 1 decimals, right-aligned in width 2. For
					// example, 20 gives "20°C" or "20.0°C".
					str = String.Format("{0,2:f0}°C", tempC);
					break;
				case "c1":
					str = String.Format("{0,2:f1}°C", tempC);
					break;
				case "f0":
					// Converts to Fahrenheit as C*9/5+32 and right-aligns in width 3, so 20°C
					// prints as " 68°F".
					str = String.Format("{0,3:f0}°F", tempC * 9f / 5f + 32f);
					break;
				case "f1":
					str = String.Format("{0,3:f1}°F", tempC * 9f / 5f + 32f);
					break;
			}

			return str;
		}

		public string GetDateString(string type, DateTime dt)
		{
			string str = "";
			switch (type)
			{
				// d0 to d5 use the current culture's short date, long date, year-month and
				// month-day patterns, the full month name, and the full day name.
				case "d0":
					str = String.Format("{0:d}", dt);
					break;

				case "d1":
					str = String.Format("{0:D}", dt);
					break;

				case "d2":
					str = String.Format("{0:Y}", dt);
					break;

				case "d3":
					str = String.Format("{0:M}", dt);
					break;

				case "d4":
					str = String.Format("{0:MMMM}", dt);
					break;

				case "d5":
					str = String.Format("{0:dddd}", dt);
					break;

				case "d6":
					str = String.Format("{0,0:d}/{0,0:d}/{0,-4:d4}", dt.Month, dt.Day, dt.Year); 
					// d6 is unpadded month/day followed by a four-digit year. d7 pads month and
					// day and uses two year digits from Year % 100.
					str = String.Format("{0,0:d}/", dt.Month) + String.Format("{0,0:d}/", dt.Day) +
						String.Format("{0,-4:d4}", dt.Year);
					break;

				case "d7":
					str = String.Format("{0,-2:d2}/", dt.Month) + String.Format("{0,-2:d2}/", dt.Day) +
						String.Format("{0,-2:d2}", dt.Year % 100);
					break;

				case "d8":
					// Month and day only. For month 3 and day 7, d8 gives "3/7" and d9 gives
					// "03/07".
					str = String.Format("{0,0:d}/", dt.Month) + String.Format("{0,0:d}", dt.Day);
					break;

				case "d9":
					str = String.Format("{0,-2:d2}/", dt.Month) + String.Format("{0,-2:d2}", dt.Day);
					break;

				case "d10":
					// d10 to d14 put the day first with dot separators. d11 pads only the day, and
					// d12 uses a two-digit year.
					str = String.Format("{0,0:d}.", dt.Day) + String.Format("{0,0:d}.", dt.Month) +
						String.Format("{0,-4:d4}", dt.Year);
					break;

				case "d11":
					str = String.Format("{0,-2:d2}.", dt.Day) + String.Format("{0,0:d}.", dt.Month) +
						String.Format("{0,-4:d4}", dt.Year);
					break;

				case "d12":
					str = String.Format("{0,-2:d2}.", dt.Day) + String.Format("{0,-2:d2}.", dt.Month) +
						String.Format("{0,-2:d2}", dt.Year % 100);
					break;

				case "d13":
					str = String.Format("{0,0:d}.", dt.Day) + String.Format("{0,0:d}", dt.Month);
					break;

				case "d14":
					str = String.Format("{0,-2:d2}.", dt.Day) + String.Format("{0,-2:d2}", dt.Month);
					break;
			}
			return str;
		}

		public string GetTokenText(string t, float tempC)
		{
			string rstr = "";
			// Every token is evaluated against the current local time at the moment of the call.
			DateTime dt = System.DateTime.Now.ToLocalTime();

			// Tokens are case-insensitive. The first letter picks the formatter, which then
			// matches the full code such as "t4" or "d12".
			t = t.ToLower();

			if (t.Length == 0)
				return rstr;

			switch (t[0])
			{
				case 't':	// time
					rstr = GetTimeString(t, dt);
					break;

				case 'd':	// date
					rstr = GetDateString(t, dt);
					break;

				case 'c':	// temperature
				case 'f':	// temperature
					rstr = GetTempString(t, tempC);
					break;

				// Environment tokens produce no text.
				case 'e':	// environment
					break;
			}
			return rstr;
		}
	
		public string PutTokens(string Text, float tempC, out bool rerender)
		{
			int i;
			string res = "";
			bool instok = false;
			int sbpos = 0;
			string stok = "";

			rerender = false;
			for (i = 0; i < Text.Length; i++)
			{
				switch (Text[i])
				{
					// A '{' right after an opening '{' outputs a literal brace and ends the token,
					// so "{{x" renders as "{x".
					case ('{'):
						if (!instok)
						{
							instok = true;
							sbpos = i;
							stok = "";
						}
						else
						{
							if (sbpos == i - 1)
							{
								res += Text[i];
								instok = false;
							}
							else
								stok += Text[i];
						}
						break;

					case ('}'):
						// The collected token text is replaced by its value. For example, "Now
						// {t4}" at 9:05 gives "Now 9:05". A '}' is consumed here and never copied
						// to the output.
						res += GetTokenText(stok, tempC);
						instok = false;
						break;

					default:
						// Characters after an unclosed '{' go into stok and never reach res, so an
						// unfinished token disappears.
						if (instok)
							stok += Text[i];
						else
							res += Text[i];
						break;
				}
			}
			return res;
		}


		// return an empty string if file doesn;t exist or an error occures

		public string GetFileVersion(string fileName)
		{
			string version = "";
			System.Diagnostics.FileVersionInfo vi = null;

			try 
			{
				// A missing or unreadable file throws, and the empty default is returned.
				vi = System.Diagnostics.FileVersionInfo.GetVersionInfo(fileName);
				version = vi.FileVersion;
			}
			catch
			{
			}

			return version;

		}

		public int FindStringInBuff(string str, byte[] buff)
		{
			int i = 0;
			int m;

			bool found = false;

			// The search is case-insensitive. Each buffer byte is treated as one character, so it
			// only suits single-byte text such as RIFF chunk IDs.
			str = str.ToLower();
			// A naive scan that compares str at each offset. It returns the offset of the first
			// match, for example 12 if "JUNK" starts at byte 12, or -1 if there is none.
			while (i < buff.Length - str.Length && !found)
			{
				found = true;
				for (m = 0; m < str.Length; m++)
				{
					char c = Char.ToLower((char) buff[i + m]);
					if (c != str[m])
					{
						found = false;
						break;
					}
				}
				if (found)
				{
					break;
				}
				i++;
			}
			if (found)
				return i;
			else
				return -1;
		}

		//  searches the buff for a JUNK chuck and writes our tag at the end

		public bool AviFileTag(string fname, int code)
		{
			FileStream file = null;
			byte[] buff = new byte[2048];
			
			try
			{
				file = new FileStream(fname, System.IO.FileMode.Open, FileAccess.ReadWrite, FileShare.Read );
				// Only the first 2048 bytes are searched, so the JUNK chunk must start near the
				// head of the file.
				file.Read(buff, 0, 2048);
				int i = FindStringInBuff("JUNK", buff);
				if ( i != -1)
				{
					// Skips the 4-byte chunk ID and the 4-byte size field of the RIFF chunk,
					// landing on the chunk's data bytes.
					file.Seek(i + 8, SeekOrigin.Begin);
					string str = "Jalrobex Displays ME3";
					BinaryWriter bw = new BinaryWriter(file);
					// Writes code, then the string length as an Int32, then the string with
					// BinaryWriter's own length prefix. For this 21-character string that is 30
					// bytes, so the JUNK data must be at least that large to avoid overwriting the
					// next chunk.
					bw.Write(code);
					code = str.Length;
					bw.Write(code);
					bw.Write(str);
				}
			}
			catch
			{
			}
			// Returns true whenever the file could be opened, even if no JUNK chunk was found.
			if (file == null)
				return false;

			file.Close();
			return true;
		}

		public int GetAviFileDecodeMethod(string fname)
		{
			FileStream file = null;
			int decodeMethod = 0;
			byte[] buff = new byte[2048];
			
			try
			{
				file = new FileStream(fname, System.IO.FileMode.Open, FileAccess.Read, FileShare.Read );
				file.Read(buff, 0, 2048);
				int i = FindStringInBuff("JUNK", buff);
				if ( i != -1)
				{
					// Reads the same position AviFileTag writes code to. A file that was never
					// tagged gives whatever 4 bytes its JUNK data starts with.
					file.Seek(i + 8, SeekOrigin.Begin);
					BinaryReader bw = new BinaryReader(file);
					decodeMethod = bw.ReadInt32();
				}
			}
			catch
			{
			}
			// 0 means the file could not be opened, had no JUNK chunk in its first 2048 bytes, or
			// held 0 there.
			if (file == null)
				return 0;

			file.Close();
			return decodeMethod;
		}

        public static bool DirectoryCreate(string dir)
        {
            bool createOK = false;
            try
            {
                // Creates any missing parent folders as well. Any exception gives false.
                Microsoft.VisualBasic.FileIO.FileSystem.CreateDirectory(dir);
                createOK = true;
            }
            catch (System.Exception)
            {

            }
            return createOK;
        }
        public static void writeMoviePathToRegistry(string moviePath)
        {
            string name;
            // Only the file name is stored, not its folder.
            name = Path.GetFileName(moviePath);

            Encoding ascii = Encoding.ASCII;
            // Characters outside ASCII become '?' before encoding.
            byte[] asciiBytes = ascii.GetBytes(name);
            byte[] rp = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            for (int i = 0; i < asciiBytes.Length; i++)
            {
                asciiBytes[i] = (byte)(asciiBytes[i] ^ rp[i % 8]);
                // Each byte is also XORed with a position-dependent value ((i + 6*(i%8))/5 + 41) %
                // 255. That value is 41 at i=0, 42 at i=1, 50 at i=7 and 42 again at i=8.
                asciiBytes[i] = (byte)(asciiBytes[i] ^ (((i + 6 * (i % 8)) / 5 + 41) % 0xff));
            }
            byte[] b = new byte[asciiBytes.Length + 1];
            asciiBytes.CopyTo(b, 0);
            // A zero byte is appended after the encoded name as a terminator.
            b[asciiBytes.Length] = 0;

            RegistryKey mykey = Registry.CurrentUser;
            mykey = mykey.CreateSubKey("Software\\Obravik\\VgaSign");
            // Stored as a REG_BINARY value named "CurrSche" under a fixed key in
            // HKEY_CURRENT_USER. Any earlier value is overwritten.
            mykey.SetValue("CurrSche", b, RegistryValueKind.Binary);
        }
	}
}
