using System;
using System.Text;
using System.ComponentModel;

namespace TORLANOR.BlueTherm
{
    /// <summary>
    /// Holds one probe's configuration and readings, and converts them to and from the fixed
    /// 128-byte packet. Every packet built here ends in a CRC16 over bytes 0 to 125.
    /// </summary>
    internal class BluetoothProbeObject : IBluetoothProbeObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Every packet built or parsed here is exactly this long. The checksum takes the last two
        /// bytes, so GetChecksum covers packetSize - 2 bytes.
        /// </summary>
        public static readonly int packetSize = 128;

        /// <summary>
        /// Flags that denote which items within the first byte of a packet have been populated
        /// </summary>
        [Flags]
        internal enum Byte2Values : byte
        {
            /// <summary>
            /// No properties present
            /// </summary>
            None = 0,
            /// <summary>
            /// Serial number property present
            /// </summary>
            SerialNumber = 1,
            /// <summary>
            /// Probe name property present
            /// </summary>
            ProbeName = 2,
            /// <summary>
            /// These bits go in packet byte 2 (PacketOffsets.CommandBits). Sensor 2's temperature
            /// and high limit share this byte; the rest of sensor 2 is in Byte3Values.
            /// </summary>
            Sensor1Temperature = 4,
            Sensor1HighLimit = 8,
            Sensor1LowLimit = 16,
            Sensor1Trim = 32,
            Sensor2Temperature = 64,
            Sensor2HighLimit = 128
        }

        /// <summary>
        /// Flags that denote which items within the second byte of a packet have been populated
        /// </summary>
        [Flags]
        internal enum Byte3Values : byte
        {
            /// <summary>
            /// No properties present
            /// </summary>
            None = 0,
            /// <summary>
            /// These bits go in packet byte 3, straight after the Byte2Values byte.
            /// </summary>
            Sensor2LowLimit = 1,
            Sensor2Trim = 2,
            BatteryCondition = 4,
            Cal1 = 8,
            Cal2 = 16,
            Cal3 = 32,
            /// <summary>
            /// Firmware version property present
            /// </summary>
            FirmwareVersion = 64,
            /// <summary>
            /// Sensor 1 and 2 type and units present
            /// </summary>
            TypesAndUnits = 128
        }

        /// <summary>
        /// The byte offsets in a packet to find properties
        /// </summary>
        internal enum PacketOffsets
        {
            /// <summary>
            /// Each field runs up to the next offset. The serial number has bytes 4 to 13, each
            /// name 20 bytes, each temperature 4, battery volts 2, each type/units byte 1, and the
            /// checksum the final 2 of 128. Multi-byte values go through BitConverter, so they use
            /// the platform's byte order.
            /// </summary>
            Command = 0,
            Version = 1,
            CommandBits = 2,
            SerialNumber = 4,            
            Sensor1ProbeName = 14,
            Sensor2ProbeName = 34,
            Sensor1Reading = 54,
            Sensor1HighLimit = 58,
            Sensor1LowLimit = 62,
            Sensor1Trim = 66,
            Sensor1TrimDate = 70,
            Sensor2Reading = 74,
            Sensor2HighLimit = 78,
            Sensor2LowLimit = 82,
            Sensor2Trim = 86,
            Sensor2TrimDate = 90,
            BatteryVolts = 94,
            BatteryTemp = 96,
            Cal1 = 100,
            Cal2 = 104,
            Cal3 = 108,
            ProbeCalDate = 112,
            FirmwareVersion = 116,
            Sensor1TypeUnits = 120,
            Sensor2TypeUnits = 121,
            UserDefined = 122,
            Checksum = 126
        }

        /// <summary>
        /// The charging state for the probe
        /// </summary>
        internal enum ChargingState
        {
            /// <summary>
            /// These are bits 5 to 7 of packet byte 95, the high byte of the battery voltage word.
            /// For example, 0x4F masked with 0xE0 gives 64, which is FastCharge. All eight 3-bit
            /// combinations are named.
            /// </summary>
            NotCharging = 0,
            PreCharge = 32,
            FastCharge = 64,
            TopOff = 96,
            Trickle = 128,
            ErrorBattTempReachedAbsoluteMaximum = 160,
            ErrorBattVoltageExceededMaximum = 192,
            ErrorPrechargeTimeout = 224
        }

        DateTime calibratedAt;
        DateTime sensor2TrimDate;
        DateTime sensor1TrimDate;
        /// <summary>
        /// The CRC computed locally by the last SetRetrieveInformationStructure, not the value the
        /// packet carried.
        /// </summary>
        internal ushort _checksum = 0;
        decimal cal1, cal2, cal3;
        decimal batteryTemperature;
        ChargingState stateOfCharger = ChargingState.NotCharging;
        string sensor2Name;
        byte[] calibrationBytes = null;
        string probeName;
        decimal batteryVoltage;

