/*
 * Wraps a System.Drawing.Font so a font can be rebuilt from a family name, size and style, with
 * fallbacks when the family or style is absent. FontArray keeps a deduplicated list that
 * characters index by byte. It serializes each font as size, style and UTF-16 name, and recreates
 * it through the MyFont constructor on load.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// 自定义的字体类
	/// </summary>
	public class MyFont
	{
		public Font font=null;//系统的字体类
		public MyFont(string FamilyName, float emSize, FontStyle style)
		{
			FontFamily[] fonts=FontFamily.Families;
			if (font!=null)
			{
				font.Dispose();
				font=null;
			}
			// Matches installed families by exact name. If the requested style is unavailable, it
			// tries Regular, Bold, Italic, Strikeout, then Underline, stopping at the first one
			// the family has.
			for (int j=0;j<fonts.Length;j++)
			{
				if (fonts[j].Name==FamilyName)
				{
					if (fonts[j].IsStyleAvailable(style))
						font=new Font(fonts[j].Name,emSize,style);
					else if (fonts[j].IsStyleAvailable(FontStyle.Regular))
						font=new Font(fonts[j].Name,emSize);
					else if (fonts[j].IsStyleAvailable(FontStyle.Bold))
						font=new Font(fonts[j].Name,emSize,FontStyle.Bold);
					else if (fonts[j].IsStyleAvailable(FontStyle.Italic))
						font=new Font(fonts[j].Name,emSize,FontStyle.Italic);
					else if (fonts[j].IsStyleAvailable(FontStyle.Strikeout))
						font=new Font(fonts[j].Name,emSize,FontStyle.Strikeout);
					else if (fonts[j].IsStyleAvailable(FontStyle.Underline))
						font=new Font(fonts[j].Name,emSize,FontStyle.Underline);
					break;
				}
			}
			// Reached when no family has that name or none of the tried styles exist. It uses a
			// fixed family name with the requested style, in points.
			if (font==null)
			{
				font=new Font("Microsoft Sans Sherif",emSize,style,GraphicsUnit.Point);
			}
		}

		public MyFont(Font val)
		{
			if (font!=null) font.Dispose();
			// Builds a separate Font from val's name, size, style and unit, so this MyFont does
			// not hold val itself.
			font=new Font(val.Name,val.Size,val.Style,val.Unit);
		}

		/// <summary>
		/// Neither Assign disposes the old Font: a control may still show it (the text box's font).
		/// </summary>
		public void Assign(MyFont val)
		{
			font=new Font(val.font.Name,val.font.Size,val.font.Style,val.font.Unit);
		}

		public void Assign(System.Drawing.Font val)
		{
			font=new Font(val.Name,val.Size,val.Style,val.Unit);
		}
	}

	public class FontArray
	{
		private ArrayList m_Array=new ArrayList(); 
		
		public int GetFontIndex(MyFont Value)
		{
			for (int i=0;i<Count;i++)
			{
				MyFont font1=this[i];
				// Unit is not compared, so 12 points and 12 pixels of one family and style count
				// as the same font.
				if (Value.font.Name==font1.font.Name && Value.font.Size==font1.font.Size && Value.font.Style==font1.font.Style)
					return i;
			}

			return -1;
		}

		/// <summary>
		/// 添加一个Font类
		/// </summary>
		/// <param name="Value"></param>
		/// <returns></returns>
		public int Add(MyFont Value)
		{
			int index=GetFontIndex(Value);
			if (index==-1)
			{
				// Stores Value itself, not a copy.
				m_Array.Add(Value);
				return m_Array.Count-1;
			}
			else 
				return index;
		}

		public int Insert(int index, MyFont Value)
		{              
			m_Array.Insert(index, Value);
			return index; 
		}

		private void Remove(int index) 
		{
			m_Array.RemoveAt(index);
		}

		public int Count
		{
			get
			{
				return m_Array.Count;
			}
		}

		public MyFont this[int index]  
		{
			get
			{
				if((index < 0) || (index >= m_Array.Count))
					return null;
				return((MyFont)m_Array[index]);
			}
			set
			{
				if((index >= 0) && (index < m_Array.Count))					
					m_Array[index]=value;            
			}
		}

		public Font GetFont(byte index)
		{
			// No range check here: an index at or beyond Count throws.
			MyFont fn=((MyFont)m_Array[index]);
			return fn.font;
		}

		public void Assign(FontArray value)
		{
			this.Clear();
			for (int i=0;i<value.Count;i++)
			{
				MyFont vl=new MyFont(value[i].font);
				// Copies go through Add, so entries equal by name, size and style collapse into
				// one and later indexes can shift.
				this.Add(vl);
			}
		}

		public void WriteToStream(Stream S)
		{
			int i;
			BinaryWriter Writer=new BinaryWriter(S);
			System.Text.UnicodeEncoding Uni=new System.Text.UnicodeEncoding();
			Writer.Write(Count);
			for (i=0;i<Count;i++)
			{
				MyFont fn=(MyFont)m_Array[i];
				// Layout per font is the size widened to a double, the style as one byte, then the
				// UTF-16 little-endian name preceded by its byte length; "Arial" takes 10 name
				// bytes.
				double sz=fn.font.Size;
				Writer.Write(sz);
				Writer.Write((byte)fn.font.Style);
				byte [] sdata=Uni.GetBytes(fn.font.Name);
				Writer.Write(sdata.Length);
				Writer.Write(sdata);
			}
		}

		public void LoadFromStream(Stream S)
		{
			BinaryReader Reader=new BinaryReader(S);
			MEUtils Ut=new MEUtils();
			m_Array.Clear();
			int Count=Reader.ReadInt32();
			for (int i=0;i<Count;i++)
			{
				double emSize=Reader.ReadDouble();
				FontStyle fnStyle=(System.Drawing.FontStyle)Reader.ReadByte();
				int bcount=Reader.ReadInt32();
				// A negative length, or one larger than the bytes left in a seekable stream,
				// throws InvalidDataException before the name is read.
				if (bcount<0 || (S.CanSeek && bcount>S.Length-S.Position))
					throw new InvalidDataException();
				byte [] by=Reader.ReadBytes(bcount);
				System.Text.UnicodeEncoding Uni=new System.Text.UnicodeEncoding();
				string fnName=Uni.GetString(by);
				// Rebuilds through the MyFont constructor, so a family not installed on this
				// machine comes back as the fallback font.
				MyFont er=new MyFont(fnName,(float)emSize,fnStyle);
				m_Array.Add(er);
			}
		}

		public void Clear()
		{
			m_Array.Clear();
		}
	}
}
