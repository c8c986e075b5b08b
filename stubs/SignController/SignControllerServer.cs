// Stand-in for the LED sign controller: serves the TCP packet protocol of 011's ClientPackageMgr /
// TransferModule (5 x 06, 01, len, ~len, package number, body, CRC16-CCITT of the body) and plays
// the device: wake-up ACK, file transfers kept in a folder, control.cmd file commands applied to
// its SignState, and request replies built from that state and those files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SignController
{
    /// <summary>
    /// Pretends to be the sign controller for a PC client over TCP. Start opens the listener and a
    /// background accept thread, and each accepted client gets its own thread running Serve. Serve
    /// buffers the received bytes and has TryTakePacket cut out whole packets one at a time, then
    /// passes each to HandlePacket. HandlePacket appends numbered packages to that connection's
    /// message stream and acknowledges them. When the end package (-1) arrives, it sends the
    /// assembled message to ReceiveFile (first byte 01) or Request under stateLock, because State,
    /// the schedule records and the folder are shared by all connections. The reply goes back as a
    /// single ACK package or as a multi-package reply closed by -1. Stop sets the stopping flag and
    /// closes the listener, so the accept loop ends and client threads stop once their next read
    /// returns.
    /// </summary>
    public class SignControllerServer : IDisposable
    {
        const byte ACK = 0xFE;
        const int MaxBody = 32768;

        TcpListener listener;
        Thread acceptThread;
        volatile bool stopping;
        readonly object stateLock = new object();

        public SignState State = new SignState();
        public string Folder { get; private set; }
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
        public Action<string> Log = delegate { };
        /// <summary>
        /// When set, wake-ups and requests get no answer (a controller that is off).
        /// </summary>
        public bool Silent = false;

        public SignControllerServer(IPAddress address, int port, string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
            listener = new TcpListener(address, port);
        }

        public void Start()
        {
            listener.Start();
            acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "SignController" };
            acceptThread.Start();
        }

        public void Stop()
        {
            stopping = true;
            try { listener.Stop(); } catch (Exception) { }
        }

        public void Dispose() { Stop(); }

        void AcceptLoop()
        {
            while (!stopping)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                Thread t = new Thread(() => Serve(client)) { IsBackground = true };
                t.Start();
            }
        }

        #region Packets
        static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int b = 0; b < 8; b++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        static byte[] Packet(int num, byte[] body, int offset, int count)
        {
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            for (int i = 0; i < 5; i++) w.Write((byte)0x06);
            w.Write((byte)0x01);
            w.Write((ushort)count);
            w.Write((ushort)(count ^ 0xFFFF));
            w.Write(num);
            w.Write(body, offset, count);
            w.Write(Crc16(body, offset, count));
            return m.ToArray();
        }

        static void SendSingle(Stream s, params byte[] body)
        {
            byte[] p = Packet(-2, body, 0, body.Length);
            s.Write(p, 0, p.Length);
        }

        /// <summary>
        /// A reply of any length: packages 0..n of up to 32 KB, then the end marker -1.
        /// </summary>
        static void SendMulti(Stream s, byte[] body)
        {
            MemoryStream all = new MemoryStream();
            int num = 0;
            for (int off = 0; off < body.Length; off += MaxBody, num++)
            {
                byte[] p = Packet(num, body, off, Math.Min(MaxBody, body.Length - off));
                all.Write(p, 0, p.Length);
            }
            byte[] end = Packet(-1, new byte[0], 0, 0);
            all.Write(end, 0, end.Length);
            s.Write(all.ToArray(), 0, (int)all.Length);
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                List<byte> rx = new List<byte>();
                MemoryStream message = new MemoryStream();
                byte[] buf = new byte[65536];
                try
                {
                    int n;
                    while (!stopping && (n = stream.Read(buf, 0, buf.Length)) > 0)
                    {
                        rx.AddRange(buf.Take(n));
                        int num;
                        byte[] body;
                        while (TryTakePacket(rx, out num, out body))
                        {
                            if (body == null)
                                continue;   // CRC error: dropped, the sender retries
                            HandlePacket(stream, num, body, message);
                        }
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        /// <summary>
        /// Takes one whole packet from the front of rx (skipping bytes before a header). body is
        /// null for a packet whose CRC is wrong.
        /// </summary>
        static bool TryTakePacket(List<byte> rx, out int num, out byte[] body)
        {
            num = 0;
            body = null;
            while (true)
            {
                int start = -1;
                for (int i = 0; i + 5 < rx.Count; i++)
                    if (rx[i] == 6 && rx[i + 1] == 6 && rx[i + 2] == 6 && rx[i + 3] == 6 && rx[i + 4] == 6 && rx[i + 5] == 1)
                    {
                        start = i;
                        break;
                    }
                if (start < 0)
                    return false;
                if (start > 0)
                    rx.RemoveRange(0, start);
                if (rx.Count < 14)
                    return false;
                int len = rx[6] | (rx[7] << 8);
                int inv = rx[8] | (rx[9] << 8);
                if ((len ^ 0xFFFF) != inv)
                {
                    rx.RemoveAt(0);
                    continue;
                }
                if (rx.Count < 14 + len + 2)
                    return false;
                byte[] packet = rx.GetRange(0, 14 + len + 2).ToArray();
                rx.RemoveRange(0, packet.Length);
                num = BitConverter.ToInt32(packet, 10);
                ushort crc = BitConverter.ToUInt16(packet, 14 + len);
                if (crc == Crc16(packet, 14, len))
                {
                    body = new byte[len];
                    Array.Copy(packet, 14, body, 0, len);
                }
                return true;
            }
        }

        void HandlePacket(Stream s, int num, byte[] body, MemoryStream message)
        {
            if (num == -2)
            {
                // A single package: wake-up {06} is answered with ACK, the PC's own ACK is not.
                if (body.Length > 0 && body[0] == ACK)
                    return;
                if (Silent)
                    return;
                Log("wake-up");
                SendSingle(s, ACK);
                return;
            }
            if (num >= 0)
            {
                if (num == 0)
                    message.SetLength(0);
                message.Seek(0, SeekOrigin.End);
                message.Write(body, 0, body.Length);
                // "Command finished" {FF} is not answered: the PC sends it without waiting.
                if (!(num == 0 && body.Length == 1 && body[0] == 0xFF) && !Silent)
                    SendSingle(s, ACK);
                return;
            }
            // num == -1: the message is complete.
            byte[] msg = message.ToArray();
            message.SetLength(0);
            if (msg.Length == 0 || Silent)
                return;
            byte[] reply;
            lock (stateLock)
            {
                reply = msg[0] == 0x01 ? ReceiveFile(msg) : (msg[0] == 0xFF ? null : Request(msg));
            }
            if (reply == null)
                return;
            if (reply.Length == 1 && reply[0] == ACK)
                SendSingle(s, ACK);
            else
                SendMulti(s, reply);
        }
        #endregion

        #region File transfer and file commands
        /// <summary>
        /// 01 nameLen name dosDate 02 length data 03: the file goes to the folder, control.cmd is
        /// carried out instead.
        /// </summary>
        byte[] ReceiveFile(byte[] msg)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(msg));
            r.ReadByte();
            string name = Encoding.ASCII.GetString(r.ReadBytes(r.ReadByte()));
            int dosDate = r.ReadInt32();
            if (r.ReadByte() != 0x02)
                return new byte[] { ACK };
            byte[] data = r.ReadBytes(r.ReadInt32());
            if (name == "control.cmd")
            {
                Log("control.cmd, " + data.Length + " bytes");
                RunFileCommands(data);
            }
            else
            {
                string path = Path.Combine(Folder, Path.GetFileName(name));
                File.WriteAllBytes(path, data);
                File.SetLastWriteTime(path, DosToDateTime(dosDate));
                Log("received " + name + ", " + data.Length + " bytes");
            }
            return new byte[] { ACK };
        }

        readonly List<Tuple<byte[], byte[]>> scheduleRecords = new List<Tuple<byte[], byte[]>>();

        /// <summary>
        /// Save: the schedules are kept as the file CURRSCHE that the PC reads back: 4 x int32
        /// version, count, then per schedule the day byte and two dates, 255, the payload's length
        /// and the payload, and the six time bytes.
        /// </summary>
        void WriteCurrentSchedule()
        {
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(Folder, "CURRSCHE"))))
            {
                foreach (byte b in State.SoftwareVersion)
                    w.Write((int)b);
                w.Write(scheduleRecords.Count);
                foreach (Tuple<byte[], byte[]> rec in scheduleRecords)
                {
                    w.Write(rec.Item1, 0, 17);
                    w.Write(255);
                    w.Write(rec.Item2.Length);
                    w.Write(rec.Item2);
                    w.Write(rec.Item1, 17, 6);
                }
            }
        }

        void RunFileCommands(byte[] data)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(data));
            SignState st = State;
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                byte cmd = r.ReadByte();
                switch (cmd)
                {
                    case 1:     // set schedule: days, 2 dates, 6 time bytes, payload
                        byte[] head = r.ReadBytes(1 + 8 + 8 + 6);
                        byte[] payload = r.ReadBytes(r.ReadInt32());
                        scheduleRecords.Add(Tuple.Create(head, payload));
                        st.Schedules.Add(ScheduleFiles(payload));
                        Log("schedule added: " + string.Join(", ", st.Schedules.Last()));
                        break;
                    case 2:
                        st.Schedules.Clear();
                        scheduleRecords.Clear();
                        st.HotKeyFile = null;
                        Log("schedules cleared");
                        break;
                    case 3:
                        st.Width = r.ReadUInt16();
                        st.Height = r.ReadUInt16();
                        st.X = r.ReadUInt16();
                        st.Y = r.ReadUInt16();
                        Log("position " + st.X + "," + st.Y + " size " + st.Width + "x" + st.Height);
                        break;
                    case 4:
                        st.Saved = true;
                        WriteCurrentSchedule();
                        break;
                    case 5:     // hot key: media name or token data, play count
                        {
                            byte[] media = r.ReadBytes(r.ReadInt32());
                            st.HotKeyData = media;
                            st.HotKeyPlayCount = r.ReadInt32();
                            string text = Encoding.ASCII.GetString(media);
                            st.HotKeyFile = text.StartsWith("~~~TOKE") ? "TOKEN" : Path.GetFileName(text.Replace('\\', '/'));
                            Log("hot key: " + st.HotKeyFile);
                        }
                        break;
                    case 7:
                        DeleteFilesNotInSchedule();
                        break;
                    case 8:     // flag, UTC TDateTime, flag, date, flag, TIME_ZONE_INFORMATION
                        {
                            r.ReadByte();
                            double utc = r.ReadDouble();
                            r.ReadByte();
                            r.ReadDouble();
                            r.ReadByte();
                            byte[] tz = r.ReadBytes(172);
                            st.ClockOffset = DateTime.FromOADate(utc) - DateTime.UtcNow;
                            st.TimeZoneBias = BitConverter.ToInt32(tz, 0);
                            st.LastClockSet = DateTime.Now;
                            Log("clock set to " + st.Now.ToString("u") + " (UTC), bias " + st.TimeZoneBias + " min");
                        }
                        break;
                    case 9:
                        Log("run program " + Encoding.ASCII.GetString(r.ReadBytes(r.ReadInt32())));
                        break;
                    case 10:
                        Log("registration requested");
                        break;
                    case 11:    // brightness: magic, mode, 35, level chosen, 100, 12 levels
                        {
                            if (r.ReadUInt32() != 0x55AAFF01)
                                return;
                            st.BrightnessHardware = r.ReadInt32() == 170;
                            r.ReadInt32();
                            st.BrightnessSetting = r.ReadInt32();
                            r.ReadInt32();
                            st.BrightnessLevels = r.ReadBytes(12);
                            st.BrightnessAuto = st.BrightnessSetting == -1;
                            Log("brightness " + st.Brightness + "% (" + (st.BrightnessHardware ? "hardware" : "software") + ")");
                        }
                        break;
                    case 12:
                        st.Reboots++;
                        st.BootTime = DateTime.Now;
                        st.HotKeyFile = null;
                        Log("reboot");
                        break;
                    case 0x12:
                        st.StartUpInfo = r.ReadBytes(3);
                        break;
                    default:
                        Log("unknown file command " + cmd);
                        return;
                }
            }
        }

        /// <summary>
        /// The media files of a schedule payload: a plain file name, or a sequence ("~~~SEQ~~",
        /// name, items) whose items are file paths or token data.
        /// </summary>
        static List<string> ScheduleFiles(byte[] payload)
        {
            List<string> files = new List<string>();
            string sig = Encoding.ASCII.GetString(payload, 0, Math.Min(8, payload.Length));
            if (!sig.StartsWith("~~~SEQ"))
            {
                files.Add(Path.GetFileName(Encoding.ASCII.GetString(payload).Replace('\\', '/')));
                return files;
            }
            BinaryReader r = new BinaryReader(new MemoryStream(payload, 8, payload.Length - 8));
            r.ReadBytes(r.ReadInt32());
            int count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string item = Encoding.ASCII.GetString(r.ReadBytes(r.ReadInt32()));
                if (!item.StartsWith("~~~TOKE"))
                    files.Add(Path.GetFileName(item.Replace('\\', '/')));
            }
            return files;
        }

        void DeleteFilesNotInSchedule()
        {
            HashSet<string> keep = new HashSet<string>(State.ScheduledFiles, StringComparer.OrdinalIgnoreCase);
            foreach (string f in Directory.GetFiles(Folder))
            {
                if (!keep.Contains(Path.GetFileName(f)))
                {
                    File.Delete(f);
                    Log("deleted " + Path.GetFileName(f));
                }
            }
        }
        #endregion

        #region Requests
        byte[] Request(byte[] msg)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(msg));
            MemoryStream m = new MemoryStream();
            BinaryWriter w = new BinaryWriter(m);
            SignState st = State;
            byte code = r.ReadByte();
            Log("request " + code);
            switch (code)
            {
                case 9:     // play info
                    {
                        byte[] name = Encoding.ASCII.GetBytes(st.CurrentPlayFile);
                        w.Write((byte)0x0a);
                        w.Write((byte)name.Length);
                        w.Write(name);
                        w.Write((DateTime.Now - st.BootTime).TotalSeconds);
                        w.Write(new byte[8]);
                    }
                    break;
                case 11:    // file info
                    {
                        string name = Encoding.ASCII.GetString(r.ReadBytes(r.ReadByte()));
                        string path = Path.Combine(Folder, Path.GetFileName(name));
                        FileInfo fi = new FileInfo(path);
                        byte[] nb = Encoding.ASCII.GetBytes(name);
                        w.Write((byte)0x0c);
                        w.Write((byte)nb.Length);
                        w.Write(nb);
                        w.Write(fi.Exists ? DateTimeToDos(fi.LastWriteTime) : 0);
                        w.Write(fi.Exists ? (int)fi.Length : 0);
                    }
                    break;
                case 13:
                    WriteSignInfo(w);
                    break;
                case 15:    // dimmer table
                    r.ReadByte();
                    for (int i = 0; i < 10; i++)
                        st.Thresholds[i] = r.ReadUInt16();
                    st.Levels = r.ReadBytes(10);
                    return new byte[] { ACK };
                case 16:    // read variables: count, ids
                case 17:    // set variables: count, (id, length, text)...
                    {
                        int count = r.ReadInt16();
                        List<ushort> ids = new List<ushort>();
                        for (int i = 0; i < count; i++)
                        {
                            ushort id = r.ReadUInt16();
                            if (code == 17)
                                st.Variables[id] = Encoding.ASCII.GetString(r.ReadBytes(r.ReadInt16()));
                            ids.Add(id);
                        }
                        List<ushort> known = ids.Where(id => st.Variables.ContainsKey(id)).ToList();
                        w.Write((byte)0x11);
                        w.Write((ushort)known.Count);
                        foreach (ushort id in known)
                        {
                            byte[] t = Encoding.ASCII.GetBytes(st.Variables[id]);
                            w.Write(id);
                            w.Write((ushort)t.Length);
                            w.Write(t);
                        }
                    }
                    break;
                case 18:    // activation code: kept, but this stand-in knows no valid code
                    {
                        st.LastActivationCode = Encoding.ASCII.GetString(r.ReadBytes(r.ReadByte()));
                        WriteActivation(w);
                    }
                    break;
                case 20:
                case 22:    // read temperature / set offset
                    if (code == 22)
                        st.TemperatureOffset = r.ReadDouble();
                    w.Write((byte)0x15);
                    w.Write(st.TemperatureC + st.TemperatureOffset);
                    w.Write(st.TemperatureOffset);
                    break;
                case 28:    // file chunk: path, start position
                    {
                        string name = Encoding.ASCII.GetString(r.ReadBytes(r.ReadInt32()));
                        int start = r.ReadInt32();
                        string path = Path.Combine(Folder, Path.GetFileName(name.TrimStart('/')));
                        byte[] all = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
                        int count = Math.Max(0, Math.Min(16384, all.Length - start));
                        w.Write((byte)0x1d);
                        w.Write(count);
                        w.Write(all, Math.Min(start, all.Length), count);
                    }
                    break;
                case 42:
                    w.Write((byte)0x2b);
                    w.Write(st.ProtectionOn);
                    w.Write(st.ProtectionTemperature);
                    w.Write(st.ProtectionMinBrightness);
                    break;
                case 44:
                    st.ProtectionOn = r.ReadBoolean();
                    st.ProtectionTemperature = r.ReadInt32();
                    st.ProtectionMinBrightness = r.ReadInt32();
                    return new byte[] { ACK };
                default:
                    return new byte[] { ACK };
            }
            return m.ToArray();
        }

        void WriteActivation(BinaryWriter w)
        {
            byte[] sn = Encoding.ASCII.GetBytes(State.SerialNumber.ToString());
            w.Write((byte)0x13);
            w.Write((byte)(State.Activated ? 0xAA : 0x55));
            w.Write((byte)sn.Length);
            w.Write(sn);
        }

        /// <summary>
        /// 0x0e, then length-prefixed packed structs: software info, sign (receiver) info, extra
        /// info, the dimmer table (30 bytes), controller disk/memory, internal temperature.
        /// </summary>
        void WriteSignInfo(BinaryWriter w)
        {
            SignState st = State;
            double temp = st.TemperatureC + st.TemperatureOffset;
            w.Write((byte)0x0e);
            Section(w, s =>
            {
                s.Write(st.SoftwareVersion);
                s.Write(st.DeviceKind);
                s.Write(st.Brightness);
                s.Write(st.X); s.Write(st.Y); s.Write(st.Width); s.Write(st.Height);
                s.Write((byte)(st.BrightnessHardware ? 241 : 242));
            });
            Section(w, s =>
            {
                s.Write(st.FirmwareVersion);
                s.Write((byte)(st.BrightnessAuto ? 170 : 85));
                s.Write(st.DimmerReading);
                s.Write((sbyte)Math.Floor(temp));
                s.Write((byte)Math.Round((temp - Math.Floor(temp)) * 10));
            });
            Section(w, s => { s.Write(st.SerialNumber); s.Write(st.BoardType); });
            Section(w, s =>
            {
                foreach (ushort t in st.Thresholds) s.Write(t);
                s.Write(st.Levels);
            });
            Section(w, s =>
            {
                // Disk in KB: the files held and the folder's drive; memory in KB.
                long used = Directory.GetFiles(Folder).Sum(f => new FileInfo(f).Length) / 1024;
                long size = new DriveInfo(Path.GetPathRoot(Folder)).TotalSize / 1024;
                s.Write((int)Math.Min(used, int.MaxValue));
                s.Write((int)Math.Min(size, int.MaxValue));
                s.Write((int)(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1024));
                s.Write(4 * 1024 * 1024);
            });
            Section(w, s =>
            {
                bool hot = st.ProtectionOn && temp >= st.ProtectionTemperature;
                s.Write((int)temp);
                s.Write(st.ProtectionOn);
                s.Write(hot ? Math.Max(0, st.Brightness - st.ProtectionMinBrightness) : 0);
                s.Write(temp >= st.ProtectionTemperature + 10);
                s.Write(st.OverHeatRecord);
            });
        }

        static void Section(BinaryWriter w, Action<BinaryWriter> write)
        {
            MemoryStream m = new MemoryStream();
            write(new BinaryWriter(m));
            w.Write((byte)m.Length);
            w.Write(m.ToArray());
        }
        #endregion

        static int DateTimeToDos(DateTime dt)
        {
            int date = ((dt.Year - 1980) << 9) | (dt.Month << 5) | dt.Day;
            int time = (dt.Hour << 11) | (dt.Minute << 5) | (dt.Second / 2);
            return (date << 16) | time;
        }

        static DateTime DosToDateTime(int v)
        {
            int date = (v >> 16) & 0xFFFF, time = v & 0xFFFF;
            try { return new DateTime((date >> 9) + 1980, (date >> 5) & 0x0F, date & 0x1F, time >> 11, (time >> 5) & 0x3F, (time & 0x1F) * 2); }
            catch (ArgumentOutOfRangeException) { return DateTime.Now; }
        }
    }
}