        /// <summary>
        /// Zero-filled packet with only command 4 and version 1 set, carrying a checksum that
        /// matches.
        /// </summary>
        public static byte[] GetCorrectlyConfiguredBytes()
        {
            byte[] bytes = new byte[packetSize];
            // set up the command code
            bytes[0] = 4;
            // set up the version
            bytes[1] = 1;
            // Must follow every other write, since the CRC covers bytes 0 to 125.
            CopyArray(BitConverter.GetBytes(GetChecksum(bytes)), 0, bytes, PacketOffsets.Checksum, 2);
            return bytes;
        }

        bool checksumValid = false;

        /// <summary>
        /// Whether the checksum of the configuration packet was valid
        /// </summary>
        [Category("Probe Configuration"), Description("Whether the configuration packet was valid")]
        public bool ChecksumValid
        {
            get { return checksumValid; }
            set { checksumValid = value; }
        }
        /// <summary>
        /// The date and time that the probe was calibrated, as bytes
        /// </summary>
        [Category("Probe Configuration"), Description("The date and time that the probe was calibrated - as bytes")]
        public string CalibratedAtAsBytes
        {
            // Empty until CalibratedAt has been set to a value other than its current one, because
            // only that setter allocates calibrationBytes. Bytes are not zero-padded: 05 1A 00 0C
            // shows as "0x5 0x1A 0x0 0xC " with a trailing space.
            get
            {
                if (calibrationBytes == null)
                    return string.Empty;
                StringBuilder builder = new StringBuilder();
                builder.Append("0x");
                builder.Append(calibrationBytes[0].ToString("X"));
                builder.Append(" ");
                builder.Append("0x");
                builder.Append(calibrationBytes[1].ToString("X"));
                builder.Append(" ");
                builder.Append("0x");
                builder.Append(calibrationBytes[2].ToString("X"));
                builder.Append(" ");
                builder.Append("0x");
                builder.Append(calibrationBytes[3].ToString("X"));
                builder.Append(" ");
                return builder.ToString();
            }
        }

        Version firmwareVersion;
        [Category("Probe Configuration"), Description("The version of the firmware in the probe")]
        public Version FirmwareVersion
        {
            get { return firmwareVersion;}
            private set { firmwareVersion = value; }
        }
        /// <summary>
        /// The date and time that the probe was calibrated
        /// </summary>
        [Category("Probe Configuration"), Description("The date and time that the probe was calibrated")]
        public DateTime CalibratedAt
        {
            get { return calibratedAt; }
            set 
            {
                // Equal values are ignored, so no event fires and calibrationBytes is not
                // rewritten.
                if (calibratedAt != value)
                {
                    calibratedAt = value;
                    if (calibrationBytes == null)
                        calibrationBytes = new byte[4];
                    // PacketOffsets.Command is used here only for its value 0, so the four
                    // seconds-since-2005 bytes fill this 4-byte buffer from the start.
                    CopyArray(BitConverter.GetBytes(MakeDateTime(CalibratedAt)), 0, calibrationBytes, PacketOffsets.Command, 4);
                    OnPropertyChanged("CalibratedAt");
                }
            }
        }

        private void OnPropertyChanged(string value)
        {
            // Copied to a local so a handler removed between the null test and the call cannot
            // leave a null delegate being invoked.
            PropertyChangedEventHandler handler = PropertyChanged;
            if(handler != null)
                handler(this, new PropertyChangedEventArgs(value));
        }

