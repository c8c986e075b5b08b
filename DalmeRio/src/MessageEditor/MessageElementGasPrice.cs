/*
 * Renders a gas price element for the message editor: the price, an optional gas-name label to its
 * left or above, and small fraction digits drawn after the price. UpdateCanvas reloads the price
 * from GPCSettings by gas name. It then draws the text at its measured size into CanvasBuf, with
 * an outline or with the fraction digits, and adds the shadow. Finally it copies that buffer into
 * MessageCanvas, either placed by the StringFormat alignments or stretched to the element size.
 * getCanvas returns MessageCanvas, and the property setters only store values, so callers must run
 * UpdateCanvas after changing them. toStream and fromStream write and read one fixed field order
 * that must stay in step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DalmeRio;
using System.IO;

namespace MessageEditor
{
    /// <summary>
    /// 用于显示气价信息
    /// </summary>
    public class MessageElementGasPrice:MessageElement
    {
        /// <summary>
        /// Final image of exactly m_W by m_H pixels returned by getCanvas; UpdateCanvas reallocates
        /// it whenever the element size no longer matches it.
        /// </summary>
        private Bitmap MessageCanvas;   //绘图缓冲
        /// <summary>
        /// Holds the text block at its measured size before it is placed on MessageCanvas;
        /// DrawShadow swaps this bitmap for a shadowed copy of the same size.
        /// </summary>
        private Bitmap CanvasBuf;       //实时缓冲区 避免绘图失效
        /// <summary>
        /// Raw price: the displayed text uses this value minus 0.01 formatted to two decimals,
        /// while MessageContent and toStream use it unchanged.
        /// </summary>
        private double m_dbGasPrice;
        /// <summary>
        /// Serves both as the GPCSettings lookup key on each redraw and as the label text; an empty
        /// name still leaves the separator in front of the price.
        /// </summary>
        private string m_strGasName;    //油品名称
        private int m_intType;
        private int m_intMessageId;     //消息号
        private int m_X;
        private int m_Y;
        private int m_H;
        private int m_W;
        private Font m_font;
        private Color m_colorBK;
        private Color m_colorContent;
        private bool m_blSelected;
        private bool m_blStretched;     //是否拉伸成指定大小
        private bool m_blAntiAliasing;  //是否抗锯齿
        private bool m_blAutoSize;      //是否根据文字调整大小
        private bool m_blShadowEnabled;
        /// <summary>
        /// Kept while shadows are off; the ShadowOffset getter reports (0,0) in that state.
        /// </summary>
        private Point m_shadowOffset;
        /// <summary>
        /// Shared by drawing, measuring and the MessageFormat property; UpdateCanvas also stores
        /// measurable character ranges on this object.
        /// </summary>
        private StringFormat m_objStringFormat;
        private byte m_byteShadowTransparency;
        private Color m_colorShadow;
        private Color m_colorOutline;
        private bool m_boolOutlineEnabled;
        /// <summary>
        /// Stored even while outlines are off; the OutlineSize getter then reports 0, which removes
        /// the outline margin from the size calculation.
        /// </summary>
        private int m_intOutlineSize;
        
        //特有数据
        private LabelPositions m_LabelPositon;                        //标签放在何处 上／下／左／右
        /// <summary>
        /// Added to the computed top-right position of the numerator digit.
        /// </summary>
        private Point m_ptNumeratorOffset;      //分子偏移
        /// <summary>
        /// Added to the computed position of the denominator digit, which sits one digit height
        /// below the numerator.
        /// </summary>
        private Point m_ptDenominatorOffset;    //分母偏移
        private bool m_blShowNumerator = true;         //是否显示分子
        private bool m_blShowDenominator = false;       //是否显示分母
        /// <summary>
        /// Point size of the fraction digits, which use the element font's family in regular style.
        /// </summary>
        private float m_flFractionalFontSize = 7f;     //分数字体大小
        private float GasPriceLabelFontSize
        {
            get { return m_flGPLabelFontSize; }
            set { m_flGPLabelFontSize = value; }
        }
        /// <summary>
        /// Point size used to build the label font in UpdateCanvas; it is also saved and loaded
        /// with the element.
        /// </summary>
        private float m_flGPLabelFontSize = 7f;        //气价标签字体大小

        
        #region 属性存取

        /// <summary>
        /// Cleared onto the whole MessageCanvas before the text block is copied in, so it fills the
        /// element rather than just the text area.
        /// </summary>
        public Color BKColor {
            get { return m_colorBK; }
            set { m_colorBK = value; }
        }

        public Color ContentColor {
            get { return m_colorContent; }
            set { m_colorContent = value; }
        }

        public override int MessageID {
            get { return m_intMessageId; }
            set { m_intMessageId = value; }
        }

        public override int MessageType {
            // The getter always reports Message_GasPrice and the setter ignores its value, so
            // reading a type back in fromStream cannot change it.
            get { return MessageElement.Message_GasPrice; }    //具体内容设置
            set { m_intType = MessageElement.Message_GasPrice; }   //不允许改变消息类型
        }

        public GasPrice GasPrice {
            // Each read returns a new GasPrice built from the current name and price; the setter
            // copies both values but does not redraw.
            get { return new GasPrice(m_strGasName, m_dbGasPrice); }
            set {
                m_strGasName = value.Name;
                m_dbGasPrice = value.Price;
            }
        }
        
        /// <summary>
        /// A new font takes effect on the next UpdateCanvas; the fraction and label fonts take only
        /// its family from it.
        /// </summary>
        public Font font {
            get { return m_font; }
            set { m_font = value; }
        }

        public override int X {
            get { return m_X; }
            set { m_X = value; }
        }

        public override int Y {
            get { return m_Y; }
            set { m_Y = value; }
        }

        public override int Height {
            get { return m_H; }
            set { m_H = value; }
        }

        public override int Width {
            get { return m_W; }
            set { m_W = value; }
        }

        public override Point Position {
            get { return new Point(m_X,m_Y); }
            set { m_X = value.X;m_Y = value.Y; }
        }

        public override Size Size {
            get { return new Size(m_W,m_H); }
            set { m_H = value.Height;m_W = value.Width; }
        }

        public override bool Selected {
            get { return m_blSelected; }
            set { m_blSelected = value; }
        }

        public override bool Stretch {
            get { return m_blStretched; }
            set {
                // Stretch and AutoSize exclude each other: turning Stretch on clears AutoSize,
                // while turning it off leaves AutoSize as it is.
                m_blStretched = value;
                if(value) m_blAutoSize = false;
            }
        }

        public override string MessageContent {
            // Returns the stored price with default formatting, without the one-cent adjustment
            // used for display; the setter discards its input.
            get { return m_dbGasPrice.ToString();}
            set {}
        }

        public override int setMessageContent(int type,string content)
        {
            return -1;  //油品信息不支持该方法
        }

        /// <summary>
        /// 设置气价
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public int SetGasPrice(double price) {
            // Stores the price and redraws at once, always returning 1; UpdateCanvas begins by
            // reloading the price from GPCSettings by gas name, so the drawn figure comes from
            // that lookup.
            m_intType = MessageElement.Message_GasPrice;
            m_dbGasPrice = price;
            UpdateCanvas();
            return 1;
        }

        public bool AnitAliasing {
            get{return m_blAntiAliasing;}
            set{m_blAntiAliasing = value;}
        }

        public override bool AutoSize {
            get { return m_blAutoSize; }
            set { 
                m_blAutoSize = value;
                // Mirror of Stretch: enabling AutoSize clears Stretch, and disabling it changes
                // nothing else.
                if(value) m_blStretched = !value;
            }
        }
        public override bool ShadowEnabled {
            get{ return m_blShadowEnabled; }
            set { m_blShadowEnabled = value; }
        }

        public override Point ShadowOffset {
            get{
                // With shadows off this reports (0,0), so sizing, outline offsets and toStream all
                // leave out the shadow.
                if(m_blShadowEnabled)
                    return m_shadowOffset;
                else 
                    return new Point(0,0);
            }
            set {
                // Accepted only when at least one component is positive: (3,-2) is stored, while
                // (0,0) or (-1,-1) are ignored and the old offset stays.
                if(value.X > 0 || value.Y > 0)
                    m_shadowOffset = value;
            }
        }

        public StringFormat MessageFormat {
            get { return m_objStringFormat; }
            set { m_objStringFormat = value; }
        }

        public override byte ShadowTransparency {
            get{return m_byteShadowTransparency; }
            set{ m_byteShadowTransparency = value;}
        }

        public override Color ShadowColor {
            get{return m_colorShadow; }
            set{ m_colorShadow = value;}
        }

        public override Color OutlineColor {
            get {return m_colorOutline; }
            set{ m_colorOutline = value;}
        }

        public override bool OutLineEnabled {
            get{return m_boolOutlineEnabled; }
            set{ m_boolOutlineEnabled = value;}
        }

        public override int OutlineSize {
            get{
                // Returns 0 while outlines are off, so the OutlineSize*2 margin drops out of the
                // measured size and the stored size is kept for later.
                if(OutLineEnabled)
                    return m_intOutlineSize;
                else return 0;
            }
            set{ m_intOutlineSize = value;}
        }

        /// <summary>
        /// 气价标签放到哪一面
        /// </summary>
        public LabelPositions LabelPosition {
            get { return m_LabelPositon; }
            set { m_LabelPositon = value; }
        }
        
        /// <summary>
        /// Serialized as its int value (Hide 0, Top 1, Left 2); UpdateCanvas builds empty text for
        /// any other value.
        /// </summary>
        public enum LabelPositions{
            Hide,
            Top,
            Left,
        }
        public Point NumeratorOffset {
            get { return m_ptNumeratorOffset; }
            set { m_ptNumeratorOffset = value; }
        }
        
        public Point DenominatorOffset {
            get { return m_ptDenominatorOffset; }
            set { m_ptDenominatorOffset = value; }
        }
        
        public bool ShowNumerator {
            get { return m_blShowNumerator; }
            set { m_blShowNumerator = value; }
        }
        
        public bool ShowDenominator {
            get { return m_blShowDenominator; }
            set { m_blShowDenominator = value; }
        }
        
        public float FractionalFontSize {
            get { return m_flFractionalFontSize; }
            set { m_flFractionalFontSize = value; }
        }
        #endregion

        #region 构造

        /// <summary>
        /// Allocates both bitmaps at the given size, which must be positive for Bitmap to accept
        /// it; outline and shadow start off, so OutlineSize = 1 only shows once outlines are
        /// enabled.
        /// </summary>
        public MessageElementGasPrice(int x,int y,int width,int height,double content)
        {
            m_X = x;
            m_Y = y;
            m_H = height;
            m_W = width;
            m_font = new Font("Arial",8);
            MessageCanvas = new Bitmap(m_W,m_H);
            CanvasBuf = new Bitmap(m_W,m_H);
            
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0,0,0,0);    //完全透明
            m_blAntiAliasing = true;

            m_dbGasPrice = content;
            m_strGasName = "";
            OutlineSize = 1;
            
            // Horizontal centring is the default, and LineAlignment keeps the StringFormat default
            // of Near.
            m_objStringFormat = new StringFormat();
            m_objStringFormat.Alignment = StringAlignment.Center;
        }
        
        /// <summary>
        /// Same defaults as the other constructor, with a 100 by 20 element at the origin and a
        /// sample price of 8.888.
        /// </summary>
        public MessageElementGasPrice()
        {
            m_X = 0;
            m_Y = 0;
            m_H = 20;
            m_W = 100;
            m_font = new Font("Arial",8);
            MessageCanvas = new Bitmap(m_W,m_H);
            CanvasBuf = new Bitmap(m_W,m_H);
            
            m_colorContent = Color.White;
            m_colorBK = Color.FromArgb(0,0,0,0);    //完全透明
            m_blAntiAliasing = true;

            m_dbGasPrice = 8.888;
            m_strGasName = "";
            OutlineSize = 1;
            
            m_objStringFormat = new StringFormat();
            m_objStringFormat.Alignment = StringAlignment.Center;
        }

        #endregion

        #region 方法

        /// <summary>
        /// Applies the anti-aliasing flag to a Graphics; UpdateCanvas calls it on both the buffer
        /// and the final canvas, so the text and the copied image render the same way.
        /// </summary>
        private void setGraphicsAntiAliasing(Graphics g) 
        {
            if(!m_blAntiAliasing) {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;  
                g.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;      //设置一个像素 不做抗锯齿
            }
            else {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
            }
        }
        
        /// <summary>
        /// 从设置中更新需要显示的气价
        /// </summary>
        private void updateContent()
        {
            // Replaces the stored price with the value GPCSettings holds for the current gas name.
            m_dbGasPrice = GPCSettings.GetPrice(m_strGasName);
        }

        /// <summary>
        /// 绘制气价信息
        /// </summary>
        public override void UpdateCanvas()
        {
            // Runs first, so the text reflects GPCSettings and overwrites any price set through
            // the constructor, GasPrice or SetGasPrice.
            updateContent();

            // The fraction and label fonts share the element font's family but use their own point
            // sizes in regular style.
            Font priceNumeratorFont = new Font(m_font.FontFamily,m_flFractionalFontSize,FontStyle.Regular);
            Font priceLabelFont = new Font(m_font.FontFamily,m_flGPLabelFontSize,FontStyle.Regular);
            
            //确定要绘制的文字
            string content = "";
            // With the name "A" and a price of 7.50, Left gives "A 7.49", Top puts "A" on its own
            // line above "7.49", and Hide gives just "7.49".
            if(LabelPosition == MessageElementGasPrice.LabelPositions.Left)
                content = m_strGasName + " " + ((double)m_dbGasPrice - 0.01).ToString("0.00");  //发送过来的价格没有减去1分钱，这里减去 显示的时候才能正常显示
            else if (LabelPosition == MessageElementGasPrice.LabelPositions.Top)
                content = m_strGasName + "\n" + ((double)m_dbGasPrice - 0.01).ToString("0.00");//发送过来的价格没有减去1分钱，这里减去 显示的时候才能正常显示
            if(LabelPosition == MessageElementGasPrice.LabelPositions.Hide)
                content = ((double)m_dbGasPrice - 0.01).ToString("0.00");//发送过来的价格没有减去1分钱，这里减去 显示的时候才能正常显示

            //MessageCanvas中保存着绘制结果 
            if(MessageCanvas.Width != m_W || MessageCanvas.Height != m_H)
            {
                //size改变 画布也得改变
                if(m_W <= 0) m_W = 1;
                // Sizes of zero or less are raised to 1 and written back to m_W and m_H, because a
                // Bitmap needs positive dimensions.
                if(m_H <= 0) m_H = 1;
                MessageCanvas = new Bitmap(m_W,m_H);
            }
                
            // Size of the whole text block: the text, plus room for the fraction, the outline on
            // both sides and the shadow offset.
            int neededWidth;
            int neededHeight;
            using(Graphics rgCanvas = Graphics.FromImage(MessageCanvas))
            {
                // The text is measured in the main font, and "10" in the fraction font sets the
                // width reserved for the fraction.
                SizeF contentSize = rgCanvas.MeasureString(content,m_font,new PointF(0,0),MessageFormat);
                SizeF pricerNumeratorSize = rgCanvas.MeasureString("10",priceNumeratorFont,new PointF(0,0),MessageFormat);
                
                //得到文本预计大小 避免文本超出时被截断 根据预计大小分配 CanvasBuf大小
                neededWidth = (int)Math.Round(contentSize.Width + pricerNumeratorSize.Width + OutlineSize*2 + ShadowOffset.X);     
                // Example: text 40.3 by 14.2, fraction 12.6 wide, outline size 1 and shadow (2,1)
                // give width round(40.3+12.6+2+2)=57 and height round(14.2+2+1)=17.
                neededHeight = (int)Math.Round(contentSize.Height + OutlineSize*2 + ShadowOffset.Y);    
                // The buffer is only ever reallocated to grow, so a bitmap that is already large
                // enough is reused.
                if((CanvasBuf.Size.Height < neededHeight ||
                    CanvasBuf.Size.Width < neededWidth)) 
                {
                    CanvasBuf = new Bitmap(neededWidth,neededHeight);
                }

                // Everything on this Graphics is drawn from the top-left of CanvasBuf, so the
                // later alignment step moves the whole block at once.
                using(Graphics g = Graphics.FromImage(CanvasBuf))
                {
                    //调整抗锯齿参数
                    setGraphicsAntiAliasing(g);
                    //清除原来显示的内容
                    g.Clear(Color.Transparent); //清除原来显示的内容
                    g.FillRectangle(Brushes.Transparent,new Rectangle(0,0,neededWidth,neededHeight));
                    
                    // The outline path draws only the text; the fraction digits are added only on
                    // the plain path below.
                    if(OutLineEnabled)
                    {
                        //绘制带轮廓的文字 
                        DrawOutlineFont(g,content,neededWidth,neededHeight);
                    }
                    else
                    {
                        //绘制文字
                        g.DrawString(content,m_font,new SolidBrush(m_colorContent),
                                        new RectangleF(0,0,contentSize.Width,contentSize.Height),m_objStringFormat);     
                        
                        //绘制分数分子
                        Region[] rs = new Region[2];
                        // The price part of the text is measured as one character range, so the
                        // fraction can be attached at its top-right corner.
                        CharacterRange[] cr = new CharacterRange[1];
                        RectangleF gp_priceLabelRect = new RectangleF();   //气价标签矩形 后面也要用
                        // For "A 7.49" the range starts after the one-character name and spans "
                        // 7.49"; with the label hidden it covers the whole text.
                        if(LabelPosition != MessageElementGasPrice.LabelPositions.Hide)
                            cr[0]  = new CharacterRange(m_strGasName.Length,content.Length-m_strGasName.Length);     
                        else
                            cr[0] = new CharacterRange(0,content.Length);   //全部
                        
                        // SetMeasurableCharacterRanges changes the shared m_objStringFormat, so
                        // the ranges set here stay on it after this method returns.
                        MessageFormat.SetMeasurableCharacterRanges(cr);
                        rs = g.MeasureCharacterRanges(content,m_font,new RectangleF(0,0,contentSize.Width,contentSize.Height),MessageFormat);
                        gp_priceLabelRect = rs[0].GetBounds(g);    //注意这边的返回起始位置 是按好象是相对于这整个canvas区域边界为(0,0)点来返回rect值的
                        // The first character measured in the fraction font gives the gap between
                        // its layout box and its glyph; subtracting it lines the digit's visible
                        // edge up with the price's right and top edges.
                        cr[0] = new CharacterRange(0,1);    //第一个字符
                        MessageFormat.SetMeasurableCharacterRanges(cr);
                        rs = g.MeasureCharacterRanges(content,priceNumeratorFont,new RectangleF(0,0,pricerNumeratorSize.Width,pricerNumeratorSize.Height),MessageFormat);
                        RectangleF gp_numeratorRectF = rs[0].GetBounds(g);
                        // Numerator only: a single "9" at the price's top-right corner, shifted by
                        // NumeratorOffset. When ShowNumerator is false nothing is drawn here,
                        // whatever ShowDenominator says.
                        if(m_blShowNumerator && !m_blShowDenominator)
                            g.DrawString("9", priceNumeratorFont , new SolidBrush(m_colorContent) , 
                                         new RectangleF(gp_priceLabelRect.Right - gp_numeratorRectF.X + m_ptNumeratorOffset.X, gp_priceLabelRect.Top - gp_numeratorRectF.Y + m_ptNumeratorOffset.Y, pricerNumeratorSize.Width, pricerNumeratorSize.Height),
                                         m_objStringFormat);
                        // Both parts: an underlined "9" as the numerator above a "10" placed one
                        // fraction-digit height lower, each shifted by its own offset.
                        if(m_blShowNumerator && m_blShowDenominator)
                        {
                            Font p_NumeratorUnderLine = new Font(priceNumeratorFont,FontStyle.Underline);
                            g.DrawString("9" , p_NumeratorUnderLine , new SolidBrush(m_colorContent) , 
                                         new RectangleF(gp_priceLabelRect.Right - gp_numeratorRectF.X + m_ptNumeratorOffset.X , 
                                                        gp_priceLabelRect.Top - gp_numeratorRectF.Y + m_ptNumeratorOffset.Y , 
                                                        pricerNumeratorSize.Width , 
                                                        pricerNumeratorSize.Height) ,
                                         m_objStringFormat);
                            g.DrawString("10", priceNumeratorFont, new SolidBrush(m_colorContent), 
                                         new RectangleF(gp_priceLabelRect.Right - gp_numeratorRectF.X + m_ptDenominatorOffset.X, 
                                                        gp_priceLabelRect.Top - gp_numeratorRectF.Y + m_ptDenominatorOffset.Y + pricerNumeratorSize.Height, 
                                                        pricerNumeratorSize.Width, 
                                                        pricerNumeratorSize.Height),
                                         m_objStringFormat);
                        }
                    }
                }
                
                // The shadow is built from the finished CanvasBuf pixels, so it follows the
                // outline and the fraction as well as the text.
                if(m_blShadowEnabled) {
                    DrawShadow();
                }
                
                //绘制到canvas并进行排版   top-left为(0,0)
                rgCanvas.Clear(m_colorBK);
                //因为显示块要放在gb的中央所以再做一次
                setGraphicsAntiAliasing(rgCanvas);
                // Unstretched, the buffer is copied at 1:1 and placed by the StringFormat
                // alignments, and anything beyond MessageCanvas is clipped. Stretched, only the
                // neededWidth by neededHeight region of the buffer is scaled onto the whole m_W by
                // m_H canvas.
                if(!m_blStretched)
                {
                    // With MessageCanvas 100 wide and neededWidth 57, Center gives 50 - 28 = 22
                    // and Far gives 43; a block wider than the canvas gives a negative start.
                    int startX = 0;
                    int startY = 0;
                    if(m_objStringFormat.Alignment == StringAlignment.Near)
                        startX = 0;
                    else if(m_objStringFormat.Alignment == StringAlignment.Center)
                        startX = MessageCanvas.Width/2 - neededWidth/2;
                    else if(m_objStringFormat.Alignment == StringAlignment.Far)
                        startX = MessageCanvas.Width - neededWidth;
                    // Vertical placement is computed from CanvasBuf.Height, which can exceed
                    // neededHeight because a buffer that is already big enough is kept.
                    if(m_objStringFormat.LineAlignment == StringAlignment.Near)
                        startY = 0;
                    else if(m_objStringFormat.LineAlignment == StringAlignment.Center)
                        startY = MessageCanvas.Height/2 - CanvasBuf.Height/2;
                    else if(m_objStringFormat.LineAlignment == StringAlignment.Far)
                        startY = MessageCanvas.Height - CanvasBuf.Height;
                    rgCanvas.DrawImageUnscaled(CanvasBuf,startX,startY);
                }
                else//拉伸绘制
                    rgCanvas.DrawImage(CanvasBuf,new Rectangle(0,0,m_W,m_H),new Rectangle(0,0,neededWidth,neededHeight),GraphicsUnit.Pixel);
            }
            
            // AutoSize adopts the measured size and redraws once more; that pass reallocates
            // MessageCanvas, measures the same text, finds the sizes equal and stops.
            if(m_blAutoSize) {
                if(m_W != neededWidth || m_H != neededHeight) {
                    if(neededHeight > 0 && neededWidth > 0) {       //有文字内容抑或文字长度不为0
                        m_W = neededWidth;
                        m_H = neededHeight;
                        UpdateCanvas();
                    }
                }
            }
        }

        /// <summary>
        /// 获取该文字对应的画布
        /// </summary>
        /// <returns></returns>
        public override Bitmap getCanvas()
        {
            // Returns the live bitmap field itself; the next UpdateCanvas may draw into it again
            // or replace it.
            return MessageCanvas;
        }

        /// <summary>
        /// 边界检查
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public override bool boundCheck(Point point)
        {
            // Half-open test: with X 10 and width 100, points from x 10 through 109 hit and x 110
            // misses; the same holds vertically.
            if (point.X - m_X < m_W && point.X >= m_X) {
                if (point.Y - m_Y < m_H && point.Y >= m_Y) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the fields in a fixed order that fromStream reads back in the same order; adding
        /// or moving a field means changing both methods.
        /// </summary>
        public override void toStream(Stream s)
        {
            BinaryWriter bw = new BinaryWriter(s);
            bw.Write(m_intMessageId);
            bw.Write(m_X);
            bw.Write(m_Y);
            bw.Write(m_W);
            bw.Write(m_H);
            bw.Write(this.AutoSize);
            bw.Write(this.Stretch);
            bw.Write(this.MessageType);
            bw.Write(m_dbGasPrice);
            bw.Write(this.ShadowEnabled);
            // ShadowOffset and OutlineSize are written through their getters, so with shadow or
            // outline off the stream holds (0,0) and 0 rather than the stored values.
            bw.Write(this.ShadowOffset.X);
            bw.Write(this.ShadowOffset.Y);
            bw.Write(this.ShadowColor.ToArgb());
            bw.Write(this.OutLineEnabled);
            bw.Write(this.OutlineSize);
            bw.Write(this.OutlineColor.ToArgb());
            bw.Write(this.Selected);
            // Strings are stored as a char count followed by the chars, which matches ReadChars
            // with that count in fromStream.
            char[] ch = m_font.FontFamily.Name.ToCharArray();
            bw.Write(ch.Length);
            bw.Write(ch);
            bw.Write(m_font.Size);
            bw.Write((int)m_font.Style);
            bw.Write(m_colorBK.ToArgb());
            bw.Write(m_colorContent.ToArgb());
            bw.Write(this.m_blAntiAliasing);

            // Only the two alignments of the StringFormat are saved; its other settings are not
            // part of the record.
            bw.Write((int)this.MessageFormat.Alignment);
            bw.Write((int)this.MessageFormat.LineAlignment);

            //特有信息
            bw.Write((int)m_LabelPositon);
            bw.Write(m_blShowNumerator);
            bw.Write(m_ptNumeratorOffset.X);
            bw.Write(m_ptNumeratorOffset.Y);
            bw.Write(m_blShowDenominator);
            bw.Write(m_ptDenominatorOffset.X);
            bw.Write(m_ptDenominatorOffset.Y);
            bw.Write(m_flFractionalFontSize);
            bw.Write(m_flGPLabelFontSize);
            ch = m_strGasName.ToCharArray();
            bw.Write(ch.Length);
            bw.Write(ch);
        }

        /// <summary>
        /// Loads the record written by toStream into this existing instance without redrawing, so
        /// UpdateCanvas must run before getCanvas shows the loaded state.
        /// </summary>
        public override bool fromStream(Stream s)
        {
            BinaryReader br = new BinaryReader(s);
            m_intMessageId = br.ReadInt32();
            m_X = br.ReadInt32();
            m_Y = br.ReadInt32();
            m_W = br.ReadInt32();
            m_H = br.ReadInt32();
            // AutoSize is read before Stretch, so a stored Stretch of true clears AutoSize through
            // the setter.
            this.AutoSize = br.ReadBoolean();
            this.Stretch = br.ReadBoolean();
            // Consumes the type field; the MessageType setter keeps Message_GasPrice whatever
            // value was read.
            this.MessageType = br.ReadInt32();
            m_dbGasPrice = br.ReadDouble();
            this.ShadowEnabled = br.ReadBoolean();
            m_shadowOffset.X = br.ReadInt32();
            m_shadowOffset.Y = br.ReadInt32();
            this.ShadowColor = Color.FromArgb(br.ReadInt32());
            this.OutLineEnabled = br.ReadBoolean();
            this.OutlineSize = br.ReadInt32();
            this.OutlineColor = Color.FromArgb(br.ReadInt32());
            this.Selected = br.ReadBoolean();
            int tmpInt = br.ReadInt32();
            string fontFamilyName = new string(br.ReadChars(tmpInt));
            float fontSize = br.ReadSingle();
            FontStyle fontStyle = (FontStyle)br.ReadInt32();
            m_font = new Font(fontFamilyName,fontSize,fontStyle);
            m_colorBK = Color.FromArgb(br.ReadInt32());
            m_colorContent = Color.FromArgb(br.ReadInt32());
            m_blAntiAliasing = br.ReadBoolean();
            // The alignments are applied to the existing StringFormat object rather than to a new
            // one.
            MessageFormat.Alignment = (StringAlignment)br.ReadInt32();
            MessageFormat.LineAlignment = (StringAlignment)br.ReadInt32();

            m_LabelPositon = (LabelPositions)br.ReadInt32();
            m_blShowNumerator = br.ReadBoolean();
            m_ptNumeratorOffset.X = br.ReadInt32();
            m_ptNumeratorOffset.Y = br.ReadInt32();
            m_blShowDenominator = br.ReadBoolean();
            m_ptDenominatorOffset.X = br.ReadInt32();
            m_ptDenominatorOffset.Y = br.ReadInt32();
            m_flFractionalFontSize = br.ReadSingle();
            m_flGPLabelFontSize = br.ReadSingle();
            tmpInt = br.ReadInt32();
            m_strGasName = new string(br.ReadChars(tmpInt));

            return false;   //不需要更改大小
        }

        /// <summary>
        /// 绘制文字阴影
        /// </summary>
        private void DrawShadow()
        {
            // Works on a copy, so the loop reads the original pixels from CanvasBuf while it
            // writes shadow pixels into bt.
            Bitmap bt = (Bitmap) CanvasBuf.Clone();
            
            // ShadowTransparency becomes the alpha of the shadow colour, and the RGB comes from
            // ShadowColor.
            Color shadow = Color.FromArgb(this.ShadowTransparency,this.ShadowColor.R,this.ShadowColor.G,this.ShadowColor.B);
            Color ctemp = Color.FromArgb(0,0,0,0);
            // The bounds keep every target pixel inside the bitmap: with offset (2,1) on a 57 by
            // 17 buffer, i runs 0 to 54 and j runs 0 to 15, writing to columns 2 to 56 and rows 1
            // to 16.
            for(int i = Math.Max(0, -this.ShadowOffset.X); i < bt.Width - Math.Max(0, this.ShadowOffset.X); i++) {
                for(int j = Math.Max(0, -this.ShadowOffset.Y);j < bt.Height - Math.Max(0, this.ShadowOffset.Y) ;j++) {
                    // Any pixel whose ARGB is not all zero counts as text, so partly transparent
                    // anti-aliased edges cast a shadow at full shadow alpha.
                    if(CanvasBuf.GetPixel(i,j).ToArgb() != ctemp.ToArgb()) //不透明的部分  
                        bt.SetPixel(i + this.ShadowOffset.X,j + this.ShadowOffset.Y,shadow);
                    else {
                        // Target pixels under no text are cleared; the original text is drawn back
                        // over the whole copy afterwards.
                        bt.SetPixel(i + this.ShadowOffset.X,j + this.ShadowOffset.Y,Color.Transparent);
                    }
                }
            }
            using(Graphics g = Graphics.FromImage(bt))
            {
                g.DrawImageUnscaled(this.CanvasBuf,0,0);
            }
            // The old buffer is disposed, and from here on CanvasBuf is the shadowed copy at the
            // same size.
            CanvasBuf.Dispose();
            CanvasBuf = bt;
        }

        /// <summary>
        /// 高效绘制带轮廓的文字 算法：空心字体实现
        /// </summary>
        /// <param name="g"></param>
        private void DrawOutlineFont(Graphics g ,string content,float width,float height) 
        {
            // The text is drawn over and over in a square of offsets around its position, then
            // once more on top in the content colour, which leaves a rim in the outline colour
            // about OutlineSize pixels wide.
            int outlineSize = OutlineSize;
            int offsetX1 = 0;
            int offsetY1 = 0;

            // The base offsets shift the block according to the alignment; with Near and size 1
            // the text starts at (1,1), leaving room for the left and top rim.
            if(m_objStringFormat.Alignment == StringAlignment.Near)
                offsetX1 = OutlineSize;
            else if(m_objStringFormat.Alignment == StringAlignment.Center)
                offsetX1 = -OutlineSize;
            else if(m_objStringFormat.Alignment == StringAlignment.Far)
                offsetX1 = -OutlineSize*2 - ShadowOffset.X;
            
            if(m_objStringFormat.LineAlignment == StringAlignment.Near)
                offsetY1 = OutlineSize;
            else if(m_objStringFormat.LineAlignment == StringAlignment.Center)
                offsetY1 = -OutlineSize;
            else if(m_objStringFormat.LineAlignment == StringAlignment.Far)
                offsetY1 = -OutlineSize*2 - ShadowOffset.Y;
            
            // This takes (2n+1)² passes: size 1 draws 9 copies and size 2 draws 25, so the cost
            // grows with the square of OutlineSize.
            for(int x = -outlineSize ; x <= outlineSize ;x++) {  //outlinesize
                for(int y = -outlineSize ; y <= outlineSize ;y++) {
                    g.DrawString(content,m_font,new SolidBrush(OutlineColor),
                                    new RectangleF(x + offsetX1,y + offsetY1,width,height),m_objStringFormat);   //可变 取决于OutlineSize
                    
                }
            }
            
            //然后绘制正文 这样从内至外叠加有文字轮廓的效果
            g.DrawString(content,m_font,new SolidBrush(m_colorContent),
                            new RectangleF(offsetX1,offsetY1,width,height),m_objStringFormat);   //可变 取决于OutlineSize
            
            //由于CanvasBuf中包含了轮廓 所以文本框大小得+OutlineSize*2
        }

        /// <summary>
        /// Builds a GraphicsPath of a string in the element font, laid out within the element's
        /// width and height; the em size turns points into pixels at the given DPI, so 96 dpi and 8
        /// pt give 96*8/72 ≈ 10.67.
        /// </summary>
        private GraphicsPath GetStringPath(string s, float dpi, StringFormat format)
        {
        	GraphicsPath path = new GraphicsPath();
            float emSize = dpi * font.SizeInPoints / 72;
            path.AddString(s, font.FontFamily, (int)font.Style, emSize,new Rectangle(0,0,m_W,m_H), format);
            return path;
        }

        #endregion

    }
}
