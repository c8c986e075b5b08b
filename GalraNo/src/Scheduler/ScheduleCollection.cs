using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GalraNo.Utilities;
using System.Data;
using GalraNo.EventLog;
using System.Linq;

namespace GalraNo.Scheduler
{

    /// <summary>
    /// Collection of scedules for a signcontroller.
    /// </summary>
    public class ScheduleCollection
    {
        /// <summary>
        /// temp counter for schedule numbering
        /// </summary>
       public static int TempSchedule = 0;

        /// <summary>
        /// unique id depicts which sign using this collection
        /// </summary>
        private int m_ID;

        /// <summary>
        /// this collection's identifier the sign controller ip as string eg, 192.168.8.11
        /// </summary>
        private string m_strScheduleName;

        /// <summary>
        /// list of schedules
        /// </summary>
        private List<Schedule> m_listSchedules;

        /// <summary>
        /// sign's id
        /// </summary>
        public int ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// list of schedules
        /// </summary>
        public List<Schedule> ListSchedule
        {
            get { return m_listSchedules; }
            set { m_listSchedules = value; }
        }

        /// <summary>
        /// schedule's name
        /// </summary>
        public string Name
        {
            get { return m_strScheduleName; }
            set { m_strScheduleName = value; }
        }

        /// <summary>
        /// init an empty collection
        /// </summary>
        public ScheduleCollection(string name)
        {
            Name = name;
            m_listSchedules = new List<Schedule>();
           
        }


        /// <summary>
        /// save the instance to stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public bool toStream(Stream stream)
        {
            BinaryWriter binWriter = new BinaryWriter(stream);
            // Field order here (ID, Name, count, then length-prefixed schedules) must match what
            // fromStream reads back.
            binWriter.Write(ID);
            binWriter.Write(Name);

            //write sche collection
            binWriter.Write(ListSchedule.Count);
           
            foreach (Schedule sche in ListSchedule)
            {
                var singleSche = sche.toStream();
                binWriter.Write(singleSche.Length);     //each single schedule's bytes length
                binWriter.Write(singleSche.ToArray());  //write each group's bytes
            }
            return false;
        }

        /// <summary>
        /// load from stream
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public bool fromStream(Stream stream)
        {
            BinaryReader binReader = new BinaryReader(stream);
            ID = binReader.ReadInt32();
            Name = binReader.ReadString();

            //read scheduler collection
            ListSchedule = new List<Schedule>();
            int newCount = binReader.ReadInt32();
           

            // Each schedule is stored as a length prefix followed by its bytes. Reading it through
            // a separate memory stream keeps a schedule's parser inside its own slice.
            for (int i = 0; i < newCount; i++)
            {
                // The length is read as 64 bits but cast to int for ReadBytes, so one schedule is
                // limited to int.MaxValue bytes.
                long sheStreamLength = binReader.ReadInt64();
                Schedule newSche = new Schedule(i);
                MemoryStream memoryStream = new MemoryStream(binReader.ReadBytes((int)sheStreamLength));
                memoryStream.Seek(0, SeekOrigin.Begin);
                newSche.fromStream(memoryStream);
                ListSchedule.Add(newSche);
            }
            return false;
        }

