using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using System;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        /// <summary>
        /// Creates every control first, then InitializeComponentPart2 to Part4 continue the setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SoftwareDebugTextBox = new System.Windows.Forms.TextBox();
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.MainTabPage = new System.Windows.Forms.TabPage();
            this.FlashMapPanel = new System.Windows.Forms.Panel();
            this.FTUTestLabel = new System.Windows.Forms.Label();
            this.NotSamplingLabel = new System.Windows.Forms.Label();
            this.FlashMapPictureBox = new System.Windows.Forms.PictureBox();
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.SystemStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.SystemStatusLightDetailLabel = new System.Windows.Forms.Label();
            this.SystemStatusLightLabel = new System.Windows.Forms.Label();
            this.ViewSystemStatusStatusButton = new System.Windows.Forms.Button();
            this.SystemStatusLightPictureBox = new System.Windows.Forms.PictureBox();
            this.ConnectionLightPictureBox = new System.Windows.Forms.PictureBox();
            this.ConnectionLightLabel = new System.Windows.Forms.Label();
            this.FlashBoxPanel = new System.Windows.Forms.Panel();
            this.FlashCountGroupBox = new System.Windows.Forms.GroupBox();
            this.NoDirectionLabel = new System.Windows.Forms.Label();
            this.TotalFlashesLabel = new System.Windows.Forms.Label();
            this.OverheadRangeLabel = new System.Windows.Forms.Label();
            this.VicinityRangeLabel = new System.Windows.Forms.Label();
            this.NearDistantRangeLabel = new System.Windows.Forms.Label();
            this.FarDistantRangeLabel = new System.Windows.Forms.Label();
            this.OverheadCountLabel = new System.Windows.Forms.Label();
            this.VicinityCountLabel = new System.Windows.Forms.Label();
            this.NoDirectionOverheadLabel = new System.Windows.Forms.Label();
            this.NoDirectionVicinityLabel = new System.Windows.Forms.Label();
            this.NoDirectionNearDistantLabel = new System.Windows.Forms.Label();
            this.NoDirectionFarDistantLabel = new System.Windows.Forms.Label();
            this.NearDistantCountLabel = new System.Windows.Forms.Label();
            this.FarDistantCountLabel = new System.Windows.Forms.Label();
            this.MainControlPanel = new System.Windows.Forms.Panel();
            this.LightningWorksTitleAndLogoPanel = new System.Windows.Forms.Panel();
            this.LogoPictureBox = new System.Windows.Forms.PictureBox();
            this.LightningWorksTitlePictureBox = new System.Windows.Forms.PictureBox();
            this.ActPanel = new System.Windows.Forms.Panel();
            this.ActivityLogClearButton = new System.Windows.Forms.Button();
            this.AcitivityLogSaveButton = new System.Windows.Forms.Button();
            this.ActivityLogTextBox = new System.Windows.Forms.TextBox();
            this.ActivityLogLabel = new System.Windows.Forms.Label();
            this.LightPanel = new System.Windows.Forms.Panel();
            this.AlertLightLabel = new System.Windows.Forms.Label();
            this.AlertLightClearButton = new System.Windows.Forms.Button();
            this.AlertLightPictureBox = new System.Windows.Forms.PictureBox();
            this.WarningLightLabel = new System.Windows.Forms.Label();
            this.CautionLightLabel = new System.Windows.Forms.Label();
            this.WarningLightClearButton = new System.Windows.Forms.Button();
            this.CautionLightClearButton = new System.Windows.Forms.Button();
            this.WarningLightPictureBox = new System.Windows.Forms.PictureBox();
            this.CautionLightPictureBox = new System.Windows.Forms.PictureBox();
            this.ClearAllButton = new System.Windows.Forms.Button();
            this.ClientSettingsTabPage = new System.Windows.Forms.TabPage();
            this.LanguageGroupBox = new System.Windows.Forms.GroupBox();
            this.SaveLanguageButton = new System.Windows.Forms.Button();
            this.LanguageComboBox = new System.Windows.Forms.ComboBox();
            this.LanguageLabel = new System.Windows.Forms.Label();
            this.AutoStartGroupBox = new System.Windows.Forms.GroupBox();
            this.AutoStartSaveButton = new System.Windows.Forms.Button();
            this.AutoStartMinimisedCheckBox = new System.Windows.Forms.CheckBox();
            this.AutoStartCheckBox = new System.Windows.Forms.CheckBox();
            this.UnitsGroupBox = new System.Windows.Forms.GroupBox();
            this.SaveUnitsButton = new System.Windows.Forms.Button();
            this.DistanceUnitsSelectorComboBox = new System.Windows.Forms.ComboBox();
            this.DistanceUnitsLabel = new System.Windows.Forms.Label();
            this.FlashDisplaySettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.flashTimeUnitsLabel = new System.Windows.Forms.Label();
            this.MaximumFlashDisplayTimeLabel = new System.Windows.Forms.Label();
            this.SaveFlashDisplaySettingsButton = new System.Windows.Forms.Button();
            this.MaximumFlashDisplayTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LocalWarningAndAlertSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.LocalWarningAndAlertSoundersLabel = new System.Windows.Forms.Label();
            this.JumpToFrontLabel = new System.Windows.Forms.Label();
            this.JumpToFrontEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.SaveSounderSettingsButton = new System.Windows.Forms.Button();
            this.AlertSnoozeUnitsLabel = new System.Windows.Forms.Label();
            this.AlertSnoozeTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AlertSnoozeTimeLabel = new System.Windows.Forms.Label();
            this.LocalAlertSoundLabel = new System.Windows.Forms.Label();
            this.LocalAlertSoundComboBox = new System.Windows.Forms.ComboBox();
            this.LocalSounderAlertLabel = new System.Windows.Forms.Label();
            this.LocalAlertEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.WarningSnoozeUnitsLabel = new System.Windows.Forms.Label();
            this.WarningSnoozeTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WarningSnoozeTimeLabel = new System.Windows.Forms.Label();
            this.LocalWarningSoundLabel = new System.Windows.Forms.Label();
            this.LocalWarningSoundComboBox = new System.Windows.Forms.ComboBox();
            this.LocalSounderWarningLabel = new System.Windows.Forms.Label();
            this.LocalWarningEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.CautionSnoozeUnitsLabel = new System.Windows.Forms.Label();
            this.CautionSnoozeTimeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.CautionSnoozeTimeLabel = new System.Windows.Forms.Label();
            this.LocalCautionSoundLabel = new System.Windows.Forms.Label();
            this.LocalCautionSoundComboBox = new System.Windows.Forms.ComboBox();
            this.LocalSounderCautionLabel = new System.Windows.Forms.Label();
            this.LocalCautionEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.ExportDataGroupBox = new System.Windows.Forms.GroupBox();
            this.ExportProgressBar = new System.Windows.Forms.ProgressBar();
            this.ExportDataLabel = new System.Windows.Forms.Label();
            this.StartTimeSelectDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ExportDataButton = new System.Windows.Forms.Button();
            this.AdministratorTabPage = new System.Windows.Forms.TabPage();
            this.SensitivitiesGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateSensitivitiesButton = new System.Windows.Forms.Button();
            this.DirectionFinderAmplitudeLabel = new System.Windows.Forms.Label();
            this.DirectionFinderAmplitudeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.PrecipitationChargeLabel = new System.Windows.Forms.Label();
            this.PrecipitationChargeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.StrongElectricFieldLabel = new System.Windows.Forms.Label();
            this.StrongElectricFieldNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LightningStrengthLabel = new System.Windows.Forms.Label();
            this.LightningStrengthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LightningRatioLabel = new System.Windows.Forms.Label();
            this.LightningRatioNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DiagnosticsGroupBox = new System.Windows.Forms.GroupBox();
            this.LoadParameterFileButton = new System.Windows.Forms.Button();
            this.SaveDiagnosticFileButton = new System.Windows.Forms.Button();
            this.PerformSiteCharacteristicsButton = new System.Windows.Forms.Button();
            this.DiagnosticsStatusDetailLabel = new System.Windows.Forms.Label();
            this.DiagnosticsStatusLabel = new System.Windows.Forms.Label();
            this.progressBarDiagnosticsTest = new System.Windows.Forms.ProgressBar();
            this.FTUTestButton = new System.Windows.Forms.Button();
            this.DirectionFinderOffsetGroupBox = new System.Windows.Forms.GroupBox();
            this.DirectionFinderOffsetSetButton = new System.Windows.Forms.Button();
            this.DirectionFinderOffsetLabel = new System.Windows.Forms.Label();
            this.RelayTestGroupBox = new System.Windows.Forms.GroupBox();
            this.AlertTestLabel = new System.Windows.Forms.Label();
            this.AlertTestButton = new System.Windows.Forms.Button();
            this.WarningTestLabel = new System.Windows.Forms.Label();
            this.CautionTestLabel = new System.Windows.Forms.Label();
            this.WarningTestButton = new System.Windows.Forms.Button();
            this.CautionTestButton = new System.Windows.Forms.Button();
            this.ResetDefaultsGroupBox = new System.Windows.Forms.GroupBox();
            this.ResetToFactoryDefaultsButton = new System.Windows.Forms.Button();
            this.ResetDefaultsLabel = new System.Windows.Forms.Label();
            this.AdministratorSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.AdministratorLogOffButton = new System.Windows.Forms.Button();
            this.ChangePasswordButton = new System.Windows.Forms.Button();
            this.ChangePasswordLabel = new System.Windows.Forms.Label();
            this.AutoAdministratorEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.SiteCorrectionFactorGroupBox = new System.Windows.Forms.GroupBox();
            this.SCFSetRadioButton = new System.Windows.Forms.RadioButton();
            this.SCFCalculateRadioButton = new System.Windows.Forms.RadioButton();
            this.SCFValueTextBox = new System.Windows.Forms.TextBox();
            this.SCFValueLabel = new System.Windows.Forms.Label();
            this.SCFReportedDistanceLabel = new System.Windows.Forms.Label();
            this.SCFActualDistanceLabel = new System.Windows.Forms.Label();
            this.UpdateSiteCorrectionButton = new System.Windows.Forms.Button();
            this.SCFReportedDistanceTextBox = new System.Windows.Forms.TextBox();
            this.SCFActualDistanceTextBox = new System.Windows.Forms.TextBox();
            this.OperatingModeGroupBox = new System.Windows.Forms.GroupBox();
            this.StopBTDSamplingButton = new System.Windows.Forms.Button();
            this.StartBTDSamplingButton = new System.Windows.Forms.Button();
            this.OperatingModeDescriptionLabel = new System.Windows.Forms.Label();
            this.FlashWarningSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.FlashWarningDistantRangeComboBox = new System.Windows.Forms.ComboBox();
            this.FlashWarningDelayPeriodLabel = new System.Windows.Forms.Label();
            this.FlashWarningVicinityRangeComboBox = new System.Windows.Forms.ComboBox();
            this.FlashWarningDelayPeriodUnitLabel = new System.Windows.Forms.Label();
            this.FlashWarningDelayPeriodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.UpdateFlashWarningButton = new System.Windows.Forms.Button();
            this.FlashWarningDistantRangeUnitLabel = new System.Windows.Forms.Label();
            this.FlashWarningVicinityRangeUnitLabel = new System.Windows.Forms.Label();
            this.FlashWarningDistantRangeLabel = new System.Windows.Forms.Label();
            this.FlashWarningVicinityRangeLabel = new System.Windows.Forms.Label();
            this.RelaySettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.AlertPersistencePeriod2Label = new System.Windows.Forms.Label();
            this.AlertPersistencePeriod2UnitLabel = new System.Windows.Forms.Label();
            this.AlertPersPeriodMode2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.CautionPersistencePeriod2Label = new System.Windows.Forms.Label();
            this.CautionPersistencePeriod2UnitLabel = new System.Windows.Forms.Label();
            this.CautionPersPeriodMode2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WarningPersistencePeriod2Label = new System.Windows.Forms.Label();
            this.WarningPersistencePeriod2UnitLabel = new System.Windows.Forms.Label();
            this.WarningPersPeriodMode2NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.SilenceRelayLabel = new System.Windows.Forms.Label();
            this.RelaySilenceTimeToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.RelaySilenceTimeFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.UpdateRelayOptionsButton = new System.Windows.Forms.Button();
            this.MapGroupBox = new System.Windows.Forms.GroupBox();
            this.LongitudeLabel = new System.Windows.Forms.Label();
            this.LatitudeLabel = new System.Windows.Forms.Label();
            this.LongitudeTextBox = new System.Windows.Forms.TextBox();
            this.LatitudeTextBox = new System.Windows.Forms.TextBox();
            this.UpdateMapSettingsButton = new System.Windows.Forms.Button();
            this.BTDTimeGroupBox = new System.Windows.Forms.GroupBox();
            this.BTDTimeSyncLabel = new System.Windows.Forms.Label();
            this.BTDTimeLabel = new System.Windows.Forms.Label();
            this.SetBTDTimeButton = new System.Windows.Forms.Button();
            this.RangesSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.FarDistantRangeUnitLabel = new System.Windows.Forms.Label();
            this.FarDistantLabel = new System.Windows.Forms.Label();
            this.NearDistantLabel = new System.Windows.Forms.Label();
            this.VicinityLabel = new System.Windows.Forms.Label();
            this.OverheadLabel = new System.Windows.Forms.Label();
            this.VicinityRangeUnitLabel = new System.Windows.Forms.Label();
            this.NearDistantRangeUnitLabel = new System.Windows.Forms.Label();
            this.OverheadRangeUnitLabel = new System.Windows.Forms.Label();
            this.UpdateRangeButton = new System.Windows.Forms.Button();
            this.OverheadRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.NearDistantRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.FarDistantRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.VicinityRangeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.BratevelTabPage = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ReadbackSourceClientDBRadioButton = new System.Windows.Forms.RadioButton();
            this.ReadbackSourceClientTextRadioButton = new System.Windows.Forms.RadioButton();
            this.ReadbackSourceBTD300RawRadioButton = new System.Windows.Forms.RadioButton();
            this.GetConfigButton = new System.Windows.Forms.Button();
            this.GetSiteCharButton = new System.Windows.Forms.Button();
            this.ShowAntennaCountsCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowTerminalMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.WriteQuickCommandsToIniButton = new System.Windows.Forms.Button();
            this.OverrideAlertCheckBox = new System.Windows.Forms.CheckBox();
            this.BTDSimulatorButton = new System.Windows.Forms.Button();
            this.MiscLanguageOperationButton = new System.Windows.Forms.Button();
            this.ClearFlashHistoryButton = new System.Windows.Forms.Button();
            this.ListTagsWithSpacesButton = new System.Windows.Forms.Button();
            this.CheckTranslateCallsButton = new System.Windows.Forms.Button();
            this.TempTestButton = new System.Windows.Forms.Button();
            this.ResetEEPromToFactoryDefaults = new System.Windows.Forms.Button();
            this.ResetBTDButton = new System.Windows.Forms.Button();
            this.ReplaySpeedGroupBox = new System.Windows.Forms.GroupBox();
            this.ReplaySpeedx3600RadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaySpeedx0RadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaySpeedx600RadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaySpeedx60RadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaySpeedx10RadioButton = new System.Windows.Forms.RadioButton();
            this.ReplaySpeedx1RadioButton = new System.Windows.Forms.RadioButton();
            this.ReplayTimeLabel = new System.Windows.Forms.Label();
            this.ReplayStartLabel = new System.Windows.Forms.Label();
            this.ReplayStopLabel = new System.Windows.Forms.Label();
            this.ReplayButton = new System.Windows.Forms.Button();
            this.ReplayStopDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ReplayStartDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.ImportLanguageButton = new System.Windows.Forms.Button();
            this.CheckLanguageDatabaseButton = new System.Windows.Forms.Button();
            this.CreateLanguageDatabaseButton = new System.Windows.Forms.Button();
            this.ClientParametersLabel = new System.Windows.Forms.Label();
            this.ClientParametersTextBox = new System.Windows.Forms.TextBox();
            this.FreezeTextBoxUpdateSwDebugLogCheckBox = new System.Windows.Forms.CheckBox();
            this.GetModuleInfoButton = new System.Windows.Forms.Button();
            this.AllowConnectCheckBox = new System.Windows.Forms.CheckBox();
            this.ClearSwDebugLogButton = new System.Windows.Forms.Button();
            this.ExportSwDebugLogToFileButton = new System.Windows.Forms.Button();
            this.CloseFloatingSwDebugLogButton = new System.Windows.Forms.Button();
            this.FloatingSwDebugLogToFrontButton = new System.Windows.Forms.Button();
            this.MaskDFConfigFaultButton = new System.Windows.Forms.CheckBox();
            this.GreenIfSnoozeWhenNoAlarmButton = new System.Windows.Forms.CheckBox();
            this.OverrideWarningCheckBox = new System.Windows.Forms.CheckBox();
            this.OverrideCautionCheckBox = new System.Windows.Forms.CheckBox();
            this.OverrideServerStatesCheckBox = new System.Windows.Forms.CheckBox();
            this.FakeFlashesButton = new System.Windows.Forms.Button();
            this.LotsOfClientsButton = new System.Windows.Forms.Button();
            this.ResetFactoryTimeButton = new System.Windows.Forms.Button();
            this.ServerVersionButton = new System.Windows.Forms.Button();
            this.KickAdminButton = new System.Windows.Forms.Button();
            this.HideBratevelTabButton = new System.Windows.Forms.Button();
            this.TerminalTabPage = new System.Windows.Forms.TabPage();
            this.NVRGetCommandFormatCheckBox = new System.Windows.Forms.CheckBox();
            this.TerminalBTDCommandComboBox = new System.Windows.Forms.ComboBox();
            this.ShowTerminalOtherCheckBox = new System.Windows.Forms.CheckBox();
            this.DelayBetweenSendsmsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DelayBetweenSendsmsLabel = new System.Windows.Forms.Label();
            this.ResponseTimeoutmsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.ResponseTimeoutmsLabel = new System.Windows.Forms.Label();
            this.WaitForEachResponseCheckBox = new System.Windows.Forms.CheckBox();
            this.SendCommandFileButton = new System.Windows.Forms.Button();
            this.DumpDFNVRButton = new System.Windows.Forms.Button();
            this.DumpRangerNVRButton = new System.Windows.Forms.Button();
            this.AutoSendQuickCommandsCheckBox = new System.Windows.Forms.CheckBox();
            this.QuickCommandsGroupBox = new System.Windows.Forms.GroupBox();
            this.QuickCommandsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.TerminalSendButton = new System.Windows.Forms.Button();
            this.TerminalBTDCommandLabel = new System.Windows.Forms.Label();
            this.ShowTerminalCommandsCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowTerminalResponsesCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowTxMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowRxMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowDataMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowStatusMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowOtherMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowBTDMessagesCheckBox = new System.Windows.Forms.CheckBox();
            this.FreezeTextBoxUpdateTerminalLogCheckBox = new System.Windows.Forms.CheckBox();
            this.ClearTerminalLogButton = new System.Windows.Forms.Button();
            this.ExportTerminalLogToFileButton = new System.Windows.Forms.Button();
            this.CloseFloatingTerminalLogButton = new System.Windows.Forms.Button();
            this.FloatingTerminalLogToFrontButton = new System.Windows.Forms.Button();
            this.TerminalTextBox = new System.Windows.Forms.TextBox();
            this.FormBottomStatusStrip = new System.Windows.Forms.StatusStrip();
            this.VersionLabelToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.VersionNumberToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Separator1ToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ServerConnectionLabelToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ServerConnectionStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Separator2ToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.BTDConnectionLabelToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.BTDConnectionStatusToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.FormTopMenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpAboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpInstallUpdatedLanguageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OneSecondTimer = new System.Windows.Forms.Timer(this.components);
            this.ClientSettingsTabLeaveTimer = new System.Windows.Forms.Timer(this.components);
            this.AdministratorTabLeaveTimer = new System.Windows.Forms.Timer(this.components);
            this.MainTabControl.SuspendLayout();
            this.MainTabPage.SuspendLayout();
            this.FlashMapPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlashMapPictureBox)).BeginInit();
            this.StatusPanel.SuspendLayout();
            this.SystemStatusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SystemStatusLightPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionLightPictureBox)).BeginInit();
            this.FlashBoxPanel.SuspendLayout();
            this.FlashCountGroupBox.SuspendLayout();
            this.MainControlPanel.SuspendLayout();
            this.LightningWorksTitleAndLogoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightningWorksTitlePictureBox)).BeginInit();
            this.ActPanel.SuspendLayout();
            this.LightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertLightPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningLightPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CautionLightPictureBox)).BeginInit();
            this.ClientSettingsTabPage.SuspendLayout();
            this.LanguageGroupBox.SuspendLayout();
            this.AutoStartGroupBox.SuspendLayout();
            this.UnitsGroupBox.SuspendLayout();
            this.FlashDisplaySettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaximumFlashDisplayTimeNumericUpDown)).BeginInit();
            this.LocalWarningAndAlertSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSnoozeTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningSnoozeTimeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CautionSnoozeTimeNumericUpDown)).BeginInit();
            this.ExportDataGroupBox.SuspendLayout();
            this.AdministratorTabPage.SuspendLayout();
            this.SensitivitiesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DirectionFinderAmplitudeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrecipitationChargeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StrongElectricFieldNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightningStrengthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightningRatioNumericUpDown)).BeginInit();
            this.DiagnosticsGroupBox.SuspendLayout();
            this.DirectionFinderOffsetGroupBox.SuspendLayout();
            this.RelayTestGroupBox.SuspendLayout();
            this.ResetDefaultsGroupBox.SuspendLayout();
            this.AdministratorSettingsGroupBox.SuspendLayout();
            this.SiteCorrectionFactorGroupBox.SuspendLayout();
            this.OperatingModeGroupBox.SuspendLayout();
            this.FlashWarningSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlashWarningDelayPeriodNumericUpDown)).BeginInit();
            this.RelaySettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertPersPeriodMode2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CautionPersPeriodMode2NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningPersPeriodMode2NumericUpDown)).BeginInit();
            this.MapGroupBox.SuspendLayout();
            this.BTDTimeGroupBox.SuspendLayout();
            this.RangesSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OverheadRangeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NearDistantRangeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarDistantRangeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VicinityRangeNumericUpDown)).BeginInit();
            this.BratevelTabPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.ReplaySpeedGroupBox.SuspendLayout();
            this.TerminalTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DelayBetweenSendsmsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResponseTimeoutmsNumericUpDown)).BeginInit();
            this.QuickCommandsGroupBox.SuspendLayout();
            this.FormBottomStatusStrip.SuspendLayout();
            this.FormTopMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // SoftwareDebugTextBox
            // 
            this.SoftwareDebugTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SoftwareDebugTextBox.Location = new System.Drawing.Point(6, 152);
            this.SoftwareDebugTextBox.Multiline = true;
            this.SoftwareDebugTextBox.Name = "SoftwareDebugTextBox";
            this.SoftwareDebugTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.SoftwareDebugTextBox.Size = new System.Drawing.Size(1220, 391);
            this.SoftwareDebugTextBox.TabIndex = 0;
            this.SoftwareDebugTextBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SoftwareDebugTextBox_MouseDoubleClick);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTabControl.Controls.Add(this.MainTabPage);
            this.MainTabControl.Controls.Add(this.ClientSettingsTabPage);
            this.MainTabControl.Controls.Add(this.AdministratorTabPage);
            this.MainTabControl.Controls.Add(this.BratevelTabPage);
            this.MainTabControl.Controls.Add(this.TerminalTabPage);
            this.MainTabControl.Location = new System.Drawing.Point(12, 32);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(1240, 635);
            this.MainTabControl.TabIndex = 2;
            this.MainTabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.MainTabControl_Selecting);
            // 
            // MainTabPage
            // 
            this.MainTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.MainTabPage.Controls.Add(this.FlashMapPanel);
            this.MainTabPage.Controls.Add(this.StatusPanel);
            this.MainTabPage.Controls.Add(this.FlashBoxPanel);
            this.MainTabPage.Controls.Add(this.MainControlPanel);
            this.MainTabPage.Location = new System.Drawing.Point(4, 22);
            this.MainTabPage.Name = "MainTabPage";
            this.MainTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.MainTabPage.Size = new System.Drawing.Size(1232, 609);
            this.MainTabPage.TabIndex = 0;
            this.MainTabPage.Text = "Main";
            this.MainTabPage.Resize += new System.EventHandler(this.MainTabPage_Resize);
            // 
            // FlashMapPanel
            // 
            this.FlashMapPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.FlashMapPanel.Controls.Add(this.FTUTestLabel);
            this.FlashMapPanel.Controls.Add(this.NotSamplingLabel);
            this.FlashMapPanel.Controls.Add(this.FlashMapPictureBox);
            this.FlashMapPanel.Location = new System.Drawing.Point(0, 0);
            this.FlashMapPanel.Name = "FlashMapPanel";
            this.FlashMapPanel.Size = new System.Drawing.Size(500, 489);
            this.FlashMapPanel.TabIndex = 9;
            // 
            // FTUTestLabel
            // 
            this.FTUTestLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FTUTestLabel.BackColor = System.Drawing.Color.Transparent;
            this.FTUTestLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FTUTestLabel.ForeColor = System.Drawing.Color.Red;
            this.FTUTestLabel.Location = new System.Drawing.Point(26, 406);
            this.FTUTestLabel.Name = "FTUTestLabel";
            this.FTUTestLabel.Size = new System.Drawing.Size(448, 51);
            this.FTUTestLabel.TabIndex = 10;
            this.FTUTestLabel.Text = "FTU Test";
            this.FTUTestLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FTUTestLabel.Visible = false;
            // 
            // NotSamplingLabel
            // 
            this.NotSamplingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NotSamplingLabel.BackColor = System.Drawing.Color.Transparent;
            this.NotSamplingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NotSamplingLabel.ForeColor = System.Drawing.Color.Red;
            this.NotSamplingLabel.Location = new System.Drawing.Point(26, 203);
            this.NotSamplingLabel.Name = "NotSamplingLabel";
            this.NotSamplingLabel.Size = new System.Drawing.Size(448, 71);
            this.NotSamplingLabel.TabIndex = 10;
            this.NotSamplingLabel.Text = "NOT SAMPLING";
            this.NotSamplingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NotSamplingLabel.Visible = false;
            // 
            // FlashMapPictureBox
            // 
            this.FlashMapPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.FlashMapPictureBox.Image = global::LW_Client300.Properties.Resources.Disconnected;
            this.FlashMapPictureBox.Location = new System.Drawing.Point(9, 4);
            this.FlashMapPictureBox.Name = "FlashMapPictureBox";
            this.FlashMapPictureBox.Size = new System.Drawing.Size(483, 481);
            this.FlashMapPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.FlashMapPictureBox.TabIndex = 1;
            this.FlashMapPictureBox.TabStop = false;
            this.FlashMapPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.FlashMapPictureBox_Paint);
            this.FlashMapPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FlashMapPictureBox_MouseClick);
            this.FlashMapPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashMapPictureBox_MouseDown);
            // 
            // StatusPanel
            // 
            this.StatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusPanel.Controls.Add(this.SystemStatusGroupBox);
            this.StatusPanel.Location = new System.Drawing.Point(522, 493);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(710, 116);
            this.StatusPanel.TabIndex = 12;
            // 
            // SystemStatusGroupBox
            // 
            this.SystemStatusGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SystemStatusGroupBox.Controls.Add(this.SystemStatusLightDetailLabel);
            this.SystemStatusGroupBox.Controls.Add(this.SystemStatusLightLabel);
            this.SystemStatusGroupBox.Controls.Add(this.ViewSystemStatusStatusButton);
            this.SystemStatusGroupBox.Controls.Add(this.SystemStatusLightPictureBox);
            this.SystemStatusGroupBox.Controls.Add(this.ConnectionLightPictureBox);
            this.SystemStatusGroupBox.Controls.Add(this.ConnectionLightLabel);
            this.SystemStatusGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SystemStatusGroupBox.Location = new System.Drawing.Point(10, 12);
            this.SystemStatusGroupBox.Name = "SystemStatusGroupBox";
            this.SystemStatusGroupBox.Size = new System.Drawing.Size(688, 92);
            this.SystemStatusGroupBox.TabIndex = 3;
            this.SystemStatusGroupBox.TabStop = false;
            this.SystemStatusGroupBox.Text = "System Status";
            // 
            // SystemStatusLightDetailLabel
            // 
            this.SystemStatusLightDetailLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SystemStatusLightDetailLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SystemStatusLightDetailLabel.ForeColor = System.Drawing.Color.Red;
            this.SystemStatusLightDetailLabel.Location = new System.Drawing.Point(514, 29);
            this.SystemStatusLightDetailLabel.Name = "SystemStatusLightDetailLabel";
            this.SystemStatusLightDetailLabel.Size = new System.Drawing.Size(164, 36);
            this.SystemStatusLightDetailLabel.TabIndex = 7;
            this.SystemStatusLightDetailLabel.Text = "BTD-300 time out of sync!";
            this.SystemStatusLightDetailLabel.Visible = false;
            // 
            // SystemStatusLightLabel
            // 
            this.SystemStatusLightLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SystemStatusLightLabel.AutoSize = true;
            this.SystemStatusLightLabel.Location = new System.Drawing.Point(344, 37);
            this.SystemStatusLightLabel.Name = "SystemStatusLightLabel";
            this.SystemStatusLightLabel.Size = new System.Drawing.Size(92, 16);
            this.SystemStatusLightLabel.TabIndex = 6;
            this.SystemStatusLightLabel.Text = "System Status";
            // 
            // ViewSystemStatusStatusButton
            // 
            this.ViewSystemStatusStatusButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ViewSystemStatusStatusButton.AutoSize = true;
            this.ViewSystemStatusStatusButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ViewSystemStatusStatusButton.Location = new System.Drawing.Point(347, 60);
            this.ViewSystemStatusStatusButton.Name = "ViewSystemStatusStatusButton";
            this.ViewSystemStatusStatusButton.Size = new System.Drawing.Size(101, 26);
            this.ViewSystemStatusStatusButton.TabIndex = 5;
            this.ViewSystemStatusStatusButton.Text = "Details";
            this.ViewSystemStatusStatusButton.UseVisualStyleBackColor = true;
            this.ViewSystemStatusStatusButton.Click += new System.EventHandler(this.ViewSystemStatusStatusButton_Click);
            // 
            // SystemStatusLightPictureBox
            // 
            this.SystemStatusLightPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SystemStatusLightPictureBox.Image = global::LW_Client300.Properties.Resources.LampGreyOn;
            this.SystemStatusLightPictureBox.Location = new System.Drawing.Point(473, 28);
            this.SystemStatusLightPictureBox.Name = "SystemStatusLightPictureBox";
            this.SystemStatusLightPictureBox.Size = new System.Drawing.Size(35, 35);
            this.SystemStatusLightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.SystemStatusLightPictureBox.TabIndex = 0;
            this.SystemStatusLightPictureBox.TabStop = false;
            // 
            // ConnectionLightPictureBox
            // 
            this.ConnectionLightPictureBox.Image = global::LW_Client300.Properties.Resources.LampGreyOn;
            this.ConnectionLightPictureBox.Location = new System.Drawing.Point(96, 32);
            this.ConnectionLightPictureBox.Name = "ConnectionLightPictureBox";
            this.ConnectionLightPictureBox.Size = new System.Drawing.Size(35, 35);
            this.ConnectionLightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ConnectionLightPictureBox.TabIndex = 0;
            this.ConnectionLightPictureBox.TabStop = false;
            // 
            // ConnectionLightLabel
            // 
            this.ConnectionLightLabel.Location = new System.Drawing.Point(13, 41);
            this.ConnectionLightLabel.Name = "ConnectionLightLabel";
            this.ConnectionLightLabel.Size = new System.Drawing.Size(75, 16);
            this.ConnectionLightLabel.TabIndex = 4;
            this.ConnectionLightLabel.Text = "Connection";
            // 
            // FlashBoxPanel
            // 
            this.FlashBoxPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FlashBoxPanel.Controls.Add(this.FlashCountGroupBox);
            this.FlashBoxPanel.Location = new System.Drawing.Point(0, 493);
            this.FlashBoxPanel.MinimumSize = new System.Drawing.Size(500, 116);
            this.FlashBoxPanel.Name = "FlashBoxPanel";
            this.FlashBoxPanel.Size = new System.Drawing.Size(500, 116);
            this.FlashBoxPanel.TabIndex = 11;
            // 
            // FlashCountGroupBox
            // 
            this.FlashCountGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FlashCountGroupBox.Controls.Add(this.NoDirectionLabel);
            this.FlashCountGroupBox.Controls.Add(this.TotalFlashesLabel);
            this.FlashCountGroupBox.Controls.Add(this.OverheadRangeLabel);
            this.FlashCountGroupBox.Controls.Add(this.VicinityRangeLabel);
            this.FlashCountGroupBox.Controls.Add(this.NearDistantRangeLabel);
            this.FlashCountGroupBox.Controls.Add(this.FarDistantRangeLabel);
            this.FlashCountGroupBox.Controls.Add(this.OverheadCountLabel);
            this.FlashCountGroupBox.Controls.Add(this.VicinityCountLabel);
            this.FlashCountGroupBox.Controls.Add(this.NoDirectionOverheadLabel);
            this.FlashCountGroupBox.Controls.Add(this.NoDirectionVicinityLabel);
            this.FlashCountGroupBox.Controls.Add(this.NoDirectionNearDistantLabel);
            this.FlashCountGroupBox.Controls.Add(this.NoDirectionFarDistantLabel);
            this.FlashCountGroupBox.Controls.Add(this.NearDistantCountLabel);
            this.FlashCountGroupBox.Controls.Add(this.FarDistantCountLabel);
            this.FlashCountGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FlashCountGroupBox.Location = new System.Drawing.Point(24, 13);
            this.FlashCountGroupBox.Name = "FlashCountGroupBox";
            this.FlashCountGroupBox.Size = new System.Drawing.Size(453, 92);
            this.FlashCountGroupBox.TabIndex = 7;
            this.FlashCountGroupBox.TabStop = false;
            this.FlashCountGroupBox.Text = "Flash Count";
            // 
            // NoDirectionLabel
            // 
            this.NoDirectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.NoDirectionLabel.Location = new System.Drawing.Point(7, 60);
            this.NoDirectionLabel.Name = "NoDirectionLabel";
            this.NoDirectionLabel.Size = new System.Drawing.Size(82, 16);
            this.NoDirectionLabel.TabIndex = 11;
            this.NoDirectionLabel.Text = "No Direction";
            // 
            // TotalFlashesLabel
            // 
            this.TotalFlashesLabel.AutoSize = true;
            this.TotalFlashesLabel.Location = new System.Drawing.Point(7, 39);
            this.TotalFlashesLabel.Name = "TotalFlashesLabel";
            this.TotalFlashesLabel.Size = new System.Drawing.Size(38, 16);
            this.TotalFlashesLabel.TabIndex = 10;
            this.TotalFlashesLabel.Text = "Total";
            // 
            // OverheadRangeLabel
            // 
            this.OverheadRangeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OverheadRangeLabel.AutoSize = true;
            this.OverheadRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OverheadRangeLabel.Location = new System.Drawing.Point(377, 18);
            this.OverheadRangeLabel.Name = "OverheadRangeLabel";
            this.OverheadRangeLabel.Size = new System.Drawing.Size(42, 15);
            this.OverheadRangeLabel.TabIndex = 9;
            this.OverheadRangeLabel.Text = "0-8km";
            // 
            // VicinityRangeLabel
            // 
            this.VicinityRangeLabel.AutoSize = true;
            this.VicinityRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VicinityRangeLabel.Location = new System.Drawing.Point(285, 18);
            this.VicinityRangeLabel.Name = "VicinityRangeLabel";
            this.VicinityRangeLabel.Size = new System.Drawing.Size(49, 15);
            this.VicinityRangeLabel.TabIndex = 9;
            this.VicinityRangeLabel.Text = "8-16km";
            // 
            // NearDistantRangeLabel
            // 
            this.NearDistantRangeLabel.AutoSize = true;
            this.NearDistantRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NearDistantRangeLabel.Location = new System.Drawing.Point(196, 18);
            this.NearDistantRangeLabel.Name = "NearDistantRangeLabel";
            this.NearDistantRangeLabel.Size = new System.Drawing.Size(56, 15);
            this.NearDistantRangeLabel.TabIndex = 9;
            this.NearDistantRangeLabel.Text = "16-35km";
            // 
            // FarDistantRangeLabel
            // 
            this.FarDistantRangeLabel.AutoSize = true;
            this.FarDistantRangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FarDistantRangeLabel.Location = new System.Drawing.Point(111, 18);
            this.FarDistantRangeLabel.Name = "FarDistantRangeLabel";
            this.FarDistantRangeLabel.Size = new System.Drawing.Size(56, 15);
            this.FarDistantRangeLabel.TabIndex = 9;
            this.FarDistantRangeLabel.Text = "35-70km";
            // 
            // OverheadCountLabel
            // 
            this.OverheadCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OverheadCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.OverheadCountLabel.Location = new System.Drawing.Point(381, 38);
            this.OverheadCountLabel.Name = "OverheadCountLabel";
            this.OverheadCountLabel.Size = new System.Drawing.Size(35, 22);
            this.OverheadCountLabel.TabIndex = 8;
            // 
            // VicinityCountLabel
            // 
            this.VicinityCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.VicinityCountLabel.Location = new System.Drawing.Point(292, 38);
            this.VicinityCountLabel.Name = "VicinityCountLabel";
            this.VicinityCountLabel.Size = new System.Drawing.Size(35, 22);
            this.VicinityCountLabel.TabIndex = 8;
            // 
            // NoDirectionOverheadLabel
            // 
            this.NoDirectionOverheadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NoDirectionOverheadLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.NoDirectionOverheadLabel.Location = new System.Drawing.Point(380, 68);
            this.NoDirectionOverheadLabel.Name = "NoDirectionOverheadLabel";
            this.NoDirectionOverheadLabel.Size = new System.Drawing.Size(35, 22);
            this.NoDirectionOverheadLabel.TabIndex = 8;
            // 
            // NoDirectionVicinityLabel
            // 
            this.NoDirectionVicinityLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.NoDirectionVicinityLabel.Location = new System.Drawing.Point(292, 68);
            this.NoDirectionVicinityLabel.Name = "NoDirectionVicinityLabel";
            this.NoDirectionVicinityLabel.Size = new System.Drawing.Size(35, 22);
            this.NoDirectionVicinityLabel.TabIndex = 8;
            // 
            // NoDirectionNearDistantLabel
            // 
            this.NoDirectionNearDistantLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.NoDirectionNearDistantLabel.Location = new System.Drawing.Point(207, 68);
            this.NoDirectionNearDistantLabel.Name = "NoDirectionNearDistantLabel";
            this.NoDirectionNearDistantLabel.Size = new System.Drawing.Size(35, 22);
            this.NoDirectionNearDistantLabel.TabIndex = 8;
            // 
            // NoDirectionFarDistantLabel
            // 
            this.NoDirectionFarDistantLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.NoDirectionFarDistantLabel.Location = new System.Drawing.Point(120, 68);
            this.NoDirectionFarDistantLabel.Name = "NoDirectionFarDistantLabel";
            this.NoDirectionFarDistantLabel.Size = new System.Drawing.Size(35, 22);
            this.NoDirectionFarDistantLabel.TabIndex = 8;
            // 
            // NearDistantCountLabel
            // 
            this.NearDistantCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.NearDistantCountLabel.Location = new System.Drawing.Point(207, 38);
            this.NearDistantCountLabel.Name = "NearDistantCountLabel";
            this.NearDistantCountLabel.Size = new System.Drawing.Size(35, 22);
            this.NearDistantCountLabel.TabIndex = 8;
            // 
            // FarDistantCountLabel
            // 
            this.FarDistantCountLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.FarDistantCountLabel.Location = new System.Drawing.Point(120, 38);
            this.FarDistantCountLabel.Name = "FarDistantCountLabel";
            this.FarDistantCountLabel.Size = new System.Drawing.Size(35, 22);
            this.FarDistantCountLabel.TabIndex = 8;
            // 
            // MainControlPanel
            // 
            this.MainControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainControlPanel.Controls.Add(this.LightningWorksTitleAndLogoPanel);
            this.MainControlPanel.Controls.Add(this.ActPanel);
            this.MainControlPanel.Controls.Add(this.LightPanel);
            this.MainControlPanel.Location = new System.Drawing.Point(522, 0);
            this.MainControlPanel.Name = "MainControlPanel";
            this.MainControlPanel.Size = new System.Drawing.Size(710, 489);
            this.MainControlPanel.TabIndex = 3;
            // 
            // LightningWorksTitleAndLogoPanel
            // 
            this.LightningWorksTitleAndLogoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LightningWorksTitleAndLogoPanel.Controls.Add(this.LogoPictureBox);
            this.LightningWorksTitleAndLogoPanel.Controls.Add(this.LightningWorksTitlePictureBox);
            this.LightningWorksTitleAndLogoPanel.Location = new System.Drawing.Point(140, 0);
            this.LightningWorksTitleAndLogoPanel.Name = "LightningWorksTitleAndLogoPanel";
            this.LightningWorksTitleAndLogoPanel.Size = new System.Drawing.Size(570, 100);
            this.LightningWorksTitleAndLogoPanel.TabIndex = 10;
            // 
            // LogoPictureBox
            // 
            this.LogoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LogoPictureBox.Image = global::LW_Client300.Properties.Resources.BratevelLogoGreyBackground;
            this.LogoPictureBox.Location = new System.Drawing.Point(425, 4);
            this.LogoPictureBox.Name = "LogoPictureBox";
            this.LogoPictureBox.Size = new System.Drawing.Size(142, 78);
            this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoPictureBox.TabIndex = 6;
            this.LogoPictureBox.TabStop = false;
            this.LogoPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LogoPictureBox_MouseClick);
            // 
            // LightningWorksTitlePictureBox
            // 
            this.LightningWorksTitlePictureBox.Image = global::LW_Client300.Properties.Resources.LightningWorksClient300Header;
            this.LightningWorksTitlePictureBox.Location = new System.Drawing.Point(3, 4);
            this.LightningWorksTitlePictureBox.Name = "LightningWorksTitlePictureBox";
            this.LightningWorksTitlePictureBox.Size = new System.Drawing.Size(360, 78);
            this.LightningWorksTitlePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LightningWorksTitlePictureBox.TabIndex = 8;
            this.LightningWorksTitlePictureBox.TabStop = false;
            this.LightningWorksTitlePictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LightningWorksTitlePictureBox_MouseClick);
            // 
            // ActPanel
            // 
            this.ActPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActPanel.Controls.Add(this.ActivityLogClearButton);
            this.ActPanel.Controls.Add(this.AcitivityLogSaveButton);
            this.ActPanel.Controls.Add(this.ActivityLogTextBox);
            this.ActPanel.Controls.Add(this.ActivityLogLabel);
            this.ActPanel.Location = new System.Drawing.Point(140, 100);
            this.ActPanel.Name = "ActPanel";
            this.ActPanel.Size = new System.Drawing.Size(570, 389);
            this.ActPanel.TabIndex = 9;
            // 
            // ActivityLogClearButton
            // 
            this.ActivityLogClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ActivityLogClearButton.Location = new System.Drawing.Point(7, 351);
            this.ActivityLogClearButton.Name = "ActivityLogClearButton";
            this.ActivityLogClearButton.Size = new System.Drawing.Size(75, 23);
            this.ActivityLogClearButton.TabIndex = 8;
            this.ActivityLogClearButton.Text = "Clear";
            this.ActivityLogClearButton.UseVisualStyleBackColor = true;
            this.ActivityLogClearButton.Click += new System.EventHandler(this.ActivityLogClearButton_Click);
            // 
            // AcitivityLogSaveButton
            // 
            this.AcitivityLogSaveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AcitivityLogSaveButton.Location = new System.Drawing.Point(461, 351);
            this.AcitivityLogSaveButton.Name = "AcitivityLogSaveButton";
            this.AcitivityLogSaveButton.Size = new System.Drawing.Size(75, 23);
            this.AcitivityLogSaveButton.TabIndex = 8;
            this.AcitivityLogSaveButton.Text = "Save";
            this.AcitivityLogSaveButton.UseVisualStyleBackColor = true;
            this.AcitivityLogSaveButton.Click += new System.EventHandler(this.AcitivityLogSaveButton_Click);
            // 
            // ActivityLogTextBox
            // 
            this.ActivityLogTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActivityLogTextBox.Location = new System.Drawing.Point(0, 23);
            this.ActivityLogTextBox.Multiline = true;
            this.ActivityLogTextBox.Name = "ActivityLogTextBox";
            this.ActivityLogTextBox.ReadOnly = true;
            this.ActivityLogTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ActivityLogTextBox.Size = new System.Drawing.Size(570, 316);
            this.ActivityLogTextBox.TabIndex = 4;
            // 
            // ActivityLogLabel
            // 
            this.ActivityLogLabel.AutoSize = true;
            this.ActivityLogLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ActivityLogLabel.Location = new System.Drawing.Point(6, 5);
            this.ActivityLogLabel.Name = "ActivityLogLabel";
            this.ActivityLogLabel.Size = new System.Drawing.Size(75, 16);
            this.ActivityLogLabel.TabIndex = 5;
            this.ActivityLogLabel.Text = "Activity Log";
            // 
            // LightPanel
            // 
            this.LightPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.LightPanel.Controls.Add(this.AlertLightLabel);
            this.LightPanel.Controls.Add(this.AlertLightClearButton);
            this.LightPanel.Controls.Add(this.AlertLightPictureBox);
            this.LightPanel.Controls.Add(this.WarningLightLabel);
            this.LightPanel.Controls.Add(this.CautionLightLabel);
            this.LightPanel.Controls.Add(this.WarningLightClearButton);
            this.LightPanel.Controls.Add(this.CautionLightClearButton);
            this.LightPanel.Controls.Add(this.WarningLightPictureBox);
            this.LightPanel.Controls.Add(this.CautionLightPictureBox);
            this.LightPanel.Controls.Add(this.ClearAllButton);
            this.LightPanel.Location = new System.Drawing.Point(0, 0);
            this.LightPanel.Name = "LightPanel";
            this.LightPanel.Size = new System.Drawing.Size(140, 493);
            this.LightPanel.TabIndex = 7;
            // 
            // AlertLightLabel
            // 
            this.AlertLightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlertLightLabel.Location = new System.Drawing.Point(18, 2);
            this.AlertLightLabel.Name = "AlertLightLabel";
            this.AlertLightLabel.Size = new System.Drawing.Size(92, 17);
            this.AlertLightLabel.TabIndex = 7;
            this.AlertLightLabel.Text = "Alert";
            this.AlertLightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AlertLightClearButton
            // 
            this.AlertLightClearButton.Location = new System.Drawing.Point(8, 115);
            this.AlertLightClearButton.Name = "AlertLightClearButton";
            this.AlertLightClearButton.Size = new System.Drawing.Size(118, 35);
            this.AlertLightClearButton.TabIndex = 6;
            this.AlertLightClearButton.Text = "Mute local alert";
            this.AlertLightClearButton.UseVisualStyleBackColor = true;
            this.AlertLightClearButton.Click += new System.EventHandler(this.AlertLightClearButton_Click);
            // 
            // AlertLightPictureBox
            // 
            this.AlertLightPictureBox.Image = global::LW_Client300.Properties.Resources.LampGreyOn;
            this.AlertLightPictureBox.Location = new System.Drawing.Point(21, 22);
            this.AlertLightPictureBox.Name = "AlertLightPictureBox";
            this.AlertLightPictureBox.Size = new System.Drawing.Size(92, 92);
            this.AlertLightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.AlertLightPictureBox.TabIndex = 5;
            this.AlertLightPictureBox.TabStop = false;
            // 
            // WarningLightLabel
            // 
            this.WarningLightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WarningLightLabel.Location = new System.Drawing.Point(21, 150);
            this.WarningLightLabel.Name = "WarningLightLabel";
            this.WarningLightLabel.Size = new System.Drawing.Size(92, 17);
            this.WarningLightLabel.TabIndex = 4;
            this.WarningLightLabel.Text = "Warning";
            this.WarningLightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CautionLightLabel
            // 
            this.CautionLightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CautionLightLabel.Location = new System.Drawing.Point(21, 298);
            this.CautionLightLabel.Name = "CautionLightLabel";
            this.CautionLightLabel.Size = new System.Drawing.Size(92, 17);
            this.CautionLightLabel.TabIndex = 4;
            this.CautionLightLabel.Text = "Caution";
            this.CautionLightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WarningLightClearButton
            // 
            this.WarningLightClearButton.Location = new System.Drawing.Point(8, 263);
            this.WarningLightClearButton.Name = "WarningLightClearButton";
            this.WarningLightClearButton.Size = new System.Drawing.Size(118, 35);
            this.WarningLightClearButton.TabIndex = 3;
            this.WarningLightClearButton.Text = "Mute local warning";
            this.WarningLightClearButton.UseVisualStyleBackColor = true;
            this.WarningLightClearButton.Click += new System.EventHandler(this.WarningLightClearButton_Click);
            // 
            // CautionLightClearButton
            // 
            this.CautionLightClearButton.Location = new System.Drawing.Point(8, 411);
            this.CautionLightClearButton.Name = "CautionLightClearButton";
            this.CautionLightClearButton.Size = new System.Drawing.Size(118, 35);
            this.CautionLightClearButton.TabIndex = 3;
            this.CautionLightClearButton.Text = "Mute local caution";
            this.CautionLightClearButton.UseVisualStyleBackColor = true;
            this.CautionLightClearButton.Click += new System.EventHandler(this.CautionLightClearButton_Click);
            // 
            // WarningLightPictureBox
            // 
            this.WarningLightPictureBox.Image = global::LW_Client300.Properties.Resources.LampGreyOn;
            this.WarningLightPictureBox.Location = new System.Drawing.Point(21, 170);
            this.WarningLightPictureBox.Name = "WarningLightPictureBox";
            this.WarningLightPictureBox.Size = new System.Drawing.Size(92, 92);
            this.WarningLightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.WarningLightPictureBox.TabIndex = 0;
            this.WarningLightPictureBox.TabStop = false;
            // 
            // CautionLightPictureBox
            // 
            this.CautionLightPictureBox.Image = global::LW_Client300.Properties.Resources.LampGreyOn;
            this.CautionLightPictureBox.Location = new System.Drawing.Point(21, 318);
            this.CautionLightPictureBox.Name = "CautionLightPictureBox";
            this.CautionLightPictureBox.Size = new System.Drawing.Size(92, 92);
            this.CautionLightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.CautionLightPictureBox.TabIndex = 0;
            this.CautionLightPictureBox.TabStop = false;
            // 
            // ClearAllButton
            // 
            this.ClearAllButton.Location = new System.Drawing.Point(8, 454);
            this.ClearAllButton.Name = "ClearAllButton";
            this.ClearAllButton.Size = new System.Drawing.Size(118, 35);
            this.ClearAllButton.TabIndex = 2;
            this.ClearAllButton.Text = "Clear All";
            this.ClearAllButton.UseVisualStyleBackColor = true;
            this.ClearAllButton.Click += new System.EventHandler(this.ClearAllButton_Click);
            // 
            // ClientSettingsTabPage
            // 
            this.ClientSettingsTabPage.AutoScroll = true;
            this.ClientSettingsTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSettingsTabPage.Controls.Add(this.LanguageGroupBox);
            this.ClientSettingsTabPage.Controls.Add(this.AutoStartGroupBox);
            this.ClientSettingsTabPage.Controls.Add(this.UnitsGroupBox);
            this.ClientSettingsTabPage.Controls.Add(this.FlashDisplaySettingsGroupBox);
            this.ClientSettingsTabPage.Controls.Add(this.LocalWarningAndAlertSettingsGroupBox);
            this.ClientSettingsTabPage.Controls.Add(this.ExportDataGroupBox);
            this.ClientSettingsTabPage.Location = new System.Drawing.Point(4, 22);
            this.ClientSettingsTabPage.Name = "ClientSettingsTabPage";
            this.ClientSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.ClientSettingsTabPage.Size = new System.Drawing.Size(1232, 609);
            this.ClientSettingsTabPage.TabIndex = 1;
            this.ClientSettingsTabPage.Text = "User Settings";
            // 
            // LanguageGroupBox
            // 
            this.LanguageGroupBox.Controls.Add(this.SaveLanguageButton);
            this.LanguageGroupBox.Controls.Add(this.LanguageComboBox);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();

        }
    }
}
