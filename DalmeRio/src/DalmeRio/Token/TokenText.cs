/*
 * A text token carrying a string and a horizontal alignment, written after the shared header of
 * the base token type.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using TokenLibrary.Token;

namespace DalmeRio.Token
{
    class TokenText:TokenLibrary.Token.Token
    {
        private string m_strTokenString = "";

        public string Text
        {
            get { return m_strTokenString; }
            set { m_strTokenString = value; }
        }

        private StringAlignment m_strTokenHAlignment = StringAlignment.Near;

        public StringAlignment HAlignment
        {
            get { return m_strTokenHAlignment; }
            set { m_strTokenHAlignment = value; }
        }

        public TokenText()
            : base()
        {
            this.TokenType = (byte)TokenTypes.TokenText;
            this.Text = "Text";
            this.HAlignment = StringAlignment.Near;
        }

        public override MemoryStream WriteToStream()
        {
            MemoryStream ms = WriteHeaderToStream();
            BinaryWriter bw = new BinaryWriter(ms);

            ASCIIEncoding ascii = new ASCIIEncoding();


            // The length counts the text bytes plus the three bytes after it: two reserved bytes
            // and one alignment byte. For example, "Text" gives 4 + 3 = 7. ASCIIEncoding turns
            // each non-ASCII character into a single '?', so the count matches the bytes written.
            Int32 len = ascii.GetByteCount(m_strTokenString) + 3;
            bw.Write(len);

            bw.Write((byte)0xFF);           // Reserved for dot settings
            bw.Write((byte)0xFF);           // Reserved for dot settings


            // The alignment is stored as one byte: Near 0, Center 1, Far 2.
            bw.Write((byte)this.m_strTokenHAlignment);
            bw.Write(ascii.GetBytes(m_strTokenString));

            return ms;
        }
    }
}