        ushort minusFortyCal;
        /// <summary>
        /// AtoD reading at cold
        /// </summary>
        [Category("Probe Configuration"), Description("The AtoD reading at -40°C")]
        public ushort MinusFortyCal
        {
            get { return minusFortyCal; }
            set { minusFortyCal = value; }
        }
        ushort oneFiftyCal;
        /// <summary>
        /// AtoD reading at hot
        /// </summary>
        [Category("Probe Configuration"), Description("The AtoD reading at 150°C")]
        public ushort OneFiftyCal
        {
            get { return oneFiftyCal; }
            set { oneFiftyCal = value; }
        }
        decimal sensor1HighLimit;
        /// <summary>
        /// The high limit for sensor 1
        /// </summary>
        [Category("Sensor 1"), Description("The high limit for sensor 1")]
        public decimal Sensor1HighLimit
        {
            get { return sensor1HighLimit; }
            set { sensor1HighLimit = value; }
        }
        decimal sensor1LowLimit;
        /// <summary>
        /// The low limit for sensor 1
        /// </summary>
        [Category("Sensor 1"), Description("The low limit for sensor 1")]
        public decimal Sensor1LowLimit
        {
            get { return sensor1LowLimit; }
            set { sensor1LowLimit = value; }
        }
        BlueTherm_Library.DecimalReading sensor1Reading;
        /// <summary>
        /// The reading for sensor 1
        /// </summary>
        [Category("Sensor 1"), Description("The reading for sensor 1")]
        public BlueTherm_Library.DecimalReading Sensor1Reading
        {
            get { return sensor1Reading; }
            internal set { sensor1Reading = value; }
        }
        decimal sensor1Trim;
        /// <summary>
        /// The trim for sensor 1
        /// </summary>
        [Category("Sensor 1"), Description("The trim for sensor 1")]
        public decimal Sensor1Trim
        {
            get { return sensor1Trim; }
            set { sensor1Trim = value; }
        }
        SensorTypes sensor1Type;
        /// <summary>
        /// The type of sensor 1
        /// </summary>
        [Category("Sensor 1"), Description("The type of sensor 1")]
        public SensorTypes Sensor1Type
        {
            get { return sensor1Type; }
            internal set { sensor1Type = value; }
        }
        Units sensor1Units;
        /// <summary>
        /// The units for sensor 1
        /// </summary>
        [Category("Sensor 1"), Description("The units for sensor 1")]
        public Units Sensor1Units
        {
            get { return sensor1Units; }
            set { sensor1Units = value; }
        }
        decimal sensor2HighLimit;
        /// <summary>
        /// The high limit for sensor 2
        /// </summary>
        [Category("Sensor 2"), Description("The high limit for sensor 2")]
        public decimal Sensor2HighLimit
        {
            get { return sensor2HighLimit; }
            set { sensor2HighLimit = value; }
        }
        decimal sensor2LowLimit;
        /// <summary>
        /// The low limit for sensor 2
        /// </summary>
        [Category("Sensor 2"), Description("The low limit for sensor 2")]
        public decimal Sensor2LowLimit
        {
            get { return sensor2LowLimit; }
            set { sensor2LowLimit = value; }
        }
        BlueTherm_Library.DecimalReading sensor2Reading;
        /// <summary>
        /// The reading for sensor 2
        /// </summary>
        [Category("Sensor 2"), Description("The reading for sensor 2")]
        public BlueTherm_Library.DecimalReading Sensor2Reading
        {
            get { return sensor2Reading; }
            internal set { sensor2Reading = value; }
        }
        decimal sensor2Trim;
        /// <summary>
        /// The trim for sensor 2
        /// </summary>
        [Category("Sensor 2"), Description("The trim for sensor 2")]
        public decimal Sensor2Trim
        {
            get { return sensor2Trim; }
            set { sensor2Trim = value; }
        }
        SensorTypes sensor2Type;
        /// <summary>
        /// The type of sensor 2
        /// </summary>
        [Category("Sensor 2"), Description("The type of sensor 2")]
        public SensorTypes Sensor2Type
        {
            get { return sensor2Type; }
            internal set { sensor2Type = value; }
        }

        Units sensor2Units;
        /// <summary>
        /// The units for sensor 2
        /// </summary>
        [Category("Sensor 2"), Description("The units for sensor 2")]
        public Units Sensor2Units
        {
            get { return sensor2Units; }
            set { sensor2Units = value; }
        }
        string serialNumber;
        /// <summary>
        /// The serial Number of the probe
        /// </summary>
        [Category("Probe Configuration"), Description("The serial Number of the probe")]
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        /// <summary>
        /// Retrieves the configuration of the last configuration packet sent from the probe
        /// to the server
        /// </summary>
        /// <param name="value">The items to retrieve</param>
        /// <param name="sequenceNo">The sequence number to embed in the packet so that recall and continuity errors can be managed</param>
        /// <returns>The bytes to send</returns>
        [Browsable(false)]
        public byte[] GetRetrieveInformationStructure(DetailsToUpdate value, int sequenceNo)
        {
            // Request packet with command 1 and version 1. Flags in bytes 2 and 3 name the wanted
            // fields and the sequence number sits at 122. All other bytes stay zero.
            byte[] bytes = new byte[packetSize];
            // set up the command code as 1
            bytes[0] = 1;
            // Protocol version; the other packet builders also write 1.
            bytes[1] = 1;
            bytes[2] = 0;
            bytes[3] = 0;
            if(((value & DetailsToUpdate.SerialNumber) > 0))
                bytes[2] |= (byte)Byte2Values.SerialNumber;
            if (((value & DetailsToUpdate.ProbeName) > 0))
                bytes[2] |= (byte)Byte2Values.ProbeName;
            if (((value & DetailsToUpdate.Readings) > 0))
            {
                // Asking for sensor 1 temperature always requests both sensors' temperatures;
                // nothing here requests sensor 2's alone.
                bytes[2] |= (byte)Byte2Values.Sensor1Temperature;
                bytes[2] |= (byte)Byte2Values.Sensor2Temperature;
            }
            if (((value & DetailsToUpdate.HighLimit1) > 0))
                bytes[2] |= (byte)Byte2Values.Sensor1HighLimit;
            if (((value & DetailsToUpdate.LowLimit1) > 0))
                bytes[2] |= (byte)Byte2Values.Sensor1LowLimit;
            if (((value & DetailsToUpdate.Trim1) > 0))
                bytes[2] |= (byte)Byte2Values.Sensor1Trim;
            if (((value & DetailsToUpdate.FirmwareVersion) > 0))
                bytes[3] |= (byte)Byte3Values.FirmwareVersion;
            if (((value & DetailsToUpdate.Cal1) > 0))
                bytes[3] |= (byte)Byte3Values.Cal1;
            if (((value & DetailsToUpdate.Cal2) > 0))
                bytes[3] |= (byte)Byte3Values.Cal2;
            if (((value & DetailsToUpdate.Cal3) > 0))
                bytes[3] |= (byte)Byte3Values.Cal3;
            if (((value & DetailsToUpdate.HighLimit2) > 0))
                bytes[2] |= (byte)Byte2Values.Sensor2HighLimit;
            if (((value & DetailsToUpdate.LowLimit2) > 0))
                bytes[3] |= (byte)Byte3Values.Sensor2LowLimit;
            if (((value & DetailsToUpdate.Trim2) > 0))
                bytes[3] |= (byte)Byte3Values.Sensor2Trim;
            if (((value & DetailsToUpdate.BatteryCondition) > 0))
                bytes[3] |= (byte)Byte3Values.BatteryCondition;
            if (((value & DetailsToUpdate.ProbeType) > 0))
            {
                bytes[3] |= (byte)Byte3Values.TypesAndUnits;
            }            
            // Bytes 122 to 125 carry the caller's sequence number so replies can be matched. They
            // lie inside the checksummed range, so this write must come before the CRC.
            CopyArray(BitConverter.GetBytes(sequenceNo), 0, bytes, PacketOffsets.UserDefined, 4);
            
            CopyArray(BitConverter.GetBytes(GetChecksum(bytes)), 0, bytes, PacketOffsets.Checksum, 2);
            
            return bytes;
        }