        /// <summary>
        /// retrieve schedules from sign's schedule file.
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public bool fromSignEndScheduleFile(string filepath)
        {
            int firmwareMainVersion = 0;
            int firmwareSubVersion = 0;
            int firmwareFixVersion = 0;
            int firmwareReserved = 0;
            if (!File.Exists(filepath))
            {
                return false;
            }
            // The existing schedules are cleared only after the file is known to exist. A missing
            // file leaves the collection untouched and returns false.
            m_listSchedules.Clear();
            this.Name = "Retrieved Schedule";
            FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            using (BinaryReader br = new BinaryReader(fs))
            {
                firmwareMainVersion = br.ReadInt32();
                firmwareSubVersion = br.ReadInt32();
                firmwareFixVersion = br.ReadInt32();
                firmwareReserved = br.ReadInt32();
                int newCount = 0;
                newCount = br.ReadInt32();
                for (int i = 0; i < newCount; i++)
                {
                    byte data = br.ReadByte();
                    // Schedules read from a sign file are numbered from 1, while fromStream
                    // numbers them from 0.
                    Schedule newSche = new Schedule(i + 1);
                    // Rotates the sign's 7-bit day mask left by one so that the sign's bit 6 lands
                    // on bit 0 (Sunday here). For example, 0x41 from the sign becomes
                    // (0x82|0x01) & 0x7F = 0x03, shown as "SuMo".
                    newSche.DaysOfWeek = (byte)(((data << 1) | (data >> 6)) & 0x7F);
                    double timedouble = br.ReadDouble();
                    newSche.startDateTime = GalraNoUtilities.TDateTimeToDateTime(timedouble);
                    timedouble = br.ReadDouble();
                    newSche.endDateTime = GalraNoUtilities.TDateTimeToDateTime(timedouble);

                    const int nNumberOfBytes = 255;
                    
                    int channelCount = br.ReadInt32();//get group channels count
                    // A count of 255 marks a length-prefixed group or token block. Any other value
                    // is taken as the byte length of a single media name in the older record
                    // layout.
                    if (channelCount == nNumberOfBytes)//mean this is a group
                    {
                        int groupStreamLength = br.ReadInt32();
                        using (MemoryStream m = new MemoryStream())
                        {
                            // The block is copied into its own stream so that isToken/isGroup and
                            // the parsers read only this schedule's bytes and leave the file
                            // position at the time fields.
                            m.SetLength(groupStreamLength);
                            m.Write(br.ReadBytes(groupStreamLength), 0, groupStreamLength);
                            m.Seek(0, SeekOrigin.Begin);
                            if (GalraNoUtilities.isToken(m))
                            {
                                MediaItem newItem = new MediaItem();
                                newItem.fromRawTokenStream(m);
                                newSche.addItem(newItem);
                                // A token schedule takes its display name from the token item.
                                newSche.scheName = newItem.strItemName;
                            }
                            else if (GalraNoUtilities.isGroup(m))
                            {
                                newSche.fromRowGroupStream(m);
                            }
                        }
                    }
                    else
                    {
                        // In the older layout, the media is always treated as a single video item
                        // with ID 1.
                        int temp = channelCount;//this means it is an old schedule record
                        MediaItem newItem = new MediaItem();
                        newItem.MediaType = MediaItem.ContentType.Video;
                        newItem.ID = 1;
                        ASCIIEncoding convertor = new ASCIIEncoding();
                        newItem.strItemName = convertor.GetString(br.ReadBytes(temp));
                        //Strip out any zeros before or after the string in strItemName
                        while (newItem.strItemName.IndexOf('\0') >= 0)
                        {
                            newItem.strItemName = newItem.strItemName.Remove(newItem.strItemName.IndexOf('\0'), 1);
                        }
                        // The path is built by plain concatenation, so MediaDirectory is expected
                        // to end with a separator.
                        newItem.strFilePath = GalraNoSettings.MediaDirectory + newItem.strItemName;
                        newSche.addItem(newItem);
                        newSche.scheName = newItem.strItemName;
                    }

                    // Three bytes give hours, minutes and seconds. They replace the time part of
                    // the date read earlier, which keeps only its date.
                    TimeSpan ts = new TimeSpan((int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte());
                    newSche.startDateTime = newSche.startDateTime.Date + ts;
                    ts = new TimeSpan((int)br.ReadByte(), (int)br.ReadByte(), (int)br.ReadByte());
                    newSche.endDateTime = newSche.endDateTime.Date + ts;
                    this.m_listSchedules.Add(newSche);
                }
            }
            return true;
        }

    }
}
