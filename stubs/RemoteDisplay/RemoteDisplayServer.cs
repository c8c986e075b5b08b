// Stand-in for the UDP display server that 011's Remote/TClientControl drives. Requests are 'SEV'
// frames (header, the client's listen port and its complement, payload length, payload, CRC16-CCITT
// of the payload); each is answered with a 'CLI' frame (header, length, body, CRC16) sent to that
// port, built from the stand-in's DisplayState and the files it received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RemoteDisplay
{
    public class RemoteDisplayServer : IDisposable
    {
        UdpClient socket;
        Thread receiveThread;
        volatile bool stopping;
        readonly object stateLock = new object();

        public DisplayState State = new DisplayState();
        public string Folder { get; private set; }
        public int Port { get { return ((IPEndPoint)socket.Client.LocalEndPoint).Port; } }
        public Action<string> Log = delegate { };
        /// <summary>
        /// When set, requests get no answer (a display that is off).
        /// </summary>
        public bool Silent = false;

        // The file being received: name, announced length and CRC, and its chunks by index.
        string fileName;
        long fileLength;
        uint fileCrc;
        SortedDictionary<int, byte[]> chunks = new SortedDictionary<int, byte[]>();

        public RemoteDisplayServer(IPAddress address, int port, string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
            socket = new UdpClient(new IPEndPoint(address, port));
        }

        public void Start()
        {
            receiveThread = new Thread(ReceiveLoop) { IsBackground = true, Name = "RemoteDisplay" };
            receiveThread.Start();
        }

        public void Stop()
        {
            stopping = true;
            try { socket.Close(); } catch (Exception) { }
        }

        public void Dispose() { Stop(); }

        #region Frames
        static ushort Crc16(byte[] data)
        {
            ushort crc = 0;
            foreach (byte d in data)
            {
                crc ^= (ushort)(d << 8);
                for (int b = 0; b < 8; b++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        public static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte d in data)
            {
                crc ^= d;
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        void ReceiveLoop()
        {
            while (!stopping)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] frame;
                try { frame = socket.Receive(ref from); }
                catch (Exception) { if (stopping) return; continue; }
                if (frame.Length < 11 || frame[0] != 'S' || frame[1] != 'E' || frame[2] != 'V')
                    continue;
                if (frame[3] + frame[5] != 255 || frame[4] + frame[6] != 255)
                    continue;
                int replyPort = frame[3] + frame[4] * 256;
                int len = frame[7] + frame[8] * 256;
                if (frame.Length < 9 + len + 2)
                    continue;
                byte[] payload = new byte[len];
                Array.Copy(frame, 9, payload, 0, len);
                if (frame[9 + len] + frame[10 + len] * 256 != Crc16(payload))
                    continue;
                if (Silent || len == 0)
                    continue;
                byte[] reply;
                lock (stateLock)
                    reply = Request(payload);
                if (reply == null)
                    continue;
                byte[] outFrame = new byte[5 + reply.Length + 2];
                outFrame[0] = (byte)'C'; outFrame[1] = (byte)'L'; outFrame[2] = (byte)'I';
                outFrame[3] = (byte)(reply.Length % 256); outFrame[4] = (byte)(reply.Length / 256);
                Array.Copy(reply, 0, outFrame, 5, reply.Length);
                ushort crc = Crc16(reply);
                outFrame[5 + reply.Length] = (byte)(crc % 256);
                outFrame[6 + reply.Length] = (byte)(crc / 256);
                try { socket.Send(outFrame, outFrame.Length, new IPEndPoint(from.Address, replyPort)); }
                catch (Exception) { }
            }
        }
        #endregion

        #region Requests
        static int U16(byte[] p, int i) { return p[i] + p[i + 1] * 256; }

        static byte[] U16Bytes(int v) { return new byte[] { (byte)(v % 256), (byte)(v / 256) }; }

        byte[] Request(byte[] p)
        {
            DisplayState st = State;
            switch (p[0])
            {
                case 1:
                    return SendFile(p);
                case 3:
                    st.X = U16(p, 1); st.Y = U16(p, 3); st.Width = U16(p, 5); st.Height = U16(p, 7);
                    Log("display rect " + st.X + "," + st.Y + " " + st.Width + "x" + st.Height);
                    return new byte[] { 3 };
                case 4:
                    {
                        List<byte> r = new List<byte> { 4 };
                        r.AddRange(U16Bytes(st.X)); r.AddRange(U16Bytes(st.Y));
                        r.AddRange(U16Bytes(st.Width)); r.AddRange(U16Bytes(st.Height));
                        return r.ToArray();
                    }
                case 6:
                    {
                        string name = Encoding.Unicode.GetString(p, 3, U16(p, 1));
                        string path = Path.Combine(Folder, Path.GetFileName(name.Replace('\\', '/')));
                        long length = File.Exists(path) ? new FileInfo(path).Length : 0;
                        List<byte> r = new List<byte> { 6 };
                        r.AddRange(BitConverter.GetBytes(length));
                        return r.ToArray();
                    }
                case 7:
                    st.ScoreInfo = Tail(p, 1);
                    return new byte[] { 7 };
                case 9:
                    st.BrightnessMode = p[1] == 0xAA; st.Brightness = p[2];
                    Log("brightness " + st.Brightness);
                    return new byte[] { 9 };
                case 10:
                    return new byte[] { 10, (byte)st.Brightness };
                case 11:
                    st.HotKey = U16(p, 1);
                    Log("hot key " + st.HotKey);
                    return new byte[] { 11 };
                case 12:
                    {
                        // Sign info: layout, DVI output and the display rectangle.
                        List<byte> r = new List<byte> { 12 };
                        r.AddRange(U16Bytes(st.Layout)); r.Add((byte)st.DviOutput);
                        r.AddRange(U16Bytes(st.X)); r.AddRange(U16Bytes(st.Y));
                        r.AddRange(U16Bytes(st.Width)); r.AddRange(U16Bytes(st.Height));
                        return r.ToArray();
                    }
                case 13:
                    st.ScoreBoardOptions = Tail(p, 1);
                    return new byte[] { 13 };
                case 14:
                    return new byte[] { 14, 0xAA, 0x55 };
                case 15:
                    st.Refreshes++;
                    Log("refresh layout");
                    return new byte[] { 15 };
                case 16:
                    st.DviOutput = p[1];
                    Log("DVI output " + st.DviOutput);
                    return new byte[] { 16, (byte)st.DviOutput };
                case 17:
                    st.Layout = U16(p, 1);
                    Log("layout " + st.Layout);
                    return new byte[] { 17, 1 };
                case 18:
                    st.Variables[U16(p, 1)] = Encoding.Unicode.GetString(p, 4, p[3]);
                    Log("variable " + U16(p, 1) + " = " + st.Variables[U16(p, 1)]);
                    return new byte[] { 18 };
                case 19:
                    // No dongle on this display.
                    return new byte[] { 19, 0 };
                default:
                    return null;
            }
        }

        static byte[] Tail(byte[] p, int from)
        {
            byte[] t = new byte[p.Length - from];
            Array.Copy(p, from, t, 0, t.Length);
            return t;
        }

        /// <summary>
        /// Command 1: 01 announce (name, 8-byte length, CRC32 low byte first), 02 chunk (4-byte index
        /// and up to 494 bytes), 03 close (last write time): the file is kept when its length and
        /// CRC32 match the announce.
        /// </summary>
        byte[] SendFile(byte[] p)
        {
            switch (p[1])
            {
                case 0x01:
                    {
                        int nameLen = p[2];
                        fileName = Path.GetFileName(Encoding.Unicode.GetString(p, 3, nameLen).Replace('\\', '/'));
                        fileLength = BitConverter.ToInt64(p, 3 + nameLen);
                        fileCrc = BitConverter.ToUInt32(p, 3 + nameLen + 8);
                        chunks.Clear();
                        Log("file " + fileName + ", " + fileLength + " bytes");
                        return new byte[] { 1, 1, 1 };
                    }
                case 0x02:
                    {
                        int index = BitConverter.ToInt32(p, 2);
                        chunks[index] = Tail(p, 6);
                        return new byte[] { 1, 2, 1, p[2], p[3], p[4], p[5] };
                    }
                case 0x03:
                    {
                        MemoryStream m = new MemoryStream();
                        foreach (byte[] c in chunks.Values)
                            m.Write(c, 0, c.Length);
                        byte[] data = m.ToArray();
                        bool ok = fileName != null && data.Length == fileLength && Crc32(data) == fileCrc;
                        if (ok)
                        {
                            File.WriteAllBytes(Path.Combine(Folder, fileName), data);
                            State.ReceivedFiles[fileName] = fileCrc;
                            Log("file " + fileName + " kept, CRC32 " + fileCrc.ToString("X8"));
                        }
                        else
                            Log("file " + fileName + " refused");
                        return new byte[] { 1, 3, (byte)(ok ? 1 : 0) };
                    }
                default:
                    return null;
            }
        }
        #endregion
    }
}
