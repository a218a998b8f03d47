// LWServerStub: a stand-in for the LW server and the sensor it owns, for running and testing the
// client here. It commands no device: its "sensor" is a set of values held in memory, changed by
// the client's commands and by the client's own simulator (SIMULATE-BTD-COMMAND), and reported
// back in the client's message dialect. It listens on 127.0.0.1 only, announces itself by a UDP
// datagram sent to 127.0.0.1 (never a broadcast), and answers the client's static-map requests
// with a plain PNG on a loopback HTTP port. Framing, CRC and password hashing are the client's own
// (LWServer.NetMessageEncode, BratevelCRC, PasswordHash).
//
// mono LWServerStub.exe [--port 25367] [--broadcast-port 25367] [--admin-password admin]
//     [--users user:password,...] [--max-clients 10] [--http-port 25368 (0 = no map server)] [--serial SIM0001]
// Without --users any network user is accepted. One line per connection and command goes to stdout.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;

namespace LWServerStub
{
    /// <summary>
    /// Runs an in-memory imitation of the server. Main copies paired command-line options over a
    /// table of defaults and hands the table to StandIn. StandIn's Run accepts loopback connections
    /// and reads each one on its own background thread. Beside these run a once-a-second tick
    /// thread and, when the HTTP port is not zero, a map-server thread. Incoming messages are
    /// handled, and sensor state is changed, while holding StandIn's single lock.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var options = new Dictionary<string, string>
            {
                { "--port", "25367" }, { "--broadcast-port", "25367" }, { "--admin-password", "admin" },
                { "--users", "" }, { "--max-clients", "10" }, { "--http-port", "25368" }, { "--serial", "SIM0001" }
            };
            for (int i = 0; i < args.Length; i += 2)
            {
                if (!options.ContainsKey(args[i]) || i + 1 >= args.Length)
                {
                    Console.Error.WriteLine("usage: LWServerStub.exe " + string.Join(" ", options.Keys.Select(k => "[" + k + " " + options[k] + "]")));
                    return 2;
                }
                options[args[i]] = args[i + 1];
            }
            new StandIn(options).Run();
            return 0;
        }
    }

    /// <summary>
    /// One client connection. Every send happens under the stand-in's lock, so frames never
    /// interleave.
    /// </summary>
    internal sealed class Connection
    {
        public readonly TcpClient Tcp;
        public readonly string Name;
        public bool LoggedIn;
        public bool TerminalSending;
        public bool Closed;

        public Connection(TcpClient tcp, int number)
        {
            this.Tcp = tcp;
            this.Name = "client" + number.ToString(CultureInfo.InvariantCulture);
        }

        public void Send(string message)
        {
            byte[] frame = LWServer.NetMessageEncode(message);
            this.Tcp.GetStream().Write(frame, 0, frame.Length);
        }
    }

    internal sealed class StandIn
    {
        const string DateTimeFormat = "yyyy-MM-dd,HH:mm:ss";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // BTD-COMMAND names (the client's BTDRawCommands method names without "Send") and their
        // argument counts. The read-only ones may be sent by any client; the others change the
        // sensor and need the administrator.
        static readonly Dictionary<string, int> BtdCommandArgs = new Dictionary<string, int>
        {
            { "ConfigRequest", 0 }, { "SetBTDTime", 2 }, { "GetBTDTime", 0 }, { "SetSCF", 1 },
            { "ResetEEPromToFactoryDefaults", 0 }, { "ResetFactoryTime", 0 }, { "DFOffsetGet", 0 },
            { "DFOffsetSet", 1 }, { "AlertWarningTest", 3 }, { "UpdateConfig", 17 }, { "SelftestRequest", 0 },
            { "StopBTDSampling", 0 }, { "StartBTDSampling", 1 }, { "ResetBTD", 0 }, { "PerformSiteChar", 0 },
            { "RequestSiteChar", 0 }, { "RangerNVRGetValue", 2 }, { "DFNVRGetValue", 2 }
        };
        static readonly HashSet<string> ReadOnlyCommands = new HashSet<string>
        {
            "ConfigRequest", "GetBTDTime", "DFOffsetGet", "SelftestRequest", "RequestSiteChar", "RangerNVRGetValue", "DFNVRGetValue"
        };

        readonly object _sync = new object();
        readonly List<Connection> _connections = new List<Connection>();
        readonly List<KeyValuePair<DateTime, string>> _history = new List<KeyValuePair<DateTime, string>>();
        readonly Dictionary<string, string> _users = new Dictionary<string, string>();
        readonly BratevelCRC _crc = new BratevelCRC();
        readonly int _port, _broadcastPort, _httpPort, _defaultMaxClients;
        readonly string _serial;
        int _maxClients;
        int _connectionCount;
        string _adminHash;
        Connection _admin;

        // Sensor state. Configuration defaults are those of the client's InitBTDConfig; the sensor
        // reports itself sampling (mode 1) with a direction finder fitted (config flag 128).
        int _oh, _v, _nd, _fd, _snr, _ratio, _chargedRain, _elecField, _dfSens, _vicFlashes, _distFlashes;
        int _delaySecs, _cautionPers, _warningPers, _alertPers, _relayOptions, _relayStartMin, _relayStopMin;
        int _sensorId = 1, _configFlags = 128, _operatingMode = 1, _dfOffset;
        float _scf;
        double _lat = 51.485836, _lon = -2.756419;
        TimeSpan _clockOffset = TimeSpan.Zero;
        DateTime _cautionUntil, _warningUntil, _alertUntil, _siteCharDue;
        bool[] _reportedStates = new bool[3];
        int[] _siteOffsets = { 0, 0, 0 };
        string[] _selftest = { "2500", "1200", "5000", "-5000", "0", "0", "0", "0", "0", "0", "0", "0", "OOOOO", "0", "0", "0", "0", "0" };
        readonly Dictionary<int, string> _rangerNvr = new Dictionary<int, string>();
        readonly Dictionary<int, string> _dfNvr = new Dictionary<int, string>();

        public StandIn(Dictionary<string, string> options)
        {
            _port = int.Parse(options["--port"], Inv);
            _broadcastPort = int.Parse(options["--broadcast-port"], Inv);
            _httpPort = int.Parse(options["--http-port"], Inv);
            _defaultMaxClients = _maxClients = int.Parse(options["--max-clients"], Inv);
            _serial = options["--serial"];
            _adminHash = Hash(options["--admin-password"]);
            foreach (string entry in options["--users"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int colon = entry.IndexOf(':');
                _users[colon < 0 ? entry : entry.Substring(0, colon)] = Hash(colon < 0 ? "" : entry.Substring(colon + 1));
            }
            SetFactoryConfig();
        }

        /// <summary>
        /// The client's PasswordHash is internal to its assembly, so it is reached by reflection.
        /// </summary>
        static string Hash(string password)
        {
            Type passwordHash = typeof(BratevelCRC).Assembly.GetType("BRATEVEL.BTD.Common.PasswordHash", true);
            return (string)passwordHash.GetMethod("GenerateHash").Invoke(null, new object[] { password });
        }

        void SetFactoryConfig()
        {
            _oh = 926; _v = 1852; _nd = 3704; _fd = 5556;
            _snr = _ratio = _chargedRain = _elecField = _dfSens = 5;
            _vicFlashes = 1; _distFlashes = 2;
            _delaySecs = _cautionPers = _warningPers = _alertPers = 900;
            _relayOptions = _relayStartMin = _relayStopMin = 0;
            _scf = 1;
        }

        public void Run()
        {
            var listener = new TcpListener(IPAddress.Loopback, _port);
            listener.Start();
            Log("LW server stand-in listening on 127.0.0.1:" + _port + ", announcing to UDP 127.0.0.1:" + _broadcastPort
                + ", serial " + _serial + ", max clients " + _maxClients + (_users.Count > 0 ? ", users " + string.Join(" ", _users.Keys) : ", any user"));
            if (_httpPort > 0)
            {
                StartThread(ServeMaps);
            }
            StartThread(Tick);
            Console.CancelKeyPress += (sender, e) =>
            {
                lock (_sync)
                {
                    Broadcast("DISCONNECT");
                }
            };
            while (true)
            {
                var connection = new Connection(listener.AcceptTcpClient(), Interlocked.Increment(ref _connectionCount));
                connection.Tcp.SendTimeout = 2000;
                lock (_sync)
                {
                    _connections.Add(connection);
                }
                Log(connection.Name + " connected from " + connection.Tcp.Client.RemoteEndPoint);
                StartThread(() => Receive(connection));
            }
        }

        static void StartThread(ThreadStart body)
        {
            new Thread(body) { IsBackground = true }.Start();
        }

        static void Log(string text)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss", Inv) + " " + text);
        }

        static string J(params object[] fields)
        {
            return string.Join(",", fields.Select(f => Convert.ToString(f, Inv)));
        }

        DateTime SensorNow()
        {
            return DateTime.Now + _clockOffset;
        }

        #region Framing

        /// <summary>
        /// Collects bytes up to each '$' as the client does: a byte outside 0x20-0x7E or an
        /// over-long message drops everything up to the next '$'.
        /// </summary>
        void Receive(Connection connection)
        {
            var message = new List<byte>();
            var buffer = new byte[1000];
            bool waitSync = false;
            try
            {
                NetworkStream stream = connection.Tcp.GetStream();
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        byte b = buffer[i];
                        if (waitSync)
                        {
                            waitSync = b != '$';
                        }
                        else if (b == '$')
                        {
                            Frame(connection, message.ToArray());
                            message.Clear();
                        }
                        else if (b < ' ' || b > '~' || message.Count >= 10000)
                        {
                            Log(connection.Name + ": bad byte or over-long message, dropped up to the next '$'");
                            message.Clear();
                            waitSync = true;
                        }
                        else
                        {
                            message.Add(b);
                        }
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is SocketException)
            {
            }
            lock (_sync)
            {
                Close(connection);
            }
        }

        void Frame(Connection connection, byte[] frame)
        {
            int n = frame.Length;
            int crc;
            if (n < 6 || frame[n - 6] != ',' || !int.TryParse(Encoding.ASCII.GetString(frame, n - 5, 5), NumberStyles.None, Inv, out crc)
                || crc != _crc.MakeFcs(frame, (uint)(n - 6)))
            {
                Log(connection.Name + ": bad CRC, message rejected: " + Encoding.ASCII.GetString(frame));
                return;
            }
            string payload = Encoding.ASCII.GetString(frame, 0, n - 6);
            lock (_sync)
            {
                try
                {
                    Handle(connection, payload.Split(','));
                }
                catch (Exception ex)
                {
                    Log(connection.Name + ": cannot decode " + payload + " (" + ex.Message + ")");
                }
            }
        }

        void Send(Connection connection, string message)
        {
            if (connection.Closed)
            {
                return;
            }
            try
            {
                connection.Send(message);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException || ex is InvalidOperationException)
            {
                Close(connection);
            }
        }

        void Broadcast(string message)
        {
            foreach (Connection connection in _connections.Where(c => c.LoggedIn).ToList())
            {
                Send(connection, message);
            }
        }

        void SendRaw(string rawLine)
        {
            string message = J("TERMINAL-LOG300", Convert.ToBase64String(Encoding.UTF8.GetBytes(rawLine)), (int)TerminalLog.LogCategories.RxCommand);
            foreach (Connection connection in _connections.Where(c => c.LoggedIn && c.TerminalSending).ToList())
            {
                Send(connection, message);
            }
        }

        /// <summary>
        /// Data messages go to every client and are kept for READ (replay and export).
        /// </summary>
        void SendData(DateTime time, string message)
        {
            _history.Add(new KeyValuePair<DateTime, string>(time, message));
            if (_history.Count > 200000)
            {
                _history.RemoveRange(0, 1000);
            }
            Broadcast(message);
        }

        void Close(Connection connection)
        {
            if (connection.Closed)
            {
                return;
            }
            connection.Closed = true;
            _connections.Remove(connection);
            if (_admin == connection)
            {
                _admin = null;
            }
            connection.Tcp.Close();
            Log(connection.Name + " closed");
        }

        #endregion

        #region Client commands

        void Handle(Connection c, string[] f)
        {
            if (!c.LoggedIn)
            {
                if (f[0] == "BTD-300-CLIENT" && f.Length == 5)
                {
                    Login(c, f);
                }
                else
                {
                    Log(c.Name + ": not logged in, ignored " + f[0]);
                }
                return;
            }
            switch (f[0])
            {
                case "SIMULATE-BTD-COMMAND":
                    Simulate(c, Encoding.ASCII.GetString(Convert.FromBase64String(f[2])), f.Length > 3 ? f[3] : "");
                    return;
                case "TERMINAL-COMMAND":
                    Terminal(c, Encoding.UTF8.GetString(Convert.FromBase64String(f[2])));
                    return;
            }
            Log(c.Name + " < " + string.Join(",", f));
            switch (f[0])
            {
                case "DISCONNECT":
                    Close(c);
                    break;
                case "MODULE-INFO":
                    Send(c, ModuleInfo(int.Parse(f[1], Inv)));
                    break;
                case "SERVER-VERSION":
                    Send(c, ModuleInfo(1));
                    break;
                case "ADMIN-REQUEST":
                    if (f[1] != _adminHash)
                    {
                        Send(c, "ADMIN-REJECT,BAD-PASSWORD");
                    }
                    else if (_admin != null && _admin != c)
                    {
                        Send(c, "ADMIN-REJECT,MAX-ADMINS");
                    }
                    else
                    {
                        _admin = c;
                        Send(c, "ADMIN-ACCEPT");
                    }
                    break;
                case "ADMIN-DISABLE":
                    if (_admin == c)
                    {
                        _admin = null;
                    }
                    break;
                case "KICK-ADMIN":
                    // The client drops its administrator rights on DISCONNECT.
                    if (_admin != null)
                    {
                        Connection kicked = _admin;
                        _admin = null;
                        Send(kicked, "DISCONNECT");
                        Close(kicked);
                    }
                    break;
                case "PASSWORD":
                    if (f[1] == _adminHash)
                    {
                        _adminHash = f[2];
                        Send(c, "PASSWORD-ACCEPT,OK");
                    }
                    else
                    {
                        Send(c, "PASSWORD-REJECT,BAD-PASSWORD");
                    }
                    break;
                case "LOCATION":
                    double lat = double.Parse(f[1], Inv), lon = double.Parse(f[2], Inv);
                    _lat = lat;
                    _lon = lon;
                    Broadcast(J("LOCATION", _lat, _lon));
                    break;
                case "CLEAR-WARNING-AND-ALERT":
                    _cautionUntil = _warningUntil = _alertUntil = DateTime.MinValue;
                    SendWarning();
                    break;
                case "READ":
                    DateTime start = DateTime.ParseExact(f[1], "yyyy-MM-dd HH:mm:ss", Inv);
                    DateTime stop = DateTime.ParseExact(f[2], "yyyy-MM-dd HH:mm:ss", Inv);
                    foreach (var entry in _history.Where(h => h.Key >= start && h.Key < stop).ToList())
                    {
                        Send(c, "READ," + entry.Value);
                    }
                    Send(c, "READ-END");
                    break;
                case "SET-TERMINAL-SENDING":
                    c.TerminalSending = f[1] == "1";
                    break;
                case "SET-CLIENTS":
                    _maxClients = f.Length > 1 ? int.Parse(f[1], Inv) : _defaultMaxClients;
                    Log("client limit now " + _maxClients);
                    break;
                case "BTD-COMMAND":
                    BtdCommand(c, f);
                    break;
                default:
                    Log(c.Name + ": unknown command " + f[0]);
                    break;
            }
        }

        void Login(Connection c, string[] f)
        {
            string user = Encoding.UTF8.GetString(Convert.FromBase64String(f[3]));
            Log(c.Name + " < " + f[0] + "," + f[1] + "," + f[2] + ",user '" + user + "'");
            string hash;
            if (_users.Count > 0 && (!_users.TryGetValue(user, out hash) || hash != f[4]))
            {
                Send(c, "CONNECT-REJECT,BAD-USER");
                return;
            }
            if (_connections.Count(x => x.LoggedIn) >= _maxClients)
            {
                Send(c, "CONNECT-REJECT,MAX-CLIENTS");
                return;
            }
            c.LoggedIn = true;
            Send(c, "CONNECT-ACCEPT");
            Send(c, Config());
            Send(c, Status());
        }

        string ModuleInfo(int module)
        {
            const string build = "2024-01-15";
            switch (module)
            {
                case 0: return J("MODULE-INFO", module, "3.00-standin", _serial, build, "STANDIN-BS");
                case 1: return J("MODULE-INFO", module, "1.00-standin", "N/A", build, "STANDIN-SERVER");
                case 2: return J("MODULE-INFO", module, "1.00-standin", "BCB-" + _serial, build, "STANDIN-BCB");
                case 3: return J("MODULE-INFO", module, "1.00-standin", "WA-" + _serial, build, "STANDIN-WA");
                case 4: return J("MODULE-INFO", module, "1.00-standin", "N/A", "N/A", "N/A");
                case 6: return J("MODULE-INFO", module, "1.00-standin", "N/A", build, "STANDIN-FPGA");
                case 7: return J("MODULE-INFO", module, "N/A", "N/A", build, "STANDIN-DFPIC");
                default: return J("MODULE-INFO", module, "N/A", "N/A", "N/A", "N/A");
            }
        }

        #endregion

        #region Sensor messages

        static string Hhmmss(int minutes)
        {
            minutes = Math.Max(0, Math.Min(1439, minutes));
            return (minutes / 60).ToString("00", Inv) + (minutes % 60).ToString("00", Inv) + "00";
        }

        bool SelftestOk { get { return _selftest[12].Trim('O') == ""; } }

        int Relay { get { return Active(_cautionUntil) || Active(_warningUntil) || Active(_alertUntil) ? 1 : 0; } }

        bool Active(DateTime until)
        {
            return DateTime.Now < until;
        }

        // system health, base station status, DF status: 1 and 1 keep the client's fault lamp off.
        string Health()
        {
            return SelftestOk ? "0,1,1" : "1,2,1";
        }

        string States()
        {
            return J(Active(_cautionUntil) ? 1 : 0, Active(_warningUntil) ? 1 : 0, Active(_alertUntil) ? 1 : 0);
        }

        string Config()
        {
            return J("BTD-CONFIG300", true, _oh, _v, _nd, _fd, _lat, _lon, _snr, _ratio, 0, _chargedRain, _elecField, _dfSens,
                _vicFlashes, _distFlashes, _delaySecs, _cautionPers, _warningPers, _alertPers, _relayOptions,
                Hhmmss(_relayStartMin), Hhmmss(_relayStopMin), _sensorId, _configFlags, _operatingMode, _scf);
        }

        string Status()
        {
            return J("NFDATA300:", _sensorId, SensorNow().ToString(DateTimeFormat, Inv), _configFlags, _operatingMode, States(), Health(), Relay);
        }

        string Selftest(DateTime time)
        {
            return J("SELFTEST300:", _sensorId, time.ToString(DateTimeFormat, Inv), _configFlags, _operatingMode, Health(), string.Join(",", _selftest));
        }

        string Site()
        {
            return J("SITE300:", _sensorId, SensorNow().ToString("yyyy-MM-dd", Inv), _siteOffsets[0], _siteOffsets[1], _siteOffsets[2], 0,
                string.Join(",", Enumerable.Repeat("0", 14)));
        }

        void SendWarning()
        {
            DateTime now = SensorNow();
            _reportedStates = new[] { Active(_cautionUntil), Active(_warningUntil), Active(_alertUntil) };
            SendData(now, J("WARNING300:", _sensorId, now.ToString(DateTimeFormat, Inv), States(), Relay));
        }

        /// <summary>
        /// Once a second: the UDP announcement, the end of the persistence periods, the site
        /// characterisation result, and every 5 s a heartbeat and status, every 60 s a self-test.
        /// </summary>
        void Tick()
        {
            byte[] announcement = Encoding.ASCII.GetBytes("BTD-300-SERVER," + _port.ToString(Inv));
            var target = new IPEndPoint(IPAddress.Loopback, _broadcastPort);
            using (var udp = new UdpClient(AddressFamily.InterNetwork))
            {
                for (long tick = 1; ; tick++)
                {
                    Thread.Sleep(1000);
                    lock (_sync)
                    {
                        try
                        {
                            udp.Send(announcement, announcement.Length, target);
                        }
                        catch (SocketException ex)
                        {
                            Log("announcement failed: " + ex.Message);
                        }
                        if (_reportedStates[0] != Active(_cautionUntil) || _reportedStates[1] != Active(_warningUntil) || _reportedStates[2] != Active(_alertUntil))
                        {
                            SendWarning();
                        }
                        if (_siteCharDue != DateTime.MinValue && DateTime.Now >= _siteCharDue)
                        {
                            _siteCharDue = DateTime.MinValue;
                            _siteOffsets = new[] { 12, -5, 3 };
                            Log("site characterisation finished");
                            Broadcast(Site());
                        }
                        if (tick % 5 == 0)
                        {
                            Broadcast("HEARTBEAT");
                            SendData(SensorNow(), Status());
                        }
                        if (tick % 60 == 0)
                        {
                            SendSelftest(SensorNow());
                        }
                    }
                }
            }
        }

        void SendSelftest(DateTime time)
        {
            SendRaw(J("STATUS:", time.ToString("ddMMyy,HHmmss", Inv), "000", _operatingMode, string.Join(",", _selftest)));
            SendData(time, Selftest(time));
        }

        static DateTime RawTime(string date, string time)
        {
            return DateTime.ParseExact(date + time, "ddMMyyHHmmss", Inv);
        }

        /// <summary>
        /// The simulator's raw sensor lines: DATA: becomes FDATA300:, STATUS: becomes
        /// SELFTEST300:. Non-empty override flags replace the sensor's self-test flags.
        /// </summary>
        void Simulate(Connection c, string line, string overrideFlags)
        {
            Log(c.Name + " < SIMULATE-BTD-COMMAND " + line + (overrideFlags != "" ? " flags " + overrideFlags : ""));
            string[] f = line.Split(',');
            if (f[0] == "DATA:" && f.Length == 28)
            {
                DateTime time = RawTime(f[2], f[3]);
                int count = Math.Min(4, int.Parse(f[4], Inv));
                int warningFlags = int.Parse(f[6], Inv);
                _selftest[12] = overrideFlags != "" ? overrideFlags : f[7];
                var slots = new List<string>();
                for (int i = 0; i < 4; i++)
                {
                    int b = 8 + 5 * i;
                    if (i >= count)
                    {
                        slots.Add("2000-01-01,00:00:00,0,0,0");
                        continue;
                    }
                    int distance = int.Parse(f[b + 3], Inv);
                    int direction = int.Parse(f[b + 4], Inv);
                    if (direction != 999)
                    {
                        direction = ((direction % 360) + 360) % 360;
                    }
                    // The bands as the client draws them: overhead alert, vicinity warning, out to far distant caution.
                    if (distance <= _oh)
                    {
                        _alertUntil = DateTime.Now.AddSeconds(_alertPers);
                    }
                    else if (distance <= _v)
                    {
                        _warningUntil = DateTime.Now.AddSeconds(_warningPers);
                    }
                    else if (distance <= _fd)
                    {
                        _cautionUntil = DateTime.Now.AddSeconds(_cautionPers);
                    }
                    slots.Add(J(RawTime(f[b], f[b + 1]).ToString(DateTimeFormat, Inv), int.Parse(f[b + 2], Inv) * 10, distance, direction));
                }
                // Strong electric field (1) or both (4) raise a warning, charged rain (2) a caution.
                if ((warningFlags & 5) != 0)
                {
                    _warningUntil = DateTime.Now.AddSeconds(_warningPers);
                }
                if ((warningFlags & 2) != 0)
                {
                    _cautionUntil = DateTime.Now.AddSeconds(_cautionPers);
                }
                _reportedStates = new[] { Active(_cautionUntil), Active(_warningUntil), Active(_alertUntil) };
                SendRaw(line);
                SendData(time, J("FDATA300:", _sensorId, time.ToString(DateTimeFormat, Inv), _configFlags, count, int.Parse(f[5], Inv), warningFlags,
                    Health(), string.Join(",", slots), Relay, States()));
            }
            else if (f[0] == "STATUS:" && f.Length == 23)
            {
                DateTime time = RawTime(f[1], f[2]);
                int mode = int.Parse(f[4], Inv);
                string[] values = f.Skip(5).Select((v, i) => i == 12 ? v : int.Parse(v, Inv).ToString(Inv)).ToArray();
                _operatingMode = mode;
                _selftest = values;
                if (overrideFlags != "")
                {
                    _selftest[12] = overrideFlags;
                }
                SendSelftest(time);
            }
            else
            {
                Log(c.Name + ": simulated line not understood");
            }
        }

        #endregion

        #region Raw sensor commands

        void Ack(Connection c, string name, string result)
        {
            Log(c.Name + " > BTD-COMMAND-ACK," + name + "," + result);
            Send(c, J("BTD-COMMAND-ACK", name, result, "", _operatingMode));
        }

        /// <summary>
        /// BTD-COMMAND,&lt;Name&gt;[,&lt;arg&gt;...]: a setting is acknowledged to the sender and the new
        /// configuration goes to every client; a query is answered to the sender only.
        /// </summary>
        void BtdCommand(Connection c, string[] f)
        {
            string name = f.Length > 1 ? f[1] : "";
            int argCount;
            if (!BtdCommandArgs.TryGetValue(name, out argCount))
            {
                Ack(c, name, "BADCMD");
                return;
            }
            if (f.Length - 2 != argCount)
            {
                Ack(c, name, "BADPARAMS");
                return;
            }
            if (!ReadOnlyCommands.Contains(name) && _admin != c)
            {
                Ack(c, name, "NOTALLOWED");
                return;
            }
            string[] a = f.Skip(2).ToArray();
            int[] n;
            try
            {
                n = name == "SetBTDTime" || name == "SetSCF" ? new int[0] : a.Select(x => int.Parse(x, NumberStyles.Integer, Inv)).ToArray();
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                Ack(c, name, "BADVALUE");
                return;
            }
            switch (name)
            {
                case "ConfigRequest":
                    Send(c, Config());
                    return;
                case "GetBTDTime":
                    Send(c, "RTC," + SensorNow().ToString("yyyy-MM-dd,HH:mm:ss.fff", Inv));
                    return;
                case "DFOffsetGet":
                    Send(c, J("OFFSET", _dfOffset));
                    return;
                case "DFOffsetSet":
                    _dfOffset = n[0];
                    Send(c, "OFFSET-SET");
                    return;
                case "SelftestRequest":
                    SendSelftest(SensorNow());
                    return;
                case "RequestSiteChar":
                    Send(c, Site());
                    return;
                case "RangerNVRGetValue":
                    Send(c, J("EEPROM", n[0], n[1], NvrValue(_rangerNvr, n[0], n[1], true)));
                    return;
                case "DFNVRGetValue":
                    Send(c, J("DFEEPROM", n[0], n[1], NvrValue(_dfNvr, n[0], n[1], false)));
                    return;
                case "SetBTDTime":
                    DateTime time;
                    if (!DateTime.TryParseExact(a[0] + "," + a[1], DateTimeFormat, Inv, DateTimeStyles.None, out time))
                    {
                        Ack(c, name, "BADVALUE");
                        return;
                    }
                    _clockOffset = time - DateTime.Now;
                    break;
                case "SetSCF":
                    float scf;
                    if (!float.TryParse(a[0], NumberStyles.Float, Inv, out scf))
                    {
                        Ack(c, name, "BADVALUE");
                        return;
                    }
                    _scf = scf;
                    break;
                case "ResetEEPromToFactoryDefaults":
                    SetFactoryConfig();
                    _dfOffset = 0;
                    _rangerNvr.Clear();
                    _dfNvr.Clear();
                    break;
                case "ResetFactoryTime":
                    _clockOffset = new DateTime(2000, 1, 1) - DateTime.Now;
                    break;
                case "AlertWarningTest":
                    _alertUntil = n[0] == 1 ? DateTime.Now.AddSeconds(_alertPers) : DateTime.MinValue;
                    _warningUntil = n[1] == 1 ? DateTime.Now.AddSeconds(_warningPers) : DateTime.MinValue;
                    _cautionUntil = n[2] == 1 ? DateTime.Now.AddSeconds(_cautionPers) : DateTime.MinValue;
                    break;
                case "UpdateConfig":
                    _oh = n[0]; _v = n[1]; _nd = n[2]; _fd = n[3]; _vicFlashes = n[4]; _distFlashes = n[5]; _delaySecs = n[6];
                    _cautionPers = n[7]; _warningPers = n[8]; _alertPers = n[9]; _relayStartMin = n[10]; _relayStopMin = n[11];
                    _snr = n[12]; _ratio = n[13]; _chargedRain = n[14]; _elecField = n[15]; _dfSens = n[16];
                    break;
                case "StopBTDSampling":
                    _operatingMode = 0;
                    break;
                case "StartBTDSampling":
                case "ResetBTD":
                    _operatingMode = 1;
                    break;
                case "PerformSiteChar":
                    _operatingMode = 3;
                    _siteCharDue = DateTime.Now.AddSeconds(5);
                    break;
            }
            Ack(c, name, "SUCCESS");
            Broadcast(Config());
            if (name == "AlertWarningTest")
            {
                SendWarning();
            }
        }

        /// <summary>
        /// NV-RAM: values set through the terminal (V&lt;n&gt;,&lt;value&gt;), else those the sensor state
        /// gives (DF enable, the four range thresholds), else zero.
        /// </summary>
        string NvrValue(Dictionary<int, string> table, int varNo, int varType, bool ranger)
        {
            string value;
            if (table.TryGetValue(varNo, out value))
            {
                return value;
            }
            if (ranger && varNo == 2)
            {
                return (_configFlags & 128) != 0 ? "1" : "0";
            }
            if (ranger && varNo >= 8 && varNo <= 11)
            {
                return new[] { _oh, _v, _nd, _fd }[varNo - 8].ToString(Inv);
            }
            return varType == 6 ? "0.0" : "0";
        }

        /// <summary>
        /// A terminal line for the sensor: acted on, and while terminal sending is on echoed to the
        /// sender as Tx, its reply sent as the sensor's Rx line and then as the response line.
        /// </summary>
        void Terminal(Connection c, string command)
        {
            Log(c.Name + " < TERMINAL-COMMAND " + command);
            string u = command.Trim().ToUpperInvariant();
            Match set = Regex.Match(u, @"^(DF-)?V[LF]?(\d+),(.+)$");
            Match get = Regex.Match(u, @"^(DF-)?V[LF]?(\d+)\?$");
            string reply = "OK";
            bool configChanged = false;
            if (set.Success)
            {
                (set.Groups[1].Success ? _dfNvr : _rangerNvr)[int.Parse(set.Groups[2].Value, Inv)] = set.Groups[3].Value;
            }
            else if (get.Success)
            {
                int varNo = int.Parse(get.Groups[2].Value, Inv);
                reply = J("V" + varNo, NvrValue(get.Groups[1].Success ? _dfNvr : _rangerNvr, varNo, u.Contains("VF") ? 6 : 2, !get.Groups[1].Success));
            }
            else if (u.StartsWith("START") || u.StartsWith("DF-START"))
            {
                _operatingMode = 1;
                configChanged = true;
            }
            else if (u == "STOP")
            {
                _operatingMode = 0;
                configChanged = true;
            }
            else if (u == "JRO0" || u == "JRO1")
            {
                _relayOptions = u[3] - '0';
                configChanged = true;
            }
            else if (u == "DFENABLE0" || u == "DFENABLE1")
            {
                _configFlags = u == "DFENABLE1" ? _configFlags | 128 : _configFlags & ~128;
                configChanged = true;
            }
            else
            {
                switch (u)
                {
                    case "R?": reply = J("R", _oh, _v, _nd, _fd); break;
                    case "SN?": reply = "SN," + _serial; break;
                    case "PV?": reply = "PV,3.00-standin"; break;
                    case "T?": reply = "T," + SensorNow().ToString("ddMMyy,HHmmss", Inv); break;
                    case "SCF?": reply = J("SCF", _scf); break;
                    case "LOCAL?": reply = J("LOCAL", _lat, _lon); break;
                    case "SITE?": reply = J("SITE", _siteOffsets[0], _siteOffsets[1], _siteOffsets[2]); break;
                    case "RELAY?": reply = J("RELAY", Relay); break;
                    case "JRO?": reply = J("JRO", _relayOptions); break;
                    case "DFENABLE?": reply = J("DFENABLE", (_configFlags & 128) != 0 ? 1 : 0); break;
                    case "DFSTAT?": reply = "DFSTAT,1"; break;
                    case "HELP?": reply = "START1 STOP R? SN? PV? T? SCF? LOCAL? SITE? RELAY? JRO? JRO0/1 DFENABLE? DFENABLE0/1 V<n>? V<n>,<value>"; break;
                }
            }
            if (c.TerminalSending)
            {
                Send(c, J("TERMINAL-LOG300", Convert.ToBase64String(Encoding.UTF8.GetBytes(command)), (int)TerminalLog.LogCategories.TxCommand));
                Send(c, J("TERMINAL-LOG300", Convert.ToBase64String(Encoding.UTF8.GetBytes(reply)), (int)TerminalLog.LogCategories.RxCommand));
                Send(c, J("TERMINAL-LOG300", Convert.ToBase64String(Encoding.UTF8.GetBytes(reply)), (int)TerminalLog.LogCategories.TerminalResponse));
            }
            if (configChanged)
            {
                Broadcast(Config());
            }
        }

        #endregion

        #region Map server

        /// <summary>
        /// Loopback answer to the client's static-map URL: a plain PNG of the requested size
        /// (size=WxH, times scale), like the map service it stands in for.
        /// </summary>
        void ServeMaps()
        {
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + _httpPort.ToString(Inv) + "/");
            try
            {
                http.Start();
            }
            catch (Exception ex)
            {
                Log("map server not started: " + ex.Message);
                return;
            }
            Log("map server on http://127.0.0.1:" + _httpPort + "/maps/api/staticmap");
            while (true)
            {
                HttpListenerContext context = http.GetContext();
                try
                {
                    Match size = Regex.Match(context.Request.QueryString["size"] ?? "", @"^(\d+)x(\d+)$");
                    int scale;
                    if (!int.TryParse(context.Request.QueryString["scale"], NumberStyles.None, Inv, out scale) || scale < 1 || scale > 2)
                    {
                        scale = 1;
                    }
                    if (context.Request.Url.AbsolutePath != "/maps/api/staticmap" || !size.Success)
                    {
                        context.Response.StatusCode = 404;
                        Log("map request refused: " + context.Request.Url.PathAndQuery);
                        continue;
                    }
                    // The query's center and any other map parameters are read only for the log
                    // line. The image is a flat background with grey lines every 64 pixels, unlike
                    // the static map service, which draws the map around the requested center.
                    int width = Math.Max(1, Math.Min(640, int.Parse(size.Groups[1].Value, Inv))) * scale;
                    int height = Math.Max(1, Math.Min(640, int.Parse(size.Groups[2].Value, Inv))) * scale;
                    byte[] png;
                    using (var bitmap = new Bitmap(width, height))
                    using (var memory = new MemoryStream())
                    {
                        using (Graphics g = Graphics.FromImage(bitmap))
                        {
                            g.Clear(Color.FromArgb(232, 236, 224));
                            using (var pen = new Pen(Color.FromArgb(200, 206, 190)))
                            {
                                for (int x = 0; x < width; x += 64)
                                {
                                    g.DrawLine(pen, x, 0, x, height);
                                }
                                for (int y = 0; y < height; y += 64)
                                {
                                    g.DrawLine(pen, 0, y, width, y);
                                }
                            }
                        }
                        bitmap.Save(memory, ImageFormat.Png);
                        png = memory.ToArray();
                    }
                    context.Response.ContentType = "image/png";
                    context.Response.ContentLength64 = png.Length;
                    context.Response.OutputStream.Write(png, 0, png.Length);
                    Log("map " + width + "x" + height + " for " + context.Request.QueryString["center"]);
                }
                catch (Exception ex)
                {
                    Log("map request failed: " + ex.Message);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        #endregion
    }
}