        /// <summary>
        /// Fetches a byte array representing this packet
        /// </summary>
        /// <param name="value">The parameters that should be included in this packet</param>
        /// <param name="sequenceNo">The current sequence number</param>
        /// <returns>An array representing this packet</returns>
        public byte[] GetServerGetResponse(DetailsToUpdate value, int sequenceNo)
        {
            // Reuses the set packet with current readings, then changes the command to 1 and adds
            // the type/units bytes. These writes make the checksum stored inside
            // GetSetInformationStructure stale, so it is computed again below.
            byte[] bytes = GetSetInformationStructure(value, sequenceNo, true);
            bytes[0] = 1;
            // The set packet never writes the type/units bytes.
            bytes[(int)PacketOffsets.Sensor1TypeUnits] = MakeTypeAndUnits(Sensor1Type, Sensor1Units);
            bytes[(int)PacketOffsets.Sensor2TypeUnits] = MakeTypeAndUnits(Sensor2Type, Sensor2Units);
            CopyArray(BitConverter.GetBytes(GetChecksum(bytes)), 0, bytes, PacketOffsets.Checksum, 2);
            return bytes;
        }

        /// <summary>
        /// Array.Copy throws when length runs past either array, so each field's length must fit
        /// before the next offset.
        /// </summary>
        internal static void CopyArray(byte[] value, int offset, byte[] destination, PacketOffsets location, int length)
        {
            Array.Copy(value, offset, destination, (int)location, length);
        }

        /// <summary>
        /// Fetches a byte array representing which information to set and what should be set
        /// </summary>
        /// <param name="value">The parameters that should be included</param>
        /// <param name="sequenceNo">The sequence number to include in the packet</param>
        /// <returns>An array of bytes which should be sent to the device</returns>
        [Browsable(false)]
        public byte[] GetSetInformationStructure(DetailsToUpdate value, int sequenceNo)
        {
            return GetSetInformationStructure(value, sequenceNo, false);
        }

