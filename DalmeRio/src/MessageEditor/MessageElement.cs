/*
 * Declares an abstract message element with position, size, shadow, outline and serialization
 * members plus numeric type codes, and a text implementation that renders its content into a
 * bitmap. UpdateCanvas drives rendering. First, updateContent refreshes the text for date, time
 * and fixed temperature types. Next, the text is drawn into the reusable CanvasBuf, with an
 * optional outline from DrawOutlineFont and an optional shadow from DrawShadow. Finally, the
 * buffer is copied onto MessageCanvas either at an aligned position or stretched. With AutoSize
 * on, the element takes the measured size and renders again. toStream and fromStream write and
 * read the same fields in the same binary order, and getCanvas hands out the last rendered bitmap.
 */
using System;
using System.Drawing;
using System.IO;

namespace MessageEditor
{
    public abstract class MessageElement
    {
        /// <summary>
        /// Type codes stored in MessageType; updateContent chooses how to fill the content from
        /// them, and any code it does not list leaves the content untouched.
        /// </summary>
        public const int Message_DateMDYYYY = 1;
        public const int Message_DateMD = 2;
        public const int Message_DateNameAbr = 3;
        public const int Message_DateNameFull = 4;
        public const int Message_MonthNameAbr = 5;
        public const int Message_MonthNameFull = 6;
        public const int Message_DateMonDYYYY = 7;
        public const int Message_TempCC_C = 8;
        public const int Message_TempCC = 9;
        public const int Message_TempFF_F = 10;
        public const int Message_TempFF = 11;
        public const int Message_Text = 12;
        public const int Message_Time24HMMSS = 13;
        public const int Message_Time12HMMSSAPM = 14;
        public const int Message_Time24HHMM = 15;
        public const int Message_Time12HMMAPM = 16;
        public const int Message_Time12HMM = 17;
        public const int Message_Variable = 18;
        public const int Message_GasPrice = 19;
        public const int Message_Image = 30;

        public abstract int MessageID { get; set; }
        public abstract int X { get; set; }

        public abstract int Y { get; set; }

        public abstract int Width { get; set; }

        public abstract int Height { get; set; }

        public abstract Point Position { get; set; }

        public abstract Size Size { get; set; }

        public abstract bool AutoSize { get; set; }

        public abstract bool Stretch { get; set; }

        public abstract int MessageType { get; set; }

        public abstract string MessageContent { get; set; }

        public abstract bool ShadowEnabled { get; set; }

        public abstract Point ShadowOffset { get; set; }

        public abstract Color ShadowColor { get; set; }

        public abstract byte ShadowTransparency { get; set; }

        public abstract bool OutLineEnabled { get; set; }

        public abstract int OutlineSize { get; set; }

        public abstract Color OutlineColor { get; set; }

        public abstract bool Selected { get; set; }

        public abstract void UpdateCanvas();

        public abstract int setMessageContent(int type, string content);

        public abstract bool boundCheck(Point point);

        public abstract Bitmap getCanvas();

        public abstract void toStream(Stream s);

        public abstract bool fromStream(Stream s);

        protected MessageElement()
        {

        }
    }

    public class MessageElementText : MessageElement
    {
        /// <summary>
        /// Final rendered bitmap at the element's own size, returned by getCanvas and replaced
        /// whenever Width or Height change.
        /// </summary>
        private Bitmap MessageCanvas;
        /// <summary>
        /// Scratch bitmap holding the text, outline and shadow at their measured size before they
        /// are placed onto MessageCanvas.
        /// </summary>
        private Bitmap CanvasBuf;
        private string m_strContent;
        private int m_intType;
        
        private int m_intMessageId;

        private int m_X, m_Y, m_H, m_W;
        private Font m_font;
        private Color m_colorBK, m_colorContent;

        private bool m_blSelected, m_blStretched, m_blAntiAliasing, m_blAutoSize;

        private bool m_blShadowEnabled;
        private Point m_shadowOffset;
        
        /// <summary>
        /// Used both to lay out every DrawString call and, through Alignment and LineAlignment, to
        /// place the rendered block on the canvas.
        /// </summary>
        private StringFormat m_objStringFormat;

        /// <summary>
        /// Becomes the alpha of the shadow color in DrawShadow: 0 is invisible, 255 fully opaque.
        /// </summary>
        private byte m_byteShadowTransparency;
        private Color m_colorShadow;

