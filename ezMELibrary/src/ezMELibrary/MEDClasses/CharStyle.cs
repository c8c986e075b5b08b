/*
 * Describes a subtitle text style as a background colour plus shadow, outline and fill parts, with
 * opacity kept in the alpha of the fill's first colour. Styles compare by value through == and !=,
 * and CharStyleArray uses this to keep one stored copy per distinct style and hand back its index.
 * Both classes serialize in a fixed order that LoadFromStream must read back in the same order.
 */
using System;
using System.IO;
using System.Drawing;

namespace ezMELibrary.MEDClasses
{
	//简单的Style对象，用来记载字幕中文字的样式
	public class CharStyle
	{
		/// <summary>
		/// Compares by value, not by reference. From the fill only Color1 counts, with its alpha
		/// checked through Opacity. Shadow offset, RGB and opacity, and outline RGB and thickness
		/// also count.
		/// </summary>
		public static bool operator ==(CharStyle s1, CharStyle s2)
		{
			if (s1.BackColor != s2.BackColor) return false;
			if (s1.Opacity != s2.Opacity) return false;
			if (s1.fill.Color1.R !=s2.fill.Color1.R) return false;
			if (s1.fill.Color1.G !=s2.fill.Color1.G) return false;
			if (s1.fill.Color1.B !=s2.fill.Color1.B) return false;

			if (s1.shadow.Offset.X!=s2.shadow.Offset.X) return false;
			if (s1.shadow.Offset.Y!=s2.shadow.Offset.Y) return false;
			if (s1.shadow.Color.R!=s2.shadow.Color.R) return false;
			if (s1.shadow.Color.G!=s2.shadow.Color.G) return false;
			if (s1.shadow.Color.B!=s2.shadow.Color.B) return false;
			if (s1.shadow.Opacity!=s2.shadow.Opacity) return false;
			
			if (s1.outline.Color.R != s2.outline.Color.R) return false;
			if (s1.outline.Color.G != s2.outline.Color.G) return false;
			if (s1.outline.Color.B != s2.outline.Color.B) return false;
			if (s1.outline.Thickness != s2.outline.Thickness) return false;

			return true;
		}

		/// <summary>
		/// Checks the same fields as == and returns the opposite answer, so any field added to one
		/// must be added to the other.
		/// </summary>
		public static bool operator !=(CharStyle s1, CharStyle s2)
		{
			if (s1.BackColor != s2.BackColor) return true;
			if (s1.Opacity != s2.Opacity) return true;
			if (s1.fill.Color1.R !=s2.fill.Color1.R) return true;
			if (s1.fill.Color1.G !=s2.fill.Color1.G) return true;
			if (s1.fill.Color1.B !=s2.fill.Color1.B) return true;

			if (s1.shadow.Offset.X!=s2.shadow.Offset.X) return true;
			if (s1.shadow.Offset.Y!=s2.shadow.Offset.Y) return true;
			if (s1.shadow.Color.R!=s2.shadow.Color.R) return true;
			if (s1.shadow.Color.G!=s2.shadow.Color.G) return true;
			if (s1.shadow.Color.B!=s2.shadow.Color.B) return true;
			if (s1.shadow.Opacity!=s2.shadow.Opacity) return true;

			if (s1.outline.Color.R != s2.outline.Color.R) return true;
			if (s1.outline.Color.G != s2.outline.Color.G) return true;
			if (s1.outline.Color.B != s2.outline.Color.B) return true;
			if (s1.outline.Thickness != s2.outline.Thickness) return true;

			return false;
		}

		public Color BackColor=Color.Transparent;
		public ShadowObj shadow=new ShadowObj();
		public OutLineObj outline=new OutLineObj();
		public FillEffect fill=new FillEffect();

		public CharStyle()
		{
			shadow.Offset.X =0;
			shadow.Offset.Y =0;
		}

		public void Assign(CharStyle Value)
		{
			shadow.Assign(Value.shadow);
			fill.Assign(Value.fill);
			outline.Assign(Value.outline);
			BackColor=Value.BackColor;
			Opacity=Value.Opacity;
		}

		public byte Opacity
		{
			set 
			{
				// Replaces only the alpha of fill.Color1: Opacity=128 on (255,10,20,30) gives
				// (128,10,20,30).
				fill.Color1=Color.FromArgb(value,fill.Color1.R,fill.Color1.G,fill.Color1.B);
			}
			get
			{
				return fill.Color1.A;
			}
		}

		public void WriteToStream(Stream S)
		{
			BinaryWriter Writer=new BinaryWriter(S);
			// BackColor goes out as one Int32 ARGB value. Opacity has no field of its own because
			// it lives in fill.Color1.
			Writer.Write(BackColor.ToArgb());
			shadow.WriteToStream(S);
			outline.WriteToStream(S);
			fill.WriteToStream(S);
		}

		public void LoadFromStream(Stream S)
		{
			BinaryReader Reader=new BinaryReader(S);
			BackColor=Color.FromArgb(Reader.ReadInt32());
			shadow.LoadFromStream(S);
			outline.LoadFromStream(S);
			fill.LoadFromStream(S);
		}
	}

	//CharStyle数组
	public class CharStyleArray
	{
		private System.Collections.ArrayList m_Array=new System.Collections.ArrayList(); 

		public int GetStyleIndex(CharStyle st)
		{
			for (int i=0;i<Count;i++)
			{
				// Linear search with the value ==, so a match is any stored style whose compared
				// fields are equal.
				if (st==this[i]) return i;
			}

			return -1;
		}
		
		public int Add(CharStyle Value)
		{
			// Adds a style only if no equal one is stored, and stores a copy, so later edits to
			// Value don't reach the array. An existing match returns its old index.
			int index=GetStyleIndex(Value);
			if (index>=0) return index;
			CharStyle fs=new CharStyle();
			fs.Assign(Value);
			m_Array.Add(fs);
			return m_Array.Count-1;
		}

		/// <summary>
		/// Takes a byte, so only indexes 0 to 255 can be removed.
		/// </summary>
		public void Remove(byte index) 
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

		public CharStyle this[int index]  
		{
			get
			{
				if((index < 0) || (index >= m_Array.Count))
					return null;
				return((CharStyle)m_Array[index]);
			}
			set
			{
				if((index >= 0) && (index < m_Array.Count))					
					m_Array[index]=value;            
			}
		}

		public CharStyle GetStyle(byte index)
		{
			// Unlike the indexer, there is no range check here: a bad index throws from ArrayList.
			return (CharStyle)m_Array[index];
		}

		public void WriteToStream(Stream S)
		{
			BinaryWriter Writer=new BinaryWriter(S);
			int size=m_Array.Count;
			// Writes an Int32 count, then each style's record; LoadFromStream clears first and
			// reads the same layout.
			Writer.Write(size);
			for (int i=0;i<size;i++)
				((CharStyle)m_Array[i]).WriteToStream(S);
		}

		public void LoadFromStream(Stream S)
		{
			BinaryReader Reader=new BinaryReader(S);
			m_Array.Clear();
			int Count=Reader.ReadInt32();
			for (int i=0;i<Count;i++)
			{
				CharStyle er=new CharStyle();
				er.LoadFromStream(S);
				m_Array.Add(er);
			}
		}

		public void Clear()
		{
			m_Array.Clear();
		}

		public void Assign(CharStyleArray Value)
		{
			m_Array.Clear();
			for (int i=0;i<Value.Count;i++)
				m_Array.Add(Value[i]);
		}
	}
}