        /// <summary>
        /// Fetches a byte array representing which information to set and what should be set,
        /// optionally including the current sensor readings
        /// </summary>
        [Browsable(false)]
        public byte[] GetSetInformationStructure(DetailsToUpdate value, int sequenceNo, bool setCurrentReadings)
        {
            // A new array is all zeros, so every field not selected below goes out as zeros.
            byte[] bytes = new byte[packetSize];
            // set transmission packet bits
            bytes[0] = 2;               // this is a SetProbeInformation packet
            bytes[1] = 1;               // this version is 1
            if ((value & DetailsToUpdate.ProbeName) > 0)
            {
                bytes[2] |= (byte)Byte2Values.ProbeName;
                // A null name is skipped and its 20-byte slot stays zero. Longer names are cut to
                // 20 ASCII bytes with no terminator, and Encoding.ASCII turns non-ASCII characters
                // into '?'.
                if (Sensor1Name != null)
                {
                    byte[] buffer = Encoding.ASCII.GetBytes(Sensor1Name);
                    byte lengthOfBytes = (byte)buffer.GetLength(0);
                    if (lengthOfBytes > 20)
                        lengthOfBytes = 20;
                    CopyArray(buffer, 0, bytes, PacketOffsets.Sensor1ProbeName, lengthOfBytes);
                }
                if (Sensor2Name != null)
                {
                    byte[] buffer = Encoding.ASCII.GetBytes(Sensor2Name);
                    byte lengthOfBytes = (byte)buffer.GetLength(0);
                    if (lengthOfBytes > 20)
                        lengthOfBytes = 20;
                    CopyArray(buffer, 0, bytes, PacketOffsets.Sensor2ProbeName, lengthOfBytes);
                }
            }
            if ((value & DetailsToUpdate.SerialNumber) > 0)
            {
                bytes[2] |= (byte)Byte2Values.SerialNumber;
                // SerialNumber must not be null, or Encoding.GetBytes throws
                // ArgumentNullException. Only 9 bytes are sent: "ABC1234567" goes out as
                // "ABC123456".
                byte[] buffer = Encoding.ASCII.GetBytes(SerialNumber);
                int length = buffer.Length;
                if (length > 9) length = 9;
                // initialise to zero
                for (int i = 0; i < 9; i++) bytes[(int)PacketOffsets.SerialNumber + i] = 0;
                CopyArray(buffer, 0, bytes, PacketOffsets.SerialNumber, length);
            }
            if ((value & DetailsToUpdate.HighLimit1) > 0)
            {
                bytes[2] |= (byte)Byte2Values.Sensor1HighLimit;
                CopyArray(MakeTemperatureArray(Sensor1HighLimit), 0, bytes, PacketOffsets.Sensor1HighLimit, 4);
            }

            if ((value & DetailsToUpdate.LowLimit1) > 0)
            {
                bytes[2] |= (byte)Byte2Values.Sensor1LowLimit;
                CopyArray(MakeTemperatureArray(Sensor1LowLimit), 0, bytes, PacketOffsets.Sensor1LowLimit, 4);
            }
            if ((value & DetailsToUpdate.Trim1) > 0)
            {
                bytes[2] |= (byte)Byte2Values.Sensor1Trim;
                CopyArray(MakeTemperatureArray(Sensor1Trim), 0, bytes, PacketOffsets.Sensor1Trim, 4);
                // The trim date travels with the trim, as seconds since 1 January 2005.
                CopyArray(BitConverter.GetBytes(MakeDateTime(Sensor1TrimDate)), 0, bytes, PacketOffsets.Sensor1TrimDate, 4);
            }

            if ((value & DetailsToUpdate.HighLimit2) > 0)
            {
                bytes[2] |= (byte)Byte2Values.Sensor2HighLimit;
                CopyArray(MakeTemperatureArray(Sensor2HighLimit), 0, bytes, PacketOffsets.Sensor2HighLimit, 4);
            }
            if ((value & DetailsToUpdate.LowLimit2) > 0)
            {
                bytes[3] |= (byte)Byte3Values.Sensor2LowLimit;
                CopyArray(MakeTemperatureArray(Sensor2LowLimit), 0, bytes, PacketOffsets.Sensor2LowLimit, 4);
            }

            if ((value & DetailsToUpdate.Trim2) > 0)
            {
                bytes[3] |= (byte)Byte3Values.Sensor2Trim;
                CopyArray(MakeTemperatureArray(Sensor2Trim), 0, bytes, PacketOffsets.Sensor2Trim, 4);
                CopyArray(BitConverter.GetBytes(MakeDateTime(Sensor2TrimDate)), 0, bytes, PacketOffsets.Sensor2TrimDate, 4);
            }
            // Each calibration block writes the shared ProbeCalDate from the same CalibratedAt, so
            // any mix of Cal1 to Cal3 leaves one consistent date.
            if ((value & DetailsToUpdate.Cal1) > 0)
            {
                bytes[3] |= (byte)Byte3Values.Cal1;
                CopyArray(MakeCalValue(Cal1), 0, bytes, PacketOffsets.Cal1, 4);
                CopyArray(BitConverter.GetBytes(MakeDateTime(CalibratedAt)), 0, bytes, PacketOffsets.ProbeCalDate, 4);
            }
            if ((value & DetailsToUpdate.Cal2) > 0)
            {
                bytes[3] |= (byte)Byte3Values.Cal2;
                CopyArray(MakeCalValue(Cal2), 0, bytes, PacketOffsets.Cal2, 4);
                CopyArray(BitConverter.GetBytes(MakeDateTime(CalibratedAt)), 0, bytes, PacketOffsets.ProbeCalDate, 4);
            }
            if ((value & DetailsToUpdate.Cal3) > 0)
            {
                bytes[3] |= (byte)Byte3Values.Cal3;
                CopyArray(MakeCalValue(Cal3), 0, bytes, PacketOffsets.Cal3, 4);
                CopyArray(BitConverter.GetBytes(MakeDateTime(CalibratedAt)), 0, bytes, PacketOffsets.ProbeCalDate, 4);
            }
            // Readings have no flag bits. When not requested, bytes 54 to 57 and 74 to 77 stay
            // zero.
            if (setCurrentReadings)
            {
                CopyArray(MakeTemperatureArray(Sensor1Reading), 0, bytes, PacketOffsets.Sensor1Reading, 4);
                CopyArray(MakeTemperatureArray(Sensor2Reading), 0, bytes, PacketOffsets.Sensor2Reading, 4);
            }
            CopyArray(BitConverter.GetBytes(sequenceNo), 0, bytes, PacketOffsets.UserDefined, 4);

            // Last write; the CRC covers everything above, including the sequence number.
            CopyArray(BitConverter.GetBytes(GetChecksum(bytes)), 0, bytes, PacketOffsets.Checksum, 2);

            return bytes;
        }
        /// <summary>
        /// CRC16 with reflected polynomial 0xA001, initial value 0 and a final complement. Each
        /// byte is fed least significant bit first.
        /// </summary>
        internal static class Crc16
        {
            public static ushort ComputeChecksum(byte[] bytes, int numberOfBytesToCheckSum)
            {
                ushort crc = 0;
                for (int i = 0; i < numberOfBytesToCheckSum; i++)
                {
                    CalculateCRC(bytes[i], ref crc);
                }
                // The complement keeps only the low 16 bits; a running CRC of 0x1234 returns
                // 0xEDCB.
                return (ushort)~crc;
            }

