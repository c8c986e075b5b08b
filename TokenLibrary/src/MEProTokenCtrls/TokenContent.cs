/*
 * Holds one stored token record in memory: the full token data, optional compact data and the
 * descriptive fields beside them. Both constructors set the fields first and then build TokenData
 * from them with GenerateTokenHeader, so a new record already starts with a header. Later changes
 * to Name, Duration or DisplaySize do not rewrite TokenData; only setData replaces it.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace TokenLibrary.MEProTokenCtrls
{
    /// <summary>
    /// A stored token: its full data ("~~~TOKE2" token list), the compact data that goes to the
    /// sign, a thumbnail, group, sign size and duration. DalmeRio's TokenListContent is this
    /// record.
    /// </summary>
    public class TokenContent
    {
        #region Members

        private byte[] TokenData;
        private byte[] TokenCompactData;
        private int mId;
        private string mName;
        private Image mImage;
        private string mGroup;
        private Size mDisplaySize;
        private int mDuration;
        /// <summary>
        /// Eight ASCII characters, so the signature takes exactly the 8 bytes noted in
        /// GenerateTokenHeader.
        /// </summary>
        public static string m_TokenSignature = "~~~TOKE2";

        public int ID
        {
            get { return mId; }
            set { mId = value; }
        }
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        public Image TokenImage
        {
            get { return mImage; }
            set { mImage = value; }
        }
        public string Group
        {
            get { return mGroup; }
            set { mGroup = value; }
        }
        public Size DisplaySize
        {
            get { return mDisplaySize; ; }
            set { mDisplaySize = value; }
        }
        public int Duration
        {
            get { return mDuration; }
            set { mDuration = value; }
        }
        #endregion

        #region Constructor(s)

        public TokenContent()
        {
            this.ID = 0;
            this.Name = "...";
            // The thumbnail is 64 by 48 here while DisplaySize stays 0 by 0; the sized constructor
            // uses one size for both.
            this.TokenImage = new Bitmap(64, 48);
            this.Group = "None";
            this.DisplaySize = new Size(0,0);
            this.Duration = 5;
            // Must come after the assignments above, because the header reads Name, Duration and
            // DisplaySize.
            this.TokenData = GenerateTokenHeader();
        }

        public TokenContent(int w, int h)
        {
            this.ID = 0;
            this.Name = "...";
            this.TokenImage = new Bitmap(w, h);
            this.Group = "None";
            this.DisplaySize = new Size(w, h);
            this.Duration = 5;
            this.TokenData = GenerateTokenHeader();
        }

        #endregion

        #region Functions

        public byte[] getData()
        {
            return this.TokenData;
        }

        /// <summary>
        /// A null array is refused with false and the previous data stays. Any other array is kept
        /// by reference, not copied.
        /// </summary>
        public bool setData(byte[] data)
        {
            if (data != null)
            {
                this.TokenData = data;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null until set; null is stored as it is (the database keeps it as NULL).
        /// </summary>
        public byte[] getCompactData()
        {
            return this.TokenCompactData;
        }

        public void setCompactData(byte[] data)
        {
            this.TokenCompactData = data;
        }

        /// <summary>
        /// Layout: signature, name length as a 4-byte int, the name, then duration, width, height
        /// and a zero int as reserve, all little-endian as BinaryWriter writes them. For the
        /// default record the name "..." gives 8 + 4 + 3 + 4 + 4 + 4 + 4 = 31 bytes.
        /// </summary>
        public byte[] GenerateTokenHeader()
        {
            using (MemoryStream m = new MemoryStream())
            {
                BinaryWriter wrtr = new BinaryWriter(m);
                ASCIIEncoding encode = new ASCIIEncoding();

                wrtr.Write(encode.GetBytes(m_TokenSignature));			//8bytes
                // ASCII encodes each character as one byte, so this count equals the name's
                // length.
                wrtr.Write(encode.GetByteCount(this.Name));		//4bytes
                wrtr.Write(encode.GetBytes(this.Name)); 	   //xbytes
                wrtr.Write(this.Duration);
                wrtr.Write(this.DisplaySize.Width);                    //4bytes
                wrtr.Write(this.DisplaySize.Height);                   //4bytes
                wrtr.Write(0);                                         //reserve space

                return m.ToArray();
            }
        }

        #endregion
    }
}
