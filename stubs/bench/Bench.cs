// Bench stand-in (not part of the program): plays the unit under test (the "Vortex"/"Telbelor" fixture: terminal,
// CreamPacket, bootloader and HRD bridge protocols) and the Konica Minolta CL-200A illuminance meter, on the bench side
// of two socat pty pairs ($BENCH_DIR/unit.bench, $BENCH_DIR/meter.bench). Its answers come from $BENCH_DIR/unit.ini
// and from what the unit was sent (light model: channel A warm, channel B cool); what the unit receives is recorded in
// $BENCH_DIR/received/. Protocols: /work/spec/SPEC.md. Started by ./start.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

static class Bench
{
    enum Mode { Terminal, Packet, Boot, Record, Hrd }

    const byte ACK = 0x79, NACK = 0x1F;
    static readonly string[] gTypes = ("POLL PANEL_ON PANEL_OFF PANEL_LEVEL PANEL_COMBO FLASH ASKSTATUS COLOURTEMP FLASH_ON " +
        "FLASH_OFF GREEN_BALANCE DMX_ADDRESS RQST_COMBO RQST_LEVEL RQST_COLOURTEMP RQST_GREEN_BALANCE RQST_DMXADDRESS " +
        "SAVE_DYNAMIC_VARIABLES HUE_SATURATION DMX_SCENARIO RQST_DMXSCENARIO POD_SN SOURCE_DATA SOURCE_PROFILE TEST_FLOAT_SET " +
        "TEST_FLOAT_GET ACK NACK GET_POD_SN MASTER_SN GET_MASTER_SN FIRMWARE_VER GET_FIRMWARE_VER SAVE_CALIBRATION TEMPERATURE " +
        "GET_TEMPERATURE VOLTAGE GET_VOLTAGE CALIBRATION_DATE GET_CALIBRATION_DATE COLOUR_MODE GET_COLOUR_MODE GET_RUN_HOURS " +
        "RUN_HOURS GET_LAMP_HOURS LAMP_HOURS GET_SHOW_INSTALLED SHOW_INSTALLED GET_SHOW_SIG SHOW_SIG GET_SHOW_ENABLED SHOW_ENABLED " +
        "GET_SYNC_FRAMERATE SYNC_FRAMERATE GET_MAX_LOG_TEMPERATURE MAX_LOG_TEMPERATURE CLEAR_MAX_LOG_TEMPERATURES SET_XY_DIRECTLY " +
        "RQST_DMX_SCENARIO_COUNT DMX_SCENARIO_COUNT CHANNEL_LIMIT_NUM CHANNEL_LIMIT_LUT SOURCE_ARRAY_POWER MAX_ENGINE_POWER " +
        "MAX_ENGINE_TEMPERATURE COLOUR_INPUTS COLOUR_INPUTS_NO_XFADE COLOUR_INPUTS_BUMP COLOUR_INPUTS_NO_XFADE_BUMP " +
        "CALIBRATE_SET_ENGINE_NUMBER").Split(' ');
    static readonly HashSet<string> gAcked = new HashSet<string>(("SOURCE_DATA SOURCE_PROFILE SOURCE_ARRAY_POWER CHANNEL_LIMIT_NUM " +
        "CHANNEL_LIMIT_LUT MAX_ENGINE_POWER MAX_ENGINE_TEMPERATURE POD_SN CALIBRATION_DATE SAVE_CALIBRATION SHOW_ENABLED " +
        "COLOUR_MODE CLEAR_MAX_LOG_TEMPERATURES CALIBRATE_SET_ENGINE_NUMBER").Split(' '));
    // terminal commands answered with one unit.ini value
    static readonly Dictionary<string, string> gValueCommands = new Dictionary<string, string> { { "pwmtop", "pwmtop" },
        { "ghwid", "ghwid" }, { "ipaddr", "ip" }, { "mac", "mac" }, { "dmxtest", "dmxtest" }, { "als", "als" }, { "imu", "imu" },
        { "hrdsync", "hrdsync" }, { "hrdi2c", "hrdi2c" }, { "lrlink", "lrlink" }, { "loopback", "loopback" }, { "dcin", "dcin" } };

