/*
 * Drives the client's command classes over a real socket. LoopbackConnection is shared by the
 * tests in RawCommandsTests as a class fixture. It logs an LWServer in against a local listener
 * and reads back each line the client writes. The tests check the command text on the wire and how
 * a script reports a command that gets no reply.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.RawCommands;
using BRATEVEL.BTD.Server;
using Xunit;

// One LWServer connected to a loopback listener that plays the LW server: it accepts the login
// with CONNECT-ACCEPT and hands back each line the client sends, without its CRC and end mark.
public class LoopbackConnection
{
    public readonly LWServer Server;
    readonly NetworkStream stream;

    public LoopbackConnection()
    {
        // Port 0 lets the system pick a free port, which is then copied into the server's network
        // settings.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Only the message callback does work: it marks the connection complete when
        // CONNECT-ACCEPT arrives.
        Server = new LWServer("BTD-300", 0, 0, "PC-CLIENT", new GenericLogFile(), () => true,
            m => { if (m == "CONNECT-ACCEPT") Server.ConnectCompleted = true; }, () => { }, () => { });
        Server._networkSettings._specifyServerAddress = true;
        Server._networkSettings._specifiedServerAddress = "127.0.0.1";
        Server._networkSettings._connectionPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        Server.StartServerHandler();
        // Blocks until the client connects. The first line the client sends, the login, is read
        // and dropped.
        stream = listener.AcceptTcpClient().GetStream();
        stream.ReadTimeout = 5000;
        ReadLine();
        byte[] accept = LWServer.NetMessageEncode("CONNECT-ACCEPT");
        stream.Write(accept, 0, accept.Length);
        // Waits up to 5 s (100 polls of 50 ms) for the full connection, and carries on without
        // failing if it never comes.
        for (int i = 0; i < 100 && !Server.FullyConnected; i++) Thread.Sleep(50);
    }

    public string ReadLine()
    {
        var line = new StringBuilder();
        for (int b; (b = stream.ReadByte()) != '$';) line.Append((char)b);
        // Drops the comma and the five-digit CRC before the end mark; for example,
        // "123456789,10673" becomes "123456789".
        return line.ToString(0, line.Length - 6);
    }
}

/// <summary>
/// All tests in this class share one connection, so each must read every line its commands send.
/// </summary>
public class RawCommandsTests : IClassFixture<LoopbackConnection>
{
    readonly LoopbackConnection connection;
    public RawCommandsTests(LoopbackConnection connection) { this.connection = connection; }

    [Fact]
    public void BTDRawCommands_send_the_wire_line_in_the_invariant_culture_and_report_the_name_the_ack_must_carry()
    {
        var sent = new List<string>();
        var commands = new BTDRawCommands(connection.Server, sent.Add);
        CultureInfo saved = Thread.CurrentThread.CurrentCulture;
        // German formatting uses a decimal comma, so "1.5" on the wire shows the invariant culture
        // is used. Booleans go out as 1 and 0.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            commands.SendSetSCF(1.5f);
            Assert.Equal("BTD-COMMAND,SetSCF,1.5", connection.ReadLine());
            commands.SendAlertWarningTest(true, false, true);
            Assert.Equal("BTD-COMMAND,AlertWarningTest,1,0,1", connection.ReadLine());
        }
        finally { Thread.CurrentThread.CurrentCulture = saved; }
        Assert.Equal(new[] { "SetSCF", "AlertWarningTest" }, sent);
    }

    [Fact]
    public void BTDScript_waiting_for_responses_reports_a_timeout()
    {
        int steps = 0;
        var results = new List<string>();
        var script = new BTDScript(new TerminalCommands(connection.Server, s => { }), new GenericLogFile(), new GenericLogFile(),
            (code, detail) => results.Add(code + ": " + detail), () => steps++);
        string error;

        Assert.True(script.SendCommands(new Queue<string>(new[] { "SN?", "T?" }), true, 0, 1000, out error));
        connection.ReadLine();
        script.CheckTimeOuts();
        Assert.Equal(new[] { "Error: No response to line 1: SN?" }, results);
        script.CheckSendCommandsOther();
        Assert.Equal(0, steps);
        Assert.Single(results);
    }
}
