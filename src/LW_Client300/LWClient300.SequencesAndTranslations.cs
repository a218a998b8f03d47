/*
 * Runs BTD commands one at a time through a shared sequence state, and sets the translated text
 * for the form. Each BTDSeq* entry point first calls BTDSeqIdleCheck; if the state is Idle it
 * records the next expected state, whether an acknowledgement is awaited, and a timestamp, then
 * asks _bTDRawCommands to send. BTDSeqCheckTimeOuts is called from outside and uses that timestamp
 * to advance the EEPROM-reset delay after 500 ms or to abandon a stalled command after 10 s.
 * Either way it ends in SequenceFinished, which returns to Idle and refreshes the Administrator
 * tab labels. The translation helpers register default strings and look up text under tag
 * prefixes; several of them read the shared languageTagPrefix field, so the prefix must be set
 * before those calls.
 */
namespace LW_Client300
{
    using BRATEVEL.BTD.AnyClient;
    using BRATEVEL.BTD.Common;

    using System;
    using System.IO.Ports;
    using System.Linq;
    using System.Management;
    using System.Media;
    using System.Windows.Forms;

    using System.Drawing;
    using System.Xml.Serialization;
    using System.Data.SQLite;
    using System.Diagnostics.Tracing;

    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        /// <summary>
        /// Construct message from raw commands to send to BTD, based on current state.
        /// </summary>
        private void BTDSeqGetConfig()
        {
            // When another sequence is active, BTDSeqIdleCheck warns the user and returns false,
            // so the request is dropped rather than queued.
            if (!BTDSeqIdleCheck()) return;

            // The next state is set before the send, so a reply processed after the send is
            // matched against WaitingForConfigAfterGetConfig, and the 10 s timeout starts from
            // this moment.
            SetNextSequencePartNoAck(RawCommandStates.WaitingForConfigAfterGetConfig);
            _bTDRawCommands.SendConfigRequest();
        }