        private Color m_colorOutline;
        private bool m_boolOutlineEnabled;
        private int m_intOutlineSize;

        /*Change Background Color*/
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

        public Color ContentColor
        {
            get
            {
                return m_colorContent;
            }

            set
            {
                m_colorContent = value;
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

        public Font font
        {
            get
            {
                return m_font;
            }

            set
            {
                m_font = value;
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
                // Stretch and AutoSize exclude each other: turning Stretch on clears AutoSize,
                // while turning it off leaves AutoSize as it was.
                if (value == true)
                    m_blAutoSize = false;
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
                m_strContent = value;
            }
        }

        /// <summary>
        /// Always returns -1 and redraws at once; for date, time and temperature types the given
        /// content is overwritten by updateContent during that redraw.
        /// </summary>
        public override int setMessageContent(int type, string content)
        {
            m_intType = type;
            m_strContent = content;
            UpdateCanvas();
            return -1;
        }

        public bool AnitAliasing
        {
            get
            {
                return m_blAntiAliasing;
            }

            set
            {
                m_blAntiAliasing = value;
            }
        }

        public override bool AutoSize
        {
            get
            {
                return m_blAutoSize;
            }

            set
            {
                m_blAutoSize = value;
                // Mirror of the Stretch setter: turning AutoSize on clears Stretch, turning it off
                // leaves Stretch alone.
                if (value == true)
                    m_blStretched = !value;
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

        public override Point ShadowOffset
        {
            get
            {
                // A disabled shadow reports a zero offset, so the sizing in UpdateCanvas and the
                // alignment in DrawOutlineFont ignore it without checking the flag themselves.
                if (m_blShadowEnabled)
                    return m_shadowOffset;
                else
                    return new Point(0, 0);
            }

            set
            {
                // An offset is kept only when at least one coordinate is positive: (-2, 3) is
                // stored, while (0, 0) or (-2, -3) are ignored and the previous offset stays.
                if (value.X > 0 || value.Y > 0)
                    m_shadowOffset = value;
            }
        }

        public StringFormat MessageFormat
        {
            get
            {
                return m_objStringFormat;
            }

            set
            {
                m_objStringFormat = value;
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
                // A disabled outline reports size 0, so UpdateCanvas adds no outline margin to the
                // measured text size.
                if (OutLineEnabled)
                    return m_intOutlineSize;
                else
                    return 0;
            }

            set
            {
                m_intOutlineSize = value;
            }
        }

        /// <summary>
        /// Width and height must be positive, because they size both bitmaps right away and Bitmap
        /// throws for a zero or negative dimension.
        /// </summary>
        public MessageElementText(int x, int y, int width, int height,string content)
        {
            m_X = x;
            m_Y = y;
            m_H = height;
            m_W = width;
            m_font = new Font("Arial", 8);
            this.MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBuf = new Bitmap(m_W, m_H);
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0, 0, 0, 0);
            m_blAntiAliasing = true;
            m_strContent = content;

            // Stores an outline size of 1 that only takes effect once OutLineEnabled is set, since
            // the getter reports 0 until then.
            OutlineSize = 1;  
            m_objStringFormat = new StringFormat();
            m_objStringFormat.Alignment = StringAlignment.Near;
            MessageType = Message_Text;
        }

        /// <summary>
        /// Defaults to a 100 by 20 element at the origin with empty text.
        /// </summary>
        public MessageElementText()
        {
            m_X = 0;
            m_Y = 0;
            m_H = 20;
            m_W = 100;
            m_font = new Font("Arial", 8);
            this.MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBuf = new Bitmap(m_W, m_H);
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0, 0, 0, 0);
            m_blAntiAliasing = true;
            m_strContent = "";

            OutlineSize = 1;
            m_objStringFormat = new StringFormat();
            m_objStringFormat.Alignment = StringAlignment.Near;
            MessageType = Message_Text;
        }

        /// <summary>
        /// Applied to both the buffer and the canvas graphics, so smoothing and text hinting match
        /// on each pass.
        /// </summary>
        private void setGraphicsAntiAliasing(Graphics g)
        {
            if (m_blAntiAliasing == false)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
            }
            else
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            }
        }

