/*
 * Part of the main form class. It builds the default translation table for the administrator tab,
 * copies translated text onto that tab's controls, and picks the startup language. It wraps the
 * caution, warning and alert lamp flags so they depend on the BTD connection and the licence. It
 * also implements the message actions called as each BTD or server message arrives. Most actions
 * return at once when LicenceActivated is false. The others update shared form state such as
 * BTDConnected, GoodBTDStatusReceived and the lamp flags, then call display refreshes and the
 * matching BTDSeqCheck step. Every action returns true.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.RawCommands;

namespace LW_Client300
{
    public partial class LWClient300 : Form, BRATEVEL.BTD.Common.IFormAlignment, BRATEVEL.BTD.AnyClient.IMessageActions
    {

        /// <summary>
        /// Registers each administrator-tab string under a tag, with a default taken from the
        /// control's current Text or from a literal. The middle argument is either empty or a short
        /// label such as "Activity Log". The languageTagPrefix field is switched to
        /// LTPAdministratorTab300 around some entries and set back straight after. Those entries
        /// are stored under the 300 prefix, so SetAdministratorTabLanguageStrings must read them
        /// with TranslateAdministratorTab300 to match.
        /// </summary>
        void AddAdministratorTabDefaultTranslations()
        {
            // sets the default languages for the administrator tab
            languageTagPrefix = LTPAdministratorTab;
            // Defaults copied from a control's Text only hold the designer text while
            // SetAdministratorTabLanguageStrings has not yet overwritten that Text. If this ran
            // afterwards, the stored defaults would be whatever text was last shown.
            AddDefaultTranslation("adminTab", "", AdministratorTabPage.Text);
            AddDefaultTranslation("DiagnosticsGroupBox", "", DiagnosticsGroupBox.Text);

            AddDefaultTranslation("dfOffsetBox", "", DirectionFinderOffsetGroupBox.Text);
            AddDefaultTranslation("set", "", DirectionFinderOffsetSetButton.Text);
            AddDefaultTranslation("dfOffsetLabel", "", DirectionFinderOffsetLabel.Text);
            AddDefaultTranslation("relayTestBox", "", RelayTestGroupBox.Text);
            AddDefaultTranslation("resetDefaultsBox", "", ResetDefaultsGroupBox.Text);
            AddDefaultTranslation("resetFactoryButton", "", ResetToFactoryDefaultsButton.Text);
            // Only the one entry after this line goes under the 300 prefix. Any entry added before
            // the prefix is switched back would also be filed under it.
            languageTagPrefix = LTPAdministratorTab300;
            AddDefaultTranslation("resetDefaultsLabel", "", ResetDefaultsLabel.Text);
            languageTagPrefix = LTPAdministratorTab;
            AddDefaultTranslation("adminSettings", "", AdministratorSettingsGroupBox.Text);
            AddDefaultTranslation("logOff", "", AdministratorLogOffButton.Text);
            AddDefaultTranslation("changePassword", "", ChangePasswordButton.Text);
            AddDefaultTranslation("autoAdmin", "", AutoAdministratorEnableCheckBox.Text);

            AddDefaultTranslation("siteCorrection", "", SiteCorrectionFactorGroupBox.Text);
            AddDefaultTranslation("scfCalculate", "", SCFCalculateRadioButton.Text);
            AddDefaultTranslation("scfSet", "", SCFSetRadioButton.Text);
            AddDefaultTranslation("reportedDist", "", SCFReportedDistanceLabel.Text);
            AddDefaultTranslation("actualDist", "", SCFActualDistanceLabel.Text);

            AddDefaultTranslation("operatingMode", "", OperatingModeGroupBox.Text);
            AddDefaultTranslation("operatingModeDesc", "", OperatingModeDescriptionLabel.Text);
            AddDefaultTranslation("flashWarningSettings", "", FlashWarningSettingsGroupBox.Text);
            AddDefaultTranslation("delayPeriod", "", FlashWarningDelayPeriodLabel.Text);
            AddDefaultTranslation("update", "", UpdateFlashWarningButton.Text);
            AddDefaultTranslation("flashes", "", FlashWarningDistantRangeUnitLabel.Text);
            AddDefaultTranslation("dRange", "", FlashWarningDistantRangeLabel.Text);
            AddDefaultTranslation("vRange", "", FlashWarningVicinityRangeLabel.Text);
            AddDefaultTranslation("relaySettings", "", RelaySettingsGroupBox.Text);
            AddDefaultTranslation("cautionPersPeriod", "", CautionPersistencePeriod2Label.Text);
            AddDefaultTranslation("warningPersPeriod", "", WarningPersistencePeriod2Label.Text);
            AddDefaultTranslation("silenceRelays", "", SilenceRelayLabel.Text);
            // Controls registered as objects rather than by tag are read back with
            // ControlTranslate in SetAdministratorTabLanguageStrings, so the two lists must name
            // the same controls.
            AddDefaultControlTranslation(SensitivitiesGroupBox, "");

            AddDefaultControlTranslation(UpdateSensitivitiesButton, "");
            AddDefaultControlTranslation(DirectionFinderAmplitudeLabel, "");
            AddDefaultControlTranslation(PrecipitationChargeLabel, "");
            AddDefaultControlTranslation(StrongElectricFieldLabel, "");
            AddDefaultControlTranslation(LightningStrengthLabel, "");
            AddDefaultControlTranslation(LightningRatioLabel, "");
            AddDefaultTranslation("mapSettings", "", MapGroupBox.Text);
            AddDefaultTranslation("longitude", "", LongitudeLabel.Text);
            AddDefaultTranslation("latitude", "", LatitudeLabel.Text);
            languageTagPrefix = LTPAdministratorTab300;
            AddDefaultTranslation("bsTime", "", BTDTimeGroupBox.Text);
            AddDefaultTranslation("setTimeInst", "", BTDTimeLabel.Text);
            languageTagPrefix = LTPAdministratorTab;
            AddDefaultTranslation("setTime", "", SetBTDTimeButton.Text);
            AddDefaultTranslation("rangeSettings", "", RangesSettingsGroupBox.Text);
            // Literal defaults for dialog and status messages that belong to no control. They are
            // looked up by these tags where the messages are shown, for example "mapUpdated" in
            // ActionLOCATION and "loginFailed" in ActionADMINREJECT.
            AddDefaultTranslation("loginFailed", "", "Login Failed");
            AddDefaultTranslation("alreadyAdmin", "", "There is already an administrator connected to the server.");
            AddDefaultTranslation("adminTabDisabled", "", "Administrator tab can only be accessed when connected to the server");
            AddDefaultTranslation("ServerAdministratorLoginDialogCaption", "", "Server Administrator Login");
            languageTagPrefix = LTPAdministratorTab300;
            AddDefaultTranslation("configUpdated", "", "The BTD-300 configuration has been updated");
            languageTagPrefix = LTPAdministratorTab;
            AddDefaultTranslation("RelayTestsStillActive", "", "Relay Tests Still Active");
            AddDefaultTranslation("StartSampling", "", "Start Sampling");
            AddDefaultTranslation("ServerBusy", "", "Server Busy. Try again shortly");
            AddDefaultTranslation("BTDCommandDidNotComplete", "", "BTD command did not complete properly. Trying again may succeed.");
            AddDefaultTranslation("ServerCommandDidNotComplete", "", "Server command did not complete properly. Trying again may succeed.");
            AddDefaultTranslation("SiteCharacterisationDidNotComplete", "", "Site characterisation failed to complete.");
            languageTagPrefix = LTPAdministratorTab300;
            AddDefaultTranslation("timeSync", "", "BTD-300 time out of sync!");
            languageTagPrefix = LTPAdministratorTab;
            AddDefaultTranslation("ChangePasswordDialogCaption", "", "Change Administrator Password");
            AddDefaultTranslation("adminLogOff", "", "Administrator Log Off");
            AddDefaultTranslation("PasswordUpdatedOK", "", "Password Updated OK");

            // The middle argument on these two entries labels where the value text is used. It
            // does not change the tag.
            AddDefaultTranslation("CurrentSCF", "SCF Value Label", "Current SCF");
            AddDefaultTranslation("NewSCF", "SCF Value Label", "New SCF");
            // One entry per distance unit. Each limit appears only in the default text, so
            // changing a limit elsewhere does not change these messages.
            AddDefaultTranslation("reportedLargeKM", "", "The reported distance must be less than 35km");
            AddDefaultTranslation("reportedLargeMiles", "", "The reported distance must be less than 22 miles");
            AddDefaultTranslation("ReportedLargeNM", "", "The reported distance must be less than 19 NM");
            AddDefaultTranslation("scfNumbers", "", "Please enter positive whole numbers in the actual and reported boxes");
            AddDefaultTranslation("scfError", "", "Values entered are out of limits, reported distance must be within 50% and 200% of actual distance");
            AddDefaultTranslation("badSCF", "", "The calculated SCF is out of limits");
            AddDefaultTranslation("scfValueError", "", "The SCF Value entered is invalid or out of limits, SCF must be > 0.01 and < 100");
            AddDefaultTranslation("scfAck", "", "The site correction factor has been changed");
            AddDefaultTranslation("mapCoordsBad", "", "The coordinates entered don't match the required format");
            AddDefaultTranslation("mapUpdated", "", "The map coordinates have been updated.");
            AddDefaultTranslation("defaultsSet", "", "Settings have been set to factory defaults");
            languageTagPrefix = LTPAdministratorTab300;
            // The four FTUClose lines are filed under the 300 prefix and must be read through the
            // 300 lookup.
            AddDefaultTranslation("FTUClose1", "", "FTU Test Mode is active.");
            AddDefaultTranslation("FTUClose2", "", "The BTD-300 is currently NOT configured for normal operation.");
            AddDefaultTranslation("FTUClose3", "", "Press Cancel and stop the FTU Test Mode before closing the client.");
            AddDefaultTranslation("FTUClose4", "", "If you still want to exit now by pressing OK, you must write down the following values now so they can be restored to the BTD at a later date.");
            languageTagPrefix = LTPAdministratorTab;
            AddDefaultTranslation("StartFTUActivity", "Activity Log", "Starting FTU Test Mode");
            AddDefaultTranslation("StopFTUActivity", "Activity Log", "Stopping FTU Test Mode");
            AddDefaultTranslation("StopFTUTest", "FTU Test Button", "Stop FTU Test Mode");
            AddDefaultTranslation("StartFTUTest", "FTU Test Button", "Start FTU Test Mode");
            AddDefaultTranslation("FTUTestInit", "Diagnostics Status Label", "Initialising FTU Test Mode, Please Wait");
            AddDefaultTranslation("FTURunning", "Diagnostics Status Label", "FTU Test Mode Active");
            AddDefaultTranslation("FTUStopping", "Diagnostics Status Label", "Stopping FTU Test Mode, Please Wait");
            AddDefaultTranslation("FTUStopped", "Diagnostics Status Label", "FTU Test Mode Not Active");
            AddDefaultTranslation("PerformSiteCharacteristicsButton", "", "Perform Site Characteristics");
            AddDefaultTranslation("SiteCharacteristicsRunning", "Diagnostics Status Label & Activity Log", "Site Characteristics Running");
            AddDefaultTranslation("SiteCharacteristicsComplete", "Diagnostics Status Label & Activity Log", "Site Characteristics Complete");
            AddDefaultTranslation("SiteCharacteristicsFailedToComplete", "Diagnostics Status Label & Activity Log", "Site Characteristics Failed to Complete");
            // The tag here is the control's Name property, so renaming the control in the designer
            // changes the tag its translation is stored under.
            AddDefaultTranslation(SaveDiagnosticFileButton.Name, "", SaveDiagnosticFileButton.Text);
            AddDefaultTranslation(LoadParameterFileButton.Name, "", LoadParameterFileButton.Text);
            AddDefaultTranslation("BTDParametersFileRunning", "Diagnostics Status Label & Activity Log", "BTD Parameters File Running");
            AddDefaultTranslation("BTDParametersFileComplete", "Diagnostics Status Label & Activity Log", "BTD Parameters File Complete");
            AddDefaultTranslation("BTDParametersFileFailedToComplete", "Diagnostics Status Label & Activity Log", "BTD Parameters File Failed to Complete");
            AddDefaultTranslation("BTDDiagnosticsRunning", "Diagnostics Status Label & Activity Log", "BTD Diagnostics Running");
            AddDefaultTranslation("BTDDiagnosticsComplete", "Diagnostics Status Label & Activity Log", "BTD Diagnostics Complete");
            AddDefaultTranslation("BTDDiagnosticsFailedToComplete", "Diagnostics Status Label & Activity Log", "BTD Diagnostics Failed to Complete");
            languageTagPrefix = LTPAdministratorTab300;
            AddDefaultTranslation("timeSet", "", "BTD-300 time set to the time of this machine");
            languageTagPrefix = LTPAdministratorTab;
            AddDefaultTranslation("dFOffsetUpdated", "", "Direction Finder Offset Updated");
        }

        /// <summary>
        /// Pushes the current language into the administrator tab controls. It uses three lookups:
        /// TranslateAdministratorTab for admin-tab tags, TranslateAdministratorTab300 for the
        /// entries filed under the 300 prefix, and GenericTranslate for shared words.
        /// languageTagPrefix is reset first and left at the admin-tab prefix. The 300 entries are
        /// reached through their own lookup rather than by switching the prefix.
        /// </summary>
        void SetAdministratorTabLanguageStrings()
        {
            languageTagPrefix = LTPAdministratorTab;
            AdministratorTabPage.Text = TranslateAdministratorTab("adminTab");
            DiagnosticsGroupBox.Text = TranslateAdministratorTab("DiagnosticsGroupBox");

            DirectionFinderOffsetGroupBox.Text = TranslateAdministratorTab("dfOffsetBox");
            DirectionFinderOffsetSetButton.Text = TranslateAdministratorTab("set");
            DirectionFinderOffsetLabel.Text = TranslateAdministratorTab("dfOffsetLabel");
            RelayTestGroupBox.Text = TranslateAdministratorTab("relayTestBox");
            // The lamp test labels use shared generic words rather than admin-tab entries.
            AlertTestLabel.Text = GenericTranslate("Alert");
            WarningTestLabel.Text = GenericTranslate("Warning");
            CautionTestLabel.Text = GenericTranslate("Caution");
            ResetDefaultsGroupBox.Text = TranslateAdministratorTab("resetDefaultsBox");
            ResetToFactoryDefaultsButton.Text = TranslateAdministratorTab("resetFactoryButton");
            // resetDefaultsLabel was registered under the 300 prefix, hence the 300 lookup.
            ResetDefaultsLabel.Text = TranslateAdministratorTab300("resetDefaultsLabel");

            AdministratorSettingsGroupBox.Text = TranslateAdministratorTab("adminSettings");
            AdministratorLogOffButton.Text = TranslateAdministratorTab("logOff");
            ChangePasswordButton.Text = TranslateAdministratorTab("changePassword");
            // The label reuses the change-password dialog caption as its text.
            ChangePasswordLabel.Text = TranslateAdministratorTab("ChangePasswordDialogCaption");
            AutoAdministratorEnableCheckBox.Text = TranslateAdministratorTab("autoAdmin");

            SiteCorrectionFactorGroupBox.Text = TranslateAdministratorTab("siteCorrection");
            SCFCalculateRadioButton.Text = TranslateAdministratorTab("scfCalculate");
            SCFSetRadioButton.Text = TranslateAdministratorTab("scfSet");
            SCFReportedDistanceLabel.Text = TranslateAdministratorTab("reportedDist");
            SCFActualDistanceLabel.Text = TranslateAdministratorTab("actualDist");
            // The single "update" tag is shared by every Update button on the tab: site
            // correction, flash warning, relay options, map and range.
            UpdateSiteCorrectionButton.Text = TranslateAdministratorTab("update");


            OperatingModeGroupBox.Text = TranslateAdministratorTab("operatingMode");
            StopBTDSamplingButton.Text = GenericTranslate("Stop");
            StartBTDSamplingButton.Text = GenericTranslate("Start");
            OperatingModeDescriptionLabel.Text = TranslateAdministratorTab("operatingModeDesc");
            FlashWarningSettingsGroupBox.Text = TranslateAdministratorTab("flashWarningSettings");
            FlashWarningDelayPeriodLabel.Text = TranslateAdministratorTab("delayPeriod");
            FlashWarningDelayPeriodUnitLabel.Text = GenericTranslate("Minutes");
            UpdateFlashWarningButton.Text = TranslateAdministratorTab("update");
            FlashWarningDistantRangeUnitLabel.Text = TranslateAdministratorTab("flashes");
            // Both range unit labels use the same "flashes" entry.
            FlashWarningVicinityRangeUnitLabel.Text = TranslateAdministratorTab("flashes");
            FlashWarningDistantRangeLabel.Text = TranslateAdministratorTab("dRange");
            FlashWarningVicinityRangeLabel.Text = TranslateAdministratorTab("vRange");
            RelaySettingsGroupBox.Text = TranslateAdministratorTab("relaySettings");
            CautionPersistencePeriod2Label.Text = TranslateAdministratorTab("cautionPersPeriod");
            CautionPersistencePeriod2UnitLabel.Text = GenericTranslate("Minutes");
            WarningPersistencePeriod2Label.Text = TranslateAdministratorTab("warningPersPeriod");
            WarningPersistencePeriod2UnitLabel.Text = GenericTranslate("Minutes");
            SilenceRelayLabel.Text = TranslateAdministratorTab("silenceRelays");
            UpdateRelayOptionsButton.Text = TranslateAdministratorTab("update");

            // Controls registered through AddDefaultControlTranslation are translated from the
            // control object itself.
            ControlTranslate(SensitivitiesGroupBox);
            ControlTranslate(SensitivitiesGroupBox);
            ControlTranslate(UpdateSensitivitiesButton);
            ControlTranslate(DirectionFinderAmplitudeLabel);
            ControlTranslate(PrecipitationChargeLabel);
            ControlTranslate(StrongElectricFieldLabel);
            ControlTranslate(LightningStrengthLabel);
            ControlTranslate(LightningRatioLabel);

            MapGroupBox.Text = TranslateAdministratorTab("mapSettings");
            LongitudeLabel.Text = TranslateAdministratorTab("longitude");
            LatitudeLabel.Text = TranslateAdministratorTab("latitude");
            UpdateMapSettingsButton.Text = TranslateAdministratorTab("update");

            // bsTime, timeSync and setTimeInst were filed under the 300 prefix. setTime on the
            // next line was not.
            BTDTimeGroupBox.Text = TranslateAdministratorTab300("bsTime");
            // The sync label is given the out-of-sync message text.
            BTDTimeSyncLabel.Text = TranslateAdministratorTab300("timeSync");
            BTDTimeLabel.Text = TranslateAdministratorTab300("setTimeInst");
            SetBTDTimeButton.Text = TranslateAdministratorTab("setTime");
            RangesSettingsGroupBox.Text = TranslateAdministratorTab("rangeSettings");
            // The range labels use shared generic range names.
            FarDistantLabel.Text = GenericTranslate("FarDistant");
            NearDistantLabel.Text = GenericTranslate("NearDistant");
            VicinityLabel.Text = GenericTranslate("Vicinity");
            OverheadLabel.Text = GenericTranslate("Overhead");
            UpdateRangeButton.Text = TranslateAdministratorTab("update");
        }

        void AddDefaultGeneralTranslationsLWC()
        {
        }

        private void SetGeneralLanguageStrings()
        {

        }


        /// <summary>
        /// Select the language to run the client in at startup
        /// </summary>
        /// 
        private void SelectStartupLanguage()
        {
            // Both sides are upper-cased, so "currentuiculture" in any case matches. The native
            // name is cut at its first '(' to drop the region part, so "English (United Kingdom)"
            // becomes "English". A name with no '(' is kept whole, trimmed.
            if (StartupLanguageName.ToUpper() == "CurrentUICulture".ToUpper())
            {
                string currentUILanguage = System.Globalization.CultureInfo.CurrentUICulture.NativeName;
                string[] items = currentUILanguage.Trim().Split('(');
                client300Configuration.Language = items[0].Trim();
            }
            else if (StartupLanguageName.ToUpper() == "CurrentCulture".ToUpper())
            {
                // Same as the branch above, but based on the formatting culture instead of the UI
                // culture.
                string currentLanguage = System.Globalization.CultureInfo.CurrentCulture.NativeName;
                string[] items = currentLanguage.Trim().Split('(');
                client300Configuration.Language = items[0].Trim();
            }
            else
            {
                // Any other value is taken as the language name exactly as given.
                client300Configuration.Language = StartupLanguageName;
            }
        }

        #region Properties that enforce disabling of tabs etc

        /// <summary>
        /// The getter ANDs the stored flag with LicenceActivated, so it reads false without a
        /// licence whatever was stored. The setter stores false whenever BTDConnected is false,
        /// ignoring the value passed. For example, setting true while disconnected leaves the lamp
        /// off.
        /// </summary>
        public bool AlertActive
        {
            get
            {
                return _AlertActive && LicenceActivated;
            }
            set
            {
                if (BTDConnected)
                    _AlertActive = value;
                else
                    _AlertActive = false;
                // The check box shows the stored flag, not the getter result. Without a licence it
                // can be ticked while AlertActive reads false.
                OverrideAlertCheckBox.Checked = _AlertActive;
            }
        }

        /// <summary>
        /// Same gating as AlertActive: licence on read, BTD connection on write. The result is
        /// mirrored to OverrideWarningCheckBox.
        /// </summary>
        public bool WarningActive
        {
            get
            {
                return _WarningActive && LicenceActivated;
            }
            set
            {
                if (BTDConnected)
                    _WarningActive = value;
                else
                    _WarningActive = false;
                OverrideWarningCheckBox.Checked = _WarningActive;
            }
        }

        /// <summary>
        /// Same gating as AlertActive, mirrored to OverrideCautionCheckBox.
        /// </summary>
        public bool CautionActive
        {
            get
            {
                return _CautionActive && LicenceActivated;
            }
            set
            {
                if (BTDConnected)
                    _CautionActive = value;
                else
                    _CautionActive = false;
                OverrideCautionCheckBox.Checked = _CautionActive;
            }
        }


        #endregion

        #region Messenger interface actions

        /// <summary>
        /// Returns a reference to the field itself, so callers read and write btdConfiguration in
        /// place rather than a copy of the struct.
        /// </summary>
        public ref BTDInfoStruct GetBtdConfiguration()
        {
            return ref btdConfiguration;
        }

        /// <summary>
        /// Reference return: writes through it change systemStatus directly.
        /// </summary>
        public ref StatusInfoStruct GetSystemStatus()
        {
            return ref systemStatus;
        }

        /// <summary>
        /// Reference return: writes through it change selftestResults directly.
        /// </summary>
        public ref SelftestInfoStruct GetSelftestResults()
        {
            return ref selftestResults;
        }

        /// <summary>
        /// Forwards the good-message notice to the server object.
        /// </summary>
        public void GoodMessageReceived()
        {
            _lWServer.GoodMessageReceived();
        }

        /// <summary>
        /// Not gated by the licence. BTDConnected is set first, so the lamp setters and the
        /// refreshes that follow run against the new connection state.
        /// </summary>
        public bool ActionBTDCONFIG(bool btdConnected)
        {

            BTDConnected = btdConnected;

            // Acknowledges the completed connection to the server before this client refreshes its
            // own display.
            _lWServer.ServerConnectComplete();    // now aknowledge to other clients

            UpdateStatusAdminTab();
            // Uses relayMode from btdConfiguration, the same struct exposed by reference through
            // GetBtdConfiguration.
            UpdateStatusRelayMode(btdConfiguration.relayMode);
            UpdateStatusDF();
            SetAdminControls();
            BTDSeqCheckConfig();
            FlashMapPictureBox.Invalidate();
            CheckMapFile();
            SetLabels();
            return true;
        }





        /// <summary>
        /// Updates the display based on the status
        /// </summary>
        public bool ActionSTATUS(DateTime msgTime)
        {
            // Without a licence the status is ignored but still reported as handled by returning
            // true.
            if (!LicenceActivated)
                return true;

            // Records that a valid status arrived. ActionNFDATA and ActionFDATA set the same flag.
            GoodBTDStatusReceived = true;

            // msgTime is the BTD's own time stamp and is compared against this machine's clock.
            CheckBTDTime(msgTime);
            UpdateStatusDF();
            UpdateSystemStatusDialogFull();
            BTDSeqCheckGetSelftest();
            return true;
        }


        /// <summary>
        /// updates the display based on the data
        /// </summary>
        public bool ActionNFDATA(DateTime msgTime, Int32 cautionState, Int32 warningState, Int32 alertState)
        {
            if (!LicenceActivated)
                return true;
            GoodBTDStatusReceived = true;

            CheckBTDTime(msgTime);
            // When the override box is ticked, server states are ignored and the lamps keep their
            // current values. A state of exactly 1 turns a lamp on and any other value turns it
            // off. For example, states 0, 1, 0 leave only WarningActive set, and only if
            // BTDConnected is true.
            if (!OverrideServerStatesCheckBox.Checked)
            {
                CautionActive = (cautionState == 1);
                WarningActive = (warningState == 1);
                AlertActive = (alertState == 1);
            }

            // Lamp display is re-evaluated even when the override kept the states unchanged.
            CheckAlertAndWarningStates(statusLampsToggle);

            UpdateStatusDF();
            UpdateSystemStatusDialog();
            return true;
        }
        /// <summary>
        /// updates status based on the flashes returned
        /// </summary>
        /// <param name="flashes"></param>
        public bool ActionFDATA(DateTime msgTime, Int32 warningFlags, FlashInfoStruct[] flashes, Int32 cautionState, Int32 warningState, Int32 alertState)
        {
            if (!LicenceActivated)
                return true;
            GoodBTDStatusReceived = true;

            CheckBTDTime(msgTime);
            UpdateSystemStatusDialog();

            // Only flashes within the outer range are kept. With OuterRange 30, a flash at 30 is
            // processed and one at 31 is dropped. An empty array adds nothing. The array must not
            // be null, since Length is read without a check.
            for (int i = 0; i < flashes.Length; i++)
            {
                if (flashes[i].flashDistance <= btdConfiguration.OuterRange)
                {
                    // The entry is stamped with PC time before it is handed on, as the flash
                    // processor ages flashes by PC time.
                    flashes[i].flashTime = PCTime();
                    // SetAlertWarning is handed to the flash processor as a callback.
                    _flashProc.AddFlash(flashes[i], SetAlertWarning);
                    // The activity log entry is made after the time stamp, so it carries PC time.
                    AddFlashToActivityLog(flashes[i], warningFlags);
                }
            }
            // activity log
            if ((warningFlags & (Int32)FlashTypeMasks.StrongElectricFieldFlashMask) != 0) // strong elec only warning
                ActivityText(GenericTranslate("Warning") + " - " + TranslateMainTab("strongElec") + ": " + msgTime.ToShortDateString() + " " + msgTime.ToLongTimeString());
            if ((warningFlags & (Int32)FlashTypeMasks.PrecipitationFlashMask) != 0) // charged rain only
                if (BTDModel.Model == BTDModel.SensorModels.BTD300)                 // format the type of charged rain alert to suit model of BTD connected
                    ActivityText(GenericTranslate("Caution") + " - " + TranslateMainTab("chargedRain") + ": " + msgTime.ToShortDateString() + " " + msgTime.ToLongTimeString()); // includes precipitation charge
                else
                    ActivityText(GenericTranslate("Warning") + " - " + TranslateMainTab("chargedRain") + ": " + msgTime.ToShortDateString() + " " + msgTime.ToLongTimeString());  // charged flash type
            if ((warningFlags & (Int32)FlashTypeMasks.BothWarningFlashMask) != 0) // both strong elec and charged flash triggered
                ActivityText(GenericTranslate("Warning") + " - " + TranslateMainTab("strongElec") + " & " + TranslateMainTab("chargedRain") + ": " + msgTime.ToShortDateString() + " " + msgTime.ToLongTimeString());

            if (!OverrideServerStatesCheckBox.Checked)
            {
                CautionActive = (cautionState == 1);
                WarningActive = (warningState == 1);
                AlertActive = (alertState == 1);
            }
            else
            {
                // With the override ticked, any of the three warning bits turns WarningActive on
                // and records the PC time of that flash. Caution and alert are left unchanged.
                if ((warningFlags & ((Int32)FlashTypeMasks.StrongElectricFieldFlashMask | (Int32)FlashTypeMasks.PrecipitationFlashMask | (Int32)FlashTypeMasks.BothWarningFlashMask)) != 0)
                {
                    _lastFakeWarningFlashTime = PCTime();
                    WarningActive = true; // fake a warning light on flash, since no alert info from BTD
                }
            }
            CheckAlertAndWarningStates(statusLampsToggle);
            UpdateStatusDF();
            return true;
        }

        /// <summary>
        /// updates the warning status lamps
        /// </summary>
        public bool ActionWARNING(Int32 cautionState, Int32 warningState, Int32 alertState)
        {
            // Unlike the data actions, this neither sets GoodBTDStatusReceived nor checks the BTD
            // time.
            if (!LicenceActivated)
                return true;

            if (!OverrideServerStatesCheckBox.Checked)
            {
                CautionActive = (cautionState == 1);
                WarningActive = (warningState == 1);
                AlertActive = (alertState == 1);
            }

            CheckAlertAndWarningStates(statusLampsToggle);

            return true;
        }

        /// <summary>
        /// allows diagnostic file to monitor ack responses
        /// </summary>
        /// <param name="clientCommandName"></param>
        /// <param name="commandResult"></param>
        public bool ActionBTDCommandACK(string clientCommandName, string commandResult, string extraInfo)
        {
            // Acks are acted on only while administrator mode is enabled. Result strings are
            // matched exactly, including case.
            if (!LicenceActivated)
                return true;
            if (adminEnabled)
            {
                switch (commandResult)
                {
                    case "SUCCESS":
                        // Only a successful ack advances the BTD command sequence. Every other
                        // result is just written to the direction-finder debug stream.
                        BTDSeqCheckAck(clientCommandName);
                        break;
                    case "NOTALLOWED":
                        _swDebugLogFile.Write("Ack from BTD: bad mode", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "BADCMD":
                        _swDebugLogFile.Write("Ack from BTD: bad command", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "BADVALUE":
                        _swDebugLogFile.Write("Ack from BTD: bad value", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "TOOLONG":
                        _swDebugLogFile.Write("Ack from BTD: command too long", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "BADPARAMS":
                        _swDebugLogFile.Write("Ack from BTD: bad number of params", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "TIMEOUT":
                        _swDebugLogFile.Write("Ack from BTD: partial command timeout", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "COMMERR":
                        _swDebugLogFile.Write("Ack from BTD: comms error", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    case "DF-DISABLED":
                        _swDebugLogFile.Write("Ack from BTD: DF disabled", DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                    default:
                        // Any result string not listed is logged with its raw text.
                        _swDebugLogFile.Write("Ack from BTD, unknown result status: " + commandResult, DebugLogFileWriter.Streams.BratevelDebugDF);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Allows site characteristic data to be sent to diagnostic file
        /// </summary>
        /// <param name="sitePrimaryOffset"></param>
        /// <param name="siteSecondaryOffset"></param>
        public bool ActionSite(int sitePrimaryOffset, int siteSecondaryOffset, int siteTertiaryOffset)
        {
            if (!LicenceActivated)
                return true;
            // The three offsets go to the debug log before the site step of the sequence is
            // checked.
            _swDebugLogFile.Write(string.Format("Site Primary Offset: {0}, Site Secondary Offset: {1}, Site Tertiary Offset: {2}.", sitePrimaryOffset, siteSecondaryOffset, siteTertiaryOffset));
            BTDSeqCheckSite();
            return true;
        }

        public bool ActionREAD(System.String messageParams)
        {
            if (!LicenceActivated)
                return true;
            // The raw parameter string is passed on unparsed.
            AddRead(messageParams);
            return true;
        }


        /// <summary>
        /// tidy up once replay complete
        /// </summary>
        public bool ActionREADEND()
        {
            if (!LicenceActivated)
                return true;
            // The end marker means two things. If replay data was being read, the client switches
            // to replaying. Otherwise the read data is saved to file.
            if (ReadingReplayData)
            {
                // new DateTime() is DateTime.MinValue, so the replay clock starts at 0001-01-01
                // until a time is found.
                _replayCurrentTime = new DateTime();
                ReadingReplayData = false;
                ReplayingData = true;
                ReplayTimeLabel.Text = "Not yet found";
            }
            else
            {
                SaveFile();
            }
            return true;
        }


        /// <summary>
        /// Connection lost to the BTD - clean up any indications
        /// </summary>
        /// <returns></returns>
        public bool ActionBTDDISCONNECTED()
        {
            // Not gated by the licence. The connection flag is cleared before the map is redrawn
            // and the map file is checked.
            BTDConnected = false;
            FlashMapPictureBox.Invalidate();
            CheckMapFile();
            CheckBringToFront();
            return true;
        }


        public bool ActionLOCATION()
        {
            if (!LicenceActivated)
                return true;
            // The admin tab is refreshed here and again once _mapCoordsUpdating is cleared, so the
            // final refresh sees the flag off.
            UpdateStatusAdminTab();
            SetAdminControls();
            CheckMapFile();
            // The confirmation box appears only while _mapCoordsUpdating is set. The flag is
            // cleared before the box is shown.
            if (_mapCoordsUpdating)
            {
                _mapCoordsUpdating = false;
                UpdateStatusAdminTab();

                MessageBox.Show(TranslateAdministratorTab("mapUpdated"), GenericTranslate("Attention"));
            }
            return true;
        }
        /// <summary>
        /// set admin to auto and if updating details show OK and update auto setting
        /// </summary>
        /// <returns></returns>
        public bool ActionPASSWORDACCEPT()
        {
            if (!LicenceActivated)
                return true;
            // A non-empty pending hash turns on administrator mode. This test and the one below
            // are independent, so both can run on one accept.
            if (pendingAdminHash != "")
            {
                AdminEnable();
            }
            if (_loginDetailsUpdating)
            {
                _loginDetailsUpdating = false;
                // The auto-administrator setting is written only after the server has accepted the
                // new login details.
                WriteAutoAdminSetting();

                MessageBox.Show(TranslateAdministratorTab("PasswordUpdatedOK"), TranslateAdministratorTab("ChangePasswordDialogCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                UpdateStatusAdminTab();
            }
            return true;
        }

        /// <summary>
        /// password is not correct inform administrator
        /// </summary>
        /// <returns></returns>
        public bool ActionPASSWORDREJECT()
        {
            if (!LicenceActivated)
                return true;
            // Clearing the pending hash means a later ActionPASSWORDACCEPT will not enable
            // administrator mode on the strength of this attempt.
            pendingAdminHash = "";
            if (_loginDetailsUpdating)
            {
                MessageBox.Show(UserDetails.CurrentPasswordIncorrectTranslation(_languageStrings), TranslateAdministratorTab("ChangePasswordDialogCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _loginDetailsUpdating = false;
                UpdateStatusAdminTab();
            }
            return true;
        }

        public bool ActionRTC(DateTime msgTime)
        {
            if (!LicenceActivated)
                return true;
            // Time check, label refresh, then the get-time step of the sequence, in that order.
            CheckBTDTime(msgTime);
            SetLabels();
            BTDSeqCheckGetTime();
            return true;
        }

        public bool ActionHEARTBEAT()
        {
            // A heartbeat needs no action and is simply reported as handled.
            return true;
        }

        public bool ActionADMINACCEPT()
        {
            // Not gated by the licence. Administrator mode is enabled on any accept.
            AdminEnable();
            return true;
        }
        /// <summary>
        ///  disable admin if you initiated it
        /// </summary>
        /// <returns></returns>
        public bool ActionADMINREJECT(string adminRejectReason)
        {
            // Only the client that asked for administrator mode reacts. For any reason other than
            // the two shown, it disables admin without a message.
            if (AdminRequestUser)
            {
                AdminDisable();

                if (adminRejectReason == "BAD-PASSWORD")
                {
                    MessageBox.Show(TranslateAdministratorTab("loginFailed"), GenericTranslate("Warning"));
                }
                else if (adminRejectReason == "MAX-ADMINS")
                {
                    MessageBox.Show(TranslateAdministratorTab("alreadyAdmin"), GenericTranslate("Attention"));
                }
            }
            return true;
        }

        /// <summary>
        /// acknowledge connection to the server
        /// </summary>
        /// <returns></returns>
        public bool ActionCONNECTACCEPT()
        {
            // The disconnect reason is cleared before the accept is passed on to the server
            // object.
            _lWServer.disconnectReason = LWServer.DisconnectReason.None;
            _lWServer.ServerConnectAccepted();

            return true;
        }

        /// <summary>
        /// unallow connection to the server
        /// </summary>
        /// <returns></returns>
        public bool ActionCONNECTREJECT(string connectRejectReason)
        {
            // programChange is true only while the check box is set, bracketing that one
            // assignment.
            _lWServer.AllowConnect = false;
            programChange = true;
            AllowConnectCheckBox.Checked = false;
            programChange = false;

            // Unknown reject reasons produce no report, but the disconnect below still runs.
            if (connectRejectReason == "BAD-USER")
                ReportBadUser();
            else if (connectRejectReason == "MAX-CLIENTS")
                ReportTooManyClients();

            _lWServer.ServerDisconnect(false);
            return true;
        }

        public bool ActionDISCONNECT()
        {
            // Administrator mode is dropped before the server connection is closed.
            AdminDisable();
            CheckBringToFront();
            _lWServer.ServerDisconnect(false);
            return true;
        }

        public bool ActionOFFSET(int currentValue)
        {
            if (!LicenceActivated)
                return true;
            // The value the BTD reports is passed to the get-offset step of the sequence.
            BTDSeqCheckGetDFOffset(currentValue);
            return true;
        }

        public bool ActionOFFSETSET()
        {
            // Not gated by the licence. It only advances the set-offset step.
            BTDSeqCheckSetDFOffset();
            return true;
        }

        public bool ActionMODULEINFO(int infoModuleID)
        {
            // Only the main module's info updates the activation code, using the serial number of
            // the first ModuleInfos entry.
            if (infoModuleID == (int)ModuleInfo.BSModules.BSMain)
                UpdateActivationCode(ModuleInfo.ModuleInfos[0].SerialNumber);
            ModuleInfoUpdated();
            // The reply is marked as received and the module index moves on by one.
            _nextModuleInfoToGet++;
            _nextModuleInfoReplyPending = false;
            return true;
        }

        public bool ActionSEARCHING()
        {
            // While the BTD is being searched for, it counts as not connected. Nothing else is
            // refreshed here.
            BTDConnected = false;
            return true;
        }

        public bool ActionEEPROM(int varNo, int varType, string varValue)
        {
            string varTypeName;
            // Turns the numeric variable type into a two-letter tag. Casting an int to an enum
            // never fails in C#, so any undefined value reaches the default case and gives "??".
            switch ((BTDRawCommands.BSEEPROMDataTypes)varType)
            {
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_BYTE:
                    varTypeName = "VB";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_US16:
                    varTypeName = "VU";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_S16:
                    varTypeName = "VS";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_US32:
                    varTypeName = "VV";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_S32:
                    varTypeName = "VL";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_F32:
                    varTypeName = "VF";
                    break;
                default:
                    varTypeName = "??";
                    break;
            }
            // If _bTDNVRam is null, both calls are skipped but the terminal tab status is still
            // refreshed.
            _bTDNVRam?.AddRangerResultLine(varTypeName, varNo, varValue, NVRGetCommandFormatCheckBox.Checked);
            _bTDNVRam?.HandleGetEEPROMVarResponse();
            TerminalTabUpdateStatus();
            return true;
        }

        /// <summary>
        /// Uses the same type-to-tag table as ActionEEPROM, but sends the line to the
        /// direction-finder result list and its response handler.
        /// </summary>
        public bool ActionDFEEPROM(int varNo, int varType, string varValue)
        {
            string varTypeName;
            switch ((BTDRawCommands.BSEEPROMDataTypes)varType)
            {
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_BYTE:
                    varTypeName = "VB";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_US16:
                    varTypeName = "VU";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_S16:
                    varTypeName = "VS";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_US32:
                    varTypeName = "VV";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_S32:
                    varTypeName = "VL";
                    break;
                case BTDRawCommands.BSEEPROMDataTypes.BIN_EE_F32:
                    varTypeName = "VF";
                    break;
                default:
                    varTypeName = "??";
                    break;
            }
            _bTDNVRam?.AddDFResultLine(varTypeName, varNo, varValue, NVRGetCommandFormatCheckBox.Checked);
            _bTDNVRam?.HandleGetDFEEPROMVarResponse();
            TerminalTabUpdateStatus();
            return true;

        }

        /// <summary>
        /// Accepts the message without acting on it and reports it as handled.
        /// </summary>
        public bool ActionTerminal200(int command, byte[] paramBytes, string extraInfo, BRATEVEL.BTD.Common.TerminalLog.LogCategories categoryFlags)
        {
            return true;
        }

        #endregion
    }
}