        private void BTDSeqSetBTDTime()
        {
            if (!BTDSeqIdleCheck()) return;

            // Unlike the get-config request, this uses the with-ack variant, so
            // _bTDSeqCommandWaitingForAck is set to true as well as the next state.
            SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigAfterSetBTDTime);
            _bTDRawCommands.SendSetBTDTime();
        }

        private void BTDSeqSetSCF(float value)
        {
            if (!BTDSeqIdleCheck()) return;

            // The float is passed to SendSetSCF unchanged; no range check is made here.
            SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigAfterSetSCF);
            _bTDRawCommands.SendSetSCF(value);
        }

        private void BTDSeqResetToFactoryDefaults()
        {
            if (!BTDSeqIdleCheck()) return;

            // This state starts a multi-step reset: BTDSeqCheckTimeOuts later handles a delay
            // state and then sends a config request into
            // EEPromResetWaitingForConfigAfterRequestConfig.
            SetNextSequencePartWithAck(RawCommandStates.EEPromResetWaitingForConfigAfterResetEEPromToFactoryDefaults);

            _bTDRawCommands.SendResetEEPromToFactoryDefaults();
        }

        private void BTDSeqResetFactoryTime()
        {
            if (!BTDSeqIdleCheck()) return;

            SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigAfterResetFactoryTime);

            _bTDRawCommands.SendResetFactoryTime();
        }

        private void BTDSeqSendDFOffsetGet()
        {
            if (!BTDSeqIdleCheck()) return;

            // No acknowledgement is expected; the sequence waits directly for the DF offset reply.
            SetNextSequencePartNoAck(RawCommandStates.WaitingForDFOffsetAfterGetDFOffset);

            _bTDRawCommands.SendDFOffsetGet();
        }

        public void BTDSeqAlertWarningTest(bool alertOn, bool warningOn, bool cautionOn)
        {
            if (!BTDSeqIdleCheck()) return;

            // WaitingForConfigNoAction is the next state whatever combination of alert, warning
            // and caution flags is sent.
            SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigNoAction);
            _bTDRawCommands.SendAlertWarningTest(alertOn, warningOn, cautionOn);
        }

        /// <summary>
        /// Differs from BTDSeqUpdateConfig in two ways: the next state is the factory-settings
        /// variant, and it takes an extra siteCorrection value. The other seventeen integers are
        /// forwarded in the same order.
        /// </summary>
        private void BTDSeqFactorySettings(int oh, int v, int nd, int fd,
            int VicinityWarningFlashes, int DistantWarningFlashes, int delayPeriod, 
            int mode2CautionPers, int mode2WarningPers, int mode2AlertPers,
            int relayStart, int relayStop, int sNRSensitivityLevel, 
            int bothRatiosSensitivityLevel, int precipitationCharge, int strongElectricField, int directionFinderAmplitude, float siteCorrection)
        {
            if (!BTDSeqIdleCheck()) return;

            SetNextSequencePartWithAck(RawCommandStates.FactorySettingsWaitingForConfigAfterSetConfig);
            _bTDRawCommands.SendUpdateConfig(oh, v, nd, fd, VicinityWarningFlashes, DistantWarningFlashes, delayPeriod, mode2CautionPers, mode2WarningPers, mode2AlertPers, relayStart, relayStop, sNRSensitivityLevel, bothRatiosSensitivityLevel, precipitationCharge, strongElectricField, directionFinderAmplitude);

            // siteCorrection is not part of SendUpdateConfig; it is kept in _pendingSiteCorrection
            // instead. It is stored only when the idle check passed, so a rejected call leaves the
            // previous pending value in place.
            _pendingSiteCorrection = siteCorrection;
        }

        /// <summary>
        /// The fourteenth argument is named lightningRatio here but bothRatiosSensitivityLevel in
        /// BTDSeqFactorySettings; both fill the same position of SendUpdateConfig.
        /// </summary>
        private void BTDSeqUpdateConfig(int oh, int v, int nd, int fd, 
            int VicinityWarningFlashes, int DistantWarningFlashes, int delayPeriod,
            int mode2CautionPers, int mode2WarningPers, int mode2AlertPers, int relayStart, int relayStop,
            int sNRSensitivityLevel, int lightningRatio, int precipitationCharge, int strongElectricField, int directionFinderAmplitude)
        {
            if (!BTDSeqIdleCheck()) return;

            SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigAfterSetConfig);
            _bTDRawCommands.SendUpdateConfig(oh, v, nd, fd, VicinityWarningFlashes, DistantWarningFlashes, delayPeriod, mode2CautionPers, mode2WarningPers, mode2AlertPers, relayStart, relayStop, sNRSensitivityLevel, lightningRatio, precipitationCharge, strongElectricField, directionFinderAmplitude);

        }

        /// <summary>
        /// This guard is shared by every BTDSeq* entry point. A busy state is logged under the
        /// CommandDecodeError category and also shown as a modal warning, so the caller returns
        /// only after the user dismisses it.
        /// </summary>
        private bool BTDSeqIdleCheck()
        {
            if (BTDSequenceState != RawCommandStates.Idle)
            {
                _swDebugLogFile.Write("Server Busy sending Command to BTD", (ushort)SwDebug.LogCategories.CommandDecodeError);
                MessageBox.Show(TranslateAdministratorTab("ServerBusy"), GenericTranslate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Long sequences have their own timeout handling and skip everything below, including the
        /// 10 s rule.
        /// </summary>
        public void BTDSeqCheckTimeOuts()
        {
            if (BTDIsLongSequence())
            {
                BTDLongSeqCheckTimeOuts();
                return;
            }

            // Elapsed time is measured from _bTDSeqLastStateChangeTime, which SetNextSequencePart*
            // and CommandSentCallback both reset.
            TimeSpan elapsed = DateTime.UtcNow - _bTDSeqLastStateChangeTime;

            switch (BTDSequenceState)
            {
                case RawCommandStates.Idle:
                // These two states never time out: Idle has nothing pending, and the DF offset
                // state waits for the user rather than the device.
                case RawCommandStates.WaitingForUserEnteredDFOffset:
                    break;
                // No device reply is awaited in this state. For example, a check at 480 ms does
                // nothing, and the next check past 500 ms sends the config request and moves the
                // state on, which resets the timestamp.
                case RawCommandStates.EEPromResetDelayingAfterResetEEPromToFactoryDefaultsConfig:
                    // Add a delay so proceed to next state in 0.5s
                    if (elapsed.TotalMilliseconds >= 500)
                    {
                        SetNextSequencePartNoAck(RawCommandStates.EEPromResetWaitingForConfigAfterRequestConfig);
                        _bTDRawCommands.SendConfigRequest();
                    }

                    break;
                default:
                    if (elapsed.TotalMilliseconds >= 10000) // If more than 10s, stop; no data received for this command
                    {
                        // Idle is set before the modal MessageBox, so a check that runs while the
                        // box is open finds Idle and does not report the timeout again.
                        BTDSequenceState = RawCommandStates.Idle;
                        MessageBox.Show(TranslateAdministratorTab("BTDCommandDidNotComplete"), GenericTranslate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // SequenceFinished sets Idle again, clears the ack flag and refreshes the
                        // operating mode and labels, so buttons re-enable after a timeout.
                        SequenceFinished();
                    }

                    break;
            }
        }
        /// <summary>
        /// Refreshes the Terminal tab status once its actions are done.
        /// </summary>
        private void TerminalActionsComplete()
        {
            TerminalTabUpdateStatus();
        }

        // Next call to ProcessBTDReceivedRawCommand will be with next state;
        private void SetNextSequencePartWithAck(RawCommandStates rawCommandState)
        {
            var oldBTDSequenceState = BTDSequenceState;

            BTDSequenceState = rawCommandState;
            _bTDSeqCommandWaitingForAck = true;
            _bTDSeqLastStateChangeTime = DateTime.UtcNow;

            // Not in sequence before this call
            if (oldBTDSequenceState == RawCommandStates.Idle)
            {
                UpdateStatusAdminTab();
            }
        }

        // Next call to ProcessBTDReceivedRawCommand will be with next state;
        private void SetNextSequencePartNoAck(RawCommandStates rawCommandState)
        {
            var oldBTDSequenceState = BTDSequenceState;

            BTDSequenceState = rawCommandState;
            _bTDSeqCommandWaitingForAck = false;
            _bTDSeqLastStateChangeTime = DateTime.UtcNow;

            // Not in sequence before this call
            if (oldBTDSequenceState == RawCommandStates.Idle)
            {
                UpdateStatusAdminTab();
            }
        }


        private bool BTDSeqIsIdle()
        {
            return BTDSequenceState == RawCommandStates.Idle;
        }

        /// <summary>
        /// Common end point of a sequence: both the state and the ack flag are reset before the
        /// labels are refreshed, so SetLabels sees Idle.
        /// </summary>
        private void SequenceFinished()
        {
            BTDSequenceState = RawCommandStates.Idle;
            _bTDSeqCommandWaitingForAck = false;

            BTDSequenceStatusTidyup();
        }

        /// <summary>
        /// The timestamp is also reset when a command actually goes out, so the timeout counts from
        /// the send, not only from the state change.
        /// </summary>
        private void CommandSentCallback(string bSCommandName)
        {
            _rawCommandSent = bSCommandName;
            _bTDSeqLastStateChangeTime = DateTime.UtcNow;
        }

        /// <summary>
        /// CheckBTDOperatingMode runs before SetLabels, so the labels reflect the mode it
        /// determines.
        /// </summary>
        private void BTDSequenceStatusTidyup()
        {
            CheckBTDOperatingMode();
            SetLabels();
        }
        public void BTDSeqSendGetSelftest()
        {
            if (!BTDSeqIdleCheck()) return;

            // The self-test request expects its reply without a separate acknowledgement.
            SetNextSequencePartNoAck(RawCommandStates.WaitingForSelftestAfterGetSelftest);
            _bTDRawCommands.SendSelftestRequest();
        }
        /// <summary>
        /// The status text is chosen by priority: site characterisation first, then a running
        /// script (diagnostics or parameters), then FTU mode, and otherwise the last diagnostics
        /// result. The rest enables buttons from the same flags and rebuilds range and unit texts.
        /// </summary>
        private void SetLabels()
        {
            if (_siteCharTestMode)
                DiagnosticsStatusLabel.Text = TranslateAdministratorTab("SiteCharacteristicsRunning");
            else if (_bTDScript != null)
            {
                // A script whose command type is neither Diagnostics nor Parameters leaves the
                // status label unchanged.
                switch (_btdAdminCommandsType)
                {
                    case BTDAdminCommandsType.Diagnostics:
                        DiagnosticsStatusLabel.Text = TranslateAdministratorTab("BTDDiagnosticsRunning");
                        break;
                    case BTDAdminCommandsType.Parameters:
                        DiagnosticsStatusLabel.Text = TranslateAdministratorTab("BTDParametersFileRunning");
                        break;
                    default:
                        break;
                }
            }
            else if (_fTUTestMode)
            {
                // In FTU mode an idle sequence means the test is running; a busy sequence means it
                // is being set up when _fTUTestSettingUp is true, and otherwise it is stopping.
                if (BTDSeqIsIdle())
                    DiagnosticsStatusLabel.Text = TranslateAdministratorTab("FTURunning");
                else if (_fTUTestSettingUp)
                    DiagnosticsStatusLabel.Text = TranslateAdministratorTab("FTUTestInit");
                else
                    DiagnosticsStatusLabel.Text = TranslateAdministratorTab("FTUStopping");
            }
            else
            { // Default case, last result
                DiagnosticsStatusLabel.Text = _lastDiagnosticsResult;
            }

            DiagnosticsStatusDetailLabel.Text = _lastDiagnosticsStatusDetail;

            // The FTU button also needs an idle command sequence, unlike the other buttons below,
            // which ignore the sequence state.
            FTUTestButton.Enabled = BTDSeqIsIdle() && !_siteCharTestMode && _bTDScript == null;
            if (_fTUTestMode)
            {
                FTUTestButton.Text = TranslateAdministratorTab("StopFTUTest");
                FTUTestButton.BackColor = System.Drawing.Color.Green;
                FTUTestButton.ForeColor = System.Drawing.Color.Yellow;
            }
            else
            {
                FTUTestButton.Text = TranslateAdministratorTab("StartFTUTest");
                FTUTestButton.ForeColor = DefaultForeColor;
                FTUTestButton.UseVisualStyleBackColor = true;
            }

            PerformSiteCharacteristicsButton.Enabled = !_fTUTestMode && !_siteCharTestMode && _bTDScript == null;
            if (_siteCharTestMode)
            {
                // Both branches set the same text; only the background colour differs between
                // running and not running.
                PerformSiteCharacteristicsButton.Text = TranslateAdministratorTab("PerformSiteCharacteristicsButton");
                PerformSiteCharacteristicsButton.BackColor = System.Drawing.Color.Green;
            }
            else
            {
                PerformSiteCharacteristicsButton.Text = TranslateAdministratorTab("PerformSiteCharacteristicsButton");
                PerformSiteCharacteristicsButton.UseVisualStyleBackColor = true;
            }

            SaveDiagnosticFileButton.Text = TranslateAdministratorTab(SaveDiagnosticFileButton.Name);
            LoadParameterFileButton.Text = TranslateAdministratorTab(LoadParameterFileButton.Name);

            // Saving diagnostics and loading parameters are blocked while any test or script is
            // active.
            SaveDiagnosticFileButton.Enabled = !_fTUTestMode && !_siteCharTestMode && _bTDScript == null;
            LoadParameterFileButton.Enabled = !_fTUTestMode && !_siteCharTestMode && _bTDScript == null;

            string distanceUnits = "";
            // Any index outside Miles and NM, including unexpected values, falls through to the
            // kilometre text.
            switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
            {
                case DistanceUnits.Miles: distanceUnits = GenericTranslate("Miles"); break;
                case DistanceUnits.NM: distanceUnits = GenericTranslate("NM"); break;
                case DistanceUnits.km:
                default: distanceUnits = GenericTranslate("Km"); break;
            }

            // Each band starts where the previous one ends. For example, with overhead 5, vicinity
            // 10, near 20 and far 30, the labels read 0-5, 5-10, 10-20 and 20-30, each followed by
            // the translated unit.
            OverheadRangeLabel.Text = "0-" + OverheadRangeNumericUpDown.Value.ToString() + " " + distanceUnits;
            VicinityRangeLabel.Text = OverheadRangeNumericUpDown.Value.ToString() + "-" + VicinityRangeNumericUpDown.Value.ToString() + " " + distanceUnits;
            NearDistantRangeLabel.Text = VicinityRangeNumericUpDown.Value.ToString() + "-" + NearDistantRangeNumericUpDown.Value.ToString() + " " + distanceUnits;
            FarDistantRangeLabel.Text = NearDistantRangeNumericUpDown.Value.ToString() + "-" + FarDistantRangeNumericUpDown.Value.ToString() + " " + distanceUnits;


            // Each test button shows Stop while its test flag is set, and Start otherwise.
            if (cautionTest)
                CautionTestButton.Text = GenericTranslate("Stop");
            else
                CautionTestButton.Text = GenericTranslate("Start");
            if (warningTest)
                WarningTestButton.Text = GenericTranslate("Stop");
            else
                WarningTestButton.Text = GenericTranslate("Start");
            if (alertTest)
                AlertTestButton.Text = GenericTranslate("Stop");
            else
                AlertTestButton.Text = GenericTranslate("Start");

            OverheadRangeUnitLabel.Text = distanceUnits;
            VicinityRangeUnitLabel.Text = distanceUnits;
            NearDistantRangeUnitLabel.Text = distanceUnits;
            FarDistantRangeUnitLabel.Text = distanceUnits;

            // With the calculate option checked, the value shown is the current SCF; otherwise it
            // is the new one to be entered.
            if (SCFCalculateRadioButton.Checked)
                SCFValueLabel.Text = TranslateAdministratorTab("CurrentSCF");
            else
                SCFValueLabel.Text = TranslateAdministratorTab("NewSCF");

            // Chinese uses its own phrase and word order around the flash display time; other
            // languages use the flash-count label, the time and the generic Minutes word.
            if (client300Configuration.Language == LanguageChinese)
                FlashCountGroupBox.Text = TranslateMainTab("recently") + " " + client300Configuration.FlashDisplayTime.ToString() + " " + TranslateMainTab("minutesOfLightning");
            else
                FlashCountGroupBox.Text = TranslateMainTab("flashCountLabel") + " " + client300Configuration.FlashDisplayTime.ToString() + " " + GenericTranslate("Minutes");

        }


        /// <summary>
        /// The key is built from the shared languageTagPrefix field, so the caller must set the
        /// prefix before adding defaults.
        /// </summary>
        private void AddDefaultTranslation(string Tag, string Notes, string Translation)
        {
            _languageStrings.AddDefault(languageTagPrefix + Tag, Notes, Translation);
        }

        /// <summary>
        /// The control's current Text becomes the default, so this must run before translated text
        /// replaces it.
        /// </summary>
        private void AddDefaultControlTranslation(Control AControl, string Notes)
        {
            AddDefaultTranslation(AControl.Name, Notes, AControl.Text);
        }

        /// <summary>
        /// Each of these lookups prepends a fixed prefix constant and ignores languageTagPrefix, so
        /// it gives the same key whatever prefix was set last.
        /// </summary>
        private string TranslateMainForm300(string Tag)
        {
            return _languageStrings.Translate(LTPMainForm300 + Tag);
        }

        private string TranslateMainForm(string Tag)
        {
            return _languageStrings.Translate(LTPMainForm + Tag);
        }

        private string TranslateMainTab300(string Tag)
        {
            return _languageStrings.Translate(LTPMainTab300 + Tag);
        }

        private string TranslateMainTab(string Tag)
        {
            return _languageStrings.Translate(LTPMainTab + Tag);
        }

        private string TranslateClientSettingsTab(string Tag)
        {
            return _languageStrings.Translate(LTPClientSettingsTab + Tag);
        }

        private string TranslateAdministratorTab300(string Tag)
        {
            return _languageStrings.Translate(LTPAdministratorTab300 + Tag);
        }

        private string TranslateAdministratorTab(string Tag)
        {
            return _languageStrings.Translate(LTPAdministratorTab + Tag);
        }

        /// <summary>
        /// Generic lookups take the bare tag with no prefix, for shared words such as Save, Alert
        /// or Minutes.
        /// </summary>
        private string GenericTranslate(string Tag)
        {
            return _languageStrings.GenericTranslate(Tag);
        }

        /// <summary>
        /// The control's Name is the tag, looked up under the current languageTagPrefix.
        /// </summary>
        private void ControlTranslate(Control AControl)
        {
            AControl.Text = BaseControlTranslate(AControl.Name);
        }

        /// <summary>
        /// Unlike the Translate* helpers above, this depends on the current value of
        /// languageTagPrefix.
        /// </summary>
        private string BaseControlTranslate(string Tag)
        {
            return _languageStrings.Translate(languageTagPrefix + Tag);
        }

        private void GenericControlTranslate(Control AControl)
        {
            AControl.Text = GenericTranslate(AControl.Name);
        }


        /// <summary>
        /// The menu item's current Text is stored as the default under its Name and the current
        /// prefix.
        /// </summary>
        private void AddDefaultToolStripMenuItemTranslation(ToolStripMenuItem AMenuItem, string Notes)
        {
            AddDefaultTranslation(AMenuItem.Name, Notes, AMenuItem.Text);
        }

        private void ToolStripMenuItemTranslate(ToolStripMenuItem AMenuItem)
        {
            AMenuItem.Text = BaseControlTranslate(AMenuItem.Name);
        }

        private void AddDefaultToolStripStatusLabelTranslation(ToolStripStatusLabel AStatusLabel, string Notes)
        {
            AddDefaultTranslation(AStatusLabel.Name, Notes, AStatusLabel.Text);
        }

        private void ToolStripStatusLabelTranslate(ToolStripStatusLabel AStatusLabel)
        {
            AStatusLabel.Text = BaseControlTranslate(AStatusLabel.Name);
        }

        /// <summary>
        /// Uses the fixed LTPGeneral300 prefix, independent of languageTagPrefix.
        /// </summary>
        private void AddDefaultGeneralTranslation300(string Tag, string Notes, string Translation)
        {
            _languageStrings.AddDefault(LTPGeneral300 + Tag, Notes, Translation);
        }

        private string GeneralTranslate300(string tag)
        {
            return _languageStrings.Translate(LTPGeneral300 + tag);
        }

        // Default translations for giving our own name to controls on the main form (but we still use ones provided in the original Client300
        private void AddDefaultTranslations()
        {
            // Each Add* method sets languageTagPrefix itself, so the order here does not change
            // the keys; the prefix left afterwards is the one the last method set.
            AddMainFormDefaultTranslations();
            AddMainTabDefaultTranslations();
            AddClientSettingsTabDefaultTranslations();
            AddAdministratorTabDefaultTranslations();
        }

        private void SetLanguageStrings()
        {
            // This applies the translations to the controls; the defaults must already be
            // registered so that every lookup has a fallback entry.
            SetMainFormLanguageStrings();
            SetMainTabLanguageStrings();
            SetClientSettingsTabLanguageStrings();
            SetAdministratorTabLanguageStrings();
        }

        private void AddMainFormDefaultTranslations()
        {
            // Only the caption is registered under the 300-specific prefix; the status-bar strings
            // below use the LTPMainForm prefix.
            languageTagPrefix = LTPMainForm300;
            // Text is the form caption at this moment, so this must run before
            // SetMainFormLanguageStrings adds the instance suffix, or the suffix would become part
            // of the default.
            AddDefaultTranslation("FormText", "Main Dialog Caption", Text);

            languageTagPrefix = LTPMainForm;
            AddDefaultTranslation("version", "", VersionLabelToolStripStatusLabel.Text);
            AddDefaultTranslation("serverConnection", "", ServerConnectionLabelToolStripStatusLabel.Text);
            AddDefaultTranslation("btdConnection", "", BTDConnectionLabelToolStripStatusLabel.Text);
            AddDefaultTranslation("LicenceNotActivated", "Warning, Alert and BTD status labels", "Licence not activated");
            AddDefaultTranslation("notConnected", "", "Not Connected");
            AddDefaultTranslation("searching", "", "Searching");
            AddDefaultTranslation("connected", "", "Connected");
            AddDefaultTranslation("Replaying", "", "Replaying");
        }
        private void SetMainFormLanguageStrings()
        {
            Text = TranslateMainForm300("FormText");
            // The suffix is added after translation. For example, a caption "Client" with suffix
            // "2" becomes "Client - 2".
            if (InstanceSuffix != "")
            {
                Text += " - " + InstanceSuffix;
            }
            VersionLabelToolStripStatusLabel.Text = TranslateMainForm("version");
            ServerConnectionLabelToolStripStatusLabel.Text = TranslateMainForm("serverConnection");
            BTDConnectionLabelToolStripStatusLabel.Text = TranslateMainForm("btdConnection");

            // Menu items are translated through generic tags named after the controls, with no
            // prefix.
            FileToolStripMenuItem.Text = GenericTranslate(FileToolStripMenuItem.Name);
            FileNetworkToolStripMenuItem.Text = GenericTranslate(FileNetworkToolStripMenuItem.Name);
            FileMappingToolStripMenuItem.Text = GenericTranslate(FileMappingToolStripMenuItem.Name);
            FileExitToolStripMenuItem.Text = GenericTranslate(FileExitToolStripMenuItem.Name);

            HelpToolStripMenuItem.Text = GenericTranslate(HelpToolStripMenuItem.Name);
            HelpAboutToolStripMenuItem.Text = GenericTranslate(HelpAboutToolStripMenuItem.Name);
            HelpInstallUpdatedLanguageFileToolStripMenuItem.Text = GenericTranslate(HelpInstallUpdatedLanguageFileToolStripMenuItem.Name);
        }

        private void AddMainTabDefaultTranslations()
        {
            languageTagPrefix = LTPMainTab;

            AddDefaultTranslation("mainTab", "", MainTabPage.Text);
            AddDefaultTranslation("FTUTest", "", "FTU Test");
            AddDefaultTranslation("MapLabelSiteChar", "", "Site Characterisation");
            AddDefaultTranslation("MapLabelDiagnostics", "", "Diagnostics");
            AddDefaultTranslation("MapLabelParamUpload", "", "Parameter Upload");
            AddDefaultTranslation("notSampling", "", NotSamplingLabel.Text);
            AddDefaultTranslation("noDirection", "", NoDirectionLabel.Text);
            AddDefaultTranslation("totalFlashes", "", TotalFlashesLabel.Text); 
            AddDefaultTranslation("viewMore", "", ViewSystemStatusStatusButton.Text);
            AddDefaultTranslation("connection", "", ConnectionLightLabel.Text);
            AddDefaultTranslation("clear", "", ActivityLogClearButton.Text);
            AddDefaultTranslation("activityLog", "", ActivityLogLabel.Text);
            AddDefaultTranslation("clearAlert", "", AlertLightClearButton.Text);
            AddDefaultTranslation("clearWarning", "", WarningLightClearButton.Text);
            AddDefaultTranslation("clearCaution", "", CautionLightClearButton.Text);
            AddDefaultTranslation("ClearLamps", "", ClearAllButton.Text);
            AddDefaultTranslation("ToClearRelaysLine1", "", "To clear relays,");
            AddDefaultTranslation("ToClearRelaysLine2", "", "Stop then Start sampling.");
            AddDefaultTranslation("strongElec", "", "Strong Electric Field");
            AddDefaultTranslation("chargedRain", "", "Charged Rain");

            // Two BTD-300 status strings go under the 300-specific main tab prefix before the
            // prefix is switched back.
            languageTagPrefix = LTPMainTab300;
            AddDefaultTranslation("btdFault", "", "BTD-300 Fault");
            AddDefaultTranslation("disCon", "", "BTD-300 Disconnected");

            languageTagPrefix = LTPMainTab; // Back to our tag prefix.
            AddDefaultTranslation("clientLimitReachedExit", "", "Client limit reached. Exit program.");
            AddDefaultTranslation("badUser", "", "Bad Username or Password");
            AddDefaultTranslation("recently", "", "Recently");
            AddDefaultTranslation("minutesOfLightning", "", "minutes of lightning");
            AddDefaultTranslation("flashCountLabel", "", "Flashes in last ");
        }

        private void SetMainTabLanguageStrings()
        {
            // The TranslateMainTab calls below do not read this field; it matters only for later
            // calls that use BaseControlTranslate or AddDefaultTranslation.
            languageTagPrefix = LTPMainTab;
            MainTabPage.Text = TranslateMainTab("mainTab");

            NotSamplingLabel.Text = TranslateMainTab("notSampling");
            NoDirectionLabel.Text = TranslateMainTab("noDirection");
            TotalFlashesLabel.Text = TranslateMainTab("totalFlashes");

            // The System Status box and light label both use the dialog's caption, so they match
            // the dialog title.
            SystemStatusGroupBox.Text = SystemStatusDialog.FormCaptionString(_languageStrings);
            SystemStatusLightLabel.Text = SystemStatusDialog.FormCaptionString(_languageStrings);
            ViewSystemStatusStatusButton.Text = TranslateMainTab("viewMore");
            ConnectionLightLabel.Text = TranslateMainTab("connection");
            ActivityLogClearButton.Text = TranslateMainTab("clear");
            AcitivityLogSaveButton.Text = GenericTranslate("Save");
            ActivityLogLabel.Text = TranslateMainTab("activityLog");

            AlertLightLabel.Text = GenericTranslate("Alert");
            WarningLightLabel.Text = GenericTranslate("Warning");
            CautionLightLabel.Text = GenericTranslate("Caution");
            AlertLightClearButton.Text = TranslateMainTab("clearAlert");
            WarningLightClearButton.Text = TranslateMainTab("clearWarning");
            CautionLightClearButton.Text = TranslateMainTab("clearCaution");
            ClearAllButton.Text = TranslateMainTab("ClearLamps");
        }

        private void AddClientSettingsTabDefaultTranslations()
        {
            languageTagPrefix = LTPClientSettingsTab;

            AddDefaultTranslation("clientTab", "", ClientSettingsTabPage.Text);
            AddDefaultTranslation("lang", "", LanguageGroupBox.Text);
            AddDefaultTranslation("autoStartBox", "", AutoStartGroupBox.Text);
            AddDefaultTranslation("autoStartMin", "", AutoStartMinimisedCheckBox.Text);
            AddDefaultTranslation("autoStart", "", AutoStartCheckBox.Text);
            AddDefaultTranslation("units", "", UnitsGroupBox.Text);
            AddDefaultTranslation("distance", "", DistanceUnitsLabel.Text);
            AddDefaultTranslation("flashDispSettings", "", FlashDisplaySettingsGroupBox.Text);
            AddDefaultTranslation("maxFlashTime", "", MaximumFlashDisplayTimeLabel.Text);
            AddDefaultTranslation("localWarningAlert", "", LocalWarningAndAlertSettingsGroupBox.Text);
            AddDefaultTranslation("localSounderSettings", "", LocalWarningAndAlertSoundersLabel.Text);
            AddDefaultTranslation("jumpToFront", "", JumpToFrontLabel.Text);
            AddDefaultTranslation("enabled", "", JumpToFrontEnableCheckBox.Text);
            AddDefaultTranslation("soundSnoozeTime", "", AlertSnoozeTimeLabel.Text);
            AddDefaultTranslation("sound", "", LocalAlertSoundLabel.Text);
            AddDefaultTranslation("exportData", "", ExportDataGroupBox.Text);
            AddDefaultTranslation("exportInst", "", ExportDataLabel.Text);
            AddDefaultTranslation("export", "", ExportDataButton.Text);
            AddDefaultTranslation("FailedToWriteConfigurationFile", "", "Failed to write configuration file");
            AddDefaultTranslation("futureDate", "", "It is not possible to export data from dates ahead of the current day");
            AddDefaultTranslation("exportComplete", "", "Data export completed ");
            AddDefaultTranslation("SoundThunder", "", "Thunder");
            AddDefaultTranslation("SoundAlarmBeep", "", "Alarm Beep");
            AddDefaultTranslation("SoundAlarmShort", "", "Alarm Short");
            AddDefaultTranslation("SoundAlarmSiren", "", "Alarm Siren");
        }

        private void SetClientSettingsTabLanguageStrings()
        {
            languageTagPrefix = LTPClientSettingsTab;

            ClientSettingsTabPage.Text = TranslateClientSettingsTab("clientTab");
            LanguageGroupBox.Text = TranslateClientSettingsTab("lang");
            SaveLanguageButton.Text = GenericTranslate("Save");
            LanguageLabel.Text = TranslateClientSettingsTab("lang");
            AutoStartGroupBox.Text = TranslateClientSettingsTab("autoStartBox");
            AutoStartSaveButton.Text = GenericTranslate("Save");
            AutoStartMinimisedCheckBox.Text = TranslateClientSettingsTab("autoStartMin");
            AutoStartCheckBox.Text = TranslateClientSettingsTab("autoStart");
            UnitsGroupBox.Text = TranslateClientSettingsTab("units");
            SaveUnitsButton.Text = GenericTranslate("Save");

            // Items.Clear and setting SelectedIndex can raise selection events; programChange is
            // set around the rebuild so that handlers checking it can tell this from a user
            // choice.
            programChange = true;

            // Preserve existing selection.
            int distanceUnitIndex = DistanceUnitsSelectorComboBox.SelectedIndex;

            // Add back to combo box with new translations.
            DistanceUnitsSelectorComboBox.Items.Clear();
            DistanceUnitsSelectorComboBox.Items.Add(GenericTranslate("Km"));
            DistanceUnitsSelectorComboBox.Items.Add(GenericTranslate("Miles"));
            DistanceUnitsSelectorComboBox.Items.Add(GenericTranslate("NM"));
            // The old index is reused, so the items must keep their order for the selection to
            // mean the same unit; a previous value of -1 restores no selection.
            DistanceUnitsSelectorComboBox.SelectedIndex = distanceUnitIndex;

            programChange = false;

            DistanceUnitsLabel.Text = TranslateClientSettingsTab("distance");
            FlashDisplaySettingsGroupBox.Text = TranslateClientSettingsTab("flashDispSettings");
            flashTimeUnitsLabel.Text = GenericTranslate("Minutes");
            MaximumFlashDisplayTimeLabel.Text = TranslateClientSettingsTab("maxFlashTime");
            SaveFlashDisplaySettingsButton.Text = GenericTranslate("Save");
            LocalWarningAndAlertSettingsGroupBox.Text = TranslateClientSettingsTab("localWarningAlert");
            LocalWarningAndAlertSoundersLabel.Text = TranslateClientSettingsTab("localSounderSettings");
            JumpToFrontLabel.Text = TranslateClientSettingsTab("jumpToFront");
            JumpToFrontEnableCheckBox.Text = TranslateClientSettingsTab("enabled");
            AlertSnoozeUnitsLabel.Text = GenericTranslate("Minutes");
            WarningSnoozeUnitsLabel.Text = GenericTranslate("Minutes");
            CautionSnoozeUnitsLabel.Text = GenericTranslate("Minutes");
            AlertSnoozeTimeLabel.Text = TranslateClientSettingsTab("soundSnoozeTime");
            WarningSnoozeTimeLabel.Text = TranslateClientSettingsTab("soundSnoozeTime");
            CautionSnoozeTimeLabel.Text = TranslateClientSettingsTab("soundSnoozeTime");
            LocalAlertSoundLabel.Text = TranslateClientSettingsTab("sound");
            LocalWarningSoundLabel.Text = TranslateClientSettingsTab("sound");
            LocalCautionSoundLabel.Text = TranslateClientSettingsTab("sound");
            SaveSounderSettingsButton.Text = GenericTranslate("Save");

            programChange = true;
            // The same local variable is reused to hold the sound selection index while the alert
            // sound list is rebuilt in the same order.
            distanceUnitIndex = LocalAlertSoundComboBox.SelectedIndex;
            LocalAlertSoundComboBox.Items.Clear();
            LocalAlertSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundThunder"));
            LocalAlertSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmBeep"));
            LocalAlertSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmShort"));
            LocalAlertSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmSiren"));
            LocalAlertSoundComboBox.SelectedIndex = distanceUnitIndex;
            programChange = false;

            programChange = true;
            // The same rebuild is done for the warning sounder, with the flag raised around it.
            distanceUnitIndex = LocalWarningSoundComboBox.SelectedIndex;
            LocalWarningSoundComboBox.Items.Clear();
            LocalWarningSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundThunder"));
            LocalWarningSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmBeep"));
            LocalWarningSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmShort"));
            LocalWarningSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmSiren"));
            LocalWarningSoundComboBox.SelectedIndex = distanceUnitIndex;
            programChange = false;

            programChange = true;
            // The same rebuild is done for the caution sounder; all three lists share one item
            // order.
            distanceUnitIndex = LocalCautionSoundComboBox.SelectedIndex;
            LocalCautionSoundComboBox.Items.Clear();
            LocalCautionSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundThunder"));
            LocalCautionSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmBeep"));
            LocalCautionSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmShort"));
            LocalCautionSoundComboBox.Items.Add(TranslateClientSettingsTab("SoundAlarmSiren"));
            LocalCautionSoundComboBox.SelectedIndex = distanceUnitIndex;
            programChange = false;

            LocalSounderAlertLabel.Text = GenericTranslate("Alert");
            LocalSounderWarningLabel.Text = GenericTranslate("Warning");
            LocalSounderCautionLabel.Text = GenericTranslate("Caution");
            LocalAlertEnabledCheckBox.Text = TranslateClientSettingsTab("enabled");
            LocalWarningEnabledCheckBox.Text = TranslateClientSettingsTab("enabled");
            LocalCautionEnabledCheckBox.Text = TranslateClientSettingsTab("enabled");
            ExportDataGroupBox.Text = TranslateClientSettingsTab("exportData");
            ExportDataLabel.Text = TranslateClientSettingsTab("exportInst");
            ExportDataButton.Text = TranslateClientSettingsTab("export");
        }
    }
}
