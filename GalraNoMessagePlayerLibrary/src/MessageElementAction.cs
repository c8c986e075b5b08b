/*
 * Orders an element's timed message actions into enter, hold and leave groups and, for a given
 * time, returns the active one while tracking the element's phase. An abstract element type fixes
 * the geometry, content, shadow, outline, drawing and stream members, and the text element
 * implements them by rendering a string to a bitmap. Each updateCanvas call refreshes clock-based
 * content and draws text, outline and shadow into a working buffer. It then copies that buffer
 * onto the output canvas by alignment or stretch, and advances the scroll offset the next call
 * uses. fromStream reads toStream's field order and leaves drawing to the next updateCanvas.
 */
using System.Collections.Generic;

namespace GalraNoMessagePlayerLibrary
{
    /// <summary>
    /// It is a list of message action. 
    /// Each message action has different action id. It was combined into this list.
    /// All message element has one ActionList object to hold the assigned message action.
    /// If a message element has more message action object, it may add multiply message object into this list
    /// </summary>
    public class MessageElementActionList
    {
        #region Variable-Declaration
        /// <summary>
        /// Phase codes returned by GetCurrentActionStatus. GetAction moves the status through
        /// Enter, Hold and Leave, and to AfterLeave once nothing matches after a Leave. Their
        /// numeric order matters, since GetAction compares the status with ActionStatusHold.
        /// </summary>
        public static int ActionStatusNull=0;
        public static int ActionStatusBeforeEnter = 1;
        public static int ActionStatusEnter = 2;
        public static int ActionStatusHold = 3;
        public static int ActionStatusLeave = 4;
        public static int ActionStatusAfterLeave = 5;

