/*
 * Keeps a video layout's position and size together with a list of daily time windows, saved in an
 * XML file whose path comes from GalraNoSettings. The constructor loads that file at once. The add
 * and delete methods change the list and then call sortSchedule, which merges overlapping windows
 * and orders them by start time. Only the time of day is compared anywhere, so the date parts of a
 * window play no role. WriteToXML replaces the file with the current state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
namespace GalraNo.VideoOutput
{
    public class VideoLayoutSchedule
    {
        public enum BroadCastLayoutType
        {
            SingleVgaSign,
            LiveVideoFeed
        }
        /// <summary>
        /// Code that changes this list directly skips the merging and ordering done by
        /// sortSchedule.
        /// </summary>
        public List<VideoLayoutItem> schedule;
        int _X;
        int _Y;
        int _Width;
        int _Height;
        public int X { get { return _X; } set { _X = value; } }
        public int Y { get { return _Y; } set { _Y = value; } }
        public int Width { get { return _Width; } set { _Width = value; } }
        public int Height { get { return _Height; } set { _Height = value; } }
        /// <summary>
        /// If the file is missing, the list stays empty and the position and size stay 0.
        /// </summary>
        public VideoLayoutSchedule()
        {
            schedule = new List<VideoLayoutItem>();
            ReadFromXML();
        }
        public int Count()
        {
            return schedule.Count;
        }
        /// <summary>
        /// First merges overlapping windows into the earlier entry, then sorts by start time.
        /// Windows that only touch, such as 09:00 to 10:00 and 10:00 to 11:00, stay separate
        /// because every test is strict.
        /// </summary>
        public void sortSchedule()
        {
            for (int index = 0; index < schedule.Count; ++index)
            {
                for (int index2 = schedule.Count - 1; index2 > index; index2--)
                {
                    if (schedule[index].StartTime.TimeOfDay > schedule[index2].StartTime.TimeOfDay &&
                        schedule[index].StartTime.TimeOfDay < schedule[index2].EndTime.TimeOfDay)
                    {
                        // The start of this window lies inside the other one. With 10:00 to 12:00
                        // against 09:00 to 11:00, this window becomes 09:00 to 12:00 and the other
                        // is removed.
                        schedule[index].StartTime = schedule[index2].StartTime;
                        if (schedule[index].EndTime.TimeOfDay < schedule[index2].EndTime.TimeOfDay)
                            schedule[index].EndTime = schedule[index2].EndTime;
                        schedule.RemoveAt(index2);
                    }
                    else if (schedule[index].EndTime.TimeOfDay > schedule[index2].StartTime.TimeOfDay &&
                        schedule[index].EndTime.TimeOfDay < schedule[index2].EndTime.TimeOfDay)
                    {
                        // The end of this window lies inside the other one. With 09:00 to 11:00
                        // against 10:00 to 12:00, this window becomes 09:00 to 12:00.
                        schedule[index].EndTime = schedule[index2].EndTime;
                        if (schedule[index].StartTime.TimeOfDay > schedule[index2].StartTime.TimeOfDay)
                            schedule[index].StartTime = schedule[index2].StartTime;
                        schedule.RemoveAt(index2);
                    }
                    else if (schedule[index].StartTime.TimeOfDay < schedule[index2].StartTime.TimeOfDay &&
                        schedule[index].EndTime.TimeOfDay > schedule[index2].EndTime.TimeOfDay)
                    {
                        // This window strictly contains the other one, so the other is simply
                        // dropped.
                        schedule.RemoveAt(index2);
                    }
                    else
                    {
                        //Nothing.
                    }
                }
            }
            // Moves each entry toward the front past any entry with a later start, which leaves
            // the list ascending by start time of day.
            for (int index = 1; index < schedule.Count; ++index)
            {
                for (int index2 = index; index2 > 0; --index2)
                {
                    if (schedule[index2 - 1].StartTime.TimeOfDay > schedule[index2].StartTime.TimeOfDay)
                    {
                        VideoLayoutItem temp = schedule[index2 - 1];
                        schedule[index2 - 1] = schedule[index2];
                        schedule[index2] = temp;
                    }
                }
            }
        }
        /// <summary>
        /// Returns false only if an exception was thrown and logged.
        /// </summary>
        public bool addSchedule(VideoLayoutItem item)
        {
            try
            {
                schedule.Add(item);
                sortSchedule();
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }
            return true;
        }
        public bool deleteSchedule(VideoLayoutItem item)
        {
            try
            {
                // Remove matches by reference, because VideoLayoutItem does not override Equals.
                // An item that is not found still returns true.
                schedule.Remove(item);
                sortSchedule();
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }
            return true;
        }
        public bool deleteSchduleByIndex(int index)
        {
            try
            {
                // An out-of-range index throws, and the exception is caught below, so the method
                // returns false.
                schedule.RemoveAt(index);
                sortSchedule();
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }
            return true;
        }
        #region OptionFile
        public bool WriteToXML()
        {
            try
            {
                #region Create an xml file
                // The old file is deleted before the new one is saved, so if the save fails, no
                // file is left.
                if (File.Exists(GalraNoSettings.VideoSpliterScheduleXML))
                    File.Delete(GalraNoSettings.VideoSpliterScheduleXML);
                XmlDocument xmlDoc = new XmlDocument();
                // Create the xml declaration;
                XmlDeclaration decl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                // Create a new element node;
                XmlElement env_resource = xmlDoc.CreateElement("VideoSpliterSchedule");
                env_resource.SetAttribute("X", this.X.ToString());
                env_resource.SetAttribute("Y", this.Y.ToString());
                env_resource.SetAttribute("Width", this.Width.ToString());
                env_resource.SetAttribute("Height", this.Height.ToString());
                xmlDoc.InsertBefore(decl, xmlDoc.DocumentElement);
                xmlDoc.AppendChild(env_resource);

                for (int i = 0; i < schedule.Count; ++i)
                {
                    XmlElement preview = xmlDoc.CreateElement("VideoSpliter");
                    // Times are written in the current culture's format, which ReadFromXML parses
                    // back with DateTime.TryParse.
                    preview.SetAttribute("StartTime", schedule[i].StartTime.ToString());
                    preview.SetAttribute("EndTime", schedule[i].EndTime.ToString());
                    env_resource.AppendChild(preview);
                }
                xmlDoc.Save(GalraNoSettings.VideoSpliterScheduleXML);
                #endregion
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }
            return true;
        }

        public bool ReadFromXML()
        {
            try
            {

                if (File.Exists(GalraNoSettings.VideoSpliterScheduleXML))
                {
                    // The list is cleared before parsing, so if an exception is thrown it may be
                    // left partly filled.
                    schedule.Clear();
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, loading fetches no external entities or DTDs.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(GalraNoSettings.VideoSpliterScheduleXML);
                    int value = 0;
                    // A missing attribute throws NullReferenceException, which is caught below. A
                    // value that cannot be parsed gives 0.
                    int.TryParse(xmlDoc.DocumentElement.Attributes["X"].Value, out value);
                    X = value;
                    int.TryParse(xmlDoc.DocumentElement.Attributes["Y"].Value, out value);
                    Y = value;
                    int.TryParse(xmlDoc.DocumentElement.Attributes["Width"].Value, out value);
                    Width = value;
                    int.TryParse(xmlDoc.DocumentElement.Attributes["Height"].Value, out value);
                    Height = value;
                    XmlNodeList infoList = xmlDoc.DocumentElement.ChildNodes;
                    foreach (XmlNode node in infoList)
                    {
                        if (node.Name == "VideoSpliter" && node.NodeType == XmlNodeType.Element)
                        {
                            VideoLayoutItem item = new VideoLayoutItem();
                            DateTime time;
                            // If parsing fails, the time becomes DateTime.MinValue, whose time of
                            // day is 00:00.
                            DateTime.TryParse(node.Attributes["StartTime"].Value, out time);
                            item.StartTime = time;
                            DateTime.TryParse(node.Attributes["EndTime"].Value, out time);
                            item.EndTime = time;
                            // Windows whose start time of day is not before their end are skipped,
                            // such as 22:00 to 02:00. The loaded list is not passed through
                            // sortSchedule.
                            if (item.StartTime.TimeOfDay < item.EndTime.TimeOfDay)
                                schedule.Add(item);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                GalraNo.EventLog.EventLogManager.AddNewLog(new EventLog.EventLogItem(ex.Message, GalraNo.EventLog.EventLogItem.LogType.Error, ex.StackTrace, ex.Source));
                return false;
            }
            return true;
        }
        #endregion
    }
}
