// Stand-in for the LED sign controller: what the device holds and reports (set by the commands it
// receives, read back by its replies).
using System;
using System.Collections.Generic;

namespace SignController
{
    public class SignState
    {
        // Player software and hardware identity.
        public byte[] SoftwareVersion = { 3, 2, 240, 1 };
        public byte DeviceKind = 0x00;
        public byte[] FirmwareVersion = { 1, 5 };
        public uint SerialNumber = 10231;
        public byte BoardType = 2;

        // Position and size (file command 3).
        public int X = 0, Y = 0, Width = 320, Height = 160;

        // Brightness (file command 11): hardware/software mode, the level chosen (a percent, -1 for the dimmer
        // table, -2 for the two-hour schedule) and the schedule's 12 levels.
        public bool BrightnessHardware = true;
        public bool BrightnessAuto = true;
        public byte[] BrightnessLevels = { 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80, 80 };
        public int BrightnessSetting = -1;

        // Dimmer table (request 15) and the light sensor reading.
        public ushort[] Thresholds = { 50, 100, 200, 300, 400, 500, 600, 700, 800, 900 };
        public byte[] Levels = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        public ushort DimmerReading = 420;

        // Temperature (requests 20/22, 42/44).
        public double TemperatureC = 31.5;
        public double TemperatureOffset = 0;
        public bool ProtectionOn = false;
        public int ProtectionTemperature = 70;
        public int ProtectionMinBrightness = 30;
        public int OverHeatRecord = 0;

        // Clock (file command 8): the difference to this machine's clock, and the time zone bias.
        public TimeSpan ClockOffset = TimeSpan.Zero;
        public int TimeZoneBias = 0;
        public DateTime LastClockSet = DateTime.MinValue;

        // Schedules (file commands 1 and 2) as the media file names each one plays.
        public List<List<string>> Schedules = new List<List<string>>();
        public string HotKeyFile = null;
        public byte[] HotKeyData = null;
        public int HotKeyPlayCount = 0;
        public int Reboots = 0;
        public DateTime BootTime = DateTime.Now;
        public bool Saved = false;

        public bool Activated = false;
        public string LastActivationCode = null;
        public byte[] StartUpInfo = { 0x55, 0x55, 0x55 };
        public Dictionary<ushort, string> Variables = new Dictionary<ushort, string>();

        public DateTime Now { get { return DateTime.UtcNow + ClockOffset; } }

        /// <summary>
        /// The brightness in percent: the level chosen, or the level (0..255) of the current two-hour slot (of the
        /// sign's own clock) or of the dimmer table's highest threshold that the light reading reaches.
        /// </summary>
        public byte Brightness
        {
            get
            {
                if (BrightnessSetting >= 0)
                    return (byte)BrightnessSetting;
                if (BrightnessSetting == -2)
                    return (byte)(BrightnessLevels[(Now.Hour / 2) % 12] * 100 / 255);
                int i = Array.FindLastIndex(Thresholds, t => t <= DimmerReading);
                return (byte)(i < 0 ? 0 : Levels[i] * 100 / 255);
            }
        }

        public string CurrentPlayFile
        {
            get
            {
                if (HotKeyFile != null)
                    return HotKeyFile;
                foreach (List<string> s in Schedules)
                    if (s.Count > 0)
                        return s[0];
                return "";
            }
        }

        public IEnumerable<string> ScheduledFiles
        {
            get
            {
                foreach (List<string> s in Schedules)
                    foreach (string f in s)
                        yield return f;
            }
        }
    }
}
