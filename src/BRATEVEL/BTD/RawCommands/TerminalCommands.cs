using BRATEVEL.BTD.Server;
using System;
using System.Globalization;
using System.Text;

namespace BRATEVEL.BTD.RawCommands
{
    /// <summary>
    /// Passes a terminal line to the sensor through the LW server as
    /// "TERMINAL-COMMAND,n,Base64(UTF-8 line)", since the lines themselves hold commas (AEC0,0).
    /// The replies come back as TERMINAL-LOG300 while terminal sending is on.
    /// </summary>
    public class TerminalCommands
    {
        private LWServer _lWServer;     //The only way out to the server.

        /// <summary>
        /// The command sent callback is not called: a terminal line gets no BTD-COMMAND-ACK, and
        /// reporting it would replace the name a pending BTD command's ack is matched against.
        /// </summary>
        public TerminalCommands(LWServer lWServer, Action<string> commandSentCallback)
        {
            _lWServer = lWServer;
        }

        // n is -1 for a single command, otherwise the script line number.
        public void ExecuteTerminalCommand(string command, int n)
        {
            _lWServer.SendMiscCommand("TERMINAL-COMMAND," + n.ToString(CultureInfo.InvariantCulture) + "," + Convert.ToBase64String(Encoding.UTF8.GetBytes(command)));
        }
    }
}
