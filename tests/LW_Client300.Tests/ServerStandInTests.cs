using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using Xunit;

public class ServerStandInTests
{
    /// <summary>
    /// The client's IMessageActions duties that the connection needs: completing the connect on
    /// CONNECT-ACCEPT and BTD-CONFIG300, as LWClient300 does. Every action is recorded by name.
    /// </summary>
    private class Actions : IMessageActions
    {
        public LWServer Server;
        public BTDInfoStruct Config;
        public StatusInfoStruct Status;
        public SelftestInfoStruct Selftest;
        public readonly BlockingCollection<string> Seen = new BlockingCollection<string>();

        public ref BTDInfoStruct GetConfig() { return ref Config; }
        public ref StatusInfoStruct GetStatus() { return ref Status; }
        public ref SelftestInfoStruct GetSelftest() { return ref Selftest; }

        private bool Add(string name) { Seen.Add(name); return true; }

        public void GoodMessageReceived() { Server.GoodMessageReceived(); }
        public bool ActionCONNECTACCEPT() { Server.ServerConnectAccepted(); return Add("CONNECT-ACCEPT"); }
        public bool ActionBTDCONFIG(bool btdConnected) { Server.ServerConnectComplete(); return Add("BTD-CONFIG300," + btdConnected); }
        public bool ActionNFDATA(DateTime msgTime, int cautionState, int warningState, int alertState) { return Add("NFDATA300:," + msgTime.ToString("o")); }
        public bool ActionMODULEINFO(int infoModuleID) { return Add("MODULE-INFO," + infoModuleID); }
        public bool ActionREAD(string messageParams) { return Add("READ"); }
        public bool ActionREADEND() { return Add("READ-END"); }
        public bool ActionBTDDISCONNECTED() { return Add("BTD-DISCONNECTED"); }
        public bool ActionLOCATION() { return Add("LOCATION"); }
        public bool ActionPASSWORDACCEPT() { return Add("PASSWORD-ACCEPT"); }
        public bool ActionPASSWORDREJECT() { return Add("PASSWORD-REJECT"); }
        public bool ActionRTC(DateTime msgTime) { return Add("RTC"); }
        public bool ActionHEARTBEAT() { return Add("HEARTBEAT"); }
        public bool ActionADMINACCEPT() { return Add("ADMIN-ACCEPT"); }
        public bool ActionADMINREJECT(string adminRejectReason) { return Add("ADMIN-REJECT"); }
        public bool ActionCONNECTREJECT(string connectRejectReason) { return Add("CONNECT-REJECT," + connectRejectReason); }
        public bool ActionDISCONNECT() { return Add("DISCONNECT"); }
        public bool ActionBTDCommandACK(string clientCommandName, string commandResult, string extraInfo) { return Add("BTD-COMMAND-ACK"); }
        public bool ActionOFFSET(int currentValue) { return Add("OFFSET"); }
        public bool ActionOFFSETSET() { return Add("OFFSET-SET"); }
        public bool ActionSEARCHING() { return Add("SEARCHING"); }
        public bool ActionEEPROM(int varNo, int varType, string varValue) { return Add("EEPROM"); }
        public bool ActionDFEEPROM(int varNo, int varType, string varValue) { return Add("DFEEPROM"); }
        public bool ActionSTATUS(DateTime msgTime) { return Add("SELFTEST300:"); }
        public bool ActionFDATA(DateTime msgTime, int warningFlags, FlashInfoStruct[] flashes, int cautionState, int warningState, int alertState) { return Add("FDATA300:"); }
        public bool ActionWARNING(int cautionState, int warningState, int alertState) { return Add("WARNING300:"); }
        public bool ActionSite(int sitePrimaryOffset, int siteSecondaryOffset, int siteTertiaryOffset) { return Add("SITE300:"); }
        public bool ActionTerminal300(string terminalMessage, TerminalLog.LogCategories categoryFlags) { return Add("TERMINAL-LOG300"); }
    }

    private static int FreePort(SocketType type, ProtocolType protocol)
    {
        using (var socket = new Socket(AddressFamily.InterNetwork, type, protocol))
        {
            socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
            return ((IPEndPoint)socket.LocalEndPoint).Port;
        }
    }

    private static string WaitFor(Actions actions, string prefix)
    {
        string name;
        while (actions.Seen.TryTake(out name, 20000))
        {
            if (name.StartsWith(prefix))
            {
                return name;
            }
        }
        return null;
    }

    [Fact]
    public void Client_finds_the_stand_in_by_its_announcement_connects_and_receives_config_status_and_module_info()
    {
        int tcpPort = FreePort(SocketType.Stream, ProtocolType.Tcp);
        int udpPort = FreePort(SocketType.Dgram, ProtocolType.Udp);
        var output = new StringBuilder();
        var standIn = new Process
        {
            StartInfo = new ProcessStartInfo("mono",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LWServerStub.exe") + "\" --port " + tcpPort + " --broadcast-port " + udpPort + " --http-port 0 --serial TEST42")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            }
        };
        standIn.OutputDataReceived += (sender, e) => { lock (output) { output.AppendLine(e.Data); } };
        standIn.Start();
        standIn.BeginOutputReadLine();
        try
        {
            var actions = new Actions();
            var messageHandling = new MessageHandling(actions, new GenericLogFile(), actions.GetConfig, actions.GetStatus, actions.GetSelftest);
            messageHandling.MessageHandlerInit();
            messageHandling.MessageHandlerInit300();
            // Discovery: the client's defaults, with the stand-in's ports, and no given address.
            actions.Server = new LWServer("BTD-300", udpPort, tcpPort, "PC-CLIENT", new GenericLogFile(), () => true,
                messageHandling.MessageHandler, () => { }, () => { });
            actions.Server.StartServerHandler();

            Assert.True(WaitFor(actions, "CONNECT-ACCEPT") != null, "no CONNECT-ACCEPT; stand-in said:\n" + output);
            Assert.Equal("BTD-CONFIG300,True", WaitFor(actions, "BTD-CONFIG300"));
            Assert.Equal(51.485836, actions.Config.latitude);
            Assert.Equal(128, actions.Config.configFlags);
            Assert.True(actions.Server.FullyConnected);
            string status = WaitFor(actions, "NFDATA300:");
            Assert.NotNull(status);
            Assert.True(Math.Abs((DateTime.Parse(status.Substring(11)) - DateTime.Now).TotalMinutes) < 1, status);
            Assert.Equal(1, actions.Status.dfStatus);

            actions.Server.SendMiscCommand("MODULE-INFO,0");
            Assert.Equal("MODULE-INFO,0", WaitFor(actions, "MODULE-INFO"));
            Assert.Equal("TEST42", ModuleInfo.ModuleInfos[0].SerialNumber);
        }
        finally
        {
            standIn.Kill();
            standIn.WaitForExit(5000);
        }
    }
}
