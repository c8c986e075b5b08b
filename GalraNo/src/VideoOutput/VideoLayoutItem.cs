/*
 * Holds one time window as a start and an end DateTime. VideoLayoutSchedule compares only their
 * time-of-day parts.
 */
using System;
namespace GalraNo.VideoOutput
{
    public class VideoLayoutItem
    {
        DateTime _StartTime;
        DateTime _EndTime;

        public DateTime StartTime { get { return _StartTime; } set { _StartTime = value; } }
        public DateTime EndTime { get { return _EndTime; } set { _EndTime = value; } }
    }
}
