using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Globalization;
using BRATEVEL.Common;
using BRATEVEL.BTD.Common;
using System.Threading;

namespace BRATEVEL.BTD.Server {
    public class LWServer {

        public enum DisconnectReason {None, BadUser, ClientLimit};

        public DisconnectReason disconnectReason = DisconnectReason.None;

        // Variables start here
        private enum ServerConnectionStates { Initialisation, Disconnected, WaitingForServerBroadcast, Connecting, Connected, Exiting }

        /// <summary>
        /// Stays at Initialisation until the handler's startup delay has passed, and
        /// StartServerHandler sets it back to Initialisation when its loop ends.
        /// </summary>
        private ServerConnectionStates _serverConnectionState = ServerConnectionStates.Initialisation;
        private ServerConnectionStates ServerConnectionState { get {
                    return _serverConnectionState;
            } set {
                // Writes go through the lock so this reset cannot interleave with the checks in
                // the Disconnecting and CloseRequested setters. Entering Disconnected clears the
                // close request, the disconnecting flag and the address in use, so the next
                // connection starts fresh. Without this, a leftover close request would make
                // HandleServerReceive close the new socket on its first pass.
                lock (serverStateLock) {
                    _serverConnectionState = value;
                    if (_serverConnectionState == ServerConnectionStates.Disconnected) {
                        _disconnecting = false;
                        _closeRequested = false;
                        _serverUseAddress = "";
                    }
                }
            }
        }

        private bool _disconnecting = false;
        public bool Disconnecting { get {
                return _disconnecting;
            }
            set {
                lock (serverStateLock) {
                    // A request made while Disconnected is ignored, so it cannot carry over into
                    // the next connection.
                    if ( _serverConnectionState != ServerConnectionStates.Disconnected) {
                        _disconnecting = value;
                    }
                }
            }
        }

        private bool _closeRequested = false;
        bool CloseRequested { get {
                return _closeRequested;
            }
            set {
                lock (serverStateLock) {
                    // As with Disconnecting, a close request is dropped while Disconnected.
                    // ServerDisconnect called with no connection open therefore has no lasting
                    // effect.
                    if ( _serverConnectionState != ServerConnectionStates.Disconnected) {
                        _closeRequested = value;
                    }
                }
            }
        }
        /// <summary>
        /// Cleared on each new connection and set by ServerConnectComplete. It decides which
        /// timeout HandleServerReceive applies, and FullyConnected requires it, so commands are
        /// only sent once it is true.
        /// </summary>
        public bool ConnectCompleted {  get; set; }

        /// <summary>
        /// Guards the setters of the state, disconnecting and close-request fields; the getters
        /// read without it.
        /// </summary>
        readonly object serverStateLock = new object();
        TcpClient clientSocket = null;
        /// <summary>
        /// While true, NetProcessBytes throws incoming bytes away until the next '$', which
        /// resynchronises the frame boundary after a bad frame.
        /// </summary>
        bool waitSync = false;
        /// <summary>
        /// Holds a frame that is still being received, because one TCP read can end partway through
        /// a frame. The limit is 10000 bytes of payload plus CRC suffix, not counting the '$'.
        /// </summary>
        int nBytesSoFar = 0;
        readonly byte[] bytesSoFar = new byte[10000];
        /// <summary>
        /// Stays 0 until IniReadSettings assigns a random or configured value; it is sent in every
        /// connect message.
        /// </summary>
        int clientUniqueID = 0;
        /// <summary>
        /// Set by the send tasks when a write throws. The receive loop sees it on its next pass and
        /// drops the connection; ConnectToServer clears it for each new connection.
        /// </summary>
        bool txErrorOccurred = false;
        /// <summary>
        /// When false, the Disconnected state only sleeps and polls, and a broadcast wait that is
        /// in progress gives up.
        /// </summary>
        public bool AllowConnect { get; set; } = true;
        /// <summary>
        /// Restarted on connect and by GoodMessageReceived, so its elapsed time is how long the
        /// server has been quiet.
        /// </summary>
        readonly Stopwatch lastMessageTimer = new Stopwatch();

        // Default network settings
        const bool _defaultSpecifyServerAddress = false;
        /// <summary>
        /// An empty address means no fixed server; SetServerAddress then stays in Disconnected
        /// instead of connecting.
        /// </summary>
        const string _defaultSpecifiedServerAddress = "";

        /// <summary>
        /// The list is public, and AddGoodHost, PreviousHostsRemove and PreviousHostsRename each
        /// save it through the write callback after changing it.
        /// </summary>
        public List<GoodHost> PreviousHosts = new List<GoodHost>();

        /// <summary>
        /// Holds the ports, the fixed-address choice, the user name and the password hash; the
        /// public properties further down read and write its fields directly.
        /// </summary>
        public ClientNetworkSettings _networkSettings;

