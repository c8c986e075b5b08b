namespace MessageEditor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using System.Drawing.Imaging;

    internal class MessageContent
    {
        private List<MessagePage> m_objMessageList;
        private int m_H, m_W;

        /// <summary>
        /// Hang on to the collection of message pages.
        /// </summary>
        public List<MessagePage> MessageList
        {
            get
            {
                return this.m_objMessageList;
            }
            set
            {
                // Null or empty lists are ignored, so the page list is never null and a set never
                // clears it; clearing goes through the list itself.
                if (value == null || value.Count <= 0)
                    return;
                this.m_objMessageList = value;
            }
        }

        /// <summary>
        /// Get or set the width of the message.
        /// </summary>
        public int Width
        {
            get
            {
                return this.m_W;
            }
            set
            {
                this.m_W = value;
            }
        }

        /// <summary>
        /// Get or set the height of the message.
        /// </summary>
        public int Height
        {
            get
            {
                return this.m_H;
            }
            set
            {
                this.m_H = value;
            }
        }

        /// <summary>
        /// Default constructor, initializing values pertaining the message and message page.
        /// </summary>
        public MessageContent()
        {
            // Default sign size is 96 wide by 64 high.
            this.m_H = 64;
            this.m_W = 96;
            this.m_objMessageList = new List<MessagePage>();
        }

        /// <summary>
        /// Constructor with extra parameters for width and height.
        /// </summary>
        /// <param name="width">Initial width.</param>
        /// <param name="Height">Initial height.</param>
        public MessageContent(int width, int Height)
        {
            this.m_W = width;
            this.m_H = Height;
            this.m_objMessageList = new List<MessagePage>();
        }

        /// <summary>
        /// Add a blank message page to the message.
        /// </summary>
        public void AddBlankMessagePage()
        {
            // New pages take the message's current width and height; pages added earlier keep the
            // size they were made with.
            this.m_objMessageList.Add(new MessagePage(null, null, this.m_W, this.m_H));
        }

        /// <summary>
        /// Get duration in milliseconds of the message.
        /// </summary>
        /// <returns>Duration in milliseconds of the message.
        /// </returns>
        public int getDuration()
        {
            // Total play time is the sum of page durations, e.g. pages of 2000 and 3000 ms give
            // 5000 ms. An empty message gives 0.
            int num = 0;
            for (int i = 0; i < m_objMessageList.Count; i++)
            {
                num += m_objMessageList[i].Duration;
            }
            return num;
        }

        /// <summary>
        /// Get the duration of the current content.
        /// Each page contains small snippets of content that belongs together.
        /// </summary>
        /// <param name="i">Index of the current content.</param>
        /// <returns>Current Content duration.
        /// </returns>
        public float getDurationOfCurrentContent(int i)
        {
            // An index out of range yields 0 rather than throwing.
            if (i >= 0 && i < this.m_objMessageList.Count)
                return this.m_objMessageList[i].Duration;
            else
                return 0;
        }

        public void toStream(Stream s)
        {
            BinaryWriter binWriter = new BinaryWriter(s);
            // Format: header string, width, height, page count, then for each page an Int64 byte
            // length followed by that many bytes. The length prefix lets the reader hand each page
            // its own bounded stream.
            binWriter.Write("OPTECMSG_V1");
            binWriter.Write(m_W);
            binWriter.Write(m_H);
            binWriter.Write(MessageList.Count);

            for (int i = 0; i < MessageList.Count; i++)
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    MessageList[i].toStream(ms);
                    // The length is written as a long, so the reader must read it with ReadInt64.
                    binWriter.Write(ms.Length);
                    binWriter.Write(ms.ToArray(), 0, (int)ms.Length);
                }
            }
        }
        public void fromStream(Stream s)
        {
            // The list is cleared first, so a stream with the wrong header leaves an empty message
            // with the old width and height.
            MessageList.Clear();

            BinaryReader binReader = new BinaryReader(s);
            if (!binReader.ReadString().Equals("OPTECMSG_V1"))
                return;

            m_W = binReader.ReadInt32();
            m_H = binReader.ReadInt32();

            int numPages = binReader.ReadInt32();

            long pageLength = 0;
            for (int i = 0; i < numPages; i++)
            {
                pageLength = binReader.ReadInt64();
                // The page is added before it is read, so index i refers to it; a read failure
                // leaves a partly filled page in the list.
                this.MessageList.Add(new MessagePage());
                using (MemoryStream ms = new MemoryStream(ReadPageBytes(binReader, pageLength)))
                {
                    MessageList[i].fromStream(ms);
                }
            }

        }

        private static byte[] ReadPageBytes(BinaryReader reader, long length)
        {
            // Lengths outside 0..int.MaxValue are rejected because the bytes are gathered into a
            // single array.
            if (length < 0 || length > int.MaxValue)
                throw new InvalidDataException("Invalid page length in message data.");

            using (MemoryStream buffer = new MemoryStream())
            {
                long remaining = length;
                while (remaining > 0)
                {
                    // Reading in chunks of at most 81920 bytes avoids allocating the whole
                    // declared length up front. If the stream ends early, the page gets fewer
                    // bytes than its declared length.
                    byte[] chunk = reader.ReadBytes((int)Math.Min(remaining, 81920L));
                    if (chunk.Length == 0)
                        break;
                    buffer.Write(chunk, 0, chunk.Length);
                    remaining -= chunk.Length;
                }
                return buffer.ToArray();
            }
        }
    }

}
