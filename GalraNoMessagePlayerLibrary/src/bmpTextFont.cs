/*
 * Holds a bitmap font as 256 glyph images indexed by character code, keeps the height of the
 * tallest glyph, and saves or loads the whole font as a versioned binary stream. Colour changes
 * are applied to every glyph that is present. ReadFontInfo loads a complete font from a file only
 * to report its name and size.
 */
using System;
using System.Drawing;
using System.IO;

namespace GalraNoMessagePlayerLibrary
{
	public class BMPTextFont
	{
		// Private Field
		private const	int		m_Version = 1;

		/// <summary>
		/// Height of the tallest glyph given to setCharImg, or the stored value after fromStream.
		/// </summary>
		private	int				m_intHeight;
		private	int				m_intFontSize;
		private	string			m_strFontName;
		private	Color			m_Color;
		private	int				m_intTransparentColor;

		/// <summary>
		/// True only when all 256 slots hold a glyph; toStream calls toStream on every slot, so it
		/// needs this.
		/// </summary>
		public bool isFontInited
		{
			get
			{
				foreach(BMPFontCharImage	i in ascBMPSet)
				{
					if(i == null)
						return	false;
				}
				return	true;
			}
		}

		// Public Field
		public	Color	Color
		{
			get{ return m_Color;}
			set{
				// Glyphs are recoloured only when the ARGB value differs; empty slots are skipped.
				if(m_Color.ToArgb() != value.ToArgb())
					changeFontColor(value);}
		}
		
		private void changeFontColor(Color fontColor)
		{
			for(int i=0; i<ascBMPSet.Length;i++)
			{
				if(this.ascBMPSet[i] != null)
					this.ascBMPSet[i].setCharColor(fontColor);
			}
			m_Color = fontColor;
		}

		private	BMPFontCharImage[]	ascBMPSet	= new	BMPFontCharImage[256];

		public BMPTextFont( string fontname )
		{
			m_strFontName			= fontname;
			m_Color = Color.FromArgb(255,255,255);			
		}

		public	int		FontHeight
		{
			get
			{
				return	m_intHeight;
			}
		}

		public	int		FontSize
		{
			get
			{
				return	m_intFontSize;
			}
		}

		public	string	FontName
		{
			get
			{
				return	m_strFontName;
			}

			set
			{
				m_strFontName	= value;
			}
		}

		public	int transparentColor
		{
			get
			{
				return	m_intTransparentColor;
			}
			set
			{
				m_intTransparentColor = value;
			}
		}

		/// <summary>
		/// Characters 256 and above, and null images, are rejected with false. The height only
		/// grows, so replacing a tall glyph with a shorter one keeps the old height.
		/// </summary>
		public	bool	setCharImg(char c,BMPFontCharImage charImage)
		{
			if( (c < 256) && (charImage != null))
			{
				ascBMPSet[(int)c]	= charImage;
				if(m_intHeight < charImage.getHeight())
					m_intHeight = charImage.getHeight(); // lastheight
				return	true;
			}
			return	false;
		}

		public	BMPFontCharImage	getCharImg(char c)
		{
			if(c < 256)
				return ascBMPSet[(int)c];
			return	null;
		}

		/// <summary>
		/// Writes the version, the name length in characters, the name, the height, 256 glyphs and
		/// then the font size. Any exception is printed to the console and reported as false,
		/// possibly after part of the font has been written.
		/// </summary>
		public bool toStream(Stream s)
		{
			try	
			{
				BinaryWriter		bw=new BinaryWriter(s);
				bw.Write(m_Version);
				bw.Write(this.FontName.Length);
				bw.Write(this.FontName.ToCharArray());
				bw.Write(this.m_intHeight);
  
				for( int i=0; i<256; i++)
				{		
					ascBMPSet[i].toStream(s);
				}		
				// The nominal font size follows the glyphs; a .ofn font file is this stream.
				bw.Write(this.m_intFontSize);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error when Saving BMP Font:");
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);			
				return false;
			}
			return true;
		}

		/// <summary>
		/// A version mismatch or an impossible name length returns false before any glyph is read.
		/// Every slot is replaced with a new 64 by 64 transparent image filled from the stream, so
		/// a failed load can leave the font partly overwritten.
		/// </summary>
		public bool fromStream(Stream s)
		{
			try
			{
				BinaryReader br=new BinaryReader(s);
				
				if(br.ReadInt32() != BMPTextFont.m_Version)
					return	false;
                    
				int strLen =br.ReadInt32();
				if(strLen < 0 || (s.CanSeek && strLen > s.Length - s.Position))
					return	false;
				this.FontName =  (new string(br.ReadChars(strLen)));
				this.m_intHeight =br.ReadInt32();

				for(int i=0;i<256;i++)
				{
					ascBMPSet[i]	= new	BMPFontCharImage(64,64,Color.Transparent);
					ascBMPSet[i].fromStream(s);
				}			
				this.m_intFontSize = br.ReadInt32();
			}
			catch(Exception e)
			{
				Console.WriteLine("Error when Loading BMP Font:");
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the name and size of the font saved in an .ofn file; null when the file does not
		/// hold a whole font.
		/// </summary>
		public static FontInfo ReadFontInfo(string ofnPath)
		{
			// The file is opened read-only and closed by the using block before the result is
			// built.
			BMPTextFont	font = new BMPTextFont("");
			using (FileStream s = new FileStream(ofnPath, FileMode.Open, FileAccess.Read))
			{
				if(!font.fromStream(s))
					return	null;
			}
			FontInfo	info = new FontInfo(ofnPath);
			info.FontName	= font.FontName;
			info.FontSize	= font.FontSize;
			return	info;
		}
	}
}