        // Secretly allow IPv6 addresses - only used during development
        bool allowIPv6Addresses = false;

        /// <summary>
        /// Used to match broadcasts, to start the connect string and to name remembered hosts;
        /// SetupForSensorType can replace it.
        /// </summary>
        private string _messagePrefix;
        private int _defaultBroadcastPort;
        private int _defaultConnectionPort;
        private readonly string _clientType;
        private readonly GenericLogFile swDebugLogFile;
        /// <summary>
        /// Called by AddGoodHost and by the list edit methods to save the remembered hosts.
        /// </summary>
        readonly Func<bool> _writeNetworkSettings;
        /// <summary>
        /// Receives each checked frame's payload on the receive thread, one call per frame, in
        /// arrival order.
        /// </summary>
        readonly Action<string> _handleMessageFromServer;
        readonly Action _invokeServerDisconnected;
        readonly Action _restartGetModuleInfos;

        // Variables for clientSocket operation
        int serverConnectingTimeoutSecs = 5;
        /// <summary>
        /// Applies after ConnectCompleted: the longest gap allowed between GoodMessageReceived
        /// calls before the connection is dropped.
        /// </summary>
        int serverConnectedTimeoutSecs = 120;
        int startupDelayms = 1000;
        int waitAfterUDPWaitErrorms = 2000;
        int waitAfterTCPErrorms = 2000;
        /// <summary>
        /// The pause after sending DISCONNECT and before asking the receive loop to close the
        /// socket.
        /// </summary>
        int disconnectMessageToServerDisconnectDelayms = 500;
        /// <summary>
        /// Sleep between checks while connecting is disabled or while no UDP packet is waiting; it
        /// also bounds how quickly a change to AllowConnect is noticed.
        /// </summary>
        int uDPPollTimems = 800;
        int serverConnectingPollTimems = 200;
        int serverConnectedPollTimems = 200;

        // Class method starts here
        public LWServer(string messagePrefix, int defaultBroadcastPort, int defaultConnectionPort, string clientType, GenericLogFile SwDebugLogFile, Func<bool> writeNetworkSettings, Action<string> handleMessageFromServer, Action invokeServerDisconnected, Action restartGetModuleInfos) {
            _messagePrefix = messagePrefix;
            _defaultBroadcastPort = defaultBroadcastPort;
            _defaultConnectionPort = defaultConnectionPort;
            _clientType = clientType;
            swDebugLogFile = SwDebugLogFile;
            _writeNetworkSettings= writeNetworkSettings;
            _handleMessageFromServer = handleMessageFromServer;
            _invokeServerDisconnected = invokeServerDisconnected;
            _restartGetModuleInfos = restartGetModuleInfos;
            SetDefaultNetworkSettings();
        }

        public void IniReadSettings(IniFile iniFile) {
            // Each value keeps its current default when the ini file does not supply one.
            serverConnectingTimeoutSecs = iniFile.ReadInt("LWServer", "ServerConnectingTimeoutSecs", serverConnectingTimeoutSecs, true);
            serverConnectedTimeoutSecs = iniFile.ReadInt("LWServer", "ServerConnectedTimeoutSecs", serverConnectedTimeoutSecs, true);
            startupDelayms = iniFile.ReadInt("LWServer", "StartupDelayms", startupDelayms, true);
            waitAfterUDPWaitErrorms = iniFile.ReadInt("LWServer", "WaitAfterUDPWaitErrorms", waitAfterUDPWaitErrorms, true);
            waitAfterTCPErrorms = iniFile.ReadInt("LWServer", "WaitAfterTCPErrorms", waitAfterTCPErrorms, true);
            disconnectMessageToServerDisconnectDelayms = iniFile.ReadInt("LWServer", "disconnectMessageToServerDisconnectDelayms", disconnectMessageToServerDisconnectDelayms, true);
            uDPPollTimems = iniFile.ReadInt("LWServer", "UDPPollTimems", uDPPollTimems, true);
            serverConnectingPollTimems = iniFile.ReadInt("LWServer", "ServerConnectingPollTimems", serverConnectingPollTimems, true);
            serverConnectedPollTimems = iniFile.ReadInt("LWServer", "ServerConnectedPollTimems", serverConnectedPollTimems, true);

            serverPollTimesecs = iniFile.ReadInt("LWServer", "ServerPollTimesecs", serverPollTimesecs, true);
            // Clamps the value to at least one second; for example, 0 or -5 in the file becomes 1.
            if ( serverPollTimesecs < 1) {
                serverPollTimesecs = 1;
            }

            allowIPv6Addresses = iniFile.ReadBool("LWServer", "AllowIPv6Addresses", allowIPv6Addresses, false);

            // A random ID is the default, and an ID in the ini file replaces it, so the ID only
            // stays the same across runs when the file holds one.
            clientUniqueID = new Random().Next();
            clientUniqueID = iniFile.ReadInt("LWServer", "ClientUniqueID", clientUniqueID, true);

        }

