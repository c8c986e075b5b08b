/*
 * Holds one content entry of a schedule: an id, a content type, a local file path with a derived
 * display name, optional raw bytes and a hash string. toStream and fromStream write and read these
 * fields in one fixed binary order, so the two methods must change together. fromRawTokenStream
 * fills a token item from raw bytes instead, identifying it by an 8-byte ASCII signature at the
 * front.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace GalraNo.Scheduler
{
    /// <summary>
    /// Interface of a media entry object
    /// For text Editor, the media entry can be text
    /// For multimedia Editor, media can be text,image,video
    /// For GPC Editor, the media can be GPC
    /// </summary>
    public class MediaItem
    {
        
        private int m_ID;
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public enum ContentType
        {
            Video = 0,
            Token = 1,
            Image = 2,
            GPC = 3
        }

        private ContentType m_ItemType;

        public ContentType MediaType
        {
            get { return m_ItemType; }
            set { m_ItemType = value; }
        }

        /// <summary>
        /// Setting the path also sets the display name. "C:\\clips\\intro.mp4" gives "intro" if the
        /// file exists, and "[Not Exist] - intro" otherwise. fromStream writes the backing field
        /// directly, so a name loaded from a stream is not overwritten.
        /// </summary>
        public string strFilePath
        {
            get { return m_strFilePath; }
            set {
                m_strFilePath = value;
                if (File.Exists(value))
                {
                    strItemName = Path.GetFileNameWithoutExtension(value);
                }
                else
                {
                    strItemName = "[Not Exist] - " + Path.GetFileNameWithoutExtension(value);
                }
            
            }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }

        public string strItemName
        {
            get { return m_strItemName; }
            set { m_strItemName = value; }
        }

        public string GetItemHash()
        {
            return m_strHash;
        }

        public void SetItemHash(string hash)
        {
            m_strHash = hash;
        }

        public MediaItem()
		{
            
		}

        /// <summary>
        /// Field order is: ID as Int32, name as a length-prefixed string, type as Int32, path as a
        /// string, then the data length as Int32 followed by the bytes. Null data is written as
        /// length 0. The returned stream is positioned at its end, so a reader must rewind it
        /// first.
        /// </summary>
        public System.IO.MemoryStream toStream()
        {
            MemoryStream sMS = new MemoryStream();
            BinaryWriter sBW = new BinaryWriter(sMS);
            sBW.Write(m_ID);
            sBW.Write(m_strItemName);
            sBW.Write((int)MediaType);
            sBW.Write(m_strFilePath);
            
            if (data != null)
            {
                sBW.Write(data.Length);
                sBW.Write(data);
            }
            else
                sBW.Write(0);

            return sMS;
        }

        /// <summary>
        /// The fields are read in the same order toStream writes them. A length of 0 leaves the
        /// existing data unchanged rather than clearing it. The method returns true whenever it
        /// finishes; reading past the end throws instead.
        /// </summary>
        public bool fromStream(System.IO.Stream stream)
        {

            BinaryReader sBR = new BinaryReader(stream);
            
            int len = 0;
            m_ID = sBR.ReadInt32();
            m_strItemName = sBR.ReadString();
            MediaType = (ContentType)sBR.ReadInt32();
            m_strFilePath = sBR.ReadString();
            len = sBR.ReadInt32();
            if (len > 0)
                data = sBR.ReadBytes(len);
            
            return true;
        }

        /// <summary>
        /// Both signatures are exactly 8 ASCII characters, which is the number of bytes
        /// fromRawTokenStream compares.
        /// </summary>
        public const string TokenSignature1 = "~~~TOKEN";
        public const string TokenSignature2 = "~~~TOKE2";
        /// <summary>
        /// The type becomes Token before any check, so it stays Token even when the method returns
        /// false.
        /// </summary>
        public bool fromRawTokenStream(System.IO.MemoryStream stream)
        {

            MediaType = ContentType.Token;
            long len = stream.Length;
            byte[] read_data = new byte[len];
            long current = stream.Position;
            int length = (int)len;
            // The read asks for stream.Length bytes starting at the current position, so the
            // buffer is filled only when the position is 0. Otherwise the counts differ and the
            // method returns false without setting data.
            if (len == stream.Read(read_data, 0, length))
            {
                data = read_data;
                // The whole buffer is already kept as data, and the stream is rewound so the
                // signature and name can be parsed from the same bytes.
                stream.Seek(current, SeekOrigin.Begin);
                ASCIIEncoding e = new ASCIIEncoding();
                byte[] sig = new byte[8];
                stream.Read(sig, 0, 8);
                string signature = e.GetString(sig, 0, 8);
                if (signature.CompareTo(TokenSignature1) == 0)
                {
                    m_strItemName = "TOKEN";

                    return true;
                }
                else if (signature.CompareTo(TokenSignature2) == 0)
                {
                    BinaryReader sBR = new BinaryReader(stream);
                    int strLen = sBR.ReadInt32();
                    byte[] strBytes = sBR.ReadBytes(strLen);
                    //need to read name
                    m_strFilePath = "";
                    m_strItemName = e.GetString(strBytes);
                    
                    return true;
                }
            }
            return false;
        }
        private byte[] data = null;
        private string m_strFilePath = "";
        private string m_strItemName = "";
        private string m_strHash = "";

    }
}
