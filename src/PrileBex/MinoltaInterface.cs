/*
 * Konica Minolta CL-200A illuminance meter: its serial communication protocol.
 * 9600 baud, 7 data bits, even parity, 1 stop bit.
 * Frame (both ways): STX, receptor head number (2 digits), command (2 digits), parameters/data, ETX,
 * BCC (XOR of the bytes after STX up to and including ETX, as 2 uppercase hex digits), CR LF.
 * Measured values are 6 characters: sign, 4 digits, exponent e; value = 4 digits x 10^(e-4).
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace PrileBex
{
    class MinoltaInterface
    {
        private SerialPort gSerialPort;
        private const char STX = '\x02';
        private const char ETX = '\x03';
        private const int MEASURE_WAIT_MS = 500;            // after the measurement trigger, before reading

        /*
         * Opens the meter's port (9600 7E1).  Returns true if open.
        */
        public bool openPort(string aComPort)
        {
            gSerialPort = new SerialPort();
            try
            {
                gSerialPort.PortName = aComPort;
                gSerialPort.BaudRate = 9600;
                gSerialPort.DataBits = 7;
                gSerialPort.Parity = Parity.Even;
                gSerialPort.StopBits = StopBits.One;
                gSerialPort.ReadTimeout = 2000;
                gSerialPort.NewLine = "\r\n";
                gSerialPort.Open();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR");
                return false;
            }
            return true;
        }

        /*
         * PC connect mode, hold mode, EXT mode.  Returns true if the meter acknowledged each.
        */
        public bool initialise()
        {
            return sendCommand("00", "54", "1   ") != null
                && sendCommand("00", "55", "1  0") != null
                && sendCommand("00", "40", "10  ") != null;
        }

        /*
         * Triggers a measurement and reads Ev, x, y (02) and Ev, Tcp, duv (08) into aData.
         * Returns Tcp, or -1 on failure.
        */
        public float readAllData(MinoltaData aData)
        {
            float[] lEvxy = measure("02");
            if (lEvxy == null)
            {
                return -1;
            }
            float[] lEvTcpDuv = readValues("08");
            if (lEvTcpDuv == null)
            {
                return -1;
            }
            aData.Ev = lEvTcpDuv[0];
            aData.Tcp = lEvTcpDuv[1];
            aData.duv = lEvTcpDuv[2];
            aData.x = lEvxy[1];
            aData.y = lEvxy[2];
            return aData.Tcp;
        }

        /*
         * Returns the measured Tcp, or -1 on failure.
        */
        public float readCCT()
        {
            float[] lValues = measure("08");
            return lValues == null ? -1 : lValues[1];
        }

        /*
         * Returns {Ev, Tcp, duv}; [0] is -1 on failure.
        */
        public float[] readLuxCCTDuv()
        {
            float[] lValues = measure("08");
            return lValues ?? new float[] { -1, -1, -1 };
        }

        public void closeUpShop()
        {
            try
            {
                if (gSerialPort != null && gSerialPort.IsOpen)
                {
                    gSerialPort.Close();
                }
            }
            catch
            {
                MessageBox.Show("Could not Close CL-200A Serial Port");
            }
        }

        /*
         * Frame of one command: STX + head + command + parameters + ETX + BCC + CR LF
        */
        internal static string buildFrame(string aHead, string aCommand, string aParams)
        {
            string lBody = aHead + aCommand + aParams + ETX;
            return STX + lBody + bcc(lBody) + "\r\n";
        }

        /*
         * Checks a reply (without its CR LF) to aCommand: STX, ETX, BCC, command echoed, error character.
         * Returns the characters after the command up to ETX, or null with aError set.
        */
        internal static string parseReply(string aReply, string aCommand, out string aError)
        {
            aError = null;
            int lEtx = aReply.IndexOf(ETX);
            if (aReply.Length < 6 || aReply[0] != STX || lEtx < 5 || aReply.Length < lEtx + 3)
            {
                aError = "Malformed reply";
                return null;
            }
            string lBody = aReply.Substring(1, lEtx);
            if (aReply.Substring(lEtx + 1, 2) != bcc(lBody))
            {
                aError = "Reply checksum (BCC) error";
                return null;
            }
            if (lBody.Substring(2, 2) != aCommand)
            {
                aError = "Reply to command " + lBody.Substring(2, 2) + " instead of " + aCommand;
                return null;
            }
            string lData = lBody.Substring(4, lBody.Length - 5);
            if (lData.Length > 0 && lData[0] != ' ' && lData[0] != '0')
            {
                aError = "Meter error " + lData[0];
                return null;
            }
            return lData;
        }

        private static string bcc(string aBody)
        {
            int lBcc = 0;
            foreach (char c in aBody)
            {
                lBcc ^= c;
            }
            return lBcc.ToString("X2");
        }

        /*
         * Sends a command to the meter and returns the checked reply's data, or null (after a message box) on failure.
        */
        private string sendCommand(string aHead, string aCommand, string aParams)
        {
            string lReply, lError;
            try
            {
                gSerialPort.DiscardInBuffer();
                gSerialPort.Write(buildFrame(aHead, aCommand, aParams));
                lReply = gSerialPort.ReadLine();
            }
            catch (Exception ex)
            {
                MessageBox.Show("No reply from CL-200A meter, check connections: " + ex.Message, "ERROR");
                return null;
            }
            string lData = parseReply(lReply, aCommand, out lError);
            if (lData == null)
            {
                MessageBox.Show("CL-200A command " + aCommand + ": " + lError, "ERROR");
            }
            return lData;
        }

        /*
         * Triggers a measurement on all heads (no reply), waits, then reads aCommand's three values.
        */
        private float[] measure(string aCommand)
        {
            try
            {
                gSerialPort.DiscardInBuffer();
                gSerialPort.Write(buildFrame("99", "40", "21  "));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error sending to CL-200A meter, check connections: " + ex.Message, "ERROR");
                return null;
            }
            Thread.Sleep(MEASURE_WAIT_MS);
            return readValues(aCommand);
        }

        /*
         * Reads a measurement (02 or 08): error, range, battery, space, then three 6-character values.
        */
        private float[] readValues(string aCommand)
        {
            string lData = sendCommand("00", aCommand, "1200");
            if (lData == null)
            {
                return null;
            }
            if (lData.Length < 22)
            {
                MessageBox.Show("CL-200A command " + aCommand + ": short reply", "ERROR");
                return null;
            }
            float[] lValues = new float[3];
            for (int i = 0; i < 3; i++)
            {
                string lValue = lData.Substring(4 + 6 * i, 6);
                int lDigits;
                if ((lValue[0] != '+' && lValue[0] != '-') || !int.TryParse(lValue.Substring(1, 4), NumberStyles.None, CultureInfo.InvariantCulture, out lDigits) || !char.IsDigit(lValue[5]))
                {
                    MessageBox.Show("CL-200A command " + aCommand + ": bad value " + lValue, "ERROR");
                    return null;
                }
                lValues[i] = (float)(lDigits * Math.Pow(10, lValue[5] - '0' - 4)) * (lValue[0] == '-' ? -1 : 1);
            }
            return lValues;
        }
    }
}