        /// <summary>
        /// Trims the fixed address and blanks it when AllowThisAddress rejects it. A blank address
        /// then keeps SetServerAddress from attempting a connection.
        /// </summary>
        public void ValidateNetworkSettings() {
            _networkSettings._specifiedServerAddress = _networkSettings._specifiedServerAddress.Trim();
            if (!AllowThisAddress(_networkSettings._specifiedServerAddress)) {
                _networkSettings._specifiedServerAddress = "";
            }
        }

        /// <summary>
        /// Resets to broadcast discovery on the default ports with no user name or password hash.
        /// </summary>
        public void SetDefaultNetworkSettings() {
            _networkSettings._broadcastPort = _defaultBroadcastPort;
            _networkSettings._connectionPort= _defaultConnectionPort;
            _networkSettings._specifyServerAddress = _defaultSpecifyServerAddress;
            _networkSettings._specifiedServerAddress = _defaultSpecifiedServerAddress;
            _networkSettings._networkUserName = "";
            _networkSettings._networkPasswordHash = "";
        }

        /// <summary>
        /// Changes only the prefix and the defaults; the current ports stay as they are until
        /// SetDefaultNetworkSettings copies the new defaults in.
        /// </summary>
        public void SetupForSensorType(string messagePrefix, int defaultBroadcastPort, int defaultConnectionPort) {
            _messagePrefix = messagePrefix;
            _defaultBroadcastPort = defaultBroadcastPort;
            _defaultConnectionPort = defaultConnectionPort;
        }

        public void WriteXMLNetworkSettings() {
            _writeNetworkSettings();
        }

        /// <summary>
        /// Runs the state machine on a thread-pool task. Each state's method does its work and then
        /// sets the next state, and the loop only ends once the state is Exiting. An exception that
        /// escapes a state method ends the task and is logged as serious.
        /// </summary>
        public void StartServerHandler() {
            Task.Run(() => {
                try {
                    Thread.Sleep(startupDelayms);
                    ServerConnectionState = ServerConnectionStates.Disconnected;
                    while (ServerConnectionState != ServerConnectionStates.Exiting) {
                        switch (ServerConnectionState) {
                            case ServerConnectionStates.Disconnected:
                                // Connecting disabled: wait and check again on the next pass,
                                // still in Disconnected.
                                if (!AllowConnect) {
                                    Thread.Sleep(uDPPollTimems);
                                } else if (_networkSettings._specifyServerAddress) {
                                    SetServerAddress();
                                } else {
                                    ServerConnectionState = ServerConnectionStates.WaitingForServerBroadcast;
                                }
                            break;
                            case ServerConnectionStates.WaitingForServerBroadcast:
                                GetServerBroadcast();
                                break;
                            case ServerConnectionStates.Connecting:
                                ConnectToServer();
                                break;
                            case ServerConnectionStates.Connected:
                                HandleServerReceive();
                                break;
                        }
                    }
                    ServerConnectionState = ServerConnectionStates.Initialisation;
                    swDebugLogFile.Write("LWServer exited");
                }
                catch (Exception ex) {
                    swDebugLogFile.Write("Unhandled Exception in LWServer Handler", ex, GenericLogFile.ErrorLevel.Serious);
                }
            });
        }

        /// <summary>
        /// Moves to Connecting with the configured address, or sleeps and stays Disconnected when
        /// no address is set.
        /// </summary>
        void SetServerAddress() {
            if (_networkSettings._specifiedServerAddress == "") {
                ServerConnectionState = ServerConnectionStates.Disconnected;
                Thread.Sleep(uDPPollTimems);
                return;
            }

            _serverUseAddress = _networkSettings._specifiedServerAddress;
            swDebugLogFile.Write("Polling fixed Server: " + _serverUseAddress);
            ServerConnectionState = ServerConnectionStates.Connecting;
        }

