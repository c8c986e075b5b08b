/*
 * Holds subtitle characters as small records (a character code, font and style indexes, and a
 * signed pre-offset) plus a list that saves and loads them as a count followed by fixed 5-byte
 * records. CharWidth is neither serialized nor copied by Assign, so layout code must fill it in
 * before GetCodesWidth gives useful totals.
 */
using System;
using System.IO;
using System.Collections;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// CharCode字幕中的字符，StyleCode对应于一个已知的样式，PreOffset是相对于上一个字符的X偏移量
	/// </summary>
	public class CharObject
	{
		//字符
		public ushort CharCode;
		//字体样式对应的code
		public byte FontCode;
		//演示样式对应的code
		public byte StyleCode;
		//预偏移，用于文字的对齐
		public sbyte PreOffset;

		public int CharWidth=0;

		public CharObject()
		{
			CharCode=32;
			FontCode=0;
			StyleCode=0;
			PreOffset=0;
		}

		public void WriteToStream(Stream S)
		{
			BinaryWriter Writer=new BinaryWriter(S);
			Writer.Write(CharCode);
			Writer.Write(FontCode);
			Writer.Write(StyleCode);
			// The sbyte is written as its raw byte, so -3 goes out as 253 and LoadFromStream casts
			// it back to -3.
			Writer.Write((byte)PreOffset);
		}

		public void LoadFromStream(Stream S)
		{
			BinaryReader Reader=new BinaryReader(S);
			CharCode=(ushort)Reader.ReadInt16();
			FontCode=Reader.ReadByte();
			StyleCode=Reader.ReadByte();
			PreOffset=(sbyte)Reader.ReadByte();
		}

		public void Assign(CharObject value)
		{
			CharCode=value.CharCode;
			FontCode=value.FontCode;
			StyleCode=value.StyleCode;
			PreOffset=value.PreOffset;
		}
	}

	public class CharArray
	{
		private ArrayList m_Array=new ArrayList(); 
		
		public int Add(CharObject Value)
		{
			m_Array.Add(Value);
			return m_Array.Count-1;
		}

		public int Insert(int index, CharObject Value)
		{              
			m_Array.Insert(index, Value);
			return index; 
		}

		public void Remove(int index) 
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

		public CharObject this[int index]  
		{
			get
			{
				// Out-of-range reads return null instead of throwing, and out-of-range writes are
				// ignored.
				if((index < 0) || (index >= m_Array.Count))
					return null;
				return((CharObject)m_Array[index]);
			}
			set
			{
				if((index >= 0) && (index < m_Array.Count))					
					m_Array[index]=value;            
			}
		}

		public void WriteToStream(Stream S)
		{
			BinaryWriter Writer=new BinaryWriter(S);
			int size=m_Array.Count,i;
			// Layout is an Int32 count, then each CharObject's record in order; LoadFromStream
			// reads the same layout and replaces the current contents.
			Writer.Write(size);
			for (i=0;i<size;i++)
				((CharObject)m_Array[i]).WriteToStream(S);
		}

		public void LoadFromStream(Stream S)
		{
			BinaryReader Reader=new BinaryReader(S);
			m_Array.Clear();
			int Count=Reader.ReadInt32();
			for (int i=0;i<Count;i++)
			{
				CharObject er=new CharObject();
				er.LoadFromStream(S);
				m_Array.Add(er);
			}
		}

		public void Assign(CharArray value)
		{
			this.Clear();
			for (int i=0;i<value.Count;i++)
			{
				CharObject vl=new CharObject();
				// Copies field by field into new objects, so the two arrays share no CharObject
				// instances.
				vl.Assign(value[i]);
				this.Add(vl);
			}
		}

		public void Clear()
		{
			m_Array.Clear();
		}

		//取得一系列字符[start..End]的总长度
		public int GetCodesWidth(int Start, int End)
		{			
			if (Count==0) return 0;
			if (Start<0 || End<0) return 0;
			// End is clamped to the last index, so End=99 on 3 characters sums indexes 0..2, and a
			// Start past End gives 0. Each character adds CharWidth+PreOffset, so widths 10 and 12
			// with offsets 1 and -2 give 11+10=21.
			if (End>=Count) End=Count-1;
			int Ret=0;

			for (int i=Start;i<=End;i++)
			{
				CharObject ch=(CharObject)m_Array[i];
				Ret+=ch.CharWidth+ch.PreOffset;
			}
			return Ret;
		}
	}
}
