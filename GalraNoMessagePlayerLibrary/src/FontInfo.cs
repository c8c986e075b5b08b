using System.IO;

namespace GalraNoMessagePlayerLibrary
{
	/// <summary>
	/// Name and size of a bitmap font saved in an .ofn file, as BMPTextFont.ReadFontInfo finds
	/// them; the file is remembered so GetFontSet can load the glyphs.
	/// </summary>
	public class FontInfo
	{
		private	string	m_strFileName;
		private	string	m_strFontName	= "";
		private	int		m_intFontSize;

		public FontInfo()
		{
		}

		public FontInfo(string fileName)
		{
			m_strFileName	= fileName;
		}

		public	string	FontName
		{
			get{ return m_strFontName;}
			set{ m_strFontName = value;}
		}

		public	int		FontSize
		{
			get{ return m_intFontSize;}
			set{ m_intFontSize = value;}
		}

		/// <summary>
		/// Loads the whole font from the .ofn file this info was read from.
		/// </summary>
		public BMPTextFont GetFontSet()
		{
			BMPTextFont	font = new BMPTextFont("");
			using (FileStream s = new FileStream(m_strFileName, FileMode.Open, FileAccess.Read))
				font.fromStream(s);
			return	font;
		}
	}
}