            private static void CalculateCRC(byte p, ref ushort crc)
            {
                    int i;
                    uint workingCRC = crc;
                    uint localp = p;
                    for (i = 0; i < 8; i++)
                    {
                        // Bit 0 of CRC xor data decides the feedback. The shift by 15 only keeps
                        // the flag nonzero, and its value is never used.
                        uint shouldXOR = ((workingCRC ^ localp) & 0x0001) << 15;
                        localp >>= 1;
                        workingCRC >>= 1;
                        if (shouldXOR != 0)
                        {
                            workingCRC ^= 0xA001;
                        }
                    }
                    crc = (ushort)workingCRC;
               
            }

            /// <summary>
            /// Low byte first, the same order BitConverter writes on little-endian hardware.
            /// </summary>
            public static byte[] ComputeChecksumBytes(byte[] bytes, int numberOfBytesToCheckSum)
            {
                ushort crc = ComputeChecksum(bytes, numberOfBytesToCheckSum);
                byte[] returnBytes = new byte[2];
                returnBytes[0] = (byte)(crc & 0xFF);
                returnBytes[1] = (byte)(crc >> 8);
                return returnBytes;
            }
            
        }

        /// <summary>
        /// The stored checksum is excluded, so a packet matches when bytes 126 to 127 equal the CRC
        /// of bytes 0 to 125.
        /// </summary>
        internal static ushort GetChecksum(byte[] store)
        {
            return Crc16.ComputeChecksum(store, packetSize - 2);
        }

        /// <summary>
        /// Converts a calibration value to an array of 4 bytes
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The converted value as 4 bytes</returns>
        private static byte[] MakeCalValue(decimal value)
        {
            // Offset by 300 and scaled by 100000, as for temperatures, so 1.25 becomes 30125000.
            // Callers copy only the low 4 of these 8 bytes, which on little-endian hardware hold
            // the value for inputs from -300 up to about 42649.67.
            ulong calculated = (ulong)((value + 300.0M) * 100000.0M);
            return BitConverter.GetBytes(calculated);
        }

        /// <summary>
        /// Converts one of the internal values to a network representation
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The value as a network representable value</returns>
        private static uint MakeDateTime(DateTime value)
        {
            // Whole seconds since midnight on 1 January 2005; for example 2 January 2005 00:00
            // gives 86400. Fractions of a second are dropped.
            return (uint)(value - new DateTime(2005,1,1)).TotalSeconds;
        }

        /// <summary>
        /// Converts a network representation of a date time to a PC representation 
        /// </summary>
        /// <param name="value">The network bit representation of the DateTime</param>
        /// <returns>The equivalent DateTime for the provided network bit representation</returns>
        private static DateTime MakePcDateTime(uint value)
        {
            // Inverse of MakeDateTime: 86400 gives 2 January 2005.
            return new DateTime(2005,1,1) + new TimeSpan(0, 0, (int)value);
        }

