using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.RawCommands;
using System;
using System.Windows.Forms;

namespace LW_Client300
{
    /// <summary>
    /// Dumps the Ranger and DF NVRAM variables one request at a time. Each response calls a
    /// Handle…Response method, which requests the next variable until the layout text is exhausted.
    /// </summary>
    class BTDNVRam
    {
        /// <summary>
        /// Every result line is also written here, whichever output format is chosen.
        /// </summary>
        private GenericLogFile _swDebugLogFile;     //Logging for DEBUGGING purposes.
        private BTDRawCommands _bTDRawCommands;     //Access to BTD RawCommands.
        /// <summary>
        /// Invoked when a dump finishes, when there is nothing to request, and on timeout.
        /// </summary>
        private Action _bTDNVRamOperationComplete;  //Action to call when these NVRAM operations are complete.
        /// <summary>
        /// UTC, so local clock changes do not affect the timeout.
        /// </summary>
        private DateTime _lastBTDCommandTime;       //Used to determine if a BTD response has timed out.
        /// <summary>
        /// Index into the split Ranger layout lines, not a variable number. Blank and unparsable
        /// lines also advance it.
        /// </summary>
        private int _rangerNVRNextListLineNo = 0;   //Used to keep track of which var to send next value request.
        private int _dFNVRNextListLineNo = 0;       //Used to keep track of which var to send next value request.

