using System.IO;

namespace TokenLibrary.Token
{
    /// <summary>
    /// Represents a variable token.
    /// </summary>
    class TokenVariable:Token
    {
        /// <summary>
        /// The number (index) of the variable that this token represents.
        /// </summary>
        short m_intVarNum;
        public short VariableNum
        {
            get { return m_intVarNum; }
            set { m_intVarNum = value; }
        }

        /// <summary>
        /// Alignment mode for horizontal positioning of rendered variable text.
        /// </summary>
        System.Drawing.StringAlignment m_strTokenHAlignment = System.Drawing.StringAlignment.Near;
        public System.Drawing.StringAlignment HAlignment
        {
            get { return m_strTokenHAlignment; }
            set { m_strTokenHAlignment = value; }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TokenVariable()
        {
            TokenType = (int)TokenTypes.Variable;
            HAlignment = System.Drawing.StringAlignment.Near;
            m_intVarNum = -1;
        }

        /// <summary>
        /// The layout after the header is a 2-byte variable number then 1 byte of alignment;
        /// readers must keep this order.
        /// </summary>
        public override System.IO.MemoryStream WriteToStream()
        {
            MemoryStream msRetVal = WriteHeaderToStream();
            BinaryWriter bw = new BinaryWriter(msRetVal);
            
            bw.Write(m_intVarNum);
            // Cast to byte so the enum takes one byte rather than four.
            bw.Write((byte)m_strTokenHAlignment);

            return msRetVal;
        }
    }
}