        /// <summary>
        /// Binds an IPv4 UDP socket on the broadcast port and checks Available instead of blocking
        /// in Receive, so a change to AllowConnect is seen within one poll interval. Packets that
        /// do not start with the message prefix are logged and skipped. A matching packet ends the
        /// wait and the state moves to Connecting; otherwise it moves back to Disconnected.
        /// </summary>
        void GetServerBroadcast() {
            try {
                swDebugLogFile.Write("Wait for broadcast from server");
                // The using block releases the port before the next attempt can bind it again.
                using (var receivingClient = new UdpClient(_networkSettings._broadcastPort, AddressFamily.InterNetwork)) {
                    receivingClient.EnableBroadcast = true;
                    while (AllowConnect) {
                        if (receivingClient.Available == 0) {
                            Thread.Sleep(uDPPollTimems);
                            continue;
                        }

                        var remote_end_point = new IPEndPoint(IPAddress.Any, 0);
                        byte[] receivedBytes = receivingClient.Receive(ref remote_end_point);
                        // The server address comes from the packet's sender, not from its content;
                        // a skipped packet's sender is overwritten by the next one.
                        _serverUseAddress = remote_end_point.Address.ToString();
                        string broadcastString = Encoding.ASCII.GetString(receivedBytes);
                        swDebugLogFile.Write("Server Rx UDP from: " + _serverUseAddress + ": " + broadcastString, GenericLogFile.ErrorLevel.Debug);
                        if (broadcastString.StartsWith(_messagePrefix)) {
                            break;
                        }
                    }
                }
                if (AllowConnect) {
                    swDebugLogFile.Write("Found good broadcast from server");
                    ServerConnectionState = ServerConnectionStates.Connecting;
                } else {
                    swDebugLogFile.Write("Connecting disabled while waiting for broadcast from server");
                    ServerConnectionState = ServerConnectionStates.Disconnected;
                }
            }
            catch (Exception ex) {
                // Errors such as a failure to bind the port send the state back to Disconnected
                // after a delay, so failed attempts are spaced out.
                swDebugLogFile.Write("Server UDP Wait Error", ex, GenericLogFile.ErrorLevel.Normal);
                ServerConnectionState = ServerConnectionStates.Disconnected;
                Thread.Sleep(waitAfterUDPWaitErrorms);
            }
        }

        /// <summary>
        /// TcpClient's constructor connects synchronously before the connect message is written.
        /// The message is prefix "-CLIENT", client type, unique ID, Base64 user name and password
        /// hash, separated by commas; for example, user "bob" is sent as "Ym9i". The log copy
        /// replaces the hash with "****".
        /// </summary>
        void ConnectToServer() {
            try {
                swDebugLogFile.Write("Connecting to server " + _serverUseAddress);
                clientSocket = new TcpClient(_serverUseAddress, _networkSettings._connectionPort);
                string encodedUsername = Convert.ToBase64String (Encoding.UTF8.GetBytes ( NetworkUserName));
                string connectString = _messagePrefix + "-CLIENT," + _clientType + "," + clientUniqueID.ToString(CultureInfo.InvariantCulture) + "," + encodedUsername + "," + NetworkPasswordHash;
                string connectLogString = _messagePrefix + "-CLIENT," + _clientType + "," + clientUniqueID.ToString(CultureInfo.InvariantCulture) + "," + encodedUsername + ",****";
                ServerWrite(connectString, connectLogString);

                // Resets per-connection parser and timing state so that a partial frame or a send
                // error from an earlier connection does not affect this one.
                waitSync = false;
                nBytesSoFar = 0;
                ConnectCompleted = false;
                txErrorOccurred = false;
                lastMessageTimer.Restart();
                swDebugLogFile.Write("Connect message sent");
                ServerConnectionState = ServerConnectionStates.Connected;
            } catch (Exception ex) {
                swDebugLogFile.Write("Server TCP Connect Error", ex, GenericLogFile.ErrorLevel.Normal);
                // Releases a socket left over from a failure after the connect, such as a write
                // error, before going back to Disconnected.
                if (clientSocket != null) {
                    clientSocket.Dispose();
                    clientSocket = null;
                }
                Thread.Sleep(waitAfterTCPErrorms);
                ServerConnectionState = ServerConnectionStates.Disconnected;
            }
        }