        //Determine locations in EEPROM of required Ranger EEPROM variables.
        //We need to remember these strings and those that make up EEPROM variable are OK.
        private readonly string _rangerEEPROMVariableLayout = @"
            uint16_t EEPROMChecksum;                    //V0
            uint16_t PCComSelection;                    //V1    0=Ethernet else rs422 serial
            uint16_t DirectionFinderEnable;             //V2
            uint16_t AutoDataTx;                        //V3
            uint16_t RelayEnable;                       //V4
            uint16_t SelfTestPeriod;                    //V5
            uint16_t MinCalTimeDays;                    //V6
            uint16_t MaxCalTimeMins;                    //V7
            uint16_t OverheadThreshold;                 //V8
            uint16_t VicinityThreshold;                 //V9
            uint16_t NearDistantThreshold;              //V10
            uint16_t FarDistantThreshold;               //V11
            int16_t  PrimarySaturationPosThreshold;     //V12
            int16_t  SecondarySaturationPosThreshold;   //V13
            int16_t  TertiarySaturationPosThreshold;    //V14
            int16_t  PrimarySaturationNegThreshold;     //V15
            int16_t  SecondarySaturationNegThreshold;   //V16
            int16_t  TertiarySaturationNegThreshold;    //V17
            int16_t  PSCalThreshold;                    //V18
            int16_t  PTCalThreshold;                    //V19
            uint16_t PrimaryLeakageSDThreshold;         //V20
            uint16_t SecondaryLeakageSDThreshold;       //V21
            uint16_t TertiaryLeakageSDThreshold;        //V22
            uint16_t PrimaryLeakageCountThreshold;      //V23
            uint16_t SecondaryLeakageCountThreshold;    //V24
            uint16_t TertiaryLeakageCountThreshold;     //V25
            uint16_t PrimarySatCountThreshold;          //V26
            uint16_t SecondarySatCountThreshold;        //V27
            uint16_t TertiarySatCountThreshold;         //V28
            uint16_t ChargeCountThreshold;              //V29
            uint16_t CoronaCountThreshold;              //V30
            int32_t PSCovarThreshold;                   //V31,V32
            int32_t PTCovarThreshold;                   //V33,V34
            float    Q_Coulomb;                         //V35,V36
            uint16_t Height;                            //V37
            float    CalFactor;                         //V38,V39
            float    SiteCorr;                          //V40,V41
            int16_t  DurationMin;                       //V42
            int16_t  DurationMax;                       //V43
            int16_t  PSCorrelationThreshold;            //V44
            int16_t  PTCorrelationThreshold;            //V45
            uint16_t RelayOnHysteresisSec;              //V46
            uint16_t RelayOffHysteresisSec;             //V47
            uint16_t RelayInactiveStartMin;             //V48
            uint16_t RelayInactiveStopMin;              //V49
            uint16_t DataTxPeriod;                      //V50
            uint16_t uw1V2Minimum;                      //V51
            uint16_t uw1V2Maximum;                      //V52
            uint16_t uw2V5Minimum ;                     //V53
            uint16_t uw2V5Maximum;                      //V54
            uint16_t uwPlus5VMinimum;                   //V55
            uint16_t uwPlus5VMaximum;                   //V56
            uint16_t uwNeg5VMinimum;                    //V57
            uint16_t uwNeg5VMaximum;                    //V58
            uint16_t RTCCalByte;                        //V59
            uint16_t HostRS485;                         //V60
            uint16_t RS485Address;                      //V61
            uint16_t RS485TxDelayTime;                  //V62
            uint16_t NVWriteEnable;                     //V63
            uint16_t DebugFlag;                         //V64
            uint16_t StatusTxPeriod;                    //V65
            uint16_t AutoStartEnable;                   //V66
            uint16_t SNRSenslevel;                      //V67
            uint16_t PSRatioSenslevel;                  //V68
            uint16_t PTRatioSenslevel;                  //V69
            uint16_t ChargePSenslevel;                  //V70
            uint16_t EFieldSenslevel;                   //V71
            uint32_t EthernetHostBaud;                  //V72,V73
            uint32_t SerialHostBaud;                    //V74,V75
            uint32_t FPGABaud;                          //V76,V77
            uint32_t DirFindBaud;                       //V78,V79
            uint32_t MCP3903_PhaseReg;                  //V80,V81
            uint32_t MCP3903_GainReg;                   //V82,V83
            uint32_t MCP3903_StatusReg;                 //V84,V85
            uint32_t MCP3903_ConfigReg;                 //V86,V87
            uint16_t DebugRawOutputFlag;                //V88
            float    LeakageDivisor;                    //V89,V90
            uint16_t DiagPortMode;                      //V91
            uint16_t SWDebugFlag;                       //V92
            int16_t  MedianMinLimit;                    //V93
            int16_t  MedianMaxLimit;                    //V94
            uint16_t SensorID;                          //V95
            uint16_t DFDebug;                           //V96
            uint16_t TimingDebug;                       //V97
            uint16_t DFAmplitudeThreshold;              //V98 - no longer used now calculated
            uint16_t NumDistantFlashesPerWarning;       //V99
            uint16_t DistantWarningHysteresisTime;      //V100
            int16_t PrimaryFailThreshold;               //V101
            int16_t SecondaryFailThreshold;             //V102
            int16_t TertiaryFailThreshold;              //V103
            uint16_t PrimaryFailCountThreshold;         //V104
            uint16_t SecondaryFailCountThreshold;       //V105
            uint16_t TertiaryFailCountThreshold;        //V106
            int32_t  GoldenPrimaryCumSumMin;            //V107,V108
            uint16_t DoIonosphericCorrection;           //V109
            float    IonosphericLimit;                  //V110,V111
            float    IonosphericParam1;                 //V112,V113
            float    IonosphericParam2;                 //V114,V115
            uint16_t DoSaturationCorrection;            //V116
            float    SaturationLimit;                   //V117,V118
            float    SaturationParam1;                  //V119,V120
            float    SaturationParam2;                  //V121,V122
            float    ZeroLimit;                         //V123,V124
            uint16_t DirFinderSenslevel;                //V125  
            uint16_t UnusedEEVars;                      //V126
            uint16_t UnusedEEVars;                      //V127
            uint16_t UnusedEEVars;                      //V128
            uint16_t UnusedEEVars;                      //V129
            uint16_t UnusedEEVars;                      //V130
            uint16_t UnusedEEVars;                      //V131
            uint16_t UnusedEEVars;                      //V132
            uint16_t UnusedEEVars;                      //V133
            uint16_t UnusedEEVars;                      //V134
            uint16_t UnusedEEVars;                      //V135
            uint16_t UnusedEEVars;                      //V136
            uint16_t UnusedEEVars;                      //V137
            uint16_t UnusedEEVars;                      //V138
            uint16_t UnusedEEVars;                      //V139
            uint16_t UnusedEEVars;                      //V140
        ";