        /// <summary>
        /// Overwrites m_strContent for types whose text comes from the clock or is fixed;
        /// Message_Text and unlisted codes keep whatever the caller set.
        /// </summary>
        private void updateContent()
        {
            switch(m_intType)
            {
                case Message_DateMDYYYY:
                    m_strContent = DateTime.Now.ToString("M/d/yyyy");//Current Date | m/d/yyyy
                    break;
                case Message_DateMD:
                    m_strContent = DateTime.Now.ToString("M/d"); //Current Date | m/d
                    break;
                case Message_DateNameAbr:
                    m_strContent = DateTime.Now.ToString("ddd"); //Current Day | ddd
                    break;
                case Message_DateNameFull:
                    m_strContent = DateTime.Now.ToString("dddd"); //Current Day | dddd
                    break;
                case Message_MonthNameAbr:
                    m_strContent = DateTime.Now.ToString("MMM"); //Current Month | MMM
                    break;
                case Message_MonthNameFull:
                    m_strContent = DateTime.Now.ToString("MMMM"); //Current Month | MMMM
                    break;
                case Message_DateMonDYYYY:
                    m_strContent = DateTime.Now.ToString("MMM d,yyyy"); //Current Date | MMM d, yyyy
                    break;
                case Message_TempCC_C:
                    // Temperature types render fixed sample readings, not a measured value.
                    m_strContent = "25.0" + '°' + "C";
                    break;
                case Message_TempCC:
                    m_strContent = "25" + '°' + "C";
                    break;
                case Message_TempFF_F:
                    m_strContent = "77.0" + '°' + "F";
                    break;
                case Message_TempFF:
                    m_strContent = "77" + '°' + "F";
                    break;
                case Message_Text:
                    //Don't Need to Update
                    break;
                // For every time type, even seconds use a colon as separator and odd seconds a
                // space, so redrawing each second makes it blink: at 14:05:07 this case yields
                // "14:05 07", at 14:05:08 it yields "14:05:08".
                case Message_Time24HMMSS:
                    //Time 1
                    if (DateTime.Now.Second % 2 == 0)
                    {
                        m_strContent = DateTime.Now.ToString("H:mm:ss");
                    }
                    else
                    {
                        m_strContent = DateTime.Now.ToString("H:mm ss");
                    }
                    break;
                case Message_Time12HMMSSAPM:
                    //Time 2
                    if (DateTime.Now.Second % 2 == 0)
                    {
                        m_strContent = DateTime.Now.ToString("h:mm:ss tt");
                    }
                    else
                    {
                        m_strContent = DateTime.Now.ToString("h:mm ss tt");
                    }
                    break;
                case Message_Time24HHMM:
                    //Time 3
                    if (DateTime.Now.Second % 2 == 0)
                    {
                        m_strContent = DateTime.Now.ToString("HH:mm");
                    }
                    else
                    {
                        m_strContent = DateTime.Now.ToString("HH mm");
                    }
                    break;
                case Message_Time12HMMAPM:
                    //Time 4
                    if (DateTime.Now.Second % 2 == 0)
                    {
                        m_strContent = DateTime.Now.ToString("h:mm tt");
                    }
                    else
                    {
                        m_strContent = DateTime.Now.ToString("h mm tt");
                    }
                break;
                case Message_Time12HMM:
                    //Time 5
                    if (DateTime.Now.Second % 2 == 0)
                    {
                        m_strContent = DateTime.Now.ToString("h:mm");
                    }
                    else
                    {
                        m_strContent = DateTime.Now.ToString("h mm");
                    }
                break;
                case Message_Variable:
                //Variable
                m_strContent = "{$Empty}";
                break;
                // Image elements carry no text, so the measured text size is that of an empty
                // string.
                case Message_Image:
                //Image Shapes
                m_strContent = "";
                break;
            }
        }

