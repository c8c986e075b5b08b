/*
 * BmpArtTextObject measures its text with a bitmap-font renderer, sizes its sprite bitmap by
 * AutoSize or SizeMode, and draws the text onto it. The font is resolved through BmpFontManager
 * from a FontInfo whenever that info is set, assigned or loaded. Setters for text, spacing and
 * size do not redraw, so PrepareBitmap must run afterwards to update the sprite. Streaming appends
 * a tagged block to the base data. Loading re-resolves the font and calls PrepareBitmap, so a
 * loaded object is drawn without further calls. RenderFrame with tick 0, which FirstFrame sends,
 * only raises the redraw flag.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using GalraNoMessagePlayerLibrary;

namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// This object represents a part of Art Text design, which is similar to the "text object",
    /// BmpText Object draws its text with a bitmap font onto its sprite.
    /// </summary>
    public class BmpArtTextObject : AnimateObject
    {

        #region Member Variables
        private string text;
        public float Wait = -1.0f;
        private FontInfo bmpfontinfo;

        private BMPTextRenderer textRender;

        private bool autoSize = true;
        private StretchMode sizeMode = StretchMode.None;
        /// <summary>
        /// These are kept as ushort and carried through Assign and the stream, but drawing here
        /// does not use them.
        /// </summary>
        private ushort m_AssignedMaxWidth;
        private ushort m_AssignedMaxHeight;
        private bool GlobalFunction;
        private int vspace = 0;
        private int hspace = 0;
        private TextAnimate m_TextAnim = new TextAnimate();
        /// <summary>
        /// This is a plain stored value behind SetTempC and GetTempC, starting at 25.
        /// </summary>
        private float tempC = 25.0f;
        #endregion Member Variables

        #region Properties
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public int VSpace
        {
            get { return vspace; }
            set { vspace = value; }
        }

        public int HSpace
        {
            get { return hspace; }
            set { hspace = value; }
        }

        public FontInfo BMPFontInfo
        {
            get
            {
                return bmpfontinfo; 
            }
            // A null value is ignored and the previous font is kept. Any other value also resolves
            // the renderer font at once, so the next measurement uses it.
            set
            {
                if (value != null)
                {
                    bmpfontinfo = value;
                    textRender.Font = BmpFontManager.GetFont(bmpfontinfo);
                }
            }
        }

        public bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        public StretchMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; }
        }

        public bool redraw = true;
        #endregion Properties

        #region Constructors & Destructors
        /// <summary>
        /// The default font info is resolved right away, so textRender has a font before any text
        /// is measured. Length and EndFrame both start at 1.
        /// </summary>
        public BmpArtTextObject()
        {
            Length = 1;
            m_Type = DrawObjectType.dtBMPText;
            bitmap.Clear(Color.Transparent);

            m_TextAnim = null;
            m_AssignedMaxHeight = m_AssignedMaxWidth = 0;
            GlobalFunction = false; EndFrame = 1;

            bmpfontinfo = new FontInfo();
            bmpfontinfo.FontName = "Green font black drop shadow";
            bmpfontinfo.FontSize = 12;

            textRender = new BMPTextRenderer();
            textRender.Font = BmpFontManager.GetFont(bmpfontinfo);

        }

        #endregion Constructors & Destructors

        #region Public Functions
        public override void RenderFrame(long ticks)
        {
            // FirstFrame passes tick 0, which marks the sprite for redraw. Other ticks do nothing.
            if (ticks == 0)
                redraw = true;
        }

        public void SetTempC(float temp)
        {
            tempC = temp;
        }

        public float GetTempC()
        {
            return tempC;
        }

        public void Assign(BmpArtTextObject value)
        {
            this.AutoRewind = value.AutoRewind;
            
            this.Antialias = value.Antialias;

            this.EndFrame = value.EndFrame;
            this.Height = value.Height;
            this.Width = value.Width;
            this.Length = value.Length;
            this.version = value.version;
            this.Wait = value.Wait;
            this.text = value.Text;
            this.hspace = value.hspace;
            this.vspace = value.vspace;

            // The bitmap takes the source's dimensions, but this method does not draw any text
            // into it. PrepareBitmap does that.
            this.bitmap.SetWidthHeight(value.GetBitmap().Width, value.GetBitmap().Height);

            this.Antialias = value.Antialias;
            this.BMPFontInfo = value.BMPFontInfo;
            // The font is resolved from whatever bmpfontinfo now holds, which is the previous info
            // if the source's was null.
            this.textRender.Font = BmpFontManager.GetFont(bmpfontinfo);

            this.m_AssignedMaxWidth = value.m_AssignedMaxWidth;
            this.m_AssignedMaxHeight = value.m_AssignedMaxHeight;
            this.GlobalFunction = value.GlobalFunction;

            autoSize = value.autoSize;
            sizeMode = value.sizeMode;

        }

        /// <summary>
        /// Prepare the text sprite.
        /// </summary>
        public void PrepareBitmap()
        {
            // Call this after changing Text, spacing, font or sizing, because none of those
            // setters redraw.
            redraw = true;
            drawBitmapText();
        }

        private void drawBitmapText()
        {
            Size size = textRender.MeasureString(text, hspace, vspace);
            // This keeps the sprite at least one pixel wide, so text that measures 0 wide still
            // gives a 1-pixel-wide bitmap.
            if (size.Width == 0)
                size.Width = 1;
            int largestW = size.Width;
            int largestH = size.Height;
            int BmpWidth = bitmap.Width;
            int BmpHeight = bitmap.Height;
            // AutoSize overrides SizeMode. For text measuring 40x12 on a 100x30 bitmap: AutoSize
            // or FitBoth gives 40x12, FitWidth gives 40x30, FithHeight gives 100x12, and None
            // keeps 100x30.
            if (autoSize)
            {
                BmpWidth = largestW;
                BmpHeight = largestH;
            }
            else
            {
                switch (SizeMode)
                {
                    case StretchMode.None:
                        // No action needed
                        break;
                    case StretchMode.FithHeight:
                        BmpHeight = largestH;
                        break;
                    case StretchMode.FitWidth:
                        BmpWidth = largestW;
                        break;
                    case StretchMode.FitBoth:
                        BmpWidth = largestW;
                        BmpHeight = largestH;
                        break;
                }
            }

            // The bitmap is only resized when its dimensions differ from the target.
            if(bitmap.Width != BmpWidth || bitmap.Height != BmpHeight)
                bitmap.SetWidthHeight(BmpWidth, BmpHeight);

            Graphics graphics = Graphics.FromImage(bitmap.GetBitmap());
            try
            {
                // Clearing first stops earlier text from showing through when the bitmap keeps its
                // size.
                graphics.Clear(Color.Transparent);
                textRender.DrawString(graphics, text, new System.Drawing.Point(0, 0), hspace, vspace);
            }
            finally
            {
                // Disposal sits in finally, so the Graphics is released even if drawing throws.
                if (graphics != null)
                    graphics.Dispose();
            }
        }

        /// <summary>
        /// Render a frame in this BmpArtText object
        /// </summary>
        public void RenderStaticFrame()
        {
            // This wipes the drawn text to fully transparent pixels. PrepareBitmap must run again
            // to show the text.
            bitmap.Clear(Color.FromArgb(0, 0, 0, 0));
            bitmap.SetOpacity(255);
        }
        #endregion Public Functions

        #region
        /*	Format of a BmpArtText object
		 *	class TextObject : StreamWritable
		 * { 
		 *	ArtObjectInfo info;
		 *	uint	: tag
		 *	ushort AssignedMaxWidth
		 *	ushort AssignedMaxHeight
		 *	byte : 1 is AutoSize; 0 is fixed size
		 *	byte : size mode
		 *	int	: text length
		 *	byte []: text string
		 *	ArtCharComponent::FontInfo
		 *	{
		 *		int	: FontName string length
		 *		byte[]: FontName string bytes
		 *      int : font size of the string
		 *	}
		 *	int : horizontal spacing
		 *	int : vertical spacing
		 *	byte : global function flag
		 * }
		*/

        public override void WriteToStream(Stream S)
        {
            // The tag is written after the base data. LoadFromStream reads the rest of the block
            // only when it finds this same value.
            uint SAG = 0x54585431;

            base.WriteToStream(S);
            BinaryWriter w = new BinaryWriter(S);

            w.Write((UInt32)SAG);

            w.Write((UInt16)m_AssignedMaxWidth);
            w.Write((UInt16)m_AssignedMaxHeight);

            w.Write((byte)(autoSize ? 1 : 0));
            w.Write((byte)sizeMode);

            UnicodeEncoding EN = new UnicodeEncoding();
            // The prefix is a byte count of the UTF-16 data, so "Hi" writes 4. Null text is
            // written as length 0 and loads back as an empty string.
            w.Write(EN.GetByteCount(this.text ?? ""));
            w.Write(EN.GetBytes(this.text ?? ""));

            w.Write(EN.GetByteCount(bmpfontinfo.FontName));
            w.Write(EN.GetBytes(bmpfontinfo.FontName));
            // This follows the FontInfo layout above: name byte count, name bytes, then the size
            // as an int.
            w.Write(bmpfontinfo.FontSize);

            w.Write(this.hspace);
            w.Write(this.vspace);

            if (this.GlobalFunction)
                w.Write((byte)1);
            else
                w.Write((byte)0);
        }

        public override void LoadFromStream(Stream S)
        {
            // The base data comes first, mirroring WriteToStream. If the tag does not match, only
            // those four bytes are consumed and every field keeps its current value.
            base.LoadFromStream(S);
            BinaryReader r = new BinaryReader(S);
            UInt32 SAG = (UInt32)r.ReadInt32();
            if (SAG == 0x54585431)
            {
                // Reading signed and casting back keeps the same bits, so a stored 65535 reads as
                // -1 and returns to 65535.
                m_AssignedMaxWidth = (UInt16)r.ReadInt16();
                m_AssignedMaxHeight = (UInt16)r.ReadInt16();

                // Any nonzero byte counts as true, not just 1.
                autoSize = (r.ReadByte() == 0 ? false : true);
                sizeMode = (StretchMode)((int)r.ReadByte());

                UnicodeEncoding EN = new UnicodeEncoding();
                // The count is in bytes, not characters, matching the UTF-16 byte count that
                // WriteToStream writes.
                int count = r.ReadInt32();
                byte[] topass = r.ReadBytes(count);
                this.text = EN.GetString(topass, 0, count);

                count = r.ReadInt32();
                topass = r.ReadBytes(count);
                this.bmpfontinfo.FontName = EN.GetString(topass, 0, count);
                bmpfontinfo.FontSize = r.ReadInt32();


                hspace = r.ReadInt32();
                vspace = r.ReadInt32();
                this.GlobalFunction = ((r.ReadByte() == 0) ? false : true);
                // Once the font is resolved from the loaded info, PrepareBitmap sizes and draws
                // the sprite to match the loaded data.
                this.textRender.Font = BmpFontManager.GetFont(bmpfontinfo);


                this.PrepareBitmap();
            }
        }

        internal float GetMaxWidth()
        {
            // This measures the text on each call rather than reading the bitmap. Under
            // StretchMode.None it can differ from the bitmap width, and it has no 1-pixel minimum.
            return textRender.MeasureString(text, hspace, vspace).Width;
        }

        internal float GetMaxHeight()
        {
            // Like GetMaxWidth, this measures the text again on each call and does not depend on
            // the bitmap's current height.
            return textRender.MeasureString(text, hspace, vspace).Height;
        }
        #endregion
    }
}
