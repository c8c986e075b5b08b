/*
 * Holds one timed effect: an action code, a start time, a duration, a direction and the id of the
 * element it belongs to, plus a separate ID that the stream record carries first. The integer
 * constants split action codes into hold, enter and leave ranges. MessagePlayControl switches on
 * these codes and on the direction values to choose what to draw. The static methods supply
 * display names for the three kinds and tell whether a named action takes a direction. toStream
 * and fromStream write and read all six fields as one fixed-size binary record.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GalraNoMessagePlayerLibrary
{
    public class MessageAction
    {
        /// <summary>
        /// Enter codes start at this value and leave codes start at twice it. In the constants
        /// below, a code under 10000 is a hold action, 10000 to 10009 is an enter action and 20000
        /// upward is a leave action.
        /// </summary>
        public const int UnrepeatableActionOffset = 10000;

        /*--------------Hold Action---------------*/
        //repeatable
        public const int ActionHoldNone = 0;
        public const int ActionHoldFlash = 1;
        public const int ActionHoldDimming = 2;
        public const int ActionHoldSpinClockwise = 3;
        public const int ActionHoldSpinCounterClockwize = 4;
        public const int ActionHoldGhost = 5;

        //unrepeatable, appers at the first of the showing frame
        public const int ActionEnterNone = 10000;
        public const int ActionEnterSpin = 10001;
        public const int ActionEnterPush = 10002;
        public const int ActionEnterDissolve = 10003;
        public const int ActionEnterBlinds = 10004;
        public const int ActionEnterWink = 10005;
        public const int ActionEnterWipe = 10006;
        public const int ActionEnterExpands = 10007;
        public const int ActionEnterRaderScan = 10008;
        public const int ActionEnterZoom = 10009;

        //Leave Action, unrepeatable, appears at the last of the showing frame
        public const int ActionLeaveNone = 20000;
        public const int ActionLeaveSpinClockwise = 20001;
        public const int ActionLeaveSpinCounterClockwise = 20002;
        public const int ActionLeaveFadeOut = 20003;
        public const int ActionLeaveTravelOut = 20004;

        //ActionDirectional
        public const int DirectionNone = 5;
        public const int DirectionN = 8;
        public const int DirectionS = 2;
        public const int DirectionW = 4;
        public const int DirectionE = 6;

        /// <summary>
        /// Returns a fresh list on each call, so changing it does not affect later calls.
        /// </summary>
        public static List<string> getHoldActionList()
        {
            List<string> holdActionList = new List<string>();
            holdActionList.Add("Flash");
            holdActionList.Add("Dimming");
            holdActionList.Add("Spin Clockwise");
            holdActionList.Add("Spin Counter Clockwise");
            return holdActionList;
        }

        public static List<string> getEnterActionList()
        {
            List<string> enterActionList = new List<string>();
            enterActionList.Add("None");
            enterActionList.Add("Blinds");
            enterActionList.Add("Dissolve");
            enterActionList.Add("Push");
            enterActionList.Add("Wipe");
            enterActionList.Add("Expands");
            return enterActionList;
        }

        public static List<string> getLeaveActionList()
        {
            List<string> leaveActionList = new List<string>();
            leaveActionList.Add("None");
            leaveActionList.Add("Spin");
            leaveActionList.Add("Fade Out");
            leaveActionList.Add("Travel Out");
            return leaveActionList;
        }

        /// <summary>
        /// Takes a display name, not an action code. The switch compares exact, case-sensitive
        /// strings, so any other value, including null, returns false.
        /// </summary>
        public static bool isActionDirectional(string s)
        {
            bool b=false;
            switch (s)
	        {
                case "Push":
                case "Wink":
                case "Wipe":
                case "Expands":
                case "Travel Out":
                    b = true;
                    break;
            }
            return b;
        }


        //properties
        private int m_intAction = 0;
        private int m_intDuration = 0;
        private int m_intStartTime = 0;
        private int m_intDirection = 0;

        /// <summary>
        /// ID starts at -1 and is set only through the property or fromStream; neither constructor
        /// assigns it.
        /// </summary>
        private int m_intID = -1;
        private int m_intElementID;

        public int Action
        {
            get { return m_intAction; }
            set { m_intAction = value; }
        }

        public int Duration
        {
            get { return m_intDuration; }
            set
            {
                // Negative durations are stored as 0; the constructors bypass this setter and
                // store at least 1.
                if (value >= 0)
                    m_intDuration = value;
                else
                    m_intDuration = 0;
            }
        }

        public int Direction
        {
            get { return m_intDirection; }
            set { m_intDirection = value; }
        }

        public int StartTime
        {
            get { return m_intStartTime; }
            set { m_intStartTime = value; }
        }

        public int ID
        {
            get { return m_intID; }
            set { m_intID = value; }
        }

        /// <summary>
        /// For an element action this holds the owning element's MessageID. For a frame action,
        /// MessagePlayControl reads 0, 1 or 2 here to choose which layers to include.
        /// </summary>
        public int elementID
        {
            get { return m_intElementID; }
            set { m_intElementID = value; }
        }

        //constructor
        public MessageAction()
        { }

        /// <summary>
        /// A duration of zero or less becomes 1 here, whereas the Duration setter allows 0. A null
        /// msg leaves the element id at its default of 0.
        /// </summary>
        public MessageAction(int action, int start, int duration, int direction, MessageElement msg)
        {
            m_intAction = action;
            if (duration <= 0)
                duration = 1;
            m_intDuration = duration;
            m_intDirection = direction;
            m_intStartTime = start;
            if (msg != null)
                m_intElementID = msg.MessageID;
        }

        public MessageAction(int action, int start, int duration, int direction, int ID)
        {
            m_intAction = action;
            if (duration <= 0)
                duration = 1;
            m_intDuration = duration;
            m_intDirection = direction;
            m_intStartTime = start;
            m_intElementID = ID;
        }

        /// <summary>
        /// The copy goes through the int constructor, so its ID is back at -1, and a duration of 0
        /// set through the property comes back as 1.
        /// </summary>
        public MessageAction Clone()
        {
            return new MessageAction(this.m_intAction, this.m_intStartTime, this.m_intDuration, this.m_intDirection, this.elementID);
        }

        /// <summary>
        /// Writes six Int32 values (24 bytes) in the order fromStream reads them. The writer is not
        /// disposed, so the caller's stream stays open and is positioned after the record.
        /// </summary>
        public void toStream(Stream s)
        {
            BinaryWriter writer = new BinaryWriter(s);
            writer.Write(m_intID);//4
            writer.Write(m_intAction);//4
            writer.Write(m_intStartTime);//4
            writer.Write(m_intDuration);//4
            writer.Write(m_intDirection);//4
            writer.Write(m_intElementID);//4
        }

        /// <summary>
        /// Reads exactly the 24-byte record that toStream writes and overwrites every field,
        /// including ID. A stream that ends early makes ReadInt32 throw EndOfStreamException.
        /// </summary>
        public bool fromStream(Stream s)
        {
            BinaryReader reader = new BinaryReader(s);
            m_intID = reader.ReadInt32();
            m_intAction = reader.ReadInt32();
            m_intStartTime = reader.ReadInt32();
            m_intDuration = reader.ReadInt32();
            m_intDirection = reader.ReadInt32();
            m_intElementID = reader.ReadInt32();
            return false;
        }
    }


}
