/*
 * Holds one bitmap element of a message page: its rectangle, its flags, its shadow and outline
 * settings, and the source bitmap in CanvasBuf. UpdateCanvas renders CanvasBuf into MessageCanvas
 * in one of three ways: unscaled, scaled to the element's size, or with the element resized to fit
 * the source. getCanvas hands that rendering to the caller, so UpdateCanvas must run before
 * getCanvas shows a new image, size or flag. Shadow and outline settings are stored and
 * serialized, but UpdateCanvas does not draw them. toStream and fromStream write and read the
 * fields in the same order, ending with the source bitmap as length-prefixed BMP bytes.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using System.IO;

namespace MessageEditor
{
    public class MessageElementImage : MessageElement
    {
        /// <summary>
        /// MessageCanvas is the rendered output of UpdateCanvas and matches the element's size.
        /// CanvasBuf holds the source image from setImage or fromStream and can have any size.
        /// </summary>
        private Bitmap MessageCanvas;
        private Bitmap CanvasBuf;

        /// <summary>
        /// Both constructors set this to "Image", and only fromStream changes it afterwards.
        /// </summary>
        private string m_strContent;

        private int m_intType;

        private int m_intMessageId;

        /// <summary>
        /// The element's rectangle in page coordinates. Width and Height also give the output
        /// canvas size, unless AutoSize replaces them with the source's size.
        /// </summary>
        private int m_X;
        private int m_Y;
        private int m_H;
        private int m_W;

        /// <summary>
        /// Both constructors make the background fully transparent (alpha 0), so unpainted parts of
        /// the canvas let earlier page layers show through when the page composes it.
        /// </summary>
        private Color m_colorBK;
        /// <summary>
        /// The stream methods write and read this colour, but UpdateCanvas does not use it.
        /// </summary>
        private Color m_colorContent;

        private bool m_blSelected;
        /// <summary>
        /// Stretch and AutoSize exclude each other. Turning either one on through its property
        /// turns the other off, while turning one off leaves the other unchanged.
        /// </summary>
        private bool m_blStretched;
        private bool m_blAutoSize;

        private bool m_blShadowEnabled;
        private Point m_shadowOffset;
        private byte m_byteShadowTransparency;
        private Color m_colorShadow;

        private Color m_colorOutline;
        private bool m_boolOutlineEnabled;
        private int m_intOutlineSize;


        public Color BKColor
        {
            get
            {
                return m_colorBK;
            }
            set
            {
                m_colorBK = value;
            }
        }

        public override int MessageID
        {
            get
            {
                return m_intMessageId;
            }

            set
            {
                m_intMessageId = value;
            }
        }

        public override int MessageType
        {
            get
            {
                return m_intType;
            }

            set
            {
                m_intType = value;
            }
        }

        public override int X
        {
            get
            {
                return m_X;
            }

            set
            {
                m_X = value;
            }
        }

        public override int Y
        {
            get
            {
                return m_Y;
            }

            set
            {
                m_Y = value;
            }
        }

        public override int Height
        {
            get
            {
                return m_H;
            }

            set
            {
                m_H = value;
            }
        }

        public override int Width
        {
            get
            {
                return m_W;
            }

            set
            {
                m_W = value;
            }
        }

        public override Point Position
        {
            get
            {
                return new Point(m_X, m_Y);
            }

            set
            {
                m_X = value.X;
                m_Y = value.Y;
            }
        }

        public override Size Size
        {
            get
            {
                return new Size(m_W, m_H);
            }

            set
            {
                m_H = value.Height;
                m_W = value.Width;
            }
        }

        public override bool Selected
        {
            get
            {
                return m_blSelected;
            }

            set
            {
                m_blSelected = value;
            }
        }

        public override bool Stretch
        {
            get
            {
                return m_blStretched;
            }

            set
            {
                m_blStretched = value;
                if (value) m_blAutoSize = false;
            }
        }

        public override string MessageContent
        {
            get
            {
                return m_strContent;
            }

            set
            {
            }
        }

        public override bool ShadowEnabled
        {
            get
            {
                return m_blShadowEnabled;
            }

            set
            {
                m_blShadowEnabled = value;
            }
        }

        public override int setMessageContent(int type, string content)
        {
            return (-1);
        }



        public override Boolean AutoSize
        {
            get
            {
                return m_blAutoSize;
            }

            set
            {
                m_blAutoSize = value;
                if (value) m_blStretched = !value;
            }
        }

        public override Point ShadowOffset
        {
            get
            {
                return m_shadowOffset;
            }

            set
            {
                // Rejects an offset unless at least one coordinate is positive. So (0,0) or
                // (-2,-3) keep the previous offset, while (3,-1) is accepted. fromStream assigns
                // m_shadowOffset directly and skips this check.
                if (value.X <= 0 && value.Y <= 0 ) return;
                m_shadowOffset = value;
            }
        }

        public override byte ShadowTransparency
        {
            get
            {
                return m_byteShadowTransparency;
            }

            set
            {
                m_byteShadowTransparency = value;
            }
        }

        public override Color ShadowColor
        {
            get
            {
                return m_colorShadow;
            }

            set
            {
                m_colorShadow = value;
            }
        }

        public override Color OutlineColor
        {
            get
            {
                return m_colorOutline;
            }

            set
            {
                m_colorOutline = value;
            }
        }

        public override bool OutLineEnabled
        {
            get
            {
                return m_boolOutlineEnabled;
            }

            set
            {
                m_boolOutlineEnabled = value;
            }
        }

        public override int OutlineSize
        {
            get
            {
                // Reports 0 while the outline is off, even if a size is stored. toStream writes
                // this getter, so a disabled outline's size is saved as 0.
                if (OutLineEnabled) return m_intOutlineSize;
                return 0;
            }

            set
            {
                m_intOutlineSize = value;
            }
        }

        /// <summary>
        /// Copies the given image into a new bitmap, so the element does not depend on the caller's
        /// image. The element's own size follows the new image only when UpdateCanvas runs with
        /// AutoSize on.
        /// </summary>
        public void setImage(Image img)
        {
            CanvasBuf = new Bitmap(img);
        }


        /// <summary>
        /// Width and height must be positive, because the two bitmaps are created at that size. The
        /// element starts with a transparent background and a blank source, and with neither
        /// Stretch nor AutoSize set.
        /// </summary>
        public MessageElementImage(int x, int y, int width, int height, int type, string content)
        {
            m_X = x;
            m_Y = y;
            m_H = height;
            m_W = width;
            MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBuf = new Bitmap(m_W, m_H);
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0,0,0,0);
            m_intType = MessageElement.Message_Image;
            m_strContent = "Image";
        }

        /// <summary>
        /// Creates a 20×20 element at the origin, set up like the other constructor. fromStream
        /// uses this constructor and then overwrites the fields.
        /// </summary>
        public MessageElementImage()
        {
            m_X = 0;
            m_Y = 0;
            m_H = 20;
            m_W = 20;
            MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBuf = new Bitmap(m_W, m_H);
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0, 0, 0, 0);
            m_intType = MessageElement.Message_Image;
            m_strContent = "Image";
        }
        public override void UpdateCanvas()
        {
            // With AutoSize the element takes the source's size. For example, a 120×40 source
            // makes the element 120×40 whatever Width and Height were. The output bitmap is
            // reallocated only when its size differs.
            if (m_blAutoSize)
            {
                m_W = CanvasBuf.Width;
                m_H = CanvasBuf.Height;
                if (MessageCanvas.Width!=CanvasBuf.Width || MessageCanvas.Height!=CanvasBuf.Height)
                {
                    MessageCanvas = new Bitmap(CanvasBuf.Width, CanvasBuf.Height);
                }
            }
            else
            {
                if (MessageCanvas.Width != m_W || MessageCanvas.Height != m_H)
                {
                     // Bitmap needs positive dimensions, so a zero or negative Width or Height is
                     // raised to 1 and stored back into the element.
                     if (m_W <= 0) m_W = 1;
                     if (m_H <= 0) m_H = 1;
                    MessageCanvas = new Bitmap(m_W, m_H);
                }
            }
            {
                Graphics g = Graphics.FromImage(MessageCanvas);
                try
                {
                    // Resets every pixel to the background colour, so nothing from the previous
                    // render remains under the new drawing.
                    g.Clear(m_colorBK);
                    g.FillRectangle(
                    new SolidBrush(m_colorBK),
                    new Rectangle(0, 0, m_W, m_H));
                    // Stretch scales the whole source into the element rectangle. Otherwise the
                    // source is drawn at the top-left: parts beyond the element are cropped, and
                    // any uncovered area keeps the background.
                    if (m_blStretched)
                    {
                        using (Graphics gimage = Graphics.FromImage(CanvasBuf))
                        {
                            g.DrawImage(CanvasBuf, new Rectangle(0, 0, m_W, m_H),
                                new Rectangle(0, 0, CanvasBuf.Width, CanvasBuf.Height),
                                       System.Drawing.GraphicsUnit.Pixel);
                        }
                    }
                    else
                    {
                        g.DrawImage(CanvasBuf, 0,0);
                    }
                }finally
                {
                    if( g != null) g.Dispose();
                }
            }
            
        }

        public override Bitmap getCanvas()
        {
            return MessageCanvas;
        }
        /// <summary>
        /// Hit test on a half-open rectangle. With X=10 and W=20, x values 10 through 29 are
        /// accepted and 30 is rejected; the same rule applies to Y and H.
        /// </summary>
        public override bool boundCheck(Point point)
        {
            if (point.X - m_X < m_W && point.X >= m_X)
            {
                if (point.Y - m_Y < m_H && point.Y >= m_Y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Encodes the image as BMP in memory. toStream stores the result behind an int length.
        /// </summary>
        private byte[] ConvertImageToByte(Image image)
        {
            MemoryStream stram = new MemoryStream();
            image.Save(stram, System.Drawing.Imaging.ImageFormat.Bmp);
            return stram.ToArray();
        }

        //byte[]转为Image

        private Image ConvertByteToImage(byte[] byteImage)
        {
            // The stream is left open, because an image loaded with Image.FromStream can keep
            // reading from its stream while the image is in use.
            MemoryStream stram = new MemoryStream(byteImage);
            Image image = System.Drawing.Image.FromStream(stram);
            return image;
        }

        /// <summary>
        /// Each value is written in the order fromStream reads it. Adding or moving a field needs
        /// the same change there, and data saved in the old order will no longer read.
        /// </summary>
        public override void toStream(Stream s)
        {
            BinaryWriter bw = new BinaryWriter(s);
            bw.Write(m_intMessageId);
            bw.Write(m_X);
            bw.Write(m_Y);
            bw.Write(m_W);
            bw.Write(m_H);
            // AutoSize is written before Stretch. fromStream sets them through the properties in
            // that order, so if both were true, Stretch wins on reading.
            bw.Write(AutoSize);
            bw.Write(Stretch);
            bw.Write(MessageType);
            // The prefix counts characters, not bytes, because the reading side passes it to
            // BinaryReader.ReadChars, which takes a character count.
            char[] tmp = m_strContent.ToCharArray();
            bw.Write(tmp.Length);
            bw.Write(tmp);
            bw.Write(ShadowEnabled);
            bw.Write(ShadowOffset.X);
            bw.Write(ShadowOffset.Y);
            bw.Write(ShadowColor.ToArgb());
            bw.Write(OutLineEnabled);
            bw.Write(OutlineSize);
            bw.Write(OutlineColor.ToArgb());
            bw.Write(Selected);
            bw.Write(m_colorBK.ToArgb());
            bw.Write(m_colorContent.ToArgb());
            {
                // The source image comes last, as an int byte length followed by the BMP bytes.
                // MessageCanvas is not saved; UpdateCanvas rebuilds it.
                byte[] buf = ConvertImageToByte(CanvasBuf);
                bw.Write(buf.Length);
                bw.Write(buf);
            }
            
        }
        /// <summary>
        /// AutoSize, Stretch, ShadowEnabled, the outline values and Selected are set through their
        /// properties, so the setters' side effects apply. The shadow offset and the background and
        /// content colours go straight into fields. MessageCanvas keeps its old size until the next
        /// UpdateCanvas.
        /// </summary>
        public override bool fromStream(Stream s)
        {
            BinaryReader br = new BinaryReader(s);
            m_intMessageId = br.ReadInt32();
            m_X = br.ReadInt32();
            m_Y = br.ReadInt32();
            m_W = br.ReadInt32();
            m_H = br.ReadInt32();
            AutoSize = br.ReadBoolean();
            Stretch = br.ReadBoolean();
            MessageType = br.ReadInt32();
            int tmpLen = br.ReadInt32();
            // Rejects a negative count. On a seekable stream it also rejects a count larger than
            // the bytes left; each character takes at least one byte in the reader's default
            // encoding, so this bounds the read before ReadChars allocates.
            CheckLength(br, tmpLen);
            m_strContent = new String(br.ReadChars(tmpLen));
            ShadowEnabled = br.ReadBoolean();
            m_shadowOffset.X = br.ReadInt32();
            m_shadowOffset.Y = br.ReadInt32();
            ShadowColor = Color.FromArgb(br.ReadInt32());
            OutLineEnabled = br.ReadBoolean();
            OutlineSize = br.ReadInt32();
            OutlineColor = Color.FromArgb(br.ReadInt32());
            Selected = br.ReadBoolean();
            m_colorBK = Color.FromArgb(br.ReadInt32());
            m_colorContent = Color.FromArgb(br.ReadInt32());

            {
                int tmpBufLen = br.ReadInt32();
                CheckLength(br, tmpBufLen);
                // The bytes are decoded and cast to Bitmap, so the data must decode to a raster
                // image.
                CanvasBuf = (Bitmap)ConvertByteToImage(br.ReadBytes(tmpBufLen));
            }
            return false;
        }

        /// <summary>
        /// Throws InvalidDataException for a negative length. Only a seekable stream can be checked
        /// against its remaining bytes; for any other stream only the sign is checked.
        /// </summary>
        private static void CheckLength(BinaryReader br, int length)
        {
            if (length < 0) throw new InvalidDataException();
            Stream bs = br.BaseStream;
            if (bs.CanSeek && length > bs.Length - bs.Position) throw new InvalidDataException();
        }
    }
}
