/*
 * Stores a schedule of media items: on which weekdays and between which dates and times it runs,
 * and whether its items play one at a time. It converts the schedule to and from three byte
 * layouts. toStream and fromStream save and restore the whole object. GenerateBinarySchedule
 * builds one or more playback records through writeBinarySchedule. fromRowGroupStream reads back
 * the item data block of such a record. isScheduleAvailable checks a moment against the weekday
 * mask and the date and time window, and the item helpers change the shared contents list that
 * every layout reads and writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GalraNo.Utilities;
using DalmeRio.GPCControls;
using System.Data;
using System.Data.SqlTypes;
using TokenContent = DalmeRio.Token.TokenListContent;
namespace GalraNo.Scheduler
{
    public class Schedule
    {
        public enum ContentType
        {
            sFile,
            sToken,
            sGroup
        };
        /// <summary>
        /// Both signatures are eight ASCII characters, which is why fromRowGroupStream reads
        /// exactly eight bytes to tell them apart. The second one marks a schedule whose items play
        /// one at a time.
        /// </summary>
        public const string SequenceSignature1 = "~~~SEQ~~";
        public const string SequenceSignature2 = "~~~SEQ1~";
        #region Private Memvars
        private bool m_playOneAtATime = false;
        private bool m_blIsContinuous;
        /// <summary>
        /// Bit n set means the schedule runs on the DayOfWeek whose value is n, with Sunday as 0.
        /// isScheduleAvailable and writeBinarySchedule only use the low seven bits.
        /// </summary>
        private byte m_byteDaysOfWeek;
        private int m_ScheduleListID;
        private string m_scheName;
        private string m_contentType;
        private string m_scheType;
        private DateTime m_startDateTime;
        private DateTime m_endDateTime;
        /// <summary>
        /// Items are kept in play order, and toStream and writeBinarySchedule both write them in
        /// this order.
        /// </summary>
        List<MediaItem> m_ListContents = new List<MediaItem>();
        #endregion
        #region Public Properties
        public bool PlayOneAtATime
        {
            get { return m_playOneAtATime; }
            set { m_playOneAtATime = value; }
        }
        public bool Continuous
        {
            get
            {
                return m_blIsContinuous;
            }
            set
            {
                m_blIsContinuous = value;
            }
        }
        public byte DaysOfWeek
        {
            get
            {
                return m_byteDaysOfWeek;
            }
            set
            {
                m_byteDaysOfWeek = value;
            }
        }
        public int scheduleListID
        {
            get
            {
                return m_ScheduleListID;
            }
            set
            {
                m_ScheduleListID = value;
            }
        }
        public string scheName
        {
            get
            {
                return m_scheName;
            }
            set
            {
                m_scheName = value;
            }
        }
        public string contentType
        {
            get
            {
                return m_contentType;
            }
            set
            {
                m_contentType = value;
            }
        }
        public string scheType
        {
            get
            {
                return m_scheType;
            }
            set
            {
                m_scheType = value;
            }
        }
        public DateTime startDateTime
        {
            get
            {
                return m_startDateTime;
            }
            set
            {
                m_startDateTime = value;
            }
        }
        public DateTime endDateTime
        {
            get
            {
                return m_endDateTime;
            }
            set
            {
                m_endDateTime = value;
            }
        }
        public List<MediaItem> contents
        {
            get
            {
                return m_ListContents;
            }
            set
            {
                m_ListContents = value;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// 127 sets bits 0 to 6, so every day of the week is on. The window starts at today's
        /// midnight and ends 360 days from now, at the current time of day.
        /// </summary>
        public Schedule(int ScheduleListID)
        {
            m_ScheduleListID = ScheduleListID;
            m_byteDaysOfWeek = 127; //Default value
            startDateTime = DateTime.Now.Date;
            endDateTime = DateTime.Now.AddDays(360);
            PlayOneAtATime = false;
            Continuous = false;
        }
        #endregion
        #region Stream Functions

        /// <summary>
        /// The record starts with -1 and then version 1, so fromStream can tell it apart from a
        /// record that begins directly with a non-negative ID. The fields after that must stay in
        /// the same order as the reads in fromStream.
        /// </summary>
        public MemoryStream toStream()
        {
            MemoryStream mStream = new MemoryStream();
            BinaryWriter binWriter = new BinaryWriter(mStream);
            Int32 indicator = -1;
            binWriter.Write(indicator);
            indicator = 1;
            binWriter.Write(indicator);
            binWriter.Write(m_ScheduleListID);
            binWriter.Write(PlayOneAtATime);
            // BinaryWriter.Write(string) writes a length-prefixed string and throws on null, so
            // scheName must be set before this is called.
            binWriter.Write(m_scheName);
            binWriter.Write(m_byteDaysOfWeek);
            binWriter.Write(m_blIsContinuous);
            // ToBinary keeps the DateTimeKind, and DateTime.FromBinary restores it on read.
            binWriter.Write(startDateTime.ToBinary());
            binWriter.Write(endDateTime.ToBinary());
            binWriter.Write(m_ListContents.Count);
            for (int i = 0; i < m_ListContents.Count; ++i)
            {
                // Each item is written as its byte length followed by its bytes, so fromStream can
                // give each item a stream that holds only that item's data.
                byte[] buffer = m_ListContents[i].toStream().ToArray();
                binWriter.Write(buffer.Length);
                binWriter.Write(buffer);
            }
            // The stream is rewound so the caller reads the record from its first byte.
            mStream.Seek(0, SeekOrigin.Begin);
            return mStream;
        }
        public bool fromStream(Stream stream)
        {
            BinaryReader binReader = new BinaryReader(stream);
            int indicator = binReader.ReadInt32();
            // A non-negative first int is taken as the ID itself, with no version or flag in the
            // stream, so PlayOneAtATime falls back to false.
            if (indicator >= 0)
            {
                this.m_ScheduleListID = indicator;
                this.PlayOneAtATime = false;
            }
            else
            {
                //A special version
                indicator = binReader.ReadInt32();
                // For any version other than 1, the ID and PlayOneAtATime keep their current
                // values and reading goes on with the name.
                if (indicator == 1)
                {
                    this.m_ScheduleListID = binReader.ReadInt32();
                    this.PlayOneAtATime = binReader.ReadBoolean();
                }
            }
            m_scheName = binReader.ReadString();
            m_byteDaysOfWeek = binReader.ReadByte();
            m_blIsContinuous = binReader.ReadBoolean();
            this.startDateTime = DateTime.FromBinary(binReader.ReadInt64());
            this.endDateTime = DateTime.FromBinary(binReader.ReadInt64());
            int Count = binReader.ReadInt32();
            // Existing items are dropped first, so the list ends up holding only what the stream
            // contains.
            this.contents.Clear();
            for (int i = 0; i < Count; ++i)
            {
                MediaItem item = new MediaItem();
                int len = binReader.ReadInt32();
                MemoryStream ItemStream = new MemoryStream(binReader.ReadBytes(len));
                item.fromStream(ItemStream);
                this.contents.Add(item);
            }
            // A stream that ends too early makes BinaryReader throw instead of this method
            // returning false.
            return true;
        }
        #endregion
        #region schedule-Related;
        public bool isScheduleAvailable(DateTime datetime)
        {
            // 1 << DayOfWeek picks the bit for that day. Wednesday is 3, which gives 8, so a mask
            // of 127 passes and a mask of 1 (Sunday only) fails.
            if (((1 << (int)datetime.DayOfWeek) & DaysOfWeek) > 0)
            {
                if (Continuous)
                {
                    // Continuous mode treats start to end as one unbroken span, so any moment
                    // between them matches, overnight included.
                    if (datetime >= startDateTime && datetime <= endDateTime)
                        return true;
                }
                else
                {
                    // Otherwise the schedule runs only inside the daily window between the two
                    // times of day, on each date in the range. With 08:00 to 17:00 several days
                    // later, 12:00 on a middle day matches but 18:00 does not, while Continuous
                    // mode would match both.
                    if (datetime.Date >= startDateTime.Date && datetime.Date <= endDateTime.Date)
                    {
                        if (datetime.TimeOfDay >= startDateTime.TimeOfDay && datetime.TimeOfDay <= endDateTime.TimeOfDay)
                            return true;
                    }
                }
            }
            return false;
        }

        #endregion
        #region Functions
        /// <summary>
        /// Returns the new item count, which is the item's 1-based position, or -1 when the item is
        /// null.
        /// </summary>
        public int addItem(MediaItem m)
        {
            if (m != null)
            {
                this.contents.Add(m);
                return this.contents.Count;
            }
            else return -1;
        }
        public bool removeItem(int index)
        {
            // An out-of-range index returns false instead of throwing.
            if (index > -1 && index < this.contents.Count)
            {
                this.contents.RemoveAt(index);
                return true;
            }
            else
                return false;
        }
        public MediaItem getItem(int index)
        {
            // An out-of-range index returns null instead of throwing.
            if (index > -1 && index < this.contents.Count)
            {
                return this.contents[index];
            }
            else
                return null;
        }
        public void refreshScheduleContents()
        {
        }
        public void cleanItems()
        {
            this.contents.Clear();
        }
        #endregion
        #region Binary Schedule
        /// <summary>
        /// Appends one record to mstream: a byte 1, the day mask, the start and end dates, the
        /// start and end times, then an int length and the item data block. If start is later than
        /// end, nothing is written.
        /// </summary>
        private void writeBinarySchedule(DateTime start, DateTime end, MemoryStream mstream)
        {
            if (start.Subtract(end).TotalSeconds > 0)
                return;

            // The day mask is rotated so Monday becomes bit 0 and Sunday bit 6, masked to those
            // seven bits. Example: Wednesday only (8) becomes 4, and Sunday only (1) becomes 64.
            BinaryWriter headerWriter = new BinaryWriter(mstream);
            //Step 0, One.
            headerWriter.Write((byte)(1));
            //Step 1. DaysOfWeek.
            headerWriter.Write((byte)(((DaysOfWeek >> 1) | (DaysOfWeek << 6)) & 0x7F));
            //Step 2, Start.
            headerWriter.Write(GalraNoUtilities.DateTimeToTDateTime(start.Date));
            headerWriter.Write(GalraNoUtilities.DateTimeToTDateTime(end.Date));
            //Times
            headerWriter.Write((byte)(start.Hour));
            // Times of day are written as three bytes each, start first and then end, because the
            // dates above carry no time part.
            headerWriter.Write((byte)(start.Minute));
            headerWriter.Write((byte)(start.Second));

            headerWriter.Write((byte)(end.Hour));
            headerWriter.Write((byte)(end.Minute));
            headerWriter.Write((byte)(end.Second));

            //Write this show's scuedule;
            ASCIIEncoding ascii = new ASCIIEncoding();
            // The item data goes into its own stream first, so its total length can be written
            // ahead of it in the record.
            MemoryStream datastream = new MemoryStream();
            BinaryWriter dataWriter = new BinaryWriter(datastream);
            //Write header.
            if (!m_playOneAtATime)
                dataWriter.Write(ascii.GetBytes(Schedule.SequenceSignature1));
            else
                dataWriter.Write(ascii.GetBytes(Schedule.SequenceSignature2));

            // Strings are written as an int byte count followed by ASCII bytes with no terminator,
            // which is how fromRowGroupStream reads them. ASCIIEncoding turns characters outside
            // ASCII into '?'.
            dataWriter.Write(ascii.GetByteCount(this.scheName));
            dataWriter.Write(ascii.GetBytes(this.scheName));
            dataWriter.Write(this.contents.Count);
            foreach (MediaItem m in this.contents)
            {
                // Items that are neither Token nor GPC are stored by their file path only.
                if (m.MediaType != MediaItem.ContentType.Token && m.MediaType != MediaItem.ContentType.GPC)
                {
                    dataWriter.Write(ascii.GetByteCount(m.strFilePath));
                    dataWriter.Write(ascii.GetBytes(m.strFilePath));
                }
                else if (m.MediaType == MediaItem.ContentType.GPC)
                {
                    // GPC data is converted to token list form, so the record holds token data for
                    // both GPC and token items.
                    GPCContent tokenGPC = new GPCContent();
                    tokenGPC.setData(m.Data);
                    TokenContent gpcToken = tokenGPC.ToTokenListContent();
                    byte[] data = gpcToken.getData();
                    dataWriter.Write(data.Length);
                    dataWriter.Write(data);
                }
                else
                {
                    dataWriter.Write(m.Data.Length);
                    dataWriter.Write(m.Data);
                }
            }
            // The header writer shares mstream, so the data block lands right after its length, at
            // the end of this record.
            headerWriter.Write((int)(datastream.Length));
            headerWriter.Write(datastream.ToArray(), 0, (int)(datastream.Length));
        }
        public MemoryStream GenerateBinarySchedule()
        {
            MemoryStream memstream = new MemoryStream();
            // Only continuous schedules whose start and end fall on different calendar days are
            // split. A start on day 1 at 10:00 and an end on day 4 at 15:00 give three records:
            // day 1 from 10:00 to 23:59:59, days 2 and 3 from 00:00 to 23:59:59, and day 4 from
            // 00:00 to 15:00.
            if (Continuous && ((startDateTime.Year != endDateTime.Year) || (startDateTime.DayOfYear != endDateTime.DayOfYear)))
            {
                writeBinarySchedule(startDateTime, new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, 23, 59, 59), memstream);
                // When the end date is the day after the start date, TotalDays is 1 and no middle
                // record is written, so only two records come out.
                if (endDateTime.Date.Subtract(startDateTime.Date).TotalDays > 1)
                {
                    DateTime peroidStart = startDateTime.AddDays(1);
                    DateTime peroidEnd = endDateTime.AddDays(-1);
                    writeBinarySchedule(new DateTime(peroidStart.Year, peroidStart.Month, peroidStart.Day, 0, 0, 0), new DateTime(peroidEnd.Year, peroidEnd.Month, peroidEnd.Day, 23, 59, 59), memstream);
                }
                writeBinarySchedule(new DateTime(endDateTime.Year, endDateTime.Month, endDateTime.Day, 0, 0, 0), endDateTime, memstream);
            }
            else
            {
                writeBinarySchedule(startDateTime, endDateTime, memstream);
            }
            return memstream;
        }

        /// <summary>
        /// Reads an item data block laid out as writeBinarySchedule writes it, from the signature
        /// on. Items are added to the existing contents without clearing them first.
        /// </summary>
        public bool fromRowGroupStream(Stream lstream)
        {
            try
            {
                BinaryReader reader = new BinaryReader(lstream);
                byte[] srgnaturebytes = reader.ReadBytes(8);
                Encoding ascii = new ASCIIEncoding();
                string signature = ascii.GetString(srgnaturebytes);
                // If neither signature matches, the flag keeps its current value and reading goes
                // on.
                if (signature.CompareTo(SequenceSignature1) == 0)
                {
                    m_playOneAtATime = false;
                }
                else if (signature.CompareTo(SequenceSignature2) == 0)
                {
                    m_playOneAtATime = true;

                }
                int strLen = reader.ReadInt32();
                byte[] tmpBytes = reader.ReadBytes(strLen);
                this.m_scheName = ascii.GetString(tmpBytes);
                int ItemCount = reader.ReadInt32();
                for (int i = 0; i < ItemCount; ++i)
                {
                    int p1Len = reader.ReadInt32();
                    using (MemoryStream strp1 = new MemoryStream(reader.ReadBytes(p1Len)))
                    {
                        strp1.Seek(0, SeekOrigin.Begin);
                        MediaItem item = new MediaItem();
                        // Token data is parsed by MediaItem. Any other entry is treated as a file
                        // path.
                        if (GalraNoUtilities.isToken(strp1))
                        {
                            item.fromRawTokenStream(strp1);
                        }
                        else
                        {
                            BinaryReader imgreader = new BinaryReader(strp1);
                            // Other entries become Video items with ID 1. Their path is decoded
                            // from the bytes with all NUL characters removed, and strItemName has
                            // its NULs removed and is cut down to a file name without extension.
                            item.MediaType = MediaItem.ContentType.Video;
                            item.ID = 1;
                            item.strFilePath = ascii.GetString(imgreader.ReadBytes(p1Len)).Replace("\0", "");
                            while (item.strItemName.IndexOf("\0") >= 0)
                                item.strItemName = item.strItemName.Remove(item.strItemName.IndexOf("\0"), 1);
                            item.strItemName = Path.GetFileNameWithoutExtension(item.strItemName);
                        }
                        this.addItem(item);
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // The error is logged and the method returns false, and any items added before the
                // failure stay in the list.
                GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
            }
            return false;
        }

        #endregion
    }

}