        /// <summary>
        /// On each pass it checks for a send error, then for a close request, then either reads
        /// available data or applies the idle timeouts. It returns once the state leaves Connected.
        /// The 1000-byte buffer is refilled on every read, and partial frames are carried over in
        /// bytesSoFar.
        /// </summary>
        void HandleServerReceive() {
            byte[] inBytes = new byte[1000];
            swDebugLogFile.Write("Wait for rx from server");
            while (ServerConnectionState == ServerConnectionStates.Connected) {
                try {
                    if (txErrorOccurred) {
                        clientSocket.Dispose();
                        clientSocket = null;
                        ServerConnectionState = ServerConnectionStates.Disconnected;
                        Thread.Sleep(waitAfterTCPErrorms);
                        continue;
                    }

                    if (CloseRequested) {
                        clientSocket.Close();
                        clientSocket = null;
                        ServerConnectionState = ServerConnectionStates.Disconnected;
                        continue;
                    }
                    var stream = clientSocket.GetStream();
                    // Read is only called when DataAvailable is true, so this timeout rarely
                    // applies.
                    stream.ReadTimeout = 300000;

                    // Poll if no client socket activity
                    if (!stream.DataAvailable) {
                        // Before ConnectCompleted, the short connecting timeout applies: with the
                        // default 5 seconds, the link is dropped once 5000 ms pass after the
                        // connect message with no GoodMessageReceived call.
                        if (!ConnectCompleted) {
                            if (lastMessageTimer.ElapsedMilliseconds >= serverConnectingTimeoutSecs*1000) {
                                swDebugLogFile.Write("Server failed to respond to connection message", GenericLogFile.ErrorLevel.Normal);
                                clientSocket.Dispose();
                                clientSocket = null;
                                ServerConnectionState = ServerConnectionStates.Disconnected;
                            } else {
                                Thread.Sleep(serverConnectingPollTimems);
                            }
                        } else {
                            // After ConnectCompleted, the longer idle timeout applies, with a
                            // default of 120000 ms since the last good message.
                            if (lastMessageTimer.ElapsedMilliseconds >= serverConnectedTimeoutSecs*1000) {
                                swDebugLogFile.Write("Server idle for too long", GenericLogFile.ErrorLevel.Normal);
                                clientSocket.Dispose();
                                clientSocket = null;
                                ServerConnectionState = ServerConnectionStates.Disconnected;
                            } else {
                                Thread.Sleep(serverConnectedPollTimems);
                            }
                        }
                    }
                    else {
                        int bytes = stream.Read(inBytes, 0, inBytes.Length);
                        int bytesUsed = 0;
                        string receivedMessage;
                        // One read can hold several frames, so NetProcessBytes is called again
                        // with bytesUsed moved forward until it returns false. A frame cut off at
                        // the end of the read stays in bytesSoFar.
                        while (NetProcessBytes(inBytes, bytes, ref bytesUsed, out receivedMessage)) {
                            _handleMessageFromServer(receivedMessage);
                        }
                    }
                } catch (Exception ex) {
                    swDebugLogFile.Write("Server Rx", ex, GenericLogFile.ErrorLevel.Normal);
                    clientSocket.Dispose();
                    clientSocket = null;
                    ServerConnectionState = ServerConnectionStates.Disconnected;
                    Thread.Sleep(waitAfterTCPErrorms);
                }
            }
            swDebugLogFile.Write("Stopped waiting for rx from server");
        }

        /// <summary>
        /// Shared by NetMessageEncode and NetCheckCRC so that both sides compute the CRC in the
        /// same way.
        /// </summary>
        static readonly BratevelCRC CRCGen = new BratevelCRC();

        /// <summary>
        /// Called by the owner when a server message is accepted; this keeps HandleServerReceive's
        /// idle timeout from expiring.
        /// </summary>
        public void GoodMessageReceived() {
            lastMessageTimer.Restart();
        }

        /// <summary>
        /// Scans inBytes from bytesUsed. It returns true with one message when a '$' ends a frame
        /// whose CRC checks, and leaves bytesUsed just past that '$'. On a bad byte, a bad CRC or
        /// an oversized frame it sets waitSync, jumps bytesUsed to the end and returns false. Bytes
        /// are then discarded until a '$' closes the damaged frame, so the frame after it is read
        /// from its start.
        /// </summary>
        private bool NetProcessBytes(byte[] inBytes, int inBytesLen, ref int bytesUsed, out string message) {
            while (bytesUsed < inBytesLen) {
                if (waitSync) {
                    if (inBytes[bytesUsed] == '$') {
                        waitSync = false;
                        nBytesSoFar = 0;
                    }
                }
                else {
                    // Range check character
                    if (inBytes[bytesUsed] < ' ' || inBytes[bytesUsed] > '~') {
                        swDebugLogFile.Write("Invalid characters rx", GenericLogFile.ErrorLevel.Debug);
                        waitSync = true;
                        bytesUsed = inBytesLen;
                        message = "";
                        return false;
                    }

                    if (inBytes[bytesUsed] == '$') {
                        int payloadLen;
                        // The collected bytes, without the '$', must end in ',' plus five CRC
                        // digits.
                        if (!NetCheckCRC(bytesSoFar, nBytesSoFar, out payloadLen)) {
                            swDebugLogFile.Write("Invalid CRC on rx message", GenericLogFile.ErrorLevel.Debug);
                            waitSync = true;
                            bytesUsed = inBytesLen;
                            message = "";
                            return false;
                        }
                        // The message is the payload only, with the comma and CRC removed.
                        message = Encoding.ASCII.GetString(bytesSoFar, 0, payloadLen);
                        // TERMINAL-LOG messages go to a separate debug level, apart from other
                        // traffic.
                        if (message.StartsWith("TERMINAL-LOG")) {
                            swDebugLogFile.Write(message, GenericLogFile.ErrorLevel.Debug2);
                        } else {
                            swDebugLogFile.Write(message, GenericLogFile.ErrorLevel.Debug);
                        }
                        nBytesSoFar = 0;
                        bytesUsed += 1;
                        return true;
                    }

                    // Check if too many bytes recieved
                    if (nBytesSoFar >= bytesSoFar.Length) {
                        swDebugLogFile.Write("Rx message too long", GenericLogFile.ErrorLevel.Debug);
                        waitSync = true;
                        bytesUsed = inBytesLen;
                        message = "";
                        return false;
                    }

                    // Save byte
                    bytesSoFar[nBytesSoFar++] = inBytes[bytesUsed];
                }
                // next received byte
                bytesUsed += 1;
            }
            // The read ended partway through a frame; the bytes collected so far stay for the next
            // call.
            message = "";
            return false;
        }

