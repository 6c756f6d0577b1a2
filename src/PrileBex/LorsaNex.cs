using System;                                       // Main lib for WPF
using System.IO;                                    // Directory file classes
using System.IO.Ports;                              // Serial port namespace
using System.Threading;
using System.Windows.Forms;

namespace PrileBex
{
    /// <summary>
    /// Serial interface to the light engine, used for calibration and firmware upgrades.
    /// </summary>
    class LorsaNex
    {
        /// <summary>
        /// Replaced by every openPort call. The other members assume openPort has already
        /// succeeded.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort;

        private const byte BRIDGE_I2C_W = 0x10;            // I2C write char
        private const byte BRIDGE_I2C_R = 0x15;            // I2c read char

        private const byte BRIDGE_HRD_START = 32;        // Start will, setup size
        private const byte BRIDGE_HRD_WRITE = 37;        // I have data for you
        private const byte BRIDGE_HRD_END = 42;          // I have data for you
        private const byte BRIDGE_HRD_SIZE = 44;         // Get Chunk / Buffer Size
        private const byte BRIDGE_HRD_VER = 46;         // Verify the firmware that was loaded
        private const byte BRIDGE_HRD_EXIT = 239;         // Verify the firmware that was loaded

        private const byte BRIDGE_ACK = 121;             // 0x79
        private const byte BRIDGE_NACK = 31;             // 0x1f
        private const byte BRIDGE_CRC = 44;

        private const byte BRIDGE_BADCMD = 0x3A;

        /*
         *
         * Constructor, not other setup needed.
         *
         */
        public LorsaNex()
        {
           
        }
        /*
         * openPort function
         * 
         * This function is used toopen a use the COM port.  We do this at two
         * points, to check if we can load firmware, and second to actually load the firmware.
         * 
         * aComPort - String containing the com port name, Obtained from the port scan
         * aBaud - Integer containing the baudrate
         * returns - True if the port is open.
        */
        public Boolean openPort(String aComPort, int aBaud){
            if (serialPort != null && serialPort.IsOpen)
            {
                serialPort.Close();                         // Opened before: give the port up before opening it again
            }
            // A new port object is made on each call, so settings from an earlier open never carry
            // over.
            serialPort = new SerialPort();

            if (!serialPort.IsOpen)
            {

                try
                {
                    serialPort.BaudRate = aBaud;
                    serialPort.DataBits = 8;
                    serialPort.Parity = Parity.None;
                    // This 2000 ms limit applies to every ReadLine here. The bridge-mode readers
                    // wait on BytesToRead with their own limits before reading.
                    serialPort.ReadTimeout = 2000;
                    serialPort.PortName = aComPort;

                    serialPort.Open();
                }
                catch (Exception ex)
                {
                    // On any open failure the message is shown here, so callers only need to check
                    // for false.
                    MessageBox.Show(ex.Message, "ERROR");
                    return false;
                }
            }
            return true;
        }
        /*
         *
         * closeUpShop function
         *
         * This function is called from within the calibrator applicaiton at exit.  We use the serial port,
         * make sure that we give up control for other applications to use it when we are done.  It is only
         * called when we are completly done.  Should a firmware upload occur really this function should
         * not be called.
         *
        */
     
        public void closeUpShop()
        {
            try
            {
                // If openPort was never called, serialPort is null. The exception that follows is
                // caught below and reported as a close failure.
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                return;
            }
            catch
            {
                MessageBox.Show("Could not Close Serial Port");
            }
        }

        /*
         * getSerialNumberAndFWVersion function
         *
         * This function gets the serial number and firmware version from the Telbelor
         *
         * returns Serial Number or "ERROR" if unable to retrieve, firmware version or "ERROR" if unable to retrieve
        */


