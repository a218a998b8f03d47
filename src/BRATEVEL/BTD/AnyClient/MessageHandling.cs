/*
 * Decodes comma-separated text messages from a BTD unit and passes each decoded message to an
 * IMessageActions implementation. MessageHandlerInit builds a table that maps each command name to
 * its expected field count and its handler. MessageHandlerInit300 adds entries to that same table,
 * so it has to run after MessageHandlerInit. MessageHandler splits a message, looks up its first
 * field, checks the field count and calls the handler, which reads the remaining fields by
 * position. Several handlers write parsed values straight into configuration, status and self-test
 * structs obtained by reference through the three getter delegates, and MODULE-INFO updates the
 * shared Common.ModuleInfo.ModuleInfos array.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BRATEVEL.BTD.AnyClient
{
    public class MessageHandling
    {
        /// <summary>
        /// Level value passed with every failure written to the debug log by MessageHandler.
        /// </summary>
        private const ushort LogError = 4;

        /// <summary>
        /// Stays null until MessageHandlerInit runs, so calling MessageHandler before then throws a
        /// NullReferenceException at the lookup. Keys are matched with the default ordinal string
        /// comparer, so case and any trailing colon must match exactly.
        /// </summary>
        private Dictionary<string, CommandDef> commandTable;
        private readonly IMessageActions _messageActions;
        private readonly Common.GenericLogFile _swDebugLogFile;
        private readonly GetBtdConfiguration _getBtdConfiguration;
        private readonly GetSystemStatus _getSystemStatus;
        private readonly GetSelftestResults _getSelftestResults;

        /// <summary>
        /// Scales the replacement value used when a persistence or warning-delay period is out of
        /// range in BTD-CONFIG300. With the default of 60, a rejected period becomes 5*60=300 or
        /// 30*60=1800.
        /// </summary>
        private int _persistenceBoxMulitplier = 60;

        /// <summary>
        /// Only stores the dependencies. The command table is not built here.
        /// </summary>
        public MessageHandling(IMessageActions messageActions, 
            Common.GenericLogFile swDebugLogFile, 
            GetBtdConfiguration getBtdConfiguration,
            GetSystemStatus getSystemStatus,
            GetSelftestResults getSelftestResults) 
        {
            _messageActions = messageActions;
            _swDebugLogFile = swDebugLogFile;
            _getBtdConfiguration = getBtdConfiguration;
            _getSystemStatus = getSystemStatus;
            _getSelftestResults = getSelftestResults;
        }

        /// <summary>
        /// Creates a new table each time it is called, so calling it again discards any entries
        /// that MessageHandlerInit300 added.
        /// </summary>
        public void MessageHandlerInit()
        {
            //setup command table for message handling
            commandTable = new Dictionary<string, CommandDef>();
            // A count of -1 turns off the field-count check in MessageHandler, so READ is accepted
            // with any number of fields.
            CommandTableAdd("READ", -1, new CmdHandler(CmdREAD));
            CommandTableAdd("READ-END", 0, new CmdHandler(CmdREADEND));
            CommandTableAdd("BTD-DISCONNECTED", 0, new CmdHandler(CmdBTDDISCONNECTED));
            CommandTableAdd("LOCATION", 2, new CmdHandler(CmdLOCATION));
            CommandTableAdd("PASSWORD-ACCEPT", 1, new CmdHandler(CmdPASSWORDACCEPT));
            CommandTableAdd("PASSWORD-REJECT", 1, new CmdHandler(CmdPASSWORDREJECT));
            CommandTableAdd("RTC", 2, new CmdHandler(CmdRTC));
            CommandTableAdd("HEARTBEAT", 0, new CmdHandler(CmdHEARTBEAT));
            CommandTableAdd("ADMIN-ACCEPT", 0, new CmdHandler(CmdADMINACCEPT));
            CommandTableAdd("ADMIN-REJECT", 1, new CmdHandler(CmdADMINREJECT));
            CommandTableAdd("CONNECT-ACCEPT", 0, new CmdHandler(CmdCONNECTACCEPT));
            CommandTableAdd("CONNECT-REJECT", 1, new CmdHandler(CmdCONNECTREJECT));
            CommandTableAdd("DISCONNECT", 0, new CmdHandler(CmdDISCONNECT));
            CommandTableAdd("BTD-COMMAND-ACK", 4, new CmdHandler(CmdBTDCOMMANDACK));
            CommandTableAdd("OFFSET", 1, new CmdHandler(CmdOFFSET));
            CommandTableAdd("OFFSET-SET", 0, new CmdHandler(CmdOFFSETSET));
            CommandTableAdd("SEARCHING", 0, new CmdHandler(CmdSEARCHING));
            CommandTableAdd("MODULE-INFO", 5, new CmdHandler(CmdMODULEINFO));
            CommandTableAdd("EEPROM", 3, new CmdHandler(CmdEEPROM));
            CommandTableAdd("DFEEPROM", 3, new CmdHandler(CmdDFEEPROM));
            CommandTableAdd("DFDATA:", 9, new CmdHandler(CmdDFDATA));
        }

        /// <summary>
        /// NParams counts only the fields after the command name. Dictionary.Add throws
        /// ArgumentException on a duplicate name, so adding the same table twice fails on its first
        /// entry.
        /// </summary>
        private void CommandTableAdd(string CommandText, int NParams, CmdHandler CmdHandler)
        {
            commandTable.Add(
                CommandText,
                new CommandDef()
                {
                    CmdName = CommandText,
                    NParams = NParams,
                    CmdHandler = CmdHandler
                }
            );
        }
                         
        /// <summary>
        /// Only affects BTD-CONFIG300 messages decoded after this call. Values already clamped keep
        /// their old scale.
        /// </summary>
        public void SetDebugVars(int persistenceBoxMulitplier)
        {
            _persistenceBoxMulitplier = persistenceBoxMulitplier;
        }

        /// <summary>
        /// Every failure is logged and swallowed, so nothing is reported back to the caller. An
        /// empty Message splits into one empty field, which matches no command and is logged as a
        /// name error.
        /// </summary>
        public void MessageHandler(string Message)
        {
            //Note: due to the way USB buffers packets the code should not assume only one full command is available.
            var splitStrings = Message.Split(',');

            // The first field is the command name, for example "LOCATION" in "LOCATION,51.5,-0.1".
            if (commandTable.TryGetValue(splitStrings[0], out CommandDef commandDef) == false)
            {
                _swDebugLogFile.Write("Rx Command Name Error: " + splitStrings[0], LogError);
                return;
            }

            // For "LOCATION,51.5,-0.1" the split gives 3 parts, and NParams 2 equals 3-1, so the
            // message passes. A trailing comma adds an empty field, so "HEARTBEAT," has 2 parts
            // and is rejected against NParams 0.
            if (commandDef.NParams >= 0 && commandDef.NParams != splitStrings.Length-1)
            {
                _swDebugLogFile.Write("Rx Bad number of params Error: " + splitStrings[0], LogError);
                return;
            }

            // Runs before the handler, so a message with a known name and the right field count is
            // reported as good even if decoding it later fails.
            _messageActions.GoodMessageReceived();

            try
            {
                // A false return means the action declined the message. Parse failures surface as
                // exceptions instead and reach the catch below.
                if (commandDef.CmdHandler(splitStrings) == false)
                    _swDebugLogFile.Write("Rx Parameter Decode Error: " + splitStrings[0], LogError);
            }
            catch (Exception ex)
            {
                // Handlers write fields in order, so an exception partway through leaves the
                // earlier fields of the shared structs already updated.
                _swDebugLogFile.Write("Rx Parameter decode exception: " + splitStrings[0], ex, LogError);
            }

            return;
        }

        private bool CmdREAD(string[] splitStrings)
        {
            //Note: after confirmation, remaining parts of message actual data stream content perhaps, so use ReadBufStartIdx to keep them separate
            // i.e. "14:04:52.609, angle-12523, bearing-5707,

            string dataStream = string.Join(",", splitStrings.Skip(1));
            // Joining the fields after the name with commas rebuilds the payload with its original
            // commas. A bare "READ" gives an empty string.
            return _messageActions.ActionREAD(dataStream);
        }

        private bool CmdREADEND(string[] splitStrings)
        {
            return _messageActions.ActionREADEND();
        }

        private bool CmdBTDDISCONNECTED(string[] splitStrings)
        {
            return _messageActions.ActionBTDDISCONNECTED();
        }

        private bool CmdLOCATION(string[] splitStrings)
        {
            int idx = 1;
            // The delegate returns a ref, so these assignments change the caller's struct directly
            // rather than a local copy.
            ref BTDInfoStruct btdConfiguration = ref _getBtdConfiguration();
            // Invariant culture makes the decimal point a '.', whatever the device locale. A ','
            // decimal separator could not arrive anyway, because commas split fields.
            btdConfiguration.latitude = double.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.longitude = double.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            return _messageActions.ActionLOCATION();
        }        
        
        private bool CmdPASSWORDACCEPT(string[] splitStrings)
        {
            return _messageActions.ActionPASSWORDACCEPT();
        }

        private bool CmdPASSWORDREJECT(string[] splitStrings)
        {
            return _messageActions.ActionPASSWORDREJECT();
        }

        private bool CmdRTC(string[] splitStrings)
        {
            int idx = 1;
            // Date and time arrive as two fields and are joined with no separator to match the
            // pattern, for example "yyyy-MM-dd" followed by "HH:mm:ss.fff". Exactly three fraction
            // digits are required, otherwise ParseExact throws.
            DateTime btdRTC = DateTime.ParseExact(
                splitStrings[idx] + splitStrings[idx + 1],
                "yyyy-MM-ddHH:mm:ss.fff",
                CultureInfo.InvariantCulture);
            return _messageActions.ActionRTC(btdRTC);
        }


        private bool CmdHEARTBEAT(string[] splitStrings)
        {
            return _messageActions.ActionHEARTBEAT();
        }

        private bool CmdADMINACCEPT(string[] splitStrings)
        {
            return _messageActions.ActionADMINACCEPT();
        }

        private bool CmdADMINREJECT(string[] splitStrings)
        {
            // Field 1 is passed through as free text with no parsing.
            string reason = splitStrings[1];
            return _messageActions.ActionADMINREJECT(reason);
        }

        private bool CmdCONNECTACCEPT(string[] splitStrings)
        {
            return _messageActions.ActionCONNECTACCEPT();
        }

        private bool CmdCONNECTREJECT(string[] splitStrings)
        {
            string reason = splitStrings[1];
            return _messageActions.ActionCONNECTREJECT(reason);
        }

        private bool CmdDISCONNECT(string[] splitStrings)
        {
            return _messageActions.ActionDISCONNECT();
        }

        private bool CmdBTDCOMMANDACK(string[] splitStrings)
        {
            int idx = 1;
            ref BTDInfoStruct btdConfiguration = ref _getBtdConfiguration();

            // The field order is fixed: command name, result, extra information, then operating
            // mode.
            string clientCommandName = splitStrings[idx++];
            string commandResult = splitStrings[idx++];
            string extraInfo = splitStrings[idx++];
            // Only the operating mode is stored here. The command name, its result and the extra
            // information are passed on as raw strings.
            btdConfiguration.operatingMode = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);

            return _messageActions.ActionBTDCommandACK(clientCommandName, commandResult, extraInfo);
        }

        private bool CmdOFFSET(string[] splitStrings)
        {
            int idx = 1;
            // Throws FormatException for a non-integer field, which MessageHandler catches and
            // logs.
            int offset = int.Parse(splitStrings[idx], CultureInfo.InvariantCulture);
            return _messageActions.ActionOFFSET(offset);
        }
        private bool CmdOFFSETSET(string[] splitStrings)
        {
            return _messageActions.ActionOFFSETSET();
        }

        private bool CmdMODULEINFO(string[] splitStrings)
        {
            int idx = 1;
            // The module index must be an integer, otherwise the message fails here before any
            // module is touched.
            int module = int.Parse(splitStrings[idx], CultureInfo.InvariantCulture);
            //if not phantom module then update version
            if (module >= 0 && module < Common.ModuleInfo.ModuleInfos.Length)
            {
                // A field that already holds "N/A" is never overwritten, so a module marked that
                // way keeps "N/A" whatever the device sends. Fields 2 to 5 are version, serial
                // number, build date and part number.
                if (Common.ModuleInfo.ModuleInfos[module].Version != "N/A")
                {
                    Common.ModuleInfo.ModuleInfos[module].Version = splitStrings[idx + 1];
                }
                if (Common.ModuleInfo.ModuleInfos[module].SerialNumber != "N/A")
                {
                    Common.ModuleInfo.ModuleInfos[module].SerialNumber = splitStrings[idx + 2];
                }
                if (Common.ModuleInfo.ModuleInfos[module].BuildDate != "N/A")
                {
                    Common.ModuleInfo.ModuleInfos[module].BuildDate = splitStrings[idx + 3];
                }
                if (Common.ModuleInfo.ModuleInfos[module].PartNumber != "N/A")
                {
                    Common.ModuleInfo.ModuleInfos[module].PartNumber = splitStrings[idx + 4];
                }
            }
            // The result of the action is returned whether or not any module field was updated.
            return _messageActions.ActionMODULEINFO(module);
        }

        private bool CmdSEARCHING(string[] splitStrings)
        {
            return _messageActions.ActionSEARCHING();
        }

        /// <summary>
        /// Fields are variable number, variable type and the value, which is kept as raw text for
        /// the action to interpret.
        /// </summary>
        private bool CmdEEPROM(string[] splitStrings)
        {
            int idx = 1;
            int varNo = int.Parse(splitStrings[idx], CultureInfo.InvariantCulture);
            int varType = int.Parse(splitStrings[idx + 1], CultureInfo.InvariantCulture);
            string varValue = (splitStrings[idx + 2]);
            return _messageActions.ActionEEPROM(varNo, varType, varValue);
        }
        /// <summary>
        /// Same layout and parsing as EEPROM, routed to a separate action.
        /// </summary>
        private bool CmdDFEEPROM(string[] splitStrings)
        {
            int idx = 1;
            int varNo = int.Parse(splitStrings[idx], CultureInfo.InvariantCulture);
            int varType = int.Parse(splitStrings[idx + 1], CultureInfo.InvariantCulture);
            string varValue = (splitStrings[idx + 2]);
            return _messageActions.ActionDFEEPROM(varNo, varType, varValue);
        }

        private bool CmdDFDATA(string[] splitStrings)
        {
            // Returning true means a DFDATA: message with nine fields counts as decoded and logs
            // no error, even though no field is read here.
            return true;
        }

        /// <summary>
        /// Adds to the table created by MessageHandlerInit. Calling it twice throws on the first
        /// duplicate name.
        /// </summary>
        public void MessageHandlerInit300()
        {
            CommandTableAdd("BTD-CONFIG300", 26, new CmdHandler(CmdBTDCONFIG300));
            CommandTableAdd("SELFTEST300:", 26, new CmdHandler(CmdSELFTEST300));
            CommandTableAdd("NFDATA300:", 12, new CmdHandler(CmdNFDATA300));
            CommandTableAdd("FDATA300:", 34, new CmdHandler(CmdFDATA300));
            CommandTableAdd("WARNING300:", 7, new CmdHandler(CmdWARNING300));
            CommandTableAdd("SITE300:", 20, new CmdHandler(CmdSITE300));
            CommandTableAdd("TERMINAL-LOG300", 2, new CmdHandler(CmdTERMINALLOG300));
        }

        /// <summary>
        /// Reads 26 fields by position, then clamps them so the mobile client always holds a
        /// consistent configuration.
        /// </summary>
        private bool CmdBTDCONFIG300(string[] splitStrings)
        {
            int idx = 1;
            ref BTDInfoStruct btdConfiguration = ref _getBtdConfiguration();

            // bool.Parse accepts "True" or "False" in any letter case and throws for anything
            // else, including "1" or "0".
            bool btdConnected = bool.Parse(splitStrings[idx++]);
            btdConfiguration.ohRange = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.vRange = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.ndRange = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.fdRange = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.latitude = double.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.longitude = double.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.SNRSensitivityLevel = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.BothRatiosSensitivityLevel = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            // Field 10 is skipped. The next three fields are read in the order charged-rain,
            // electric-field and DF sensitivity.
            idx++;
            //EF Sensitivity
            btdConfiguration.chargedRainSens = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            //SEnsitiivty
            btdConfiguration.elecFieldSens = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            //DF Sensitivity
            btdConfiguration.dfSens = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.vicinFlashPerWarning = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.distFlashPerWarning = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.warningDelayPeriodSecs = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.mode2CautionPersPeriodSecs = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.mode2WarningPersPeriodSecs = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.mode2AlertPersPeriodSecs = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.relayOptions = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            // The "hhmmss" pattern needs six digits with hours 00 to 23, for example "063000" for
            // 06:30:00.
            btdConfiguration.relayInactiveStartTime =
                TimeSpan.ParseExact(splitStrings[idx++], "hhmmss", CultureInfo.InvariantCulture);
            btdConfiguration.relayInactiveStopTime =
                TimeSpan.ParseExact(splitStrings[idx++], "hhmmss", CultureInfo.InvariantCulture);
            btdConfiguration.sensorID = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.configFlags = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.operatingMode = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            // Field 26 is the last one, so idx ends exactly at the field count checked by
            // MessageHandler.
            btdConfiguration.siteCorrection = 
                float.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);


            //apply mobile device constrains
            if (btdConfiguration.ohRange < BTDModel.RangeMinDam)
                btdConfiguration.ohRange = BTDModel.RangeMinDam;
            // The upward pass pushes each range to at least one above the previous one. For
            // example, oh=5, v=3, nd=3 and fd=10 become v=6 and nd=7, with fd still 10, assuming
            // the minimum and maximum allow these values.
            if (btdConfiguration.vRange < (btdConfiguration.ohRange + 1))
                btdConfiguration.vRange = (btdConfiguration.ohRange + 1);
            if (btdConfiguration.ndRange < (btdConfiguration.vRange + 1))
                btdConfiguration.ndRange = (btdConfiguration.vRange + 1);
            if (btdConfiguration.fdRange < (btdConfiguration.ndRange + 1))
                btdConfiguration.fdRange = btdConfiguration.ndRange + 1;
            // The downward pass runs last, so oh<v<nd<fd always holds on return. If the allowed
            // span is too narrow, ohRange can end below RangeMinDam.
            if (btdConfiguration.fdRange > BTDModel.RangeMaxDam)
                btdConfiguration.fdRange = BTDModel.RangeMaxDam;
            if (btdConfiguration.ndRange > (btdConfiguration.fdRange - 1))
                btdConfiguration.ndRange = (btdConfiguration.fdRange - 1);
            if (btdConfiguration.vRange > (btdConfiguration.ndRange - 1))
                btdConfiguration.vRange = (btdConfiguration.ndRange - 1);
            if (btdConfiguration.ohRange > (btdConfiguration.vRange - 1))
                btdConfiguration.ohRange = (btdConfiguration.vRange - 1);
            // Only one shift of 360 is applied, so 190 becomes -170, but values beyond plus or
            // minus 540 stay outside the range.
            if (btdConfiguration.latitude < -180)
                btdConfiguration.latitude = btdConfiguration.latitude + 360;
            if (btdConfiguration.latitude > 180)
                btdConfiguration.latitude = btdConfiguration.latitude - 360;
            if (btdConfiguration.longitude < -180)
                btdConfiguration.longitude = btdConfiguration.longitude + 360;
            if (btdConfiguration.longitude > 180)
                btdConfiguration.longitude = btdConfiguration.longitude - 360;
            // An out-of-range value is replaced by a scaled default, not by the nearest limit.
            // With the default multiplier, 3 becomes 300 and 2000 becomes 1800, and after
            // SetDebugVars(1) they become 5 and 30.
            if (btdConfiguration.mode2CautionPersPeriodSecs < 5)
                btdConfiguration.mode2CautionPersPeriodSecs = 5 * _persistenceBoxMulitplier;
            if (btdConfiguration.mode2CautionPersPeriodSecs > 1800)
                btdConfiguration.mode2CautionPersPeriodSecs = 30 * _persistenceBoxMulitplier;
            if (btdConfiguration.mode2WarningPersPeriodSecs < 5)
                btdConfiguration.mode2WarningPersPeriodSecs = 5 * _persistenceBoxMulitplier;
            if ( btdConfiguration.mode2WarningPersPeriodSecs > 1800)
                btdConfiguration.mode2WarningPersPeriodSecs = 30 * _persistenceBoxMulitplier;
            if (btdConfiguration.mode2AlertPersPeriodSecs < 5)
                btdConfiguration.mode2AlertPersPeriodSecs = 5 * _persistenceBoxMulitplier;
            if (btdConfiguration.mode2AlertPersPeriodSecs > 1800)
                btdConfiguration.mode2AlertPersPeriodSecs = 30 * _persistenceBoxMulitplier;
            // Any value other than 0 or 1 is reset to 0.
            if (btdConfiguration.relayOptions < 0 || btdConfiguration.relayOptions > 1)
                btdConfiguration.relayOptions = 0; // Default setting is trailing edge
            // Times are clamped to a single day. The stop time may reach 24:00, but the start time
            // is held to 23:59:59.
            if (btdConfiguration.relayInactiveStartTime < new TimeSpan(0, 0, 0))
                btdConfiguration.relayInactiveStartTime = new TimeSpan(0, 0, 0);
            if (btdConfiguration.relayInactiveStartTime > new TimeSpan(23, 59, 59))
                btdConfiguration.relayInactiveStartTime = new TimeSpan(23, 59, 59);
            if (btdConfiguration.relayInactiveStopTime < new TimeSpan(0, 0, 0))
                btdConfiguration.relayInactiveStopTime = new TimeSpan(0, 0, 0);
            if (btdConfiguration.relayInactiveStopTime > new TimeSpan(24, 0, 0))
                btdConfiguration.relayInactiveStopTime = new TimeSpan(24, 0, 0);

            // Flashes per warning are limited to 1 or 2.
            if (btdConfiguration.vicinFlashPerWarning < 1)
                btdConfiguration.vicinFlashPerWarning = 1;
            if (btdConfiguration.vicinFlashPerWarning > 2)
                btdConfiguration.vicinFlashPerWarning = 2;
            if (btdConfiguration.distFlashPerWarning < 1)
                btdConfiguration.distFlashPerWarning = 1;
            if (btdConfiguration.distFlashPerWarning > 2)
                btdConfiguration.distFlashPerWarning = 2;
            // Uses the same replacement rule as the persistence periods: 5 or 30 times the
            // multiplier.
            if (btdConfiguration.warningDelayPeriodSecs < 5)
                btdConfiguration.warningDelayPeriodSecs = 5 * _persistenceBoxMulitplier;
            if (btdConfiguration.warningDelayPeriodSecs > 1800)
                btdConfiguration.warningDelayPeriodSecs = 30 * _persistenceBoxMulitplier;
            // Each of the five sensitivity levels is clamped to the range 0 to 10.
            if (btdConfiguration.SNRSensitivityLevel < 0)
                btdConfiguration.SNRSensitivityLevel = 0;
            if (btdConfiguration.SNRSensitivityLevel > 10)
                btdConfiguration.SNRSensitivityLevel = 10;
            if (btdConfiguration.BothRatiosSensitivityLevel < 0)
                btdConfiguration.BothRatiosSensitivityLevel = 0;
            if (btdConfiguration.BothRatiosSensitivityLevel > 10)
                btdConfiguration.BothRatiosSensitivityLevel = 10;
            if (btdConfiguration.chargedRainSens < 0)
                btdConfiguration.chargedRainSens = 0;
            if (btdConfiguration.chargedRainSens > 10)
                btdConfiguration.chargedRainSens = 10;
            if (btdConfiguration.elecFieldSens < 0)
                btdConfiguration.elecFieldSens = 0;
            if (btdConfiguration.elecFieldSens > 10)
                btdConfiguration.elecFieldSens = 10;
            if (btdConfiguration.dfSens < 0)
                btdConfiguration.dfSens = 0;
            if (btdConfiguration.dfSens > 10)
                btdConfiguration.dfSens = 10;
            // The connected flag is passed on as decoded, while every other field was written into
            // the shared configuration struct above.
            return _messageActions.ActionBTDCONFIG(btdConnected);
        }

        /// <summary>
        /// Reads 26 fields into three shared structs. Fields 1 and 6 are skipped, and field 21 is
        /// kept as raw text.
        /// </summary>
        private bool CmdSELFTEST300(string[] splitStrings)
        {
            int idx = 1;
            ref BTDInfoStruct btdConfiguration = ref _getBtdConfiguration();
            ref SelftestInfoStruct selftestInfo = ref _getSelftestResults();
            ref StatusInfoStruct systemStatus = ref _getSystemStatus();

            idx++;
            // C# evaluates operands left to right, so the date field is read before the time
            // field. Both must match "yyyy-MM-dd HH:mm:ss" once joined with a space.
            DateTime timestamp = DateTime.ParseExact(splitStrings[idx++]+" "+splitStrings[idx++],
               "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            btdConfiguration.configFlags = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.operatingMode = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            //angSpStatusHeader
            idx++;
            systemStatus.bsStatus = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            systemStatus.dfStatus = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);

            selftestInfo.VoltageRail2Point5mv =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.VoltageRail1Point2mv =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.VoltageRailPlus5mv =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.VoltageRailMinus5mv =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.PrimaryLeakageCurrent =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.SecondaryLeakageCurrent =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.TertiaryLeakageCurrent =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.PrimarySaturationCount =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.SecondarySaturationCount =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.TertiarySaturationCount =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.FPGAStatus =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.StatusFlags1 =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.SelfTestFlags =
                (splitStrings[idx++]);
            selftestInfo.StatusFlags2 =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.DFCalibrationStatus =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.PrimaryFailureCount =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.SecondaryFailureCount =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            selftestInfo.TertiaryFailureCount =
                int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            // The timestamp is passed on to the action and is not stored in any struct.
            return _messageActions.ActionSTATUS(timestamp);
        }

        /// <summary>
        /// Reads 12 fields. Fields 1, 9 and 12 are skipped.
        /// </summary>
        private bool CmdNFDATA300(string[] splitStrings)
        {
            int idx = 1;
            ref BTDInfoStruct btdConfiguration = ref _getBtdConfiguration();
            ref StatusInfoStruct systemStatus = ref _getSystemStatus();

            idx++;
            DateTime timestamp = DateTime.ParseExact(splitStrings[idx++]+" "+ splitStrings[idx++],
                "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);


            btdConfiguration.configFlags = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            btdConfiguration.operatingMode = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);

            // The three states are passed to the action rather than stored in a shared struct.
            int cautionState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int warningState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int alertState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);

            //angSpStatusHeader
            idx++;
            systemStatus.bsStatus = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            systemStatus.dfStatus = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            idx++;

            //Generates NFDATA event
            return _messageActions.ActionNFDATA(timestamp, cautionState, warningState, alertState);
        }

        /// <summary>
        /// Reads 34 fields: a 10-field header, four fixed 5-field flash slots (fields 11 to 30), a
        /// skipped field and three states.
        /// </summary>
        private bool CmdFDATA300(string[] splitStrings)
        {
            int idx = 1;
            ref BTDInfoStruct btdConfiguration = ref _getBtdConfiguration();
            ref StatusInfoStruct systemStatus = ref _getSystemStatus();

            idx++;
            DateTime timestamp = DateTime.ParseExact(splitStrings[idx++]+" "+splitStrings[idx++],
                "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            btdConfiguration.configFlags = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            // The operating mode is set to SAMPLING here instead of being read from the message.
            btdConfiguration.operatingMode = BTDOperatingModeCodes.SAMPLING;

            int distFlashCount = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            idx++; //DistCloudCount no longer reported

            int warningFlags = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            
            //angSpStatusHeader
            idx++;
            systemStatus.bsStatus = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            systemStatus.dfStatus = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);

            //Limit to 4
            if (distFlashCount > 4)
                distFlashCount = 4;
            // The array holds only the reported flashes, but the loop always walks all four slots
            // so idx stays aligned.
            FlashInfoStruct[] flashInfo = new FlashInfoStruct[distFlashCount];
            // With a count of 2, slots 0 and 1 are parsed from fields 11 to 20, and slots 2 and 3
            // are skipped by adding 5 each, so idx reaches 31 either way.
            for (int i = 0; i < 4; i++)
            {
                //if there is data for it, save it
                if (i < distFlashCount)
                {
                    string flashTimeDate = (splitStrings[idx++]);
                    string flashTimeTime = (splitStrings[idx++]);
                    // Each flash carries its own date, time, milliseconds, distance and direction.
                    flashInfo[i].flashTime = DateTime.ParseExact(
                        flashTimeDate + " " + flashTimeTime,
                        "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    flashInfo[i].flashMillisec = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
                    flashInfo[i].flashDistance = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
                    flashInfo[i].flashDirection = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
                }
                else
                {
                    //ignore
                    idx += 5;
                }
            }

            // Field 31 is skipped, and the states come from fields 32 to 34.
            idx++;
            int cautionState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int warningState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int alertState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            return _messageActions.ActionFDATA(timestamp, warningFlags, flashInfo, cautionState, warningState, alertState);
        }

        /// <summary>
        /// Reads 7 fields. A date or time that does not match the pattern still makes the message
        /// fail, although only the three states reach the action.
        /// </summary>
        private bool CmdWARNING300(string[] splitStrings)
        {
            int idx = 1;

            idx++;
            DateTime.ParseExact(
                splitStrings[idx++] + " " + splitStrings[idx++],
                "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            int cautionState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int warningState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int alertState = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            //angSpStatusHeader
            idx++;
            return _messageActions.ActionWARNING(cautionState, warningState, alertState);
        }

        /// <summary>
        /// Reads 20 fields. Only fields 3 to 5 are decoded, and fields 1, 2 and 6 to 20 are
        /// skipped.
        /// </summary>
        private bool CmdSITE300(string[] splitStrings)
        {
            int idx = 1;

            idx += 2;

            int sitePrimaryOffset = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int siteSecondaryOffset = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            int siteTertiaryOffset = int.Parse(splitStrings[idx++], CultureInfo.InvariantCulture);
            //angSpStatusHeader
            idx++;

            //just ignore rest
            idx++; //  uint32_t offsetSite0 : 8;
            idx++; //  uint32_t offsetSite4 : 4;
            idx++; //  uint32_t offsetSite3 : 4;
            idx++; //  uint32_t offsetSite2 : 4;
            idx++; //  uint32_t offsetSite1 : 4;
            idx++; //  uint32_t Terrain : 2;
            idx++; //  uint32_t Coastal : 2;
            idx++; //  uint32_t Settlement : 2;
            idx++; //  uint32_t FringeLight : 2;
            idx++; //  uint32_t FringeHeavy : 2;
            idx++; //  uint32_t Level : 2;
            idx++; //  uint32_t LevelExtreme : 2;
            idx++; //  uint32_t TerrainCorrection : 2;
            idx++; //  uint32_t SettlementCorrection : 2; 

            // The skipped fields only advance idx. None of them is parsed or checked.
            return _messageActions.ActionSite(sitePrimaryOffset, siteSecondaryOffset, siteTertiaryOffset);
        }

        private bool CmdTERMINALLOG300(string[] splitStrings)
        {
            // The Base64 alphabet contains no comma, so the comma split in MessageHandler cannot
            // cut the payload. Invalid Base64 throws FormatException, which the caller catches.
            byte[] data = Convert.FromBase64String(splitStrings[1]);
            string decodedData = System.Text.Encoding.UTF8.GetString(data);
            // Casting an int to an enum succeeds even when the value is not a defined member, so
            // undefined categories reach the action unchanged.
            Common.TerminalLog.LogCategories category = (Common.TerminalLog.LogCategories)int.Parse(splitStrings[2], CultureInfo.InvariantCulture);

            return _messageActions.ActionTerminal300(decodedData, category);
        }

        /// <summary>
        /// Returns false when the message was understood but the action rejected it. Parse failures
        /// throw instead.
        /// </summary>
        private delegate bool CmdHandler(string[] splitStrings);

        /// <summary>
        /// Table entry. NParams counts only the fields after the name, and -1 means the count is
        /// not checked.
        /// </summary>
        private struct CommandDef
        {
            public string CmdName;
            public int NParams;
            public CmdHandler CmdHandler;
        }

        /// <summary>
        /// Returning by ref lets handlers assign fields of storage owned by the caller, so updates
        /// persist after the handler returns.
        /// </summary>
        public delegate ref BTDInfoStruct GetBtdConfiguration();
        public delegate ref SelftestInfoStruct GetSelftestResults();
        public delegate ref StatusInfoStruct GetSystemStatus();
    }
}
