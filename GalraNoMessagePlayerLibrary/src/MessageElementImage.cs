/*
 * Shows a still or animated image as a message element on its own bitmap canvas. The frames are
 * kept in a list of bitmaps. Each updateCanvas call advances the current frame by elapsed time,
 * moves the scroll offset for the display option, resizes the canvas if the element size changed,
 * and paints the current frame at that offset. getCanvas only returns the last painted canvas, so
 * updateCanvas has to run first. toStream and fromStream write and read the same fields in the
 * same order, with each frame stored as a length-prefixed BMP byte block, so the two must change
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;


namespace GalraNoMessagePlayerLibrary
{
    public class MessageElementImage : MessageElement
    {
        /// <summary>
        /// The bitmap that updateCanvas paints and getCanvas returns; it is replaced with a new
        /// bitmap whenever its size no longer matches m_W by m_H.
        /// </summary>
        private Bitmap MessageCanvas;

        /// <summary>
        /// The image frames; m_intCurrFrame indexes into it, and the constructors seed it with one
        /// blank frame of the element's size.
        /// </summary>
        private List<Bitmap> CanvasBufList;
        #region Member fields

        private string m_strContent;

        private int m_intType;

        /// <summary>
        /// Index of the frame to draw, kept in the range 0 to Count - 1 by the wrap-around in
        /// updateContent.
        /// </summary>
        private int m_intCurrFrame;

        /// <summary>
        /// Milliseconds per frame, compared against elapsed TotalMilliseconds in updateContent.
        /// </summary>
        private int m_intFrameTime;
        /// <summary>
        /// Default frame time in milliseconds, copied into m_intFrameTime by both constructors, so
        /// changing it affects only elements built afterwards.
        /// </summary>
        public static int GIF_INTERVAL = 200; 

        /// <summary>
        /// Time of the last frame advance; elapsed time is measured from here.
        /// </summary>
        private DateTime m_oldTime;

       
        #region MessageElement Members

        private int m_intMessageId = 0;

        private int m_X;

        private int m_Y;

        private int m_H;

        private int m_W;

        private Color m_colorBK;

        private Color m_colorContent;

        /// <summary>
        /// Pixel offsets at which the frame is drawn, driven by ApplyTransformation for scrolling
        /// display options.
        /// </summary>
        private int m_intTranX = 0;

        private int m_intTranY = 0;

        private bool m_blSelected;

        private bool m_blStretched;
        #endregion

        #region Shadow members

        private bool m_blShadowEnabled;

        private Point m_shadowOffset;

        private byte m_byteShadowTransparency;

        private Color m_colorShadow;
        #endregion
        #region Outline members

        private Color m_colorOutline;

        private bool m_boolOutlineEnabled;

        private int m_intOutlineSize;
        #endregion


        #endregion

        #region Properties
        /// <summary>Color of background. 
        /// </summary>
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
        #region MessageElement Members
        /// <summary>MessageElement member function
        /// </summary>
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
        /// <summary>MessageElement member function
        /// </summary>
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

        /// <summary>MessageElement member function
        /// </summary>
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

        /// <summary>MessageElement member function
        /// </summary>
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

        /// <summary>MessageElement member function
        /// </summary>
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

        /// <summary>MessageElement member function
        /// </summary>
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
        /// <summary>MessageElement member function
        /// </summary>
        public override Point position
        {
            get
            {
                return new Point(m_X, m_Y);
            }
            set
            {
                // Only the fields change here; the canvas is moved and drawn on the next
                // updateCanvas.
                m_X = value.X;
                m_Y = value.Y;
            }

        }
        /// <summary>MessageElement member function
        /// </summary>
        public override Size size
        {
            get
            {
                return new Size(m_W, m_H);
            }
            set
            {
                // The canvas is not resized here; updateCanvas sees the mismatch and makes a new
                // bitmap of this size.
                m_H = value.Height;
                m_W = value.Width;
            }
        }
        /// <summary>MessageElement member function
        /// </summary>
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

        /// <summary>MessageElement member function
        /// </summary>
        public override bool Stretch
        {
            get
            {
                return m_blStretched;
            }

            set
            {
                m_blStretched = value;
            }
        }

        /// <summary>MessageElement member function
        /// </summary>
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
        /// <summary>Frame Interval
        /// </summary>
        public int FrameInterval
        {
            get
            {
                // Milliseconds each frame stays shown before updateContent moves to the next.
                return m_intFrameTime;
            }

            set
            {
                m_intFrameTime = value;
            }
        }
        #region Shadow properties
        /// <summary>MessageElement member function
        /// </summary>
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

        #endregion

        #endregion

        #endregion


        /// <summary>Modifies the previous content.
        /// <param name="type">Type of the message</param>
        /// <param name="content">Content of the message</param>
        /// <returns>Returns non-negative value for success and returns -1 if failure.</returns>
        /// </summary>
        public override int setMessageContent(int type, string content)
        {
            return -1;
        }


        /// <summary>MessageElement member function
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                // Always false, and the setter discards its value, so toStream always writes false
                // for this flag.
                return false;
            }

            set
            {   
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
                // The offset is kept only if at least one component is positive: (3, -1) is
                // stored, while (0, 0) or (-2, -3) leave the previous offset unchanged.
                if (value.X > 0 || value.Y > 0)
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
                // A disabled outline reports size 0, so toStream writes 0 for it even when a size
                // was set.
                if (OutLineEnabled)
                    return m_intOutlineSize;
                return 0;
            }

            set
            {
                m_intOutlineSize = value;
            }
        }
        

        /// <summary>Sets the backgroung image of this message.
        /// </summary>
        /// <param name="img">An reference of image to set.</param>
        public void setImage(Image img)
        {
            // Drops all frames and keeps a new bitmap copied from img as the only frame, so any
            // animation stops on a single image.
            CanvasBufList.Clear();
            CanvasBufList.Add(new Bitmap(img));
            m_intCurrFrame = 0;
        }
        /// <summary>Constructor
        /// </summary>
        public MessageElementImage(Int32 x, Int32 y, Int32 width, Int32 height, Int32 type, String content)
        {
            // The canvas and the single blank frame both take the given size; the background
            // starts as fully transparent black and stretching is on.
            m_X = x;
            m_Y = y;
            m_H = height;
            m_W = width;
            MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBufList = new List<Bitmap>();
            CanvasBufList.Add(new Bitmap(m_W, m_H));
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0, 0, 0, 0);
            m_intType = Message_Image;
            m_strContent = "Image";
            m_intCurrFrame = 0;
            m_intFrameTime = GIF_INTERVAL;
            m_oldTime = DateTime.Now;
            m_blStretched = true;
        }

        /// <summary>Public constructor
        /// create default canvas of size 100*20
        /// </summary>
        public MessageElementImage()
        {
            // Same setup as the other constructor, with a 100 by 20 element at the origin.
            m_X = 0;
            m_Y = 0;
            m_H = 20;
            m_W = 100;
            MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBufList = new List<Bitmap>();
            CanvasBufList.Add(new Bitmap(m_W, m_H));
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0, 0, 0, 0);
            m_intType = Message_Image;
            m_strContent = "Image";
            m_intCurrFrame = 0;
            m_intFrameTime = GIF_INTERVAL;
            m_oldTime = DateTime.Now;
            m_blStretched = true;
        }


        /// <summary>Resets the content.
        /// </summary>
        public void resetContent()
        {
            // Only the frame index is reset; the frame timer keeps its last value.
            m_intCurrFrame = 0;
        }

        /// <summary>Updates content and directs index to next frame.
        /// </summary>
        private void updateContent()
        {
            // Elapsed time since the last advance decides how many frames to skip.
            TimeSpan sub = DateTime.Now.Subtract(m_oldTime);

            if (sub.TotalMilliseconds >= m_intFrameTime)
            {
                m_oldTime = DateTime.Now;
                // Whole frame intervals elapsed; for example, 650 ms at 200 ms per frame gives 3
                // steps, and the 50 ms remainder is dropped because m_oldTime is reset to now.
                Int32 QuotientComponent = (int)(sub.TotalMilliseconds / m_intFrameTime);

                for (Int32 i = 0; i < QuotientComponent; i++)
                {
                    // Steps forward and wraps to 0 after the last frame; with two frames, three
                    // steps starting from 0 pass through 1, 0, 1.
                    if (m_intCurrFrame < CanvasBufList.Count - 1)
                        m_intCurrFrame = m_intCurrFrame + 1;
                    else
                        m_intCurrFrame = 0;
                }
            }



        }
        /// <summary>MessageElement member function.
        /// <remarks>
        /// 1.Before you call getCanvas(my), updateCanvas should be called.
        /// 2.MessageElement member function
        /// </remarks></summary>
        public override void updateCanvas()
        {
            // The frame is chosen and the offset moved before any drawing. ApplyTransformation
            // runs before the resize, so it sees the old canvas dimensions.
            updateContent();
            ApplyTransformation();

            if (MessageCanvas.Width != m_W || MessageCanvas.Height != m_H)
            {


                // A Bitmap cannot be created with zero or negative size, so both dimensions are
                // clamped to 1 and written back to the element's size.
                if (m_W <= 0) m_W = 1;
                if (m_H <= 0) m_H = 1;
                MessageCanvas = new Bitmap(m_W, m_H);

            }

            using (Graphics g = Graphics.FromImage(MessageCanvas))
            {
                // Clearing first removes the previous frame, which matters when the background is
                // transparent or the frame is drawn smaller than the canvas.
                g.Clear(m_colorBK);
                g.FillRectangle(new SolidBrush(m_colorBK), new Rectangle(0, 0, m_W, m_H));
                // When stretched, the whole current frame is scaled to fill the element's
                // rectangle. Otherwise the frame is drawn at its own size from the top-left corner
                // and clipped by the canvas. Both are moved by the scroll offset.
                if (m_blStretched)
                {
                    using (Graphics gtmp = Graphics.FromImage(CanvasBufList[m_intCurrFrame]))
                    {
                        g.DrawImage(CanvasBufList[m_intCurrFrame],
                        new Rectangle(m_intTranX, m_intTranY, m_W, m_H),
                        new Rectangle(0, 0, CanvasBufList[m_intCurrFrame].Width, CanvasBufList[m_intCurrFrame].Height),
                        GraphicsUnit.Pixel);
                    }
                }
                else
                {
                    // Drawn at the frame's own size; parts beyond the canvas are cut off.
                    g.DrawImage(CanvasBufList[m_intCurrFrame], m_intTranX, m_intTranY);

                }
            }

        }

        /// <summary>MessageElement member function.
        /// <remarks>
        /// 1.Before you call getCanvas(my), updateCanvas should be called.
        /// </remarks></summary>
        public override Bitmap getCanvas()
        {
            // Returns the same bitmap object each time; updateCanvas may later replace it with a
            // new one after a resize.
            return MessageCanvas;
        }

        /// <summary>MessageElement member function.
        /// </summary>
        public override bool boundCheck(Point point)
        {
            // The test is half-open on each axis: with m_X = 10 and m_W = 5, x from 10 to 14 is
            // inside and 15 is outside.
            if ((point.X - m_X) < m_W && point.X >= m_X)
            {
                if ((point.Y - m_Y) < m_H && point.Y >= m_Y)
                {

                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// Encodes the image as BMP bytes, the frame format that toStream writes.
        /// </summary>
        private byte[] ConvertImageToByte(Image image)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Bmp);
            return ms.ToArray();
        }
        private Image ConvertByteToImage(byte[] byteImage)
        {
            // The stream is not disposed, because an Image made by Image.FromStream needs its
            // stream to stay open for as long as the image is used.
            MemoryStream memoryStream = new MemoryStream(byteImage);
            Image image = Image.FromStream(memoryStream);
            return image;
        }
        /// <summary>
        /// Reads up to count bytes in chunks of at most 81920. For example, count 100000 reads
        /// 81920 and then 18080. At end of stream it stops and returns fewer bytes, a count of 0
        /// gives an empty array, and a negative count throws.
        /// </summary>
        private static byte[] ReadBytesIncrementally(BinaryReader r, int count)
        {
            if (count < 0) throw new ArgumentOutOfRangeException("count");
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] chunk = new byte[81920];
                int remaining = count;
                while (remaining > 0)
                {
                    int n = r.Read(chunk, 0, Math.Min(chunk.Length, remaining));
                    if (n == 0) break;
                    ms.Write(chunk, 0, n);
                    remaining -= n;
                }
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Reads count characters in pieces of at most 4096, matching toStream, which writes the
        /// character count and not the byte count. At end of stream it returns the shorter string.
        /// </summary>
        private static string ReadCharsIncrementally(BinaryReader r, int count)
        {
            if (count < 0) throw new ArgumentOutOfRangeException("count");
            StringBuilder sb = new StringBuilder();
            while (sb.Length < count)
            {
                char[] part = r.ReadChars(Math.Min(4096, count - sb.Length));
                if (part.Length == 0) break;
                sb.Append(part);
            }
            return sb.ToString();
        }
        /// <summary>MessageElement member function.
        /// </summary>
        public override bool toStream(Stream s)
        {
            // The writer is not disposed, so the caller's stream stays open for other elements to
            // write after this one.
            BinaryWriter w = new BinaryWriter(s);
            w.Write(m_intMessageId);
            w.Write(m_X);
            w.Write(m_Y);
            w.Write(m_W);
            w.Write(m_H);
            w.Write(AutoSize);
            w.Write(Stretch);
            w.Write(MessageType);
            // The length written is a character count, so fromStream reads the text back by
            // characters and not by bytes.
            char[] content = (char[])(m_strContent.ToCharArray());
            w.Write(content.Length);

            w.Write(content);
            w.Write(ShadowEnabled);
            w.Write(ShadowOffset.X);
            w.Write(ShadowOffset.Y);
            w.Write(ShadowColor.ToArgb());
            w.Write(OutLineEnabled);
            w.Write(OutlineSize);
            w.Write(OutlineColor.ToArgb());
            w.Write(Selected);
            w.Write((Int32)DisplayOption);
            w.Write(m_colorBK.ToArgb());
            w.Write(m_colorContent.ToArgb());
            // A frame count, then for each frame its byte length followed by the BMP bytes, so the
            // reader can rebuild each frame separately.
            w.Write(CanvasBufList.Count);
            for (int i = 0; i < CanvasBufList.Count; i++)
            {
                byte[] buf = ConvertImageToByte(CanvasBufList[i]);
                w.Write(buf.Length);
                w.Write(buf);
            }
            // The frame time comes after all the frames; fromStream reads it last in the same
            // position.
            w.Write((Int32)m_intFrameTime);
            return true;
        }
        /// <summary>MessageElement member function.
        /// </summary>
        public override bool fromStream(Stream s)
        {
            // Reads fields in exactly the order toStream writes them; any mismatch shifts every
            // later field.
            BinaryReader r = new BinaryReader(s);
            m_intMessageId = r.ReadInt32();
            m_X = r.ReadInt32();
            m_Y = r.ReadInt32();
            m_W = r.ReadInt32();
            m_H = r.ReadInt32();
            // The value is consumed to keep the stream position right, but the AutoSize setter
            // keeps nothing.
            AutoSize = r.ReadBoolean();
            Stretch = r.ReadBoolean();
            MessageType = r.ReadInt32();
            Int32 content_len = r.ReadInt32();
            m_strContent = ReadCharsIncrementally(r, content_len);
            ShadowEnabled = r.ReadBoolean();

            // Written straight to the field, so the ShadowOffset setter's positive-component rule
            // does not apply to stored values.
            m_shadowOffset.X = r.ReadInt32();

            m_shadowOffset.Y = r.ReadInt32();
            ShadowColor = Color.FromArgb(r.ReadInt32());

            OutLineEnabled = r.ReadBoolean();

            // Stored as read; a stream written with the outline disabled carries 0 here.
            OutlineSize = r.ReadInt32();

            OutlineColor = Color.FromArgb(r.ReadInt32());

            Selected = r.ReadBoolean();

            DisplayOption = (ElementDisplayOption)r.ReadInt32();

            m_colorBK = Color.FromArgb(r.ReadInt32());

            m_colorContent = Color.FromArgb(r.ReadInt32());
            int buflist_num = (Int32)r.ReadInt32();
            // Existing frames are dropped before the stored ones are decoded, so the element ends
            // up with exactly buflist_num frames.
            CanvasBufList.Clear();
            for (int i = 0; i < buflist_num; i++)
            {
                int buflen = (Int32)r.ReadInt32();
                // Each frame is decoded from its BMP bytes and cast to Bitmap.
                CanvasBufList.Add((Bitmap)ConvertByteToImage(ReadBytesIncrementally(r, buflen)));
            }
            m_intFrameTime = (Int32)r.ReadInt32();


            return false;
        }


        internal void setAnimatedImages(List<Bitmap> list)
        {
            // Keeps the caller's list itself and not a copy, so later changes to that list change
            // the frames shown.
            this.CanvasBufList = list;
            this.m_intCurrFrame = 0;
        }
        private void ApplyTransformation()
        {
            // Called once per updateCanvas, so scrolling moves one pixel per update. For VScroll
            // with a 20-pixel-high canvas, TranY goes 0, -1, and so on down to -20, then jumps to
            // m_H and counts down again.
            switch (DisplayOption)
            {
                // Fixed display, and any option not handled below, pins the frame to the top-left
                // corner.
                case ElementDisplayOption.Fixed: m_intTranX = 0; m_intTranY = 0; break;

                case ElementDisplayOption.VScroll:
                    // VScroll changes the vertical offset, stepping it up by one pixel per call.
                    // Once the canvas has moved fully above the top edge, the offset wraps to m_H
                    // so the image re-enters from below.
                    if (m_intTranY > -MessageCanvas.Height) m_intTranY--;
                    else m_intTranY = m_H;
                    // Vertical scrolling keeps the horizontal offset at 0.
                    m_intTranX = 0; break;
                case ElementDisplayOption.HScroll:
                    // HScroll changes the horizontal offset, stepping it left by one pixel per
                    // call. Once the canvas has moved fully past the left edge, the offset wraps
                    // to m_W so the image re-enters from the right.
                    if (m_intTranX > -MessageCanvas.Width) m_intTranX--;
                    else m_intTranX = m_W;
                    // Horizontal scrolling keeps the vertical offset at 0.
                    m_intTranY = 0; break;
                default: m_intTranX = 0; m_intTranY = 0; break;

            }
        }
    }
}