        public string getSerialNumberAndFWVersion()
        {
           string lReply = "info";
           string lSerialNumber = "ERROR";
           string lFWVersion = "ERROR";
           bool lSNObtained = false;
           bool lFWVObtained = false;

            // The unit must echo "info" first. After that, the serial and firmware lines can
            // arrive in either order, with other lines in between.
            if (!sendCommand(lReply, 100))
            {
                return "ERROR,ERROR";
            }

            // The loop ends only when both values have been seen, or when a ReadLine times out and
            // the catch returns.
            do
            {
                try
                {
                    lReply = serialPort.ReadLine();

                    if (lReply.Contains("Serial:"))         // Look for serial number
                    {
                        // Only the text between the first and second colon is kept, e.g. "Serial:
                        // A12 " gives "A12". A value that itself holds a colon is cut short.
                        lSerialNumber = lReply.Split(':')[1];
                        lSerialNumber = lSerialNumber.Trim();

                        lSNObtained = true;
                    }
                    if (lReply.Contains("Firmware Version:"))         // Look for firmware version
                    {
                        lFWVersion = lReply.Split(':')[1];
                        lFWVersion = lFWVersion.Trim();

                        lFWVObtained = true;
                    }


                }
                catch
                {
                    MessageBox.Show("Error reading response from Telbelor");
                    return ("ERROR,ERROR");
                }
            }
            while (!lSNObtained || !lFWVObtained);

            // Drops any lines that follow the two we wanted, so the next command's echo check
            // starts clean.
            serialPort.DiscardInBuffer();                   // We are done, dump ay other garbage
            return (lSerialNumber + "," + lFWVersion);      // Return the serial number and fw version
        }


        /*
         * sendCommand function
         *
         * This function send the supplied command to the telbelor.  It appends the trailing \r character
         * for the command to be accepted on the MCU.
         *
         * aCommand - String containing the command to send.
         * aDelay - delay in ms to wait after command has been sent.
         * returns -True if the command is successfully sent, and responded to.
        */

        private bool sendCommand(string aCommand, int aDelay)
        {

            // The unit only acts on a command once it gets the trailing \r.
            aCommand += "\r";

            try
            {
      
                // Stale bytes are dropped first, so the next ReadLine returns the echo of this
                // command and not older output.
                serialPort.DiscardInBuffer();
                serialPort.Write(aCommand);
                // DoEvents keeps the form responsive, and aDelay is the least time the unit gets
                // before its echo is read.
                Application.DoEvents();
                Thread.Sleep(aDelay);
            }
            catch
            {
                MessageBox.Show("Error sending command to Telbelor, check connections");
                return false;
            }

            // Receive the reply
            try
            {
                string reply = serialPort.ReadLine();
                // ReadLine strips only its \n terminator, so the echo must match the command with
                // the \r still on, e.g. "on\r".
                if (reply != aCommand)
                {
                    MessageBox.Show("Telbelor did not receiver command correctly: " + aCommand);
                    return false;
                }

            }
            catch
            {
                MessageBox.Show("Error receiving command from Telbelor, check connections");
                return false;
            }

            return true;
        }

        /*
         * flushCommandBuffer function
         *
         * This function sends a carraige return and waits 100 ms.  If there is garbage in the
         * command buffer than this will allow it to overflow and we don't have to worry about it.
         * Its a high level fix for a situaiton that we should not need.
         *
         *
        */