        /// <summary>
        /// After construction the list holds three groups. First come actions whose code divided by
        /// MessageAction.UnrepeatableActionOffset is 1, then other codes below 20000, then the
        /// rest. GetAction relies on this order because it returns the first match.
        /// </summary>
        private List<MessageAction> m_ActionList;
        /// <summary>
        /// Starts as BeforeEnter and changes only inside GetAction.
        /// </summary>
        private int  m_intActionStatus;
        #endregion
        /// <summary>
        /// Sorts the given actions into the three groups by walking the input from last to first.
        /// Example with input E1, H1, L1, E2, H2, L2: each enter action is inserted at index 0 and
        /// each hold action just after the enter block, which keeps input order there. Leave
        /// actions are appended, which reverses them, giving E1, E2, H1, H2, L2, L1. A null list is
        /// treated like an empty one.
        /// </summary>
        public MessageElementActionList(List<MessageAction> ActionList)
        {
            // A new list is built, so the regrouping here does not reorder the caller's list.
            m_ActionList = new List<MessageAction>();
            if (ActionList != null)
            {
                for (int i = ActionList.Count-1; i >=0; i--)
                {
                    if (ActionList[i].Action / MessageAction.UnrepeatableActionOffset == 1)
                        m_ActionList.Insert(0, ActionList[i]);
                    else if (ActionList[i].Action < 20000)
                    {
                        // Scans past the enter block at the front; index ends at that block's
                        // length, or at the list count if every entry so far is an enter action.
                        int index = 0;
                        for ( index = 0; index < m_ActionList.Count; index++)
                        {
                            if (m_ActionList[index].Action / MessageAction.UnrepeatableActionOffset != 1)
                                break;
                        }
                        m_ActionList.Insert(index, ActionList[i]);
                    }
                    else
                        m_ActionList.Add(ActionList[i]);
                }
            }
            m_intActionStatus = MessageElementActionList.ActionStatusBeforeEnter;
            // Guarantees at least one stored action, which GetAction's fallback branch reads as
            // m_ActionList[0].
            if (m_ActionList.Count == 0)
            {
                // Create a default action. 
                //Because the play duration can't be changed, we assign 999999 ms to the time of action
                m_ActionList.Add(new MessageAction(0, 0, 999999, 5, 0));
            }
        }
        #region Function-Declaration
        /// <summary>
        /// Add a new message action into the current message list.
        /// Every element has one and only one message action list object to save all message action.
        /// </summary>
        /// <param name="action">New message action</param>
        public void AddAction(MessageAction action)
        {
            // Appends without regrouping, so an added action lands after any leave actions.
            // GetAction then returns it only where no earlier entry covers the same time.
            if (action != null)
                m_ActionList.Add(action);
        }
        /// <summary>
        /// Get the current status of message action list
        /// there are
        /// MessageElementActionList.ActionStatusNull,
        /// MessageElementActionList.ActionStatusBeforeEnter,
        /// MessageElementActionList.ActionStatusEnter,
        /// MessageElementActionList.ActionStatusHold,
        /// MessageElementActionList.ActionStatusLeave,
        /// MessageElementActionList.ActionStatusAfterLeave
        /// No normal situation, i.e. status= MessageElementActionList.ActionStatusNull, shall not to happen.
        /// </summary>
        /// <returns></returns>
        public int GetCurrentActionStatus()
        {
            return m_intActionStatus;
        }
        /// <summary>
        /// Returns the first action, in list order, with StartTime &lt;= currTime &lt; StartTime +
        /// Duration, and records its phase. Example: an action starting at 1000 with duration 500
        /// matches currTime 1000 to 1499 but not 1500. Because enter actions are grouped first, an
        /// enter action wins over an overlapping hold or leave action.
        /// </summary>
        public MessageAction GetAction(int currTime)
        {
            if (m_ActionList.Count == 0)
                return null;
            for (int i = 0; i < m_ActionList.Count; i++)
            {
                if(m_ActionList[i].StartTime<=currTime)
                    if (currTime - m_ActionList[i].StartTime < m_ActionList[i].Duration)
                    {
                        // The action code range decides the status: 10000 to 19999 means Enter,
                        // 0 to 9999 means Hold, and 20000 or more means Leave.
                        if (m_ActionList[i].Action / MessageAction.UnrepeatableActionOffset == 1)
                            m_intActionStatus = MessageElementActionList.ActionStatusEnter;
                        else if (m_ActionList[i].Action < 20000)
                            m_intActionStatus = MessageElementActionList.ActionStatusHold;
                        else
                            m_intActionStatus = MessageElementActionList.ActionStatusLeave;
                        return m_ActionList[i];
                    }
            }
            // With no match, a status of Leave or AfterLeave becomes AfterLeave and null is
            // returned. From BeforeEnter, Enter or Hold the status is left unchanged.
            if (m_intActionStatus > MessageElementActionList.ActionStatusHold)
            {
                m_intActionStatus = MessageElementActionList.ActionStatusAfterLeave;
                return null;
            }
            else
            {
                // The placeholder action's window runs from currTime - 100 for 200 ms, e.g. 4900
                // to 5099 for currTime 5000, so it covers the asked time. It takes its element id
                // from the first stored action.
                return new MessageAction(0, currTime - 100, 200, MessageAction.DirectionNone, m_ActionList[0].elementID);
            }
        }
        #endregion
    }
    /// <summary>
    /// Base for displayable elements: a timed action list, a display mode for scrolling, message
    /// type codes, and abstract geometry, styling, drawing and stream members that each concrete
    /// element supplies.
    /// </summary>
    public abstract class MessageElement
    {
        #region Variable-Declaration
        #region Action-List
        private List<MessageAction> m_listAction=new List<MessageAction>();
        public List<MessageAction> ActionList
        {
            get
            {
                return m_listAction;
            }
            set
            {
                // A null assignment is ignored, so ActionList never returns null.
                if (value != null)
                    m_listAction = value;
            }
        }
        #endregion
        #region Display-Option
        /// <summary>
        /// Read by ApplyTransformation in the text element. Fixed keeps the text still, while
        /// VScroll and HScroll move it one pixel per 80 ms step.
        /// </summary>
        public enum ElementDisplayOption { Fixed,VScroll,HScroll};
        private ElementDisplayOption m_DisplayOption=ElementDisplayOption.Fixed;
        public ElementDisplayOption DisplayOption
        {
            get
            {
                return m_DisplayOption;
            }
            set
            {
                m_DisplayOption = value;
            }
        }
        #endregion
        #region Message-Type
        /// <summary>
        /// Codes for MessageType. In the text element the date, time, temperature and variable
        /// codes make updateContent overwrite the content on each render, while Message_Text keeps
        /// the text as set.
        /// </summary>
        public const int Message_DateMDYYYY=1;
        public const int Message_DateMD=2;
        public const int Message_DateNameAbr=3;
        public const int Message_DateNameFull=4;
        public const int Message_MonthNameAbr=5;
        public const int Message_MonthNameFull=6;
        public const int Message_DateMonDYYYY=7;
        public const int Message_TempCC_C=8;
        public const int Message_TempCC=9;
        public const int Message_TempFF_F=10;
        public const int Message_TempFF=11;
        public const int Message_Text=12;
        public const int Message_Time24HMMSS=13;
        public const int Message_Time12HMMSSAPM=14;
        public const int Message_Time24HHMM=15;
        public const int Message_Time12HMMAPM=16;
        public const int Message_Time12HMM=17;
        public const int Message_Variable=18;
        
        /// <summary>
        /// In the text element this type only turns a null content into an empty string.
        /// </summary>
        public const int Message_Image = 30;

        public abstract int MessageID
        {
            set;
            get;
        }
        public abstract int X
        {
            set;
            get;
        }
        public abstract int Y
        {
            set;
            get;
        }
        public abstract int Width
        {
            set;
            get;
        }
        public abstract int Height
        {
            set;
            get;
        }
        /// <summary>
        /// position and size combine X, Y and Width, Height; in the text element both forms read
        /// and write the same fields.
        /// </summary>
        public abstract System.Drawing.Point position
        {
            set;
            get;
        }
        public abstract System.Drawing.Size size
        {
            set;
            get;
        }
        public abstract bool AutoSize
        {
            set;
            get;
        }
        public abstract bool Stretch
        {
            set;
            get;
        }
        public abstract int MessageType
        {
            get;
            set;
        }
        public abstract string MessageContent
        {
            get;
            set;
        }

