/*
 * Drives a unit over a serial port using three request/reply schemes. The first is text terminal
 * commands ended by "\r" and confirmed by their echoed line. The second is bootloader commands led
 * by one letter and confirmed by two acknowledgement bytes. The third is binary CreamPacket
 * frames, answered by typed reply packets or an ACK. openPort must run first, since every other
 * method uses the shared serialPort and its 2000 ms baseline read timeout, and most writes clear
 * the input buffer first. Terminal and bootloader calls mostly report failure through false, "",
 * or -1 plus a message box, while packet calls throw SkyInterfaceException.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace ZenneRex
{
    /// <summary>
    /// One instance owns one port. Every call blocks the calling thread with synchronous reads and
    /// Thread.Sleep, and several let pending window messages run through Application.DoEvents while
    /// they wait.
    /// </summary>
    class SkyInterface 
    {
       /// <summary>
       /// Null until openPort runs; each openPort call replaces it with a new SerialPort instance.
       /// </summary>
       private SerialPort serialPort;
       /// <summary>
       /// Written by getMasterSn from the unit's reply, and set to "" when the unit answers that
       /// request with the wrong packet type.
       /// </summary>
       public string SerialNumber;
       /// <summary>
       /// Written by getFixtureType with the raw reply line read after the "ghwid" command.
       /// </summary>
       public string FixtureType;

       public SkyInterface()
        {
        }
        
        /// <summary>
        /// Returns true whenever it completes. Non-numeric baud text makes Convert.ToInt32 throw,
        /// and a missing or busy port makes Open throw; both reach the caller instead of a false
        /// result. Example input: "COM3", "115200".
        /// </summary>
        public bool openPort(String aComPort, String aBaudRate)
        {
            // Open the Com Port:
            if (serialPort != null && serialPort.IsOpen)
            {
                serialPort.Close();     // Opened before: give the port up before opening it again
            }
            // Because the port is created new on every call, the IsOpen check below always passes
            // and all settings are applied each time.
            serialPort = new SerialPort();
            if (!serialPort.IsOpen)
            {
                serialPort.BaudRate = Convert.ToInt32(aBaudRate);
                //Need to hardcode the data bits, stop bit, and parity for communications to work
                serialPort.DataBits = 8;
                serialPort.Parity = Parity.None;
                // 2000 ms is the baseline timeout. The temporary overrides in the reply helpers
                // restore it, and every direct ReadLine or ReadByte in this class waits this long.
                serialPort.ReadTimeout = 2000;
                serialPort.PortName = aComPort;
                // Stop bits stay at the SerialPort default of one. Open comes last so that the
                // settings above are in force from the first byte.
                serialPort.Open();
            }
            return true;
        }

        /// <summary>
        /// Callers share the same port, so anything they read or write interleaves with this
        /// class's exchanges. The reference goes stale after the next openPort.
        /// </summary>
        public SerialPort getSerialPortReference()
        {
            return serialPort;
        }

        public void closeUpShop()
        {
            // Close up the COM port connection:

            try
            {
                // The empty catch below swallows every exception, including the
                // NullReferenceException raised when openPort never ran, so closing never reports
                // an error.
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
            }
            catch
            {

            }
        }


        // returns UInt16 -> called from getTerminal command 
        public UInt16 getTerminalCommandReply_UInt16()
        {
            string lineRead = "";
            UInt16 someNumber = 0;
            
            try
            {
                // Waits 100 ms for one line. The helper returns "" on timeout, which UInt16.Parse
                // rejects, so a silent unit produces a message box and a result of 0. Replies such
                // as "70000" or "-1" fail the same way.
                lineRead = getTerminalCommandReplyReadLine(100).Trim();

                someNumber = UInt16.Parse(lineRead);
            }

            catch (Exception expt)
            {
                // The error is shown here and not thrown, so a caller cannot tell a failure from a
                // genuine reply of 0.
                MessageBox.Show(expt.Message, "ERROR");
                
            }

            return someNumber;
        }

        // returns the read line from ReadLine()
        public string getTerminalCommandReplyReadLine(int aTimeoutMs)
        {
            string lineRead = "";
            int oldTimeout;

            // Get the timeout value in case we need to put it back again:
            oldTimeout = serialPort.ReadTimeout;

            // The override applies to this single ReadLine, and the old value is restored after
            // the try/catch whether or not the read succeeds. ReadLine stops at the default "\n"
            // newline and leaves the "\r" before it, which Trim removes. Any exception, such as a
            // timeout or a closed port, turns into "".
            try
            {
                // Increase the timeout value temporarily
                serialPort.ReadTimeout = aTimeoutMs;

                //Read the line
                lineRead = serialPort.ReadLine();

                //Clean it up
                lineRead = lineRead.Trim();
            }

            catch (Exception )
            {
                // Need something here or we throw an error
                lineRead = "";
                
            }

            //Put the timeout value back the way it was in case we changed it (and quit on exception above)
            serialPort.ReadTimeout = oldTimeout;

            // The result is always a string, never null. An empty result means no line arrived
            // within aTimeoutMs.
            return lineRead;
        }

        // Expects a line that tells us the command completed 
        public string getTerminalCommandReplyDetectLine(int aTimeoutMs, string aCompletionText)
        {
            string lineRead = "";
            string fullRead = "";
            int oldTimeout;

            oldTimeout = serialPort.ReadTimeout;

            // Reads whole lines until one equals aCompletionText once trimmed. The timeout applies
            // to each line, not to the whole exchange, so a unit that keeps sending other lines
            // keeps this loop running.
            while (lineRead.Trim() != aCompletionText)
            {
                try
                {
                    // Increase the timeout value temporarily
                    serialPort.ReadTimeout = aTimeoutMs;

                    //Read the line, keeping its return carriage for the replace below
                    lineRead = serialPort.ReadLine();

                    // Each appended line keeps its trailing "\r", because ReadLine strips only the
                    // "\n". The completion line itself is included in the result.
                    fullRead += lineRead;

                }

                catch (Exception e)
                {
                    // On a timeout or port error, the text collected so far is dropped and
                    // replaced by the exception message, so callers receive that message instead
                    // of partial output.
                    MessageBox.Show(e.Message, "ERROR");
                    fullRead = e.Message;
                    break;
                }

            }

            //Put the timeout value back the way it was in case we changed it (and quit on exception above)
            serialPort.ReadTimeout = oldTimeout;

            // Change the return carriage to return + newline
            fullRead = fullRead.Replace("\r", "\r\n");

            // Through the Replace above, each kept "\r" becomes "\r\n". For example, "v
            // 1\rComplete.\r" is returned as "v 1\r\nComplete.\r\n".
            return fullRead;

          
        }

        public string getProfile(string aOptions)
        {
            //optID is one character giving the source ID that you want the profile info for.
            //v - voltage prof parameters
            //p - power prof parameters

            string response = "";

            // Send the profile command to the sky to get the X Y Coordinates and Lumens
            sendTerminalCommand("profile " + aOptions);

            // The echo of the profile command is consumed by sendTerminalCommand, whose result is
            // ignored here. Each further line may take up to 10 s.
            response = getTerminalCommandReplyDetectLine(10000, "Complete.");

            return response;

        }

        /// <summary>
        /// Same exchange as the overload above, with no options appended to "profile".
        /// </summary>
        public string getProfile()
        {
            //optID is one character giving the source ID that you want the profile info for.
            //v - voltage prof parameters
            //p - power prof parameters

            string response = "";

            // Send the profile command to the sky to get the X Y Coordinates and Lumens
            sendTerminalCommand("profile");

            response = getTerminalCommandReplyDetectLine(10000, "Complete.");

            return response;

        }
        
        /// <summary>
        /// Sends "info", then scans reply lines until both a "Serial:" line and a "Firmware
        /// Version:" line have been seen, in any order. It returns "serial,version". A failed echo,
        /// or a read timeout on any line, returns "ERROR,ERROR".
        /// </summary>
        public string getSerialNumberAndFWVersion()
        {
            
            string command = "info";
            string serialNumber = "ERROR";
            string version = "ERROR";
            Boolean success1 = false;
            Boolean success2 = false;

            if (!sendTerminalCommand(command, 100))
            {
                return "ERROR,ERROR";
            }
            do
            {
                // Read the response:
                try
                {
                    command = serialPort.ReadLine();

                    command = command.Trim();

                    // Split(':')[1] keeps only the text between the first and second colon. For
                    // example, "Serial: AB12" gives "AB12", and a value that itself contains a
                    // colon is cut there.
                    if (command.Contains("Serial:"))
                    {
                        // Get only the value:
                        serialNumber = command.Split(':')[1];
                        // Clean it up:
                        serialNumber = serialNumber.Trim();

                        success1 = true;

                    }
                    
                    // This test is separate from the one above, so one line matching both patterns
                    // would set both values.
                    if (command.Contains("Firmware Version:"))
                    {
                        // Get only the value:
                        version = command.Split(':')[1];
                        // Clean it up:
                        version = version.Trim();

                        success2 = true;

                    }
                }
                catch
                {
                    MessageBox.Show("Error reading response from Telbelor");
                    return "ERROR,ERROR";
                }
             } while (success1 == false || success2 == false);

            // Lines that arrive after both values are dropped here, so the next exchange starts
            // from an empty buffer.
            serialPort.DiscardInBuffer();

            return serialNumber + "," + version;
        }

        public bool sendTerminalCommand(string aCommand)
        {
            // Default terminal exchange: 80 ms settle time, with failures shown in message boxes.
            return sendTerminalCommand(aCommand, 80);
        }

        /// <summary>
        /// Probes with "P" up to three times, silently, waiting 20 ms each time. It returns true on
        /// the first answer of '*' followed by 'p' (80 + 32 = 112).
        /// </summary>
        public bool checkBootloaderRunning()
        {
            // There is at least once instance in the field where the bootloader is running
            // but it doesn't respond to the first communication attempt, so ... give it three tries.

            if (sendBootloaderCommand("P", 20, true))
            {
                return true;
            }

            if (sendBootloaderCommand("P", 20, true))
            {
                return true;
            }

            if (sendBootloaderCommand("P", 20, true))
            {
                return true;
            }

            // If none of the attempts worked, resist the Bootloader isn't running:
            return false;
        }

        /// <summary>
        /// If the bootloader already answers, returns true without sending anything. Otherwise it
        /// sends a lone space line, ignoring the result, then "upgrade", which must be echoed. It
        /// waits 1.5 s and reports whether a fresh three-try probe succeeds.
        /// </summary>
        public bool switchToBootloader()
        {
            // Check if bootloader already running
            if (!checkBootloaderRunning())
            {

                sendTerminalCommand(" ", 20, true);
                
                if (sendTerminalCommand("upgrade", 20, true))
                {
                    Thread.Sleep(1500);

                    /// Confirm the bootloader is now running
                    if (checkBootloaderRunning())
                    {
                        return true;
                    }

                    // Reached when "upgrade" was echoed but no probe attempt received the
                    // bootloader acknowledgement.
                    return false;
                }
                
                return false;
            }

            return true;
        }

        /// <summary>
        /// sendBootloaderCommand has already consumed the two acknowledgement bytes after its 30 ms
        /// wait. BytesToRead is then checked at once without further waiting, so exactly three
        /// payload bytes must already be buffered. Each byte becomes one decimal field; for
        /// example, 1, 4, 2 gives "1.4.2".
        /// </summary>
        public String getFirmwareVersionFromBootloader()
        {
            Byte[] returnData = new Byte[3];
            String versionString;

            if (!sendBootloaderCommand("F"))
            {
                return "";
            }

            if (serialPort.BytesToRead != 3)
            {
                MessageBox.Show("Unexpected length of firmware version returned:\r\n\r\nExpecting 3 bytes, received " + serialPort.BytesToRead);
                // A wrong byte count and a failed command both return "", so callers see the same
                // result for either.
                return "";
            }

            serialPort.Read(returnData, 0, 3);
            versionString = returnData[0].ToString() + "." + returnData[1].ToString() + "." + returnData[2].ToString();
            return versionString;
        }


        /// <summary>
        /// Same pattern with "B": one payload byte, returned as decimal text, e.g. 7 gives "7".
        /// </summary>
        public String getBootloaderVersionFromBootloader()
        {
            Byte[] returnData = new Byte[2];
            String versionString;

            if (!sendBootloaderCommand("B"))
            {
                return "";
            }

            if (serialPort.BytesToRead != 1)
            {
                MessageBox.Show("Unexpected length of bootloader version returned:\r\n\r\nExpecting 1 byte, received " + serialPort.BytesToRead);
                return "";
            }

            serialPort.Read(returnData, 0, 1);
            versionString = returnData[0].ToString();
            return versionString;
        }


        /// <summary>
        /// Same pattern with "H": one payload byte, returned as decimal text.
        /// </summary>
        public String getHardwareTypeFromBootloader()
        {
            Byte[] returnData = new Byte[2];
            String versionString;

            if (!sendBootloaderCommand("H"))
            {
                return "";
            }

            if (serialPort.BytesToRead != 1)
            {
                MessageBox.Show("Unexpected length of hardware type returned:\r\n\r\nExpecting 1 byte, received " + serialPort.BytesToRead);
                return "";
            }

            serialPort.Read(returnData, 0, 1);
            versionString = returnData[0].ToString();
            return versionString;
        }


        /// <summary>
        /// Two payload bytes, low byte first, in tenths of a volt. For example, 0xF0, 0x00 gives
        /// 240 and then 24.0; the largest possible value is 6553.5. -1 signals failure.
        /// </summary>
        public float getInputVoltageFromBootloader()
        {
            Byte[] returnData = new Byte[2];
            int voltage;

            if (!sendBootloaderCommand("V"))
            {
                return -1;
            }

            if (serialPort.BytesToRead != 2)
            {
                MessageBox.Show("Unexpected length of voltage returned:\r\n\r\nExpecting 2 bytes, received " + serialPort.BytesToRead);
                return -1;
            }

            serialPort.Read(returnData, 0, 2);
            voltage = ((int)returnData[0] + ((int)returnData[1] << 8));

            return ((float)voltage / 10.0f);
        }

        /// <summary>
        /// Ten payload bytes are read as characters through the port's encoding, and surrounding
        /// spaces are trimmed. For example, "AB12      " gives "AB12".
        /// </summary>
        public String getSerialNumberFromBootloader()
        {
            Char[] returnData = new Char[10];
            String sn;

            if (!sendBootloaderCommand("R"))
            {
                return "";
            }

            if (serialPort.BytesToRead != 10)
            {
                MessageBox.Show("Unexpected length of serial number returned:\r\n\r\nExpecting 10 characters, received " + serialPort.BytesToRead);
                return "";
            }

            serialPort.Read(returnData, 0, 10);

            sn = new String(returnData).Trim();
            return sn;
        }

        public bool setSerialNumberToBootloader(String aSerialNo)
        {
            // PadRight only lengthens the string, so values longer than ten characters are sent
            // unshortened.
            aSerialNo = aSerialNo.PadRight(10);

            // The serial is sent twice after "S"; for example, "AB12" becomes "SAB12      AB12
            // ", 21 characters. The acknowledgement follows the 'S' rule in sendBootloaderCommand,
            // so '*' then 's' or 'r' is accepted.
            return sendBootloaderCommand("S" + aSerialNo+aSerialNo, 100);
        }

        /// <summary>
        /// Sends 'I' and then the UID as four bytes, twice, and expects '*' then 'j' in reply.
        /// Empty, non-numeric, negative, or over-4294967295 text fails in Convert.ToUInt32, so it
        /// returns false before anything is written.
        /// </summary>
        public bool setUIDToBootloader(String aUid)
        {
            // Fixed at false here, so every failure below shows a message box.
            Boolean silent = false;
            UInt32 uid;
            Byte[] tmp;
            int reply;
            
            try
            {
                uid = Convert.ToUInt32(aUid);
                // GetBytes follows the host's byte order, and the reversal runs only on big-endian
                // hosts. The wire order is therefore always least significant byte first; for
                // example, 258 becomes 02 01 00 00.
                tmp = System.BitConverter.GetBytes(uid);

                // Reverse the byte order as our CPU will expect little endian
                if (!System.BitConverter.IsLittleEndian)
                {
                    Array.Reverse(tmp);
                }

            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    MessageBox.Show("Could not convert serial number to UID\r\n\r\n" + ex.Message);
                }

                return false;
            }



            try
            {
                // Clearing the input ensures the two bytes read below answer this command and not
                // earlier traffic.
                serialPort.DiscardInBuffer();
                serialPort.Write("I");
                serialPort.Write(tmp, 0, 4);
                serialPort.Write(tmp, 0, 4);

                // Same send pattern as sendBootloaderCommand: window messages are pumped, then
                // there is a fixed 100 ms wait before reading.
                Application.DoEvents();

                // Give the other device some time to process the packet.
                Thread.Sleep(100);


            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    MessageBox.Show("Error sending command to Telbelor, check connections\r\n\r\n" + ex.Message);
                }
                return false;
            }


            try
            {
                // Validate first response byte: *
                reply = serialPort.ReadByte();

                // ReadByte waits up to the port's ReadTimeout, and a timeout lands in the catch
                // below. 42 is ASCII '*'.
                if (reply != 42)
                {
                    if (!silent)
                    {
                        MessageBox.Show("Telbelor did not receive command correctly: I\r\n* not received");
                    }
                    return false;
                }

                // Validate second response byte: j
                reply = serialPort.ReadByte();

                // 106 is ASCII 'j'.
                if (reply != 106)
                {
                    if (!silent)
                    {
                        MessageBox.Show("Telbelor did not receive command correctly: I\r\nj not received");
                    }
                    return false;
                }

                return true;


            }
            catch (Exception ex)
            {
                if (!silent)
                {
                    MessageBox.Show("Error receiving command from Telbelor, check connections\r\n\r\n" + ex.Message);
                }
                return false;
            }
        }

        /// <summary>
        /// Four payload bytes are combined least significant first, the same order
        /// setUIDToBootloader writes, and returned as decimal text. For example, 02 01 00 00 gives
        /// "258".
        /// </summary>
        public String getUIDFromBootloader()
        {
            Byte[] returnData = new Byte[4];
            UInt32 val = 0;

            if (!sendBootloaderCommand("J"))
            {
                return "";
            }

            if (serialPort.BytesToRead != 4)
            {
                MessageBox.Show("Unexpected length of UID returned:\r\n\r\nExpecting 4 bytes, received " + serialPort.BytesToRead);
                return "";
            }

            serialPort.Read(returnData, 0, 4);

            val = (UInt32)returnData[0];
            val |= ((UInt32)returnData[1] << 8);
            val |= ((UInt32)returnData[2] << 16);
            val |= ((UInt32)returnData[3] << 24);

            return val.ToString();
        }

        /// <summary>
        /// Sends only "U" and checks its acknowledgement, '*' then 'u'. No payload is read here.
        /// </summary>
        public bool sendBootloaderStartUploadCommand()
        {
            // Send the command to start the upload:
            return sendBootloaderCommand("U");
        }


        //Overloaded fucntion with Delay and Slient Parameters
        public bool sendBootloaderCommand(string aCommand, int aDelayMs)
        {
            // Delay overload; failures are shown in message boxes.
            return sendBootloaderCommand(aCommand, aDelayMs, false);
        }


        public bool sendBootloaderCommand(String aCommand)
        {
            // Default bootloader exchange: 30 ms wait, with failures shown.
            return sendBootloaderCommand(aCommand, 30, false);
        }


        /// <summary>
        /// Core bootloader exchange: clear the input, write the command text, pump messages, sleep
        /// aDelayMs, then read exactly two bytes. Payload after those two bytes stays buffered for
        /// the getters above to read. Write failures, read timeouts, and mismatches all return
        /// false instead of throwing.
        /// </summary>
        public bool sendBootloaderCommand(String aCommand, int aDelayMs, Boolean aSilent)
        {
            int reply;

            try
            {
                // Clear input buffer before transmit
                serialPort.DiscardInBuffer();

                //Write the command out to the serial port buffer
                serialPort.Write(aCommand);

                // Pending window messages run before the blocking sleep below.
                Application.DoEvents();

                // Give the other device some time to process the packet.
                Thread.Sleep(aDelayMs);
            }
            catch (Exception ex)
            {
                if (!aSilent)
                {
                    MessageBox.Show("Error sending command to Telbelor, check connections\r\n\r\n" + ex.Message);
                }

                return false;
            }

            try
            {
                // Validate first response byte: *
                reply = serialPort.ReadByte();

                if (reply != 42)
                {
                    if (!aSilent)
                    {
                        MessageBox.Show("Telbelor did not receive command correctly: " + aCommand + "\r\n* not received");
                    }

                    return false;
                }

                // Validate second response byte: aCmd + 32
                reply = serialPort.ReadByte();

                // The second byte must equal the command's first character plus 32, which is the
                // ASCII lowercase form of an uppercase letter; for example, "F" (70) expects 102,
                // 'f'. Commands led by 'S' also accept 114, 'r'. Only the first character is
                // checked, so a payload after the letter does not matter.
                if (((reply == (aCommand[0] + 32)) || ((aCommand[0] == 'S') && (reply == 114)))) 
                {
                    return true;
                }
                else
                {

                  if(!aSilent)
                  {
                    // The expected value is shown as a number, e.g. "102 not received" for "F".
                    MessageBox.Show("Telbelor did not receive command correctly: " + aCommand + "\r\n" + ((aCommand[0] + 32)).ToString() + " not received");
                  }

                  return false;

                }
            }
             
                catch (Exception ex)
                {

                   // This catch includes the TimeoutException that ReadByte throws after the
                   // port's ReadTimeout.
                   if (!aSilent)
                    {
                        MessageBox.Show("Error receiving command from Telbelor, check connections\r\n\r\n" + ex.Message);
                    }
                    return false;
                }
            
        }

        public bool sendTerminalCommand(String aCommand, int aDelayMs)
        {
            // Failures are shown unless a caller uses the silent overload below.
            return sendTerminalCommand(aCommand, aDelayMs, false);
            
        }

        /// <summary>
        /// Core terminal exchange: append "\r", clear the input, write, pump messages, sleep, then
        /// read one line, which must equal the sent text including its "\r". ReadLine stops at "\n"
        /// and keeps the "\r", so an echo of "on\r\n" matches "on\r". An echo without the "\r", or
        /// with extra characters, fails.
        /// </summary>
        public bool sendTerminalCommand(String aCommand, int aDelayMs, Boolean aSilent)
        {
            String recData;

            // Append a newline at the end
            aCommand += "\r";

            try
            {

                //Write the command out to the serial port buffer
                serialPort.DiscardInBuffer();
                // The "\r" appended above ends the command line for the unit.
                serialPort.Write(aCommand);

                // Process all wind mills - this ensures that the serial port transfers its data
                // to the device


                Application.DoEvents();

                // Give the other device some time to process the packet.
                Thread.Sleep(aDelayMs);

            }

            catch (Exception ex)
            {
                if (!aSilent)
                {
                    MessageBox.Show(ex.Message, "ERROR");
                }

                return false;
            }

            try
            {
                
                // Only the echo line is consumed here. Reply lines that follow stay buffered for
                // the caller to read.
                recData = serialPort.ReadLine();
                
                if (recData != aCommand)
                {
                    if (!aSilent)
                    {
                        MessageBox.Show("Telbelor did not receive command correctly, it was not echoed back" + "\r\n\r\n" + recData);
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                if (!aSilent)
                {
                   MessageBox.Show(ex.Message, "ERROR");
                }

                 return false;
            }

            return true;
        }

        /// <summary>
        /// Returns -1 when the echo check fails. Otherwise it reads the value line, skipping one
        /// blank line if the first is empty. A read timeout, or text that is not an Int16, throws
        /// to the caller.
        /// </summary>
        public Int16 getPwmTop()
        {
            String cmdString = "pwmtop";
            String data;

            if (!sendTerminalCommand(cmdString, 50))
            {
                return -1;
            }

            data = serialPort.ReadLine().Trim();
            if (data == "")
            {
                data = serialPort.ReadLine().Trim();
            }
            // If both lines were blank, Convert.ToInt16("") throws a FormatException.
            return Convert.ToInt16(data);
        }


        public bool setPwmTop(int aPwm)
        {
            // If these transactions fail, there is no way to complete the upgrade.
            //  So only show a Windows message box and don't return the functions success as a bool

            String cmdString = "settop ";

            // For example, 400 gives "settop 400"; only the echo confirms the command.
            cmdString += aPwm.ToString();

            return sendTerminalCommand(cmdString, 50);
        }

        public bool setBender(bool aBender)
        {
            String cmdString = "setbend ";

            // Sends "setbend 1" or "setbend 0"; setBenderEnabled sends the same command with any
            // Int16.
            if (aBender)
            {
                cmdString += "1";
            }
            else
            {
                cmdString += "0";
            }

            return sendTerminalCommand(cmdString, 50);
        }


        /// <summary>
        /// For example, 128 gives "pwma 128"; only the echo confirms the command.
        /// </summary>
        public bool setPWM_A(int aPwm)
        {
            String cmdString = "pwma ";

            cmdString += aPwm.ToString();

            return sendTerminalCommand(cmdString, 50);
        }


        /// <summary>
        /// Same form as setPWM_A, using "pwmb".
        /// </summary>
        public bool setPWM_B(int aPwm)
        {
            String cmdString = "pwmb ";

            cmdString += aPwm.ToString();

            return sendTerminalCommand(cmdString, 50);
        }



        public bool setLut(int aChannel, Int16[] aData)
        {
            string cmdString;
            

            // Sends one "slut channel index value" command per element, with the index starting at
            // 0. For example, channel 2 with {100, 120} sends "slut 2 0 100" and then "slut 2 1
            // 120". The loop stops at the first command that is not echoed, and earlier entries
            // are not undone. An empty array sends nothing and returns true.
            for (int x = 0; x < aData.GetLength(0); x++)
            {
                //Send the interpolated values into the LUT
                cmdString = "slut " + aChannel.ToString() + " " + x.ToString() + " " + aData[x].ToString();

                // Send the command for x = 0
                if (!sendTerminalCommand(cmdString, 50))
                {
                    return false;
                }
            }

            return true;

        }

        public bool setCCT(UInt16 aCCT)
        {
            String cmd;

            // For example, 3000 gives "cct 3000", with a 100 ms settle time.
            cmd = "cct " + aCCT.ToString();
            return sendTerminalCommand(cmd, 100);

        }

        public bool setBrightness(UInt16 aBright)
        {
            String cmd;

            // For example, 500 gives "level 500", with a 100 ms settle time.
            cmd = "level " + aBright.ToString();
            return sendTerminalCommand(cmd, 100);

        }

        public bool setBenderEnabled(Int16 aBender)
        {
            String cmd;

            // The number is sent as given, so values other than 0 and 1 reach the unit unchanged.
            cmd = "setbend " + aBender.ToString();
            return sendTerminalCommand(cmd, 100);

        }

        public bool turnOn()
        {
            String cmd;

            cmd = "on";
            // Terminal form of switching on; sendON sends a packet instead.
            return sendTerminalCommand(cmd, 50);

        }

        public bool turnOff()
        {
            String cmd;

            cmd = "off";
            // Terminal form of switching off; sendOFF sends a packet instead.
            return sendTerminalCommand(cmd, 50);

        }

        public bool setCenterCCT_measured(Int16 aCCT)
        {
            string strBuild;

            // For example, 4000 gives "sctr 4000".
            strBuild = "sctr " + aCCT.ToString();

            return sendTerminalCommand(strBuild, 50);
            
        }

        public bool setMinMaxCCT_measured(Int16 aCCTMin, Int16 aCCTMax)
        {
            string strBuild;

            // For example, 2700 and 6500 give "scctm 2700 6500".
            strBuild = "scctm " + aCCTMin.ToString() + " " + aCCTMax.ToString();
            
            return sendTerminalCommand(strBuild, 50);

        }

        public bool setMinMaxCCT_target(Int16 aCCTMin, Int16 aCCTMax)
        {
            string strBuild;

            // Same layout as setMinMaxCCT_measured, using "scct".
            strBuild = "scct " + aCCTMin.ToString() + " " + aCCTMax.ToString();
            
            return sendTerminalCommand(strBuild, 50);
            
        }

        /// <summary>
        /// Pads the serial to ten characters, keeping longer values whole, and sends "setsn " plus
        /// it with a 500 ms wait. The next line, trimmed, must be exactly "OK". Any other text, or
        /// a read timeout, shows a message and returns false.
        /// </summary>
        public Boolean setMasterSerialNumber(String aSerialNumber)
        {
            // Make string 10 characters long:
            aSerialNumber = aSerialNumber.PadRight(10);

            String strBuild;

            strBuild = "setsn " + aSerialNumber;
            if (!sendTerminalCommand(strBuild, 500))
            {
                return false;
            }

            try
            {
                strBuild = serialPort.ReadLine().Trim(); //This is "OK"

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR");
                return false;
            }

            if(strBuild == "OK")
            {
                return true;
            }
            else
            {
                MessageBox.Show("Error Setting SN: " + strBuild);
                return false;
            }

        }

        /// <summary>
        /// Sends a fixed "svcfg" command line with a 500 ms wait, then requires the next trimmed
        /// line to be "OK", as setMasterSerialNumber does.
        /// </summary>
        public Boolean saveSystemSettingsToEEPROM()
        {
            String strBuild;
            CreamPacket cp = new CreamPacket();

            strBuild = "svcfg OUT51GHT"; //Anything after svcfg defines your engine tye so that it may be set correctly.

            if (!sendTerminalCommand(strBuild, 500))
            {
                return false;
            }
            try
            {
                strBuild = serialPort.ReadLine().Trim();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR");
               return false;
            }

            if (strBuild != "OK")
            {                
                // Did we get an error?
                MessageBox.Show("Error saving config to EEPROM: " + strBuild);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the packet bytes straight to the port with no input clear and no ACK wait.
        /// Exceptions from Write reach the caller.
        /// </summary>
        public void sendON()
        {
            CreamPacket cp = new CreamPacket();

            cp.buildCreampacket(ePacketType.PANEL_ON);
            serialPort.Write(cp.sendData, 0, cp.sendDataLength);
        }

        /// <summary>
        /// Same direct write as sendON, with the PANEL_OFF packet.
        /// </summary>
        public void sendOFF()
        {
            CreamPacket cp = new CreamPacket();

            cp.buildCreampacket(ePacketType.PANEL_OFF);
            serialPort.Write(cp.sendData, 0, cp.sendDataLength);
        }

        /// <summary>
        /// Sent through sendCreampacket without waiting for an ACK.
        /// </summary>
        public void sendFloat(float aFloat)
        {
            CreamPacket cp = new CreamPacket();

            cp.buildCreampacket(ePacketType.TEST_FLOAT_SET, aFloat);
            sendCreampacket(cp, false);
        }

        /// <summary>
        /// x and y are carried in one packet, which is sent without waiting for an ACK.
        /// </summary>
        public void sendXYDirectly(float aX, float aY)
        {
            CreamPacket cp = new CreamPacket();

            cp.buildCreampacket(ePacketType.SET_XY_DIRECTLY, aX, aY);
            sendCreampacket(cp, false);
        }

        /// <summary>
        /// Waits a fixed 100 ms, then reads however many bytes have arrived into receiveData. It
        /// returns the float at offset 0 without checking the packet type or that any bytes
        /// arrived.
        /// </summary>
        public float getFloat()
        {
            CreamPacket cp = new CreamPacket();

            cp.buildCreampacket(ePacketType.TEST_FLOAT_GET);
            sendCreampacket(cp, false);

            Thread.Sleep(100);

            serialPort.Read(cp.receiveData, 0, serialPort.BytesToRead);

            cp.validateRawData();
            return cp.getFloat(0);

        }

        /// <summary>
        /// The request carries the sensor number, and the reply must be a TEMPERATURE packet. Its
        /// signed 16-bit value at offset 1 is in tenths of a degree: 253 gives 25.3 and -50 gives
        /// -5.0. Any other packet type, or no reply, throws SkyInterfaceException.
        /// </summary>
        public float getTemperature(byte aSensorNumber)
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_TEMPERATURE, aSensorNumber);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.TEMPERATURE)
            {
                throw new SkyInterfaceException("No TEMPERATURE received from unit");
            }

            Int16 rawTemp = cpReply.getInt16(1);

            return ((float)rawTemp / 10.0f);

        }

        /// <summary>
        /// Like getTemperature, but the value at offset 1 is unsigned, so the result ranges from 0
        /// to 6553.5 and is never negative.
        /// </summary>
        public float getMaxLogTemperature(byte aSensorNumber)
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_MAX_LOG_TEMPERATURE, aSensorNumber);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.MAX_LOG_TEMPERATURE)
            {
                throw new SkyInterfaceException("No MAX_LOG_TEMPERATURE received from unit");
            }

            UInt16 rawTemp = cpReply.getUInt16(1);

            return ((float)rawTemp / 10.0f);

        }


        /// <summary>
        /// Unsigned value at offset 0 in tenths of a volt; for example, 120 gives 12.0.
        /// </summary>
        public float getInputVoltage()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_VOLTAGE);
            sendCreampacket(cp, false);
            
            if (receiveCreampacketResponse(cpReply) != ePacketType.VOLTAGE)
            {
                throw new SkyInterfaceException("No VOLTAGE received from unit");
            }

            UInt16 rawVoltage = cpReply.getUInt16(0);

            return ((float)rawVoltage / 10.0f);
        }

        // Send a platform source calibration packages
        // Total 12 packets max, 4 colours (data, profile, arrayPower), numLimitCurr, 33 LUT, maxPower, maxTemperature
        public void sendCalibration(PodData aPodData)
        {
            // Sends 49 packets in a fixed order, each waiting for an ACK. For sources 0 to 3 (red,
            // green, blue, white) it sends SOURCE_DATA, then SOURCE_PROFILE, then
            // SOURCE_ARRAY_POWER. These are followed by CHANNEL_LIMIT_NUM 0, 33 CHANNEL_LIMIT_LUT
            // entries, the engine power and temperature limits, and the date. A missing ACK throws
            // and stops the sequence part way, without undoing packets already acknowledged.
            CreamPacket cp = new CreamPacket();

            /* Send Data = 12 packets */
            // RED SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)0, aPodData.RED_LedData.x_norm, aPodData.RED_LedData.y_norm, aPodData.RED_LedData.lm_norm);
            sendCreampacket(cp, true);
            // GRN SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)1, aPodData.GRN_LedData.x_norm, aPodData.GRN_LedData.y_norm, aPodData.GRN_LedData.lm_norm);
            sendCreampacket(cp, true);
            // BLU SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)2, aPodData.BLU_LedData.x_norm, aPodData.BLU_LedData.y_norm, aPodData.BLU_LedData.lm_norm);
            sendCreampacket(cp, true);
            // WHT SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)3, aPodData.WHT_LedData.x_norm, aPodData.WHT_LedData.y_norm, aPodData.WHT_LedData.lm_norm);
            sendCreampacket(cp, true);

            // RED SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)0, aPodData.RED_LedData.x_slope, aPodData.RED_LedData.y_slope, aPodData.RED_LedData.lm_slope, (byte)aPodData.RED_LedData.TJ_rise, (byte)aPodData.RED_LedData.TJ_norm);
            sendCreampacket(cp, true);
            // GRN SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)1, aPodData.GRN_LedData.x_slope, aPodData.GRN_LedData.y_slope, aPodData.GRN_LedData.lm_slope, (byte)aPodData.GRN_LedData.TJ_rise, (byte)aPodData.GRN_LedData.TJ_norm);
            sendCreampacket(cp, true);
            // BLU SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)2, aPodData.BLU_LedData.x_slope, aPodData.BLU_LedData.y_slope, aPodData.BLU_LedData.lm_slope, (byte)aPodData.BLU_LedData.TJ_rise, (byte)aPodData.BLU_LedData.TJ_norm);
            sendCreampacket(cp, true);
            // WHT SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)3, aPodData.WHT_LedData.x_slope, aPodData.WHT_LedData.y_slope, aPodData.WHT_LedData.lm_slope, (byte)aPodData.WHT_LedData.TJ_rise, (byte)aPodData.WHT_LedData.TJ_norm);
            sendCreampacket(cp, true);

            // RED SOURCE_ARRAY_POWER
            cp.buildCreampacket(ePacketType.SOURCE_ARRAY_POWER, (byte)0, (float)aPodData.RED_LedData.arrayPower);
            sendCreampacket(cp, true);
            // GRN SOURCE_ARRAY_POWER
            cp.buildCreampacket(ePacketType.SOURCE_ARRAY_POWER, (byte)1, (float)aPodData.GRN_LedData.arrayPower);
            sendCreampacket(cp, true);
            // BLU SOURCE_ARRAY_POWER
            cp.buildCreampacket(ePacketType.SOURCE_ARRAY_POWER, (byte)2, (float)aPodData.BLU_LedData.arrayPower);
            sendCreampacket(cp, true);
            // WHT SOURCE_ARRAY_POWER
            cp.buildCreampacket(ePacketType.SOURCE_ARRAY_POWER, (byte)3, (float)aPodData.WHT_LedData.arrayPower);
            sendCreampacket(cp, true);

            /* Send LUT = 33 packets */
            // Send CHANNEL_LIMIT_NUM
            cp.buildCreampacket(ePacketType.CHANNEL_LIMIT_NUM, (byte)0);
            sendCreampacket(cp, true);
            // Send CHANNEL LUTs
            for (int index = 0; index < 33; index++)
            {
                cp.buildCreampacket(ePacketType.CHANNEL_LIMIT_LUT, (byte)index, (float)aPodData.limitChan_LUT[index]);
                sendCreampacket(cp, true);
            }

            /* Send Engine */
            // MAX_ENGINE_POWER
            cp.buildCreampacket(ePacketType.MAX_ENGINE_POWER, (float)aPodData.maxPower);
            sendCreampacket(cp, true);
            // MAX_ENGINE_TEMPERATURE
            cp.buildCreampacket(ePacketType.MAX_ENGINE_TEMPERATURE, (float)aPodData.maxTemperature);
            // The date packet also waits for an ACK; sendCalibration does not call
            // saveCalibrationToEEPROM.
            sendCreampacket(cp, true);
            // Calibration Date

            setCalibrationDate();
        }

        // Send a 4 Colour source calibration packages
        // Total 12 packets max, 4 colours (data, profile, arrayPower), numLimitCurr, 33 LUT, maxPower, maxTemperature
        public void sendCalibration(SkyData aSky, int aNumberSources)
        {
            // With aNumberSources of 4, slot 0 takes the REDAMB data when its lm_norm is non-zero,
            // and RED otherwise. Any other count sends RED in slot 0 plus AMB in slot 4. Slots 1
            // to 3 are always GRN, BLU, and WHT, and profiles use the same selection. The POD_SN
            // packet and the date come last. That makes 10 ACKed packets for 4 sources and 12 for
            // any other count, with no array power, LUT, or engine limits.
            CreamPacket cp = new CreamPacket();

                /* Send Data = 12 packets */
            // RED SOURCE_DATA
            if (aNumberSources == 4)
            {
                // A zero lm_norm on the combined red/amber data selects the plain RED values
                // instead.
                if (aSky.PodDataTotal.REDAMB_LedData.lm_norm == 0)
                {
                    cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)0, aSky.PodDataTotal.RED_LedData.x_norm, aSky.PodDataTotal.RED_LedData.y_norm, aSky.PodDataTotal.RED_LedData.lm_norm);
                }
                else
                {
                    cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)0, aSky.PodDataTotal.REDAMB_LedData.x_norm, aSky.PodDataTotal.REDAMB_LedData.y_norm, aSky.PodDataTotal.REDAMB_LedData.lm_norm);
                }
                sendCreampacket(cp, true);
            }
            else // On a 5 colour SKY we are expecting RED and AMB
            {
                cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)0, aSky.PodDataTotal.RED_LedData.x_norm, aSky.PodDataTotal.RED_LedData.y_norm, aSky.PodDataTotal.RED_LedData.lm_norm);
                sendCreampacket(cp, true);
                cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)4, aSky.PodDataTotal.AMB_LedData.x_norm, aSky.PodDataTotal.AMB_LedData.y_norm, aSky.PodDataTotal.AMB_LedData.lm_norm);
                sendCreampacket(cp, true);
            }
            // GRN SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)1, aSky.PodDataTotal.GRN_LedData.x_norm, aSky.PodDataTotal.GRN_LedData.y_norm, aSky.PodDataTotal.GRN_LedData.lm_norm);
            sendCreampacket(cp, true);
            // BLU SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)2, aSky.PodDataTotal.BLU_LedData.x_norm, aSky.PodDataTotal.BLU_LedData.y_norm, aSky.PodDataTotal.BLU_LedData.lm_norm);
            sendCreampacket(cp, true);
            // WHT SOURCE_DATA
            cp.buildCreampacket(ePacketType.SOURCE_DATA, (byte)3, aSky.PodDataTotal.WHT_LedData.x_norm, aSky.PodDataTotal.WHT_LedData.y_norm, aSky.PodDataTotal.WHT_LedData.lm_norm);
            sendCreampacket(cp, true);
            

            // RED SOURCE_PROFILE
            if (aNumberSources == 4)
            {
                // Uses the same lm_norm test as the SOURCE_DATA step, so slot 0's data and profile
                // always come from the same source.
                if (aSky.PodDataTotal.REDAMB_LedData.lm_norm == 0)
                {
                    cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)0, aSky.PodDataTotal.RED_LedData.x_slope, aSky.PodDataTotal.RED_LedData.y_slope, aSky.PodDataTotal.RED_LedData.lm_slope, (byte)aSky.PodDataTotal.RED_LedData.TJ_rise, (byte)aSky.PodDataTotal.RED_LedData.TJ_norm);
                }
                else
                {
                    cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)0, aSky.PodDataTotal.REDAMB_LedData.x_slope, aSky.PodDataTotal.REDAMB_LedData.y_slope, aSky.PodDataTotal.REDAMB_LedData.lm_slope, (byte)aSky.PodDataTotal.REDAMB_LedData.TJ_rise, (byte)aSky.PodDataTotal.REDAMB_LedData.TJ_norm);
                }
                sendCreampacket(cp, true);
            }
            else // On a 5 colour SKY we are expecting RED and AMB
            {
                cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)0, aSky.PodDataTotal.RED_LedData.x_slope, aSky.PodDataTotal.RED_LedData.y_slope, aSky.PodDataTotal.RED_LedData.lm_slope, (byte)aSky.PodDataTotal.RED_LedData.TJ_rise, (byte)aSky.PodDataTotal.RED_LedData.TJ_norm);
                sendCreampacket(cp, true);
                cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)4, aSky.PodDataTotal.AMB_LedData.x_slope, aSky.PodDataTotal.AMB_LedData.y_slope, aSky.PodDataTotal.AMB_LedData.lm_slope, (byte)aSky.PodDataTotal.AMB_LedData.TJ_rise, (byte)aSky.PodDataTotal.AMB_LedData.TJ_norm);
                sendCreampacket(cp, true);
            }
            // GRN SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)1, aSky.PodDataTotal.GRN_LedData.x_slope, aSky.PodDataTotal.GRN_LedData.y_slope, aSky.PodDataTotal.GRN_LedData.lm_slope, (byte)aSky.PodDataTotal.GRN_LedData.TJ_rise, (byte)aSky.PodDataTotal.GRN_LedData.TJ_norm);
            sendCreampacket(cp, true);
            // BLU SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)2, aSky.PodDataTotal.BLU_LedData.x_slope, aSky.PodDataTotal.BLU_LedData.y_slope, aSky.PodDataTotal.BLU_LedData.lm_slope, (byte)aSky.PodDataTotal.BLU_LedData.TJ_rise, (byte)aSky.PodDataTotal.BLU_LedData.TJ_norm);
            sendCreampacket(cp, true);
            // WHT SOURCE_PROFILE
            cp.buildCreampacket(ePacketType.SOURCE_PROFILE, (byte)3, aSky.PodDataTotal.WHT_LedData.x_slope, aSky.PodDataTotal.WHT_LedData.y_slope, aSky.PodDataTotal.WHT_LedData.lm_slope, (byte)aSky.PodDataTotal.WHT_LedData.TJ_rise, (byte)aSky.PodDataTotal.WHT_LedData.TJ_norm);
            sendCreampacket(cp, true);

            // All six pod serials travel in one packet; getPodSn reads them back as six UInt32
            // values.
            cp.buildCreampacket(ePacketType.POD_SN, aSky.PodSerial1, aSky.PodSerial2, aSky.PodSerial3, aSky.PodSerial4, aSky.PodSerial5, aSky.PodSerial6);
            sendCreampacket(cp, true);

            // Calibration Date
            setCalibrationDate();
        }

        /// <summary>
        /// The POD_SN reply holds six UInt32 values at offsets 0, 4, 8, 12, 16 and 20, returned in
        /// that order.
        /// </summary>
        public UInt32[] getPodSn()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();
            UInt32[] sn = new UInt32[6];

            cp.buildCreampacket(ePacketType.GET_POD_SN);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.POD_SN)
            {
                throw new SkyInterfaceException("No POD_SN received from unit");
            }

            sn[0] = cpReply.getUInt32(0);
            sn[1] = cpReply.getUInt32(4);
            sn[2] = cpReply.getUInt32(8);
            sn[3] = cpReply.getUInt32(12);
            sn[4] = cpReply.getUInt32(16);
            sn[5] = cpReply.getUInt32(20);
            return sn;
        }

        /// <summary>
        /// The ten characters at offset 0 are trimmed and stored in SerialNumber. A reply of the
        /// wrong type clears SerialNumber before throwing, while no reply at all throws from
        /// receiveCreampacketResponse and leaves SerialNumber unchanged.
        /// </summary>
        public String getMasterSn()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();
            

            cp.buildCreampacket(ePacketType.GET_MASTER_SN);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.MASTER_SN)
            {
                SerialNumber = "";
                throw new SkyInterfaceException("No MASTER_SN received from unit");
            }
            SerialNumber = cpReply.getString(0, 10).Trim();
            return SerialNumber;
        }

        /// <summary>
        /// Uses the terminal protocol, not packets: it sends "ghwid", ignoring the echo result,
        /// then reads one line with a 1 s timeout.
        /// </summary>
        public String getFixtureType()
        {
            FixtureType = "UNKNOWN";
            sendTerminalCommand("ghwid");
            // The read always returns a string, so "UNKNOWN" is overwritten here; a timeout leaves
            // FixtureType as "".
            FixtureType = getTerminalCommandReplyReadLine(1000);

            return FixtureType;
        }

        public String getFirmwareVersion()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_FIRMWARE_VER);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.FIRMWARE_VER)
            {
                throw new SkyInterfaceException("No FIRMWARE_VER received from unit");
            }

            // Three bytes joined by dots; for example, 2, 0, 15 gives "2.0.15".
            return cpReply.getByte(0).ToString() + "." + cpReply.getByte(1).ToString() + "." + cpReply.getByte(2).ToString();

        }

        public String getCalibrationDate()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_CALIBRATION_DATE);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.CALIBRATION_DATE)
            {
                throw new SkyInterfaceException("No CALIBRATION_DATE received from unit");
            }

            // Year as a UInt16 at offset 0, month at byte 2, day at byte 3, joined with
            // underscores and without zero padding, so month 5 appears as "5".
            return cpReply.getUInt16(0).ToString() + "_" + cpReply.getByte(2).ToString() + "_" + cpReply.getByte(3).ToString();

        }

        public void setCalibrationDate()
        {
            CreamPacket cp = new CreamPacket();

            // Uses the local date from DateTime.Now in the layout getCalibrationDate reads: a
            // two-byte year, then one byte each for month and day.
            cp.buildCreampacket(ePacketType.CALIBRATION_DATE, Convert.ToUInt16(DateTime.Now.Year), Convert.ToByte(DateTime.Now.Month), Convert.ToByte(DateTime.Now.Day));
            sendCreampacket(cp, true);

        }

        public void saveCalibrationToEEPROM()
        {
            CreamPacket cp = new CreamPacket();

            // Waits for an ACK; the calibration sends above never call this themselves.
            cp.buildCreampacket(ePacketType.SAVE_CALIBRATION);
            sendCreampacket(cp, true);
        }

        public UInt32 getRunHours()
        {

            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_RUN_HOURS);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.RUN_HOURS)
            {
                throw new SkyInterfaceException("No RUN_HOURS received from unit");
            }

            // Unsigned 32-bit count read from offset 0 of the reply.
            UInt32 runHours = cpReply.getUInt32(0);

            return runHours;

        }

        public UInt32 getLampHours()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_LAMP_HOURS);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.LAMP_HOURS)
            {
                throw new SkyInterfaceException("No LAMP_HOURS received from unit");
            }

            // Unsigned 32-bit count read from offset 0 of the reply.
            UInt32 lampHours = cpReply.getUInt32(0);

            return lampHours;

        }

        public Boolean getShowDmxInstalled()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_SHOW_INSTALLED);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.SHOW_INSTALLED)
            {
                throw new SkyInterfaceException("No SHOW_INSTALLED received from unit");
            }

            // Only a byte value of 1 counts as installed; every other value gives false.
            if (cpReply.getByte(0) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Sends the same GET_SHOW_INSTALLED query as getShowDmxInstalled, but only the value 2
        /// gives true, so the two checks never both return true for one reply.
        /// </summary>
        public Boolean getLumenRadioInstalled()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_SHOW_INSTALLED);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.SHOW_INSTALLED)
            {
                throw new SkyInterfaceException("No SHOW_INSTALLED received from unit");
            }

            if (cpReply.getByte(0) == 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public Byte getShowDmxSignalStrength()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_SHOW_SIG);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.SHOW_SIG)
            {
                throw new SkyInterfaceException("No SHOW_SIG received from unit");
            }

            // The raw byte is returned with no scaling.
            return cpReply.getByte(0);

        }

        public Boolean getShowDmxEnabled()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_SHOW_ENABLED);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.SHOW_ENABLED)
            {
                throw new SkyInterfaceException("No SHOW_ENABLED received from unit");
            }

            // Only the value 1 counts as enabled.
            if (cpReply.getByte(0) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public void setShowDmxEnabled(Boolean aEnabled)
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();
            // Sent as 1 for true and 0 for false, then the method waits for an ACK.
            Byte enabled = 0;

            if (aEnabled)
            {
                enabled = 1;
            }

            cp.buildCreampacket(ePacketType.SHOW_ENABLED, enabled);
            sendCreampacket(cp, true);

        }

        public void setColourMode(eColourMode aMode)
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            // The enum value is narrowed to one byte, and the method waits for an ACK.
            cp.buildCreampacket(ePacketType.COLOUR_MODE, (byte)aMode);
            sendCreampacket(cp, true);

        }
        public eColourMode getColourMode()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_COLOUR_MODE);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.COLOUR_MODE)
            {
                throw new SkyInterfaceException("No COLOUR_MODE received from unit");
            }

            // The reply byte is cast back to the enum; values without a named member still cast
            // without error.
            return (eColourMode)cpReply.getByte(0);

        }

        public void clearMaximumLogTemperatures()
        {
            CreamPacket cp = new CreamPacket();

            // Takes no payload; the method waits for an ACK.
            cp.buildCreampacket(ePacketType.CLEAR_MAX_LOG_TEMPERATURES);
            sendCreampacket(cp, true);

        }

        public float getSyncFramerate()
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            cp.buildCreampacket(ePacketType.GET_SYNC_FRAMERATE);
            sendCreampacket(cp, false);

            if (receiveCreampacketResponse(cpReply) != ePacketType.SYNC_FRAMERATE)
            {
                throw new SkyInterfaceException("No SYNC_FRAMERATE received from unit");
            }

            // Unsigned value in tenths; for example, 250 gives 25.0.
            UInt16 rawSyncrate = cpReply.getUInt16(0);

            return ((float)rawSyncrate / 10.0f);
        }

        public void setCalibrationEngineNumber(byte aEngine)
        {
            CreamPacket cp = new CreamPacket();
            CreamPacket cpReply = new CreamPacket();

            // The engine number travels as one byte, and the method waits for an ACK.
            cp.buildCreampacket(ePacketType.CALIBRATE_SET_ENGINE_NUMBER, aEngine);
            sendCreampacket(cp, true);

        }


        /// <summary>
        /// Polls about once per millisecond, for up to 2000 ms, for the first byte. Once any byte
        /// arrives it waits 22 ms more for the rest of the packet, then reads everything buffered
        /// in one Read. If nothing arrived it throws SkyInterfaceException. Otherwise it returns
        /// the type reported after validateRawData.
        /// </summary>
        private ePacketType receiveCreampacketResponse(CreamPacket aReply)
        {
            DateTime startTime = DateTime.UtcNow;
            DateTime currentTime = DateTime.UtcNow;
            TimeSpan elapsedTime = currentTime - startTime;

            // Wait and check for a response for at most 2000ms
            while (elapsedTime.TotalMilliseconds < 2000.0)
            {
                // Elapsed time is taken from the clock, so the 2000 ms limit holds however long
                // each Sleep(1) actually lasts.
                Thread.Sleep(1);
                // If any data is arrived, continue
                if (serialPort.BytesToRead > 0)
                {
                    Thread.Sleep(22);
                    break;
                }
                currentTime = DateTime.UtcNow;
                elapsedTime = currentTime - startTime;
            }
            // If no data, then return timeout error
            if (serialPort.BytesToRead == 0)
            {
                throw new SkyInterfaceException("No reply from unit");
            }

            // Read as much data as we have - it should only be a response, not something else
            serialPort.Read(aReply.receiveData, 0, serialPort.BytesToRead);

            // Bytes arriving after the Read above are left in the buffer; the next sendCreampacket
            // clears them before writing.
            aReply.validateRawData();

            return aReply.getPacketType();
        }

        /// <summary>
        /// Counts down aWaitTimeMs iterations and never leaves early. Each iteration sleeps 1 ms,
        /// plus 22 ms whenever data is buffered, so it waits at least aWaitTimeMs ms. For example,
        /// 50 with data present throughout takes about 50 × 23 = 1150 ms. Zero or a negative value
        /// checks the buffer at once.
        /// </summary>
        private ePacketType receiveCreampacketResponse(CreamPacket aReply, int aWaitTimeMs)
        {
            int limit = aWaitTimeMs;

            while (limit-- > 0)
            {
                Thread.Sleep(1);
                // If any data is arrived, continue
                if (serialPort.BytesToRead > 0)
                {
                    Thread.Sleep(22);
                }
            }

            // If zero data, then return timeout error
            if (serialPort.BytesToRead == 0)
            {
                throw new SkyInterfaceException("No reply from unit");
            }

            // Read as much data as we have - it should only be a response, not something else
            serialPort.Read(aReply.receiveData, 0, serialPort.BytesToRead);

            aReply.validateRawData();

            return aReply.getPacketType();
        }

        /// <summary>
        /// Clears the input so that any reply belongs to this packet. With aAckExpected, a reply
        /// other than ACK, or none within 2000 ms, throws SkyInterfaceException; without it, the
        /// method returns right after the write.
        /// </summary>
        private void sendCreampacket(CreamPacket aCp, Boolean aAckExpected)
        {
            CreamPacket cpReply = new CreamPacket();

            // Clear input buffer before transmit
            serialPort.DiscardInBuffer();
            serialPort.Write(aCp.sendData, 0, aCp.sendDataLength);

            if (aAckExpected)
            {
                if (receiveCreampacketResponse(cpReply) != ePacketType.ACK)
                {
                    throw new SkyInterfaceException("No ACK received from unit");
                }
            }
        }

        /// <summary>
        /// Same as the overload above, except that the input is not cleared first and the ACK wait
        /// uses the counted receive overload with aWaitTimeMs.
        /// </summary>
        private void sendCreampacket(CreamPacket aCp, Boolean aAckExpected, int aWaitTimeMs)
        {
            CreamPacket cpReply = new CreamPacket();

            serialPort.Write(aCp.sendData, 0, aCp.sendDataLength);

            if (aAckExpected)
            {
                if (receiveCreampacketResponse(cpReply, aWaitTimeMs) != ePacketType.ACK)
                {
                    throw new SkyInterfaceException("No ACK received from unit");
                }
            }
        }

    }
    /// <summary>
    /// Thrown by the packet-based calls for a missing reply, an unexpected packet type, or a
    /// missing ACK.
    /// </summary>
    public class SkyInterfaceException : Exception
    {
        public SkyInterfaceException() { }
        public SkyInterfaceException(string message) : base(message) { }
        /// <summary>
        /// The format overloads run string.Format on the message, which throws FormatException when
        /// the placeholders do not match args.
        /// </summary>
        public SkyInterfaceException(string format, params object[] args) : base(string.Format(format, args)) { }
        public SkyInterfaceException(string message, Exception innerException) : base(message, innerException) { }
        public SkyInterfaceException(string format, Exception innerException, params object[] args) : base(string.Format(format, args), innerException) { }
    }
}
