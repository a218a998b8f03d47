using BRATEVEL.BTD.Server;
using System;
using System.Globalization;
using System.Linq;

namespace BRATEVEL.BTD.RawCommands
{
    /// <summary>
    /// Sends the sensor commands to the LW server as "BTD-COMMAND,Name[,arg...]". Name is the
    /// method name without "Send"; the server answers a setting with
    /// "BTD-COMMAND-ACK,Name,result,..." and the client accepts only the ack for the name it last
    /// sent, so every send passes that same name to the command sent callback.
    /// </summary>
    public class BTDRawCommands
    {
        /// <summary>
        /// NV-RAM variable types, as the codes BTDNVRam sends and the EEPROM replies carry.
        /// </summary>
        public enum BSEEPROMDataTypes
        {
            BIN_EE_BYTE = 1,
            BIN_EE_US16 = 2,
            BIN_EE_S16 = 3,
            BIN_EE_US32 = 4,
            BIN_EE_S32 = 5,
            BIN_EE_F32 = 6
        }

        private LWServer _lWServer;                     //The only way out to the server.
        private Action<string> _commandSentCallback;    //Told the name of each command sent.

        public BTDRawCommands(LWServer lWServer, Action<string> commandSentCallback)
        {
            _lWServer = lWServer;
            _commandSentCallback = commandSentCallback;
        }

        public void SendConfigRequest()
        {
            Send("ConfigRequest");
        }

        // The PC's local date and time, as "yyyy-MM-dd,HH:mm:ss".
        public void SendSetBTDTime()
        {
            Send("SetBTDTime", DateTime.Now.ToString("yyyy-MM-dd,HH:mm:ss", CultureInfo.InvariantCulture));
        }

        public void SendGetBTDTime()
        {
            Send("GetBTDTime");
        }

        public void SendSetSCF(float scf)
        {
            Send("SetSCF", scf);
        }

        public void SendResetEEPromToFactoryDefaults()
        {
            Send("ResetEEPromToFactoryDefaults");
        }

        public void SendResetFactoryTime()
        {
            Send("ResetFactoryTime");
        }

        public void SendDFOffsetGet()
        {
            Send("DFOffsetGet");
        }

        public void SendDFOffsetSet(int offset)
        {
            Send("DFOffsetSet", offset);
        }

        public void SendAlertWarningTest(bool alertOn, bool warningOn, bool cautionOn)
        {
            Send("AlertWarningTest", alertOn, warningOn, cautionOn);
        }

        // Ranges in dam, relay start and stop in minutes since midnight.
        public void SendUpdateConfig(int oh, int v, int nd, int fd, int vicinityWarningFlashes, int distantWarningFlashes, int delayPeriod,
            int mode2CautionPers, int mode2WarningPers, int mode2AlertPers, int relayStart, int relayStop, int sNRSensitivityLevel,
            int lightningRatio, int precipitationCharge, int strongElectricField, int directionFinderAmplitude)
        {
            Send("UpdateConfig", oh, v, nd, fd, vicinityWarningFlashes, distantWarningFlashes, delayPeriod, mode2CautionPers, mode2WarningPers,
                mode2AlertPers, relayStart, relayStop, sNRSensitivityLevel, lightningRatio, precipitationCharge, strongElectricField, directionFinderAmplitude);
        }

        public void SendStartBTDSampling(int samplingMode)
        {
            Send("StartBTDSampling", samplingMode);
        }

        public void SendStopBTDSampling()
        {
            Send("StopBTDSampling");
        }

        public void SendPerformSiteChar()
        {
            Send("PerformSiteChar");
        }

        public void SendRequestSiteChar()
        {
            Send("RequestSiteChar");
        }

        public void SendResetBTD()
        {
            Send("ResetBTD");
        }

        public void SendSelftestRequest()
        {
            Send("SelftestRequest");
        }

        public void SendRangerNVRGetValue(int varNo, int varType)
        {
            Send("RangerNVRGetValue", varNo, varType);
        }

        public void SendDFNVRGetValue(int varNo, int varType)
        {
            Send("DFNVRGetValue", varNo, varType);
        }

        /// <summary>
        /// Arguments go in the invariant culture, bools as 1 or 0. The name is reported after the
        /// line is handed over, so the ack it waits for cannot be checked against an older name.
        /// </summary>
        private void Send(string commandName, params object[] args)
        {
            string line = "BTD-COMMAND," + commandName + string.Concat(args.Select(arg =>
                "," + (arg is bool ? ((bool)arg ? "1" : "0") : Convert.ToString(arg, CultureInfo.InvariantCulture))));
            _lWServer.SendMiscCommand(line);
            _commandSentCallback(commandName);
        }
    }
}
