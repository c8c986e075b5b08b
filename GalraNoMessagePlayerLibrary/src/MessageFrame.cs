/*
 * Composes one display frame and renders text with bitmap fonts. MessageFrame holds a list of
 * elements plus a base image layer and a base text layer. BuildImage draws them onto a black
 * canvas and publishes a copy through Image and Trumbnail. toStream and fromStream write and read
 * the frame in a tagged binary layout made of length-prefixed blocks. BMPTextRenderer draws and
 * measures strings one glyph bitmap at a time from a BMPTextFont. RichTextItem turns a type code
 * into display text, taken from the current clock or from a literal character.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GalraNoMessagePlayerLibrary.Properties;
namespace GalraNoMessagePlayerLibrary
{
    public class MessageFrame
    {
        /// <summary>
        /// Written right after the tag; fromStream returns false when the stored value differs.
        /// </summary>
        const int DataVersion = 1;
        /// <summary>
        /// Drawn after both base layers in list order, so later elements paint over earlier ones;
        /// serialized in the same order.
        /// </summary>
        List<MessageElement> elements;
        /// <summary>
        /// The base layers are created by both constructors; the Width/Height setters and
        /// BuildImage dereference them without null checks.
        /// </summary>
        MessageElementEasyBMPText basicTextLayer;
        MessageElementImage basicImageLayer;


        /// <summary>
        /// Working bitmap that BuildImage clears and redraws; only fromStream replaces it with one
        /// of a new size.
        /// </summary>
        Bitmap canvas;
        string MessageName;
        int m_intWidth;
        int m_intHeight;
        MessageAction m_ObjFrameInAction;
        MessageAction m_ObjFrameHoldAction;
        MessageAction m_ObjFrameLeaveAction;
        /// <summary>
        /// Copy taken after each complete build. Image and Trumbnail read this copy, so they show
        /// the last finished composite.
        /// </summary>
        Bitmap canvasClone;

        public int getElementCount()
        {
            return elements.Count;
        }

        /// <summary>
        /// An ID of 0 counts as unassigned and gets a generated one. A nonzero ID is kept as given
        /// without a duplicate check, so getElementByID then finds the earliest element holding it.
        /// </summary>
        public bool addElement(MessageElement tmpElement)
        {
            if (tmpElement == null)
                return false;
            if (tmpElement.MessageID == 0)
                tmpElement.MessageID = generateElementID();
            elements.Add(tmpElement);
            return true;

        }

        /// <summary>
        /// Uses the same ID rule as addElement; an index equal to the count appends, and any index
        /// outside 0..Count makes List.Insert throw.
        /// </summary>
        public bool insertElement(int index, MessageElement tmpElement)
        {
            if (tmpElement == null)
                return false;
            if (tmpElement.MessageID == 0)
                tmpElement.MessageID = generateElementID();
            elements.Insert(index, tmpElement);
            return true;
        }

        /// <summary>
        /// Returns null instead of throwing for an out-of-range index; fromStream relies on this to
        /// detect an element that was never created.
        /// </summary>
        public MessageElement getElementByIndex(int index)
        {
            if (index < 0 || index >= elements.Count)
                return null;
            return (MessageElement)elements[index];
        }

        /// <summary>
        /// Runs before the new element is added, so it starts at the current count plus one and
        /// steps up until the ID is free. Example: with IDs 3 and 4 present, the count is 2, so it
        /// tries 3, then 4, and returns 5.
        /// </summary>
        private int generateElementID()
        {
            int id = elements.Count + 1;
            while (getElementByID(id) != null)
                id++;
            return id;
        }

        /// <summary>
        /// Linear scan that returns the first match, or null.
        /// </summary>
        public MessageElement getElementByID(int ID)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                if (((MessageElement)elements[i]).MessageID == ID)
                    return ((MessageElement)elements[i]);
            }
            return null;
        }

        public void clearElements()
        {
            elements.Clear();
        }

        /// <summary>
        /// Returns false for an out-of-range index instead of throwing.
        /// </summary>
        public bool removeElementByIndex(int index)
        {
            if (index < 0 || index >= elements.Count)
                return false;
            elements.RemoveAt(index);

            return true;
        }

        /// <summary>
        /// Removes only the first element with the ID and reports whether one was found.
        /// </summary>
        public bool removeElementByID(int ID)
        {
            for (int i = 0; i < elements.Count; i++)
            {
                if (((MessageElement)elements[i]).MessageID == ID)
                {
                    elements.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        public MessageElementEasyBMPText TextLayer
        {
            get { return basicTextLayer; }
            set { basicTextLayer = value; }
        }
        public MessageElementImage ImageLayer
        {
            get { return basicImageLayer; }
            set { basicImageLayer = value; }
        }
        public string Name
        {
            get { return MessageName; }
            set { MessageName = value; }
        }

        public Bitmap Image
        {
            get { return canvasClone; }
        }
        /// <summary>
        /// Always 64x64, whatever the frame's aspect ratio; it is scaled from the last built
        /// composite.
        /// </summary>
        public Bitmap Trumbnail
        {
            get { return (Bitmap)canvasClone.GetThumbnailImage(64, 64, null, new IntPtr()); }
        }

        /// <summary>
        /// Sum of the three phase durations. With constructor defaults, the hold phase adds 5000 to
        /// whatever a new MessageAction starts with.
        /// </summary>
        public int Duration
        {
            get
            {
                return m_ObjFrameInAction.Duration + m_ObjFrameHoldAction.Duration + m_ObjFrameLeaveAction.Duration;
            }
        }

        public MessageAction FrameInAction
        {
            get { return m_ObjFrameInAction; }
            set { m_ObjFrameInAction = value; }
        }
        public MessageAction FrameHoldAction
        {
            get { return m_ObjFrameHoldAction; }
            set { m_ObjFrameHoldAction = value; }
        }
        public MessageAction FrameLeaveAction
        {
            get { return m_ObjFrameLeaveAction; }
            set { m_ObjFrameLeaveAction = value; }
        }

        /// <summary>
        /// Pushes the new width to both base layers. Listed elements and the canvas bitmap keep
        /// their current sizes.
        /// </summary>
        public int Width
        {
            get { return m_intWidth; }
            set
            {
                m_intWidth = value;
                basicTextLayer.Width = value;
                basicImageLayer.Width = value;
            }
        }
        public int Height
        {
            get { return m_intHeight; }
            set { m_intHeight = value;
            basicTextLayer.Height = value;
            basicImageLayer.Height = value;
            }
        }

        /// <summary>
        /// Builds a 64x64 frame with a black canvas, base layers sized to the frame, a 5000 hold,
        /// and the embedded bitmap font loaded into the text layer. basicTextLayer must exist
        /// before TextLayer.bmpfont is assigned at the end.
        /// </summary>
        public MessageFrame()
        {
            elements = new List<MessageElement>();

            canvas = new Bitmap(64, 64);
            using (Graphics tmpCanvasGraphics = Graphics.FromImage(canvas))
                tmpCanvasGraphics.Clear(Color.Black);

            // The copy exists from the start, so Image is usable before the first BuildImage.
            canvasClone = new Bitmap(canvas);

            m_intWidth = 64;
            m_intHeight = 64;

            this.Name = "...";
            basicTextLayer = new MessageElementEasyBMPText(0, 0, m_intWidth, m_intHeight,"");
            basicImageLayer = new MessageElementImage(0, 0, m_intWidth, m_intHeight, 0, "");
            FrameInAction = new MessageAction();
            FrameHoldAction = new MessageAction();
            FrameLeaveAction = new MessageAction();
            this.m_ObjFrameHoldAction.Duration = 5000;//If the frame action was not specified, we just hold 5 seconds.

            // The font is parsed from the embedded resource bytes through a MemoryStream that is
            // disposed once parsing ends.
            using (MemoryStream tmpMS = new MemoryStream(Resources.Jalrobex_4x7))
            {
                BMPTextFont tmpFont = new BMPTextFont("");
                tmpFont.fromStream(tmpMS);
                TextLayer.bmpfont = tmpFont;
            }
        }
        /// <summary>
        /// Works like the default constructor but uses the given size. The list is stored by
        /// reference, so the caller and the frame share the same list object; null gets a fresh
        /// list. Bitmap throws for a non-positive width or height.
        /// </summary>
        public MessageFrame(List<MessageElement> msglist, int width, int height)
        {

            if (msglist != null)
                elements = msglist;
            else
                elements = new List<MessageElement>();

            canvas = new Bitmap(width, height);

            using (Graphics tmpCanvasGraphics = Graphics.FromImage(canvas))
                tmpCanvasGraphics.Clear(Color.Black);

            canvasClone = new Bitmap(canvas);
            m_intWidth = width;
            m_intHeight = height;

            this.Name = "...";
            basicTextLayer = new MessageElementEasyBMPText(0, 0, m_intWidth, m_intHeight, "");
            basicImageLayer = new MessageElementImage(0, 0, m_intWidth, m_intHeight, 0, "");
            FrameInAction = new MessageAction();
            FrameHoldAction = new MessageAction();
            FrameLeaveAction = new MessageAction();
            this.m_ObjFrameHoldAction.Duration = 5000;//If the frame action was not specified, we just hold 5 seconds.


            using (MemoryStream tmpMS = new MemoryStream(Resources.Jalrobex_4x7))
            {
                BMPTextFont tmpFont = new BMPTextFont("");
                tmpFont.fromStream(tmpMS);
                TextLayer.bmpfont = tmpFont;
            }
        }




        /// <summary>
        /// Compositing order sets the stacking: black fill, then the image layer at the origin,
        /// then the text layer at the origin, then each element at its own position. Each element's
        /// updateCanvas runs just before it is drawn. The published copy is replaced only after all
        /// drawing ends.
        /// </summary>
        public void BuildImage()
        {
            using (Graphics tmpCanvasGraphics = Graphics.FromImage(canvas))
            {
                tmpCanvasGraphics.Clear(Color.Black);

                basicImageLayer.updateCanvas();
                tmpCanvasGraphics.DrawImage(basicImageLayer.getCanvas(), new Point(0, 0));

                basicTextLayer.updateCanvas();
                tmpCanvasGraphics.DrawImage(basicTextLayer.getCanvas(), new Point(0, 0));

                foreach (MessageElement tmpElement in elements)
                {
                    tmpElement.updateCanvas();
                    tmpCanvasGraphics.DrawImage(tmpElement.getCanvas(), tmpElement.position);
                }
            }

            // A new Bitmap copy, so callers holding the previous Image keep their old bitmap.
            canvasClone = new Bitmap(canvas);

        }


        #region IO Methods
        /// <summary>
        /// Layout: 8-char tag, Int32 version, Int32 name length, name chars, Int32 total duration,
        /// Int32 width, Int32 height. Then three action blocks, the element count, one
        /// type-and-block pair per element, and finally the text layer block and the image layer
        /// block. Each block is an Int64 byte count followed by the bytes. The BinaryWriter is not
        /// disposed, so s is left open.
        /// </summary>
        public void toStream(Stream s)
        {
            BinaryWriter fout = new BinaryWriter(s);

            string FieldName = "FRAME___";

            // Writing a char array adds no length prefix, so the reader must read exactly 8
            // characters.
            fout.Write(FieldName.ToCharArray());
            fout.Write(DataVersion);
            // This is a character count, which fromStream passes to ReadChars, so it counts
            // characters, not encoded bytes.
            fout.Write(MessageName.Length);
            fout.Write(MessageName.ToCharArray());
            // fromStream reads this total into a local and does not keep it.
            fout.Write(Duration);
            fout.Write(m_intWidth);
            fout.Write(m_intHeight);
            // Each part is serialized to its own MemoryStream first, so its byte length is known
            // before it is written.
            using (MemoryStream TmpMs = new MemoryStream())
            {
                FrameInAction.toStream(TmpMs);
                // MemoryStream.Length is a long, so the prefix takes 8 bytes, matching ReadInt64
                // on the reading side.
                fout.Write(TmpMs.Length);
                fout.Write(TmpMs.ToArray());
            }
            using (MemoryStream TmpMs = new MemoryStream())
            {
                FrameHoldAction.toStream(TmpMs);
                fout.Write(TmpMs.Length);
                fout.Write(TmpMs.ToArray());
            }
            using (MemoryStream TmpMs = new MemoryStream())
            {
                FrameLeaveAction.toStream(TmpMs);
                fout.Write(TmpMs.Length);
                fout.Write(TmpMs.ToArray());
            }


            Int32 elementCount = getElementCount();
            fout.Write(elementCount);

            for (int i = 0; i < elements.Count; i++)
            {
                using (MemoryStream TmpMs = new MemoryStream())
                {

                    // The type code comes before the block so the reader can choose which element
                    // class to create before parsing.
                    fout.Write((int)elements[i].MessageType);
                    getElementByIndex(i).toStream(TmpMs);
                    fout.Write(TmpMs.Length);
                    fout.Write(TmpMs.ToArray(), 0, (int)TmpMs.Length);
                }
            }
            using (MemoryStream TmpMs = new MemoryStream())
            {
                TextLayer.toStream(TmpMs);

                fout.Write(TmpMs.Length);
                fout.Write(TmpMs.ToArray(), 0, (int)TmpMs.Length);
            }
            using (MemoryStream TmpMs = new MemoryStream())
            {
                ImageLayer.toStream(TmpMs);

                fout.Write(TmpMs.Length);
                fout.Write(TmpMs.ToArray(), 0, (int)TmpMs.Length);
            }
        }

        /// <summary>
        /// Reads fields in exactly the order toStream writes them. Elements are cleared first, so a
        /// false return leaves the frame without elements. A bad tag or version returns false. Bad
        /// lengths, sizes or element types throw InvalidDataException, and a block cut short throws
        /// EndOfStreamException.
        /// </summary>
        public bool fromStream(Stream s)
        {
            int no = DataVersion;
            elements.Clear();

            BinaryReader fin = new BinaryReader(s);
            //Get Field Name

            string FieldName;
            FieldName = new string(fin.ReadChars(8));

            if (FieldName != "FRAME___")
                return false;

            if (no != fin.ReadInt32())
                return false;
            Int32 DateSize = fin.ReadInt32();
            // The check compares against remaining bytes only on seekable streams, since every
            // character takes at least one byte.
            if (DateSize < 0 || (fin.BaseStream.CanSeek && DateSize > fin.BaseStream.Length - fin.BaseStream.Position))
                throw new InvalidDataException("Invalid frame name length.");
            MessageName = new string(fin.ReadChars(DateSize));

            int tmpDuration = fin.ReadInt32();
            int tmpWidth = fin.ReadInt32();
            int tmpHeight = fin.ReadInt32();
            // Both sizes must be positive because the canvas is recreated from them at the end.
            if (tmpWidth <= 0 || tmpHeight <= 0)
                throw new InvalidDataException("Invalid frame size.");
            m_intWidth = tmpWidth;
            m_intHeight = tmpHeight;

            // Each block is read whole through readBlock before its parser sees it. A sub-parser
            // that reads less or more than its block therefore cannot shift the outer stream's
            // position.
            Int64 frameInActionByteCount = fin.ReadInt64();
            using (MemoryStream TmpMs = new MemoryStream(readBlock(fin, frameInActionByteCount),
                                       0, (int)frameInActionByteCount))
            {
                TmpMs.Seek(0L, SeekOrigin.Begin);
                FrameInAction.fromStream(TmpMs);
            }
            Int64 frameHoldActionByteCount = fin.ReadInt64();
            using (MemoryStream TmpMs = new MemoryStream(readBlock(fin, frameHoldActionByteCount),
                                       0, (int)frameHoldActionByteCount))
            {
                TmpMs.Seek(0L, SeekOrigin.Begin);
                FrameHoldAction.fromStream(TmpMs);
            }
            Int64 frameLeaveActionByteCount = fin.ReadInt64();
            using (MemoryStream TmpMs = new MemoryStream(readBlock(fin, frameLeaveActionByteCount),
                                       0, (int)frameLeaveActionByteCount))
            {
                TmpMs.Seek(0L, SeekOrigin.Begin);
                FrameLeaveAction.fromStream(TmpMs);
            }

            // A zero or negative count skips the loop.
            Int32 elementCount = fin.ReadInt32();
            for (int i = 0; i < elementCount; i++)
            {
                Int64 DataByteCount = 0;

                int elementType = fin.ReadInt32();
                DataByteCount = fin.ReadInt64();

                using (MemoryStream TmpMs = new MemoryStream(readBlock(fin, DataByteCount), 0, (int)DataByteCount))
                {
                    StreamReader TmpSr = new StreamReader(TmpMs);

                    // Codes below 30, negative ones included, create a text element, and exactly
                    // 30 creates an image element. Any other code adds nothing.
                    if (elementType < 30)
                        addElement(new MessageElementText());
                    if (elementType == 30)
                        addElement(new MessageElementImage());

                    // Elements were cleared at the start and each pass adds at most one, so index
                    // i is the element just added. It is null only when the type code matched
                    // neither branch.
                    MessageElement tmpElement = getElementByIndex(i);
                    if (tmpElement == null)
                        throw new InvalidDataException("Unknown element type in frame data.");

                    TmpMs.Seek(0L, SeekOrigin.Begin);
                    tmpElement.fromStream(TmpMs);
                }
            }


            // The base layers follow the elements and are parsed into the existing layer objects,
            // not new ones.
            Int64 textDataByteCount = fin.ReadInt64();
            using (MemoryStream TmpMs = new MemoryStream(readBlock(fin, textDataByteCount), 0, (int)textDataByteCount))
            {
                TmpMs.Seek(0L, SeekOrigin.Begin);
                TextLayer.fromStream(TmpMs);
            }
            Int64 imageDataByteCount = fin.ReadInt64();
            using (MemoryStream TmpMs = new MemoryStream(readBlock(fin, imageDataByteCount), 0, (int)imageDataByteCount))
            {
                TmpMs.Seek(0L, SeekOrigin.Begin);
                ImageLayer.fromStream(TmpMs);
            }

            // The canvas takes the loaded size but is not cleared to black until the next
            // BuildImage.
            canvas = new Bitmap(m_intWidth, m_intHeight);
            canvasClone = new Bitmap(canvas);
            // Returns true after a complete read; a bad tag or version returns false.
            return true;

        }

        /// <summary>
        /// Rejects negative counts, counts above int.MaxValue (the largest array ReadBytes can
        /// return), and, on seekable streams, counts past the remaining bytes. ReadBytes returns
        /// fewer bytes at end of stream, so a non-seekable stream with 100 bytes left and a count
        /// of 120 fails the length comparison instead.
        /// </summary>
        private static byte[] readBlock(BinaryReader fin, long byteCount)
        {
            Stream s = fin.BaseStream;
            if (byteCount < 0 || byteCount > int.MaxValue || (s.CanSeek && byteCount > s.Length - s.Position))
                throw new InvalidDataException("Invalid block length in frame data.");
            byte[] data = fin.ReadBytes((int)byteCount);
            if (data.Length != byteCount)
                throw new EndOfStreamException();
            return data;
        }


        #endregion
    }

    /// <summary>
    /// Draws text by blitting each character's glyph bitmap at a pen position that advances by the
    /// glyph width. A newline returns X to the starting column and moves Y down one line.
    /// </summary>
    public class BMPTextRenderer
    {
        BMPTextFont m_objFont;

        public BMPTextFont Font
        {
            get { return m_objFont; }
            set { m_objFont = value; }
        }

        void ConvertBMPCharColor(Color fontColor)
        {
            m_objFont.Color = fontColor;
        }
        /// <summary>
        /// Plain variant: no color change and no alignment. Every character except '\n' is drawn,
        /// and the line step is FontHeight.
        /// </summary>
        public void DrawString(Graphics g, string s, Point inPoint, StringFormat format)
        {
            Point p = new Point(inPoint.X, inPoint.Y);

            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\n')//next line
                {
                    p.Y += m_objFont.FontHeight;
                    p.X = inPoint.X;
                }
                else
                {
                    g.DrawImageUnscaled(m_objFont.getCharImg(s[i]).getBitmap(), p);
                    p.X += m_objFont.getCharImg(s[i]).getWidth();
                }
            }
        }
        /// <summary>
        /// Recolors the font only when the ARGB values differ, so equal colors under different
        /// names leave the font untouched. Any exception is written to the console and stops
        /// drawing at the failing character.
        /// </summary>
        public void DrawString(Graphics g, string s, Point inPoint, Color fontColor)
        {
            try
            {
                Point p = new Point(inPoint.X, inPoint.Y);
                if (m_objFont.Color.ToArgb() != fontColor.ToArgb())
                    m_objFont.Color = fontColor;

                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i] == '\n')//next line
                    {
                        p.Y += m_objFont.FontHeight;
                        p.X = inPoint.X;
                    }
                    else
                    {
                        Bitmap img = (Bitmap)(m_objFont.getCharImg(s[i]).getBitmap());
                        g.DrawImageUnscaled(img, p);
                        p.X += m_objFont.getCharImg(s[i]).getWidth();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Aligns text inside rect. The line count is the number of '\n' plus one, and the block
        /// height is that count times FontHeight. Example: rect.Height 20, two lines, FontHeight 7
        /// gives 14, so Center puts Y at rect.Y plus 3. Each line is then measured and placed
        /// horizontally by format.Alignment. A null font draws nothing.
        /// </summary>
        public void DrawString(Graphics g, string s, Rectangle rect, StringFormat format, Color fontColor)
        {
            try
            {
                if (m_objFont == null) return;

                Point p = new Point(rect.X, rect.Y);

                if (m_objFont.Color.ToArgb() != fontColor.ToArgb())
                    m_objFont.Color = fontColor;

                string lineString = "";

                int linecount = 1;
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i] == '\n')
                    {
                        linecount++;
                    }
                }

                int Height = linecount * m_objFont.FontHeight;

                switch (format.LineAlignment)
                {
                    case StringAlignment.Near:
                        p.Y = rect.Y;
                        break;
                    case StringAlignment.Center:
                        // Integer division truncates, so an odd leftover puts the extra pixel
                        // below the text.
                        p.Y = (rect.Height - Height) / 2 + rect.Y;
                        break;
                    case StringAlignment.Far:
                        p.Y = rect.Height - Height + rect.Y;
                        break;
                }

                for (int i = 0; i < s.Length; i++)
                {
                    lineString += s[i];
                    // A line is flushed at each '\n' (which stays in lineString) or at the last
                    // character, so text with no final newline still draws its last line.
                    if (s[i] == '\n' || i == s.Length - 1)
                    {
                        Size lineLngth = MeasureString(lineString, 0, 0);

                        switch (format.Alignment)
                        {
                            case StringAlignment.Near:
                                p.X = rect.X;
                                break;
                            case StringAlignment.Center:
                                p.X = (rect.Width - lineLngth.Width) / 2 + rect.X;
                                break;
                            case StringAlignment.Far:
                                // Text wider than rect gets an X left of rect.X, and nothing clips
                                // it.
                                p.X = rect.Width - lineLngth.Width + rect.X;
                                break;
                        }

                        // The inner call gets a copy of the point, so its own newline handling
                        // does not move p; the next line's step is added just below.
                        DrawString(g, lineString, new Point(p.X, p.Y), fontColor);
                        p.Y += m_objFont.FontHeight;
                        lineString = "";
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// The spacing variant adds hSpacing before every character, newlines included, and adds
        /// vSpacing before the first line and after each newline. The line height comes from the
        /// '-' glyph, not FontHeight.
        /// </summary>
        public void DrawString(Graphics g, string s, Point inPoint, int hSpacing, int vSpacing)
        {
            Point p = new Point(inPoint.X, inPoint.Y);
            p.Y += vSpacing;
            for (int i = 0; i < s.Length; i++)
            {
                p.X += hSpacing; //each time, move 'x' according to spacing
                if (s[i] == '\n')//next line
                {
                    p.Y += m_objFont.getCharImg('-').getHeight();
                    p.X = inPoint.X;
                    p.Y += vSpacing;
                }
                else
                {
                    g.DrawImageUnscaled(m_objFont.getCharImg(s[i]).getBitmap(), p);
                    p.X += m_objFont.getCharImg(s[i]).getWidth();
                }
            }
        }

        /// <summary>
        /// Width is the widest line, summing glyph width plus hSpacing per character. Height starts
        /// at vSpacing and adds each line's tallest glyph plus vSpacing per newline; an empty line
        /// uses the 'q' glyph height. '\r' adds no width, but its glyph height is counted because
        /// the height check runs before the '\r' test. Example: "ab\nc" with 7-pixel glyphs and
        /// zero spacing gives height 14. An empty string gives width 0 and height vSpacing.
        /// </summary>
        public Size MeasureString(string s, int hSpacing, int vSpacing)
        {
            Size size = new Size(0, 0);
            size.Height += vSpacing;
            int tmp_height = 0;
            int width = size.Width;
            int cl = 0;

            for (int i = 0; i < s.Length; i++)
            {

                if (tmp_height < m_objFont.getCharImg(s[i]).getHeight()) tmp_height = m_objFont.getCharImg(s[i]).getHeight();
                if (s[i] == '\r')
                {
                    continue;
                }
                else if (s[i] == '\n')
                {
                    if (cl > 0) size.Height += tmp_height;
                    else size.Height += m_objFont.getCharImg('q').getHeight();
                    tmp_height = 0;

                    size.Height += vSpacing;
                    if (size.Width < width)
                        size.Width = width;
                    width = 0;
                    cl = 0;
                }
                else
                {
                    cl++;
                    width += hSpacing;
                    width += m_objFont.getCharImg(s[i]).getWidth();
                }
            }
            // The last line has no closing newline, so its height and width are folded in here.
            size.Height += tmp_height;
            if (size.Width < width) size.Width = width;

            return size;
        }
    }

    /// <summary>
    /// One unit of rich text: either a literal character or a placeholder whose text is produced on
    /// each ToString call.
    /// </summary>
    public class RichTextItem
    {

        /// <summary>
        /// ToString matches the type against MessageElement's constants, not these four.
        /// </summary>
        public const int ITEM_TEXT = 0;
        public const int ITEM_TIME = 10000;
        public const int ITEM_DATE = 20000;
        public const int ITEM_TEMP = 30000;
        int index;
        int type;
        char itemChar;
        public int ItemIndex
        {
            get { return index; }
            set { index = value; }
        }
        public int ItemType
        {
            get { return type; }
            set { type = value; }
        }
        public char ItemChar
        {
            get { return itemChar; }
            set { itemChar = value; }
        }

        /// <summary>
        /// Values are taken from DateTime.Now each call, with day names, month names and AM/PM from
        /// the current culture. Temperature types return fixed placeholder text, and any unmatched
        /// type returns an empty string. For example, "M/d" gives month and day without leading
        /// zeros.
        /// </summary>
        public override string ToString()
        {
            {
                string str = "";

                switch (type)
                {
                    case MessageElement.Message_DateMDYYYY:
                        str = DateTime.Now.ToString("M/d/yyyy");
                        break;
                    case MessageElement.Message_DateMD:
                        str = DateTime.Now.ToString("M/d");
                        break;
                    case MessageElement.Message_DateNameAbr:
                        str = DateTime.Now.ToString("ddd");
                        break;
                    case MessageElement.Message_DateNameFull:
                        str = DateTime.Now.ToString("dddd");
                        break;
                    case MessageElement.Message_MonthNameAbr:
                        str = DateTime.Now.ToString("MMM");
                        break;
                    case MessageElement.Message_MonthNameFull:
                        str = DateTime.Now.ToString("MMMM");
                        break;
                    case MessageElement.Message_DateMonDYYYY:
                        str = DateTime.Now.ToString("MMM d,yyyy");
                        break;
                    case MessageElement.Message_TempCC_C:
                        str = "CC.C";
                        break;
                    case MessageElement.Message_TempCC:
                        str = "CC";
                        break;

                    case MessageElement.Message_TempFF_F:
                        str = "FF.F";
                        break;
                    case MessageElement.Message_TempFF:
                        str = "FF";
                        break;
                    case MessageElement.Message_Text:
                        str = ItemChar.ToString();
                        break;
                    case MessageElement.Message_Time24HMMSS:
                        str = DateTime.Now.ToString("H:mm:ss");
                        break;
                    case MessageElement.Message_Time12HMMSSAPM:
                        str = DateTime.Now.ToString("h:mm:ss tt");
                        break;
                    case MessageElement.Message_Time24HHMM:
                        str = DateTime.Now.ToString("HH:mm");
                        break;
                    case MessageElement.Message_Time12HMMAPM:
                        str = DateTime.Now.ToString("h:mm tt");
                        break;
                    case MessageElement.Message_Time12HMM:
                        str = DateTime.Now.ToString("h:mm");
                        break;
                    case MessageElement.Message_Variable:
                        str = "{$Empty}";
                        break;
                    case MessageElement.Message_Image:
                        str = "";
                        break;
                }
                return str;
            }
        }


        /// <summary>
        /// Stores the character and type code unchanged; ichar is only used when the type is the
        /// literal text type.
        /// </summary>
        public RichTextItem(int itype, char ichar)
        {
            ItemChar = ichar;
            ItemType = itype;
        }
    }

}
