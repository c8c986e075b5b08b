// Stand-in for the UDP display server: what the display holds and reports (set by the 'SEV'
// requests it receives, read back by its 'CLI' replies).
using System;
using System.Collections.Generic;

namespace RemoteDisplay
{
    public class DisplayState
    {
        // Live-video rectangle (commands 3/4).
        public int X = 0, Y = 0, Width = 0, Height = 0;
        // Current layout (command 17), DVI output (command 16) and layout refreshes (command 15).
        public int Layout = 0;
        public int DviOutput = 0;
        public int Refreshes = 0;
        // Brightness (commands 9/10): 0xAA mode flag and level.
        public bool BrightnessMode = false;
        public int Brightness = 100;
        // Text variables (command 18), hot key (command 11), score data (commands 7/13).
        public Dictionary<int, string> Variables = new Dictionary<int, string>();
        public int HotKey = -1;
        public byte[] ScoreInfo = new byte[0];
        public byte[] ScoreBoardOptions = new byte[0];
        // Files received (command 1) by name, with the CRC32 of their contents.
        public Dictionary<string, uint> ReceivedFiles = new Dictionary<string, uint>();
    }
}