        //Determine locations in EEPROM of required DF EEPROM variables.
        //We need to remember these strings and those that make up EEPROM variable are OK.
        private readonly string _dFEEPROMVariableLayout = @"
            uint16_t EEPROMChecksum;                    //V0
            uint32_t RangerBaud;                        //V1,V2
            uint32_t PIC1Baud;                          //V3,V4
            uint16_t ADCTrigger;                        //V5
            uint16_t SelfTestPeriod;                    //V6
            uint16_t CalibrationPeriod;                 //V7
            uint16_t HeartbeatPeriod;                   //V8
            int16_t  MagNSOffset;                       //V9
            int16_t  MagEWOffset;                       //V10
            int16_t  ElecOmniOffset;                    //V11
            uint16_t CalCounterMax;                     //V12
            int16_t  OffsetMin;                         //V13
            int16_t  OffsetMax;                         //V14
            int16_t  GainCorrectionFactor;              //V15
            int16_t  CorrectionFactorMin;               //V16
            int16_t  CorrectionFactorMax;               //V17
            uint16_t uw1V65Minimum;                     //V18
            uint16_t uw1V65Maximum;                     //V19
            uint16_t uw24VMinimum ;                     //V20
            uint16_t uw24VMaximum;                      //V21
            uint16_t HeartbeatEnable;                   //V22
            uint16_t HeaterOnTempADC;                   //V23
            uint16_t HeaterOffTempADC;                  //V24
            uint16_t DebugFlag;                         //V25
            int16_t  DiagPortOn;                        //V26
            uint16_t NVWriteEnable;                     //V27
            uint16_t PIC1Diag;                          //V28
            uint16_t AmpNormDps;                        //V29
            uint16_t QualNormDps;                       //V30
            uint16_t DebugPVs;                          //V31
            uint16_t ExtraDebug;                        //V32
            uint16_t SimDebug;                          //V33
            uint16_t DontStartPic1;                     //V34
            uint16_t RunModeFlags;                      //V35
            uint16_t RawCaptureThreshold;               //V36
            int16_t  AngleCorrectionFactor;             //V37
            uint16_t CalAveMinLimit;                    //V38
            float    BackgroundNSPV;                    //V39,40
            float    BackgroundEWPV;                    //V41,42
            uint16_t CalStatusFlags;                    //V43
            uint16_t RawCaptureMode;                    //V44
            int16_t  ClipScalingFactor;                 //V45
            int16_t  CalculatedClipThreshold;           //V46
            int16_t  ManualClipThreshold;               //V47
            int16_t  ClipMaximumLimit;                  //V48
            uint16_t WindowSize;                        //V49
            uint16_t MaxNoisyCalibrations;              //V50
            int16_t  MinAbsCalLimit;                    //V51
            uint16_t DoAngularCorrection;               //V52
            float    AngularCorrectionAmplitude;        //V53,V54
            float    AngularCorrectionPhase;            //V55,V56
            float    AngularCorrectionOffset;           //V57,V58
            uint16_t UnusedEEVars;                      //V59
            uint16_t UnusedEEVars;                      //V60
            uint16_t UnusedEEVars;                      //V61
            uint16_t UnusedEEVars;                      //V62
            uint16_t UnusedEEVars;                      //V63
            uint16_t UnusedEEVars;                      //V64
            uint16_t UnusedEEVars;                      //V65
            uint16_t UnusedEEVars;                      //V66
            uint16_t UnusedEEVars;                      //V67
            uint16_t UnusedEEVars;                      //V68
            uint16_t UnusedEEVars;                      //V69
        ";

