// Stand-in for the robot controller board (a device). It opens a pseudo-terminal, links its slave
// side as COM<n> in the current working directory, answers every frame the controller service
// writes on that serial port, and takes its input values from lines read on standard input:
//   port N VALUE        (N = 1..16, the port's ushort value)
//   interrupt N VALUE   (N = 1..6, the interrupt count, uint)
// Each frame received is echoed as one line on standard output.
//
// Request frame (from the service): 0x24 0x24, checksum, data length, command code, data.
//   The checksum is the XOR of data length, command code and every data byte.
// Reply frame (to the service):      0x24 0x24, command code, data length, checksum, data.
//   The checksum is worked out the same way (the service reads it but does not check it).
// Only GetAllInput (0x02) replies with data: 56 bytes, sixteen little-endian ushort port values,
// then six little-endian uint interrupt counts. Every other reply has no data. A port that the last
// configuration frame leaves out of its input mask reads back the level the last outputs frame gave it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Controller
{
    static class Program
    {
        const byte Preamble = 0x24;
        const int MaxDataLength = 64;

        const byte ConfigurationSet = 0x00;
        const byte MotorsSetAll = 0x01;
        const byte GetAllInput = 0x02;
        const byte SetAllPorts = 0x03;
        const byte EncoderPreset = 0x04;

        static readonly object _lock = new object();
        static readonly ushort[] _ports = new ushort[16];
        static readonly uint[] _interrupts = new uint[6];
        static readonly byte[] _motors = { 127, 127, 127, 127, 127, 127, 127, 127 };
        static ushort _outputs;
        static ushort _inputMask = 0xFFFF;
        static byte[] _lastReported;

        static readonly ManualResetEventSlim _exit = new ManualResetEventSlim(false);
        static int _exitCode;
        static PosixSignalRegistration _sigInt, _sigTerm;
        static string _linkPath;
        static string _slaveName;

        static int Main(string[] args)
        {
            int comPort;
            if (args.Length < 1 || !int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out comPort) || comPort < 0)
            {
                Console.Error.WriteLine("usage: Controller <COM port number>   (links COM<n> in the current directory)");
                return 2;
            }

            Pty pty;
            try
            {
                pty = new Pty();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot open a pseudo-terminal: " + e.Message);
                return 1;
            }
            _slaveName = pty.SlaveName;

            _linkPath = Path.Combine(Directory.GetCurrentDirectory(), "COM" + comPort.ToString(CultureInfo.InvariantCulture));
            FileInfo existing = new FileInfo(_linkPath);
            if (existing.LinkTarget != null)
            {
                File.Delete(_linkPath);
            }
            else if (existing.Exists || Directory.Exists(_linkPath))
            {
                Console.Error.WriteLine(_linkPath + " exists and is not a symbolic link; not replacing it");
                return 1;
            }
            File.CreateSymbolicLink(_linkPath, _slaveName);

            AppDomain.CurrentDomain.ProcessExit += delegate { RemoveLink(); };
            _sigInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, OnSignal);
            _sigTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, OnSignal);

            Thread serial = new Thread(delegate() { SerialLoop(pty); });
            serial.IsBackground = true;
            serial.Start();

            Thread input = new Thread(InputLoop);
            input.IsBackground = true;
            input.Start();

            Say("controller board on COM" + comPort.ToString(CultureInfo.InvariantCulture) + " -> " + _slaveName);

            // End of standard input does not end the program; only SIGINT/SIGTERM (or a pty failure) do.
            _exit.Wait();
            RemoveLink();
            Say("controller board stopped");
            return _exitCode;
        }

        static void OnSignal(PosixSignalContext context)
        {
            context.Cancel = true;
            _exit.Set();
        }

        static void RemoveLink()
        {
            try
            {
                // Only a link that still points at this simulator's pty is removed.
                FileInfo link = new FileInfo(_linkPath);
                if (link.LinkTarget == _slaveName)
                    File.Delete(_linkPath);
            }
            catch (Exception)
            {
            }
        }

        static void Say(string line)
        {
            lock (_lock)
            {
                Console.Out.WriteLine(line);
                Console.Out.Flush();
            }
        }

        #region serial side

        static void SerialLoop(Pty pty)
        {
            List<byte> pending = new List<byte>();
            byte[] chunk = new byte[512];
            try
            {
                while (true)
                {
                    int n = pty.Read(chunk);
                    if (n == 0)
                        continue;
                    for (int i = 0; i < n; i++)
                        pending.Add(chunk[i]);

                    byte[] reply;
                    while (TakeFrame(pending, out reply))
                    {
                        if (reply != null)
                            pty.Write(reply);
                    }
                }
            }
            catch (Exception e)
            {
                Say("serial error: " + e.Message);
                _exitCode = 1;
                _exit.Set();
            }
        }

        /// <summary>
        /// Looks for one whole frame at the front of the buffer, resynchronising on the preamble.
        /// Returns false when more bytes are needed; reply is null when the bytes were dropped.
        /// </summary>
        static bool TakeFrame(List<byte> buf, out byte[] reply)
        {
            reply = null;

            int start = 0;
            while (start + 1 < buf.Count && !(buf[start] == Preamble && buf[start + 1] == Preamble))
                start++;
            if (start > 0)
            {
                // A lone trailing 0x24 may be the first half of the next preamble, so it stays.
                if (start == buf.Count - 1 && buf[start] != Preamble)
                    start = buf.Count;
                Say("skipped " + start + " byte(s) before a preamble: " + Hex(buf, 0, start));
                buf.RemoveRange(0, start);
            }
            if (buf.Count < 5)
                return false;

            byte checksum = buf[2];
            int length = buf[3];
            byte code = buf[4];
            if (length > MaxDataLength)
            {
                Say("bad frame: data length " + length + " is over " + MaxDataLength + "; resynchronising");
                buf.RemoveAt(0);
                return true;
            }
            if (buf.Count < 5 + length)
                return false;

            byte[] data = buf.GetRange(5, length).ToArray();
            byte expected = Checksum(code, data);
            if (checksum != expected)
            {
                Say("bad frame: checksum 0x" + checksum.ToString("X2") + ", expected 0x" + expected.ToString("X2")
                    + " (" + Hex(buf, 0, 5 + length) + "); resynchronising");
                buf.RemoveAt(0);
                return true;
            }
            buf.RemoveRange(0, 5 + length);

            reply = Handle(code, data);
            return true;
        }

        static byte Checksum(byte code, byte[] data)
        {
            byte sum = (byte)(data.Length ^ code);
            foreach (byte b in data)
                sum ^= b;
            return sum;
        }

        static byte[] Reply(byte code, byte[] data)
        {
            byte[] frame = new byte[5 + data.Length];
            frame[0] = Preamble;
            frame[1] = Preamble;
            frame[2] = code;
            frame[3] = (byte)data.Length;
            frame[4] = Checksum(code, data);
            Array.Copy(data, 0, frame, 5, data.Length);
            return frame;
        }

        static byte[] Handle(byte code, byte[] data)
        {
            lock (_lock)
            {
                switch (code)
                {
                    case ConfigurationSet:
                        if (data.Length == 11)
                            _inputMask = (ushort)(data[0] | (data[1] << 8));
                        Say(DescribeConfiguration(data));
                        return Reply(code, new byte[0]);

                    case MotorsSetAll:
                        for (int i = 0; i < data.Length && i < _motors.Length; i++)
                            _motors[i] = data[i];
                        Say("motors " + string.Join(" ", _motors)
                            + (data.Length == 8 ? "" : " (" + data.Length + " data bytes)"));
                        return Reply(code, new byte[0]);

                    case GetAllInput:
                        byte[] inputs = InputData();
                        if (_lastReported == null || !AreEqual(_lastReported, inputs))
                        {
                            _lastReported = inputs;
                            Say("inputs ports " + string.Join(" ", Enumerable.Range(0, 16).Select(PortValue)) + " interrupts " + string.Join(" ", _interrupts));
                        }
                        return Reply(code, inputs);

                    case SetAllPorts:
                        if (data.Length >= 1)
                            _outputs = (ushort)((_outputs & 0xFF00) | data[0]);
                        if (data.Length >= 2)
                            _outputs = (ushort)((_outputs & 0x00FF) | (data[1] << 8));
                        Say("outputs " + Bits(_outputs, 16) + " on " + OnList(_outputs, 16)
                            + (data.Length == 2 ? "" : " (" + data.Length + " data bytes)"));
                        return Reply(code, new byte[0]);

                    case EncoderPreset:
                        int interrupt = data.Length >= 1 ? data[0] : 0;
                        uint preset = data.Length >= 5
                            ? (uint)(data[1] | (data[2] << 8) | (data[3] << 16) | (data[4] << 24))
                            : 0u;
                        if (interrupt >= 1 && interrupt <= _interrupts.Length)
                        {
                            _interrupts[interrupt - 1] = preset;
                            Say("resetencoder interrupt " + interrupt + " preset " + preset);
                        }
                        else
                        {
                            Say("resetencoder interrupt " + interrupt + " preset " + preset + " ignored: no such interrupt (" + Hex(data) + ")");
                        }
                        return Reply(code, new byte[0]);

                    default:
                        // The service expects no data in the reply to a code it does not know.
                        Say("unknown code 0x" + code.ToString("X2") + " data " + Hex(data));
                        return Reply(code, new byte[0]);
                }
            }
        }

        /// <summary>The 56 GetAllInput data bytes, little-endian.</summary>
        static byte[] InputData()
        {
            byte[] data = new byte[56];
            for (int i = 0; i < 16; i++)
            {
                ushort value = PortValue(i);
                data[i * 2] = (byte)(value & 0xFF);
                data[i * 2 + 1] = (byte)(value >> 8);
            }
            for (int i = 0; i < 6; i++)
            {
                uint v = _interrupts[i];
                data[32 + i * 4] = (byte)(v & 0xFF);
                data[32 + i * 4 + 1] = (byte)((v >> 8) & 0xFF);
                data[32 + i * 4 + 2] = (byte)((v >> 16) & 0xFF);
                data[32 + i * 4 + 3] = (byte)((v >> 24) & 0xFF);
            }
            return data;
        }

        /// <summary>A port out of the input mask is an output: it reads the level it drives.</summary>
        static ushort PortValue(int i)
        {
            return ((_inputMask >> i) & 1) != 0 ? _ports[i] : (ushort)((_outputs >> i) & 1);
        }

        /// <summary>
        /// Configuration data: input mask (ushort, bytes 0-1, bit per port), analog count (2),
        /// encoder mask (3, bit per interrupt), sonar mask (4, bit per interrupt), then the sonar
        /// port of each interrupt slot (5-10).
        /// </summary>
        static string DescribeConfiguration(byte[] data)
        {
            if (data.Length != 11)
                return "config (" + data.Length + " data bytes, 11 expected) " + Hex(data);

            int inputMask = data[0] | (data[1] << 8);
            StringBuilder sb = new StringBuilder("config");
            sb.Append(" inputmask ").Append(Bits(inputMask, 16)).Append(" inputs ").Append(OnList(inputMask, 16));
            sb.Append(" analog ").Append(data[2]);
            sb.Append(" encodermask ").Append(Bits(data[3], 6)).Append(" encoders ").Append(OnList(data[3], 6));
            sb.Append(" sonarmask ").Append(Bits(data[4], 6)).Append(" sonars ").Append(OnList(data[4], 6));
            sb.Append(" sonarports");
            for (int i = 5; i < 11; i++)
                sb.Append(' ').Append(data[i]);
            return sb.ToString();
        }

        /// <summary>Binary, highest port first: port 1 is the rightmost digit.</summary>
        static string Bits(int value, int count)
        {
            char[] c = new char[count];
            for (int i = 0; i < count; i++)
                c[count - 1 - i] = ((value >> i) & 1) != 0 ? '1' : '0';
            return new string(c);
        }

        /// <summary>The 1-based numbers of the set bits, comma separated, or "none".</summary>
        static string OnList(int value, int count)
        {
            List<string> on = new List<string>();
            for (int i = 0; i < count; i++)
                if (((value >> i) & 1) != 0)
                    on.Add((i + 1).ToString(CultureInfo.InvariantCulture));
            return on.Count == 0 ? "none" : string.Join(",", on);
        }

        static bool AreEqual(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        static string Hex(byte[] data)
        {
            return Hex(new List<byte>(data), 0, data.Length);
        }

        static string Hex(List<byte> data, int start, int count)
        {
            if (count == 0)
                return "[]";
            StringBuilder sb = new StringBuilder("[");
            for (int i = start; i < start + count; i++)
            {
                if (i > start)
                    sb.Append(' ');
                sb.Append(data[i].ToString("X2"));
            }
            return sb.Append(']').ToString();
        }

        #endregion

        #region standard input

        static void InputLoop()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                Say(Command(words));
            }
        }

        static string Command(string[] words)
        {
            if (words.Length != 3)
                return "error: expected 'port N VALUE' or 'interrupt N VALUE'";

            int n;
            if (!int.TryParse(words[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                return "error: bad number '" + words[1] + "'";

            switch (words[0].ToLowerInvariant())
            {
                case "port":
                    ushort portValue;
                    if (n < 1 || n > 16)
                        return "error: port must be 1..16";
                    if (!ushort.TryParse(words[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out portValue))
                        return "error: port value must be 0..65535";
                    lock (_lock)
                        _ports[n - 1] = portValue;
                    return "ok";

                case "interrupt":
                    uint count;
                    if (n < 1 || n > 6)
                        return "error: interrupt must be 1..6";
                    if (!uint.TryParse(words[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
                        return "error: interrupt value must be 0..4294967295";
                    lock (_lock)
                        _interrupts[n - 1] = count;
                    return "ok";

                default:
                    return "error: unknown command '" + words[0] + "'";
            }
        }

        #endregion
    }
}
