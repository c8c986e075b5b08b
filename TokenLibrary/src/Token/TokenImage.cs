using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TokenLibrary.Token
{
    /// <summary>
    /// Represents an image token: one or more pictures shown in the token's rectangle.
    /// </summary>
    public class TokenImage : Token
    {
        private List<Image> m_listImage = new List<Image>();

        public List<Image> ImageList
        {
            get { return m_listImage; }
        }

        public TokenImage()
        {
            TokenType = (byte)TokenTypes.Image;
        }

        /// <summary>
        /// The layout after the header is a 4-byte picture count, then for each picture a 4-byte
        /// length and that many bytes of PNG.
        /// </summary>
        public override MemoryStream WriteToStream()
        {
            MemoryStream ms = WriteHeaderToStream();
            BinaryWriter bw = new BinaryWriter(ms);
            bw.Write(m_listImage.Count);
            foreach (Image img in m_listImage)
            {
                using (MemoryStream png = new MemoryStream())
                {
                    img.Save(png, ImageFormat.Png);
                    bw.Write((Int32)png.Length);
                    bw.Write(png.ToArray());
                }
            }
            return ms;
        }
    }
}