        /// <summary>
        /// All three dependencies are stored as given. Log writes, command sends and the completion
        /// callback all go through them.
        /// </summary>
        public BTDNVRam( BTDRawCommands bTDRawCommands, GenericLogFile swDebugLogFile, Action bTDNVRamOperationComplete )
        {
            _bTDRawCommands = bTDRawCommands;
            _swDebugLogFile = swDebugLogFile;
            _bTDNVRamOperationComplete = bTDNVRamOperationComplete;
        }

        /// <summary>
        /// Name of the variable last requested, used to label its result.
        /// </summary>
        private string _rangerNVRPrevVarName = "";
        private string _rangerNVRAMValues = "";

        /// <summary>
        /// Starts a Ranger dump. The cursor, the remembered name and the collected text are reset
        /// first, because they carry over from any earlier dump and would otherwise resume mid-list
        /// or append to old results.
        /// </summary>
        internal void DumpRangerNVR()
        {
            //Initialise 'state' info used to dump list of Ranger EEPROM variables/values...
            _rangerNVRNextListLineNo = 0;
            // Cleared so the first result line cannot be labelled with a name left from a previous
            // dump.
            _rangerNVRPrevVarName = "";
            _rangerNVRAMValues = "";


            //Trigger returning all the Ranger NVR (EEPROM) values back to us...
            //We 'remember' the name of the variable whose value we have requested...
            //We also 'remember' the var no. so that we can log it with the its value...
            //If comman format is true then log file output will be op compatible.
            if (!RangerNVRRequestNext())
            {
                //Failed to find any variables...
                _bTDNVRamOperationComplete.Invoke();
            }
        }

        /// <summary>
        /// Logs one Ranger value and appends it to the clipboard text. The label comes from
        /// _rangerNVRPrevVarName, so this must be called before the next request overwrites that
        /// name.
        /// </summary>
        internal void AddRangerResultLine( string prefix, int varNo, string varValue, bool commandFormat )
        {
            // Command format writes "V12,345", a form that can be fed back as a command. The other
            // format writes "V, 12, 345, Name" for reading.
            if (commandFormat)
            {
                //Some layout prefixes types do not match command types
                //so replace them with the correct command prefix...
                if ( prefix=="VB" || prefix=="VU" || prefix=="VS" )
                {
                    // "VB", "VU" and "VS" all become the plain "V" command prefix, so any value
                    // sent with those prefixes is written with "V".
                    prefix = "V";
                }
                else if (prefix == "VV")
                {
                    // Only "VV" maps to "VL". Any other prefix is written unchanged.
                    prefix = "VL";
                }

                _swDebugLogFile.Write(string.Format("{0}{1},{2}",
                    prefix, varNo, varValue));

                _rangerNVRAMValues += string.Format("{0}{1},{2}",
                    prefix, varNo, varValue)+Environment.NewLine;
            }
            else
            {
                _swDebugLogFile.Write(string.Format("{0}, {1}, {2}, {3}",
                    prefix, varNo, varValue, _rangerNVRPrevVarName));

                _rangerNVRAMValues += string.Format("{0}, {1}, {2}, {3}",
                    prefix, varNo, varValue, _rangerNVRPrevVarName) + Environment.NewLine;
            }
        }

