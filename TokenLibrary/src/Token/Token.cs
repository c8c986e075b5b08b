using System.IO;

namespace TokenLibrary.Token
{
    /// <summary>
    /// Kinds of token, written as the first byte of each token's header. 0 is the date and time
    /// token (TokenDateTime).
    /// </summary>
    public enum TokenTypes
    {
        TokenText = 1,
        Variable = 2,
        Image = 3
    }

    /// <summary>
    /// Base of the tokens a token list (TokenList) holds: the kind and the place on the sign.
    /// Each token writes this header and then its own data.
    /// </summary>
    public abstract class Token
    {
        private byte m_byteTokenType;
        private int m_intPosX = 0;
        private int m_intPosY = 0;
        private int m_intWidth = 0;
        private int m_intHeight = 0;

        public byte TokenType
        {
            get { return m_byteTokenType; }
            set { m_byteTokenType = value; }
        }

        public int PosX
        {
            get { return m_intPosX; }
            set { m_intPosX = value; }
        }

        public int PosY
        {
            get { return m_intPosY; }
            set { m_intPosY = value; }
        }

        public int Width
        {
            get { return m_intWidth; }
            set { m_intWidth = value; }
        }

        public int Height
        {
            get { return m_intHeight; }
            set { m_intHeight = value; }
        }

        /// <summary>
        /// Header layout: 1 byte token type, then X, Y, width and height as 4-byte ints (17
        /// bytes). The stream is returned at its end so the token appends its own data.
        /// </summary>
        protected MemoryStream WriteHeaderToStream()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ms);
            writer.Write(m_byteTokenType);
            writer.Write(m_intPosX);
            writer.Write(m_intPosY);
            writer.Write(m_intWidth);
            writer.Write(m_intHeight);
            return ms;
        }

        public abstract MemoryStream WriteToStream();
    }
}
