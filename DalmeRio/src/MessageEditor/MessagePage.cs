/*
 * Holds one message page: a full-size text layer, an ordered list of overlay elements, a list of
 * actions, a duration and a page size. BuildImage composes the page into a private canvas: black
 * first, then the text layer, then each element in list order at its Position. Image and Trumbnail
 * return a copy or a thumbnail of that canvas, so they show the page only as of the last
 * BuildImage. toStream and fromStream write and read the page as a header followed by
 * length-prefixed blocks for the text layer, each element and each action, each block produced by
 * that object's own stream methods.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using System.IO;
using GalraNoMessagePlayerLibrary;

namespace MessageEditor
{
    public class MessagePage
    {
        /// <summary>
        /// List order is drawing order, so later elements paint over earlier ones in BuildImage. ID
        /// lookups scan this list from the start.
        /// </summary>
        private List<MessageElement> elements; 
        private MessageElementEasyText basicTextLayer;
        /// <summary>
        /// The target BuildImage draws into. It is replaced by a blank bitmap whenever Width,
        /// Height or fromStream sets the page size.
        /// </summary>
        private Bitmap canvas;
        private string MessageName;

        private int m_intDuration;
        private List<MessageAction> m_listAction;

        private int m_intWidth;

        private int m_intHeight;

        public int getElementCount()
        {
            return elements.Count();
        }

        /// <summary>
        /// An ID of 0 counts as unassigned and is replaced by a fresh ID. A nonzero ID is kept even
        /// if another element already has it.
        /// </summary>
        public bool AddElement(MessageElement tmpElement)
        {
            if (tmpElement == null) return false;
            if (tmpElement.MessageID == 0) tmpElement.MessageID = generateElementID();
            elements.Add(tmpElement);
            return true;
        }

        /// <summary>
        /// Follows the same ID rule as AddElement. List.Insert throws ArgumentOutOfRangeException
        /// for an index below 0 or above Count.
        /// </summary>
        public bool InsertElement(int index, MessageElement tmpElement)
        {
            if (tmpElement == null) return false;
            if (tmpElement.MessageID == 0) tmpElement.MessageID = generateElementID();
            elements.Insert(index, tmpElement);
            return true;
        }

        public MessageElement GetElementByIndex(int index)
        {
            if (index < 0 || index >= elements.Count) return null;
            return elements[index];
        }

        /// <summary>
        /// Starts at Count+1 and steps up to the first unused ID. For example, with IDs 1 and 3
        /// (Count 2) it tries 3, finds it taken and returns 4.
        /// </summary>
        private int generateElementID()
        {
            int startId = elements.Count + 1;
            while (GetElementByID(startId) != null) startId++;
            return startId;
        }

        /// <summary>
        /// Returns the first element with a matching ID, or null if there is none.
        /// </summary>
        public MessageElement GetElementByID(int ID)
        {
            for(int i=0;i<elements.Count;i++)
                if (elements[i].MessageID == ID) return elements[i];
            return null;
        }

        public void clearElements()
        {
            elements.Clear();
        }

        public bool removeElementByIndex(int index)
        {
            if (index < 0 || index >= elements.Count) return false;
            elements.RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Removes only the first element with this ID and reports whether one was found.
        /// </summary>
        public bool removeElementByID(int ID)
        {
            for (int i=0;i<elements.Count;i++)
                if(elements[i].MessageID==ID)
                {
                    elements.RemoveAt(i);
                    return true;
                }
            return false;
        }
        public MessageElementEasyText TextLayer
        {
            get
            {
                return basicTextLayer;
            }
            set
            {
                basicTextLayer = value;
            }
        }

        public String Name
        {
            get
            {
                return MessageName;
            }
            set
            {
                MessageName = value;
            }
        }

        public Bitmap Image
        {
            get
            {
                // Each read makes a new copy of the canvas that belongs to the caller, so drawing
                // on it does not change the page.
                return new Bitmap(canvas);
            }
        }

        public Bitmap Trumbnail
        {
            get
            {
                // Each read makes a new 64×32 thumbnail from the last built canvas, whatever the
                // page's aspect ratio.
                return (Bitmap)canvas.GetThumbnailImage(64, 32, null, System.IntPtr.Zero);
            }
        }

        public int Duration
        {
            get
            {
                return m_intDuration;
            }
            set
            {
                m_intDuration = value;
            }
        }

        public List<MessageAction> ActionList
        {
            get
            {
                return m_listAction;
            }
            set
            {
                // Null is ignored, so the action list is never null.
                if( value != null ) m_listAction = value;
            }
        }

        public int Width
        {
            get
            {
                return m_intWidth;
            }
            set
            {
                // Also resizes the text layer, so TextLayer must not be null here. The canvas is
                // replaced by a blank one of the new size, so BuildImage must run again before
                // Image shows the page.
                m_intWidth = value;
                basicTextLayer.Width = value;
                canvas = new Bitmap(m_intWidth, m_intHeight);
            }
        }

        public int Height
        {
            get
            {
                return m_intHeight;
            }
            set
            {
                m_intHeight = value;
                basicTextLayer.Height = value;
                canvas = new Bitmap(m_intWidth, m_intHeight);
            }
        }

        /// <summary>
        /// Creates a 64×64 page with an empty text layer, no elements or actions, and a duration of
        /// 10.
        /// </summary>
        public MessagePage()
        {
            elements = new List<MessageElement>();
            canvas = new Bitmap(64, 64);

            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.Clear(Color.Black);
            }
            m_intWidth = 64;
            m_intHeight = 64;
            Name = "...";

            basicTextLayer = new MessageElementEasyText(0, 0,m_intWidth,m_intHeight, "");
            ActionList = new List<MessageAction>();
            m_intDuration = 10;
            
        }

        public MessagePage(List<MessageElement> msglist, List<MessageAction> actionlist, int width, int height)
        {
            // The page keeps the caller's lists rather than copies, so a change made through
            // either reference is seen by both.
            if (msglist != null) elements = msglist;
            else elements = new List<MessageElement>();

            if (actionlist != null) m_listAction = actionlist;
            else m_listAction = new List<MessageAction>();
            

            canvas = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(canvas);

            try
            {
                g.Clear(Color.Black);
            }
            finally
            {
                if( g != null) g.Dispose();
            }
            m_intWidth = width;
            m_intHeight = height;
            Name = "...";

            basicTextLayer = new MessageElementEasyText(0, 0, m_intWidth, m_intHeight, "");
            m_intDuration = 10;
        }


        public void BuildImage()
        {
            // Each element is rendered again with UpdateCanvas before it is drawn, so changes made
            // since the last build appear. The text layer goes first at the origin, and the
            // elements go on top of it.
            using (Graphics g = Graphics.FromImage(canvas))
            {
                g.Clear(Color.Black);
                basicTextLayer.UpdateCanvas();
                g.DrawImage(basicTextLayer.getCanvas(), new Point(0, 0));
                foreach (MessageElement tmpElement in elements)
                {
                    tmpElement.UpdateCanvas();
                    g.DrawImage(tmpElement.getCanvas(), tmpElement.Position);
                }
            }
        }

        /// <summary>
        /// Writes the name as a length-prefixed string, then duration, width and height as ints,
        /// then the text layer block. Next come the element count and, for each element, an int
        /// type and a block; then the action count and one block per action. Every block is a long
        /// byte length followed by the bytes.
        /// </summary>
        public void toStream(Stream s)
        {
            BinaryWriter bw = new BinaryWriter(s);
            bw.Write(MessageName);
            bw.Write(m_intDuration);
            bw.Write(m_intWidth);
            bw.Write(m_intHeight);
            { 
                // Writing each object into its own MemoryStream first gives its byte length. That
                // prefix lets fromStream give each object exactly its own bytes, so one object
                // cannot read into the next.
                using (MemoryStream ms = new MemoryStream())
                    {
                        TextLayer.toStream(ms);
                        bw.Write(ms.Length);
                        bw.Write( ms.ToArray(),0,(int)ms.Length);
                    }
            }
            
            int tmpCount = getElementCount();
            bw.Write(tmpCount);
            for (int i = 0; i < tmpCount; i++)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // The type goes before the block so that fromStream can choose which element
                    // class to create before reading the block.
                    bw.Write(elements[i].MessageType);
                    GetElementByIndex(i).toStream(ms);
                    bw.Write(ms.Length);
                    bw.Write(ms.ToArray(), 0, (int)ms.Length);
                }
            }

            bw.Write(ActionList.Count);
            for (int i = 0; i < ActionList.Count; i++)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    ActionList[i].toStream(ms);
                    bw.Write(ms.Length);
                    bw.Write(ms.ToArray(), 0, (int)ms.Length);
                }
            }

        }

        /// <summary>
        /// Clears the current contents first, so a failed read leaves a partly filled page. It
        /// returns true once the whole page has been read.
        /// </summary>
        public bool fromStream(Stream s)
        {
            ActionList.Clear();
            elements.Clear();
            BinaryReader br = new BinaryReader(s);
            MessageName = br.ReadString();
            m_intDuration = br.ReadInt32();
            m_intWidth = br.ReadInt32();
            m_intHeight = br.ReadInt32();
            {
                // Read as Int64 to match the long value that toStream writes from
                // MemoryStream.Length.
                long tmpLen = br.ReadInt64();
                byte[] tmpBuf = ReadBlock(br, tmpLen);
                using (MemoryStream ms = new MemoryStream(tmpBuf, 0, tmpBuf.Length))
                {
                    ms.Seek(0, SeekOrigin.Begin);
                    TextLayer.fromStream(ms);
                }
            }
         
            int tmpCount = br.ReadInt32();
            for (int i = 0; i < tmpCount; i++)
            {
                int tmpType = br.ReadInt32();
                long tmpBufLen = br.ReadInt64();
                byte[] tmpBuf = ReadBlock(br, tmpBufLen);

                using (MemoryStream ms = new MemoryStream(tmpBuf, 0, tmpBuf.Length))
                {
                    StreamReader sr = new StreamReader(ms);
                    // The gas-price type gets a gas-price element, types below the image type get
                    // a text element, and the image type gets an image element. Any other type
                    // adds nothing.
                    if (tmpType == (MessageElement.Message_GasPrice)) AddElement(new MessageElementGasPrice());
                    else
                    {
                        if(tmpType<(MessageElement.Message_Image)) AddElement(new MessageElementText());
                        else
                        {
                            if(tmpType == (MessageElement.Message_Image))
                                AddElement(new MessageElementImage());
                        }
                    }
                    ms.Seek(0, SeekOrigin.Begin);
                    // Elements were cleared at the start and each pass adds at most one element,
                    // so index i is the one just created. It is null only for an unknown type,
                    // which ends the read.
                    MessageElement tmpElement = GetElementByIndex(i);
                    if (tmpElement == null) throw new InvalidDataException();
                    // The ID stored in the element's block replaces the one AddElement may have
                    // generated.
                    tmpElement.fromStream(ms);
                }
            }

            int tmpActionCount = br.ReadInt32();
            for (int i = 0; i < tmpActionCount; i++)
            {
                long tmpBufLen = br.ReadInt64();
                byte[] tmpBuf = ReadBlock(br, tmpBufLen);

                using (MemoryStream ms = new MemoryStream(tmpBuf, 0, tmpBuf.Length))
                {

                    ms.Seek(0, SeekOrigin.Begin);
                    MessageAction ma = new MessageAction();
                    ma.fromStream(ms);
                    ActionList.Add(ma);
                }
            }

            // Width and height were set as fields, so the text layer's size comes from its own
            // block. The canvas is recreated blank at the read size, so BuildImage must run before
            // Image shows the loaded page.
            canvas = new Bitmap(m_intWidth, m_intHeight);

            return true;
        }

        /// <summary>
        /// Rejects lengths outside 0..int.MaxValue, since ReadBytes takes an int, and on a seekable
        /// stream rejects lengths beyond the remaining bytes. ReadBytes returns a shorter array at
        /// the end of the stream. For example, if a header says 100 and only 60 bytes remain, the
        /// 60-byte result raises EndOfStreamException.
        /// </summary>
        private static byte[] ReadBlock(BinaryReader br, long length)
        {
            if (length < 0 || length > int.MaxValue) throw new InvalidDataException();
            Stream bs = br.BaseStream;
            if (bs.CanSeek && length > bs.Length - bs.Position) throw new InvalidDataException();
            byte[] buf = br.ReadBytes((int)length);
            if (buf.Length != length) throw new EndOfStreamException();
            return buf;
        }
    }
}
