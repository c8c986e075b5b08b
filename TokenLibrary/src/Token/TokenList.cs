/*
 * Serializes a collection of Token objects, plus a hint, duration and width/height values, into
 * one binary block held in memory. The public fields and properties are set first, then
 * WriteToStream writes a header followed by each token's own serialized bytes, in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace TokenLibrary.Token
{
    public class TokenList
    {
        #region data members
        /// <summary>
        /// Written as raw ASCII bytes with no length prefix, so these eight bytes start every
        /// stream.
        /// </summary>
        public static string m_TokenSignature = "~~~TOKE2";
        private String m_strHint = "";
        private int m_intDuration = 0;
        private int m_intWidth = 0;
        private int m_intHeight = 0;
        public List<Token> m_TokenList;

        public String Hint
        {
            get { return m_strHint; }
            set { m_strHint = value; }
        }

        public int Duration
        {
            get { return m_intDuration; }
            set { m_intDuration = value; }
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
        #endregion
        /// <summary>
        /// New lists default to 96 by 48, duration 5, with no tokens.
        /// </summary>
        public TokenList(){
            m_intWidth = 96;
            m_intHeight = 48;
            m_TokenList = new List<Token>();
            m_intDuration = 5;
        }

        public MemoryStream WriteToStream()
        { 
            MemoryStream ms = new MemoryStream();
            BinaryWriter BinWriter = new BinaryWriter(ms);
            ASCIIEncoding ASCII = new ASCIIEncoding(); 

            BinWriter.Write(ASCII.GetBytes(m_TokenSignature));//the signature of token file
            // Write(byte[]) adds no length, so the byte count goes first; hint "abc" writes 3,
            // then three bytes.
            BinWriter.Write(ASCII.GetByteCount(m_strHint));//the length of hint.
            BinWriter.Write(ASCII.GetBytes(m_strHint));//write the hint to the file
            BinWriter.Write(m_intDuration);
            BinWriter.Write(m_intWidth);
            BinWriter.Write(m_intHeight);
            BinWriter.Write(m_TokenList.Count);
            for (int i = 0; i < m_TokenList.Count; i ++) {
                // Token bytes follow one another with no per-token length between them.
                BinWriter.Write(m_TokenList[i].WriteToStream().ToArray());
            } 

            // The stream is left positioned at its end; ToArray still returns everything, but
            // reading needs Position reset to 0.
            return ms;
        }
    }
}
