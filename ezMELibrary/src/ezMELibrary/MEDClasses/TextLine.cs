/*
 * Holds one subtitle line: its character codes, display settings and a cached bitmap.
 * ParseForTokens turns brace tokens in a code list into expanded characters and records the
 * resulting plain text in lasttext. LoadFromStream, WriteToStream and Assign handle the settings
 * and codes but not the bitmap or lasttext.
 */
using System;
using System.IO;

namespace ezMELibrary.MEDClasses
{
	/// <summary>
	/// 一个JSub的行，包含以下信息
	/// 1，一系列的字符代码（如果是由标签转化的字符，Style和Font参数将不同）
	/// 2，行参数
	/// 3，缓存的一个bitmap信息
	/// </summary>
	public class TextLine
	{
		private byte AppearCode;
		private byte DisappearCode;
		private byte AppearSpeed;
		private byte DisappearSpeed;
		/// <summary>
		/// 行对齐方式
		/// </summary>
		public TextAlignment lineAlignment;
		private ushort WaitSecs;
		/// <summary>
		/// 行偏移,相对于字幕框的
		/// </summary>
		public sbyte LineOffset=0;
		private JBitmap m_Bitmap;
 		/// <summary>
		/// 上一次的添加文本
		/// </summary>
		public string lasttext="";
		private CharArray m_Codes=new CharArray();

		public JBitmap GetBitmap()
		{
			return m_Bitmap;
		}

		public void SetBitmap(JBitmap bitmap)
		{
			// Wraps the source's bitmap in a new JBitmap and carries its smooth flag over.
			m_Bitmap=new JBitmap(bitmap.GetBitmap());
			m_Bitmap.smooth=bitmap.smooth;
		}

		public CharArray GetCodes()
		{
			return m_Codes;
		}

		public CharArray ParseForTokens(CharArray codes, float tempC)
		{
			string tokenText="";
			bool inToken=false;
			int tokenStart=0;
			string token="";
			CharArray ret=new CharArray();
			MEUtils Ut=new MEUtils();
			// Each call rebuilds lasttext from scratch so it matches the returned array.
			lasttext="";
			for (int i=0;i<codes.Count;i++)
			{
				char ch=Convert.ToChar(codes[i].CharCode);
				CharObject co;
				switch (ch)
				{
					case '{':
						if (!inToken)
						{
							inToken=true;
							tokenStart=i;
							token="";
						}
						else if (tokenStart==i-1)
						{
							co=new CharObject();
							co.Assign(codes[i]);
							ret.Add(co);
							lasttext+=ch;
							inToken=false;
						}
						else
							token+=ch;
						break;
					case '}':
						// The token name is expanded by GetTokenText with tempC, and each output
						// character takes its font, style and offset from the '}' code.
						tokenText=Ut.GetTokenText(token,tempC);
						for (int j=0;j<tokenText.Length;j++)
						{
							co=new CharObject();
							co.Assign(codes[i]);
							co.CharCode=tokenText[j];
							lasttext+=tokenText[j];
							ret.Add(co);
						}
						inToken=false;
						break;
					default:
						// Characters after a '{' that is never closed are collected into token but
						// never emitted.
						if (inToken)
							token+=ch;
						else
						{
							co=new CharObject();
							co.Assign(codes[i]);
							ret.Add(co);
							lasttext+=ch;
						}
						break;
				}
			}
			return ret;
		}

		public void LoadFromStream(Stream S)
		{
			BinaryReader Reader=new BinaryReader(S);
			// The fixed 8-byte header holds four bytes of codes and speeds, a 16-bit wait, the
			// signed offset and the alignment byte, followed by the CharArray; WriteToStream uses
			// the same order.
			AppearCode=Reader.ReadByte();
			DisappearCode=Reader.ReadByte();
			AppearSpeed=Reader.ReadByte();
			DisappearSpeed=Reader.ReadByte();
			WaitSecs=(ushort)Reader.ReadInt16();
			LineOffset=Reader.ReadSByte();
			lineAlignment=(TextAlignment)Reader.ReadByte();
			m_Codes.LoadFromStream(S);
		}

		public void WriteToStream(Stream S)
		{
			BinaryWriter Writer=new BinaryWriter(S);
			Writer.Write(AppearCode);
			Writer.Write(DisappearCode);
			Writer.Write(AppearSpeed);
			Writer.Write(DisappearSpeed);
			Writer.Write(WaitSecs);
			Writer.Write(LineOffset);
			Writer.Write((byte)lineAlignment);
			m_Codes.WriteToStream(S);
		}

		public void Assign(TextLine Value)
		{
			AppearCode=Value.AppearCode;
			DisappearCode=Value.DisappearCode;
			AppearSpeed=Value.AppearSpeed;
			DisappearSpeed=Value.DisappearSpeed;
			WaitSecs=Value.WaitSecs;
			LineOffset=Value.LineOffset;
			lineAlignment=Value.lineAlignment;
			m_Codes.Assign(Value.m_Codes);
		}
	}
}
