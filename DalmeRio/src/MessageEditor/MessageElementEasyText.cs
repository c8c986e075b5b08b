/*
 * A message-editor text element that renders a string into a bitmap. It stores position, size,
 * colours, font and effect settings, and property setters only store values. Nothing is redrawn
 * until UpdateCanvas runs, including after fromStream. UpdateCanvas first replaces the text for
 * date, time and placeholder types. It then resizes the font so the text fills the element's box,
 * draws it onto a transparent buffer (with outline and shadow if enabled), and lays that over the
 * background into the canvas that getCanvas returns. toStream and fromStream write and read the
 * same fixed sequence of fields.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MessageEditor
{
    /// <summary>
    /// 文字类，可以来约束显示内容，带最小化限制，返回时候，可以检查当前是否改变大小
    /// </summary>
    public class MessageElementEasyText : MessageElement
    {
        /// <summary>
        /// The finished image: background colour with the text layer drawn over it. UpdateCanvas
        /// reallocates it whenever its size differs from m_W by m_H, so callers should fetch it
        /// again after each redraw.
        /// </summary>
        private Bitmap MessageCanvas;//消息内容位图
        /// <summary>
        /// A transparent layer holding only the text, its outline and its shadow. DrawShadow
        /// disposes it and replaces it with a new bitmap, so do not keep references to it across
        /// UpdateCanvas.
        /// </summary>
        private Bitmap CanvasBuf;//画面双缓冲
        /// <summary>
        /// For date, time, placeholder and image types, updateContent overwrites this on every
        /// UpdateCanvas, so a value set by hand is lost for those types.
        /// </summary>
        private string m_strContent;//字符内容
        private int m_intType;//字符类型
        private int m_intMessageId;//ID
        private int m_X;//坐标X
        private int m_Y;//坐标Y
        private int m_H;//高度
        private int m_W;//宽度
        /// <summary>
        /// UpdateCanvas replaces this with resized instances, so after a redraw it holds the fitted
        /// size rather than the size that was set.
        /// </summary>
        private Font m_font;//字体
        private Color m_colorBK;//背景色
        private Color m_colorContent;//字色
        private bool m_blSelected;//元素是否被选择
        private bool m_blStretched;//元素是否适应大小
        private bool m_blAntiAliasing;//是否反锯齿
        private bool m_blAutoSize;//是否自动大小
        private bool m_blShadowEnabled;//是否生成阴影
        private byte m_byteShadowTransparency;//阴影透明度
        /// <summary>
        /// Read only through ShadowOffset, which yields (0,0) while the shadow is disabled.
        /// </summary>
        private Point m_shadowOffset;//阴影移动
        private Color m_colorShadow;//阴影的色彩
        private Color m_colorOutline;//轮廓色彩
        private bool m_boolOutlineEnabled; //是否生成轮廓
        /// <summary>
        /// The stored size. OutlineSize reports 0 while the outline is disabled.
        /// </summary>
        private int m_intOutlineSize; //轮廓尺寸
        private StringFormat m_objStringFormat;//布局的方式

        /// <summary>
        /// Set by UpdateCanvas when the text still does not fit the width with a 1-pixel margin at
        /// the smallest font it will shrink to. Reset at the start of each redraw.
        /// </summary>
        private bool m_blTextOutOfBoundW; //textOut范围界线
        private bool m_blTextOutOfBoundH;//textOut范围界线

        #region propities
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

        /*
         * DateTimes
         * 1 = M/d/yyyy
         * 2 = M/d
         * 3 = ddd
         * 4 = dddd
         * 5 = MMM
         * 6 = MMMM
         * 7 = MMM d,yyyy
         * Currents
         * 8 = CC.C
         * 9 = CC
         * 10 = FF.F
         * 11 = FF
         * Times
         * 12 = {ReservedForTime}
         * 13 = H:mm ss
         * 14 = h:mm ss tt
         * 15 = HH mm
         * 16 = h:mm tt
         * 17 = h:mm
         * 18 = {$Empty}
         * 30 = empty string
         */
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
        /// <summary>
        /// 消息字体
        /// </summary>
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
        /// <summary>
        /// 消息坐标X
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
        /// <summary>
        /// 消息坐标Y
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
        /// <summary>
        /// 消息高度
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
        /// <summary>
        /// 消息宽度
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
        /// <summary>
        /// 消息显示位置
        /// </summary>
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
        /// <summary>
        /// 消息显示大小
        /// </summary>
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
        /// <summary>
        /// 消息是否被选中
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
        /// <summary>
        /// 消息将被缩放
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
                // Stretch and AutoSize exclude each other: turning one on clears the other, while
                // turning one off leaves the other unchanged.
                if (value)
                    m_blAutoSize = false;
            }
        }
        /// <summary>
        /// 消息的字符内容
        /// </summary>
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
        /// Stores the type and text, then redraws. Setting AutoSize to true clears Stretch, and
        /// AutoSize is false again afterwards, so both flags end up false. Returns -1 whatever the
        /// input.
        /// </summary>
        public override int setMessageContent(int type,string content)
        {
            m_intType = type;
            m_strContent = content;
            AutoSize = true;
            UpdateCanvas();
            AutoSize = false;
            return -1;
        }
        /// <summary>
        /// 消息字体是否反锯齿
        /// </summary>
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
        /// <summary>
        /// 消息显示大小依照字体大小自动伸缩
        /// </summary>
        public override bool AutoSize
        {
            get
            {
                return m_blAutoSize;
            }
            set
            {
                m_blAutoSize = value;
                if (value)
                    m_blStretched = !value;
            }
        }
        /// <summary>
        /// 消息字体阴影是否显示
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
        /// <summary>
        /// 消息字体阴影偏移
        /// </summary>
        public override Point ShadowOffset
        {
            get
            {
                // While the shadow is off this yields (0,0). The size calculations in UpdateCanvas
                // and the value written by toStream therefore ignore the stored offset.
                if (m_blShadowEnabled)
                    return m_shadowOffset;
                else return new Point(0, 0);
            }
            set
            {
                // An offset is rejected only when both components are zero or negative. (0,0) and
                // (-2,-1) leave the previous value in place, while (-2,3) is accepted;
                // DrawShadow's loop bounds handle a negative component.
                if (!(value.X <= 0 && value.Y <= 0))
                    m_shadowOffset = value;
            }
        }
        /// <summary>
        /// 消息显示阴影透明度
        /// </summary>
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
        /// <summary>
        /// 消息显示阴影颜色
        /// </summary>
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
        /// <summary>
        /// 消息显示轮廓的颜色
        /// </summary>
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
        /// <summary>
        /// 消息是否显示轮廓
        /// </summary>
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

        /// <summary>
        /// 消息轮廓的大小（根据不同的dpi做相应的放大和缩小)
        /// 此数值的设定一定要注意，如果设置的太大，将会占用很多的
        /// </summary>
        public override int OutlineSize
        {
            get
            {
                // Yields 0 while the outline is off, so font fitting in UpdateCanvas reserves no
                // margin for it.
                if (OutLineEnabled)
                    return m_intOutlineSize;
                return 0;
            }
            set
            {
                m_intOutlineSize = value;
            }
        }
        /// <summary>
        /// 消息布局方式
        /// </summary>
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
        /// <summary>
        /// 消息文字超出了高度范围
        /// </summary>
        public bool TextOutOfBoundH
        {
            // Meaningful only after UpdateCanvas has run.
            get
            {
                return m_blTextOutOfBoundH;
            }
        }
        /// <summary>
        /// 消息文字超出了宽度范围
        /// </summary>
        public bool TextOutOfBoundW
        {
            get
            {
                return m_blTextOutOfBoundW;
            }
        }
        #endregion

        /// <summary>
        /// 采用消息矩形格式来初始化消息
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="content"></param>
        public MessageElementEasyText(int x, int y, int width, int height, string content)
            : base()
        {
            // Width and height must be positive because Bitmap rejects sizes of zero or less.
            // Unlike UpdateCanvas, this constructor does not clamp them.
            m_X = x;
            m_Y = y;
            m_H = height;
            m_W = width;
            m_font = new Font("Arial", 8);
            MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBuf = new Bitmap(m_W, m_H);
            this.m_colorContent = Color.White;
            // A fully transparent background, so by default the composite shows only the text.
            this.m_colorBK = Color.FromArgb(0, 0, 0, 0);
            this.m_blAntiAliasing = true;
            m_strContent = content;

            // The size is 1, but the outline is off by default, so the effective size stays 0
            // until OutLineEnabled is set.
            OutlineSize = 1;

            // This is a copy of GenericTypographic, so in-place changes such as those in
            // fromStream do not alter the shared instance. Text is centred vertically and aligned
            // to the near (left) edge.
            m_objStringFormat = new StringFormat(StringFormat.GenericTypographic);
            m_objStringFormat.LineAlignment = StringAlignment.Center;
            m_objStringFormat.Alignment = StringAlignment.Near;

            m_blTextOutOfBoundH = false;
            m_blTextOutOfBoundW = false;
        }
        /// <summary>
        /// 不指定参数构造一个文字内容
        /// </summary>
        public MessageElementEasyText()
            : base()
        {
            m_X = 0;
            m_Y = 0;
            // The default box is 100 wide and 20 high.
            m_H = 20;
            m_W = 100;
            m_font = new Font("Arial", 8);
            MessageCanvas = new Bitmap(m_W, m_H);
            CanvasBuf = new Bitmap(m_W, m_H);
            this.m_colorContent = Color.White;
            this.m_colorBK = Color.FromArgb(0, 0, 0, 0);
            this.m_blAntiAliasing = true;
            m_strContent = "";

            OutlineSize = 1;

            m_objStringFormat = new StringFormat(StringFormat.GenericTypographic);
            m_objStringFormat.LineAlignment = StringAlignment.Center;
            m_objStringFormat.Alignment = StringAlignment.Near;

            m_blTextOutOfBoundH = false;
            m_blTextOutOfBoundW = false;
        }
        /// <summary>
        /// Maps the anti-aliasing flag to smoothing and text-hint settings on the given Graphics:
        /// high quality with grid-fitted anti-aliasing, or none with one bit per pixel.
        /// </summary>
        private void setGraphicsAntiAliasing(Graphics g)
        {
            if (!m_blAntiAliasing)
            {
                g.SmoothingMode = SmoothingMode.None;
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
            }
            else
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            }
        }
        /// <summary>
        /// Replaces m_strContent according to m_intType. Date types take the current local time,
        /// and current types take fixed placeholder text. Message_Text and unknown types keep the
        /// existing content.
        /// </summary>
        private void updateContent()
        {
            switch (m_intType)
            {
                case Message_DateMDYYYY:
                    {
                        m_strContent = DateTime.Now.ToString("M/d/yyyy");
                        break;
                    }
                case Message_DateMD:
                    {
                        m_strContent = DateTime.Now.ToString("M/d");
                        break;
                    }
                case Message_DateNameAbr:
                    {
                        m_strContent = DateTime.Now.ToString("ddd");
                        break;
                    }
                case Message_DateNameFull:
                    {
                        m_strContent = DateTime.Now.ToString("dddd");
                        break;
                    }
                case Message_MonthNameAbr:
                    {
                        m_strContent = DateTime.Now.ToString("MMM");
                        break;
                    }
                case Message_MonthNameFull:
                    {
                        m_strContent = DateTime.Now.ToString("MMMM");
                        break;
                    }
                case Message_DateMonDYYYY:
                    {
                        m_strContent = DateTime.Now.ToString("MMM d,yyyy");
                        break;
                    }
                case Message_TempCC_C:
                    {
                        m_strContent = "CC.C";
                        break;
                    }
                case Message_TempCC:
                    {
                        m_strContent = "CC";
                        break;
                    }
                case Message_TempFF_F:
                    {
                        m_strContent = "FF.F";
                        break;
                    }
                case Message_TempFF:
                    {
                        m_strContent = "FF";
                        break;
                    }
                case Message_Text:
                    {
                        //reserved for time
                        break;
                    }
                case Message_Time24HMMSS:
                    {
                        // The separator alternates with the clock second: on even seconds a colon,
                        // on odd seconds a space. For example, 14:05:06 gives "14:05:06" and
                        // 14:05:07 gives "14:05 07".
                        bool p = (DateTime.Now.Second % 2 == 0) ? true : false;
                        if (p)
                            m_strContent = DateTime.Now.ToString("H:mm:ss");
                        else
                            m_strContent = DateTime.Now.ToString("H:mm ss");
                        break;
                    }
                case Message_Time12HMMSSAPM:
                    {
                        bool p = (DateTime.Now.Second % 2 == 0) ? true : false;
                        if (p)
                            m_strContent = DateTime.Now.ToString("h:mm:ss tt");
                        else
                            m_strContent = DateTime.Now.ToString("h:mm ss tt");
                        break;
                    }
                case Message_Time24HHMM:
                    {
                        // Unlike the other time formats, HH pads the hour, so 9:05 becomes "09:05"
                        // or "09 05".
                        bool p = (DateTime.Now.Second % 2 == 0) ? true : false;
                        if (p)
                            m_strContent = DateTime.Now.ToString("HH:mm");
                        else
                            m_strContent = DateTime.Now.ToString("HH mm");
                        break;
                    }
                case Message_Time12HMMAPM:
                    {
                        bool p = (DateTime.Now.Second % 2 == 0) ? true : false;
                        if (p)
                            m_strContent = DateTime.Now.ToString("h:mm tt");
                        else
                            m_strContent = DateTime.Now.ToString("h mm tt");
                        break;
                    }
                case Message_Time12HMM:
                    {
                        bool p = (DateTime.Now.Second % 2 == 0) ? true : false;
                        if (p)
                            m_strContent = DateTime.Now.ToString("h:mm");
                        else
                            m_strContent = DateTime.Now.ToString("h mm");
                        break;
                    }
                case Message_Variable:
                    {
                        // Variable messages show this fixed placeholder instead of any stored
                        // text.
                        m_strContent = "{$Empty}";
                        break;
                    }
                case Message_Image:
                    {
                        // Image messages draw no text.
                        m_strContent = "";
                        break;
                    }
                default:
                    break;
            }
        }
        public override void UpdateCanvas()
        {
            // Clamping to at least 1 keeps the Bitmap constructor from throwing. The clamped m_W
            // and m_H are also used for the buffer below.
            if (!(MessageCanvas.Width == m_W && MessageCanvas.Height == m_H))
            {
                if (m_W <= 0)
                    m_W = 1;
                if (m_H <= 0)
                    m_H = 1;
                MessageCanvas = new Bitmap(m_W, m_H);
            }
            // The text buffer follows the same size, so both layers line up when composited at the
            // origin.
            if (!(CanvasBuf.Size.Height == m_H && CanvasBuf.Size.Width == m_W))
            {
                CanvasBuf = new Bitmap(m_W, m_H);
            }
            // Live date and time text is refreshed first, so the font is fitted to the text drawn.
            updateContent();//更新不定时间等等类型字符吧，反正每更新一次都要重画
            int width = 0;
            int height = 0;
            //根据消息内容的大小来动态调整大小
            using (Graphics nullG = Graphics.FromImage(MessageCanvas))
            {
                // This Graphics on the canvas is used for measuring during fitting, and the same
                // bitmap later receives the final composite.
                nullG.TextRenderingHint = TextRenderingHint.AntiAlias;
                SizeF size = nullG.MeasureString(m_strContent, m_font, new PointF(m_W, m_H), MessageFormat);
                bool flagUnbreak = false;
                m_blTextOutOfBoundH = false;
                m_blTextOutOfBoundW = false;
                // The grow loop raises the font by 1 point while the text, plus the outline on
                // both sides plus the shadow offset, fits strictly inside the buffer, up to 72
                // points. It stops at the first size that no longer fits, which the shrink loop
                // then takes back.
                while (!flagUnbreak)
                {
                    //放大字体直到填满
                    size = nullG.MeasureString(m_strContent, m_font, new PointF(0, 0), MessageFormat);
                    // Adding 0.9 before truncating rounds most fractions up: for example, 12.3
                    // becomes 13, whereas the shrink loop's Math.Round gives 12.
                    width = (int)(0.9f + size.Width + OutlineSize * 2 + ShadowOffset.X);
                    height = (int)(0.9f + size.Height + OutlineSize * 2 + ShadowOffset.Y);
                    if (CanvasBuf.Size.Height > height && CanvasBuf.Size.Width > width)
                    {
                        if (m_font.Size < 72)
                        {
                            flagUnbreak = false;
                            m_font = new Font(m_font.FontFamily, m_font.Size + 1, m_font.Style);
                            continue;
                        }
                        else flagUnbreak = true;
                    }
                    else flagUnbreak = true;
                }
                // The shrink loop lowers the font by 1 point while the text lacks a 1-pixel margin
                // in either dimension, stopping at 10. Together the two loops leave the largest
                // size from 10 to 72 that fits, and a font already at 10 or below is never shrunk.
                flagUnbreak = false;
                while (!flagUnbreak)
                {
                    //通知最小适应
                    size = nullG.MeasureString(m_strContent, m_font, new PointF(0, 0), MessageFormat);
                    width = (int)Math.Round(size.Width + OutlineSize * 2 + ShadowOffset.X);
                    height = (int)Math.Round(size.Height + OutlineSize * 2 + ShadowOffset.Y);
                    // With a 100 by 20 buffer, the text fits only if the computed width is at most
                    // 99 and the height at most 19.
                    if (CanvasBuf.Size.Height < height + 1 || CanvasBuf.Size.Width < width + 1)
                    {
                        if (m_font.Size > 10)
                        {
                            flagUnbreak = false;
                            m_font = new Font(m_font.FontFamily, m_font.Size - 1, m_font.Style);
                            continue;
                        }
                        else flagUnbreak = true;
                    }
                    else flagUnbreak = true;
                }
                // Reaching here still out of bounds means the font hit the 10-point floor.
                if (CanvasBuf.Size.Height < height + 1)
                    m_blTextOutOfBoundH = true;
                if (CanvasBuf.Size.Width < width + 1)
                    m_blTextOutOfBoundW = true;
                // This using block closes the Graphics before DrawShadow disposes and replaces
                // CanvasBuf.
                using (Graphics g = Graphics.FromImage(CanvasBuf))
                {
                    g.TextRenderingHint = TextRenderingHint.AntiAlias;

                    // Clearing removes the previous frame's text, because the buffer is reused
                    // between redraws.
                    g.Clear(Color.Transparent);
                    g.FillRectangle(Brushes.Transparent, new Rectangle(0, 0, m_W, m_H));

                    // The outline path draws the text several times plus the body; otherwise the
                    // body is drawn once in the content colour.
                    if (OutLineEnabled)
                        DrawOutlineFont(g);
                    else
                        g.DrawString(m_strContent, m_font, new SolidBrush(m_colorContent), new RectangleF(0, 0, m_W, m_H), MessageFormat);
                }
                // The shadow is built from the pixels already drawn, so it must come after the
                // text.
                if (m_blShadowEnabled)
                {
                    DrawShadow();
                }

                // The canvas is filled with the background, then the text layer is copied at the
                // origin at its own size.
                nullG.Clear(m_colorBK);
                nullG.DrawImageUnscaled(CanvasBuf, 0, 0);
            }
        }

        /// <summary>
        /// return current canvas of the messageElement.
        /// </summary>
        /// <returns></returns>
        public override Bitmap getCanvas()
        {
            return MessageCanvas;
        }

        /// <summary>
        /// check if the point is in the section of the messageElement
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool boundCheck(Point point)
        {
            // This is a half-open box: with X=10 and W=100, 10 and 109 are inside and 110 is not.
            if (point.X - m_X < m_W && point.X >= m_X)
                if (point.Y - m_Y < m_H && point.Y >= m_Y)
                    return true;
            return false;
        }

        /// <summary>
        /// use customized format to store class variable into stream
        /// </summary>
        /// <param name="s"></param>
        public override void toStream(Stream s)
        {
            // The writer is not disposed, so the stream stays open for the caller to continue or
            // close.
            BinaryWriter writer = new BinaryWriter(s);
            writer.Write(m_intMessageId);//content id
            writer.Write(m_X);//content x
            writer.Write(m_Y);//content y
            writer.Write(m_W);//content width
            writer.Write(m_H);//content height
            writer.Write(AutoSize); //注意这里的顺序必须与fromstream中的保持一致
            writer.Write(this.Stretch);
            writer.Write(MessageType);//content type
            // Strings are written as a character count followed by the characters, which
            // fromStream reads back with ReadChars(count).
            char[] str = this.m_strContent.ToCharArray();
            writer.Write(str.Length);
            writer.Write(str);
            writer.Write(ShadowEnabled);
            // Goes through the getter, so a disabled shadow is stored as (0,0).
            writer.Write(ShadowOffset.X);
            writer.Write(ShadowOffset.Y);
            writer.Write(ShadowColor.ToArgb());
            writer.Write(OutLineEnabled);
            // Goes through the getter, so a disabled outline is stored with size 0.
            writer.Write(OutlineSize);
            writer.Write(OutlineColor.ToArgb());
            writer.Write(Selected);
            str = m_font.FontFamily.Name.ToCharArray();
            writer.Write(str.Length);
            writer.Write(str);
            writer.Write(m_font.Size);
            writer.Write((int)m_font.Style);
            writer.Write(m_colorBK.ToArgb());
            writer.Write(m_colorContent.ToArgb());
            writer.Write(m_blAntiAliasing);
            writer.Write((int)MessageFormat.Alignment);
            writer.Write((int)MessageFormat.LineAlignment);
        }
        /// <summary>
        /// use customized format to read class variable from stream
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public override bool fromStream(Stream s)
        {
            // Restores fields in the order toStream wrote them. It does not resize the bitmaps or
            // redraw, so call UpdateCanvas afterwards. Returns false in every case.
            BinaryReader reader = new BinaryReader(s);
            m_intMessageId = reader.ReadInt32();//content id
            m_X = reader.ReadInt32();//content x
            m_Y = reader.ReadInt32();//content y
            m_W = reader.ReadInt32();//content width
            m_H = reader.ReadInt32();//content height
            // Stretch is applied second, so if the stored Stretch is true it clears AutoSize.
            AutoSize = reader.ReadBoolean();
            Stretch = reader.ReadBoolean();
            MessageType = reader.ReadInt32();//content type
            int length = reader.ReadInt32();
            m_strContent = new String(reader.ReadChars(length));//content string
            ShadowEnabled = reader.ReadBoolean();
            // Written straight to the field, bypassing the setter, so a stored (0,0) is restored
            // rather than rejected.
            m_shadowOffset.X = reader.ReadInt32();
            m_shadowOffset.Y = reader.ReadInt32();
            ShadowColor = Color.FromArgb(reader.ReadInt32());
            OutLineEnabled = reader.ReadBoolean();
            OutlineSize = reader.ReadInt32();
            OutlineColor = Color.FromArgb(reader.ReadInt32());
            Selected = reader.ReadBoolean();
            length = reader.ReadInt32();
            string ffname = new string(reader.ReadChars(length));
            float ffsize = reader.ReadSingle();
            FontStyle ffstyle = (FontStyle)reader.ReadInt32();
            m_font = new Font(ffname, ffsize, ffstyle);
            m_colorBK = Color.FromArgb(reader.ReadInt32());
            m_colorContent = Color.FromArgb(reader.ReadInt32());
            m_blAntiAliasing = reader.ReadBoolean();
            // Modifies the current StringFormat in place, so any object that set it through
            // MessageFormat sees the change.
            MessageFormat.Alignment = (StringAlignment)reader.ReadInt32();
            MessageFormat.LineAlignment = (StringAlignment)reader.ReadInt32();
            return false;
        }
        private void DrawShadow()
        {

            // Builds a copy of the text layer in which every source pixel is moved by the shadow
            // offset and recoloured. The shadow colour's alpha is ShadowTransparency, so higher
            // values give a more opaque shadow.
            Bitmap temp = (Bitmap)CanvasBuf.Clone();
            Color shadow = Color.FromArgb(ShadowTransparency, ShadowColor.R, ShadowColor.G, ShadowColor.B);
            Color none = Color.FromArgb(0, 0, 0, 0);
            // The loop bounds keep the destination inside the bitmap. With offset (2,3) and width
            // 100, i runs from 0 to 97 and writes columns 2 to 99. With offset (-2,...), i runs
            // from 2 to 99 and writes from 0.
            for (int i = Math.Max(0, -ShadowOffset.X); i < CanvasBuf.Width - Math.Max(0, ShadowOffset.X); i++)
                for (int j = Math.Max(0, -ShadowOffset.Y); j < CanvasBuf.Height - Math.Max(0, ShadowOffset.Y); j++)
                {
                    // Any pixel whose ARGB differs from all-zero, including partly transparent
                    // anti-aliased edges, becomes shadow.
                    if (CanvasBuf.GetPixel(i, j).ToArgb() != none.ToArgb())
                        temp.SetPixel(i + ShadowOffset.X, j + ShadowOffset.Y, shadow);
                    else
                        temp.SetPixel(i + ShadowOffset.X, j + ShadowOffset.Y, Color.Transparent);
                }
            // The original text is drawn over the shadow so the text sits on top.
            using (Graphics newg = Graphics.FromImage(temp))
            {
                newg.DrawImageUnscaled(CanvasBuf, 0, 0);
            }
            // The old buffer is disposed, so no Graphics may still be open on it.
            CanvasBuf.Dispose();
            CanvasBuf = temp;
        }
        private void DrawOutlineFont(Graphics g)
        {
            int i, j;
            // Stamps the text in the outline colour at every offset from -n to n on both axes,
            // which is (2n+1)² draws: 9 when n is 1, 25 when n is 2.
            int disthick = OutlineSize;
            for (i = -disthick; i <= disthick; i++)
                for (j = -disthick; j <= disthick; j++)
                    g.DrawString(m_strContent, m_font, new SolidBrush(OutlineColor), new Rectangle(i, j, CanvasBuf.Width, CanvasBuf.Height), MessageFormat);
            // The body is drawn last, at the origin, so it covers the centre of the outline
            // stamps.
            g.DrawString(m_strContent, m_font, new SolidBrush(m_colorContent), new Rectangle(0, 0, CanvasBuf.Width, CanvasBuf.Height), MessageFormat);

        }
        /// <summary>
        /// Builds a path of the string in the current font, sized for the given dpi and laid out in
        /// the element's box. The caller owns the returned GraphicsPath and must dispose it.
        /// </summary>
        private GraphicsPath GetStringPath(string s, float dpi, StringFormat format)
        {
            GraphicsPath path = new GraphicsPath();

            // Convert font size into appropriate coordinates
            float emSize = dpi * font.SizeInPoints / 72;

            path.AddString(s, font.FontFamily, (int)font.Style,
                           emSize, new Rectangle(0, 0, m_W, m_H), format);
            return path;
        }
    }
}