        /// <summary>
        /// Example: "PING,01234" has length 10, the ',' is at index 10-6=4, the CRC digits are at
        /// indexes 5 to 9, and payloadLen is 4. The CRC is computed over those first 4 bytes only,
        /// matching NetMessageEncode, which computes it before appending the comma and digits.
        /// </summary>
        private bool NetCheckCRC(byte[] messageBytes, int messageLen, out int payloadLen) {
            payloadLen = 0;

            // payload followed by ',' and a 5 digit CRC = 6 characters
            if (messageLen < 6) {
                return false;
            }
            if (messageBytes[messageLen-6] != ',') {
                return false;
            }

            // 5 digit-decimal => check toInt
            int originalCRC;
            if (!int.TryParse(Encoding.ASCII.GetString(messageBytes, messageLen-5, 5), NumberStyles.Integer, CultureInfo.InvariantCulture, out originalCRC)) {
                return false;
            }

            // Get the crc of the payload (excludes message type). The CRC to compare
            // against is at the end of the message and hence is not included in the crc
            // calculation
            int calculatedCRC = CRCGen.MakeFcs(messageBytes, (uint)(messageLen-6));

            // compare to crc we received
            if (originalCRC != calculatedCRC) {
                return false;
            }

            // Successful - return actual length of the input
            payloadLen = messageLen - 6;
            return true;
        }

        /// <summary>
        /// Returns at once; the DISCONNECT message and the close request happen on a background
        /// task.
        /// </summary>
        public void DoDisconnect(bool AppClosing) {
            Disconnecting = true;
            SendDisconnectCommand(AppClosing);
        }

