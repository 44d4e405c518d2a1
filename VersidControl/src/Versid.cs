using System;
using System.ComponentModel;
using System.Globalization;
using OpenNETCF.IO.Serial;

namespace VersidControl
{
    /// <summary>
    /// Component that communicates with a Versid temperature readout over a serial port.
    /// </summary>
    public class Versid :
 System.ComponentModel.Component
    {
        #region VersidSensor

        /// <summary>
        /// Only TYPEK has a conversion table loaded.
        /// </summary>
        public enum VersidSensor
        {
            TYPEK,
            TYPEJ,
            TYPET,
            TYPEE
        };
        #endregion

        #region VersidSensorMask

        /// <summary>
        /// These are bit flags combined into the byte sent after 'E'. VSENS1 to VSENS4 select
        /// channels, VSENSI selects the internal temperature, and VSENSB selects the battery.
        /// </summary>
        public enum VersidSensorMask
        {
            VSENS1 = 1,
            VSENS2 = 2,
            VSENS3 = 4,
            VSENS4 = 8,
            VSENSI = 16,
            VSENSB = 32
        };

        #endregion

        #region VersidType

        public enum VersidType
        {
            VERSIDUNKNOWN = 0,
            VERSIDMT20 = 100,
            VERSIDST40 = 200,
            VERSIDHT10 = 300,
            VERSIDYT10 = 400,
            VERSIDST10 = 500
        };

        #endregion VersidType

        #region Class variables

        /// <summary>
        /// This is shared across all instances. Both counters are changed without locking.
        /// </summary>
        private static int NextInstanceID = 0;
        private static long ClassInstanceCount = 0;
        public readonly int InstanceID;
        #endregion

        #region VersidErrors

        /// <summary>
        /// Only VNOERROR (1) indicates success. VSERIALERROR is 0, and every failure is 0 or
        /// negative, so callers test for a result above 0 or equal to 1.
        /// </summary>
        public enum VersidErrors
        {
            VALREADYOPEN = -13,
            VINVALIDSENS = -12,
            VTCCONVERSION = -11,
            VTYCONVERSION = -9,
            VPORTTIMEOUT = -8,
            VPORTWRITE = -7,
            VCLOSEPORT = -6,
            VOPENPORT = -5,
            VPORT = -4,
            VBADRESP = -3,
            VPORTNOTOPEN = -2,
            VNORESP = -1,
            VSERIALERROR = 0,
            VNOERROR = 1
        };

        #endregion

        #region class variables

        private OpenNETCF.IO.Serial.Port SerialPort;
        private OpenNETCF.IO.Serial.BasicPortSettings bportSettings;
        private byte[] ioBuffer;
        private int ioCount;
        #endregion

        #region variables used for temperature conversions

        /// <summary>
        /// The table sizes must match NumTYPoints and NumTCPoints, which are set again by the
        /// loaders.
        /// </summary>
        private double[] TYDisplayUnits = new double[41];
        private double[] TYFileUnits = new double[41];
        private double[] TCDisplayUnits = new double[165];
        private double[] TCFileUnits = new double[165];
        private int NumTYPoints = 41;
        private int NumTCPoints = 165;
        #endregion

        #region Instance methods

        /// <summary>
        /// Sets up COM1 at 9600 8N1, raises receive and send events after every byte, and fills
        /// both conversion tables. The port is not opened until VersidOpenPort is called.
        /// </summary>
        public Versid()
        {
            InitializeComponent();

            // IDs come from a static counter that is never reused or reset. Neither counter is
            // synchronized, so constructing from several threads at once can repeat an ID.
            InstanceID = NextInstanceID++;

            ClassInstanceCount++;

            bportSettings = new BasicPortSettings();
            bportSettings.BaudRate = BaudRates.CBR_9600;
            bportSettings.Parity = Parity.none;
            bportSettings.StopBits = StopBits.one;
            bportSettings.ByteSize = 8;

            SerialPort = new Port("COM1:", 128, 128);
            SerialPort.Settings = bportSettings;
            SerialPort.DataReceived += new Port.CommEvent(DataReceived);
            SerialPort.RThreshold = 1;
            SerialPort.SThreshold = 1;
            ioBuffer = new byte[81];
            ioCount = 0;
            TCKloaddata();
            Thermloaddata();
        }

        /// <summary>
        /// The finalizer releases the port. VersidClosePort is not called, so DTR and RTS are not
        /// lowered in order here.
        /// </summary>
        ~Versid()
        {
            ClassInstanceCount--;
            SerialPort.Dispose();
        }

        /// <summary>
        /// Disposing the component, as its container or form does, suppresses the finalizer, so
        /// the port is released here instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClassInstanceCount--;
                SerialPort.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens the port to which the Versid is connected and handshakes
        ///        the device into remote mode.  This function must be called prior to
        ///        any other.  No error checking is done to ensure the named port is
        ///        valid.  The VersidIsPortOpen function can be used to determine
        ///        the state of the port.  If this function is called before the 
        ///        serial port is set, the port defaults to: 9600, 8N1.
        /// </summary>
        /// <param name="PortName">
        /// A string containing the port name being used.
        /// </param>
        /// <returns>
        /// 1 = OK
        ///       -13 = the port is already open
        /// </returns>

        public int VersidOpenPort(string PortName)
        {
            // Open raises DTR and then RTS, pausing between steps. Close reverses this order. The
            // docs say these lines move the device between remote and local mode, so keep the
            // order and the pauses paired.
            if (SerialPort.IsOpen)
                return (int)VersidErrors.VALREADYOPEN;

            // The port name can be changed only while the port is closed. The name passed in from
            // the constructor default ("COM1:") is overridden here.
            SerialPort.PortName = PortName;
            SerialPort.Open();
            Delay(50);
            SerialPort.DTREnable = true;
            Delay(50);
            SerialPort.RTSEnable = true;
            Delay(100);
            ioCount = 0;
            return (int)VersidErrors.VNOERROR;
        }

        /// <summary>
        /// Closes the port to which the Versid is connected and puts the device back into
        ///       local mode.  No error checking is done to ensure the named port is valid.
        /// </summary>
        /// <returns>
        /// 1 = OK
        /// </returns>

		public int VersidClosePort()
        {

            // Closing an already closed port still reports VNOERROR.
            if (SerialPort.IsOpen)
            {
                SerialPort.RTSEnable = false;
                Delay(50);
                SerialPort.DTREnable = false;
                Delay(50);
                SerialPort.Close();
                ioCount = 0;
            }

            return (int)VersidErrors.VNOERROR;
        }

        /// <summary>
        /// Function that determines the state of the port the Versid is attached to.
        /// </summary>
        /// <returns>
        /// 1 = port is open
        /// 0 = port is closed
        /// </returns>

		public int VersidIsPortOpen()
        {
            if (SerialPort.IsOpen)
                return (int)VersidErrors.VNOERROR;			// port is open
            else
                return (int)VersidErrors.VSERIALERROR;		// port is not open
        }

        /// <summary>
        /// Returns basic version information about the control.
        /// </summary>
        /// <returns>
        /// The version information string.
        /// </returns>

		public string VersidGetAbout()
        {
            return "Versid .NET Control v1.0b";
        }

        /// <summary>
        /// Pings the readout sensor with an ACK and verifies that it responds.
        /// </summary>
        /// <returns>
        /// 1 = OK and the device responded to ACK
        /// VPORTNOTOPEN = port is not open
        /// VNORESP = no response
        /// VBADRESP = unexpected response
        /// </returns>

		public int VersidACK()
        {
            // The ping is 'A' followed by CR. A reply that starts with 'A' counts as success; any
            // other first byte gives VBADRESP.
            byte[] TxData = new byte[1];
            int numCount = 0;

            if (!SerialPort.IsOpen)
                return (int)VersidErrors.VPORTNOTOPEN;

            ioCount = 0;
            TxData[0] = 0x41;
            // Each Output assignment sends one byte, so the same buffer can be reused for the CR.
            SerialPort.Output = TxData;
            TxData[0] = 0x0D;
            SerialPort.Output = TxData;
            numCount = ReadPort();
            if (numCount > 0)
            {
                if (ioBuffer[0] == 0x41)
                {
                    ioCount = 0;
                    return (int)VersidErrors.VNOERROR;
                }
                else
                {
                    ioCount = 0;
                    return (int)VersidErrors.VBADRESP;
                }
            }
            else
            {
                ioCount = 0;
                return (int)VersidErrors.VNORESP;
            }
        }

        /// <summary>
        /// Queries the Versid to determine model type, serial number, and the firmware
        ///       revision level.
        /// </summary>
        /// <param name="Model">
        /// An integer indicating the model type.
        /// Will be 100, 200, 300, 400 or 500 according to the VersidType enumeration,
        ///	    or will be zero if the model type could not be determined.
        /// </param>
        /// <param name="SerialNo">
        /// A string to receive the Versid serial number.
        /// </param>
        /// <param name="Revision">
        /// A string to receive the firmware revision level.
        /// </param>
        /// <returns>
        /// 1= OK
        /// VPORTNOTOPEN = port is not open
        /// VNORESP = no response
        /// VBADRESP = unexpected response
        /// </returns>

		public int VersidGetInfo(
           out int Model,
           out string SerialNo,
           out string Revision)
        {
            // The defaults below are what the caller sees on every failure path.
            int rc = 0;

            Model = 0;
            SerialNo = "0000000";
            Revision = "0";

            if (!SerialPort.IsOpen)
                return (int)VersidErrors.VPORTNOTOPEN;

            // Any GetModSer failure, including no reply at all, is reported as VBADRESP. A
            // revision failure, by contrast, falls through to VNORESP.
            rc = GetModSer(out Model, out SerialNo);
            if (rc == (int)VersidErrors.VNOERROR)
            {

                rc = GetRevision(out Revision);
                ioCount = 0;
                if (rc == (int)VersidErrors.VNOERROR)
                    return (int)VersidErrors.VNOERROR;
            }
            else
            {
                ioCount = 0;
                return (int)VersidErrors.VBADRESP;
            }
            ioCount = 0;
            return (int)VersidErrors.VNORESP;
        }

        /// <summary>
        /// Queries the Versid for the remaining power left on the internal
        ///        battery.  This is automatically translated to a percentage of
        ///        power left from the measured voltage.
        /// </summary>
        /// <param name="Percent">
        /// An integer which returns the percentage
        /// of battery life remaining.
        /// </param>
        /// <returns>
        /// 1 = OK
        /// VNORESP = no response
        /// </returns>

		public int VersidGetBattery(ref int Percent)
        {
            int rc;
            byte[] TxData = new byte[3];
            double[] Numbers = new double[6];

            ioCount = 0;
            Percent = 0;
            TxData[0] = 0x45;
            TxData[1] = (byte)VersidSensorMask.VSENSB;
            TxData[2] = 0x0D;
            SerialPort.Output = TxData;
            // No IsOpen check is done here. ReadPort returns VPORTNOTOPEN, which is not above 0,
            // so the result becomes VNORESP.
            rc = ReadPort();
            if (rc > 0)
            {
                BreakString(ref Numbers);
                // The battery query sends 'E' followed by the mask byte 0x20 (VSENSB alone).
                // Example: a reply of 0 gives 2*0 + 2.65 = 2.65, then (2.65 - 1.9) / 1.1 ≈ 0.68,
                // which is 68 %. A reply of 2000 gives 6.65, then 4.32, which is clamped to 100 %.
                // Results are capped only at the top; a low enough reply yields a negative
                // percent.
                double V = 2 * (Numbers[0] / 1000) + 2.5 + 0.15;
                V = (V - 1.9) / 1.1;
                if ((int)(V * 100) > 100) V = 1;
                V *= 100;
                Percent = (int)(V);
                rc = (int)VersidErrors.VNOERROR;
            }
            else
                rc = (int)VersidErrors.VNORESP;
            ioCount = 0;
            return rc;
        }

        /// <summary>
        /// Queries the Versid for the internal temperature.  This is
        ///        automatically translated to a floating point value
        ///        in Celsius.
        /// </summary>
        /// <param name="DegC">
        /// A double to receive the internal temperature
        /// in degrees celsius.
        /// </param>
        /// <returns>
        /// 1 = OK
        /// VPORTNOTOPEN = port is not open
        /// VNORESP = no response
        /// VTYCONVERSION = the reading could not be converted
        /// </returns>

		public int VersidGetIntTemp(ref double DegC)
        {
            // The internal-temperature query: 'E' followed by the mask byte 0x10 (VSENSI alone)
            // and a carriage return. The first number in the reply is divided by 1000 and run
            // through the T/Y table. DegC keeps -999.9 unless the conversion succeeds. If ReadPort
            // fails, its negative code (VNORESP or VPORTNOTOPEN) is returned unchanged.
            int rc;
            byte[] TxData = new byte[3];
            double[] Numbers = new double[6];
            double mV;

            ioCount = 0;
            DegC = -999.9;
            mV = 0;
            TxData[0] = 0x45;
            TxData[1] = (byte)VersidSensorMask.VSENSI;
            TxData[2] = 0x0D;
            SerialPort.Output = TxData;
            rc = ReadPort();
            if (rc > 0)
            {
                BreakString(ref Numbers);
                mV = Numbers[0];
                // The thermistor table is in the same scale as the reading divided by 1000, so
                // this division must stay in step with TYFileUnits.
                mV = mV / 1000;
                // Numbers[0] serves as both the input slot and the output slot. Its value is
                // copied into mV before the call, so overwriting it is harmless.
                rc = TYmV2Temp(mV, ref Numbers[0]);
                if (rc == 1)
                {
                    rc = (int)VersidErrors.VNOERROR;
                    DegC = Numbers[0];
                }
                else
                    rc = (int)VersidErrors.VTYCONVERSION;
            }
            ioCount = 0;
            return rc;
        }

        /// <summary>
        /// Queries the Versid for the temperature of channel 1.  This is
        ///        automatically translated to a floating point value
        ///        in Celsius.
        /// </summary>
        /// <param name="DegC">
        /// A double to receive the channel temperature
        /// in degrees celsius.
        /// </param>
        /// <returns>
        /// OK
        /// VPORTNOTOPEN = port is not open
        /// VNORESP = no response
        /// </returns>
		public int VersidGetSensor1(ref double DegC)
        {
            int i, sensorMask;
            double[] RdBuffer = new double[6];
            DegC = -999.9;

            // VSENSI is included here too, although VersidGetReading adds it anyway. Only VSENS1
            // is selected, so the result is in RdBuffer[0].
            sensorMask = (int)(VersidSensorMask.VSENS1 | VersidSensorMask.VSENSI);
            RdBuffer[0] = -777.7;	// temp to see if something went wrong
            i = VersidGetReading(sensorMask, ref RdBuffer);
            if (i > 0)
            {
                DegC = RdBuffer[0];
                i = (int)VersidErrors.VNOERROR;
            }
            else
            {
                // This marker is written only to the local buffer; the caller sees DegC = -999.9
                // and the negative code.
                RdBuffer[0] = -888.8;		// signal an error occurred
            }
            ioCount = 0;
            return i;
        }

        /// <summary>
        /// Queries the Versid for the temperature of channel 2.  This is
        ///        automatically translated to a floating point value
        ///        in Celsius.
        /// </summary>
        /// <param name="DegC">
        /// A double to receive the channel temperature
        /// in degrees celsius.
        /// </param>
        /// <returns>
        /// 1 = OK
        /// VPORTNOTOPEN = port is not open
        /// VNORESP = no response
        /// </returns>

		public int VersidGetSensor2(out double DegC)
        {
            int i, sensorMask;
            double[] RdBuffer = new double[6];
            DegC = -999.9;

            // Only VSENS2 is selected, so channel 2's reading comes back in RdBuffer[0], not
            // RdBuffer[1].
            sensorMask = (int)(VersidSensorMask.VSENS2 | VersidSensorMask.VSENSI);
            RdBuffer[0] = -777.7;	// temp to see if something went wrong
            i = VersidGetReading(sensorMask, ref RdBuffer);
            if (i > 0)
            {
                DegC = RdBuffer[0];
                i = (int)VersidErrors.VNOERROR;
            }
            else
            {
                RdBuffer[0] = -888.8;
            }
            ioCount = 0;
            return i;
        }

        /// <summary>
        /// Converts a temperature measurement from Celsius to Fahrenheit.
        /// </summary>
        /// <param name="DegC">
        /// Temperature value in Celsius.
        /// </param>
        /// <returns>
        /// The temperature in Fahrenheit.
        /// </returns>

		public double VersidCToF(double DegC)
        {
            return (1.8 * DegC) + 32;
        }

        /// <summary>
        /// Converts a temperature measurement from Fahrenheit to Celsius.
        /// </summary>
        /// <param name="DegF">
        /// Temperature value in Fahrenheit.
        /// </param>
        /// <returns>
        /// The temperature in Celsius.
        /// </returns>

		public double VersidFToC(double DegF)
        {
            // 0.5555555555555556 is 5/9, so 212 °F gives 100 °C.
            return (0.5555555555555556 * (DegF - 32));
        }

        /// <summary>
        /// Gets the T/Y sensor type.
        /// </summary>
        /// <returns>
        /// The T/Y sensor as specified by the VersidSensor enumeration.
        /// </returns>

		public int VersidGetSensorType()
        {
            // Always reports type K. This matches the only thermocouple table that is loaded.
            return ((int)VersidSensor.TYPEK);
        }

        #endregion

        #region Private methods

        #region Serial I/O Methods

        /// <summary>
        /// Runs on the port's receive event, with RThreshold set to 1. It appends whatever is
        /// queued to ioBuffer starting at ioCount. Every command clears ioCount first, so each
        /// reply starts at ioBuffer[0]. ioBuffer holds 81 bytes and this loop has no bound check,
        /// so a reply is expected to fit.
        /// </summary>
        private void DataReceived()
        {
            int numChars;
            byte[] rdBuffer;

            numChars = SerialPort.InBufferCount;
            if (numChars > 0)
            {
                rdBuffer = SerialPort.Input;
                for (int i = ioCount; i < ioCount + numChars; i++)
                {
                    ioBuffer[i] = rdBuffer[i - ioCount];
                }
                ioCount = ioCount + numChars;
            }
        }

        /// <summary>
        /// Queries the Versid to determine model type and serial number.
        /// </summary>
        /// <param name="Model">
        /// An integer indicating the model type.
        /// Will be 100, 200, 300, 400 or 500 according to the VersidType enumeration,
        ///	    or will be zero if the model type could not be determined.
        /// </param>
        /// <param name="SerialNo">
        /// A string to receive the Versid serial number.
        /// </param>
        /// <returns>
        /// 1= OK
        /// VNORESP = no response
        /// VBADRESP = unexpected response
        /// </returns>
        private int GetModSer(out int Model, out string SerialNo)
        {
            // The reply to 'D' is handled as follows. The first byte is an ASCII digit '1' to '5',
            // which maps to model 100 to 500; any other byte gives model 0 but still counts as
            // success. The serial number starts at offset 4 and runs up to CR.
            byte[] TxData = new byte[2];
            char[] buf = new char[15];
            int numCount;
            int i;
            
            Model = 0;
            SerialNo = "";
            ioCount = 0;
            TxData[0] = 0x44;		// 'D'
            TxData[1] = 0x0D;
            SerialPort.Output = TxData;
            numCount = ReadPort();
            if (numCount > 0)
            {
                if (ioBuffer[0] == 0x31)
                    Model = (int)VersidType.VERSIDMT20;
                else if (ioBuffer[0] == 0x32)
                    Model = (int)VersidType.VERSIDST40;
                else if (ioBuffer[0] == 0x33)
                    Model = (int)VersidType.VERSIDHT10;
                else if (ioBuffer[0] == 0x34)
                    Model = (int)VersidType.VERSIDYT10;
                else if (ioBuffer[0] == 0x35)
                    Model = (int)VersidType.VERSIDST10;
                else
                    Model = (int)VersidType.VERSIDUNKNOWN;
                // If there is no CR within 15 characters after offset 4, the method returns
                // VBADRESP and SerialNo stays empty. ioCount is not cleared on that path;
                // VersidGetInfo clears it.
                for (i = 0; i < 15; i++)
                {
                    buf[i] = (char)ioBuffer[i + 4];
                    if (buf[i] == 13)			// end of the number
                        break;
                }
                if (i >= 15)				// bad response
                    return (int)VersidErrors.VBADRESP;
                // The CR is replaced with NUL. The string is still built from all 15 chars, so the
                // NUL and any later slots remain inside SerialNo.
                buf[i] = '\0';
                ioCount = 0;
                SerialNo = new string(buf);
                return (int)VersidErrors.VNOERROR;
            }
            ioCount = 0;
            return (int)VersidErrors.VNORESP;
        }

        /// <summary>
        /// Retrieves only the firmware revision level.
        /// </summary>
        /// <param name="Revision">
        /// A string to receive the firmware revision level.
        /// </param>
        /// <returns>
        /// 1 = OK
        /// </returns>
        private int GetRevision(out string Revision)
        {
            // The reply to 'V' is read starting at offset 1, up to CR, with at most 14 characters.
            // A missing reply returns VSERIALERROR (0), not VNORESP.
            byte[] TxData = new byte[2];
            char[] buf = new char[14];
            int numCount;
            int i;

            Revision = "";
            ioCount = 0;
            TxData[0] = 0x56;		// 'V'
            TxData[1] = 0x0D;
            SerialPort.Output = TxData;
            numCount = ReadPort();
            if (numCount > 0)
            {
                // The same 14-char CR search used for the serial number. If no CR is found, the
                // result is VBADRESP.
                for (i = 0; i < 14; i++)
                {
                    buf[i] = (char)ioBuffer[i + 1];
                    if (buf[i] == 13)			// end of the number
                        break;
                }
                if (i == 14)				// bad response
                {
                    ioCount = 0;
                    return (int)VersidErrors.VBADRESP;
                }
                buf[i] = '\0';
                Revision = new string(buf);
            }
            else
            {
                ioCount = 0;
                Revision = "";
                return (int)VersidErrors.VSERIALERROR;
            }
            ioCount = 0;
            return (int)VersidErrors.VNOERROR;
        }

        /// <summary>
        /// This is a busy-wait on Environment.TickCount (milliseconds). It holds the calling thread
        /// and the CPU for the full time, and waits at least MSeconds + 1 ms because the test is
        /// &lt;=.
        /// </summary>
        private void Delay(int MSeconds)
        {
            long oldtime, currtime;
            oldtime = currtime = Environment.TickCount;
            do
            {
                currtime = Environment.TickCount;
            } while (currtime - oldtime <= MSeconds);
        }

        /// <summary>
        /// This function waits up to two seconds for the Versid to start responding,
        ///		then collects response characters until a carriage return (0x0D) is
        ///		received.  The read timeout between characters is 200 milliseconds.
        ///	</summary>
        ///	<returns>
        ///	The number of characters read into the response buffer.
        ///	</returns>
        private int ReadPort()
        {
            // The wait has two phases. First, it waits up to 2000 ms for any byte. Then it waits
            // until the last byte received is CR (13), restarting a 200 ms quiet window every time
            // the count grows. ioCount is advanced only by the DataReceived handler, so this loop
            // depends on that event running on another thread.
            long oldtime, currtime;
            int numChar;
            int oldnumChars;
            bool exitFlag = false;

            // The return values overlap with a byte count: VPORTNOTOPEN (-2) and VNORESP (-1) are
            // negative, so callers test for a result above 0.
            if (!SerialPort.IsOpen)
                return (int)VersidErrors.VPORTNOTOPEN;

            oldtime = currtime = Environment.TickCount;
            do
            {
                numChar = ioCount;
                if (numChar > 0)
                {
                    // currtime is pushed past the limit so the do-while ends on the next check;
                    // exitFlag records that the loop ended because data arrived and not because
                    // time ran out.
                    currtime = oldtime + 2000L + 5L;
                    exitFlag = true;
                }
                else
                    currtime = Environment.TickCount;
            } while (currtime - oldtime <= 2000L);
            if (exitFlag == false)
                return (int)VersidErrors.VNORESP;
            oldtime = currtime = Environment.TickCount;
            oldnumChars = 0;
            exitFlag = false;
            do
            {
                if (ioCount > 0)
                {
                    // Only a CR in the last position ends the read. A reply that stops mid-line
                    // without a CR runs out the 200 ms window and is reported as VNORESP, even
                    // though bytes are sitting in ioBuffer.
                    if (ioBuffer[ioCount - 1] == 13)
                    {
                        currtime = oldtime + 200L + 5L;
                        exitFlag = true;
                    }
                    else if (oldnumChars != ioCount)
                    {
                        // New bytes arrived, so the 200 ms inter-character window restarts from
                        // now.
                        oldnumChars = ioCount;
                        exitFlag = false;
                        oldtime = currtime = Environment.TickCount;
                    }
                    else
                        currtime = Environment.TickCount;
                }
                else
                    currtime = Environment.TickCount;
            } while (currtime - oldtime <= 200L);
            if (exitFlag == false)
                return (int)VersidErrors.VNORESP;
            else
                return ioCount;
        }

        #endregion

        #region T/C and T/Y Methods

        /// <summary>
        /// Breaks the ASCII string up into number components using spaces as 
        ///		delimiters.
        /// </summary>
        /// <param name="Numbers">
        /// A six element array of doubles to receive the number components.
        /// </param>
        /// <returns>
        /// The number of numbers extracted from the ASCII string.
        /// </returns>
        private int BreakString(ref double[] Numbers)
        {
            // Scans ioBuffer[0..ioCount) for space- or CR-separated numbers. NUL bytes and 'A'
            // characters are skipped; 'A' is the same byte the ACK reply carries. Any slot not
            // filled stays at -888.0. At most six numbers fit in Numbers, and each token must be
            // shorter than 31 characters because buf holds 32. The function fails if the parse
            // exceeds either limit.
            char[] buf = new char[32];
            double value;
            int numbersFound, bufPlace;
            int i, numChars;
            char rdVar;

            Numbers[0] = -888.0;
            Numbers[1] = -888.0;
            Numbers[2] = -888.0;
            Numbers[3] = -888.0;
            Numbers[4] = -888.0;
            Numbers[5] = -888.0;


            numChars = ioCount;
            if (numChars <= 0)
                return 0;
            // Only the first 12 slots are cleared here. The default branch writes a NUL after
            // every character, which keeps the current token terminated.
            buf[0] = '\0';
            buf[1] = '\0';
            buf[2] = '\0';
            buf[3] = '\0';
            buf[4] = '\0';
            buf[5] = '\0';
            buf[6] = '\0';
            buf[7] = '\0';
            buf[8] = '\0';
            buf[9] = '\0';
            buf[10] = '\0';
            buf[11] = '\0';
            bufPlace = 0;
            numbersFound = 0;
            for (i = 0; i < numChars; i++)
            {
                rdVar = (char)ioBuffer[i];
                switch (rdVar)
                {
                    case '\0':
                        break;
                    case 'A':
                        break;
                    case ' ':
                        if (bufPlace > 0)
                        {
                            string temp1 = new string(buf, 0, bufPlace);
                            value = Convert.ToDouble(temp1, CultureInfo.InvariantCulture);
                            Numbers[numbersFound] = value;	// store the number as double
                            numbersFound++;
                            // bufPlace is reset, but buf is not cleared. The next token overwrites
                            // it from the start, and only its own bufPlace characters are read.
                            bufPlace = 0;
                        }
                        break;
                    case '\r':
                        if (bufPlace > 0)
                        {
                            string temp2 = new string(buf, 0, bufPlace);
                            value = Convert.ToDouble(temp2, CultureInfo.InvariantCulture);
                            Numbers[numbersFound] = value;	// store the number as double
                            numbersFound++;
                            bufPlace = 0;
                        }
                        break;
                    default:
                        buf[bufPlace] = rdVar;
                        bufPlace++;
                        buf[bufPlace] = '\0';
                        break;
                }
            }
            return numbersFound;
        }

        /// <summary>
        /// Queries the Versid for temperature reading(s).
        /// </summary>
        /// <param name="SensorMask">
        /// The sensors to query expressed as a mask of VersidSensorMask bits.
        /// </param>
        /// <param name="Readings">
        /// A six element array to receive the readings in degrees celsius. 
        /// </param>
        /// <returns>
        /// The number of readings returned or an error.
        /// </returns>
        private int VersidGetReading(int SensorMask, ref double[] Readings)
        {
            // Sends 'E', the mask as a raw byte, and CR, then converts the reply with
            // cold-junction compensation. The internal sensor's reading is turned into degrees
            // with the T/Y table, that temperature is turned back into type K millivolts, and the
            // result is added to every channel's millivolts before the T/C table gives degrees.
            // Readings are packed in bit order, so with only VSENS2 set, channel 2 lands in
            // Readings[0].
            int rc, numbersFound;
            byte[] TxData = new byte[3];
            double[] Numbers = new double[6];
            int i;
            double mV;
            double MaxReading = -40.0;

            mV = -40.0;
            Numbers[0] = -2.2;  // test for errors
            Numbers[1] = -2.2;
            Numbers[2] = -2.2;
            Numbers[3] = -2.2;
            Numbers[4] = -2.2;
            Numbers[5] = -2.2;
            Readings[0] = -777.7;
            Readings[1] = -777.7;
            Readings[2] = -777.7;
            Readings[3] = -777.7;
            Readings[4] = -777.7;
            Readings[5] = -777.7;
            // A zero mask, or a mask above 99, returns 0 readings without touching the port.
            // Keeping the mask at or below 99 also keeps Convert.ToByte from overflowing.
            if (SensorMask == 0)
                return 0;
            if (SensorMask > 99)
                return 0;
            // VSENSI is always forced on because compensation needs the internal reading. This
            // makes the VSENSI half of the later test always true, so only the numbersFound > 1
            // half can send the result to VINVALIDSENS.
            SensorMask |= (int)VersidSensorMask.VSENSI;
            TxData[0] = 0x45;
            TxData[1] = Convert.ToByte(SensorMask);       // equals chr$
            TxData[2] = 0x0D;
            // The count is cleared before Output is written, so the reply's first bytes are kept.
            ioCount = 0;
            SerialPort.Output = TxData;
            rc = ReadPort();
            if (rc > 0)
            {
                numbersFound = BreakString(ref Numbers);
                ioCount = 0;
                // At least two numbers are required: one channel value plus the internal reading.
                if (((SensorMask & (int)VersidSensorMask.VSENSI) ==
                   (int)VersidSensorMask.VSENSI) && numbersFound > 1)
                {
                    // The internal reading is the last number in the reply. When VSENSB is set,
                    // the battery value follows it, so the internal reading is second to last.
                    if ((SensorMask & (int)VersidSensorMask.VSENSB) ==
                                                 (int)VersidSensorMask.VSENSB)
                    {
                        i = numbersFound - 2;
                    }
                    else
                    {
                        i = numbersFound - 1;
                    }
                    // Example: an internal reading of 500 becomes 0.5, which the T/Y table maps to
                    // about 24.8 °C. TCTemp2mV then gives about 0.99 mV of type K offset.
                    Numbers[i] = Numbers[i] / 1000;
                    TYmV2Temp(Numbers[i], ref MaxReading);
                    TCTemp2mV(MaxReading, ref mV);
                    // i now walks the reply from the front. Each selected channel consumes the
                    // next number, in the order VSENS1, VSENS2, VSENS3, VSENS4. This order must
                    // match the order in which the device sends the channels.
                    i = 0;
                    if ((SensorMask & (int)VersidSensorMask.VSENS1) ==
                                                (int)VersidSensorMask.VSENS1)
                    {
                        // Example: a channel reading of 3.0 mV plus a 1.0 mV offset gives 4.0 mV,
                        // which is about 97.7 °C from the type K table.
                        MaxReading = Numbers[i] + mV;				// MaxReading holds mV
                        TCmV2Temp(MaxReading, ref Readings[i]);
                        i++;
                    }
                    if ((SensorMask & (int)VersidSensorMask.VSENS2) ==
                                                (int)VersidSensorMask.VSENS2)
                    {
                        MaxReading = Numbers[i] + mV;				// MaxReading holds mV
                        TCmV2Temp(MaxReading, ref Readings[i]);
                        i++;
                    }
                    if ((SensorMask & (int)VersidSensorMask.VSENS3) ==
                                                (int)VersidSensorMask.VSENS3)
                    {
                        MaxReading = Numbers[i] + mV;				// MaxReading holds mV
                        TCmV2Temp(MaxReading, ref Readings[i]);
                        i++;
                    }
                    if ((SensorMask & (int)VersidSensorMask.VSENS4) ==
                                                (int)VersidSensorMask.VSENS4)
                    {
                        MaxReading = Numbers[i] + mV;				// MaxReading holds mV
                        TCmV2Temp(MaxReading, ref Readings[i]);
                        i++;
                    }
                    // The number of channels converted is returned, not VNOERROR. Callers treat
                    // any value above 0 as success.
                    rc = i;
                }
                else
                {
                    rc = (int)VersidErrors.VINVALIDSENS;
                }
            }
            return rc;
        }

        /// <summary>
        /// Converts a millivolt value into a temperature displayable value in degrees Celsius
        ///	</summary>
        /// <param name="FileData">
        /// The voltage measurement in millivolts.
        ///	</param>
        /// <param name="Value">
        /// The temperature value in degrees celsius.
        /// </param>
        /// <returns>
        /// 1 if OK, 0 if the NumT?Points was 0.
        /// </returns>
        private int TCmV2Temp(double FileData, ref double Value)
        {
            // Linear lookup in the type K table, which rises in millivolts. Inputs outside the
            // ends clamp to -270 °C or 1370 °C. Example: 0.5 mV falls between 0.397 (10 °C) and
            // 0.798 (20 °C), giving 10 + 10*(0.103/0.401) ≈ 12.57 °C. The table must stay strictly
            // increasing or the search picks the wrong interval.
            Value = -999.9;

            if (NumTCPoints == 0)		// The temperature template is disabled
                return 0;
            if (FileData <= TCFileUnits[0])
            {				// its beyond the lower bound
                Value = TCDisplayUnits[0];		// use the specified end value
                return 1;
            }
            if (FileData >= TCFileUnits[(NumTCPoints - 1)])
            {		// its beyond the upper bound
                Value = TCDisplayUnits[(NumTCPoints - 1)];	// use the specified end value
                return 1;
            }
            // its within the template perform a linear interpolation
            for (int i = 1; i < NumTCPoints; i++)
            {
                if (FileData == TCFileUnits[i])
                {			// its an exact match
                    Value = TCDisplayUnits[i];
                    return 1;
                }
                if (FileData < TCFileUnits[i])
                {			// its between points i and i-1
                    double norm1 = TCFileUnits[i - 1];
                    double norm2 = TCFileUnits[i];
                    double temp = FileData;
                    double disp1 = TCDisplayUnits[i];
                    double disp2 = TCDisplayUnits[i - 1];
                    // disp1 is the upper point and disp2 the lower one, the reverse of their
                    // names. Each weight is paired with the opposite end's distance, so the
                    // formula still interpolates correctly.
                    Value = ((temp - norm2) / (norm1 - norm2)) * disp2 +
                                ((temp - norm1) / (norm2 - norm1)) * disp1;
                    return 1;
                }
            }
            return 0;	// should never get here
        }

        /// <summary>
        /// Converts a temperature into a millivolt value for cold junction
        /// compensation.
        /// </summary>
        /// <param name="DisplayData">
        /// The temperature in degress celsius.
        /// </param>
        /// <param name="Value">
        /// The computed millivolt value.
        /// </param>
        /// <returns>
        /// 1 if OK, else 0
        /// </returns>
        private int TCTemp2mV(double DisplayData, ref double Value)
        {
            // The inverse of TCmV2Temp, using the same table. Example: 25 °C lies between 20 °C
            // (0.798) and 30 °C (1.203), giving 0.798 + 0.5*0.405 ≈ 1.0005 mV. Out-of-range
            // temperatures clamp to the end voltages.
            Value = -999.9;
            if (NumTCPoints == 0)		// The temperature template is disabled
                return 0;
            if (DisplayData <= TCDisplayUnits[0])
            {				// its beyond the lower bound
                Value = TCFileUnits[0];		// use the specified end value
                return 1;
            }
            if (DisplayData >= TCDisplayUnits[(NumTCPoints - 1)])
            {		// its beyond the upper bound
                Value = TCFileUnits[(NumTCPoints - 1)];	// use the specified end value
                return 1;
            }
            // its within the template perform a linear interpolation
            for (int i = 1; i < NumTCPoints; i++)
            {
                if (DisplayData == TCDisplayUnits[i])
                {			// its an exact match
                    Value = TCFileUnits[i];
                    return 1;
                }
                if (DisplayData < TCDisplayUnits[i])
                {			// its between points i and i-1
                    double disp1 = TCDisplayUnits[i - 1];
                    double disp2 = TCDisplayUnits[i];
                    double temp = DisplayData;
                    double norm2 = TCFileUnits[i];
                    double norm1 = TCFileUnits[i - 1];
                    Value = ((temp - disp2) / (disp1 - disp2)) * norm1 +
                                ((temp - disp1) / (disp2 - disp1)) * norm2;
                    return 1;
                }
            }
            return 0;	// should never get here
        }

        /// <summary>
        /// Converts a voltage value into a temperature displayable value 
        /// in degrees Celsius.
        /// </summary>
        /// <param name="FileData">
        /// A voltage value
        /// </param>
        /// <param name="Value">
        /// The temperature value in degrees celsius.
        /// </param>
        /// <returns>
        /// 1 if OK, 0 if the NumT?Points was 0.
        /// </returns>
        private int TYmV2Temp(double FileData, ref double Value)
        {
            // The thermistor table falls as temperature rises, so every comparison is reversed: a
            // value at or above entry 0 clamps to -50 °C, and a value at or below the last entry
            // clamps to 150 °C. Example: 0.5 lies between 0.5637 (20 °C) and 0.4969 (25 °C),
            // giving about 24.8 °C.
            Value = -999.9;

            if (NumTYPoints == 0)		// The temperature template does not exist
                return 0;
            if (FileData >= TYFileUnits[0])
            {				// its beyond the lower bound
                Value = TYDisplayUnits[0];		// use the specified end value
                return 1;
            }
            if (FileData <= TYFileUnits[NumTYPoints - 1])
            {		// its beyond the upper bound
                Value = TYDisplayUnits[NumTYPoints - 1];	// use the specified end value
                return 1;
            }
            // its within the template perform a linear interpolation
            for (int i = 1; i < NumTYPoints; i++)
            {
                if (FileData == TYFileUnits[i])
                {			// its an exact match
                    Value = TYDisplayUnits[i];
                    return 1;
                }
                // The search finds the first entry below the input. That entry and the one before
                // it bound the input.
                if (FileData > TYFileUnits[i])
                {			// its between points i and i-1
                    double norm1 = TYFileUnits[i];
                    double norm2 = TYFileUnits[i - 1];
                    double temp = FileData;
                    double disp1 = TYDisplayUnits[i - 1];
                    double disp2 = TYDisplayUnits[i];
                    Value = ((temp - norm2) / (norm1 - norm2)) * disp2 +
                                ((temp - norm1) / (norm2 - norm1)) * disp1;
                    return 1;
                }
            }
            return 0;	// should never get here
        }

        /// <summary>
        /// Fills parallel arrays at 10 °C steps from -270 to 1370, giving 165 points. Both arrays
        /// and NumTCPoints must be changed together, because the lookups index by NumTCPoints.
        /// </summary>
        private void TCKloaddata()
        {
            /*
            Type K
            °C	mV
            -270	-6.458
            -260	-6.441
            -250	-6.404
            -240	-6.344
            -230	-6.262
            -220	-6.158
            -210	-6.035
            -200	-5.891
            -190	-5.73
            -180	-5.55
            -170	-5.354
            -160	-5.141
            -150	-4.913
            -140	-4.669
            -130	-4.411
            -120	-4.138
            -110	-3.852
            -100	-3.554
             -90	-3.243
             -80	-2.920
             -70	-2.587
             -60	-2.243
             -50	-1.889
             -40	-1.527
             -30	-1.156
             -20	-0.778
             -10	-0.392
               0	0.000
              10	0.397
              20	0.798
              30	1.203
              40	1.612
              50	2.023
              60	2.436
              70	2.851
              80	3.267
              90	3.682
             100	4.096
             110	4.509
             120	4.920
             130	5.328
             140	5.735
             150	6.138
             160	6.540
             170	6.941
             180	7.340
             190	7.739
             200	8.138
             210	8.539
             220	8.940
             230	9.343
             240	9.747
             250	10.153
             260	10.561
             270	10.971
             280	11.382
             290	11.795
             300	12.209
             310	12.624
             320	13.040
             330	13.457
             340	13.874
             350	14.293
             360	14.713
             370	15.133
             380	15.554
             390	15.975
             400	16.397
             410	16.820
             420	17.243
             430	17.667
             440	18.091
             450	18.516
             460	18.941
             470	19.366
             480	19.792
             490	20.218
             500	20.644
             510	21.071
             520	21.497
             530	21.924
             540	22.350
             550	22.776
             560	23.203
             570	23.629
             580	24.055
             590	24.480
             600	24.905
             610	25.330
             620	25.755
             630	26.179
             640	26.602
             650	27.025
             660	27.447
             670	27.869
             680	28.289
             690	28.710
             700	29.129
             710	29.548
             720	29.965
             730	30.382
             740	30.798
             750	31.213
             760	31.628
             770	32.041
             780	32.453
             790	32.865
             800	33.275
             810	33.685
             820	34.093
             830	34.501
             840	34.908
             850	35.313
             860	35.718
             870	36.121
             880	36.524
             890	36.925
             900	37.326
             910	37.726
             920	38.124
             930	38.522
             940	38.918
             950	39.314
             960	39.708
             970	40.101
             980	40.494
             990	40.885
            1000	41.276
            1010	41.665
            1020	42.053
            1030	42.440
            1040	42.826
            1050	43.211
            1060	43.595
            1070	43.978
            1080	44.359
            1090	44.740
            1100	45.119
            1110	45.497
            1120	45.873
            1130	46.249
            1140	46.623
            1150	46.995
            1160	47.367
            1170	47.737
            1180	48.105
            1190	48.473
            1200	48.838
            1210	49.202
            1220	49.565
            1230	49.926
            1240	50.286
            1250	50.644
            1260	51.000
            1270	51.355
            1280	51.708
            1290	52.060
            1300	52.410
            1310	52.759
            1320	53.106
            1330	53.451
            1340	53.795
            1350	54.138
            1360	54.479
            1370	54.819

            */
            TCDisplayUnits[0] = -270;
            TCFileUnits[0] = -6.458;
            TCDisplayUnits[1] = -260;
            TCFileUnits[1] = -6.441;
            TCDisplayUnits[2] = -250;
            TCFileUnits[2] = -6.404;
            TCDisplayUnits[3] = -240;
            TCFileUnits[3] = -6.344;
            TCDisplayUnits[4] = -230;
            TCFileUnits[4] = -6.262;
            TCDisplayUnits[5] = -220;
            TCFileUnits[5] = -6.158;
            TCDisplayUnits[6] = -210;
            TCFileUnits[6] = -6.035;
            TCDisplayUnits[7] = -200;
            TCFileUnits[7] = -5.891;
            TCDisplayUnits[8] = -190;
            TCFileUnits[8] = -5.73;
            TCDisplayUnits[9] = -180;
            TCFileUnits[9] = -5.55;
            TCDisplayUnits[10] = -170;
            TCFileUnits[10] = -5.354;
            TCDisplayUnits[11] = -160;
            TCFileUnits[11] = -5.141;
            TCDisplayUnits[12] = -150;
            TCFileUnits[12] = -4.913;
            TCDisplayUnits[13] = -140;
            TCFileUnits[13] = -4.669;
            TCDisplayUnits[14] = -130;
            TCFileUnits[14] = -4.411;
            TCDisplayUnits[15] = -120;
            TCFileUnits[15] = -4.138;
            TCDisplayUnits[16] = -110;
            TCFileUnits[16] = -3.852;
            TCDisplayUnits[17] = -100;
            TCFileUnits[17] = -3.554;
            TCDisplayUnits[18] = -90;
            TCFileUnits[18] = -3.243;
            TCDisplayUnits[19] = -80;
            TCFileUnits[19] = -2.92;
            TCDisplayUnits[20] = -70;
            TCFileUnits[20] = -2.587;
            TCDisplayUnits[21] = -60;
            TCFileUnits[21] = -2.243;
            TCDisplayUnits[22] = -50;
            TCFileUnits[22] = -1.889;
            TCDisplayUnits[23] = -40;
            TCFileUnits[23] = -1.527;
            TCDisplayUnits[24] = -30;
            TCFileUnits[24] = -1.156;
            TCDisplayUnits[25] = -20;
            TCFileUnits[25] = -0.778;
            TCDisplayUnits[26] = -10;
            TCFileUnits[26] = -0.392;
            TCDisplayUnits[27] = 0;
            TCFileUnits[27] = 0;
            TCDisplayUnits[28] = 10;
            TCFileUnits[28] = 0.397;
            TCDisplayUnits[29] = 20;
            TCFileUnits[29] = 0.798;
            TCDisplayUnits[30] = 30;
            TCFileUnits[30] = 1.203;
            TCDisplayUnits[31] = 40;
            TCFileUnits[31] = 1.612;
            TCDisplayUnits[32] = 50;
            TCFileUnits[32] = 2.023;
            TCDisplayUnits[33] = 60;
            TCFileUnits[33] = 2.436;
            TCDisplayUnits[34] = 70;
            TCFileUnits[34] = 2.851;
            TCDisplayUnits[35] = 80;
            TCFileUnits[35] = 3.267;
            TCDisplayUnits[36] = 90;
            TCFileUnits[36] = 3.682;
            TCDisplayUnits[37] = 100;
            TCFileUnits[37] = 4.096;
            TCDisplayUnits[38] = 110;
            TCFileUnits[38] = 4.509;
            TCDisplayUnits[39] = 120;
            TCFileUnits[39] = 4.92;
            TCDisplayUnits[40] = 130;
            TCFileUnits[40] = 5.328;
            TCDisplayUnits[41] = 140;
            TCFileUnits[41] = 5.735;
            TCDisplayUnits[42] = 150;
            TCFileUnits[42] = 6.138;
            TCDisplayUnits[43] = 160;
            TCFileUnits[43] = 6.54;
            TCDisplayUnits[44] = 170;
            TCFileUnits[44] = 6.941;
            TCDisplayUnits[45] = 180;
            TCFileUnits[45] = 7.34;
            TCDisplayUnits[46] = 190;
            TCFileUnits[46] = 7.739;
            TCDisplayUnits[47] = 200;
            TCFileUnits[47] = 8.138;
            TCDisplayUnits[48] = 210;
            TCFileUnits[48] = 8.539;
            TCDisplayUnits[49] = 220;
            TCFileUnits[49] = 8.94;
            TCDisplayUnits[50] = 230;
            TCFileUnits[50] = 9.343;
            TCDisplayUnits[51] = 240;
            TCFileUnits[51] = 9.747;
            TCDisplayUnits[52] = 250;
            TCFileUnits[52] = 10.153;
            TCDisplayUnits[53] = 260;
            TCFileUnits[53] = 10.561;
            TCDisplayUnits[54] = 270;
            TCFileUnits[54] = 10.971;
            TCDisplayUnits[55] = 280;
            TCFileUnits[55] = 11.382;
            TCDisplayUnits[56] = 290;
            TCFileUnits[56] = 11.795;
            TCDisplayUnits[57] = 300;
            TCFileUnits[57] = 12.209;
            TCDisplayUnits[58] = 310;
            TCFileUnits[58] = 12.624;
            TCDisplayUnits[59] = 320;
            TCFileUnits[59] = 13.04;
            TCDisplayUnits[60] = 330;
            TCFileUnits[60] = 13.457;
            TCDisplayUnits[61] = 340;
            TCFileUnits[61] = 13.874;
            TCDisplayUnits[62] = 350;
            TCFileUnits[62] = 14.293;
            TCDisplayUnits[63] = 360;
            TCFileUnits[63] = 14.713;
            TCDisplayUnits[64] = 370;
            TCFileUnits[64] = 15.133;
            TCDisplayUnits[65] = 380;
            TCFileUnits[65] = 15.554;
            TCDisplayUnits[66] = 390;
            TCFileUnits[66] = 15.975;
            TCDisplayUnits[67] = 400;
            TCFileUnits[67] = 16.397;
            TCDisplayUnits[68] = 410;
            TCFileUnits[68] = 16.82;
            TCDisplayUnits[69] = 420;
            TCFileUnits[69] = 17.243;
            TCDisplayUnits[70] = 430;
            TCFileUnits[70] = 17.667;
            TCDisplayUnits[71] = 440;
            TCFileUnits[71] = 18.091;
            TCDisplayUnits[72] = 450;
            TCFileUnits[72] = 18.516;
            TCDisplayUnits[73] = 460;
            TCFileUnits[73] = 18.941;
            TCDisplayUnits[74] = 470;
            TCFileUnits[74] = 19.366;
            TCDisplayUnits[75] = 480;
            TCFileUnits[75] = 19.792;
            TCDisplayUnits[76] = 490;
            TCFileUnits[76] = 20.218;
            TCDisplayUnits[77] = 500;
            TCFileUnits[77] = 20.644;
            TCDisplayUnits[78] = 510;
            TCFileUnits[78] = 21.071;
            TCDisplayUnits[79] = 520;
            TCFileUnits[79] = 21.497;
            TCDisplayUnits[80] = 530;
            TCFileUnits[80] = 21.924;
            TCDisplayUnits[81] = 540;
            TCFileUnits[81] = 22.35;
            TCDisplayUnits[82] = 550;
            TCFileUnits[82] = 22.776;
            TCDisplayUnits[83] = 560;
            TCFileUnits[83] = 23.203;
            TCDisplayUnits[84] = 570;
            TCFileUnits[84] = 23.629;
            TCDisplayUnits[85] = 580;
            TCFileUnits[85] = 24.055;
            TCDisplayUnits[86] = 590;
            TCFileUnits[86] = 24.480;
            TCDisplayUnits[87] = 600;
            TCFileUnits[87] = 24.905;
            TCDisplayUnits[88] = 610;
            TCFileUnits[88] = 25.330;
            TCDisplayUnits[89] = 620;
            TCFileUnits[89] = 25.755;
            TCDisplayUnits[90] = 630;
            TCFileUnits[90] = 26.179;
            TCDisplayUnits[91] = 640;
            TCFileUnits[91] = 26.602;
            TCDisplayUnits[92] = 650;
            TCFileUnits[92] = 27.025;
            TCDisplayUnits[93] = 660;
            TCFileUnits[93] = 27.447;
            TCDisplayUnits[94] = 670;
            TCFileUnits[94] = 27.869;
            TCDisplayUnits[95] = 680;
            TCFileUnits[95] = 28.289;
            TCDisplayUnits[96] = 690;
            TCFileUnits[96] = 28.71;
            TCDisplayUnits[97] = 700;
            TCFileUnits[97] = 29.129;
            TCDisplayUnits[98] = 710;
            TCFileUnits[98] = 29.548;
            TCDisplayUnits[99] = 720;
            TCFileUnits[99] = 29.965;
            TCDisplayUnits[100] = 730;
            TCFileUnits[100] = 30.382;
            TCDisplayUnits[101] = 740;
            TCFileUnits[101] = 30.798;
            TCDisplayUnits[102] = 750;
            TCFileUnits[102] = 31.213;
            TCDisplayUnits[103] = 760;
            TCFileUnits[103] = 31.628;
            TCDisplayUnits[104] = 770;
            TCFileUnits[104] = 32.041;
            TCDisplayUnits[105] = 780;
            TCFileUnits[105] = 32.453;
            TCDisplayUnits[106] = 790;
            TCFileUnits[106] = 32.865;
            TCDisplayUnits[107] = 800;
            TCFileUnits[107] = 33.275;
            TCDisplayUnits[108] = 810;
            TCFileUnits[108] = 33.685;
            TCDisplayUnits[109] = 820;
            TCFileUnits[109] = 34.093;
            TCDisplayUnits[110] = 830;
            TCFileUnits[110] = 34.501;
            TCDisplayUnits[111] = 840;
            TCFileUnits[111] = 34.908;
            TCDisplayUnits[112] = 850;
            TCFileUnits[112] = 35.313;
            TCDisplayUnits[113] = 860;
            TCFileUnits[113] = 35.718;
            TCDisplayUnits[114] = 870;
            TCFileUnits[114] = 36.121;
            TCDisplayUnits[115] = 880;
            TCFileUnits[115] = 36.524;
            TCDisplayUnits[116] = 890;
            TCFileUnits[116] = 36.925;
            TCDisplayUnits[117] = 900;
            TCFileUnits[117] = 37.326;
            TCDisplayUnits[118] = 910;
            TCFileUnits[118] = 37.726;
            TCDisplayUnits[119] = 920;
            TCFileUnits[119] = 38.124;
            TCDisplayUnits[120] = 930;
            TCFileUnits[120] = 38.522;
            TCDisplayUnits[121] = 940;
            TCFileUnits[121] = 38.918;
            TCDisplayUnits[122] = 950;
            TCFileUnits[122] = 39.314;
            TCDisplayUnits[123] = 960;
            TCFileUnits[123] = 39.708;
            TCDisplayUnits[124] = 970;
            TCFileUnits[124] = 40.101;
            TCDisplayUnits[125] = 980;
            TCFileUnits[125] = 40.494;
            TCDisplayUnits[126] = 990;
            TCFileUnits[126] = 40.885;
            TCDisplayUnits[127] = 1000;
            TCFileUnits[127] = 41.276;
            TCDisplayUnits[128] = 1010;
            TCFileUnits[128] = 41.665;
            TCDisplayUnits[129] = 1020;
            TCFileUnits[129] = 42.053;
            TCDisplayUnits[130] = 1030;
            TCFileUnits[130] = 42.44;
            TCDisplayUnits[131] = 1040;
            TCFileUnits[131] = 42.826;
            TCDisplayUnits[132] = 1050;
            TCFileUnits[132] = 43.211;
            TCDisplayUnits[133] = 1060;
            TCFileUnits[133] = 43.595;
            TCDisplayUnits[134] = 1070;
            TCFileUnits[134] = 43.978;
            TCDisplayUnits[135] = 1080;
            TCFileUnits[135] = 44.359;
            TCDisplayUnits[136] = 1090;
            TCFileUnits[136] = 44.74;
            TCDisplayUnits[137] = 1100;
            TCFileUnits[137] = 45.119;
            TCDisplayUnits[138] = 1110;
            TCFileUnits[138] = 45.497;
            TCDisplayUnits[139] = 1120;
            TCFileUnits[139] = 45.873;
            TCDisplayUnits[140] = 1130;
            TCFileUnits[140] = 46.249;
            TCDisplayUnits[141] = 1140;
            TCFileUnits[141] = 46.623;
            TCDisplayUnits[142] = 1150;
            TCFileUnits[142] = 46.995;
            TCDisplayUnits[143] = 1160;
            TCFileUnits[143] = 47.367;
            TCDisplayUnits[144] = 1170;
            TCFileUnits[144] = 47.737;
            TCDisplayUnits[145] = 1180;
            TCFileUnits[145] = 48.105;
            TCDisplayUnits[146] = 1190;
            TCFileUnits[146] = 48.473;
            TCDisplayUnits[147] = 1200;
            TCFileUnits[147] = 48.838;
            TCDisplayUnits[148] = 1210;
            TCFileUnits[148] = 49.202;
            TCDisplayUnits[149] = 1220;
            TCFileUnits[149] = 49.565;
            TCDisplayUnits[150] = 1230;
            TCFileUnits[150] = 49.926;
            TCDisplayUnits[151] = 1240;
            TCFileUnits[151] = 50.286;
            TCDisplayUnits[152] = 1250;
            TCFileUnits[152] = 50.644;
            TCDisplayUnits[153] = 1260;
            TCFileUnits[153] = 51.000;
            TCDisplayUnits[154] = 1270;
            TCFileUnits[154] = 51.355;
            TCDisplayUnits[155] = 1280;
            TCFileUnits[155] = 51.708;
            TCDisplayUnits[156] = 1290;
            TCFileUnits[156] = 52.060;
            TCDisplayUnits[157] = 1300;
            TCFileUnits[157] = 52.41;
            TCDisplayUnits[158] = 1310;
            TCFileUnits[158] = 52.759;
            TCDisplayUnits[159] = 1320;
            TCFileUnits[159] = 53.106;
            TCDisplayUnits[160] = 1330;
            TCFileUnits[160] = 53.451;
            TCDisplayUnits[161] = 1340;
            TCFileUnits[161] = 53.795;
            TCDisplayUnits[162] = 1350;
            TCFileUnits[162] = 54.138;
            TCDisplayUnits[163] = 1360;
            TCFileUnits[163] = 54.479;
            TCDisplayUnits[164] = 1370;
            TCFileUnits[164] = 54.819;
            NumTCPoints = 165;
        }

        /// <summary>
        /// Fills 41 points at 5 °C steps from -50 to 150, with the voltage falling monotonically.
        /// The array sizes and NumTYPoints must match.
        /// </summary>
        private void Thermloaddata()
        {
            /*
             °C    mV
			-50    1.198785747
			-45    1.188110491
			-40    1.173876355
			-35    1.155242189
			-30    1.131322778
			-25    1.101114738
			-20    1.064341708
			-15    1.020104817
			-10    0.968496193
			 -5    0.909967269
			  0    0.845525866
			  5    0.776734844
			 10    0.705471245
			 15    0.633809722
			 20    0.5637163
			 25    0.496884006
			 30    0.434601702
			 35    0.37767382
			 40    0.326610767
			 45    0.281365941
			 50    0.241763065
			 55    0.207399348
			 60    0.177812447
			 65    0.152448561
			 70    0.130797043
			 75    0.112323052
			 80    0.096642141
			 85    0.083344324
			 90    0.072019363
			 95    0.062399917
			100    0.054204293
			105    0.047211475
			110    0.041206766
			115    0.03606438
			120    0.031645942
			125    0.027843679
			130    0.024561695
			135    0.0217228
			140    0.019260771
			145    0.017120412
			150    0.015255248 */

            TYDisplayUnits[0] = -50;
            TYFileUnits[0] = 1.198785747;
            TYDisplayUnits[1] = -45;
            TYFileUnits[1] = 1.188110491;
            TYDisplayUnits[2] = -40;
            TYFileUnits[2] = 1.173876355;
            TYDisplayUnits[3] = -35;
            TYFileUnits[3] = 1.155242189;
            TYDisplayUnits[4] = -30;
            TYFileUnits[4] = 1.131322778;
            TYDisplayUnits[5] = -25;
            TYFileUnits[5] = 1.101114738;
            TYDisplayUnits[6] = -20;
            TYFileUnits[6] = 1.064341708;
            TYDisplayUnits[7] = -15;
            TYFileUnits[7] = 1.020104817;
            TYDisplayUnits[8] = -10;
            TYFileUnits[8] = 0.968496193;
            TYDisplayUnits[9] = -5;
            TYFileUnits[9] = 0.909967269;
            TYDisplayUnits[10] = 0;
            TYFileUnits[10] = 0.845525866;
            TYDisplayUnits[11] = 5;
            TYFileUnits[11] = 0.776734844;
            TYDisplayUnits[12] = 10;
            TYFileUnits[12] = 0.705471245;
            TYDisplayUnits[13] = 15;
            TYFileUnits[13] = 0.633809722;
            TYDisplayUnits[14] = 20;
            TYFileUnits[14] = 0.5637163;
            TYDisplayUnits[15] = 25;
            TYFileUnits[15] = 0.496884006;
            TYDisplayUnits[16] = 30;
            TYFileUnits[16] = 0.434601702;
            TYDisplayUnits[17] = 35;
            TYFileUnits[17] = 0.37767382;
            TYDisplayUnits[18] = 40;
            TYFileUnits[18] = 0.326610767;
            TYDisplayUnits[19] = 45;
            TYFileUnits[19] = 0.281365941;
            TYDisplayUnits[20] = 50;
            TYFileUnits[20] = 0.241763065;
            TYDisplayUnits[21] = 55;
            TYFileUnits[21] = 0.207399348;
            TYDisplayUnits[22] = 60;
            TYFileUnits[22] = 0.177812447;
            TYDisplayUnits[23] = 65;
            TYFileUnits[23] = 0.152448561;
            TYDisplayUnits[24] = 70;
            TYFileUnits[24] = 0.130797043;
            TYDisplayUnits[25] = 75;
            TYFileUnits[25] = 0.112323052;
            TYDisplayUnits[26] = 80;
            TYFileUnits[26] = 0.096642141;
            TYDisplayUnits[27] = 85;
            TYFileUnits[27] = 0.083344324;
            TYDisplayUnits[28] = 90;
            TYFileUnits[28] = 0.072019363;
            TYDisplayUnits[29] = 95;
            TYFileUnits[29] = 0.062399917;
            TYDisplayUnits[30] = 100;
            TYFileUnits[30] = 0.054204293;
            TYDisplayUnits[31] = 105;
            TYFileUnits[31] = 0.047211475;
            TYDisplayUnits[32] = 110;
            TYFileUnits[32] = 0.041206766;
            TYDisplayUnits[33] = 115;
            TYFileUnits[33] = 0.03606438;
            TYDisplayUnits[34] = 120;
            TYFileUnits[34] = 0.031645942;
            TYDisplayUnits[35] = 125;
            TYFileUnits[35] = 0.027843679;
            TYDisplayUnits[36] = 130;
            TYFileUnits[36] = 0.024561695;
            TYDisplayUnits[37] = 135;
            TYFileUnits[37] = 0.0217228;
            TYDisplayUnits[38] = 140;
            TYFileUnits[38] = 0.019260771;
            TYDisplayUnits[39] = 145;
            TYFileUnits[39] = 0.017120412;
            TYDisplayUnits[40] = 150;
            TYFileUnits[40] = 0.015255248;
            NumTYPoints = 41;
        }


        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }


        #endregion
    }
}