        public void flushCommandBuffer()
        {
            try
            {      
                // A bare \r ends any partial command left on the unit. Whatever it answers within
                // 100 ms is thrown away by the second discard.
                serialPort.DiscardInBuffer();
                serialPort.Write("\r");
                Application.DoEvents();
                Thread.Sleep(100);
                serialPort.DiscardInBuffer();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /*
         * getPwmTop function
         *
         * This function retreives the numeric PWM Top to the PWM that we use for the fans.
         *
         * returns - Numeric PWM Top for the fans PWM
        */

        public ushort getPwmTop()
        {
            String lReply = "pwmtop";

            // A failed send returns 0, so a reading of 0 cannot be told apart from a failure.
            if (!sendCommand(lReply, 50))
            {
                return 0;
            }

            // Receive the reply
            try
            {
                lReply = serialPort.ReadLine();

                // Sometimes i am getting a junk character, ignore this
                if (lReply == "")
                {
                    // Only one blank line is skipped. A second blank line reaches
                    // Convert.ToUInt16.
                    lReply = serialPort.ReadLine();
                }
            }
            catch
            {
                MessageBox.Show("Error receiving command from Telbelor, check connections");
                return 0;
            }

            // Text that is not a number, or is above 65535, throws FormatException or
            // OverflowException, and nothing here catches it.
            return Convert.ToUInt16(lReply);

        }

        /*
         * setPwmTop Function
         *
         * This function sets the PWM top for the fans, should be done after every other command that
         * we have sent to the fans so that they are all synchronized.
         *
         * aPwm - Integer value to send for the PWM Top
         * Returns - True if the the PWM TOP was successfully updated.

        */

        public bool setPwmTop(int aPwm)
        {
            String lReply = "settop ";

            lReply += aPwm.ToString();

            // For example, setPwmTop(1023) sends "settop 1023\r".
            return sendCommand(lReply, 50);
        }

        /*
         * setBender function
         *
         * This function turns the bender on or off.
         *
         * aBender - Boolean TRUE turns the bender on, False turns it off.
         * Returns - True if the bender setting was successfully sent.
         */

        public bool setBender(Boolean aBender){
            String lReply = "setbend ";

            if (aBender)
            {
                lReply += "1";
            }
            else
            {
                lReply += "0";
            }
  
            // Sends the same "setbend" command as setBenderEnabled, limited to 0 or 1.
            return sendCommand(lReply, 50);
        }


        /*
         * setPWM_A function
         *
         * This function sets the PWM for channel A, this is used by the Telbelor white balance
         * algorithm.  Higher should just result in hiter CCT.
         *
         * aPwm - Integer value that represents the PWM counts
         * Returns - True if the PWM A register is written.
         *           False for a failure.
        */

        public bool setPWM_A(int aPwm)
        {
            String lReply = "pwma ";

            lReply += aPwm.ToString();

            return sendCommand(lReply, 50);
        }

        /*
         * setPWM_B function
         *
         * This function sets the PWM for channel B, this is used by the Telbelor white balance
         * algorithm.  Higher should just result in lower CCT.
         *
         * aPwm - Integer value that represents the PWM counts
         * Returns - True if the PWM B register is written.
         *           False for a failure.
        */

        public bool setPWM_B(int aPwm)
        {
            String lReply = "pwmb ";

            lReply += aPwm.ToString(); 
           
            return sendCommand(lReply, 50);
        }

        /*
         * setLut function
         *
         * This function sends the entire lut table to the telbelor, one entry per command.
         * The table gets accepted into EEPROM on the telbelor.
         *
         * Returns - True if the LUT is written.
         *           False for a failure.
        */

        public bool setLut(int aChannel, ushort[] aData)
        {
            // An empty array sends nothing and returns true. Each entry waits at least 50 ms, so
            // 256 entries take at least 12.8 s.
            for (int i = 0; i < aData.GetLength(0); i++)
            {
                // For example, channel 1, index 0 and value 512 give "slut 1 0 512".
                String lReply = "slut " + aChannel.ToString() + " " + i.ToString() + " " + aData[i].ToString();   // Constructs command, selects chanel, index on LUT and data to send

                // Stops at the first failed entry. Entries sent before it have already been
                // accepted by the unit.
                if (!sendCommand(lReply, 50))
                {
                    return false;
                }
            }

            return true;
        }
            

        /*
         *
         * setCCT function, setBrightness function
         *
         * These functions set the BRIGHTNESS or CCT values, can add more complex commands
         * as needed.
        */

        public bool setCCT(short aCCT)
        {
            String lReply = "colour " + aCCT.ToString();
            return sendCommand(lReply, 100);
        }

        public bool setBrightness(ushort aBright)
        {
            String lReply = "level " + aBright.ToString();
            return sendCommand(lReply, 100);
        }

        /*
        * setBenderEnabled function
        *
        * This function inderctly limits the fans, if we disanle bending then the
        * fans will spin all the way up.
        *
        * aBender - Enables / Disables the bender..
        */

        public bool setBenderEnabled(short aBender)
        {
            // Passes the value through unchanged, so any short is sent, not only 0 or 1.
            String lReply = "setbend " + aBender.ToString();
            return sendCommand(lReply, 100);
        }


        /*
         *
         * Turn the LEDs on and off manually.
        */

        public bool turnOn()
        {
            String lReply = "on";
            return sendCommand(lReply, 50);
        }

        public bool turnOff()
        {
            String lReply = "off";
            return sendCommand(lReply, 50);
        }

        /*
         *
         * This function sets the center CCT measured for the white calibration, this is to be done
         * before the white balance.
         *
         * Returns - True if set.
        */

        public bool setCenterCCT_measured(ushort aCCT)
        {
            String lReply = "sctr " + aCCT.ToString();
            return sendCommand(lReply, 50);
        }

        /*
         *
         * This function sets the min and max CCT measured for the white calibration, this is to be done
         * before the white balance.
         *
         * Returns - True if set.
        */

        public bool setMinMaxCCT_measured(ushort aCCTMin, ushort aCCTMax)
        {
            String lReply = "scctm " + aCCTMin.ToString() + " " + aCCTMax.ToString();
            return sendCommand(lReply, 50);
        }

        /*
         *
         * This function sets the target CCT for the light engine, this is different from the LUT.  Any CCT that is
         * outside this window will be changed to one that is inside the window.  We do not support dynamic CCT,
         * The factory must choose a fixed CCT.
         *
         * aCCTMin - ushort, lowest CCT to support (restricted).
         * aCCTMax - ushort, highest CCT to support (restricted).
         *
         * Returns - True if set.
        */

        public bool setMinMaxCCT_target(ushort aCCTMin, ushort aCCTMax)
        {
            String lReply = "scct " + aCCTMin.ToString() + " " + aCCTMax.ToString();
            return sendCommand(lReply, 50);
        }


        /*
         *
         * This function commits the factory setup parameters to EEPROM, once done they should not need
         * to be set again.  This command requires the security string.  This is used to write to a locked
         * field in the memory, and an unlock code like this will prevent an inadvertent overwrite.
         *
         * Returns - True if the setup was stored OK.
        */

        public bool saveCalibrationToEEPROM()
        {
            String lReply = "svcfg OUT51GHT";
            // The whole string, unlock text included, is what the echo is compared against.
            if (!sendCommand(lReply, 500))          // Need a long delay, writtign to EEPROM
            {
                return false;
            }

            // get response
            try
            {
                lReply = serialPort.ReadLine();
            }
            catch
            {
                MessageBox.Show("Error reading response from Telbelor, check connections");
                return false;
            }

            // After the echo, the unit sends a second line. Anything other than exactly "OK"
            // counts as a failure.
            if (lReply == "OK")                         // Check for OK
            {
                return true;
            }
            else
            {
                MessageBox.Show("Error saving config to EEPROM: " + lReply);
                return false;
            }
        }

#region "HRD (Bridge Mode)"
        
        /*
         *
         * This function enters bridge mode, where we can send the I2C commands straight through.
         * Should be called prior to running the HRD_upgradeFirmware function that uses the bootloader
         * in the 24xx family.
         *
         * Returns - True if we entered BridgeMode
         *           False if we didn't
        */
        public bool HRD_enterBridgeMode()
        {
            String lReply = "HRDBRDG";
            if (!sendCommand(lReply, 500))          // Need a long delay, writtign to EEPROM
            {
                return false;
            }

            // get response
            try
            {
                lReply = serialPort.ReadLine();
            }
            catch
            {
                MessageBox.Show("Error reading response from Telbelor, check connections");
                return false;
            }

            if (lReply == "OK")                         // Check for OK
            {
                // From here on, replies are raw bytes, so any leftover text must not be mistaken
                // for an ACK.
                serialPort.DiscardInBuffer();
                return true;
            }
            else
            {
                MessageBox.Show("Error entering HRD Bridge Mode: " + lReply);
                return false;
            }
        }

        /*
         *
         * This function exits bridge mode, where we send the I2C commands through.
         * This is not calld upon an appliation close.
         *
         * Returns - The ACK / NACK reply from the unit
        */
   
        private byte HRD_exitBridgeMode()
        {
            // Callers ignore this reply. It still waits for one and throws if none comes.
            HRD_sendCommand(BRIDGE_HRD_EXIT);                 // Send the exit command
            return HRD_getAckNackReply();
        }

        /*
         *
         * Used to check for the reply, from the Ack / NACK requests, for stuff like start, and
         * other events that can get an NACK
         *
         * Returns - The reply byte
        */
      
        private byte HRD_getAckNackReply()
        {           
            // Waits about 1 ms between checks for up to 5000 checks. Sleep granularity can stretch
            // the real wait beyond 5 s.
            int timeoutMs = 5000;

            while (timeoutMs-- > 0)
            {
                if (serialPort.BytesToRead > 0)
                    break;
                Thread.Sleep(1);
            }
            if (serialPort.BytesToRead == 0)                // We still do not have a response
                throw new LorsaNexException("No reply from unit");
            // Returns whatever byte comes first. Callers compare it with BRIDGE_ACK themselves.
            return (byte)serialPort.ReadByte();
        }

        private void HRD_writeByte(byte data)
        {
            byte[] Byte = new byte[1];
            Byte[0] = data;
            serialPort.Write(Byte, 0, 1);
        }

        private byte HRD_getByte()
        {
            // A shorter wait than for ACK/NACK. It is used only for bytes that follow an ACK the
            // unit has already sent.
            int timeoutMs = 500;
            while (timeoutMs-- > 0)
            {
                if (serialPort.BytesToRead > 0)
                    break;
                Thread.Sleep(1);
            }
            
            if (serialPort.BytesToRead == 0)                // We still do not have a response
                throw new LorsaNexException("No reply from unit");
            
            return (byte) serialPort.ReadByte();
        }

        private void HRD_sendCommand(byte aCommand)
        {
            byte[] data = new byte[2];
            data[0] = aCommand;
            // Each command goes out as the byte and its complement, e.g. BRIDGE_HRD_START 0x20 is
            // sent as 0x20 0xDF.
            data[1] = (byte)(aCommand ^ 0xff);
            serialPort.Write(data, 0, 2);
        }

        private byte HRD_sendStart()
        {
            HRD_sendCommand(BRIDGE_HRD_START);
            return HRD_getAckNackReply();
        }

        private byte HRD_sendData(byte[] aDataToSend, int aOffset, int aSize)
        {
            byte cksum;

            // Sizes 1 to 256 fit in the length byte because it carries aSize - 1.
            cksum = (byte) (aSize - 1);                         // Checksum includes length

            // For example, 3 bytes 0x01 0x02 0x04 give length byte 0x02 and check byte
            // 0x02^0x01^0x02^0x04 = 0x05.
            for (int i = 0; i < aSize; i++)
            {
                cksum ^= aDataToSend[aOffset + i];          // Start the checksum with the length of the data being sent
            }

            HRD_sendCommand(BRIDGE_HRD_WRITE);              // Send the write command byte
            HRD_writeByte((byte) (aSize-1));                // Send the length
            // The order on the wire is the command pair, then length, data and check byte. The
            // unit answers only after the check byte.
            serialPort.Write(aDataToSend, aOffset, aSize);
            HRD_writeByte(cksum);                           // Send the check byte
            
            return HRD_getAckNackReply();                   // Get the ACK NACK reply

        }

        /*
         *
         * HRD_getFrameSize function
         *
         * Description: Returns the frame size that we need to send to the MCU
         *
         * Returns int - Size of the frame that we need to send, or -1 on a communications error
        */

        private int HRD_getFrameSize()
        {
            HRD_sendCommand(BRIDGE_HRD_SIZE);                       // Send BRIDGE_HRD_SIZE
            if (HRD_getAckNackReply() != BRIDGE_ACK)                // Not an ACK, setup failed
            {
                return (-1);
            }

            // These two reads throw LorsaNexException on a timeout instead of returning -1.
            byte chunkSize = HRD_getByte();
            byte chunkSizeCkSum = HRD_getByte();

            // The size comes with its complement, e.g. 0x7F followed by 0x80.
            if (chunkSizeCkSum != (chunkSize ^ 0xff))               // Verification failed
            {
                return (-1);
            }

            // The unit reports the size minus one, so 0x7F means 128 bytes and the result is
            // always 1 to 256.
            return (chunkSize + 1);

        }

        /*
         *
         * HRD_upgradeFirmware function
         *
         * Description: Sends the firmware image to the unit in bridge mode, one frame at a time.
         *
         * 
        */
     
        public bool HRD_upgradeFirmware(byte[] aByteArray)
        {
            int fileSize;                                           // The number of bytes we need to send
            int frameSize;                                          // The size of each frame that we need to send
            int currentPosition = 0;                                // Current position in the file, in an attempt to minimize extra memory this is a counter.
            byte reply;
            int remainingBytes;

            fileSize = aByteArray.Length;

            // Clears any partial text command so that "HRDBRDG" is read cleanly by the unit.
            flushCommandBuffer();                       // Get rid of any existing text in the command buffer
            if (!HRD_enterBridgeMode())                     // Enter bridge mode
            {   
                return false;
            }


            // A LorsaNexException thrown by the bridge readers is not caught here, so it reaches
            // the caller without the exit command being sent.
            frameSize = HRD_getFrameSize();                 // Determine the size of the frame we need to send

            if (frameSize == -1)                           // Check communications error
            {
                // Every failure after bridge mode is entered sends the exit command before
                // returning, and that command's reply is ignored.
                HRD_exitBridgeMode();
                return false;
            }

            // Reset the CRC on the controller
            reply = HRD_sendStart();                        // Resets the bootloader CRC
            // Start must be acknowledged before any data, since it resets the CRC the bootloader
            // checks against.
            if (reply != BRIDGE_ACK)                        // Start refused, send nothing
            {
                HRD_exitBridgeMode();
                return false;
            }

            // Compute the remaining number of bytes
            remainingBytes = fileSize - currentPosition;
            do
            {
                // For example, 300 bytes with frame size 128 go out as 128, 128, then 44. A
                // remainder equal to the frame size takes the else branch at the same size.
                if (remainingBytes > frameSize)
                {
                    reply = HRD_sendData(aByteArray, currentPosition, frameSize);
                    currentPosition += frameSize;
                }
                else
                {
                    reply = HRD_sendData(aByteArray, currentPosition, remainingBytes);
                    currentPosition += remainingBytes;
                }

                // Update how many we have remaining
                remainingBytes = fileSize - currentPosition;
                
                // Keeps the window painting between frames. It runs before the reply check, so a
                // refused frame is seen one UI pump later.
                Application.DoEvents();
                if (reply != BRIDGE_ACK)
                {
                    HRD_exitBridgeMode();                       // We failed for some reason, get out.
                    return false;
                }
            }
            while (remainingBytes>0);

            // Reached only after every frame got an ACK.
            HRD_exitBridgeMode();               // Get out of bridge mode, because once you are uploaded you are uploaded.

            return true;
        }

#endregion
 
    }
    /// <summary>
    /// Thrown by the bridge-mode byte readers when the unit sends nothing within their wait.
    /// </summary>
    class LorsaNexException : Exception
    {
        public LorsaNexException()
        {
        }

        public LorsaNexException(string message)
            : base(message)
        {
        }

        public LorsaNexException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        public LorsaNexException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public LorsaNexException(string format, Exception innerException, params object[] args)
            : base(string.Format(format, args), innerException)
        {
        }
    }
}