        /// <summary>
        /// Acts only when fully connected and no send has failed; otherwise no message is sent and
        /// no close is requested. The delay gives the server time to receive DISCONNECT before the
        /// receive loop closes the socket. This runs on its own task, separate from the chain of
        /// queued commands.
        /// </summary>
        private void SendDisconnectCommand(bool AppClosing) {
            Task.Run(() => {
                try {
                    if (!txErrorOccurred && FullyConnected) {
                        if (clientSocket != null) {
                            try {
                                ServerWrite("DISCONNECT");
                                Thread.Sleep(disconnectMessageToServerDisconnectDelayms);
                                ServerDisconnect(AppClosing);
                            }
                            catch (Exception ex) {
                                swDebugLogFile.Write("Server Tx", ex, GenericLogFile.ErrorLevel.Normal);
                                txErrorOccurred = true;
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    swDebugLogFile.Write("Unhandled Exception in Send disconnect command", ex, GenericLogFile.ErrorLevel.Serious);
                }
            });
        }

        // Each command is sent after the one before it, so the server gets them in the order given.
        private Task lastMiscCommandSend = Task.FromResult(0);

        /// <summary>
        /// A command issued when not fully connected, or after a send has failed, is dropped
        /// without an error. A write failure sets txErrorOccurred, which makes the receive loop
        /// drop the connection.
        /// </summary>
        public void SendMiscCommand(string CmdString) {
            lastMiscCommandSend = lastMiscCommandSend.ContinueWith(previous => {
                try {
                    if (!txErrorOccurred && FullyConnected) {
                        if (clientSocket != null) {
                            try {
                                ServerWrite(CmdString);
                            }
                            catch (Exception ex) {
                                swDebugLogFile.Write("Server Tx", ex, GenericLogFile.ErrorLevel.Normal);
                                txErrorOccurred = true;
                            }
                        }
                    }
                }
                catch (Exception ex) {
                    swDebugLogFile.Write("Unhandled Exception in Send commmand", ex, GenericLogFile.ErrorLevel.Serious);
                }
            });
        }

        /// <summary>
        /// Only raises CloseRequested; the receive loop closes the socket on its next pass. The
        /// disconnected callback is skipped when the application is closing.
        /// </summary>
        public void ServerDisconnect(bool AppClosing) {
                swDebugLogFile.Write("Disconnect requested");
                CloseRequested = true;

                if (!AppClosing) {
                    _invokeServerDisconnected();
                }
        }

        /// <summary>
        /// Records the current settings as a good host once the server accepts the connection.
        /// </summary>
        public void ServerConnectAccepted() {
            swDebugLogFile.Write("Connection Accepted Message received");
            _restartGetModuleInfos();
            AddGoodHost();
        }

        /// <summary>
        /// Calling it again has no effect. The first call switches the receive loop to the longer
        /// idle timeout and lets commands through.
        /// </summary>
        public void ServerConnectComplete() {
            if (!ConnectCompleted) {
                swDebugLogFile.Write("Configuration Message received");
                ConnectCompleted = true;
            }
        }

        public bool Disconnected { get { return ServerConnectionState == ServerConnectionStates.Disconnected; } }
        public bool WaitingForBroadcast { get { return ServerConnectionState == ServerConnectionStates.WaitingForServerBroadcast; } }
        public bool Connecting { get { return ServerConnectionState == ServerConnectionStates.Connecting; } }
        public bool Connected { get { return ServerConnectionState == ServerConnectionStates.Connected; } }
        /// <summary>
        /// True only while connected, with no close pending and after ServerConnectComplete; every
        /// send path checks it.
        /// </summary>
        public bool FullyConnected { get { return ServerConnectionState == ServerConnectionStates.Connected && (!CloseRequested) && ConnectCompleted; } }
        /// <summary>
        /// Disconnected with connecting disabled, so the handler will not try again until
        /// AllowConnect is set back to true.
        /// </summary>
        public bool PermanentlyDisconnected { get { return ServerConnectionState == ServerConnectionStates.Disconnected && !AllowConnect; } }

        // Variables for serverUseAddress
        string _serverUseAddress = "";

        /// <summary>
        /// Blank whenever the state is Disconnected, because entering that state clears it.
        /// </summary>
        public string ServerUseAddress { get {
                return _serverUseAddress;
        } }

        // Variables for serverPollTimesecs
        int serverPollTimesecs = 10;

        // Variables for network settings
        public int BroadcastPort { get {
                return _networkSettings._broadcastPort;
            }
            set {
                _networkSettings._broadcastPort = value;
            }
        }

        public int ConnectionPort { get {
                return _networkSettings._connectionPort;
            } set {
                _networkSettings._connectionPort = value;
            }
        }

        public bool SpecifyServerAddress { get {
                return _networkSettings._specifyServerAddress;
            } set {
                _networkSettings._specifyServerAddress = value;
            }
        }

        public string SpecifiedServerAddress { get {
                return _networkSettings._specifiedServerAddress;
            } set {
                _networkSettings._specifiedServerAddress = value;
            }
        }

        public string NetworkUserName { get {
                return _networkSettings._networkUserName;
            } set {
                _networkSettings._networkUserName = value;
            }
        }

        public string NetworkPasswordHash { get {
                return _networkSettings._networkPasswordHash;
            } set {
                _networkSettings._networkPasswordHash = value;
            }
        }

        /// <summary>
        /// Host names that Uri.CheckHostName classes as DNS names or IPv4 addresses are accepted,
        /// and "Basic" or unknown forms, including the empty string, are rejected. IPv6 needs the
        /// ini setting, so "fe80::1" passes only when it is enabled.
        /// </summary>
        public bool AllowThisAddress(string address) {
            switch (Uri.CheckHostName(address)) {
                case UriHostNameType.Unknown:
                case UriHostNameType.Basic:
                    return false;
                case UriHostNameType.IPv6:
                    if (!allowIPv6Addresses) {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// One pass over the list tracks the highest numeric suffix among names of the form prefix
        /// "-" number and looks for the first entry whose connection settings match. A match with
        /// the same credentials returns without saving, a match with different credentials is
        /// updated, and no match adds a new entry. The break stops tracking suffixes early, but
        /// then a match exists and the suffix is not needed.
        /// </summary>
        void AddGoodHost() {
            int maxGoodHostIndex = 0;
            int curGoodHostIndex;
            GoodHost matchingEntry = null;
            foreach (var eEntry in PreviousHosts) {

                // Find the highest index of existing entries for this
                // sensor type that have a default name
                if (eEntry.Name.ToUpper().StartsWith(_messagePrefix+"-")
                        && int.TryParse(eEntry.Name.Substring((_messagePrefix+"-").Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out curGoodHostIndex)
                        && curGoodHostIndex > maxGoodHostIndex) {
                    maxGoodHostIndex = curGoodHostIndex;
                }

                // Search for a good previous entry with matching
                // network settings.
                //
                // Ignore broadcast port if this entry uses the broadcast
                // port (additionally require a match on the defined server
                // address).
                if (eEntry.SpecifyServerAddress) {
                    // A fixed-address entry matches on address and connection port, and the
                    // broadcast port is not compared.
                    if (eEntry.SpecifyServerAddress == _networkSettings._specifyServerAddress
                            && eEntry.ConnectionPort == _networkSettings._connectionPort
                            && eEntry.SpecifiedServerAddress == _networkSettings._specifiedServerAddress) {
                        if (eEntry.UserName == _networkSettings._networkUserName
                            && eEntry.PasswordHash == _networkSettings._networkPasswordHash) {
                            return;
                        }
                        matchingEntry = eEntry;
                        break;
                    }
                }
                else if (eEntry.SpecifyServerAddress == _networkSettings._specifyServerAddress
                        && eEntry.BroadcastPort == _networkSettings._broadcastPort
                        && eEntry.ConnectionPort == _networkSettings._connectionPort) {
                    if (eEntry.UserName == _networkSettings._networkUserName
                            && eEntry.PasswordHash == _networkSettings._networkPasswordHash) {
                        return;
                    }
                    matchingEntry = eEntry;
                    break;
                }
            }

            if (matchingEntry == null) {
                // Use index higher of maxGoodHostIndex or number of entries
                if (maxGoodHostIndex < PreviousHosts.Count) {
                    maxGoodHostIndex = PreviousHosts.Count;
                }

                // Add new entry
                PreviousHosts.Add(new GoodHost(_messagePrefix+"-" + (maxGoodHostIndex+1).ToString(CultureInfo.InvariantCulture)
                        , _networkSettings._broadcastPort
                        , _networkSettings._connectionPort
                        , _networkSettings._specifyServerAddress
                        , _networkSettings._specifiedServerAddress
                        , _networkSettings._networkUserName
                        , _networkSettings._networkPasswordHash));
            }
            else {
                // update username and password hash
                matchingEntry.UserName = _networkSettings._networkUserName;
                matchingEntry.PasswordHash = _networkSettings._networkPasswordHash;
            }
            WriteXMLNetworkSettings();
        }

        /// <summary>
        /// Uses the same matching rules as AddGoodHost but ignores credentials, and returns the
        /// first matching name, or "" when none matches.
        /// </summary>
        public string HostNameFromParameters(bool specifyServerAddress, int broadcastPort, int connectionPort, string specifiedServerAddress) {
            foreach (var eEntry in PreviousHosts) {
                if (eEntry.SpecifyServerAddress) {
                    if (eEntry.SpecifyServerAddress == specifyServerAddress
                        && eEntry.ConnectionPort == connectionPort
                            && eEntry.SpecifiedServerAddress == specifiedServerAddress) {
                        return eEntry.Name;
                    }
                    continue;
                }

                if (eEntry.SpecifyServerAddress == specifyServerAddress
                        && eEntry.BroadcastPort == broadcastPort
                        && eEntry.ConnectionPort == connectionPort) {
                    return eEntry.Name;
                }
            }
            return "";
        }

        public void PreviousHostsRemove(int index) {
            // An index outside the list throws from List before anything is saved.
            PreviousHosts.RemoveAt(index);
            WriteXMLNetworkSettings();
        }

        public void PreviousHostsRename(int index, string newName) {
            PreviousHosts[index].Name = newName;
            WriteXMLNetworkSettings();
        }

        /// <summary>
        /// Throws if the socket is gone or the write fails, and callers catch this. The 200 ms
        /// write timeout keeps a stalled server from blocking the sender for long. When logString
        /// is given it replaces the message in the log, so the connect message's hash is not
        /// written out.
        /// </summary>
        private void ServerWrite(string messageString, string logString = null) {
            byte[] outBytes = NetMessageEncode(messageString);
            var stream = clientSocket.GetStream();
            stream.WriteTimeout = 200;
            if (messageString.StartsWith("TERMINAL-COMMAND")) {
                swDebugLogFile.Write(logString ?? messageString, GenericLogFile.ErrorLevel.Debug3);
            } else {
                swDebugLogFile.Write("Server Tx: " + (logString ?? messageString), GenericLogFile.ErrorLevel.Debug1);
            }
            stream.Write(outBytes, 0, outBytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// Example: "PING" with a CRC of 1234 becomes "PING,01234$". The CRC is computed over the
        /// same ASCII bytes that are sent, so characters outside ASCII, which the encoder turns
        /// into '?', still match on the receiving end.
        /// </summary>
        public static byte[] NetMessageEncode(string messageString) {
            byte[] messageBytes = Encoding.ASCII.GetBytes(messageString);
            int crc = CRCGen.MakeFcs(messageBytes, (uint)messageBytes.Length);
            messageString = messageString + "," + crc.ToString("00000", CultureInfo.InvariantCulture) + "$";
            return Encoding.ASCII.GetBytes(messageString);
        }

        public static string NetMessageDecode(byte[] messageBytes) {
            // Converts the bytes as they are, without removing the comma, the CRC or the '$'.
            return Encoding.ASCII.GetString(messageBytes);
        }
    }
}