    static readonly object gLock = new object();              // everything below is used under it
    static readonly Dictionary<string, string> gVal = new Dictionary<string, string>(), gIni = new Dictionary<string, string>();
    static string gDir, gIniText;
    static SerialPort gUnit, gMeter;
    static Mode gMode = Mode.Terminal;
    static DateTime gLast = DateTime.UtcNow;
    static readonly StringBuilder gLine = new StringBuilder();
    static readonly List<byte> gIn = new List<byte>();        // partial packet, bootloader command, record or HRD command
    static readonly List<byte> gOut = new List<byte>();       // reply bytes, written in one write
    static int gRecords, gFrames, gKeyRun;
    static bool gDirect, gOn, gFans = true;                   // light: direct PWM or LUT mode, output on
    static int gPwmA, gPwmB, gCct = 3200, gLevel = 1024;
    static readonly SortedDictionary<int, int> gLut = new SortedDictionary<int, int>();   // ch * 1000 + idx -> value
    static double[] gHeld;                                    // meter reading taken at the last trigger

    static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        gDir = Environment.GetEnvironmentVariable("BENCH_DIR") ?? "/tmp/zennerex-bench";
        Directory.CreateDirectory(Path.Combine(gDir, "received"));
        LoadIni();
        gUnit = new SerialPort(Path.Combine(gDir, "unit.bench"), 115200, Parity.None, 8, StopBits.One);
        gMeter = new SerialPort(Path.Combine(gDir, "meter.bench"), 9600, Parity.Even, 7, StopBits.One);
        gUnit.Open();
        gMeter.Open();
        new Thread(() => Serve(gMeter, MeterBytes)) { IsBackground = true }.Start();
        File.WriteAllText(Path.Combine(gDir, "ready"), "");
        Console.WriteLine("bench ready in " + gDir);
        Serve(gUnit, UnitBytes);
    }

    static void Serve(SerialPort aPort, Action<byte[], int> aHandle)
    {
        byte[] lBuf = new byte[4096];
        while (true)
        {
            try
            {
                int lN = aPort.Read(lBuf, 0, lBuf.Length);
                lock (gLock)
                {
                    LoadIni();
                    aHandle(lBuf, lN);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(aPort.PortName + ": " + ex);
                Thread.Sleep(100);
            }
        }
    }

    #region unit
    static void UnitBytes(byte[] aBuf, int aN)
    {
        // The unit restarts its application after 2 s of idle line in the other modes.
        if (gMode != Mode.Terminal && (DateTime.UtcNow - gLast).TotalMilliseconds > 2000)
        {
            Console.WriteLine(gMode + ": idle line, back to terminal mode");
            gMode = Mode.Terminal;
        }
        gLast = DateTime.UtcNow;
        try
        {
            for (int i = 0; i < aN; i++)
            {
                UnitByte(aBuf[i]);
            }
        }
        finally
        {
            Flush();
        }
    }

    static void UnitByte(byte aB)
    {
        if (gMode != Mode.Terminal)
        {
            gIn.Add(aB);
        }
        switch (gMode)
        {
            case Mode.Terminal:
                if (aB == 0xAA)
                {
                    gMode = Mode.Packet;
                    gIn.Clear();
                }
                else if (aB == '\r')
                {
                    string lLine = gLine.ToString().Trim();
                    gLine.Clear();
                    Out("\r\n", Command(lLine));
                }
                else if (aB != '\n')
                {
                    gLine.Append((char)aB);
                    gOut.Add(aB);
                }
                break;
            case Mode.Packet:
                if (gIn.Count >= 2 && gIn.Count == gIn[1] + 4)     // type, length, payload, CRC lo, CRC hi
                {
                    gMode = Mode.Terminal;
                    Packet(gIn.ToArray());
                }
                break;
            case Mode.Boot:
                Bootloader();
                break;
            case Mode.Record:
                if (gIn.Count >= 2 && gIn.Count == (gIn[0] << 8 | gIn[1]) + 2)
                {
                    bool lOk = ++gRecords != I("refuse_record");
                    if (lOk)
                    {
                        Append("firmware.bin", gIn.ToArray());
                    }
                    Out((byte)(lOk ? 0x11 : 0x00));
                    gIn.Clear();
                }
                break;
            case Mode.Hrd:
                Hrd();
                break;
        }
    }

    static string Command(string aLine)
    {
        if (aLine == "")
        {
            return "";
        }
        Record("commands.log", aLine);
        string[] a = aLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int lN1 = Arg(a, 1), lN2 = Arg(a, 2);
        string lKey;
        if (gValueCommands.TryGetValue(a[0], out lKey))
        {
            return V(lKey) + "\n";
        }
        switch (a[0])
        {
            case "info":
                return "Serial: " + V("serial") + "\nFirmware Version: " + V("firmware") + "\n";
            case "settop":
                gVal["pwmtop"] = lN1.ToString();
                break;
            case "pwma":
            case "pwmb":
                if (a[0] == "pwma") gPwmA = lN1; else gPwmB = lN1;
                gDirect = gOn = true;
                break;
            case "slut":
                gLut[lN1 * 1000 + lN2] = Arg(a, 3);
                File.WriteAllLines(Path.Combine(gDir, "received", "lut.txt"), gLut.Select(e => e.Key / 1000 + " " + e.Key % 1000 + " " + e.Value));
                break;
            case "colour":
            case "cct":
            case "level":
                if (a[0] == "level") gLevel = lN1; else gCct = lN1;
                gDirect = false;
                gOn = true;
                break;
            case "on":
            case "off":
                gOn = a[0] == "on";
                break;
            case "svcfg":
                if (a.Length < 2 || a[1] != "OUT51GHT")
                {
                    return "ERROR\n";
                }
                Record("eeprom.log", "svcfg");
                return "OK\n";
            case "setsn":
                string lSn = aLine.Substring(5).Trim();
                if (lSn.Length == 0 || lSn.Length > 10)
                {
                    return "ERROR\n";
                }
                gVal["serial"] = lSn;
                return "OK\n";
            case "profile":
                return "Profile " + (a.Length > 1 ? a[1] : "all") + "\nA: " + V("ccta") + "K " + V("luxa") + "lx\nB: " +
                    V("cctb") + "K " + V("luxb") + "lx\nComplete.\n";
            case "upgrade":
                gMode = Mode.Boot;
                gIn.Clear();
                break;
            case "HRDBRDG":
                gMode = Mode.Hrd;
                gIn.Clear();
                return "OK\n";
            case "factory":
            case "hispeed":
            case "ledch":
                return "OK\n";
            case "fans":
                gFans = lN1 != 0;
                return "OK\n";
            case "fan":
                return (gFans ? V("fan" + lN1) : "0") + "\n";
            case "wifiscan":
                return string.Concat(Enumerable.Range(1, 9).Select(i => V("wifi" + i)).Where(w => w != "").Select(w => w + "\n")) + "Complete.\n";
            case "keytest":
                int lRun = ++gKeyRun;
                if (a.Length == 1 || lN1 != 0)
                {
                    string[] lKeys = V("keys").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    new Thread(() => SendKeys(lRun, lKeys)) { IsBackground = true }.Start();
                }
                return "OK\n";
        }
        return "";
    }

    static void SendKeys(int aRun, string[] aKeys)
    {
        foreach (string lKey in aKeys)
        {
            Thread.Sleep(200);
            lock (gLock)
            {
                if (aRun != gKeyRun)
                {
                    return;
                }
                Out("KEY " + lKey + "\n");
                Flush();
            }
        }
    }

    static void Packet(byte[] aP)
    {
        int lN = aP[1];
        byte[] d = aP.Skip(2).Take(lN).ToArray();
        bool lCrcOk = Crc(aP, 0, lN + 2) == (aP[lN + 2] | aP[lN + 3] << 8);
        string lName = aP[0] < gTypes.Length ? gTypes[aP[0]] : aP[0].ToString();
        Record("packets.log", lName + (lN > 0 ? " " + BitConverter.ToString(d).Replace("-", "") : "") + (lCrcOk ? "" : " BADCRC"));
        byte s = lN > 0 ? d[0] : (byte)0;
        if (!lCrcOk)
        {
            Reply("NACK", (byte)3);        // eErrorCode.BAD_CRC
            return;
        }
        string lReplyType = lName.StartsWith("GET_") ? lName.Substring(4) : lName, lKey = lReplyType.ToLowerInvariant();
        switch (lName)
        {
            case "GET_POD_SN":
                Reply(lReplyType, Enumerable.Range(1, 6).Select(i => (object)(uint)D("pod" + i)).ToArray());
                return;
            case "GET_MASTER_SN":
                Reply(lReplyType, V("serial").PadRight(10).Substring(0, 10));
                return;
            case "GET_FIRMWARE_VER":
                Reply(lReplyType, Version());
                return;
            case "GET_TEMPERATURE":
                Reply(lReplyType, s, (short)Math.Round(Temperature("temp", s) * 10));
                return;
            case "GET_MAX_LOG_TEMPERATURE":
                Reply(lReplyType, s, (ushort)Math.Round(Temperature("maxlog", s) * 10));
                return;
            case "GET_VOLTAGE":
                Reply(lReplyType, (ushort)Math.Round(D("voltage") * 10));
                return;
            case "GET_SYNC_FRAMERATE":
                Reply(lReplyType, (ushort)Math.Round(D("sync_fps") * 10));
                return;
            case "GET_CALIBRATION_DATE":
                string[] lDate = V("cal_date").Split('-');
                Reply(lReplyType, (ushort)Arg(lDate, 0), (byte)Arg(lDate, 1), (byte)Arg(lDate, 2));
                return;
            case "GET_COLOUR_MODE":
            case "GET_SHOW_INSTALLED":
            case "GET_SHOW_SIG":
            case "GET_SHOW_ENABLED":
                Reply(lReplyType, (byte)I(lKey));
                return;
            case "GET_RUN_HOURS":
            case "GET_LAMP_HOURS":
                Reply(lReplyType, (uint)D(lKey));
                return;
            case "TEST_FLOAT_GET":
                Reply("TEST_FLOAT_SET", (float)D("test_float"));
                return;
            case "TEST_FLOAT_SET":
                gVal["test_float"] = BitConverter.ToSingle(d, 0).ToString("R");
                return;
            case "PANEL_ON":
            case "PANEL_OFF":
                gOn = lName == "PANEL_ON";
                return;
            case "SET_XY_DIRECTLY":
                return;
            case "POD_SN":
                for (int i = 0; i < 6; i++)
                {
                    gVal["pod" + (i + 1)] = BitConverter.ToUInt32(d, 4 * i).ToString();
                }
                break;
            case "CALIBRATION_DATE":
                gVal["cal_date"] = BitConverter.ToUInt16(d, 0).ToString("0000") + "-" + d[2].ToString("00") + "-" + d[3].ToString("00");
                break;
            case "SHOW_ENABLED":
            case "COLOUR_MODE":
                gVal[lKey] = d[0].ToString();
                break;
            case "CLEAR_MAX_LOG_TEMPERATURES":
                for (int i = 0; i <= 8; i++)
                {
                    gVal["maxlog" + (i == 0 ? "avg" : i.ToString())] = Temperature("temp", i).ToString("R");
                }
                break;
            case "SAVE_CALIBRATION":
                Record("eeprom.log", lName);
                break;
        }
        if (gAcked.Contains(lName))
        {
            Reply("ACK");
        }
        else
        {
            Reply("NACK", (byte)2);          // eErrorCode.INVALID_PACKET_TYPE
        }
    }

    static void Bootloader()
    {
        byte[] a = gIn.ToArray();
        if ((a[0] == 'S' && a.Length < 21) || (a[0] == 'I' && a.Length < 9))
        {
            return;
        }
        gIn.Clear();
        switch ((char)a[0])
        {
            case 'P':
                Out("*p");
                break;
            case 'F':
                Out("*f", Version());
                break;
            case 'B':
                Out("*b", (byte)I("bootloader"));
                break;
            case 'H':
                Out("*h", (byte)I("hwtype"));
                break;
            case 'V':
                Out("*v", (ushort)Math.Round(D("bl_voltage") * 10));
                break;
            case 'R':
                Out("*r", V("serial").PadRight(10).Substring(0, 10));
                break;
            case 'J':
                Out("*j", (uint)D("uid"));
                break;
            case 'S':
                string lSn = Encoding.ASCII.GetString(a, 1, 10);
                if (lSn == Encoding.ASCII.GetString(a, 11, 10))
                {
                    gVal["serial"] = lSn.Trim();
                }
                Out("*r");
                break;
            case 'I':
                if (a.Skip(1).Take(4).SequenceEqual(a.Skip(5)))
                {
                    gVal["uid"] = BitConverter.ToUInt32(a, 1).ToString();
                }
                Out("*j");
                break;
            case 'U':
                Out("*u");
                gMode = Mode.Record;
                gRecords = 0;
                File.WriteAllBytes(Path.Combine(gDir, "received", "firmware.bin"), new byte[0]);
                break;
        }
    }

    static void Hrd()
    {
        if (gIn.Count < 2)
        {
            return;
        }
        byte c = gIn[0];
        if (gIn.Count == 2)
        {
            if (gIn[1] != (byte)(c ^ 0xFF))
            {
                c = 0;
            }
            else if (c == 37)
            {
                return;                          // WRITE: (length - 1), data, checksum follow
            }
            gIn.Clear();
            if (c == 44)                         // SIZE
            {
                int lF = I("hrd_frame") - 1;
                Out(ACK, (byte)lF, (byte)(lF ^ 0xFF));
            }
            else if (c == 32)                    // START
            {
                gFrames = 0;
                File.WriteAllBytes(Path.Combine(gDir, "received", "hrd.bin"), new byte[0]);
                File.WriteAllText(Path.Combine(gDir, "received", "hrdframes.txt"), "");
                Out(ACK);
            }
            else if (c == 0xEF)                  // EXIT
            {
                gMode = Mode.Terminal;
                Out(ACK);
            }
            else
            {
                Out(NACK);
            }
            return;
        }
        int lLen = gIn[2] + 1;
        if (gIn.Count < lLen + 4)
        {
            return;
        }
        byte[] lData = gIn.Skip(3).Take(lLen).ToArray();
        bool lOk = lData.Aggregate(gIn[2], (x, b) => (byte)(x ^ b)) == gIn[lLen + 3] && ++gFrames != I("hrd_nack_frame");
        gIn.Clear();
        if (lOk)
        {
            Append("hrd.bin", lData);
            Record("hrdframes.txt", lLen.ToString());
        }
        Out(lOk ? ACK : NACK);
    }
    #endregion

    #region meter (CL-200A)
    static readonly StringBuilder gMeterLine = new StringBuilder();

    static void MeterBytes(byte[] aBuf, int aN)
    {
        for (int i = 0; i < aN; i++)
        {
            char lC = (char)(aBuf[i] & 0x7F);
            if (lC == '\x02')
            {
                gMeterLine.Clear();
            }
            gMeterLine.Append(lC);
            if (lC == '\n')
            {
                string lReply = MeterFrame(gMeterLine.ToString());
                gMeterLine.Clear();
                if (lReply != null)
                {
                    gMeter.Write(lReply);
                }
            }
        }
    }

    // STX head(2) command(2) parameters ETX BCC(2) CR LF; no reply to a bad frame, an unknown command or the trigger.
    static string MeterFrame(string aF)
    {
        int lEtx = aF.IndexOf('\x03');
        if (aF[0] != '\x02' || lEtx < 5 || aF.Length < lEtx + 3 || Bcc(aF.Substring(1, lEtx)) != aF.Substring(lEtx + 1, 2))
        {
            Console.WriteLine("meter: bad frame " + aF.Trim());
            return null;
        }
        string lHead = aF.Substring(1, 2), lCmd = aF.Substring(3, 2), lBody;
        if (lHead == "99" && lCmd == "40")
        {
            gHeld = Measure();
            return null;
        }
        double[] m = gHeld ?? Measure();
        switch (lCmd)
        {
            case "54":
            case "55":
            case "40":
                lBody = "00" + lCmd + "    ";
                break;
            case "02":
                lBody = "0002000 " + Value(m[0]) + Value(m[3]) + Value(m[4]);
                break;
            case "08":
                lBody = "0008000 " + Value(m[0]) + Value(m[1]) + Value(m[2]);
                break;
            default:
                return null;
        }
        return "\x02" + lBody + "\x03" + Bcc(lBody + "\x03") + "\r\n";
    }

    static string Bcc(string aS)
    {
        return aS.Aggregate(0, (x, c) => x ^ c).ToString("X2");
    }

    // sign, 4 digits, exponent e: value = digits * 10^(e - 4)
    static string Value(double aV)
    {
        double lA = Math.Abs(aV);
        int e = 0;
        while (e < 9 && Math.Round(lA * Math.Pow(10, 4 - e)) > 9999)
        {
            e++;
        }
        return (aV < 0 ? "-" : "+") + Math.Min(9999, Math.Round(lA * Math.Pow(10, 4 - e))).ToString("0000") + e;
    }

    // { Ev, Tcp, duv, x, y } of the unit's light
    static double[] Measure()
    {
        double lTop = Math.Max(1, D("pwmtop")), lCa = D("ccta"), lCb = D("cctb"), lA = 0, lB = 0;
        if (gOn && gDirect)
        {
            lA = gPwmA;
            lB = gPwmB;
        }
        else if (gOn)
        {
            double i = lCb > lCa ? Math.Max(0, Math.Min(17, (gCct - lCa) / ((lCb - lCa) / 16))) : 0, f = i - Math.Min((int)i, 16);
            int i0 = Math.Min((int)i, 16);
            lA = (Lut(0, i0) * (1 - f) + Lut(0, i0 + 1) * f) * gLevel / 1024;
            lB = (Lut(1, i0) * (1 - f) + Lut(1, i0 + 1) * f) * gLevel / 1024;
        }
        // This stub does not measure light as a real meter does: each channel's illuminance is its
        // unit.ini lux at full output, scaled by its PWM value, clamped to 0..pwmtop, over pwmtop.
        // For example, luxa 800, pwmtop 1000 and pwma 500 give 400 lx on channel A.
        double lLuxA = D("luxa") * Math.Max(0, Math.Min(lA, lTop)) / lTop, lLuxB = D("luxb") * Math.Max(0, Math.Min(lB, lTop)) / lTop;
        double lEv = lLuxA + lLuxB, t = lEv > 0 ? (lCa * lLuxA + lCb * lLuxB) / lEv : 0, x = 0, y = 0;
        if (t > 0)
        {
            // Planckian locus, Kim et al. cubic spline
            double T = Math.Max(1667, Math.Min(25000, t));
            x = T <= 4000 ? -0.2661239e9 / (T * T * T) - 0.2343589e6 / (T * T) + 0.8776956e3 / T + 0.179910
                          : -3.0258469e9 / (T * T * T) + 2.1070379e6 / (T * T) + 0.2226347e3 / T + 0.240390;
            y = T <= 2222 ? -1.1063814 * x * x * x - 1.34811020 * x * x + 2.18555832 * x - 0.20219683
              : T <= 4000 ? -0.9549476 * x * x * x - 1.37418593 * x * x + 2.09137015 * x - 0.16748867
                          : 3.0817580 * x * x * x - 5.87338670 * x * x + 3.75112997 * x - 0.37001483;
        }
        // This stub always reports Δuv as a fixed 0.0010, whatever the light. Its x, y lie exactly
        // on the Planckian locus at the lux-weighted colour temperature of the two channels. A
        // real meter measures all of these from the light it receives.
        return new[] { lEv, t, 0.0010, x, y };
    }

    static int Lut(int aCh, int aIdx)
    {
        int v;
        return gLut.TryGetValue(aCh * 1000 + aIdx, out v) ? v : 0;
    }
    #endregion

    #region helpers
    static void LoadIni()
    {
        string lText;
        try
        {
            lText = File.ReadAllText(Path.Combine(gDir, "unit.ini"));
        }
        catch (IOException)
        {
            return;
        }
        if (lText == gIniText)
        {
            return;
        }
        gIniText = lText;
        Dictionary<string, string> lOld = new Dictionary<string, string>(gIni);
        foreach (string lRaw in lText.Split('\n'))
        {
            string l = lRaw;
            int h = l.IndexOf('#');
            if (h == 0 || (h > 0 && char.IsWhiteSpace(l[h - 1])))
            {
                l = l.Substring(0, h);
            }
            int lEq = l.IndexOf('=');
            if (lEq <= 0)
            {
                continue;
            }
            string lKey = l.Substring(0, lEq).Trim(), lValue = l.Substring(lEq + 1).Trim(), lWas;
            if (!lOld.TryGetValue(lKey, out lWas) || lWas != lValue)
            {
                gVal[lKey] = gIni[lKey] = lValue;          // only values changed in the file replace what the unit was sent
            }
        }
        Console.WriteLine("unit.ini (re)loaded");
    }

    static string V(string aKey)
    {
        string v;
        return gVal.TryGetValue(aKey, out v) ? v : "";
    }

    static double D(string aKey)
    {
        double v;
        return double.TryParse(V(aKey), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
    }

    static int I(string aKey)
    {
        return (int)D(aKey);
    }

    static int Arg(string[] a, int aIndex)
    {
        int v;
        return aIndex < a.Length && int.TryParse(a[aIndex], out v) ? v : 0;
    }

    static byte[] Version()
    {
        string[] lParts = V("firmware").Split('.');
        return new[] { (byte)Arg(lParts, 0), (byte)Arg(lParts, 1), (byte)Arg(lParts, 2) };
    }

    // sensor 0 is the average: <prefix>avg if given, else the average of sensors 1..8
    static double Temperature(string aPrefix, int aSensor)
    {
        if (aSensor != 0)
        {
            return D(aPrefix + aSensor);
        }
        return gVal.ContainsKey(aPrefix + "avg") ? D(aPrefix + "avg") : Enumerable.Range(1, 8).Average(i => D(aPrefix + i));
    }

    static int Crc(byte[] aB, int aStart, int aCount)
    {
        int c = 0xFFFF;
        for (int i = aStart; i < aStart + aCount; i++)
        {
            c ^= aB[i] << 8;
            for (int k = 0; k < 8; k++)
            {
                c = ((c & 0x8000) != 0 ? c << 1 ^ 0x1021 : c << 1) & 0xFFFF;
            }
        }
        return c;
    }

    static void Reply(string aType, params object[] aValues)
    {
        byte[] lPayload = Bytes(aValues);
        byte[] lFrame = Bytes((byte)0xAA, (byte)Array.IndexOf(gTypes, aType), (byte)lPayload.Length, lPayload, (ushort)0);
        int lCrc = Crc(lFrame, 1, lPayload.Length + 2);
        lFrame[lFrame.Length - 2] = (byte)lCrc;
        lFrame[lFrame.Length - 1] = (byte)(lCrc >> 8);
        gOut.AddRange(lFrame);
    }

    // little-endian bytes of bytes, u16, i16, u32, floats, byte arrays and strings (one byte a char)
    static byte[] Bytes(params object[] aValues)
    {
        List<byte> l = new List<byte>();
        foreach (object o in aValues)
        {
            if (o is byte) l.Add((byte)o);
            else if (o is ushort) l.AddRange(BitConverter.GetBytes((ushort)o));
            else if (o is short) l.AddRange(BitConverter.GetBytes((short)o));
            else if (o is uint) l.AddRange(BitConverter.GetBytes((uint)o));
            else if (o is float) l.AddRange(BitConverter.GetBytes((float)o));
            else if (o is string) l.AddRange(((string)o).Select(ch => (byte)ch));
            else l.AddRange((byte[])o);
        }
        return l.ToArray();
    }

    static void Out(params object[] aValues)
    {
        gOut.AddRange(Bytes(aValues));
    }

    static void Flush()
    {
        if (gOut.Count > 0)
        {
            gUnit.Write(gOut.ToArray(), 0, gOut.Count);
            gOut.Clear();
        }
    }

    static void Record(string aFile, string aLine)
    {
        File.AppendAllText(Path.Combine(gDir, "received", aFile), aLine + "\n");
    }

    static void Append(string aFile, byte[] aData)
    {
        using (FileStream lS = new FileStream(Path.Combine(gDir, "received", aFile), FileMode.Append))
        {
            lS.Write(aData, 0, aData.Length);
        }
    }
    #endregion
}
