/*
 * Renders a block of rich text with a bitmap font into an element-sized canvas bitmap, with
 * optional outline, shadow and scrolling. updateCanvas drives each frame: updateContent moves the
 * scroll offsets by elapsed time, then the text is measured and drawn into CanvasBuf, which is
 * sized to the text when it scrolls past the element. DrawShadow may then replace CanvasBuf with a
 * shadowed copy, and the buffer is copied onto MessageCanvas at the current offsets over the
 * background colour. toStream and fromStream write and read settings, text and font in one fixed
 * field order, so the two must change together.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GalraNoMessagePlayerLibrary
{
	/// <summary>
	/// MessageElementEasyBMPText 的摘要说明。
	/// </summary>
	public class MessageElementEasyBMPText : MessageElement
	{
		#region Private Fields
		private Bitmap	MessageCanvas			= null; //消息显示画布
		/// <summary>
		/// MessageCanvas is the visible output at element size; CanvasBuf holds the drawn text and
		/// can be taller or wider than the element while scrolling.
		/// </summary>
		private	Bitmap	CanvasBuf				= null;	//消息显示缓冲

		// Message
		private const int		UN_DISPLAY			= -1;			//未设置类型
		/// <summary>
		/// Stays UN_DISPLAY (-1) until MessageType, setMessageContent or fromStream sets it.
		/// </summary>
		private int				m_intType			= UN_DISPLAY;	//消息类型			
		private	int				m_intMessageId		= -1;			//消息ID
		private	int				m_X;								//位置
		private	int				m_Y;								//
		private	int				m_H;								//大小
		private	int				m_W;								//

		private Color			m_colorBK;						//背景色
		private	Color			m_colorContent;					//内容颜色

		


		//////////////
		//Auto funciton
		//////////////

		private	bool			m_blSelected		= false;		//节目被选中
		private	bool			m_blStretched		= false;		//自动拉伸
		private bool			m_blAntiAliasing	= false;		//使用反锯齿
		private	bool			m_blAutoSize		= false;		//自动大小
		private	bool			m_blShadowEnabled	= false;		//使用影
		private	byte			m_byteShadowTransparency = 150;		//影的透明度
		private Point			m_shadowOffset		= new Point(2,2);//影子偏移
		private Color			m_colorShadow		= Color.Black;	//影颜色
		private	Color			m_colorOutline		= Color.FromArgb(128,0,0);		// 边框颜色
		private	bool			m_boolOutlineEnabled= false;	//使用边框
		private int				m_intOutlineSize	= 1;			//边框大小
		

		private StringFormat	m_objStringFormat;				//绘制文本使用的
		private	bool			m_blTextOutOfBoundW = false;	//是否超出
		private	bool			m_blTextOutOfBoundH = false;	//是否超出
		/// <summary>
		/// The renderer draws with whichever font is assigned to it; DrawOutlineFont switches it to
		/// the outline font and back to m_bmpTextFont.
		/// </summary>
		private	BMPTextRenderer	m_bmpTextRender	= null;			//文本渲染
		private BMPTextFont		m_bmpTextFont	= null;			//字体
		/// <summary>
		/// A separate copy of the main font, made by writing it to memory and reading it back into
		/// new glyph images, so recolouring it to OutlineColor leaves the main font's glyphs
		/// unchanged.
		/// </summary>
		private BMPTextFont		m_bmpTextOutlineFont = null;	//Outline Font

		private	RichTextCollection	textCollection = null;	

		/// <summary>
		/// Where CanvasBuf's top-left corner lands on MessageCanvas; moved by updateContent and
		/// zeroed by resetContent.
		/// </summary>
		private int					xOffset	= 0;
		private int					yOffset	= 0;

		/// <summary>
		/// Time of the last scroll step; updateContent measures elapsed time from here.
		/// </summary>
		private	DateTime			m_oldTime;
		private	int						speed	= 1;
		private	bool					autoFont = false;
		#endregion

		#region Public Properties
		public	int						ScrollSpeed
		{
			get{return	speed;}
			set{speed = value;}
		}

		public	RichTextCollection		RichText
		{
			get
			{
				return	textCollection;
			}
			
			set
			{
				textCollection	= value;
			}
		}

		public	bool					AutoFont
		{
			get{return autoFont;}
			set	{autoFont = value;}
		}

		public	Color					BKColor
		{
			get
			{
				return	m_colorBK;
			}

			set
			{
				m_colorBK	= value;
			}
		}

		public	Color					ContentColor
		{
			get
			{
				return	m_colorContent;
			}
			set
			{
				m_colorContent	= value;
			}
		}

		/// <summary>
		/// 获取或设置消息ID.
		/// </summary>
		public	override int			MessageID
		{
			get
			{
				return	m_intMessageId;
			}

			set
			{
				m_intMessageId	= value;
			}
		}

		public override int			MessageType
		{
			get
			{
				return	m_intType;
			}

			set
			{
				m_intType	= value;
			}
		}

		/// <summary>
		/// Returns null and drops assignments; text is drawn with bmpfont instead.
		/// </summary>
		public Font font
		{
			get
			{
				return	null;
			}

			set
			{
			}
		}

		


		public BMPTextFont bmpfont
		{
			get
			{
				return	m_bmpTextFont;
			}

			// The outline font is rebuilt from the new font each time; if the new font cannot be
			// written out, the outline font stays an empty new BMPTextFont.
			set
			{
				m_bmpTextFont	= value;
				m_bmpTextRender.Font	= m_bmpTextFont;
				m_bmpTextOutlineFont = new BMPTextFont("");
				MemoryStream	ms = new MemoryStream();

				try
				{
					if(bmpfont.toStream(ms))
					{
						// toStream leaves the position at the end, so it is rewound before reading
						// the copy back.
						ms.Seek(0,SeekOrigin.Begin);
						m_bmpTextOutlineFont.fromStream(ms);

						m_bmpTextOutlineFont.Color = OutlineColor;
					}
				}
				finally
				{
					if(ms != null)
						ms.Dispose();
				}
			}
		}
	

		public	override int			X
		{
			get
			{
				return	m_X;
			}

			set
			{
				m_X		= value;
			}
		}

		public	override int			Y
		{
			get
			{
				return	m_Y;
			}
			set
			{
				m_Y	= value;
			}
		}
		
		public override int			Height
		{
			get
			{
				return	m_H;
			}
			
			set
			{
				m_H		= value;
			}
		}

		public override int			Width
		{
			get
			{
				return	m_W;
			}
			
			set
			{
				m_W		= value;
			}
		}

		public	override Point			position
		{
			get
			{
				return	new Point(m_X,m_Y);
			}

			set
			{
				m_X	= value.X;
				m_Y = value.Y;
			}
		}

		public	override Size			size
		{
			get
			{
				return	new Size(m_W,m_H);
			}

			set
			{
				m_H	= value.Height;
				m_W	= value.Width;
			}
		}
	
		public	override bool			Selected
		{
			get
			{
				return	m_blSelected;
			}
			set
			{
				m_blSelected = value;
			}
		}

		public override	bool			Stretch
		{
			get
			{
				return	m_blStretched;
			}

			// Stretch and AutoSize exclude each other: turning one on turns the other off, while
			// turning one off leaves the other as it is.
			set
			{
				m_blStretched	= value;
				if(value)	m_blAutoSize = false;
			}
		}
		public override	string			MessageContent
		{
			get
			{
				
				// The text comes from textCollection; the setter below discards its value, so
				// content is changed through RichText or setRichTextCollection.
				return	textCollection.ToString();
			}
			set
			{}
		}


		/// <summary>
		/// Stores the type and redraws once with AutoSize on. Turning AutoSize on clears Stretch,
		/// and AutoSize is switched off again afterwards, so a Stretch setting does not survive
		/// this call.
		/// </summary>
		public override int setMessageContent(int type,string content)
		{
			m_intType	= type;
			AutoSize	= true;
			this.updateCanvas();
			AutoSize	= false;
			return	-1;
		}
		

		/// <summary>
		/// Builds a new RichTextCollection from the one passed, whereas the RichText setter stores
		/// the given reference itself.
		/// </summary>
		public void setRichTextCollection(RichTextCollection	tmpCol)
		{
			textCollection	= new RichTextCollection(tmpCol);
		}

		public bool AnitAliasing
		{
			get
			{
				return	m_blAntiAliasing;
			}

			set
			{
				m_blAntiAliasing = value;
			}
		}

		public	override bool AutoSize
		{
			get
			{
				return	m_blAutoSize;
			}
			set
			{
				m_blAutoSize	= value;
				if(value)	m_blStretched	= !value;
			}
		}
		public	override bool ShadowEnabled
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

		public	override Point ShadowOffset
		{
			get
			{
				// A disabled shadow reports a (0,0) offset, which is also what toStream saves in
				// that case.
				if(m_blShadowEnabled)
					return	m_shadowOffset;
				else
					return	new Point(0,0);
			}

			set
			{
				// Only offsets with at least one positive part are stored.
				if(value.X > 0 || value.Y > 0)
					m_shadowOffset	= value;
			}
		}

		public override byte ShadowTransparency
		{
			get
			{
				return	m_byteShadowTransparency;
			}
			set
			{
				m_byteShadowTransparency	= value;
			}
		}

		public override	Color ShadowColor
		{
			get
			{
				return m_colorShadow;
			}
			set
			{
				m_colorShadow	= value;
			}
		}

		public override Color OutlineColor
		{
			get { return m_colorOutline; }
			set 
			{ 
				m_colorOutline = value;
				// The outline font is recoloured along with the stored colour; BMPTextFont only
				// recolours its glyphs when the ARGB value differs.
				if(m_bmpTextOutlineFont != null)
					m_bmpTextOutlineFont.Color = value;
			}
		}

		public override bool OutLineEnabled
		{
			get{ return m_boolOutlineEnabled; }
			set{ m_boolOutlineEnabled = value; }
		}

		public override int OutlineSize
		{
			get{ 
				// Reports 0 while outlines are off, so toStream saves 0 then and the stored size
				// is lost on reload.
				if(OutLineEnabled)
					return m_intOutlineSize; 
				else
					return 0;
					
			}
			set{ m_intOutlineSize = value; }
		}

		public	StringFormat		MessageFormat
		{
			get
			{
				return	m_objStringFormat;
			}
			set
			{
				m_objStringFormat = value;
			}
		}

		/// <summary>
		/// Set by updateCanvas and MeasureStringSize; true when the text does not fit with one
		/// pixel to spare. updateCanvas clears the flag for the direction being scrolled.
		/// </summary>
		public bool TextOutOfBoundH
		{
			get
			{
				return m_blTextOutOfBoundH;
			}
		}

		public bool TextOutOfBoundW
		{
			get
			{
				return m_blTextOutOfBoundW;
			}
		}
		#endregion 
		#region Construct

		/// <summary>
		/// The canvas and buffer are made at width by height here, so a zero or negative size fails
		/// at construction; the guard in updateCanvas only applies to later size changes.
		/// </summary>
		public MessageElementEasyBMPText(int x,int y,int width,int height,string content)
		{
			m_X		= x;
			m_Y		= y;
			m_H		= height;
			m_W		= width;

			m_bmpTextFont	= new BMPTextFont("");
			m_bmpTextRender = new BMPTextRenderer();
			MessageCanvas	= new Bitmap(m_W,m_H);
			CanvasBuf		= new Bitmap(m_W,m_H);
 
			m_colorContent	= Color.White;
			m_colorBK		= Color.FromArgb(0,0,0,0);
			m_blAntiAliasing= true;
			OutlineSize		= 1; 
			m_objStringFormat = new StringFormat(StringFormat.GenericTypographic);
			m_objStringFormat.LineAlignment	= StringAlignment.Center;
			m_objStringFormat.Alignment		= StringAlignment.Near;
			m_blTextOutOfBoundH				= false;
			m_blTextOutOfBoundW				= false;
			
			textCollection					= new RichTextCollection();
			
			DisplayOption					= ElementDisplayOption.Fixed;
			ScrollSpeed						= 1;

			xOffset							= 0;
			yOffset							= 0;

			m_oldTime = DateTime.Now;

			AutoFont						= false;
		}

		/// <summary>
		/// Default element: 100 by 20 at the origin, otherwise set up like the other constructor.
		/// </summary>
		public	MessageElementEasyBMPText()
		{
			m_X		= 0;
			m_Y		= 0;
			m_H		= 20;
			m_W		= 100;

			m_bmpTextFont	= new BMPTextFont("");
			m_bmpTextRender = new BMPTextRenderer();
			MessageCanvas	= new Bitmap(m_W,m_H);
			CanvasBuf		= new Bitmap(m_W,m_H);
 
			m_colorContent	= Color.White;
			m_colorBK		= Color.FromArgb(0,0,0,0);
			m_blAntiAliasing= true;

			OutlineSize		= 1; 

			textCollection	= new	RichTextCollection();

			m_objStringFormat = new StringFormat(StringFormat.GenericTypographic);
			m_objStringFormat.LineAlignment	= StringAlignment.Center;
			m_objStringFormat.Alignment		= StringAlignment.Near;
			m_blTextOutOfBoundH				= false;
			m_blTextOutOfBoundW				= false;

			DisplayOption					= ElementDisplayOption.Fixed;
			ScrollSpeed						= 1;

			xOffset							= 0;
			yOffset							= 0;

			m_oldTime = DateTime.Now;

			AutoFont						= false;
		}
		#endregion
		
		/// <summary>
		/// Maps m_blAntiAliasing onto g: no smoothing and one-bit text when off, high-quality
		/// smoothing and grid-fitted anti-aliased text when on.
		/// </summary>
		private void setGraphicsAntiAliasing(Graphics	g)
		{
			if(m_blAntiAliasing != true)
			{
				g.SmoothingMode		= System.Drawing.Drawing2D.SmoothingMode.None;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixel;
			}
			else
			{
				g.SmoothingMode		= System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
			}
		}

		/// <summary>
		/// Puts the text back at its unscrolled position; m_oldTime is not reset, so the next
		/// updateContent still counts time elapsed since the last step.
		/// </summary>
		public void resetContent()
		{
			xOffset = 0;
			yOffset = 0;
		}

		/// <summary>
		/// Each whole step that has elapsed moves the text one pixel. At speed 1 the step is 83 ms,
		/// so 250 ms gives count 3 and a 3-pixel move; the 1 ms left over is dropped when m_oldTime
		/// is reset. Once the offset passes minus the buffer size it jumps to the element size, so
		/// the text re-enters from the far edge.
		/// </summary>
		private void updateContent()
		{
			// filp on demand

			TimeSpan ts = DateTime.Now.Subtract(this.m_oldTime);
			// Integer division: 83 / ScrollSpeed truncates before the result becomes a double, so
			// speed 2 gives a 41 ms step and speed 3 gives 27 ms. A speed of 0 or less keeps the
			// text still, and the step is never shorter than 1 ms.
			if (ScrollSpeed <= 0)
			{
				m_oldTime = DateTime.Now;
				return;
			}
			double scrolltime = Math.Max(1, 83 / ScrollSpeed);
			if ( ts.TotalMilliseconds < scrolltime)
				return;
			m_oldTime = DateTime.Now;
			int count = (int)(ts.TotalMilliseconds/scrolltime);
			for(int i=0;i<count;i++)
			{
				if (DisplayOption == ElementDisplayOption.VScroll)
				{
					// With a 40-pixel-high buffer in a 20-pixel element, yOffset counts down from
					// 20 to -40, and the next step sets it back to 20.
					if (yOffset > -CanvasBuf.Height)
						yOffset--;
					else
						yOffset	= m_H;
					xOffset = 0;
				}
				else if(DisplayOption == ElementDisplayOption.HScroll)
				{
					if (xOffset > -CanvasBuf.Width)
						xOffset--;
					else
						xOffset	= m_W;
					yOffset = 0;
				}
				else
				{
					xOffset = 0;
					yOffset = 0;
				}
			}
		}
		
		/// <summary>
		/// Updates scroll offsets, resizes the buffer for the display mode, draws text (with
		/// outline if enabled), applies the shadow, then composes the buffer onto MessageCanvas
		/// over the background colour.
		/// </summary>
		public override void updateCanvas()	// no blink
		{
			// filp on demand
			updateContent();

			// The canvas and its buffer are rebuilt when the element size has changed (as after
			// fromStream, which reads the size into a layer made at another size). Sizes of 0 or
			// less are raised to 1 first, because a Bitmap cannot have a zero or negative dimension.
			if(	MessageCanvas.Width != m_W || MessageCanvas.Height != m_H)
			{
				//判定值必须大于等于1
				if (m_W <= 0) m_W = 1;
				if (m_H <= 0) m_H = 1;
				MessageCanvas = new Bitmap(m_W,m_H);
				CanvasBuf = new Bitmap(m_W,m_H);
			}
			
			int	txtwidth = 0;
			int	txtheight = 0;

			// The text is measured at its natural size; this size sets the out-of-bound flags and
			// the scrolling buffer size.
			Size	aa = m_bmpTextRender.MeasureString(textCollection.ToString(), 0, 0);
			txtheight	= aa.Height;
			txtwidth	= aa.Width;

			Graphics	g = Graphics.FromImage(MessageCanvas);

			try
			{				
				SizeF	sz = (SizeF)m_bmpTextRender.MeasureString(textCollection.ToString(),0,0);
				m_blTextOutOfBoundH	= false;
				m_blTextOutOfBoundW	= false;

				// One pixel of room is required: text 20 high in a 20-high canvas gives 20 < 21,
				// so it counts as out of bounds.
				if(MessageCanvas.Size.Height < txtheight + 1)		m_blTextOutOfBoundH	= true;
				if(MessageCanvas.Size.Width  < txtwidth + 1)		m_blTextOutOfBoundW	= true;
			
				// When scrolling, the buffer grows to the text's length only if the text overflows
				// in that direction, and the flag is cleared because scrolling will bring the
				// overflow into view. Fixed mode sets the buffer back to element size, discarding
				// any larger buffer left from a scroll mode.
				if( DisplayOption == ElementDisplayOption.VScroll)
				{
					if(m_blTextOutOfBoundH && txtheight != 0)
					{
						CanvasBuf.Dispose();
						CanvasBuf	= new Bitmap(m_W,txtheight);
					}
					m_blTextOutOfBoundH = false;
				}
				else if( DisplayOption == ElementDisplayOption.HScroll)
				{
					if(m_blTextOutOfBoundW && txtwidth != 0)
					{
						CanvasBuf.Dispose();
						CanvasBuf	= new Bitmap(txtwidth,m_H);
					}
					m_blTextOutOfBoundW = false;
				}
				else if(DisplayOption == ElementDisplayOption.Fixed)
				{
					if(CanvasBuf.Height != m_H || CanvasBuf.Width != m_W)
					{
						CanvasBuf = new Bitmap(m_W,m_H);
					}
				}

				Graphics	modelg		= Graphics.FromImage(CanvasBuf);

				try
				{
					modelg.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					// Clearing removes the previous frame's text, since the same buffer is reused
					// across calls.
					modelg.Clear(Color.Transparent);
					// Drawing into the buffer covers the whole buffer, including the part added
					// when the buffer was made longer for scrolling.
					modelg.FillRectangle(Brushes.Transparent,new Rectangle(0,0,CanvasBuf.Width,CanvasBuf.Height));
					if ( OutLineEnabled )
						this.DrawOutlineFont(modelg);
					else
						m_bmpTextRender.DrawString(modelg, textCollection.ToString(), new Rectangle(0, 0, CanvasBuf.Width, CanvasBuf.Height), m_objStringFormat, m_colorContent);
				}
				finally
				{
					if(modelg != null)
						modelg.Dispose();
				}
			
				
				// The shadow is built from the text already drawn in the buffer, and it replaces
				// CanvasBuf.
				if(m_blShadowEnabled)
				{
					DrawShadow();
				}
				
				// Parts of the buffer outside the canvas are clipped; at the wrap point an offset
				// equal to the element size places the buffer just past the edge, so nothing shows
				// for that frame.
				g.Clear(m_colorBK);
				g.DrawImageUnscaled(CanvasBuf,xOffset,yOffset);
			}
			finally
			{
				if(g != null)
					g.Dispose();
			}
		}

		/// <summary>
		/// Applies the same fit rule as updateCanvas, without redrawing and without clearing a flag
		/// for the scroll direction.
		/// </summary>
		public	void MeasureStringSize()
		{
			Size	sz = m_bmpTextRender.MeasureString(textCollection.ToString(),0,0);
			m_blTextOutOfBoundH	= false;
			m_blTextOutOfBoundW	= false;

			if(MessageCanvas.Size.Height < sz.Height + 1)		m_blTextOutOfBoundH	= true;
			if(MessageCanvas.Size.Width  < sz.Width + 1)		m_blTextOutOfBoundW	= true;
		}

		public override Bitmap getCanvas()
		{
			return	MessageCanvas;
		}

		/// <summary>
		/// The hit area is half-open: with m_X 10 and m_W 100, x from 10 to 109 is inside and 110
		/// is not; y works the same way.
		/// </summary>
		public override	bool boundCheck(Point point)
		{
			if(point.X - m_X < m_W && point.X >= m_X)
			{
				if(point.Y - m_Y < m_H && point.Y >= m_Y)
				{
					return	true;
				}
			}

			return	false;
		}

		/// <summary>
		/// The text and the font are each written as an Int64 byte length followed by that many
		/// bytes, so fromStream can take exactly one block for each. The BinaryWriter is not
		/// disposed, so the caller's stream stays open.
		/// </summary>
		public	override	bool toStream(Stream	s)
		{
			BinaryWriter	bw = new	BinaryWriter(s);
			bw.Write(m_intMessageId);			//消息ID
			bw.Write(m_X);						//X
			bw.Write(m_Y);						//Y
			bw.Write(m_W);						//Width
			bw.Write(m_H);						//Height
			bw.Write(AutoSize);						//AutoSize
			bw.Write(Stretch);						//Stretch
			bw.Write(MessageType);				//消息类型

			MemoryStream	ms = new MemoryStream();
			try
			{
				
				textCollection.toStream(ms);
				bw.Write(ms.Length);
				ms.Seek(0,SeekOrigin.Begin);
				bw.Write(ms.ToArray(),0,(int)(ms.Length));
			}
			finally
			{
				if(ms != null)
					ms.Dispose();
			}
			

			
			bw.Write(ShadowEnabled);
			// ShadowOffset reads (0,0) while shadows are off, so that is what gets saved then.
			bw.Write(ShadowOffset.X);
			bw.Write(ShadowOffset.Y);
			bw.Write(ShadowColor.ToArgb());

			bw.Write(OutLineEnabled);
			bw.Write(OutlineSize);
			bw.Write(OutlineColor.ToArgb());

			bw.Write(Selected);
			bw.Write((Int32)this.DisplayOption);
			bw.Write(AutoFont);

			ms = new MemoryStream();

			try
			{
				// The font goes to memory first so its length can be written ahead of its bytes.
				bmpfont.toStream(ms);
				bw.Write(ms.Length);
				ms.Seek(0,SeekOrigin.Begin);
				bw.Write(ms.ToArray(),0,(int)(ms.Length));
			}
			finally
			{
				if(ms != null)
					ms.Dispose();
			}

			bw.Write(this.m_colorBK.ToArgb());
			bw.Write(this.m_colorContent.ToArgb());
			bw.Write(this.m_blAntiAliasing);

			bw.Write((int)MessageFormat.Alignment);
			bw.Write((int)MessageFormat.LineAlignment);

			return	true;
		}

		/// <summary>
		/// Reads fields in the order toStream writes them. The size goes into m_W and m_H without
		/// new bitmaps; updateCanvas rebuilds them when it sees the change.
		/// </summary>
		public	override	bool fromStream(Stream s)
		{
			BinaryReader	br = new BinaryReader(s);
			m_intMessageId	=	br.ReadInt32();
			m_X = br.ReadInt32();
			m_Y = br.ReadInt32();
			m_W = br.ReadInt32();
			m_H = br.ReadInt32();
			AutoSize	= br.ReadBoolean();
			Stretch		= br.ReadBoolean();
			MessageType	= br.ReadInt32();
			Int64	rect_length = br.ReadInt64();

			// ReadBlock checks the stored length before any bytes are read.
			MemoryStream	ms = new MemoryStream(ReadBlock(br, rect_length));
			try
			{
				ms.Seek(0,SeekOrigin.Begin);
				textCollection.fromStream(ms);
			}
			finally
			{
				if(ms != null)
					ms.Dispose();
			}

			ShadowEnabled	= br.ReadBoolean();
			// The field is set directly, bypassing the ShadowOffset setter, which would drop a
			// saved (0,0) or negative offset.
			this.m_shadowOffset.X = br.ReadInt32();
			this.m_shadowOffset.Y = br.ReadInt32();
			ShadowColor		= Color.FromArgb(br.ReadInt32());

			OutLineEnabled	= br.ReadBoolean();
			OutlineSize		= br.ReadInt32();
			OutlineColor	= Color.FromArgb(	br.ReadInt32());

			Selected		= br.ReadBoolean();
			DisplayOption	= (ElementDisplayOption)br.ReadInt32();
			AutoFont		= br.ReadBoolean();

			rect_length = br.ReadInt64();
			
			ms = new MemoryStream(ReadBlock(br, rect_length));
			try
			{
				ms.Seek(0,SeekOrigin.Begin);
				// One font block fills the existing main font, then is rewound and read again into
				// a fresh outline font, so the two fonts hold separate glyph images.
				m_bmpTextFont.fromStream(ms);
				ms.Seek(0,SeekOrigin.Begin);
				m_bmpTextOutlineFont = new BMPTextFont("");
				m_bmpTextOutlineFont.fromStream(ms);
				m_bmpTextOutlineFont.Color = OutlineColor;
			}
			finally
			{
				if(ms != null)
					ms.Dispose();
			}

			m_colorBK		= Color.FromArgb( br.ReadInt32() );
			m_colorContent	= Color.FromArgb( br.ReadInt32() );
			m_blAntiAliasing= br.ReadBoolean() ;
			// MessageFormat is this element's own StringFormat, changed in place.
			MessageFormat.Alignment		= (StringAlignment)br.ReadInt32() ;
			MessageFormat.LineAlignment = (StringAlignment)br.ReadInt32();

			return	false;
		}

		/// <summary>
		/// Throws InvalidDataException for a negative length, one over int.MaxValue, or, on a
		/// seekable stream, one longer than the bytes left. On a non-seekable stream ReadBytes
		/// returns fewer bytes if the stream ends early.
		/// </summary>
		private static byte[] ReadBlock(BinaryReader br, long length)
		{
			Stream s = br.BaseStream;
			if (length < 0 || length > int.MaxValue || (s.CanSeek && length > s.Length - s.Position))
				throw new InvalidDataException();
			return br.ReadBytes((int)length);
		}

		#region Drawing Helper

		/// <summary>
		/// Shadow pixels go into a clone of the buffer, with ShadowColor's RGB and
		/// ShadowTransparency as alpha (150 by default). The original buffer is then drawn over the
		/// clone at (0,0) so the text sits on its shadow. The clone becomes CanvasBuf and the old
		/// buffer is disposed.
		/// </summary>
		private void DrawShadow()
		{
			Bitmap 	shadowImg	= (Bitmap)CanvasBuf.Clone();
			Color	Shadow	= Color.FromArgb((int)ShadowTransparency,(int)ShadowColor.R,(int)ShadowColor.G,(int)ShadowColor.B);
			Color	Clear		= Color.FromArgb(0,0,0,0);

			// Each non-clear pixel is copied ShadowOffset pixels away. The loop bounds stop before
			// the edge so the target pixel stays inside the image, for a negative part as well.
			// With shadows on, an offset of (2,2) on a 100x20 buffer visits columns 0..97 and rows 0..17.
			for(int	i	= Math.Max(0, -ShadowOffset.X);i< shadowImg.Width - Math.Max(0, ShadowOffset.X);i++)
			{
				for(int	j	= Math.Max(0, -ShadowOffset.Y);j< shadowImg.Height - Math.Max(0, ShadowOffset.Y);j++)
				{
					if(CanvasBuf.GetPixel(i,j).ToArgb() != Clear.ToArgb())
						shadowImg.SetPixel(i + ShadowOffset.X,j + ShadowOffset.Y,Shadow);
					else
						shadowImg.SetPixel(i + ShadowOffset.X ,j + ShadowOffset.Y, Color.Transparent);
				}
			}
			
			Graphics g	 = Graphics.FromImage(shadowImg);
			try
			{
				g.DrawImageUnscaled(CanvasBuf,0,0);
			}
			finally
			{
				if(g != null)
					g.Dispose();
			}


			CanvasBuf.Dispose();
			CanvasBuf	= shadowImg;
		}

		/// <summary>
		/// The outline font is built here if it is missing, as in the bmpfont setter, though here
		/// its colour is set even when the copy fails. The text is drawn in OutlineColor once for
		/// every shift from -OutlineSize to +OutlineSize on both axes, for example 9 draws for size
		/// 1, and the main text is drawn on top at (0,0). The renderer's font is set back to the
		/// main font afterwards.
		/// </summary>
		private void DrawOutlineFont(Graphics g)
		{
			if ( m_bmpTextOutlineFont == null )
			{
				m_bmpTextRender.Font = m_bmpTextFont;
				m_bmpTextOutlineFont = new BMPTextFont("");
				MemoryStream	s = new MemoryStream();
				try
				{
					if(bmpfont.toStream(s))
					{
						s.Seek(0,SeekOrigin.Begin);
						m_bmpTextOutlineFont.fromStream(s);
					}

					m_bmpTextOutlineFont.Color = OutlineColor;
				}
				finally
				{
					if(s != null)
						s.Dispose();
				}
			}

			int width = OutlineSize;
			m_bmpTextRender.Font = m_bmpTextOutlineFont;
			for ( int x = -width; x <= width; x++ )
				for ( int y = -width; y <= width; y++ )
				{
					m_bmpTextRender.DrawString(g, textCollection.ToString(),
						new Rectangle(x, y, CanvasBuf.Width, CanvasBuf.Height), m_objStringFormat, OutlineColor);
				}
			m_bmpTextRender.Font = m_bmpTextFont;
			m_bmpTextRender.DrawString(g, textCollection.ToString(), new Rectangle(0, 0, CanvasBuf.Width, CanvasBuf.Height), m_objStringFormat, m_colorContent);		
		}

		private System.Drawing.Drawing2D.GraphicsPath GetStringPath(string s, float dpi , StringFormat format)
		{
			System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
			// Convert font size into appropriate coordinates
			float emSize = dpi * font.SizeInPoints / 72;
			p.AddString(s, font.FontFamily, (int) font.Style,
				emSize, new Rectangle(0, 0, m_W, m_H), format);
			return p;
		}


		#endregion
	}
}
