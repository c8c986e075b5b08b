/*
 * Keeps the ordered frames of a message together with the canvas width and height, reports the
 * total duration, and saves or loads the whole set as one binary stream. The stream holds an
 * 8-character header, the DataVersion number, width, height and frame count. Then each frame
 * follows as an Int64 byte length and that many bytes from MessageFrame.toStream. Both stream
 * methods catch any exception, print it to the console and return false; true means the whole set
 * was written or read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GalraNoMessagePlayerLibrary
{
    public class MessageCollection
    {
        /// <summary>
        /// Written after the header. fromStream rejects a stream whose version differs from this
        /// value.
        /// </summary>
        private const int DataVersion = 1;

        // properties
        private List<MessageFrame> m_objMessageList;

        private int m_H;
        private int m_W;

        /// <summary>
        /// The setter ignores null or empty lists, so after construction the list keeps its
        /// previous contents and is never null.
        /// </summary>
        public List<MessageFrame> MessageList
        {
            get { return m_objMessageList; }
            set
            {
                if (value != null && value.Count > 0)
                    m_objMessageList = value;
            }
        }

        public int Width
        {
            get { return m_W; }
            set { m_W = value; }
        }

        public int Height
        {
            get { return m_H; }
            set { m_H = value; }
        }



        // constructor
        public MessageCollection()
        {
            // The default canvas is 96 wide and 64 high. AddBlankMessageFrame sizes new frames
            // from these fields.
            m_H = 64;
            m_W = 96;
            m_objMessageList = new List<MessageFrame>();
        }

        public MessageCollection(int width, int Height)
        {
            m_W = width;
            m_H = Height;
            m_objMessageList = new List<MessageFrame>();
        }

        /// <summary>
        /// Add a blank message frame
        /// </summary>
        public void AddBlankMessageFrame()
        {
            m_objMessageList.Add(new MessageFrame(null, m_W, m_H));
        }

        /// <summary>
        /// List.RemoveAt throws ArgumentOutOfRangeException for an index outside 0..Count-1;
        /// nothing is checked here.
        /// </summary>
        public void DeleteMessageFrame(int index)
        {
            m_objMessageList.RemoveAt(index);
        }

        /// <summary>
        /// returns total time of the messages
        /// </summary>
        /// <returns></returns>
        public int getDuration()
        {
            // Sums the frame durations. For frames of 1000, 500 and 0 the total is 1500, and an
            // empty list gives 0.
            int p=0;
            for (int i = 0; i < m_objMessageList.Count; i++)
            {
                p += m_objMessageList[i].Duration;
            }
            return p; 
        }

        public float getDurationOfCurrentContent(int i)
        {
            // An index outside the list gives 0 rather than an exception.
            if (i >= 0 && i < m_objMessageList.Count)
                return m_objMessageList[i].Duration;
            return 0;
        }

        public bool toStream(Stream s)
        {
            try
            {
                BinaryWriter writer = new BinaryWriter(s);
                // The char array goes through the writer's UTF-8 encoding. These ASCII characters
                // take one byte each, which matches the 8 chars that fromStream reads back.
                string file_head = "OPTECMSG";
                writer.Write(file_head.ToCharArray());

                writer.Write(DataVersion);
                writer.Write(m_W);
                writer.Write(m_H);
                writer.Write(MessageList.Count);
                for (int i = 0; i < MessageList.Count; i++)
                {
                    // Each frame is first serialized into its own MemoryStream so that its byte
                    // length can be written ahead of it as an Int64. fromStream uses that length
                    // to hand each frame exactly its own bytes.
                    using (MemoryStream ms = new MemoryStream())
                    {
                        MessageList[i].toStream(ms);
                        writer.Write(ms.Length);
                        writer.Write(ms.ToArray(), 0, (int)ms.Length);
                    }
                }

            }
            catch (Exception e)
            {
                // Any failure is printed and reported as false. Bytes written before the failure
                // stay in the stream.
                Console.WriteLine("Error when Saving Message Collection:");
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                return false;
            }
            return true;
        }

        public bool fromStream(Stream s)
        {
            try
            {
                int version = DataVersion;
                // The list is cleared before the header and version checks. So a rejected or
                // failed read leaves it empty or holding only the frames read so far, and width
                // and height may already be replaced.
                MessageList.Clear();
                BinaryReader reader = new BinaryReader(s);
                string head = new string(reader.ReadChars(8));
                if (!head.Equals("OPTECMSG")) return false;
                if (version != reader.ReadInt32()) return false;
                m_W = reader.ReadInt32();
                m_H = reader.ReadInt32();
                int count = reader.ReadInt32();
                Int64 totalFileLength = 0;
                for (int i = 0; i < count; i++)
                {
                    totalFileLength = reader.ReadInt64();
                    MessageList.Add(new MessageFrame());
                    // The length prefix is narrowed to int, and the frame reads from a copy of
                    // just those bytes. This leaves the outer reader at the next length prefix
                    // however much the frame consumes.
                    using (MemoryStream ms = new MemoryStream(reader.ReadBytes((int)totalFileLength)))
                        MessageList[i].fromStream(ms);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Error when Loading Message Collection:");
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                return false;
            }
            return true;
        }

    }
}
