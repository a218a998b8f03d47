/*
 * Holds the state and controls of the main client window, a Windows Forms form that also
 * implements IFormAlignment and IMessageActions, plus one handler that sends a file of BTD
 * commands. The handler checks a terminal-tab checkbox, lets the user pick a text file, and reads
 * it with ReadBTDCommandQueue. It then builds a new BTDScript from the shared terminal command
 * sender, both log files and two callback methods, and starts it with wait, timeout and delay
 * values taken from terminal-tab controls. The script must be built before SendCommands is called,
 * and the terminal tab status is refreshed whether or not the send starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.NetworkSettings;
using BRATEVEL.BTD.RawCommands;
using BRATEVEL.BTD.Server;
using BRATEVEL.Common;
using BRATEVEL.XMLClient300Settings;

namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        /*
         * Private data
         */
        private BTDAdminCommandsType _btdAdminCommandsType;
        private BTDNVRam _bTDNVRam;
        /// <summary>
        /// Replaced by a new BTDScript each time a command file is sent, so only the script started
        /// last is referenced here.
        /// </summary>
        private BTDScript _bTDScript;
        private bool _bTDCommandTerminalMessagesState;
        private DateTime _singleCommandTime;
        private bool _singleCommandSent;
        private bool _hideAdminTabScriptLogAckOks;
        private int _lastReceivedDFOffset;
        private float _pendingSiteCorrection;
        private bool _bTDSeqCommandWaitingForAck;
        private string _rawCommandSent;
        /// <summary>
        /// Public, so code outside this form can read or set it directly without going through a
        /// property.
        /// </summary>
        public DateTime _bTDSeqLastStateChangeTime;
        private bool _AlertActive;
        private bool _WarningActive;
        private bool _CautionActive;
        private bool _btdConnected;
        /// <summary>
        /// Static, so every instance of this form shares one reference and it can be reached
        /// without an instance.
        /// </summary>
        private static LWClient300 _staticClassRef;
        private LanguageStrings _languageStrings;
        /// <summary>
        /// A first-in, first-out queue of strings: items come out in the order they were added.
        /// </summary>
        private Queue<string> _readQ;
        private Mapping _mapping;
        private bool LicenceActivated;
        private MessageHandling _messageHandling;
        private string saveFilePath;
        private bool statusLampsToggle;
        private BTDInfoStruct btdConfiguration;
        private Client300UserSettings client300Configuration;
        private StatusInfoStruct systemStatus;
        private SelftestInfoStruct selftestResults;
        /// <summary>
        /// Public, so other classes can read or change the admin state directly.
        /// </summary>
        public bool adminEnabled;
        private DateTime previousAlertSoundDateTime;
        private DateTime previousWarningSoundDateTime;
        private DateTime previousCautionSoundDateTime;
        private bool lastAlertSoundPlaying;
        private bool lastWarningSoundPlaying;
        private bool lastCautionSoundPlaying;
        private int siteCorrectionA;
        private int siteCorrectionR;
        /// <summary>
        /// Three separate flags declared in one statement; each defaults to false until set.
        /// </summary>
        private bool cautionTest, warningTest, alertTest;
        private bool _isLoaded;
        private bool programChange;
        private bool AutoAdminPending;
        private bool AdminRequestUser;

        private bool AutoStartTerminal;
        private bool GoodBTDStatusReceived;

        //to capture if the client was showing an alert, warning or caution at last 1 second check
        private bool PopupLastAlertActive;
        private bool PopupLastWarningActive;
        private bool PopupLastCautionActive;
        private bool PopupLastLWServerConnectionFault;
        private bool PopupLastBTDConnectionFault;
        private bool PopupLastBTDFault;
        private int logFileRoundRobin;

        //Software debug message logging
        private LoggingForm softwareDebugLoggingForm;
        private int softwareDebugTextBoxLeft;
        private int softwareDebugTextBoxTop;
        private int softwareDebugTextBoxHeightMargin;
        /// <summary>
        /// Passed into each BTDScript the handler creates, so the script and this form use the same
        /// software debug log file object.
        /// </summary>
        private GenericLogFile _swDebugLogFile;

        //Terminal message/script logging
        private LoggingForm terminalLoggingForm;
        private int terminalTextBoxLeft;
        private int terminalTextBoxTop;
        private int terminalTextBoxHeightMargin;
        /// <summary>
        /// Also handed to each new BTDScript, so the script and this form share one terminal log
        /// file object.
        /// </summary>
        private GenericLogFile _terminalLogFile;

        private bool _fTUTestMode;
        private bool _fTUTestSettingUp;

        private float SavedSCF;
        private int SavedOHRange;
        private int SavedVicRange;
        private int SavedNDisRange;
        private int SavedFDisRange;

        private bool _siteCharTestMode;

        //to keep track of whether the client form has been minimised from the normalsize
        //when admin tab button is pressed, if it has been minimised then hide, otherwise place form back to front
        private bool _minimisedFromNormal;

        private bool _clientWorksOnBTDTime;
        private DateTime _lastBTDTimeMessageTime;
        private DateTime _pCTimeAtLastBTDMessageTime;
        private DateTime _replayCurrentTime;
        private DateTime _replayPCTimeAtSetReplayCurrentTime;

        private bool _nextModuleInfoReplyPending;
        private int _nextModuleInfoToGet;

        private LWServer _lWServer;
        private IniFile _iniFile;
        private FlashProc _flashProc;

        /// <summary>
        /// Declared beside _terminalCommands; only _terminalCommands is used by the command-file
        /// handler.
        /// </summary>
        private BTDRawCommands _bTDRawCommands;
        /// <summary>
        /// Passed as the first argument of every BTDScript the handler creates, so scripts send
        /// their commands through this shared object.
        /// </summary>
        private TerminalCommands _terminalCommands;

        private bool _allowCoordinateFullStops;
        private int _mappingZoomIncrement;
        /// <summary>
        /// Public, like ReadingReplayData below, so other classes can test or set the replay flags
        /// directly.
        /// </summary>
        public bool ReplayingData;
        public bool ReadingReplayData;
        private bool _replayWaitingForEndAcknowledge;
        private bool _mapCoordsUpdating;
        private DateTime _mapCoordsLastSendTime;
        private bool _loginDetailsUpdating;
        private DateTime _loginDetailsLastSendTime;
        private NetworkSettingsDialog _networkSettingsDialog;

        private DateTime _lastFakeAlertFlashTime;
        private DateTime _lastFakeWarningFlashTime;
        private DateTime _lastFakeCautionFlashTime;

        private BTD300Simulator _bTD300Simulator;
        private SystemStatusDialog _systemStatusDialog;

        private int _cautionSnoozeCount;
        private int _warningSnoozeCount;
        private int _alertSnoozeCount;

        /*
         * Component generated private data.
         */
        private System.ComponentModel.IContainer components;
        private PictureBox FlashMapPictureBox;
        private TabControl MainTabControl;
        private TabPage MainTabPage;
        private TabPage ClientSettingsTabPage;
        private Button ExportDataButton;
        private DateTimePicker StartTimeSelectDateTimePicker;
        private StatusStrip FormBottomStatusStrip;
        private MenuStrip FormTopMenuStrip;
        private ToolStripMenuItem FileToolStripMenuItem;
        private ToolStripMenuItem HelpToolStripMenuItem;
        private TabPage AdministratorTabPage;
        private GroupBox MapGroupBox;
        private Label LongitudeLabel;
        private Label LatitudeLabel;
        private TextBox LongitudeTextBox;
        private TextBox LatitudeTextBox;
        private GroupBox BTDTimeGroupBox;
        private Label BTDTimeLabel;
        private Button SetBTDTimeButton;
        private GroupBox RangesSettingsGroupBox;
        private Label VicinityLabel;
        private Label OverheadLabel;
        private Label NearDistantRangeUnitLabel;
        private Label OverheadRangeUnitLabel;
        private Button UpdateRangeButton;
        private NumericUpDown OverheadRangeNumericUpDown;
        private NumericUpDown VicinityRangeNumericUpDown;
        private GroupBox RelaySettingsGroupBox;
        private DateTimePicker RelaySilenceTimeToDateTimePicker;
        private DateTimePicker RelaySilenceTimeFromDateTimePicker;
        private Label NearDistantLabel;
        private Label VicinityRangeUnitLabel;
        private NumericUpDown NearDistantRangeNumericUpDown;
        private NumericUpDown FarDistantRangeNumericUpDown;
        private Label WarningPersistencePeriod2Label;
        private Label CautionPersistencePeriod2Label;
        private NumericUpDown WarningPersPeriodMode2NumericUpDown;
        private NumericUpDown CautionPersPeriodMode2NumericUpDown;
        private Button UpdateMapSettingsButton;
        private Label WarningPersistencePeriod2UnitLabel;
        private Label CautionPersistencePeriod2UnitLabel;
        private Button UpdateRelayOptionsButton;
        private GroupBox FlashWarningSettingsGroupBox;
        private Label FlashWarningDistantRangeUnitLabel;
        private Label FlashWarningVicinityRangeUnitLabel;
        private Label FlashWarningDistantRangeLabel;
        private Label FlashWarningVicinityRangeLabel;
        private Label SilenceRelayLabel;
        private Button AdministratorLogOffButton;
        private Button UpdateFlashWarningButton;
        private ToolStripStatusLabel ServerConnectionLabelToolStripStatusLabel;
        private ToolStripStatusLabel Separator2ToolStripStatusLabel;
        private ToolStripStatusLabel BTDConnectionLabelToolStripStatusLabel;
        private ToolStripStatusLabel BTDConnectionStatusToolStripStatusLabel;
        private Panel MainControlPanel;
        private GroupBox SystemStatusGroupBox;
        private Button ClearAllButton;
        private Label ActivityLogLabel;
        private TextBox ActivityLogTextBox;
        private GroupBox OperatingModeGroupBox;
        private Label ChangePasswordLabel;
        private Button ChangePasswordButton;
        private Label FlashWarningDelayPeriodLabel;
        private Label FlashWarningDelayPeriodUnitLabel;
        private NumericUpDown FlashWarningDelayPeriodNumericUpDown;
        private Button StopBTDSamplingButton;
        private Button StartBTDSamplingButton;
        private Label OperatingModeDescriptionLabel;
        private GroupBox ExportDataGroupBox;
        private Label ExportDataLabel;
        private GroupBox LocalWarningAndAlertSettingsGroupBox;
        private NumericUpDown WarningSnoozeTimeNumericUpDown;
        private Label WarningSnoozeTimeLabel;
        private NumericUpDown CautionSnoozeTimeNumericUpDown;
        private Label CautionSnoozeTimeLabel;
        private Label LocalWarningSoundLabel;
        private Label LocalCautionSoundLabel;
        private ComboBox LocalWarningSoundComboBox;
        private ComboBox LocalCautionSoundComboBox;
        private Label LocalSounderWarningLabel;
        private Label LocalSounderCautionLabel;
        private CheckBox LocalWarningEnabledCheckBox;
        private CheckBox LocalCautionEnabledCheckBox;
        private Button SaveSounderSettingsButton;
        private CheckBox AutoAdministratorEnableCheckBox;
        /// <summary>
        /// A Windows Forms timer, so its Tick event is raised on the UI thread and its handlers can
        /// touch controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer OneSecondTimer;
        private CheckBox JumpToFrontEnableCheckBox;
        private Label WarningSnoozeUnitsLabel;
        private Label CautionSnoozeUnitsLabel;
        private GroupBox FlashDisplaySettingsGroupBox;
        private Label flashTimeUnitsLabel;
        private Label MaximumFlashDisplayTimeLabel;
        private Button SaveFlashDisplaySettingsButton;
        private NumericUpDown MaximumFlashDisplayTimeNumericUpDown;
        private Label LocalWarningAndAlertSoundersLabel;
        private Label JumpToFrontLabel;
        private GroupBox FlashCountGroupBox;
        private Button ViewSystemStatusStatusButton;
        private ToolStripMenuItem FileExitToolStripMenuItem;
        private ToolStripMenuItem HelpAboutToolStripMenuItem;
        private GroupBox SiteCorrectionFactorGroupBox;
        private Label SCFReportedDistanceLabel;
        private Label SCFActualDistanceLabel;
        private Button UpdateSiteCorrectionButton;
        private TextBox SCFReportedDistanceTextBox;
        private TextBox SCFActualDistanceTextBox;
        private ToolStripStatusLabel VersionLabelToolStripStatusLabel;
        private ToolStripStatusLabel VersionNumberToolStripStatusLabel;
        private ToolStripStatusLabel Separator1ToolStripStatusLabel;
        private Panel LightPanel;
        private PictureBox WarningLightPictureBox;
        private PictureBox CautionLightPictureBox;
        private PictureBox ConnectionLightPictureBox;
        private ProgressBar ExportProgressBar;
        private Button WarningLightClearButton;
        private Button CautionLightClearButton;
        private Label WarningLightLabel;
        private Label CautionLightLabel;
        private Label ConnectionLightLabel;
        private GroupBox UnitsGroupBox;
        private Button SaveUnitsButton;
        private ComboBox DistanceUnitsSelectorComboBox;
        private Label DistanceUnitsLabel;
        private TabPage BratevelTabPage;
        private Label SystemStatusLightLabel;
        private PictureBox SystemStatusLightPictureBox;
        private Button HideBratevelTabButton;
        private Label NotSamplingLabel;
        private Label SystemStatusLightDetailLabel;
        private ComboBox FlashWarningDistantRangeComboBox;
        private ComboBox FlashWarningVicinityRangeComboBox;
        private Button KickAdminButton;
        private GroupBox AdministratorSettingsGroupBox;
        private Button AcitivityLogSaveButton;
        private Button ActivityLogClearButton;
        private GroupBox AutoStartGroupBox;
        private Button AutoStartSaveButton;
        private CheckBox AutoStartMinimisedCheckBox;
        private CheckBox AutoStartCheckBox;
        private GroupBox ResetDefaultsGroupBox;
        private Button ResetToFactoryDefaultsButton;
        private Label ResetDefaultsLabel;
        private Button ServerVersionButton;
        private Label BTDTimeSyncLabel;
        private Button ResetFactoryTimeButton;
        private Label SCFValueLabel;
        private Button LotsOfClientsButton;
        private Button FakeFlashesButton;
        private Label OverheadRangeLabel;
        private Label VicinityRangeLabel;
        private Label NearDistantRangeLabel;
        private Label FarDistantRangeLabel;
        private GroupBox LanguageGroupBox;
        private ComboBox LanguageComboBox;
        private Label LanguageLabel;
        private Button SaveLanguageButton;
        private GroupBox RelayTestGroupBox;
        private Label WarningTestLabel;
        private Label CautionTestLabel;
        private Button WarningTestButton;
        private Button CautionTestButton;
        /// <summary>
        /// The labels and text boxes from here down that are declared public can be written by code
        /// outside this form.
        /// </summary>
        public Label NoDirectionLabel;
        public Label TotalFlashesLabel;
        private GroupBox DirectionFinderOffsetGroupBox;
        private Button DirectionFinderOffsetSetButton;
        private Label DirectionFinderOffsetLabel;
        private CheckBox OverrideWarningCheckBox;
        private CheckBox OverrideCautionCheckBox;
        private CheckBox OverrideServerStatesCheckBox;
        public TextBox SoftwareDebugTextBox;
        public ToolStripStatusLabel ServerConnectionStatusToolStripStatusLabel;
        public Label NearDistantCountLabel;
        public Label FarDistantCountLabel;
        public Label OverheadCountLabel;
        public Label VicinityCountLabel;
        public Label NoDirectionOverheadLabel;
        public Label NoDirectionVicinityLabel;
        public Label NoDirectionNearDistantLabel;
        public Label NoDirectionFarDistantLabel;
        private CheckBox GreenIfSnoozeWhenNoAlarmButton;
        private CheckBox MaskDFConfigFaultButton;
        private Button ClearSwDebugLogButton;
        private Button ExportSwDebugLogToFileButton;
        private Button CloseFloatingSwDebugLogButton;
        private Button FloatingSwDebugLogToFrontButton;
        private CheckBox AllowConnectCheckBox;
        private Button GetModuleInfoButton;
        private CheckBox FreezeTextBoxUpdateSwDebugLogCheckBox;
        private Label ClientParametersLabel;
        private TextBox ClientParametersTextBox;
        private Panel ActPanel;
        private Panel FlashBoxPanel;
        private Panel StatusPanel;
        private Label FTUTestLabel;
        private GroupBox DiagnosticsGroupBox;
        private Button FTUTestButton;
        private Label DiagnosticsStatusLabel;
        private ProgressBar progressBarDiagnosticsTest;
        private ToolStripMenuItem FileNetworkToolStripMenuItem;
        private Button CheckLanguageDatabaseButton;
        private Button CreateLanguageDatabaseButton;
        private Button ImportLanguageButton;
        private ToolStripMenuItem FileMappingToolStripMenuItem;
        private DateTimePicker ReplayStopDateTimePicker;
        private DateTimePicker ReplayStartDateTimePicker;
        private Button ReplayButton;
        private Label ReplayStartLabel;
        private Label ReplayStopLabel;
        private Label ReplayTimeLabel;
        private GroupBox ReplaySpeedGroupBox;
        private RadioButton ReplaySpeedx600RadioButton;
        private RadioButton ReplaySpeedx60RadioButton;
        private RadioButton ReplaySpeedx10RadioButton;
        private RadioButton ReplaySpeedx1RadioButton;
        private RadioButton ReplaySpeedx0RadioButton;
        private ToolStripMenuItem HelpInstallUpdatedLanguageFileToolStripMenuItem;
        /// <summary>
        /// Another Windows Forms timer; like OneSecondTimer it raises Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer ClientSettingsTabLeaveTimer;
        /// <summary>
        /// Also a Windows Forms timer raising Tick on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer AdministratorTabLeaveTimer;
        private Button ResetBTDButton;
        private TextBox SCFValueTextBox;
        private RadioButton SCFSetRadioButton;
        private RadioButton SCFCalculateRadioButton;
        private Button ResetEEPromToFactoryDefaults;
        private Button TempTestButton;
        private Button ListTagsWithSpacesButton;
        private Button CheckTranslateCallsButton;
        private Button ClearFlashHistoryButton;
        private RadioButton ReplaySpeedx3600RadioButton;
        private Button MiscLanguageOperationButton;
        private Label FarDistantLabel;
        private Label AlertPersistencePeriod2Label;
        private Label AlertPersistencePeriod2UnitLabel;
        private NumericUpDown AlertPersPeriodMode2NumericUpDown;
        private GroupBox SensitivitiesGroupBox;
        private Label DirectionFinderAmplitudeLabel;
        private NumericUpDown DirectionFinderAmplitudeNumericUpDown;
        private Label PrecipitationChargeLabel;
        private NumericUpDown PrecipitationChargeNumericUpDown;
        private Label StrongElectricFieldLabel;
        private NumericUpDown StrongElectricFieldNumericUpDown;
        private Label LightningStrengthLabel;
        private NumericUpDown LightningStrengthNumericUpDown;
        private Label LightningRatioLabel;
        private NumericUpDown LightningRatioNumericUpDown;
        private Button UpdateSensitivitiesButton;
        private Label AlertTestLabel;
        private Button AlertTestButton;
        private Button BTDSimulatorButton;
        private CheckBox OverrideAlertCheckBox;
        private Button AlertLightClearButton;
        private PictureBox AlertLightPictureBox;
        private Panel LightningWorksTitleAndLogoPanel;
        private PictureBox LightningWorksTitlePictureBox;
        private PictureBox LogoPictureBox;
        private Panel FlashMapPanel;
        private Label AlertLightLabel;
        private Label AlertSnoozeUnitsLabel;
        private NumericUpDown AlertSnoozeTimeNumericUpDown;
        private Label AlertSnoozeTimeLabel;
        private Label LocalAlertSoundLabel;
        private ComboBox LocalAlertSoundComboBox;
        private Label LocalSounderAlertLabel;
        private CheckBox LocalAlertEnabledCheckBox;
        private TabPage TerminalTabPage;
        private CheckBox FreezeTextBoxUpdateTerminalLogCheckBox;
        private Button ClearTerminalLogButton;
        private Button ExportTerminalLogToFileButton;
        private Button CloseFloatingTerminalLogButton;
        private Button FloatingTerminalLogToFrontButton;
        /// <summary>
        /// Public, so code outside this form can write terminal text into it directly.
        /// </summary>
        public TextBox TerminalTextBox;
        /// <summary>
        /// Must be checked before the command-file handler will send anything; if it is unchecked
        /// the handler stops before opening the file dialog.
        /// </summary>
        private CheckBox ShowBTDMessagesCheckBox;
        private CheckBox ShowDataMessagesCheckBox;
        private CheckBox ShowStatusMessagesCheckBox;
        private CheckBox ShowOtherMessagesCheckBox;
        private CheckBox ShowTxMessagesCheckBox;
        private CheckBox ShowRxMessagesCheckBox;
        private CheckBox ShowTerminalCommandsCheckBox;
        private CheckBox ShowTerminalResponsesCheckBox;
        private Button TerminalSendButton;
        private Label TerminalBTDCommandLabel;
        private FlowLayoutPanel QuickCommandsFlowLayoutPanel;
        private GroupBox QuickCommandsGroupBox;
        private Button WriteQuickCommandsToIniButton;
        private CheckBox AutoSendQuickCommandsCheckBox;
        private Button DumpDFNVRButton;
        private Button DumpRangerNVRButton;
        /// <summary>
        /// Read by the command-file handler as the response timeout in milliseconds; its decimal
        /// Value is cast to int.
        /// </summary>
        private NumericUpDown ResponseTimeoutmsNumericUpDown;
        private Label ResponseTimeoutmsLabel;
        /// <summary>
        /// Its Checked state tells the script whether to wait for a response to each command before
        /// sending the next.
        /// </summary>
        private CheckBox WaitForEachResponseCheckBox;
        private Button SendCommandFileButton;
        /// <summary>
        /// Read by the command-file handler as the delay between sends in milliseconds, also cast
        /// from decimal to int.
        /// </summary>
        private NumericUpDown DelayBetweenSendsmsNumericUpDown;
        private Label DelayBetweenSendsmsLabel;
        private CheckBox ShowTerminalOtherCheckBox;
        private CheckBox ShowTerminalMessagesCheckBox;
        private CheckBox ShowAntennaCountsCheckBox;
        private Button GetSiteCharButton;
        private Label FarDistantRangeUnitLabel;
        private Button LoadParameterFileButton;
        private Button SaveDiagnosticFileButton;
        private Button PerformSiteCharacteristicsButton;
        private Label DiagnosticsStatusDetailLabel;
        private ComboBox TerminalBTDCommandComboBox;
        private CheckBox NVRGetCommandFormatCheckBox;
        private Button GetConfigButton;
        private GroupBox groupBox1;
        private RadioButton ReadbackSourceBTD300RawRadioButton;
        private RadioButton ReadbackSourceClientDBRadioButton;
        private RadioButton ReadbackSourceClientTextRadioButton;

        /*
         * Event handlers and functions which are executed as a result of
         * asynchronous events. Note that synchronous events which are executed
         * only as a result of a user action are handled in a separate file.
         */

        /// <summary>
        /// SendCommandFileButton Click: Load a set of commands from file and send to the BTD
        /// </summary>
        private void SendBTDCommandFileButton_Click(object sender, EventArgs e)
        {
            // Guard: with ShowBTDMessagesCheckBox unchecked the method shows a message and returns
            // before any dialog, file read or script is created, so no state changes.
            if (!ShowBTDMessagesCheckBox.Checked)
            {
                MessageBox.Show("ShowBTDMessagesCheckBox must be checked", "Send BTD Command File");
                return;
            }

            // The filter limits the picker to .txt files; if the user cancels or closes the
            // dialog, ShowDialog returns something other than OK and the method returns with
            // nothing changed.
            var dialog = new OpenFileDialog { Filter = "Text Files (*.txt)|*.txt" };
            if (dialog.ShowDialog() != DialogResult.OK) return;
            // ReadBTDCommandQueue turns the chosen file into the command set that is later given
            // to SendCommands; a null result is treated as a read failure.
            var commandSet = ReadBTDCommandQueue(dialog.FileName);
            // On a null command set the error is reported and the method returns before the admin
            // command type is changed or a script is created.
            if (commandSet == null)
            {
                // The caption goes through GenericTranslate while the message body is passed as it
                // stands.
                MessageBox.Show("Error reading command file.", GenericTranslate("Attention"));
                return;
            }
            // The admin command type is set to Diagnostics before the script is built, so it
            // already holds that value when SendCommands runs and when the script calls back into
            // this form.
            _btdAdminCommandsType = BTDAdminCommandsType.Diagnostics;
            // A fresh BTDScript is created for every file, given the shared terminal command
            // sender, the software debug and terminal log files, and the methods
            // BTDScriptOperationCompleteTerminalTab and BTDScriptStep as delegates, so the script
            // can call back into this form while it runs.
            _bTDScript = new BTDScript(_terminalCommands, _swDebugLogFile, _terminalLogFile,  
                BTDScriptOperationCompleteTerminalTab, BTDScriptStep);
            // Filled by SendCommands through the out parameter and shown to the user only when
            // SendCommands returns false.
            string errorMessage;
            // The wait flag, timeout and delay come from the terminal tab. Casting the decimal
            // Value to int drops any fraction toward zero, so a timeout of 250.7 becomes 250 ms. A
            // false return means the script did not start, and the method takes the failure path
            // below.
            if (!_bTDScript.SendCommands(commandSet, 
                    WaitForEachResponseCheckBox.Checked, (int)ResponseTimeoutmsNumericUpDown.Value,
                    (int)DelayBetweenSendsmsNumericUpDown.Value, out errorMessage))
            {
                // The script's error text is put on a new line under the fixed first line, so for
                // example the dialog reads "No commands to send." followed by the returned reason.
                MessageBox.Show("No commands to send." + Environment.NewLine + errorMessage, GenericTranslate("Attention"));
                commandSet = null;
                // The terminal tab status is refreshed on the failure path as well, so the tab
                // shows the current state even when no script started.
                TerminalTabUpdateStatus();
                return;
            }


            // Reached only when SendCommands returned true; the clipboard text field is reset to
            // an empty string as the new script starts.
            _bTDScriptForClipboard = "";
            // A final status refresh after a successful start, so the terminal tab reflects the
            // script that has just begun.
            TerminalTabUpdateStatus();
        }
    }
}