        public abstract bool ShadowEnabled
        {
            set;
            get;
        }
        public abstract System.Drawing.Point ShadowOffset
        {
            set;
            get;
        }
        public abstract System.Drawing.Color ShadowColor
        {
            get;
            set;
        }
        public abstract byte ShadowTransparency
        {
            get;
            set;
        }
        public abstract bool OutLineEnabled
        {
            set;
            get;
        }
        public abstract int OutlineSize
        {
            set;
            get;
        }
        public abstract System.Drawing.Color OutlineColor
        { get; set; }

        public abstract bool Selected
        {
            set;
            get;
        }
        #endregion
        #endregion
        #region Function-Declaration
        /// <summary>
        /// Redraws the element's bitmap from its current properties; getCanvas returns the result.
        /// </summary>
        public abstract void updateCanvas();
        /// <summary>
        /// Update the content of a message element with the new content
        /// </summary>
        /// <param name="type">New message type</param>
        /// <param name="content">New message content</param>
        /// <returns>If return value >=0, it represent the variable id is used by this type message.
        /// Otherwise, return -1 means the variable id is not used.</returns>
        public abstract int setMessageContent(int type, string content);
        /// <summary>
        /// Check whether the input position is in the range of canvas
        /// </summary>
        /// <param name="point">Input position</param>
        /// <returns>True,position is might be the message element
        /// False, position is not this message elemenet</returns>
        public abstract bool boundCheck(System.Drawing.Point point);
        /// <summary>
        /// Get the native canvas bitmap
        /// </summary>
        /// <returns>Native canvas bitmap</returns>
        public abstract System.Drawing.Bitmap getCanvas();
        /// <summary>
        /// Write message element into a stream
        /// </summary>
        /// <param name="s">Output stream</param>
        /// <returns>True,is successful.
        /// False,is not successful.</returns>
        public abstract bool toStream(System.IO.Stream s);
        /// <summary>
        /// Load the message element from a stream 
        /// </summary>
        /// <param name="s">Input stream.</param>
        /// <returns></returns>
        public abstract bool fromStream(System.IO.Stream s);
        #endregion
    }
    /// <summary>
    /// It is a text message element. It provides a function to process the input text and output as a bitmap
    /// </summary>
    public class MessageElementText:MessageElement
    {
        #region Variable-Declaration
        /// <summary>
        /// Output bitmap of size m_W by m_H that getCanvas returns; it is recreated when the size
        /// fields no longer match it.
        /// </summary>
        private System.Drawing.Bitmap MessageCanvas;
        /// <summary>
        /// Working bitmap holding the text with outline and shadow at its own size, which can
        /// exceed the canvas. DrawShadow swaps it for a new bitmap.
        /// </summary>
        private System.Drawing.Bitmap CanvasBuf;
        /// <summary>
        /// Shown text; for clock, temperature and variable types updateContent replaces it on every
        /// render.
        /// </summary>
        private string m_strContent;
        private int m_intType;
        private int m_intMessageId;
        private int m_X;
        private int m_Y;
        private int m_H;
        private int m_W;
        private System.Drawing.Font m_font;
        private System.Drawing.Color m_colorBK;
        private System.Drawing.Color m_colorContent;
        private bool m_blSelected;
        private bool m_blStretched;
        private bool m_blAntiAliasing;
        private bool m_blAutoSize;
        private bool m_blShadowEnabled;
        /// <summary>
        /// Shadow shift in pixels, kept as set but read through ShadowOffset, which yields (0,0)
        /// while shadow is off.
        /// </summary>
        private System.Drawing.Point m_shadowOffset;
        private System.Drawing.StringFormat m_objStringFormat;
        private byte m_byteShadowTransparency;
        private System.Drawing.Color m_colorShadow;
        private System.Drawing.Color m_colorOutline;
        private bool m_boolOutlineEnabled;
        private int m_intOutlineSize;
        public System.Drawing.Color BKColor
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
        public System.Drawing.Color ContentColor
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
        public System.Drawing.Font font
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
        public override System.Drawing.Point position
        {
            get
            {
                return new System.Drawing.Point(m_X,m_Y);
            }
            set
            {
                m_X = value.X;
                m_Y = value.Y;
            }
        }
        public override System.Drawing.Size size
        {
            get
            {
                return new System.Drawing.Size(m_W,m_H);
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
        /// <summary>
        /// Stretch and AutoSize exclude each other. Turning one on turns the other off, while
        /// turning one off leaves the other as it is.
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
                if(value)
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
        /// Stores type and text, lets updateContent replace the text for clock, temperature and
        /// variable types, then redraws. The result is -1 for every type, which the base
        /// documentation reads as no variable id in use.
        /// </summary>
        public override int setMessageContent(int type, string content)
        {
            m_intType = type;
            m_strContent = content;
            updateContent();
            updateCanvas();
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
                m_blAntiAliasing=value;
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
                if(value)
                    m_blStretched=!value;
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
        /// <summary>
        /// Reads (0,0) while shadow is off, so sizing and serialization then ignore the stored
        /// offset.
        /// </summary>
        public override System.Drawing.Point ShadowOffset
        {
            get
            {
                if(m_blShadowEnabled)
                return m_shadowOffset;
                else
                    return new System.Drawing.Point(0,0);
            }
            set
            {
                // An offset with both parts zero or negative, such as (0,0) or (-2,-1), is dropped
                // and the old value kept; (-2,3) is accepted.
                if(!(value.X<=0&&value.Y<=0))
                    m_shadowOffset = value;
            }
        }
        /// <summary>
        /// The same StringFormat object is held by whoever sets it, and fromStream writes its
        /// alignments in place.
        /// </summary>
        public System.Drawing.StringFormat MessageFormat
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
        public override System.Drawing.Color ShadowColor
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
        public override System.Drawing.Color OutlineColor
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
                // Returns 0 while the outline is off, so the stored size only counts once
                // OutLineEnabled is true.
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
        #endregion
        /// <summary>
        /// Scroll offsets added to the buffer's draw position, or used as the source origin when
        /// stretched. ApplyTransformation moves them.
        /// </summary>
        int m_intTranX = 0;
        int m_intTranY = 0;
        #region Constructor-Function
        /// <summary>
        /// Constructor Function for MessageElementText
        /// </summary>
        /// <param name="x">X-Coordination of the message element in the canvas</param>
        /// <param name="y">Y-Coordination of the message element in the canvas</param>
        /// <param name="width">Width of the message canvas: total width of message element</param>
        /// <param name="height">Height of the message canvas: total height of message element</param>
        /// <param name="content">Text content of message element</param>
        public MessageElementText(int x,int y,int width,int height,string content)
        {
            // Bitmap construction throws for a width or height of zero or less, so callers must
            // pass positive sizes.
            m_X = x;
            m_Y= y;
            m_H = height;
            m_W = width;
            m_font=new System.Drawing.Font("Arial",8.0f);
            MessageCanvas = new System.Drawing.Bitmap(m_W, m_H);
            CanvasBuf = new System.Drawing.Bitmap(m_W, m_H);
            m_colorContent=System.Drawing.Color.White;
            m_colorBK=System.Drawing.Color.FromArgb(0,0,0,0);
            m_blAntiAliasing = true;
            // m_intType is still 0 here, which matches no case, so this call leaves the content
            // untouched; the text is assigned next.
            updateContent();
            m_strContent = content;
            // Stores a size of 1, but the outline stays off until OutLineEnabled is set, so
            // OutlineSize reads 0 meanwhile.
            OutlineSize = 1;
            m_objStringFormat = new System.Drawing.StringFormat();
            m_objStringFormat.Alignment = System.Drawing.StringAlignment.Near;
            // New text elements scroll vertically unless DisplayOption is changed.
            DisplayOption = ElementDisplayOption.VScroll;
        }
        /// <summary>
        /// Create a textmessage element with default value.
        /// </summary>
        public MessageElementText()
        {
            m_X = 0;
            m_Y = 0;
            // Starts at 16 by 16 pixels with empty text.
            m_H = 16;
            m_W = 16;
            m_font = new System.Drawing.Font("Arial", 8.0f);
            MessageCanvas = new System.Drawing.Bitmap(m_W, m_H);
            CanvasBuf = new System.Drawing.Bitmap(m_W, m_H);
            m_colorContent = System.Drawing.Color.White;
            m_colorBK = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            m_blAntiAliasing = true;
            m_strContent = "";
            OutlineSize = 1;
            m_objStringFormat = new System.Drawing.StringFormat();
            m_objStringFormat.Alignment = System.Drawing.StringAlignment.Near;
            DisplayOption= ElementDisplayOption.VScroll;
            updateContent();
        }
        /// <summary>
        /// Switches shape smoothing and text rendering together between hard-edged and anti-aliased
        /// modes, following m_blAntiAliasing.
        /// </summary>
        private void setGraphicsAntiAliasing(System.Drawing.Graphics g)
        {
            if (!m_blAntiAliasing)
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
        #endregion
        /// <summary>
        /// Update message content of element by the variable type
        /// </summary>
        private void updateContent()
        {
            // Date and time types take the current clock through DateTime.ToString under the
            // current culture, e.g. H:mm:ss gives 9:05:07 at that moment. Temperature types get
            // fixed placeholder text. An unlisted type, including 0, leaves the text as it is.
            switch (m_intType)
            { 
                case MessageElement.Message_DateMDYYYY:
                        m_strContent = System.DateTime.Now.ToString("M/d/yyyy");
                    break;
                case MessageElement.Message_DateMD:
                        m_strContent = System.DateTime.Now.ToString("M/d");
                    break;
                case MessageElement.Message_DateNameAbr:
                        m_strContent = System.DateTime.Now.ToString("ddd");
                    break;
                case MessageElement.Message_DateNameFull:
                        m_strContent = System.DateTime.Now.ToString("dddd");
                    break;
                case MessageElement.Message_MonthNameAbr:
                        m_strContent = System.DateTime.Now.ToString("MMM");
                    break;
                case MessageElement.Message_MonthNameFull:
                        m_strContent = System.DateTime.Now.ToString("MMMM");
                    break;
                case MessageElement.Message_DateMonDYYYY:
                        m_strContent = System.DateTime.Now.ToString("MMM d,yyyy");
                        break;
                case MessageElement.Message_TempCC_C:
                    m_strContent = "CC.C";
                    break;
                case MessageElement.Message_TempCC:
                    m_strContent = "CC";
                    break;
                case MessageElement.Message_TempFF_F:
                    m_strContent = "FF.F";
                    break;
                case MessageElement.Message_TempFF:
                    m_strContent = "FF";
                    break;
                // Plain text is kept exactly as set.
                case Message_Text:
                    break;
                case Message_Time24HMMSS:
                    m_strContent = System.DateTime.Now.ToString("H:mm:ss");
                    break;
                case Message_Time12HMMSSAPM:
                    m_strContent = System.DateTime.Now.ToString("h:mm:ss tt");
                    break;
                case Message_Time24HHMM:
                    m_strContent = System.DateTime.Now.ToString("HH:mm");
                    break;
                case Message_Time12HMMAPM:
                    m_strContent = System.DateTime.Now.ToString("h:mm tt");
                    break;
                case Message_Time12HMM:
                    m_strContent = System.DateTime.Now.ToString("h:mm");
                    break;
                case Message_Variable:
                    m_strContent = "{$Empty}";
                    break;
                case MessageElement.Message_Image:
                    if (m_strContent == null)
                        m_strContent = "";
                    break;
            }
        }

        /// <summary>
        /// Time of the last scroll step. It starts at construction, so the first
        /// ApplyTransformation counts from then.
        /// </summary>
        System.DateTime m_oldTime = System.DateTime.Now;
        /// <summary>
        /// Renders in three stages. Text with optional outline goes into CanvasBuf, then an
        /// optional shadow is added to CanvasBuf. Finally CanvasBuf is drawn onto MessageCanvas,
        /// placed by alignment or stretched to fit. With AutoSize on, it adopts the measured size
        /// and renders again.
        /// </summary>
        public void updateCanvasWithTrueTypeFont()
        {
            // Sizes below 1 are raised to 1 before allocating, since Bitmap rejects them. This
            // clamp runs only when the size differs from the current canvas.
            if (MessageCanvas.Width != m_W || MessageCanvas.Height != m_H)
            {// message canvas has to be resized
                // update message canvas
                if (m_W <= 0) m_W = 1;
                if (m_H <= 0) m_H = 1;
                MessageCanvas = new System.Drawing.Bitmap(m_W, m_H);
            }
            // Refreshes clock text before measuring, so the layout fits the newest string.
            updateContent();
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(MessageCanvas);
            System.Drawing.SizeF stringSize = g.MeasureString(m_strContent,
                                            font, new System.Drawing.PointF(0.0F, 0.0F),MessageFormat);
            // Measured size plus an outline margin on both sides and the shadow shift. Example:
            // 40.4 by 13.2 with outline 1 and shadow (2,2) gives w = round(40.4 + 2 + 2) = 44 and
            // h = round(13.2 + 2 + 2) = 17. With both off, w is 40 and h is 13.
            int w=(int)System.Math.Round(stringSize.Width + OutlineSize * 2 + ShadowOffset.X);
            int h=(int)System.Math.Round(stringSize.Height + OutlineSize * 2 + ShadowOffset.Y);
            // The buffer is replaced only when it is too small, never when it is too big, so it
            // can be larger than w by h; the text is therefore placed by w and h.
            if (CanvasBuf.Size.Height < h ||
                CanvasBuf.Size.Width < w)
                CanvasBuf=new System.Drawing.Bitmap(w,h);
            // update canvasbuf
            System.Drawing.Graphics gBuf;
            // The whole buffer is cleared, so pixels from earlier, larger text do not remain
            // beyond w by h.
            gBuf = System.Drawing.Graphics.FromImage(CanvasBuf);
            setGraphicsAntiAliasing(gBuf);
            gBuf.Clear(System.Drawing.Color.Transparent);
            gBuf.FillRectangle(System.Drawing.Brushes.Transparent, new System.Drawing.Rectangle(0,0,w, h));
            // With the outline, text is placed inside a w by h box by DrawOutlineFont's alignment
            // shifts. Without it, text is laid out in the measured box at the origin.
            if(OutLineEnabled)
                DrawOutlineFont(gBuf, w, h);
            else
                gBuf.DrawString(m_strContent, font, new System.Drawing.SolidBrush(m_colorContent),
                                new System.Drawing.RectangleF(0, 0, stringSize.Width,
                                stringSize.Height),m_objStringFormat);
            gBuf.Dispose();
            // update message canvas
            if (m_blShadowEnabled)
            {
                // The shadow is built from the buffer's pixels, so it must follow the text
                // drawing.
                DrawShadow();
            }
            g.Clear(m_colorBK);
            setGraphicsAntiAliasing(g);
            // When stretched, the w by h region of CanvasBuf starting at the scroll offsets is
            // scaled onto the whole canvas, so scrolling moves the source window instead of the
            // image.
            if (!m_blStretched)
            {
                int x = 0, y = 0;
                // Alignment picks the copy position within the canvas. Example with canvas width
                // 100 and w 44: Near gives 0, Center gives 50 - 22 = 28, Far gives 56. Text wider
                // than the canvas gets negative values and starts past the left or top edge.
                if (MessageFormat.Alignment == System.Drawing.StringAlignment.Near)
                    x= 0;
                else if (MessageFormat.Alignment == System.Drawing.StringAlignment.Center)
                    x = MessageCanvas.Width / 2 - (int)(w / 2);
                else if (MessageFormat.Alignment == System.Drawing.StringAlignment.Far)
                    x = MessageCanvas.Width - w;
                if (MessageFormat.LineAlignment == System.Drawing.StringAlignment.Near)
                    y = 0;
                else if (MessageFormat.LineAlignment == System.Drawing.StringAlignment.Center)
                    y = MessageCanvas.Height / 2 - (int)(h / 2);
                else if (MessageFormat.LineAlignment == System.Drawing.StringAlignment.Far)
                    y = MessageCanvas.Height - h;
                // The scroll offsets are added here, so offsets set by the previous
                // ApplyTransformation take effect on this render.
                g.DrawImageUnscaled(CanvasBuf, m_intTranX + x, m_intTranY + y);
            }
            else
                g.DrawImage(CanvasBuf, new System.Drawing.Rectangle(0, 0, m_W, m_H), new System.Drawing.Rectangle(m_intTranX, m_intTranY, w, h), System.Drawing.GraphicsUnit.Pixel);
            g.Dispose();
            // AutoSize takes the measured w and h as the element size and renders again; the
            // second pass finds the sizes equal and stops if the text measures the same. The
            // nested updateCanvas also runs ApplyTransformation and resets its timer, so the outer
            // call's step is then skipped as within 80 ms.
            if (m_blAutoSize)
            {
                if (m_W != w || m_H != h)
                {
                    if (h > 0 && w > 0)
                    {
                        m_W = w;
                        m_H = h;
                        updateCanvas();

                    }
                }
            }
            
        }
        /// <summary>
        /// Drawing first and scrolling after means each frame shows the offset reached by the
        /// previous call.
        /// </summary>
        public override void updateCanvas()
        {
            updateCanvasWithTrueTypeFont();
            ApplyTransformation();
        }
        public override System.Drawing.Bitmap getCanvas()
        {
            return MessageCanvas;
        }
        /// <summary>
        /// True when m_X &lt;= X &lt; m_X + m_W and likewise for Y. Example: X 10, width 20 covers
        /// 10 to 29; 30 is outside.
        /// </summary>
        public override bool boundCheck(System.Drawing.Point point)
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
        #region Function-Declaration
        /// <summary>
        /// Writes a fixed order of fields that fromStream reads back the same way, so both must
        /// change together. Strings go out as a char count followed by the chars. Shadow offset and
        /// outline size are written through their getters, so while shadow or outline is off they
        /// are saved as 0.
        /// </summary>
        public override bool toStream(System.IO.Stream s)
        {
            // The writer is left undisposed, so the caller's stream stays open after writing.
            System.IO.BinaryWriter w = new System.IO.BinaryWriter(s);
            w.Write(m_intMessageId);
            w.Write(m_X);
            w.Write(m_Y);
            w.Write(m_W);
            w.Write(m_H);
            w.Write(AutoSize);
            w.Write(Stretch);
            w.Write(MessageType);
            // The text must be set before saving, since a null content would throw here.
            char[] messageContent=m_strContent.ToCharArray();
            w.Write(messageContent.Length);
            w.Write(messageContent);
            w.Write(ShadowEnabled);
            w.Write(ShadowOffset.X);
            w.Write(ShadowOffset.Y);
            w.Write(ShadowColor.ToArgb());
            w.Write(OutLineEnabled);
            w.Write(OutlineSize);
            w.Write(OutlineColor.ToArgb());
            w.Write(Selected);
            w.Write((int)DisplayOption);
            messageContent=m_font.FontFamily.Name.ToCharArray();
            w.Write(messageContent.Length);
            w.Write(messageContent);
            w.Write(m_font.Size);
            w.Write((int)m_font.Style);
            w.Write(m_colorBK.ToArgb());
            w.Write(m_colorContent.ToArgb());
            w.Write(m_blAntiAliasing);
            w.Write((int)MessageFormat.Alignment);
            w.Write((int)MessageFormat.LineAlignment);
            // Returns true once all writes are issued; write failures arrive as exceptions from
            // the stream.
            return true;
        }

        /// <summary>
        /// Reads fields in toStream's order and rebuilds the font from family name, size and style.
        /// It does not redraw; the next updateCanvas resizes the bitmaps from the loaded size and
        /// renders.
        /// </summary>
        public override bool fromStream(System.IO.Stream s)
        {
            System.IO.BinaryReader r = new System.IO.BinaryReader(s);
            m_intMessageId = r.ReadInt32();
            m_X = r.ReadInt32();
            m_Y= r.ReadInt32();
            m_W = r.ReadInt32();
            m_H = r.ReadInt32();
            // AutoSize is applied before Stretch, so a stream with both true ends with Stretch on
            // and AutoSize off.
            AutoSize = r.ReadBoolean();
            Stretch = r.ReadBoolean();
            MessageType = r.ReadInt32();
            // Content, and the font name below, are read with a length check that rejects negative
            // or oversized counts.
            m_strContent = ReadCharString(r, s);
            ShadowEnabled = r.ReadBoolean();
            // The offset goes into the field directly, bypassing the ShadowOffset setter's rule
            // for non-positive values.
            m_shadowOffset.X = r.ReadInt32();
            m_shadowOffset.Y = r.ReadInt32();
            ShadowColor = System.Drawing.Color.FromArgb(r.ReadInt32());
            OutLineEnabled = r.ReadBoolean();
            OutlineSize = r.ReadInt32();
            OutlineColor = System.Drawing.Color.FromArgb(r.ReadInt32());
            Selected = r.ReadBoolean();
            DisplayOption = (MessageElement.ElementDisplayOption)r.ReadInt32();
            string fontFamilyName=ReadCharString(r, s);
            float fontSize=r.ReadSingle();
            System.Drawing.FontStyle fontstyle=(System.Drawing.FontStyle)r.ReadInt32();
            m_font = new System.Drawing.Font(fontFamilyName,fontSize,fontstyle);
            m_colorBK = System.Drawing.Color.FromArgb(r.ReadInt32());
            m_colorContent = System.Drawing.Color.FromArgb(r.ReadInt32());
            m_blAntiAliasing = r.ReadBoolean();
            // Alignments are written into the current MessageFormat object, which may be held by
            // other code that set it.
            MessageFormat.Alignment = (System.Drawing.StringAlignment)r.ReadInt32();
            MessageFormat.LineAlignment = (System.Drawing.StringAlignment)r.ReadInt32();
            // The result is false even when every field was read. A short or malformed stream ends
            // in an exception from the reader instead.
            return false;
        }

        /// <summary>
        /// Reads an Int32 char count, then that many chars. On a seekable stream a count above the
        /// remaining bytes is rejected first, since each char takes at least one byte in the
        /// reader's default UTF-8 encoding. Example: a count of 5 with 3 bytes left throws
        /// InvalidDataException.
        /// </summary>
        private static string ReadCharString(System.IO.BinaryReader r, System.IO.Stream s)
        {
            int length = r.ReadInt32();
            if (length < 0 || (s.CanSeek && length > s.Length - s.Position))
                throw new System.IO.InvalidDataException("Invalid string length in message element data.");
            return new string(r.ReadChars(length));
        }

        #endregion

        #region Extended-Function-Declaration
        /// <summary>
        /// Builds the shadow on a copy of the buffer. Each pixel of the original that is not fully
        /// transparent black paints the pixel shifted by ShadowOffset in the shadow color, and
        /// other pixels clear the shifted pixel. The copy then replaces CanvasBuf and the old
        /// buffer is disposed.
        /// </summary>
        private void DrawShadow()
        {
            System.Drawing.Bitmap bufBitmap = (System.Drawing.Bitmap)CanvasBuf.Clone();
            // ShadowTransparency becomes the alpha, so 255 is opaque and 128 about half
            // see-through.
            System.Drawing.Color currColor = 
                System.Drawing.Color.FromArgb(ShadowTransparency,ShadowColor.R,ShadowColor.G,ShadowColor.B);
            System.Drawing.Color colorBk=System.Drawing.Color.FromArgb(0,0,0,0);
            // Loop bounds stop short by the offset on the side it points to, so each shifted
            // pixel stays inside the bitmap.
            for (int j = System.Math.Max(0, -ShadowOffset.X); j < bufBitmap.Width - System.Math.Max(0, ShadowOffset.X); j++)
            {
                // Loop bounds keep each shifted pixel inside the bitmap. Example: width 44 and X
                // offset 2 give j from 0 to 41, written to columns 2 to 43; X offset -2 runs j
                // from 2 to 43 into columns 0 to 41. Columns not written keep their copied pixels.
                for (int i = System.Math.Max(0, -ShadowOffset.Y); i < bufBitmap.Height - System.Math.Max(0, ShadowOffset.Y); i++)
                {
                    if (CanvasBuf.GetPixel(j, i).ToArgb() != colorBk.ToArgb())
                        bufBitmap.SetPixel(j + ShadowOffset.X, i + ShadowOffset.Y, currColor);
                    else
                    {
                        bufBitmap.SetPixel(j + ShadowOffset.X, i + ShadowOffset.Y, System.Drawing.Color.Transparent);
                    }
                }
            }
            // Drawing the original unscaled at the origin puts the text back above its shadow.
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bufBitmap);
            g.DrawImageUnscaled(CanvasBuf, 0, 0);
            g.Dispose();
            CanvasBuf.Dispose();
            CanvasBuf = bufBitmap;
        }
        /// <summary>
        /// Draws the text in the outline color at every offset from -OutlineSize to +OutlineSize on
        /// both axes, then once in the content color at the centre, leaving a rim around the
        /// glyphs. Example: OutlineSize 1 gives 9 outline draws, OutlineSize 2 gives 25.
        /// </summary>
        private void DrawOutlineFont(System.Drawing.Graphics g, float width, float height)
        {
            int x = OutlineSize;
            int tempX = 0,tempY=0;
            // Near moves the layout box right by OutlineSize, so the leftmost outline copy starts
            // at 0. Far moves it left by twice OutlineSize plus the shadow X, so the box's right
            // edge lands near the measured text width. This leaves room for outline and shadow to
            // its right.
            if (MessageFormat.Alignment == System.Drawing.StringAlignment.Near)
                tempX = OutlineSize;
            else if (MessageFormat.Alignment == System.Drawing.StringAlignment.Center)
                tempX = -OutlineSize;
            else if (MessageFormat.Alignment == System.Drawing.StringAlignment.Far)
                tempX = -OutlineSize * 2-ShadowOffset.X;
            // LineAlignment applies the same shifts vertically, using the shadow Y offset.
            if (MessageFormat.LineAlignment == System.Drawing.StringAlignment.Near)
                tempY = OutlineSize;
            else if (MessageFormat.LineAlignment == System.Drawing.StringAlignment.Center)
                tempY = -OutlineSize;
            else if (MessageFormat.LineAlignment == System.Drawing.StringAlignment.Far)
                tempY = -OutlineSize*2-ShadowOffset.Y;
            for (int i = -x; i <= x; i++)
            {
                for (int j = -x; j <= x; j++)
                    g.DrawString(m_strContent, font, new System.Drawing.SolidBrush(OutlineColor),
                    new System.Drawing.RectangleF(i + tempX, j + tempY, width, height),m_objStringFormat);
            }
            g.DrawString(m_strContent, font, new System.Drawing.SolidBrush(m_colorContent),
                new System.Drawing.RectangleF(tempX, tempY, width, height), m_objStringFormat);

        }
        /// <summary>
        /// Builds a glyph outline path for s in the element's font within the m_W by m_H box.
        /// emSize converts points to device units, e.g. 8 pt at 96 dpi is 96 * 8 / 72, about 10.67.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath GetStringPath(string s, float dpi, System.Drawing.StringFormat format)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // Convert font size into appropriate coordinates
            float emSize = dpi * font.SizeInPoints / 72;

            path.AddString(s, font.FontFamily,
                        (int)font.Style, emSize, new System.Drawing.Rectangle(0, 0, m_W, m_H), format);

            return path;
        }
        /// <summary>
        /// Moves the scroll offset one pixel for each full 80 ms since the last step. Example: 250
        /// ms elapsed gives 3 steps, and the timer restarts at now, so the spare 10 ms is dropped.
        /// </summary>
        private void ApplyTransformation()
        {
            System.TimeSpan ts = System.DateTime.Now.Subtract(m_oldTime);
            double timerlength=80;
            // Under 80 ms nothing changes and the timer is not reset, so time keeps adding up
            // toward the next step.
            if (ts.TotalMilliseconds < timerlength)
                return;
            m_oldTime = System.DateTime.Now;
            int numOfUpdate=(int)(ts.TotalMilliseconds / timerlength);
            for (int i = 0; i < numOfUpdate; i++)
            {
                switch (DisplayOption)
                {
                    // Fixed and any unknown option pin the text at the origin.
                    case ElementDisplayOption.Fixed:
                        m_intTranX = 0;
                        m_intTranY = 0;
                        break;
                    case ElementDisplayOption.HScroll:
                        // Moves left until the buffer has fully left the canvas, then restarts at
                        // the canvas's right edge, m_W. Example: buffer width 44 and m_W 100: the
                        // offset counts down to -44, then jumps to 100.
                        if(m_intTranX > -CanvasBuf.Width)
                            m_intTranX--;
                        else
                            m_intTranX=m_W;
                        m_intTranY = 0;
                        break;
                    case ElementDisplayOption.VScroll:
                        // Same cycle upward: down to minus the buffer height, then back to m_H
                        // below the canvas.
                        if(m_intTranY > -CanvasBuf.Height)
                            m_intTranY--;
                        else
                            m_intTranY=m_H;
                        m_intTranX = 0;
                        break;
                    default:
                        m_intTranX = 0;
                        m_intTranY = 0;
                        break;
                }
            }
        }
        #endregion
    }
}