        /// <summary>
        /// Called once per Ranger response. Each call requests the next variable, so the dump
        /// advances one value per answer.
        /// </summary>
        internal void HandleGetEEPROMVarResponse()
        {
            //We want to initiate the collection of Ranger EEPROM values...
            if (!RangerNVRRequestNext())
            {
                // Completion is signalled before the clipboard and message box, so the caller is
                // told even while the box is still open.
                _bTDNVRamOperationComplete.Invoke();

                // Clipboard calls need the STA thread that Windows Forms runs on, so this must run
                // on the UI thread.
                Clipboard.Clear();
                // Clipboard.SetText rejects a null or empty string. This text stays non-empty only
                // if a result line was added before this point.
                Clipboard.SetText(_rangerNVRAMValues);
                MessageBox.Show("EEPROM dump complete." + Environment.NewLine + "Values copied to clipboard.", "Attention");
            }
        }

        /// <summary>
        /// Accumulates DF result lines for the clipboard.
        /// </summary>
        private string _dFNVRAMValues = "";

        /// <summary>
        /// Starts a DF dump. It uses its own cursor, name and text, so it does not disturb the
        /// Ranger state, but it shares _lastBTDCommandTime with the Ranger dump.
        /// </summary>
        internal void DumpDFNVR()
        {
            //Initialise 'state' info used to dump list of DF EEPROM variables/values...
            _dFNVRNextListLineNo = 0;
            // Cleared so the first DF line cannot carry a name from an earlier dump.
            _dFNVRPrevVarName = "";
            _dFNVRAMValues = "";

            //Trigger returning all the DF NVR (EEPROM) values back to us...
            //We 'remember' the name of the variable whose value we have requested...
            //We also 'remember' the var no. so that we can log it with the its value...
            //If comman format is true then log file output will be op compatible.
            if (!DFNVRRequestNext())
            {
                //Failed to find any variables...
                _bTDNVRamOperationComplete.Invoke();
            }
        }

        /// <summary>
        /// DF counterpart of AddRangerResultLine, with the same prefix mapping and formats. It must
        /// likewise run before the next request replaces _dFNVRPrevVarName.
        /// </summary>
        internal void AddDFResultLine(string prefix, int varNo, string varValue, bool commandFormat)
        {
            if (commandFormat)
            {
                //Some layout prefixes types do not match command types
                //so replace them with the correct command prefix...
                if (prefix == "VB" || prefix == "VU" || prefix == "VS")
                {
                    prefix = "V";
                }
                else if (prefix == "VV")
                {
                    prefix = "VL";
                }

                _swDebugLogFile.Write(string.Format("{0}{1},{2}",
                    prefix, varNo, varValue));

                _dFNVRAMValues += string.Format("{0}{1},{2}",
                    prefix, varNo, varValue) + Environment.NewLine;
            }
            else
            {
                _swDebugLogFile.Write(string.Format("{0}, {1}, {2}, {3}",
                    prefix, varNo, varValue, _dFNVRPrevVarName));

                _dFNVRAMValues += string.Format("{0}, {1}, {2}, {3}",
                    prefix, varNo, varValue, _dFNVRPrevVarName) + Environment.NewLine;
            }
        }

        /// <summary>
        /// Called once per DF response. When no variable remains, it signals completion and copies
        /// the collected text.
        /// </summary>
        internal void HandleGetDFEEPROMVarResponse()
        {
            //We want to initiate the collection of DF EEPROM values...
            if (!DFNVRRequestNext())
            {
                _bTDNVRamOperationComplete.Invoke();

                // Same clipboard rules as the Ranger dump: UI thread, and the text must not be
                // empty.
                Clipboard.Clear();
                Clipboard.SetText(_dFNVRAMValues);
                MessageBox.Show("DF EEPROM dump complete." + Environment.NewLine + "Values copied to clipboard.", "Attention");
            }
        }

