/*
 * Holds text as lines of per-character codes, where each character points by index into a shared
 * font table and a shared style table, and renders those lines into the object's bitmap. Setting
 * Text or Lines rebuilds the character codes and then calls PrepareBitmap, which draws each line's
 * own image through TextLineImage and then sizes and clears the object bitmap in SetupBitmap;
 * RenderStaticFrame then stacks the line images onto that bitmap. The selection methods count
 * characters across lines and repoint them at new font entries or at edited copies of styles.
 * WriteToStream and LoadFromStream must keep the same field order, and loading also accepts an
 * older single-line layout. OutLineObj and ShadowObj carry the outline and shadow settings, with
 * opacity kept in the colour's alpha.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace ezMELibrary.MEDClasses
{
	public class TextObject : AnimateObject
	{
		public float Wait = -1;

		public OutLineObj outline = new OutLineObj();
		public FillEffect Fill = new FillEffect();
		public ShadowObj shadow = new ShadowObj();

		/// <summary>
		/// Indexed by CharObject.StyleCode; the constructor puts a default style at index 0, which
		/// is the code SetText gives every new character.
		/// </summary>
		private CharStyleArray	m_StyleArray;

		private bool autoSize = false;
		private StretchMode sizeMode = StretchMode.None;
		/// <summary>
		/// A non-zero value replaces the measured widest line in GetMaxWidth; 0 means use the
		/// measured size. The max height field works the same way in GetMaxHeight.
		/// </summary>
		private ushort m_AssignedMaxWidth;
		private ushort m_AssignedMaxHeight;
		private Color m_BackColor = Color.Black;
		private Color m_Color = Color.Red;
		private bool GlobalFunction = false;
		private System.Collections.ArrayList m_Lines = new System.Collections.ArrayList();
		private TextAnimate m_TextAnim = new TextAnimate();
		/// <summary>
		/// Indexed by CharObject.FontCode; the constructor puts a default font at index 0 so that
		/// freshly set text has a valid font.
		/// </summary>
		private FontArray m_FontArray = new FontArray();
		private JBitmap	m_GlobalBitmap = new JBitmap();
		/// <summary>
		/// Handed to TextLine.ParseForTokens and to TextLineImage in PrepareBitmap; changing it
		/// through SetTempC has no effect until the next PrepareBitmap.
		/// </summary>
		private float tempC = 25f;
	
		/// <summary>
		/// When false, PrepareBitmap skips lines whose parsed text is unchanged; after each
		/// PrepareBitmap it holds whether any line was redrawn.
		/// </summary>
		public bool redraw = true;


		/// <summary>
		/// Opacity is the alpha of the fill's first colour, so setting it keeps RGB;
		/// RenderStaticFrame applies it to the finished bitmap.
		/// </summary>
		public byte Opacity	{
			get { return Fill.Color1.A; }
			set {Fill.Color1 = Color.FromArgb(value, Fill.Color1.R, Fill.Color1.G, Fill.Color1.B ); }
		}


		public bool AutoSize {
			get { return this.autoSize; }
			set { this.autoSize = value; }
		}
		public StretchMode SizeMode
		{
			get { return sizeMode;}
			set { sizeMode = value;}
		}
		public CharStyleArray	GetStyleArray() {return m_StyleArray;}

		public string[]		Lines	{
			// Setting lines rebuilds every character with font and style code 0, which drops any
			// earlier per-character formatting, and then renders straight away.
			set	{ SetText(value); PrepareBitmap();}
			get	{ return GetLines();}
		}
		public string		Text	{
			// The string is split into lines by MEUtils, and from there it follows the same path
			// as the Lines setter.
			set { SetText(new MEUtils().GetLinesFromString(value)); PrepareBitmap();}
			get { return GetText();}
		}
	
		public override void RenderFrame(long ticks){
				// Tick 0 forces the next PrepareBitmap to redraw every line, even those whose
				// parsed text has not changed.
				if (ticks==0) redraw = true;
		}

		public void	SetTempC(float temp){ 
			this.tempC = temp; 
		}
		
		public float GetTempC(){
			return tempC;
		}

		/// <summary>
		/// Creates one TextLine per array element; a null element would fail at T.Length.
		/// </summary>
		private void SetText(string[] Text)
		{

			m_Lines.Clear();

			for (int i = 0; i < Text.GetLength(0); i++)
			{
				TextLine Line = new TextLine();
				m_Lines.Add(Line);
				// The list was cleared above, so the line just added sits at index i.
				Line = (TextLine)m_Lines[i];
				CharArray CA = Line.GetCodes();
				CA.Clear();
				string T = (string)Text.GetValue(i);
				for (int j = 0; j < T.Length; j++)
				{
					CharObject C = new CharObject();
					C.CharCode = T[j];
					C.FontCode = 0;
					C.StyleCode = 0;
					C.PreOffset = 0;
					CA.Add(C);
				}

			}
		}

		/// <summary>
		/// Builds exactly one line from the whole string, with no splitting; the old-format branch
		/// of LoadFromStream uses this overload.
		/// </summary>
		private void SetText(string Text)
		{
			m_Lines.Clear();

			{
				TextLine Line = new TextLine();
				m_Lines.Add(Line);
				Line = (TextLine)m_Lines[0];
				CharArray CA = Line.GetCodes();
				CA.Clear();
				string T = Text;
				for (int j=0; j<T.Length;j++)
				{
					CharObject C = new CharObject();
					C.CharCode = T[j];
					C.FontCode = 0;
					C.StyleCode = 0;
					C.PreOffset = 0;
					CA.Add(C);
				}

			}
		}

		/// <summary>
		/// Rebuilds each line's string by writing every CharCode as a low byte then a high byte and
		/// decoding as little-endian UTF-16. For example, code 0x0041 gives bytes 0x41, 0x00, which
		/// decodes to "A".
		/// </summary>
		private string[] GetLines()
		{
			int i, j;
			System.Text.UnicodeEncoding Uni = new System.Text.UnicodeEncoding();
			string[] res = new string[m_Lines.Count];

			for (i = 0; i < m_Lines.Count; i++)
			{
				TextLine TL = (TextLine)m_Lines[i];
				CharArray CA = TL.GetCodes();
				byte[] Buffer = new byte[2 * CA.Count];
				for (j = 0; j < CA.Count; j++)
				{
					CharObject C = (CharObject)CA[j];
					Buffer[2 * j] = (byte)(CA[j].CharCode % 256);
					Buffer[2 * j + 1] = (byte)(CA[j].CharCode / 256);

				}
				res[i] = Uni.GetString(Buffer);

			}
			return res;
		}

		private string GetText()
		{
			int i, j;
			System.Text.UnicodeEncoding Uni = new System.Text.UnicodeEncoding();
			string res = "";

			for (i = 0; i < m_Lines.Count; i++)
			{
				TextLine TL = (TextLine)m_Lines[i];
				CharArray CA = TL.GetCodes();

				byte[] Buffer = new byte[2 * CA.Count];
				for (j = 0; j < CA.Count; j++)
				{
					CharObject C = (CharObject)CA[j];
					Buffer[2 * j] = (byte)(CA[j].CharCode % 256);
					Buffer[2 * j + 1] = (byte)(CA[j].CharCode / 256);

				}
				// Lines are joined with CR LF, as ArtisticTextObject.Text joins them, so two lines
				// "ab" and "cd" come back as "ab\r\ncd".
				if (i > 0) res += "\r\n";
				res += Uni.GetString(Buffer);

			}

			return res;
		}
		/// <summary>
		/// Reports the shadow of the style used by the line's first character. An index past the
		/// end, or an empty line, gives a fresh ShadowObj with default settings rather than null.
		/// </summary>
		public ShadowObj GetLineShadow(int idx)
		{
			if (idx >= m_Lines.Count) return new ShadowObj();
			TextLine TL = (TextLine)m_Lines[idx];
			CharArray CA = TL.GetCodes();
			CharStyle st;
			if (CA.Count > 0)
				st = m_StyleArray[CA[0].StyleCode];
			else return new ShadowObj();
			return st.shadow;
		}

		/// <summary>
		/// Reuses an existing font entry with the same name, size and style if GetFontIndex finds
		/// one. Otherwise it adds a single new MyFont on the first selected character and shares it
		/// across the rest of the selection.
		/// </summary>
		public void SetSelectionFont(int start, int length, Font fnt)
		{
			int fntidx = GetFontIndex(fnt);

			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			// Pos counts characters across all lines with no slot for line breaks, so start and
			// length index the characters of the lines run together. The loop stops when length characters
			// have been changed or the lines run out. A length of zero or less changes nothing.
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{
					if (Pos >= start && Pos < start + length)
					{
						if (fntidx < 0)
						{
							MyFont NF = new MyFont(fnt);
							fntidx = m_FontArray.Add(NF);
						}
						CharObject c = (CharObject)CA[CharIdx];
						c.FontCode = (byte)fntidx;
						Len++;
					}
					Pos++;
					if (Len >= length)
						break;
				}
				LineIdx++;
			} while (Len < length);
		}

		/// <summary>
		/// Uses the same character walk as SetSelectionFont. Each selected character gets a new
		/// font entry with the new name but its own current size and style, so mixed sizes in the
		/// selection are kept.
		/// </summary>
		public void SetSelectionFontName(int start, int length, string fontname)
		{
			int fntidx;
			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{

					if (Pos >= start && Pos < start + length)
					{
						CharObject c = (CharObject)CA[CharIdx];
						MyFont fo = (MyFont)m_FontArray[c.FontCode];
						MyFont fn = new MyFont(fontname, fo.font.Size, fo.font.Style);
						if (fn != null)
						{
							// There is no lookup before Add here, so each selected character gets
							// the index that this Add returns.
							fntidx = m_FontArray.Add(fn);
							c.FontCode = (byte)fntidx;
						}
						Len++;
					}

					Pos++;
					if (Len >= length)
						break;
				}
				LineIdx++;
			} while (Len < length);
		}
		/// <summary>
		/// Uses the same character walk as SetSelectionFont. Each selected character's current
		/// style is copied and given the new shadow offset, and the character is then pointed at
		/// the copy, so other characters that share the old style keep it.
		/// </summary>
		public void SetSelectionShadowOffset(int start, int length, Point off)
		{
			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{
					if (Pos >= start && Pos < start + length)
					{
						CharStyle csto = new CharStyle();

						CharStyle cs = GetStyleArray()[CA[CharIdx].StyleCode];
						csto.Assign(cs);
						csto.shadow.Offset.X = off.X;
						csto.shadow.Offset.Y = off.Y;

						CA[CharIdx].StyleCode = (byte)GetStyleArray().Add(csto);

						Len++;
					}
					Pos++;
					if (Len >= length)
						break;
				}
				LineIdx++;
			} while (Len < length);
		}

		/// <summary>
		/// Copies each character's style, sets the offset on the copy and repoints the character,
		/// so other lines that share the original style do not change.
		/// </summary>
		public void SetLineShadowOffset(int idx, Point soff)
		{
			if (idx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[idx];
				CharArray CA = Line.GetCodes();
				for (int j = 0; j < CA.Count; j++)
				{
					CharStyle cs = new CharStyle();
					CharStyle cso = m_StyleArray[CA[j].StyleCode];
					cs.Assign(cso);
					cs.shadow.Offset.X = soff.X;
					cs.shadow.Offset.Y = soff.Y;
					CA[j].StyleCode = (byte)m_StyleArray.Add(cs);

				}
			}
		
		}

		/// <summary>
		/// Copy-on-write like SetSelectionShadowOffset, but it changes the first fill colour of the
		/// copied style.
		/// </summary>
		public void SetSelectionTextColor(int start, int length, Color c)
		{
			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{
					if (Pos >= start && Pos < start + length)
					{
						CharStyle csto = new CharStyle();
						CharStyle cs = GetStyleArray()[CA[CharIdx].StyleCode];
						csto.Assign(cs);

						csto.fill.Color1 = c;
						CA[CharIdx].StyleCode = (byte)GetStyleArray().Add(csto);
						Len++;
					}
					Pos++;
					if (Len >= length)
						break;

				}
				LineIdx++;
			} while (Len < length);

		}

		/// <summary>
		/// Copy-on-write over the selection; it changes only the shadow colour of the copied style.
		/// </summary>
		public void SetSelectionShadowColor(int start, int length, Color c)
		{
			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{
					if (Pos >= start && Pos < start + length)
					{
						CharStyle csto = new CharStyle();
						CharStyle cs = GetStyleArray()[CA[CharIdx].StyleCode];
						csto.Assign(cs);

						csto.shadow.Color = c;
						CA[CharIdx].StyleCode = (byte)GetStyleArray().Add(csto);
						Len++;
					}
					Pos++;
					if (Len >= length)
						break;
				}
				LineIdx++;
			} while (Len < length);
		}

		/// <summary>
		/// Copy-on-write over the selection; it changes only the outline colour of the copied
		/// style.
		/// </summary>
		public void SetSelectionOutlineColor(int start, int length, Color c)
		{
			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{
					if (Pos >= start && Pos < start + length)
					{
						CharStyle csto = new CharStyle();
						CharStyle cs = GetStyleArray()[CA[CharIdx].StyleCode];
						csto.Assign(cs);
						csto.outline.Color = c;

						CA[CharIdx].StyleCode = (byte)GetStyleArray().Add(csto);
						Len++;
					}
					Pos++;
					if (Len >= length)
						break;
				}
				LineIdx++;
			} while (Len < length);
		}


		/// <summary>
		/// Copy-on-write over the selection; it changes only the outline thickness of the copied
		/// style.
		/// </summary>
		public void SetSelectionOutlineThickness(int start, int length, int thick)
		{
			int Pos = 0;
			int Len = 0;
			int LineIdx = 0;
			do
			{
				TextLine Line = GetLine(LineIdx);
				if (Line == null) return;
				CharArray CA = Line.GetCodes();
				for (int CharIdx = 0; CharIdx < CA.Count; CharIdx++)
				{
					if (Pos >= start && Pos < start + length)
					{
						CharStyle csto = new CharStyle();
						CharStyle cs = GetStyleArray()[CA[CharIdx].StyleCode];
						csto.Assign(cs);
						csto.outline.Thickness = thick;
						CA[CharIdx].StyleCode = (byte)GetStyleArray().Add(csto);
						Len++;
					}
					Pos++;
					if (Len >= length)
						break;
				}
				LineIdx++;
			} while (Len < length);
		}

		/// <summary>
		/// Unlike the selection methods, this edits the shared style entries in place, so every
		/// character anywhere that uses one of this line's style codes changes too. The three line
		/// methods below behave the same way.
		/// </summary>
		public void SetLineOutlineThickness(int idx, int size)
		{
			if (idx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[idx];
				CharArray CA = Line.GetCodes();
				for (int j = 0; j < CA.Count; j++)
				{
					CharStyle cs = m_StyleArray[CA[j].StyleCode];
					cs.outline.Thickness = size;

				}
			}
		}
		public void SetLineOutlineColor(int idx, Color c)
		{
			if (idx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[idx];
				CharArray CA = Line.GetCodes();
				for (int j = 0; j < CA.Count; j++)
				{
					CharStyle cs = m_StyleArray[CA[j].StyleCode];
					cs.outline.Color = c;

				}
			}
		}

		public void SetLineShadowColor(int idx, Color c)
		{
			if (idx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[idx];
				CharArray CA = Line.GetCodes();
				for (int j = 0; j < CA.Count; j++)
				{
					CharStyle cs = m_StyleArray[CA[j].StyleCode];
					cs.shadow.Color = c;

				}
			}
		}

		public void SetLineFillColor(int idx, Color c)
		{
			if (idx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[idx];
				CharArray CA = Line.GetCodes();
				for (int j = 0; j < CA.Count; j++)
				{
					CharStyle cs = m_StyleArray[CA[j].StyleCode];
					cs.fill.Color1 = c;

				}
			}
		}

		/// <summary>
		/// The font is added to the table even when idx is out of range; every character in the
		/// line then gets the index that Add returns.
		/// </summary>
		public void SetLineFont(int idx, MyFont font)
		{
			int fntidx = m_FontArray.Add(font);
			if (idx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[idx];
				CharArray CA = Line.GetCodes();
				for (int j = 0; j < CA.Count; j++)
				{
					CharObject c = (CharObject)CA[j];
					c.FontCode = (byte)fntidx;

				}
			}
		
		}

		/// <summary>
		/// Looks up a font by name, size and style together. It returns -1 for a null font or when
		/// no entry matches.
		/// </summary>
		public int GetFontIndex(System.Drawing.Font fnt)
		{
			int fntidx = -1;

			if (fnt != null)
				for (int i = 0; i < m_FontArray.Count; i++)
				{
					MyFont fo = (MyFont)m_FontArray[i];
					if (fo.font.Name == fnt.Name && fo.font.Size == fnt.Size && fo.font.Style == fnt.Style)
					{
						fntidx = i;
						break;
					}
				}
			return fntidx;

		}

		/// <summary>
		/// Returns the font index that was used. When lineidx or charidx is out of range, nothing
		/// is added or changed, and the lookup result, which may be -1, is returned.
		/// </summary>
		public int SetCharFont(int lineidx, int charidx, Font fnt)
		{
			MyFont font;

			int fntidx = GetFontIndex(fnt);

			if (lineidx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[lineidx];
				CharArray CA = Line.GetCodes();
				if (charidx < CA.Count)
				{
					if (fntidx < 0)
					{
						font = new MyFont(fnt);
						fntidx = m_FontArray.Add(font);
					}
					CharObject c = (CharObject)CA[charidx];
					c.FontCode = (byte)fntidx;

				}
			}
			return fntidx;
		}
		/// <summary>
		/// Returns null when either index is out of range; otherwise it returns the font table
		/// entry that the character's FontCode points to.
		/// </summary>
		public MyFont GetCharFont(int lineidx, int charidx)
		{


			if (lineidx < m_Lines.Count)
			{
				TextLine Line = (TextLine)m_Lines[lineidx];
				CharArray CA = Line.GetCodes();
				if (charidx < CA.Count)
				{
					CharObject c = (CharObject)CA[charidx];
					return (MyFont)m_FontArray[c.FontCode];

				}
				else
					return null;
			}
			else return null;

		}
		public void SetFillEffect(FillEffect fill)
		{
			this.Fill.Assign(fill);
		}
		/// <summary>
		/// Starts with one empty line, one default font at index 0 and one default style at index
		/// 0, which matches the codes SetText assigns.
		/// </summary>
		public TextObject()
		{

			Length = 1;
			m_Type = DrawObjectType.dtText;
			this.bitmap.Clear(System.Drawing.Color.Transparent);
			m_TextAnim = null;
			this.m_AssignedMaxHeight = this.m_AssignedMaxWidth = 0;
			m_FontArray = new FontArray();
			m_StyleArray = new CharStyleArray();
			TextLine l = new TextLine();
			m_Lines.Add(l);
	
			MyFont f = new MyFont("MS Sans Sherif", 8.25F, FontStyle.Regular);
			m_FontArray.Add(f);
			CharStyle cs = new CharStyle();
			m_StyleArray.Add(cs);
			this.m_BackColor = Color.Transparent;
			this.GlobalFunction = false;
			EndFrame = 1;
			outline.Thickness = 0;
			shadow.Offset.X = 0;
			shadow.Offset.Y = 0;
			}

		/// <summary>
		/// Empties the font and style tables too, so the character codes have nothing to point to
		/// until the tables are filled again, as LoadFromStream does right after calling this.
		/// </summary>
		public void Clear()
		{
			m_FontArray.Clear();
			m_StyleArray.Clear();
			m_Lines.Clear();
		}

		public TextLine GetLine(int idx)
		{ 
			// Returns null for any index outside 0..LineCount-1; the selection walks use that null
			// to stop.
			if(idx<this.LineCount && idx>=0) return (TextLine)m_Lines[idx]; else return null;
		}
		public void ClearLines()
		{
			m_Lines.Clear();
		}
		public void AddLine(TextLine line)
		{ 
			m_Lines.Add(line);
		}
		/// <summary>
		/// Copies settings and the font and style tables, and copies each line into a new TextLine,
		/// so the two objects do not share line objects.
		/// </summary>
		public void Assign(TextObject value)
		{
			this.AutoRewind=value.AutoRewind;
			this.Antialias = value.Antialias;
			this.EndFrame = value.EndFrame;
			this.Height = value.Height;
			this.Width = value.Width;
			this.Length = value.Length;
			this.Opacity = value.Opacity;
			this.version = value.version;
			this.Wait = value.Wait;
			this.bitmap.SetWidthHeight( value.GetBitmap().Width,value.GetBitmap().Height);

			this.Antialias = value.Antialias;
			this.m_AssignedMaxWidth = value.m_AssignedMaxWidth; 
            this.m_AssignedMaxHeight = value.m_AssignedMaxHeight;
			this.GlobalFunction = value.GlobalFunction;
			m_BackColor = value.m_BackColor;
			m_FontArray.Assign(value.m_FontArray);
			
			m_StyleArray.Assign(value.m_StyleArray);
			this.autoSize =  value.autoSize;
			this.sizeMode = value.sizeMode;
			m_Lines.Clear();
			for (int j = 0; j < value.LineCount; j++)
			{
				TextLine l = new TextLine();

				l.Assign(value.GetLine(j));
				m_Lines.Add(l);
				
			}
			outline.Assign(value.outline);
			Fill.Assign(value.Fill);
			shadow.Assign(value.shadow);
		}
		public void InsertLine(int index, TextLine Value)
		{
			m_Lines.Insert(index, Value);
		}

		public void DeleteLine(int index)
		{
			m_Lines.RemoveAt(index);
		}
		

		/// <summary>
		/// Each line is re-parsed with tempC. Its image is rebuilt only when the parsed text
		/// differs from the line's previous lasttext, or when redraw is set, and the old image's
		/// bitmap is disposed before it is replaced.
		/// </summary>
		public void PrepareBitmap()
		{
			TextLineImage TLI = new TextLineImage();
			TLI.smooth = bitmap.smooth;
			
			TLI.SetFontArray(m_FontArray);
			TLI.SetStyleArray(m_StyleArray);
			bool redr = false;
			for (int i = 0; i < m_Lines.Count; i++)
			{
                TextLine L = (TextLine)m_Lines[i];
				string L1 = L.lasttext;
				CharArray CA = L.ParseForTokens(L.GetCodes(), this.tempC);
				TLI.tempC = this.tempC;
				if (String.Compare(L1, L.lasttext) == 0 && redraw == false) 
				{ 
					continue;
					}
				TLI.SetCharCodes(CA);
				if(L.GetBitmap()!=null) L.GetBitmap().bitmap.Dispose();
				L.SetBitmap(TLI.GetBitmap());
				redr = true;
			}
			// Records whether any line was redrawn; SetupBitmap clears the object bitmap only in
			// that case.
			redraw = redr;
			SetupBitmap();
	
		}
		/// <summary>
		/// AutoSize takes priority over SizeMode. Otherwise each stretch mode replaces only the
		/// dimension it names with the measured size, and any dimension it does not name keeps the
		/// current bitmap size.
		/// </summary>
		private void SetupBitmap()
		{
			int w = GetMaxWidth();
			int h = GetMaxHeight();
			int nw = bitmap.Width;
			int nh = bitmap.Height;
			if (this.autoSize == true)
			{
				nw = w;
				nh = h;
			}
			else
			{
				switch (sizeMode)
				{
					case StretchMode.None:
						break;
					case StretchMode.FithHeight:
						nh = h;
						break;
					case StretchMode.FitWidth:
						nw = w;
						break;
					case StretchMode.FitBoth:
						nw = w;
						nh = h;
						break;
				}

			}

			if (bitmap.Width != nw || bitmap.Height != nh)
				bitmap.SetWidthHeight(nw, nh);
			if(redraw == true)bitmap.Clear(m_BackColor);
		}

		public void OptimizeCodes()
		{


		}

		public int LineCount
		{
			get
			{
				return m_Lines.Count;
			}
		}

		/// <summary>
		/// Gives the widest line image. Every line is expected to have a bitmap by now, as
		/// PrepareBitmap sets them.
		/// </summary>
		public int GetMaxWidth()
		{
			int r = 0;
			for (int i = 0; i < m_Lines.Count; i++)
			{
				TextLine TL = (TextLine)m_Lines[i];
				if (TL.GetBitmap().Width > r) r = TL.GetBitmap().Width;
			}
			if(m_AssignedMaxWidth!=0) 
				return m_AssignedMaxWidth; else
			return r;

		}
		/// <summary>
		/// Sums each line's height plus its LineOffset and keeps the largest running total. For
		/// example, heights 10 and 12 with offsets 0 and 2 give 10, then 24, so the result is 24.
		/// </summary>
		public int GetMaxHeight()
		{
			int r = 0;
			int lo = 0;
			for (int i = 0; i < m_Lines.Count; i++)
			{
				TextLine TL = (TextLine)m_Lines[i];
				lo += TL.GetBitmap().Height + TL.LineOffset;
				if (r < lo) r = lo;
			}
			if(m_AssignedMaxHeight!=0) 
				return m_AssignedMaxHeight; else
				return r;


		}

		/// <summary>
		/// Clears to fully transparent, then places each line below the previous one after adding
		/// its LineOffset. With width 100 and a line image 60 wide, right alignment gives x = 40
		/// and middle alignment gives x = 20.
		/// </summary>
		public void RenderStaticFrame()
		{
			int w = this.bitmap.Width;
			int x = 0;
			int y = 0;

			bitmap.Clear(Color.FromArgb(0, 0, 0, 0));
			for (int i = 0; i < m_Lines.Count; i++)
			{
				TextLine l = (TextLine)m_Lines[i];
				y += l.LineOffset;
				switch (l.lineAlignment)
				{
					case TextAlignment.taLeft:
						x = 0;
						break;
					case TextAlignment.taRight:
						x = w - l.GetBitmap().Width;
						break;
					case TextAlignment.taMiddle:
						x = (w - l.GetBitmap().Width) / 2;
						break;
		
				}
				

				l.GetBitmap().DrawTo(bitmap, x, y);
				y += l.GetBitmap().Height;
			}

			bitmap.SetOpacity(this.Opacity);
		}

		/// <summary>
		/// The field order here must match the first branch of LoadFromStream: base data, the
		/// marker value, max width and height as ushorts, AutoSize, SizeMode and GlobalFunction as
		/// single bytes, background colour as ARGB, the font table, the style table, then a ushort
		/// line count followed by each line.
		/// </summary>
		public override void WriteToStream(Stream S)
		{
			uint v = 0x54585441;
			BinaryWriter sw = new BinaryWriter(S);

			base.WriteToStream(S);
			sw.Write(v);

			sw.Write((ushort)this.m_AssignedMaxWidth);
			sw.Write((ushort)this.m_AssignedMaxHeight);
			sw.Write((byte)(this.autoSize == true?1:0));
			
			sw.Write((byte)(int)this.sizeMode);
			

			if(this.GlobalFunction==true) sw.Write((byte)1); else
				sw.Write((byte)0);
			
			sw.Write(m_BackColor.ToArgb());

			m_FontArray.WriteToStream(S);
			m_StyleArray.WriteToStream(S);
			sw.Write((ushort)m_Lines.Count);
			for (int i = 0; i < m_Lines.Count; i++)
			{
				TextLine I = (TextLine)m_Lines[i];
				I.WriteToStream(S);
			}
		}

		/// <summary>
		/// Clears the tables first so that loaded indexes start at 0. It then reads the base data
		/// and a four-byte value; if that value equals the marker written by WriteToStream, the
		/// current layout is read.
		/// </summary>
		public override void LoadFromStream(Stream S)
		{
			Clear();

			base.LoadFromStream(S);
			uint Version;
			BinaryReader sr = new BinaryReader(S);
			Version = (uint)sr.ReadInt32();
			if (Version == 0x54585441)
			{
				// ReadInt16 cast to ushort keeps the same 16 bits that were written as a ushort.
				m_AssignedMaxWidth = (ushort)sr.ReadInt16(); ;
				m_AssignedMaxHeight = (ushort)sr.ReadInt16();

				autoSize = (sr.ReadByte() == 0) ? false : true; ;

				sizeMode = (StretchMode)sr.ReadByte();
				
				this.GlobalFunction = (sr.ReadByte() == 0) ? false : true;
				this.m_BackColor = new Color();
				ColorConverter converter = new ColorConverter();
				int backColor =
					(int)sr.ReadInt32();
				this.m_BackColor = Color.FromArgb(backColor);
				m_FontArray.LoadFromStream(S);
				m_StyleArray.LoadFromStream(S);
				ushort cnt;
				cnt = (ushort)sr.ReadInt16();

				for (int i = 0; i < cnt; i++)
				{
					TextLine line = new TextLine();
					line.LoadFromStream(S);
					m_Lines.Add(line);
				}
				PrepareBitmap();
			}
			else
			{
				// Any other value means the older layout, so the stream steps back over those four
				// bytes and reads them again as the start of the old fields.
				S.Seek(-4, SeekOrigin.Current); //return back to read version again;

				bool FillSymb;
				OldTextStyle F;

				FillSymb = sr.ReadBoolean();
				F.Type = (CharStyleType)sr.ReadByte();
				bool Italic = sr.ReadBoolean();
				int Width = sr.ReadInt32();
				int Weight = sr.ReadInt32();
				int Len = (int)sr.ReadByte();
				int Count = (int)sr.ReadInt32();
				byte[] buf = new Byte[Count];
				buf = sr.ReadBytes(Count);

				System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
				String Name = ascii.GetString(buf);

				Count = (int)sr.ReadInt32();
				buf = new Byte[Count];
				buf = sr.ReadBytes(Count);

				string Line = ascii.GetString(buf);
				bool CanClip = sr.ReadBoolean();

				// The old layout becomes one font built from the stored name at 8.25 points,
				// italic or regular, one default style, and a single line of ASCII text, so font
				// and style code 0 are valid again.
				m_FontArray.Add(new MyFont(Name, 8.25F, Italic ? FontStyle.Italic : FontStyle.Regular));
				m_StyleArray.Add(new CharStyle());
				SetText(Line);

				PrepareBitmap();
			}

		}

	}

	/// <summary>
	/// Outline colour and thickness; its opacity is the colour's alpha, set to fully opaque by the
	/// constructor.
	/// </summary>
	public class OutLineObj
	{
		public byte Opacity
		{
			get { return Color.A; }
			set { Color = System.Drawing.Color.FromArgb(value, Color.R, Color.G, Color.B); }
		}
		public System.Drawing.Color Color = System.Drawing.Color.Black;
		public int Thickness=0;

		public OutLineObj()
		{
			Opacity = 255;
		}

		public void Assign(OutLineObj value)
		{
			this.Color = value.Color;
			// Colour already carries the alpha, so setting Opacity again leaves it unchanged.
			this.Opacity = value.Opacity;
			this.Thickness = value.Thickness;
		}
		public void WriteToStream(Stream S)
		{
			BinaryWriter sw = new BinaryWriter(S);
			sw.Write(this.Color.ToArgb());
			// Thickness is written as one byte, so only values 0 to 255 come back unchanged.
			sw.Write((byte)Thickness);
			sw.Write(Opacity);
		}
		public void LoadFromStream(Stream S)
		{
			BinaryReader sr = new BinaryReader(S);
			this.Color = System.Drawing.Color.FromArgb(sr.ReadInt32());
			this.Thickness = sr.ReadByte();
			// Read last, so this byte overrides the alpha that came in with the ARGB value.
			Opacity = sr.ReadByte();
		}

	}
	/// <summary>
	/// Shadow colour, type and pixel offset; the constructor sets alpha to 127, so a new shadow is
	/// half-transparent black.
	/// </summary>
	public class ShadowObj
	{
		public byte Opacity
		{
			get { return Color.A; }
			set { Color = System.Drawing.Color.FromArgb(value, Color.R, Color.G, Color.B); }
		}
		public System.Drawing.Color Color = System.Drawing.Color.Black;
		public ShadowType type = ShadowType.Solid;
		public System.Drawing.Point Offset = new System.Drawing.Point(0,0);
		public enum ShadowType
		{
			Solid,
			Blured,
			Gaussan
		}
		public ShadowObj()
		{
			Opacity = 127;
		}

		public void Assign(ShadowObj value)
		{
			// Copying Color also copies the alpha, which is where the opacity is stored.
			this.Color = value.Color;
			this.Offset.X = value.Offset.X;
			this.Offset.Y = value.Offset.Y;
			type = value.type;
		}
		public void WriteToStream(Stream S)
		{
			BinaryWriter sw = new BinaryWriter(S);
			sw.Write((byte)this.type);
			sw.Write(this.Color.ToArgb());
			sw.Write(this.Offset.X);
			sw.Write(this.Offset.Y);
			// Written after the ARGB colour, and read back last in LoadFromStream, where it
			// overrides the alpha from the colour.
			sw.Write(Opacity);
		}
		public void LoadFromStream(Stream S)
		{
			BinaryReader sr = new BinaryReader(S);
			this.type = (ShadowType) sr.ReadByte();
			this.Color = System.Drawing.Color.FromArgb(sr.ReadInt32());
			this.Offset.X = sr.ReadInt32();
			this.Offset.Y = sr.ReadInt32();
			Opacity = sr.ReadByte();
		}
	}
	public class BackDropObj
	{
		public BackDropObj()
		{
	
		}
	}
}