        /// <summary>
        /// Given a string, this will filter the serial number so that punctuation, whitespace
        /// etc is removed.
        /// </summary>
        /// <param name="p">The string to filter</param>
        /// <returns>The string holding only letters and digits</returns>
        private static string EnsureSerialNoCharsOnly(string p)
        {
            StringBuilder builder = new StringBuilder();
            // Keeps only ASCII letters and digits, so "AB-12 3" becomes "AB123". A null string
            // throws.
            foreach (char character in p)
            {
                if ((character >= '0' && character <= '9') ||
                    (character >= 'A' && character <= 'Z') ||
                    (character >= 'a' && character <= 'z'))
                {
                    builder.Append(character);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Parses the returned bytes that represent various details about the device and 
        /// makes these details available through the properties
        /// </summary>
        /// <param name="value">The value to parse</param>
        [Browsable(false)]
        public void SetRetrieveInformationStructure(byte[] value)
        {
            if (value == null)
                throw new ArgumentNullException("value");
            // Exactly packetSize bytes are required, because fields are read at fixed offsets up
            // to 127.
            if (value.Length != packetSize)
                throw new ArgumentException("the array must be " + packetSize + " bytes in length", "value");
            // Reads the 9-byte serial, strips NUL padding, then filters it. A serial that is empty
            // after filtering becomes "NO SERIAL".
            SerialNumber = EnsureSerialNoCharsOnly(Encoding.ASCII.GetString(value, (int)PacketOffsets.SerialNumber, 9).Trim(new char[] { '\0' }));
            if (String.IsNullOrEmpty(SerialNumber))
                SerialNumber = "NO SERIAL";
            // NUL padding is trimmed, so a short name comes back at its true length.
            Sensor1Name = Encoding.ASCII.GetString(value, (int)PacketOffsets.Sensor1ProbeName, 20).Trim(new char[] { '\0' });
            Sensor2Name = Encoding.ASCII.GetString(value, (int)PacketOffsets.Sensor2ProbeName, 20).Trim(new char[] { '\0' });
            Sensor1Reading = ConvertToTemperature(value, PacketOffsets.Sensor1Reading);
            Sensor1HighLimit = ConvertToTemperature(value, PacketOffsets.Sensor1HighLimit);
            Sensor1LowLimit = ConvertToTemperature(value, PacketOffsets.Sensor1LowLimit);
            Sensor1Trim = ConvertToTemperature(value, PacketOffsets.Sensor1Trim);
            Sensor1TrimDate = MakePcDateTime(BitConverter.ToUInt32(value, (int)PacketOffsets.Sensor1TrimDate));
            Sensor2Reading = ConvertToTemperature(value, PacketOffsets.Sensor2Reading);
            Sensor2HighLimit = ConvertToTemperature(value, PacketOffsets.Sensor2HighLimit);
            Sensor2LowLimit = ConvertToTemperature(value, PacketOffsets.Sensor2LowLimit);
            Sensor2Trim = ConvertToTemperature(value, PacketOffsets.Sensor2Trim);
            Sensor2TrimDate = MakePcDateTime(BitConverter.ToUInt32(value, (int)PacketOffsets.Sensor2TrimDate));
            // The low 13 bits of the word at 94 are millivolts: 0x4F3C & 0x1FFF = 3900, which is
            // 3.9 V. The top 3 bits are the charger state read below.
            BatteryVoltage = (BitConverter.ToUInt16(value, (int)PacketOffsets.BatteryVolts) & 0x1FFF) / 1000.0M;
            BatteryTemperature = ConvertToTemperature(value, PacketOffsets.BatteryTemp);
            // Passing BatteryVolts (94) makes ConvertToChargingState read byte 95.
            StateOfCharger = ConvertToChargingState(value, PacketOffsets.BatteryVolts);
            Cal1 = ConvertToCal(value, PacketOffsets.Cal1);
            Cal2 = ConvertToCal(value, PacketOffsets.Cal2);
            Cal3 = ConvertToCal(value, PacketOffsets.Cal3);
            // Goes through the property, so calibrationBytes is refreshed and the event raised
            // only when the date differs.
            CalibratedAt = MakePcDateTime(BitConverter.ToUInt32(value, (int)PacketOffsets.ProbeCalDate));
            // The four single bytes map to major, minor, build and revision.
            FirmwareVersion = new Version(value[116], value[117], value[118], value[119]);
            // High nibble is the type and low nibble the units, so 0x21 gives type 2 and units 1.
            // The backing fields are set directly.
            sensor1Type = (SensorTypes)((value[(int)PacketOffsets.Sensor1TypeUnits] & 0xF0) >> 4);
            sensor1Units = (Units)((value[(int)PacketOffsets.Sensor1TypeUnits] & 0x0F));
            sensor2Type = (SensorTypes)((value[(int)PacketOffsets.Sensor2TypeUnits] & 0xF0) >> 4);
            sensor2Units = (Units)((value[(int)PacketOffsets.Sensor2TypeUnits] & 0x0F));
            SequenceNumber = BitConverter.ToInt32(value, (int)PacketOffsets.UserDefined);
            // Computed after every field is parsed, so all properties are filled even when
            // ChecksumValid ends up false. Callers must test ChecksumValid before trusting them.
            _checksum = GetChecksum(value);
            ChecksumValid = BitConverter.ToUInt16(value, (int)PacketOffsets.Checksum) == _checksum; 
        }

        internal DateTime Sensor2TrimDate
        {
            get { return sensor2TrimDate; }
            set 
            { 
                sensor2TrimDate = value;
                OnPropertyChanged("Sensor2TrimDate");
            }
        }
        internal DateTime Sensor1TrimDate
        {
            get { return sensor1TrimDate; }
            set 
            { 
                sensor1TrimDate = value;
                OnPropertyChanged("Sensor1TrimDate");
            }
        }

            
        /// <summary>
        /// Converts the value provided to a ChargingState.  This stops the provided values from
        /// becoming invalid charging states
        /// </summary>
        private static ChargingState ConvertToChargingState(byte[] value, PacketOffsets p)
        {
            // Masking with 0xE0 keeps bits 5 to 7 of the byte after the given offset, so the
            // result is always one of the eight defined ChargingState values.
            return (ChargingState)(value[(int)p + 1] & 0xE0);
        }

        int sequenceNumber;
        /// <summary>
        /// A number that is unique for each message between server and mobile device.  This is
        /// used to track retries, and changes made.  Note, this number will wrap back to 0.
        /// </summary>
        public int SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        private static decimal ConvertToCal(byte[] value, PacketOffsets position)
        {
            // Inverse of MakeCalValue: 30125000 gives 1.25.
            decimal calDecimal = BitConverter.ToUInt32(value, (int)position);
            calDecimal /= 100000;
            calDecimal -= 300;
            return calDecimal;
        }

        public decimal Cal1
        {
            get { return cal1; }
            set { cal1 = value; OnPropertyChanged("Cal1"); }
        }
        public decimal Cal2
        {
            get { return cal2; }
            set { cal2 = value; OnPropertyChanged("Cal2"); }
        }
        public decimal Cal3
        {
            get { return cal3; }
            set { cal3 = value; OnPropertyChanged("Cal3"); }
        }
        public decimal BatteryTemperature
        {
            get { return batteryTemperature; }
            set { batteryTemperature = value;OnPropertyChanged("BatteryTemperature"); }
        }
        public ChargingState StateOfCharger
        {
            get { return stateOfCharger; }
            set { stateOfCharger = value; OnPropertyChanged("StateOfCharger"); }
        }
        public decimal BatteryVoltage
        {
            get { return batteryVoltage; }
            set { batteryVoltage = value; OnPropertyChanged("BatteryVoltage"); }
        }
        public string Sensor1Name
        {
            get { return probeName; }
            set { probeName = value; OnPropertyChanged("Sensor1Name"); }
        }
        public string Sensor2Name
        {
            get { return sensor2Name; }
            set { sensor2Name = value; OnPropertyChanged("Sensor2Name"); }
        }

        /// <summary>
        /// Converts the provided bytes to a temperature, checking for open circuit and CJC error
        /// values also
        /// </summary>
        /// <param name="value">The value fetched from the device</param>
        /// <param name="position">The position to convert from</param>
        /// <returns>The converted reading, flagged as an open circuit or CJC error where the
        /// device reported one</returns>
        private static BlueTherm_Library.DecimalReading ConvertToTemperature(byte[] value, PacketOffsets position)
        {
            BlueTherm_Library.DecimalReading.ErrorType errorType = BlueTherm_Library.DecimalReading.ErrorType.None;
            int offset = (int)position;
            bool isError = false;
            // FF FF FF FF marks an open circuit and FF FF FF FE a CJC error. The patterns differ
            // only in the last byte, so at most one matches.
            if (value[offset + 0] == 0xFF &&
                value[offset + 1] == 0xFF &&
                value[offset + 2] == 0xFF &&
                value[offset + 3] == 0xFF)
            {
                errorType = BlueTherm_Library.DecimalReading.ErrorType.OpenCircuit;
                isError = true;
            }
            if (value[offset + 0] == 0xFF &&
                value[offset + 1] == 0xFF &&
                value[offset + 2] == 0xFF &&
                value[offset + 3] == 0xFE)
            {
                isError = true;
                errorType = BlueTherm_Library.DecimalReading.ErrorType.CJCError;
            }

            // A temperature is still computed from marker bytes (42649.67295 for an open circuit),
            // so readers must check the error flag. A normal value such as 32550000 gives 25.5.
            decimal temperature = BitConverter.ToUInt32(value, offset);
            temperature /= 100000;
            temperature -= 300;
            return new BlueTherm_Library.DecimalReading(temperature, isError, errorType);
        }

        /// <summary>
        /// Converts a decimal from a value in Celsius to an array of 4 bytes
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The converted value as 4 bytes</returns>
        private static byte[] MakeTemperatureArray(decimal value)
        {
            // Same encoding as MakeCalValue: 25.5 °C becomes 32550000, and callers copy only the
            // low 4 bytes.
            ulong calculated = (ulong)((value + 300.0M) * 100000.0M);
            return BitConverter.GetBytes(calculated);
        }

        /// <summary>
        /// Packs the SensorTypes and Units for a Sensor nicely into one byte so they can be
        /// placed neatly in the byte array
        /// </summary>
        /// <param name="sensorTypes">The type of the sensor</param>
        /// <param name="units">The units for the sensor</param>
        /// <returns>The sensor type packed into bits 4-7 and the units into bits 0-3</returns>
        private static byte MakeTypeAndUnits(SensorTypes sensorTypes, Units units)
        {
            // Each argument must be 0 to 15 to stay in its nibble; type 2 with units 1 packs to
            // 0x21.
            int value = 0;
            value += (int)sensorTypes << 4;
            value += (int)units;
            return (byte)value;
        }

        /// <summary>
        /// If a property changes, this event will occur. The second argument is the name of the changed property
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