        //Used to get next line in EEPROM layout that is of interest...
        private bool GetNextNVRListLine(string EEPROMVariableLayout, ref int rangerNVRNextListLineNo, out int varNo, out int varType, out string varName)
        {
            // Scans the layout from the line at the cursor and stops on the first line that gives
            // a known type and a variable number. The cursor is left on that line, not past it, so
            // the caller must advance it after use.
            int lineNo;
            string lineType, lineVarName;
            string secondPart;
            string numString;
            bool numAcquired;

            // Outputs are zeroed so every return path, including the false one, leaves them set.
            varNo = 0;
            varType = 0;
            varName = "";

            string[] lineList;
            // The layout is split on '\n' only. Any trailing '\r' from the source file's line
            // endings is removed by the Trim below.
            lineList = EEPROMVariableLayout.Split( new char[] {'\n'} );


            //rangerNVRNextListLineNo is updated for each EEPROM layout line in turn...
            while (rangerNVRNextListLineNo<lineList.Length)
            {
                //Get next line from EEPROMVariableLayout var string/value layout...
                string lineString = lineList[rangerNVRNextListLineNo];

                // Trimming removes the verbatim string's indentation, so the type is the first
                // word.
                lineString = lineString.Trim();

                //Empty line or comment, so don't take any further action...
                if (lineString.Length==0)
                {
                    rangerNVRNextListLineNo++;
                    continue;
                }

                if (lineString.StartsWith("//"))
                {
                    // Comment-only lines are skipped. The layout text has none today, but it may
                    // include them.
                    rangerNVRNextListLineNo++;
                    continue;
                }

                secondPart = "";
                string[] linesplit;

                //Line has data, so find 1st part - 'var type'....
                linesplit = lineString.Split( new char[]{' '}, 2 );

                //E.g. 'uint16_t foo;        //ABC'...

                if (linesplit.Length == 2)
                {
                    //We have the 1st part - var type...
                    lineType = linesplit[0];
                    // The rest of the line after the first space, e.g. "CalFactor;   //V38,V39".
                    secondPart = linesplit[1];

                    //Find the var FFFF;//V123 part of string...
                    linesplit = secondPart.Trim().Split( new char[]{';'}, 2 );

                    // A line without ';' is skipped without yielding a variable.
                    if(linesplit.Length==2)
                    {
                        // Names need not be unique. The repeated UnusedEEVars lines are still each
                        // requested by their own number.
                        lineVarName = linesplit[ 0 ].Trim( );
                        secondPart = linesplit[ 1 ];

                        //We have the 'var name'...
                        varName = lineVarName;

                        //We need to ignore 'comment modifiers' at start...
                        linesplit = secondPart.Split( new string[] { "//" }, 2, StringSplitOptions.None );

                        // A line without a "//" comment has no variable number and is skipped.
                        if ( linesplit.Length == 2 )
                        {
                            //2nd part should start with 'V'...
                            linesplit = linesplit[ 1 ].Split( new char[]{ 'V', 'v' }, 2 );

                            // The comment is split at the first 'V' or 'v', so any text before it
                            // is ignored. Only the digits straight after that letter count.
                            if(linesplit.Length==2)
                            {
                                //3nd part is: 123 - this is the var no
                                //Also contains comment...

                                //Extract the required number (and nothing else - comment 'X' ETC)...
                                numString = linesplit[1].Trim();

                                //Extract integer part only...
                                int n;
                                // This flag is set only when the type is recognised. Lines with
                                // other types, such as uint8_t, are skipped.
                                numAcquired = false;

                                // Afterwards, n counts the leading digits. For "38,V39" n is 2,
                                // giving "38". Multi-word types such as float therefore request
                                // only their first word number; "V39,40" yields 39.
                                for ( n=0; n<numString.Length; n++)
                                {
                                    //If this character is not 0-9 digit then we have the int part...
                                    if (!Char.IsDigit( numString[n] ))
                                    {
                                        break;
                                    }
                                }

                                // The type names are compared in lower case. The codes 2 to 6 are
                                // what SendRangerNVRGetValue and SendDFNVRGetValue receive as
                                // varType.
                                switch (lineType.ToLower())
                                {
                                    case "uint16_t":
                                        varType = 2;
                                        numAcquired = true;
                                        break;
                                    case "int16_t":
                                        varType = 3;
                                        numAcquired = true;
                                        break;
                                    case "uint32_t":
                                        varType = 4;
                                        numAcquired = true;
                                        break;
                                    case "int32_t":
                                        varType = 5;
                                        numAcquired = true;
                                        break;
                                    case "float":
                                    case "float32_t":
                                        varType = 6;
                                        numAcquired = true;
                                        break;
                                }

                                //OK got a variable we can deal with...
                                if (numAcquired)
                                {
                                    //Just get the integer part...
                                    numString = numString.Substring(0, n);

                                    //Convert string to int...
                                    if (Int32.TryParse( numString, out lineNo ))
                                    {
                                        //We got an int...
                                        varNo = lineNo;

                                        //At this point we want to get out...
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                //Move to next line ready for next call...
                rangerNVRNextListLineNo++;
            }

            //Did we get to end of list without finding anything?
            if (rangerNVRNextListLineNo >= lineList.Length)
            {
                // The cursor has run past the last line, so no more variables remain. The out
                // values are still zero.
                return false;
            }
            else
            {
                // The cursor still points at the line that produced varNo, varType and varName.
                return true;
            }
        }

        /// <summary>
        /// Requests the next Ranger variable. It returns false when the layout is exhausted, and
        /// the callers then treat the dump as finished.
        /// </summary>
        private bool RangerNVRRequestNext()
        {
            int varNo;
            int varType;
            string varName;

            if (!GetNextNVRListLine(_rangerEEPROMVariableLayout, ref _rangerNVRNextListLineNo, out varNo, out varType, out varName))
            {
                return false;
            }

            // The name is kept so the response line can be labelled. Only one request is
            // outstanding at a time.
            _rangerNVRPrevVarName = varName;
            // The send time is recorded first, so CheckTimeOuts measures from this request.
            _lastBTDCommandTime = DateTime.UtcNow;
            // Example: "float CalFactor; //V38,V39" sends varNo 38 with varType 6.
            _bTDRawCommands.SendRangerNVRGetValue(varNo, varType);

            //Make sure we do not trigger again with same line number...
            _rangerNVRNextListLineNo++;

            // The cursor now points past the requested line, so the next scan starts after it.
            return true;
        }

        private string _dFNVRPrevVarName = "";

        /// <summary>
        /// Requests the next DF variable from the DF layout. It has the same cursor rules as
        /// RangerNVRRequestNext.
        /// </summary>
        private bool DFNVRRequestNext()
        {
            int varNo;
            int varType;
            string varName;

            if (!GetNextNVRListLine(_dFEEPROMVariableLayout, ref _dFNVRNextListLineNo, out varNo, out varType, out varName))
            {
                return false;
            }

            // The name is kept for labelling the DF response line.
            _dFNVRPrevVarName = varName;
            // This resets the same timestamp the Ranger dump uses, so the timeout always measures
            // from the latest request of either kind.
            _lastBTDCommandTime = DateTime.UtcNow;
            // Example: "int16_t  MagNSOffset; //V9" sends varNo 9 with varType 3.
            _bTDRawCommands.SendDFNVRGetValue(varNo, varType);

            //Make sure we do not trigger again with same line number...
            _dFNVRNextListLineNo++;

            return true;
        }

        #region Timeouts
        //If 10secs goes by without a response we will let user know...
        public void CheckTimeOuts(  )
        {
            // 10000 ms is 10 seconds since the last request. Every call made after that point
            // signals completion and shows the warning again.
            if ((DateTime.UtcNow - _lastBTDCommandTime).TotalMilliseconds >= 10000)
            {
                // Completion is signalled before the warning box, so the caller stops waiting even
                // though the dump is incomplete.
                _bTDNVRamOperationComplete.Invoke();

                MessageBox.Show("NVRam Dump did not complete due to timeout", "Attention", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
