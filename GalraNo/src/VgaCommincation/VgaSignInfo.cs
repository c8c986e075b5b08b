/*
 * Holds the data a sign sends back and parses each reply from a binary stream. Each receive method
 * reads one fixed layout with BinaryReader and stores the result in public fields or properties,
 * so a caller reads this object after the matching receive call has run. Strings arrive as a
 * length prefix followed by ASCII bytes, and the diagnostic structs arrive as length-prefixed byte
 * blocks turned into structures by GalraNoUtilities.ByteArrayToStructure. A method overwrites only
 * what it reads; only receiveSignInfo and receiveVariables reset state first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GalraNo.Utilities;
using GalraNo.VariableManager;

namespace GalraNo.VgaCommincation
{
    public class VgaSignInfo
    {
        public string ActivationCode;
        public string SerialNumber;
        public Boolean Actived = false;
        public double TemperatureC=0D;
        public double TemperatureOffset = 0D;
        public byte[] ReceivedBuf = null;
        private GalraNoUtilities.ADD_DIAG_SIGN_INFO addSignInfo;

        public GalraNoUtilities.ADD_DIAG_SIGN_INFO AddSignInfo
        {
            get { return this.addSignInfo; }
            set { this.addSignInfo = value; }
        }
        private GalraNoUtilities.DIAG_CONTROLLER_INFO controllerInfo;

        public GalraNoUtilities.DIAG_CONTROLLER_INFO ControllerInfo
        {
            get { return this.controllerInfo; }
            set { this.controllerInfo = value; }
        }
        private GalraNoUtilities.DIAG_INTERNAL_TEMP_INFO internalTemp;

        public GalraNoUtilities.DIAG_INTERNAL_TEMP_INFO InternalTemp
        {
            get { return this.internalTemp; }
            set { this.internalTemp = value; }
        }
        private GalraNoUtilities.DIAG_SIGN_INFO signInfo;

        public GalraNoUtilities.DIAG_SIGN_INFO SignInfo
        {
            get { return this.signInfo; }
            set { this.signInfo = value; }
        }
        private GalraNoUtilities.SOFT_DIAG_SIGN_INFO softSignInfo;

        public GalraNoUtilities.SOFT_DIAG_SIGN_INFO SoftSigninfo
        {
            get { return this.softSignInfo; }
            set { this.softSignInfo = value; }
        }
        private GalraNoUtilities.TempProtectionInfo temperatureProtection;

        public GalraNoUtilities.TempProtectionInfo TemperatureProtection
        {
            get { return this.temperatureProtection; }
            set { this.temperatureProtection = value; }
        }
        private bool haveInternalTempInfo = false;

        public bool HaveInternalTempInfo
        {
            get { return this.haveInternalTempInfo; }
            set { this.haveInternalTempInfo = value; }
        }


        public Boolean ReceivePlayInfo(Stream stream)
        {
            if (stream == null)
                return false;
            BinaryReader reader = new BinaryReader(stream);
            // The one-byte length prefix limits the file name to 255 ASCII bytes.
            int len = (int)reader.ReadByte();
            ASCIIEncoding encoding = new ASCIIEncoding();
            CurrPlayFile = new string(encoding.GetChars(reader.ReadBytes(len)));
            CurrPlayFileDuration = BitConverter.ToDouble(reader.ReadBytes(16), 0);
            return true;
        }

        public Boolean receiveFileInfo(Stream stream)
        {
            if (stream == null)
                return false;
            BinaryReader reader = new BinaryReader(stream);
            int len = (int)reader.ReadByte();

            ASCIIEncoding encoding = new ASCIIEncoding();
            FileName = new string(encoding.GetChars(reader.ReadBytes(len)));
            // BitConverter reads in the machine's byte order, so on a little-endian host bytes 10
            // 00 00 00 give 16.
            FileDate = BitConverter.ToInt32(reader.ReadBytes(4), 0);
            FileSize = BitConverter.ToInt32(reader.ReadBytes(4), 0);

            return true;
        }

        /// <summary>
        /// Reads up to six optional sections in order: soft diag, diag, additional diag, the
        /// threshold and brightness table, controller info and internal temperature. Reaching end
        /// of stream before a section leaves that section and all later ones as they were, and any
        /// exception is swallowed, so HaveInternalTempInfo is true only when every section parsed.
        /// </summary>
        internal void receiveSignInfo(Stream stream)
        {
            // Cleared first so a reply that stops early does not report temperature data from an
            // earlier reply.
            HaveInternalTempInfo = false;
                
            try
            {
                BinaryReader reader = new BinaryReader(stream);

                if (stream.Position >= stream.Length)
                    return;     // No Soft Diag struct data

                int len = (int)reader.ReadByte();
                byte[] bytes = reader.ReadBytes(len);
                SoftSigninfo = new GalraNoUtilities.SOFT_DIAG_SIGN_INFO();
                // The struct is boxed into an object so ByteArrayToStructure can replace it
                // through ref, then unboxed back into the property.
                object softInfo = SoftSigninfo;
                GalraNoUtilities.ByteArrayToStructure(bytes, ref softInfo);
                SoftSigninfo = (GalraNoUtilities.SOFT_DIAG_SIGN_INFO)softInfo;

                if (stream.Position >= stream.Length)
                    return;    // No Diag struct data

                len = (int)reader.ReadByte();
                bytes = reader.ReadBytes(len);
                SignInfo = new GalraNoUtilities.DIAG_SIGN_INFO();
                object diagInfo = SignInfo;
                GalraNoUtilities.ByteArrayToStructure(bytes, ref diagInfo);
                SignInfo = (GalraNoUtilities.DIAG_SIGN_INFO)diagInfo;

                if (stream.Position >= stream.Length)
                    return;    // No Diag struct data

                len = (int)reader.ReadByte();
                bytes = reader.ReadBytes(len);
                AddSignInfo = new GalraNoUtilities.ADD_DIAG_SIGN_INFO();
                object addInfo = AddSignInfo;
                GalraNoUtilities.ByteArrayToStructure(bytes, ref addInfo);
                AddSignInfo = (GalraNoUtilities.ADD_DIAG_SIGN_INFO)addInfo;

                // This prefix byte is consumed but not used; the table is always read as ten
                // UInt16 thresholds (20 bytes) then ten brightness bytes, 30 bytes in all.
                len = (int)reader.ReadByte();
                // No end-of-stream check guards the table, so a reply ending after the additional
                // diag block throws here and the catch leaves ControllerInfo and InternalTemp
                // untouched.
                for (int i = 0; i < 10; i++)
                    Threshold[i] = reader.ReadUInt16();
                for (int i = 0; i < 10; i++)
                    BrLevel[i] = reader.ReadByte();

                if (stream.Position >= stream.Length)
                    return;    // No Diag struct data
                len = (int)reader.ReadByte();
                bytes = reader.ReadBytes(len);
                ControllerInfo = new GalraNoUtilities.DIAG_CONTROLLER_INFO();
                object ctrlInfo = ControllerInfo;
                GalraNoUtilities.ByteArrayToStructure(bytes, ref ctrlInfo);
                ControllerInfo = (GalraNoUtilities.DIAG_CONTROLLER_INFO)ctrlInfo;

                if (stream.Position >= stream.Length)
                    return;    // No Diag struct data
                len = (int)reader.ReadByte();
                bytes = reader.ReadBytes(len);
                InternalTemp = new GalraNoUtilities.DIAG_INTERNAL_TEMP_INFO();
                object tempInfo = InternalTemp;
                GalraNoUtilities.ByteArrayToStructure(bytes, ref tempInfo);
                InternalTemp = (GalraNoUtilities.DIAG_INTERNAL_TEMP_INFO)tempInfo;
                HaveInternalTempInfo = true;
            }
            catch (Exception)
            {
            }
        }

        public void receiveActivationInfo(Stream fstream)
        {
            BinaryReader reader = new BinaryReader(fstream);
            Byte b = reader.ReadByte();
            // Only the marker byte 0xAA counts as activated; any other value clears Actived.
            if (b == 0xAA)
                Actived = true;
            else
                Actived = false;

            // A one-byte length prefix, so the serial number is at most 255 ASCII characters;
            // ActivationCode is not read here.
            Byte SerialNumberLength = reader.ReadByte();
            Byte[] snumber = new Byte[SerialNumberLength];
            fstream.Read(snumber,0, SerialNumberLength);
            System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
            SerialNumber = encoding.GetString(snumber);

        }

        public void receiveTemperatureInfo(Stream fstream)
        {
            BinaryReader reader = new BinaryReader(fstream);
            // Two consecutive 8-byte doubles, 16 bytes in all: the reading in Celsius, then the
            // offset.
            TemperatureC = reader.ReadDouble();
            TemperatureOffset = reader.ReadDouble();
        }

        public void receiveTemperatureProtection(Stream fstream)
        {
            // Replaced with a new instance each call, so a reference the caller kept from an
            // earlier reply is not updated.
            TemperatureProtection = new GalraNoUtilities.TempProtectionInfo();
            BinaryReader reader = new BinaryReader(fstream);
            // Nine bytes in all: one boolean byte, then two 32-bit integers for temperature and
            // brightness.
            TemperatureProtection.Onoff = reader.ReadBoolean();
            TemperatureProtection.Temperature = reader.ReadInt32();
            TemperatureProtection.Brightness = reader.ReadInt32();
        }

        public void receiveFileBuffer(Stream fstream)
        {
            BinaryReader reader = new BinaryReader(fstream);
            int lenToRead = reader.ReadInt32();
            // On a seekable stream a length longer than what remains is rejected before
            // allocating; for example a length of 1000 with 600 bytes left throws
            // InvalidDataException.
            if (lenToRead < 0 || (fstream.CanSeek && lenToRead > fstream.Length - fstream.Position))
                throw new InvalidDataException("Invalid file buffer length.");
            ReceivedBuf = new byte[lenToRead];
            int totalRead = 0;
            // Read may return fewer bytes than asked, so the loop repeats until the buffer is
            // full; a return of 0 means the stream ended early.
            while (totalRead < lenToRead)
            {
                int n = reader.Read(ReceivedBuf, totalRead, lenToRead - totalRead);
                if (n == 0)
                    throw new EndOfStreamException();
                totalRead += n;
            }
        }

        public void receiveVariables(FileStream fstream)
        {
            // Cleared first so the list holds only this reply's items; if reading fails midway it
            // keeps the items parsed before the failure.
            VariableList.Clear();

            BinaryReader reader = new BinaryReader(fstream);
            UInt16 items = reader.ReadUInt16();
            UInt16 number;
            UInt16 length;
            byte[] buffer=null;
            System.Text.Encoding encoding = new System.Text.ASCIIEncoding();
            // Each item is a UInt16 number, a UInt16 length and that many ASCII bytes; for example
            // 01 00 03 00 41 42 43 gives number 1 with text "ABC".
            for(int i=0; i<items; i++)
            {  
                number = reader.ReadUInt16();
                length = reader.ReadUInt16();
                // ReadBytes returns fewer bytes at end of stream instead of throwing, so a
                // truncated last item yields a shorter string.
                buffer = reader.ReadBytes(length);
                VariableItem v = new VariableItem(number, encoding.GetString(buffer));
                VariableList.Add(v);
            }


        }

        public string FileName = "";
        public int FileDate = 0;
        public int FileSize = 0;
        
        public string CurrPlayFile = "";
        public double CurrPlayFileDuration = 0.0D;
        /// <summary>
        /// Fixed at ten entries each; receiveSignInfo fills them in place.
        /// </summary>
        public UInt16[] Threshold = new ushort[10];
        public Byte[] BrLevel = new byte[10];

        public List<VariableItem> VariableList = new List<VariableItem>();
    }
}