        public override void UpdateCanvas()
        {
            // The canvas is reallocated only when Width or Height changed since the last render,
            // and non-positive sizes are first raised to 1 so Bitmap accepts them.
            if (this.MessageCanvas.Width != m_W || this.MessageCanvas.Height != m_H)
            {
                if (m_W <= 0)
                    m_W = 1;
                if (m_H <= 0)
                    m_H = 1;
                this.MessageCanvas = new Bitmap(m_W, m_H);
            }

            Graphics graphics = Graphics.FromImage(this.MessageCanvas);

            updateContent();
            SizeF fm = graphics.MeasureString(m_strContent, m_font,new PointF(0,0),MessageFormat);//获取文本所要的宽度 
            // The block size adds the outline on both sides plus the shadow offset: a 40.6 by 13.2
            // text with outline size 1 and shadow (2, 2) gives w = Math.Round(44.6) = 45 and h =
            // Math.Round(17.2) = 17.
            int w = (int)Math.Round(fm.Width + OutlineSize * 2 + ShadowOffset.X);//获取宽度，带有四舍六入
            int h = (int)Math.Round(fm.Height + OutlineSize * 2 + ShadowOffset.Y);
            // CanvasBuf only grows, never shrinks, so it can be larger than w by h.
            if (CanvasBuf.Size.Height < h || CanvasBuf.Size.Width < w)
                CanvasBuf = new Bitmap(w, h);
            Graphics newGraphics = Graphics.FromImage(CanvasBuf);//建立新的画布

            setGraphicsAntiAliasing(newGraphics);

            // Clearing is needed because CanvasBuf is reused across renders and may still hold
            // older, larger text.
            newGraphics.Clear(Color.Transparent);
            newGraphics.FillRectangle(Brushes.Transparent, new Rectangle(0, 0, w, h));
                // The outline path also draws the text itself, so exactly one of these branches
                // puts the content into the buffer.
                if (OutLineEnabled == true)
                    DrawOutlineFont(newGraphics, w, h);
                else
                    newGraphics.DrawString(m_strContent, m_font, new SolidBrush(m_colorContent), new RectangleF(0, 0, fm.Width, fm.Height), m_objStringFormat);
            newGraphics.Dispose();
            
            // The shadow is built from what is already in CanvasBuf, so it has to come after the
            // text is drawn.
            if (m_blShadowEnabled == true)
            {
                DrawShadow();
            }
            
            // Fills the whole canvas with the background color, which is transparent by default,
            // before the buffer is copied on.
            graphics.Clear(m_colorBK);
            setGraphicsAntiAliasing(graphics);

            // Unstretched text is copied pixel for pixel at an aligned position; stretched text
            // instead scales the w by h region of CanvasBuf to fill the m_W by m_H canvas and
            // ignores alignment.
            if (m_blStretched == false)
            {
                int controlPositionX = 0;
                int controlPositionY = 0;

                // Alignment uses integer division: canvas width 100 and w 45 give 50 - 22 = 28 for
                // Center and 55 for Far, and a block wider than the canvas gets a negative
                // position and is clipped.
                if (MessageFormat.Alignment == StringAlignment.Near)
                    controlPositionX = 0;
                else if (MessageFormat.Alignment == StringAlignment.Center)
                    controlPositionX = MessageCanvas.Width / 2 - w / 2;
                else if (MessageFormat.Alignment == StringAlignment.Far)
                    controlPositionX = MessageCanvas.Width - w;

                if (MessageFormat.LineAlignment == StringAlignment.Near)
                    controlPositionY = 0;
                else if (MessageFormat.LineAlignment == StringAlignment.Center)
                    controlPositionY = MessageCanvas.Height / 2 - h / 2;
                else if (MessageFormat.LineAlignment == StringAlignment.Far)
                    controlPositionY = MessageCanvas.Height - h;
                graphics.DrawImageUnscaled(CanvasBuf, controlPositionX, controlPositionY);
            }
            else
                graphics.DrawImage(CanvasBuf, new Rectangle(0, 0, m_W, m_H), new Rectangle(0, 0, w, h), GraphicsUnit.Pixel);
            
            graphics.Dispose();

            // The double negation leaves the flag unchanged. When the measured size differs, the
            // element takes it and renders again; that pass reallocates MessageCanvas, measures
            // the same text and finds the sizes equal, so the recursion normally ends after one
            // extra call.
            if (!!m_blAutoSize)
            {
                //Adjust Size
                if (m_W != w || m_H != h)
                {
                    if (h > 0 && w > 0)
                    {
                        m_W = w;
                        m_H = h;
                        UpdateCanvas();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the live bitmap, not a copy; a later size change swaps in a new bitmap, so an
        /// old reference keeps showing the previous render.
        /// </summary>
        public override Bitmap getCanvas()
        {
            return MessageCanvas;
        }

        /// <summary>
        /// Hit test over a half-open rectangle: with X 10 and Width 100, x = 109 is inside and x =
        /// 110 is outside, and the same holds vertically.
        /// </summary>
        public override bool boundCheck(Point point)
        {
            if (!(point.X - m_X >= m_W || point.X < m_X))
            {
                if (!(point.Y - m_Y >= m_H || point.Y < m_Y))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the fields in the exact order fromStream reads them, so any change has to be made
        /// to both. Strings go out as a char count followed by the chars, and colors as ARGB ints.
        /// </summary>
        public override void toStream(Stream s)
        {
            BinaryWriter writer = new BinaryWriter(s);

            writer.Write(m_intMessageId);
            writer.Write(m_X);
            writer.Write(m_Y);
            writer.Write(m_W); 
            writer.Write(m_H);
            writer.Write(AutoSize);
            writer.Write(Stretch);
            writer.Write(MessageType);
            char[] charA = m_strContent.ToCharArray();
            writer.Write(charA.Length);
            writer.Write(charA);
            writer.Write(ShadowEnabled);
            // These go through the getters, so a disabled shadow is saved as offset (0, 0) and a
            // disabled outline as size 0, and those are the values fromStream restores.
            writer.Write(ShadowOffset.X);
            writer.Write(ShadowOffset.Y);
            writer.Write(ShadowColor.ToArgb());
            writer.Write(OutLineEnabled);
            writer.Write(OutlineSize);
            writer.Write(OutlineColor.ToArgb());
            writer.Write(Selected);
            char[] charB = m_font.FontFamily.Name.ToCharArray();
            writer.Write(charB.Length);
            writer.Write(charB);
            writer.Write(m_font.Size);
            writer.Write((int)m_font.Style);
            writer.Write(m_colorBK.ToArgb());
            writer.Write(m_colorContent.ToArgb());
            writer.Write(m_blAntiAliasing);
            writer.Write((int)MessageFormat.Alignment);
            writer.Write((int)MessageFormat.LineAlignment);
        }

        /// <summary>
        /// Reads the fields in toStream's order and always returns false. Nothing is redrawn here,
        /// so UpdateCanvas has to run before getCanvas reflects the loaded values.
        /// </summary>
        public override bool fromStream(Stream s)
        {
            BinaryReader reader = new BinaryReader(s);
            m_intMessageId = reader.ReadInt32();
            m_X = reader.ReadInt32();
            m_Y = reader.ReadInt32();
            m_W = reader.ReadInt32();
            m_H = reader.ReadInt32();
            // AutoSize is set before Stretch through their setters; because the setters never let
            // both be true, toStream never saves that pair, and the mutual clearing leaves the
            // loaded values as saved.
            AutoSize = reader.ReadBoolean();
            Stretch = reader.ReadBoolean();
            MessageType = reader.ReadInt32();
            int length = reader.ReadInt32();
            m_strContent = new string(reader.ReadChars(length));
            ShadowEnabled = reader.ReadBoolean();
            // Read straight into the field, bypassing the ShadowOffset setter, so a zero or
            // negative offset is restored exactly as saved.
            m_shadowOffset.X = reader.ReadInt32();
            m_shadowOffset.Y = reader.ReadInt32();
            ShadowColor = Color.FromArgb(reader.ReadInt32());
            OutLineEnabled = reader.ReadBoolean();
            OutlineSize = reader.ReadInt32();
            OutlineColor = Color.FromArgb(reader.ReadInt32());
            Selected = reader.ReadBoolean();
            length = reader.ReadInt32();
            string FontFamilyName = new string(reader.ReadChars(length));
            float FontSize = reader.ReadSingle();
            FontStyle fontstyle = (FontStyle)reader.ReadInt32();
            // The font is rebuilt from family name, size and style only.
            m_font = new Font(FontFamilyName, FontSize, fontstyle);
            m_colorBK = Color.FromArgb(reader.ReadInt32());
            m_colorContent = Color.FromArgb(reader.ReadInt32());
            m_blAntiAliasing = reader.ReadBoolean();
            // Alignment is written into the existing MessageFormat object, so anything else
            // holding that same StringFormat sees the change.
            MessageFormat.Alignment = (StringAlignment)reader.ReadInt32();
            MessageFormat.LineAlignment = (StringAlignment)reader.ReadInt32();
            return false;
        }

        /// <summary>
        /// Copies CanvasBuf and paints each copy pixel at the shadow offset: shadow color where the
        /// source pixel's ARGB value is nonzero, transparent elsewhere. It then draws the original
        /// over the copy and swaps the copy in as CanvasBuf.
        /// </summary>
        private void DrawShadow()
        {
            Bitmap buffer = (Bitmap)CanvasBuf.Clone();
            Color shadowColor = Color.FromArgb(ShadowTransparency, ShadowColor.R, ShadowColor.G, ShadowColor.B);
            Color nullColor = Color.FromArgb(0, 0, 0, 0);
            // The bounds keep every target pixel inside the buffer: with width 50 and offset X 2,
            // x runs 0 to 47 and writes 2 to 49; with offset X -2, x runs 2 to 49 and writes 0 to
            // 47.
            for (int x = Math.Max(0, -ShadowOffset.X); x < buffer.Width - Math.Max(0, ShadowOffset.X); x++)
            {
                for (int y = Math.Max(0, -ShadowOffset.Y); y < buffer.Height - Math.Max(0, ShadowOffset.Y); y++)
                {
                    
                    if (CanvasBuf.GetPixel(x,y).ToArgb() != nullColor.ToArgb() ) 
                        buffer.SetPixel(x + ShadowOffset.X, y + ShadowOffset.Y, shadowColor);
                    else 
                        buffer.SetPixel(x + ShadowOffset.X, y + ShadowOffset.Y, Color.Transparent);
                }
            }
            using (Graphics graphics = Graphics.FromImage(buffer))
            {
                // Drawing the untouched original on top keeps the text above its own shadow.
                graphics.DrawImageUnscaled(CanvasBuf, 0, 0);
            }
            // The old buffer is disposed and the field now points at the copy, which UpdateCanvas
            // uses for the final copy onto the canvas.
            CanvasBuf.Dispose();
            CanvasBuf = buffer;
        }

        /// <summary>
        /// Draws the text in OutlineColor at every offset in a square of side 2n+1 around the base
        /// position, n being OutlineSize. It then draws once more in the content color at the base,
        /// so n = 1 means nine outline passes and one text pass.
        /// </summary>
        private void DrawOutlineFont(Graphics g,float width,float height)
        {
            int offset = OutlineSize;
            int xAlignPosOffset = 0;//Not enough space for Outline 
            int yAlignPosOffset = 0;

            
            // The base position shifts by alignment: Near moves right and down by n, so the
            // leftmost outline copy starts at 0. Center shifts by -n, and Far shifts back by 2n
            // plus the shadow offset.
            if (MessageFormat.Alignment == StringAlignment.Near)
                xAlignPosOffset = OutlineSize;
            else if (MessageFormat.Alignment == StringAlignment.Center)
                xAlignPosOffset = -OutlineSize;
            else if (MessageFormat.Alignment == StringAlignment.Far)
                xAlignPosOffset = -OutlineSize * 2 - ShadowOffset.X;

            if (MessageFormat.LineAlignment == StringAlignment.Near)
                yAlignPosOffset = OutlineSize;
            else if (MessageFormat.LineAlignment == StringAlignment.Center)
                yAlignPosOffset = -OutlineSize;
            else if (MessageFormat.LineAlignment == StringAlignment.Far)
                yAlignPosOffset = -OutlineSize * 2 - ShadowOffset.Y;

            for (int i = -offset;i <= offset;i++)
            {
                for(int y = -offset;y <= offset;y++)
                {
                    g.DrawString(m_strContent, m_font, new SolidBrush(OutlineColor), new RectangleF(i+xAlignPosOffset,y+yAlignPosOffset,width, height),m_objStringFormat);
                }
            }


            g.DrawString(m_strContent, m_font, new SolidBrush(m_colorContent), new RectangleF(xAlignPosOffset, yAlignPosOffset, width, height), m_objStringFormat);
        }

        /// <summary>
        /// Builds a glyph path for s laid out in the element's own m_W by m_H box. The em size
        /// converts points to pixels: an 8 point font at 96 dpi gives 96 * 8 / 72 ≈ 10.67.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetStringPath(string s, float dpi,StringFormat format)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            float emSize = dpi * font.SizeInPoints / 72;
            path.AddString(s, font.FontFamily,
                (int)font.Style, emSize, new Rectangle(0,0,m_W,m_H), format);
            return path;
        }
    }
}
