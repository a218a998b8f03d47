/*
 * Administrator and status handling for the client form: button handlers read the editing
 * controls, convert distances from the chosen display unit into the BTD's own range units, and
 * pass the values to the BTDSeq* sequences or to _lWServer. The reverse path is SetAdminControls
 * and SetClientControls, which fill the controls from btdConfiguration and client300Configuration
 * and then refresh each section's save or update button. CheckSystemStatus, BTDHasFault and the
 * lamp helpers turn the shared systemStatus into the status lamp and its label, and the optional
 * system status dialog gets the same systemStatus on each update. Local settings are kept in
 * client300Configuration and persisted through WriteSettingsXML.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using BRATEVEL.BTD;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using BRATEVEL.Common;
using LW_Client300.Properties;

namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        /// <summary>
        /// Asks for confirmation and, on Yes only, gives up administrator rights on the server and
        /// then locally.
        /// </summary>
        private void AdministratorLogOffButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(GenericTranslate("AreYouSure"), TranslateAdministratorTab("adminLogOff"),
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The server is told first, so AdminDisable runs after the command has been
                // queued.
                _lWServer.SendMiscCommand("ADMIN-DISABLE");
                AdminDisable();
            }
        }

        /// <summary>
        /// Asks the server to clear the lamps by sending the misc command
        /// "CLEAR-WARNING-AND-ALERT".
        /// </summary>
        public void SendClearBTDWarningAndAlert(bool ClearAlert, bool ClearWarning, bool ClearCaution)
        {
            _lWServer.SendMiscCommand("CLEAR-WARNING-AND-ALERT");
        }

        /// <summary>
        /// Clears every lamp after confirmation, then resets the local snooze flags so that the
        /// lamps are worked out again from the new state.
        /// </summary>
        private void ClearAllButton_Click(object sender, EventArgs e)
        {
            var ActionsToDeactivateMessage = string.Empty;
            // A non-zero relayOptions adds two lines to the prompt about clearing relays; with
            // zero it is only the generic question.
            if (btdConfiguration.relayOptions > 0)
            {
                ActionsToDeactivateMessage += Environment.NewLine + TranslateMainTab("ToClearRelaysLine1");
                ActionsToDeactivateMessage += Environment.NewLine + TranslateMainTab("ToClearRelaysLine2");
            }

            // Both No and closing the box without Yes leave the lamps as they are, because only an
            // explicit No returns early while Yes carries on.
            if (MessageBox.Show(GenericTranslate("AreYouSure") + ActionsToDeactivateMessage,
                    TranslateMainTab("ClearLamps"),
                    MessageBoxButtons.YesNo) == DialogResult.No) return;
            // Each snooze flag is reset after the server command, so CheckAlertAndWarningStates
            // sees no snoozed level and redraws all three lamps from the current toggle phase.
            SendClearBTDWarningAndAlert(true, true, true);
            AlertSnooze = false;
            WarningSnooze = false;
            CautionSnooze = false;
            CheckAlertAndWarningStates(statusLampsToggle);
        }

        /// <summary>
        /// Does nothing unless map checking is enabled; otherwise it either reloads the map around
        /// the BTD site or shows the disconnected picture.
        /// </summary>
        private void CheckMapFile()
        {
            if (_mapCheckingEnabled)
            {
                // The map is centred on the configured latitude and longitude with a size of twice
                // the far distant range as converted by DamToMInt, in the chosen language, map
                // type and distance unit.
                if (BTDConnected)
                    _mapping.LoadMap(btdConfiguration.latitude, btdConfiguration.longitude,
                        Units.DamToMInt(btdConfiguration.fdRange) * 2,
                        client300Configuration.Language, client300Configuration.MapLanguageCode,
                        client300Configuration.MapType, (DistanceUnits)client300Configuration.DistanceUnitIndex);
                else if ((string)FlashMapPictureBox.Tag != "Disconnected")
                {
                    // The Tag string marks that the disconnected image is already shown, so later
                    // calls made while still disconnected skip the image swap, the repaint and
                    // ClearMapInfo.
                    FlashMapPictureBox.Image = Resources.Disconnected;
                    FlashMapPictureBox.Tag = "Disconnected";
                    FlashMapPictureBox.Invalidate();
                    _mapping.ClearMapInfo();
                }
            }
        }

        /// <summary>
        /// Opens a change-password dialog that allows new passwords of 4 to 30 characters and sends
        /// hashes of the current and new passwords to the server.
        /// </summary>
        private void ChangePasswordButton_Click(object sender, EventArgs e)
        {
            var passwordDialog = new UserDetails(_languageStrings, this,
                TranslateAdministratorTab("ChangePasswordDialogCaption"),
                "", true, CheckCurrentPassword, false,
                true, 4, 30, UserDetails.PasswordRules.MinimumLength |
                             UserDetails.PasswordRules.MaximumLength);
            // Cancel ends the handler before the dialog is disposed; the dialog is only disposed
            // after a password has been sent.
            if (passwordDialog.ShowDialog() ==
                DialogResult.Cancel) return;
            // An empty new password sends nothing and leaves pendingAdminHash unchanged.
            if (passwordDialog.ReturnedNewPassword == "") return;
            // The new hash is kept in pendingAdminHash before the request is sent, so it is
            // already stored when the server's reply is handled.
            pendingAdminHash =
                PasswordHash.GenerateHash(passwordDialog.ReturnedNewPassword);

            // Only hashes are sent, the current one made from whatever was typed into the dialog
            // and the new one reused from pendingAdminHash.
            SendPassword(
                PasswordHash.GenerateHash(passwordDialog.CurrentPassword),
                pendingAdminHash);
            passwordDialog.Dispose();
        }

        /// <summary>
        /// Validator handed to the password dialog; it returns true for every typed password.
        /// </summary>
        private bool CheckCurrentPassword(string typedPassword)
        {
            return true;
        }
        /// <summary>
        /// Stops BTD sampling straight away, with no confirmation.
        /// </summary>
        private void StopBTDSamplingButton_Click(object sender, EventArgs e)
        {
            BTDSeqStopSampling();
        }

        /// <summary>
        /// Starts BTD sampling after up to two confirmations, one for active relay tests and one
        /// for unsaved administrator edits, each defaulting to No.
        /// </summary>
        private void StartBTDSamplingButton_Click(object sender, EventArgs e)
        {
            // A caution, warning or alert relay test still running triggers an extra question
            // before sampling starts.
            if (cautionTest || warningTest || alertTest)
            {
                if (MessageBox.Show(TranslateAdministratorTab("RelayTestsStillActive") + System.Environment.NewLine
                                    + GenericTranslate("AreYouSure"),
                        TranslateAdministratorTab("StartSampling"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2)
                    == DialogResult.No) return;
            }
            // When AdministratorTabChanged reports unsaved edits, the user must agree to lose them
            // first.
            if (AdministratorTabChanged())
            {
                {
                    if (MessageBox.Show(GenericTranslate("SettingsHaveNotBeenSaved") + Environment.NewLine
                                        + GenericTranslate("ContinuingWillLoseChanges") + Environment.NewLine
                                        + GenericTranslate("AreYouSure"),
                            GenericTranslate("CancelEditDetails"),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                    // Reloads the controls from btdConfiguration, throwing the unsaved edits away
                    // before sampling starts.
                    SetAdminControls();
                }
            }
            // With exactly Shift and Ctrl held (no other modifier) the sequence gets 12, otherwise
            // 1.
            if (ModifierKeys == (Keys.Shift | Keys.Control))
            {
                BTDSeqStartBTDSampling(12);
            }
            else
            {
                BTDSeqStartBTDSampling(1);
            }
        }

        /// <summary>
        /// Reads the administrator controls, converts them into the values the BTD expects and
        /// sends them all in a single BTDSeqUpdateConfig call.
        /// </summary>
        private void UpdateConfig()
        {
            var newOverheadRange = (int)OverheadRangeNumericUpDown.Value;
            var newVicinityRange = (int)VicinityRangeNumericUpDown.Value;
            var newNearerDistantRange = (int)NearDistantRangeNumericUpDown.Value;
            var newFurtherDistantRange = (int)FarDistantRangeNumericUpDown.Value;
            // Ranges are typed in the display unit and converted to the BTD's range unit with the
            // clipping helpers; a unit not listed here passes the typed numbers through unchanged.
            switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
            {
                case DistanceUnits.km:
                    newOverheadRange = Units.KmToDamIntClip(newOverheadRange);
                    newVicinityRange = Units.KmToDamIntClip(newVicinityRange);
                    newNearerDistantRange = Units.KmToDamIntClip(newNearerDistantRange);
                    newFurtherDistantRange = Units.KmToDamIntClip(newFurtherDistantRange);
                    break;
                case DistanceUnits.Miles:
                    newOverheadRange = Units.MilesToDamIntClip(newOverheadRange);
                    newVicinityRange = Units.MilesToDamIntClip(newVicinityRange);
                    newNearerDistantRange = Units.MilesToDamIntClip(newNearerDistantRange);
                    newFurtherDistantRange = Units.MilesToDamIntClip(newFurtherDistantRange);
                    break;
                case DistanceUnits.NM:
                    newOverheadRange = Units.NMToDamIntClip(newOverheadRange);
                    newVicinityRange = Units.NMToDamIntClip(newVicinityRange);
                    newNearerDistantRange = Units.NMToDamIntClip(newNearerDistantRange);
                    newFurtherDistantRange = Units.NMToDamIntClip(newFurtherDistantRange);
                    break;
            }

            // Combo indexes are sent plus one, mirroring the minus one in SetAdminControls.
            // Persistence and delay boxes show the stored value divided by
            // _persistenceBoxMulitplier and are multiplied back here, so any remainder lost by the
            // integer division is not restored. Relay silence times are sent as whole minutes
            // after midnight, so 22:30 is sent as 1350.
            BTDSeqUpdateConfig(newOverheadRange, newVicinityRange, newNearerDistantRange, newFurtherDistantRange,
                FlashWarningVicinityRangeComboBox.SelectedIndex + 1,
                FlashWarningDistantRangeComboBox.SelectedIndex + 1,
                (int)FlashWarningDelayPeriodNumericUpDown.Value * _persistenceBoxMulitplier,
                (int)CautionPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier,
                (int)WarningPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier,
                (int)AlertPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier,
                (int)RelaySilenceTimeFromDateTimePicker.Value.TimeOfDay.TotalMinutes,
                (int)RelaySilenceTimeToDateTimePicker.Value.TimeOfDay.TotalMinutes,
                (int)LightningStrengthNumericUpDown.Value, (int)LightningRatioNumericUpDown.Value,
                (int)PrecipitationChargeNumericUpDown.Value,
                (int)StrongElectricFieldNumericUpDown.Value, (int)DirectionFinderAmplitudeNumericUpDown.Value);
        }

        /// <summary>
        /// Sends factory defaults from InitBTDConfig to the BTD, including the default site
        /// correction, which UpdateConfig does not send.
        /// </summary>
        private void SetDefaultConfig()
        {
            // InitBTDConfig fills the new struct through the ref parameter before any range is
            // read.
            var defConfigStruct = new BRATEVEL.BTD.AnyClient.BTDInfoStruct();
            InitBTDConfig(ref defConfigStruct);
            // Each default range goes to a whole number in the display unit and back, so the
            // stored default matches what the range spin boxes can show after the next reload.
            switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
            {
                case DistanceUnits.km:
                    defConfigStruct.ohRange = Units.KmToDamIntClip(Units.DamToKmInt(defConfigStruct.ohRange));
                    defConfigStruct.vRange = Units.KmToDamIntClip(Units.DamToKmInt(defConfigStruct.vRange));
                    defConfigStruct.ndRange = Units.KmToDamIntClip(Units.DamToKmInt(defConfigStruct.ndRange));
                    defConfigStruct.fdRange = Units.KmToDamIntClip(Units.DamToKmInt(defConfigStruct.fdRange));
                    break;
                case DistanceUnits.Miles:
                    defConfigStruct.ohRange = Units.MilesToDamIntClip(Units.DamToMilesInt(defConfigStruct.ohRange));
                    defConfigStruct.vRange = Units.MilesToDamIntClip(Units.DamToMilesInt(defConfigStruct.vRange));
                    defConfigStruct.ndRange = Units.MilesToDamIntClip(Units.DamToMilesInt(defConfigStruct.ndRange));
                    defConfigStruct.fdRange = Units.MilesToDamIntClip(Units.DamToMilesInt(defConfigStruct.fdRange));
                    break;
                case DistanceUnits.NM:
                    defConfigStruct.ohRange = Units.NMToDamIntClip(Units.DamToNMInt(defConfigStruct.ohRange));
                    defConfigStruct.vRange = Units.NMToDamIntClip(Units.DamToNMInt(defConfigStruct.vRange));
                    defConfigStruct.ndRange = Units.NMToDamIntClip(Units.DamToNMInt(defConfigStruct.ndRange));
                    defConfigStruct.fdRange = Units.NMToDamIntClip(Units.DamToNMInt(defConfigStruct.fdRange));
                    break;
            }

            // Start and stop times are sent as whole minutes after midnight, the same form
            // UpdateConfig uses.
            BTDSeqFactorySettings(
                defConfigStruct.ohRange, defConfigStruct.vRange,
                defConfigStruct.ndRange, defConfigStruct.fdRange,
                defConfigStruct.vicinFlashPerWarning,
                defConfigStruct.distFlashPerWarning,
                defConfigStruct.warningDelayPeriodSecs,
                defConfigStruct.mode2CautionPersPeriodSecs,
                defConfigStruct.mode2WarningPersPeriodSecs,
                defConfigStruct.mode2AlertPersPeriodSecs,
                (int)defConfigStruct.relayInactiveStartTime.TotalMinutes,
                (int)defConfigStruct.relayInactiveStopTime.TotalMinutes,
                defConfigStruct.SNRSensitivityLevel, defConfigStruct.BothRatiosSensitivityLevel,
                defConfigStruct.chargedRainSens,
                defConfigStruct.elecFieldSens, defConfigStruct.dfSens,
                defConfigStruct.siteCorrection);
        }

        /// <summary>
        /// Sends every administrator value, not only the flash warning ones, because UpdateConfig
        /// reads all the controls.
        /// </summary>
        private void UpdateFlashWarningButton_Click(object sender, EventArgs e)
        {
            UpdateConfig();
        }

        /// <summary>
        /// Copies the local sounder and jump-to-front controls into client300Configuration and
        /// saves them to the settings file.
        /// </summary>
        private void SaveSounderSettingsButton_Click(object sender, EventArgs e)
        {
            client300Configuration.LocalCautionEnabled = LocalCautionEnabledCheckBox.Checked;
            client300Configuration.LocalCautionSoundIndex = LocalCautionSoundComboBox.SelectedIndex;
            client300Configuration.LocalCautionSnoozeTime = (int)CautionSnoozeTimeNumericUpDown.Value;
            client300Configuration.LocalWarningEnabled = LocalWarningEnabledCheckBox.Checked;
            client300Configuration.LocalWarningSoundIndex = LocalWarningSoundComboBox.SelectedIndex;
            client300Configuration.LocalWarningSnoozeTime = (int)WarningSnoozeTimeNumericUpDown.Value;
            client300Configuration.LocalAlertEnabled = LocalAlertEnabledCheckBox.Checked;
            client300Configuration.LocalAlertSoundIndex = LocalAlertSoundComboBox.SelectedIndex;
            client300Configuration.LocalAlertSnoozeTime = (int)AlertSnoozeTimeNumericUpDown.Value;
            client300Configuration.JumpToFrontEnabled = JumpToFrontEnableCheckBox.Checked;
            // The file is written before the save button is refreshed, so the button is worked out
            // against the values just stored.
            WriteSettingsXML();
            SetLocalWarningsSaveButton();
        }

        /// <summary>
        /// Fills the client-side settings controls from client300Configuration and then refreshes
        /// every section's save button.
        /// </summary>
        private void SetClientControls()
        {
            LocalCautionEnabledCheckBox.Checked = client300Configuration.LocalCautionEnabled;
            // programChange is true while each sound combo is set from code; it is cleared
            // straight after each assignment.
            programChange = true;
            // Items[index] throws if the saved index is outside the combo's item list.
            LocalCautionSoundComboBox.SelectedItem = LocalCautionSoundComboBox.Items[client300Configuration.LocalCautionSoundIndex];
            programChange = false;
            SetSound(_soundPlayerCaution, client300Configuration.LocalCautionSoundIndex);
            ControlHelpers.SetupUpDownControlValue(CautionSnoozeTimeNumericUpDown, client300Configuration.LocalCautionSnoozeTime);
            LocalWarningEnabledCheckBox.Checked = client300Configuration.LocalWarningEnabled;
            programChange = true;
            LocalWarningSoundComboBox.SelectedItem = LocalWarningSoundComboBox.Items[client300Configuration.LocalWarningSoundIndex];
            programChange = false;
            SetSound(_soundPlayerWarning, client300Configuration.LocalWarningSoundIndex);
            ControlHelpers.SetupUpDownControlValue(WarningSnoozeTimeNumericUpDown, client300Configuration.LocalWarningSnoozeTime);
            LocalAlertEnabledCheckBox.Checked = client300Configuration.LocalAlertEnabled;
            programChange = true;
            LocalAlertSoundComboBox.SelectedItem = LocalAlertSoundComboBox.Items[client300Configuration.LocalAlertSoundIndex];
            programChange = false;
            SetSound(_soundPlayerAlert, client300Configuration.LocalAlertSoundIndex);
            ControlHelpers.SetupUpDownControlValue(AlertSnoozeTimeNumericUpDown, client300Configuration.LocalAlertSnoozeTime);
            JumpToFrontEnableCheckBox.Checked = client300Configuration.JumpToFrontEnabled;
            ControlHelpers.SetupUpDownControlValue(MaximumFlashDisplayTimeNumericUpDown, client300Configuration.FlashDisplayTime);
            // DistanceUnitIndex picks the item by position, so the combo's item order must match
            // the DistanceUnits values cast elsewhere in this file.
            DistanceUnitsSelectorComboBox.SelectedItem = DistanceUnitsSelectorComboBox.Items[client300Configuration.DistanceUnitIndex];
            // programChange stops AutoAdministratorEnableCheckBox_CheckedChanged from saving the
            // setting and overwriting the stored admin password hash during this reload.
            programChange = true;
            AutoAdministratorEnableCheckBox.Checked = client300Configuration.AutoAdministratorEnabled;
            programChange = false;
            AutoStartCheckBox.Checked = client300Configuration.AutoStartEnabled;
            AutoStartMinimisedCheckBox.Checked = client300Configuration.AutoStartMinimised;
            // Save buttons are refreshed only after all controls hold the stored values.
            SetFlashSaveButton();
            SetStartupSaveButton();
            SetLocalWarningsSaveButton();
            
            SetUnitsSaveButton();
            SetLanguageSaveButton();
        }

        /// <summary>
        /// Fills the administrator controls from btdConfiguration, converting ranges into the
        /// display unit, and then refreshes each section's update button.
        /// </summary>
        private void SetAdminControls()
        {
            // Any exception while filling controls is shown in a message box; the update buttons
            // are still refreshed afterwards.
            try
            {
                {
                    switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
                    {
                        case DistanceUnits.km:
                            SetupRangeControls(Units.DamToKmInt(btdConfiguration.ohRange),
                                Units.DamToKmInt(btdConfiguration.vRange),
                                Units.DamToKmInt(btdConfiguration.ndRange),
                                Units.DamToKmInt(btdConfiguration.fdRange),
                                Units.DamToKmInt(BTDModel.RangeMinDam),
                                Units.DamToKmInt(BTDModel.RangeMaxDam));
                            break;
                        case DistanceUnits.Miles:
                            SetupRangeControls(Units.DamToMilesInt(btdConfiguration.ohRange),
                                Units.DamToMilesInt(btdConfiguration.vRange),
                                Units.DamToMilesInt(btdConfiguration.ndRange),
                                Units.DamToMilesInt(btdConfiguration.fdRange),
                                Units.DamToMilesInt(BTDModel.RangeMinDam),
                                Units.DamToMilesInt(BTDModel.RangeMaxDam));
                            break;
                        case DistanceUnits.NM:
                            SetupRangeControls(Units.DamToNMInt(btdConfiguration.ohRange),
                                Units.DamToNMInt(btdConfiguration.vRange),
                                Units.DamToNMInt(btdConfiguration.ndRange), Units.DamToNMInt(btdConfiguration.fdRange),
                                Units.DamToNMInt(BTDModel.RangeMinDam),
                                Units.DamToNMInt(BTDModel.RangeMaxDam));
                            break;
                    }

                    // Coordinates use the current culture's default number format.
                    LatitudeTextBox.Text = btdConfiguration.latitude.ToString();
                    LongitudeTextBox.Text = btdConfiguration.longitude.ToString();
                }
                // The persistence boxes show seconds divided by _persistenceBoxMulitplier using
                // integer division, which UpdateConfig multiplies back.
                ControlHelpers.SetupUpDownControlValue(CautionPersPeriodMode2NumericUpDown, btdConfiguration.mode2CautionPersPeriodSecs / _persistenceBoxMulitplier);
                ControlHelpers.SetupUpDownControlValue(WarningPersPeriodMode2NumericUpDown, btdConfiguration.mode2WarningPersPeriodSecs / _persistenceBoxMulitplier);
                ControlHelpers.SetupUpDownControlValue(AlertPersPeriodMode2NumericUpDown, btdConfiguration.mode2AlertPersPeriodSecs / _persistenceBoxMulitplier);
                // The date part is a fixed base; only the time of day is read back, in
                // UpdateConfig.
                RelaySilenceTimeFromDateTimePicker.Value = new DateTime(2000, 1, 1) + btdConfiguration.relayInactiveStartTime;
                RelaySilenceTimeToDateTimePicker.Value = new DateTime(2000, 1, 1) + btdConfiguration.relayInactiveStopTime;
                ControlHelpers.SetupUpDownControlValue(LightningStrengthNumericUpDown, btdConfiguration.SNRSensitivityLevel);
                ControlHelpers.SetupUpDownControlValue(LightningRatioNumericUpDown, btdConfiguration.BothRatiosSensitivityLevel);
                ControlHelpers.SetupUpDownControlValue(PrecipitationChargeNumericUpDown, btdConfiguration.chargedRainSens);
                ControlHelpers.SetupUpDownControlValue(StrongElectricFieldNumericUpDown, btdConfiguration.elecFieldSens);
                ControlHelpers.SetupUpDownControlValue(DirectionFinderAmplitudeNumericUpDown, btdConfiguration.dfSens);
                // Stored flash counts start at 1 and combo indexes at 0, so a stored value of 1
                // selects the first item.
                FlashWarningVicinityRangeComboBox.SelectedIndex = btdConfiguration.vicinFlashPerWarning - 1;
                FlashWarningDistantRangeComboBox.SelectedIndex = btdConfiguration.distFlashPerWarning - 1;
                ControlHelpers.SetupUpDownControlValue(FlashWarningDelayPeriodNumericUpDown, btdConfiguration.warningDelayPeriodSecs / _persistenceBoxMulitplier);
                // The site correction factor is shown with four decimals, and the calculation
                // inputs are cleared for a fresh entry.
                SCFValueTextBox.Text = btdConfiguration.siteCorrection.ToString("0.0000");
                SCFActualDistanceTextBox.Text = "";
                SCFReportedDistanceTextBox.Text = "";
            }
            catch (Exception exception)
            {
                // The whole exception text, stack trace included, goes to the user.
                MessageBox.Show(exception.ToString(), GenericTranslate("Attention"));
            }

            // Each section's update button state is worked out again from the reloaded controls.
            SetRangeUpdateButton();
            SetRelaySettingsUpdateButton();
            SetSensitivitiesUpdateButton();
            SetFlashWarningUpdateButton();
            SetSCFUpdateButton();
            SetMapSettingsUpdateButton();
        }

        /// <summary>
        /// Sets the system status lamp and label; the first matching case wins: no server link, no
        /// BTD link, a BTD fault, and otherwise healthy.
        /// </summary>
        private void CheckSystemStatus(bool LampToggle)
        {
            // Without a server connection the lamp is red and the label gives the server's
            // disconnect reason; for a reason not listed the label keeps its old text.
            if (AppState != AppStates.CONNECTED)
            {
                SetLamp(SystemStatusLightPictureBox, _lampRedOnBitMap);
                switch (_lWServer.disconnectReason)
                {
                    case LWServer.DisconnectReason.None:
                        SystemStatusLightDetailLabel.Text = TranslateMainTab300("disCon");
                        break;
                    case LWServer.DisconnectReason.ClientLimit:
                        SystemStatusLightDetailLabel.Text = TranslateMainTab("clientLimitReachedExit");
                        break;
                    case LWServer.DisconnectReason.BadUser:
                        SystemStatusLightDetailLabel.Text = TranslateMainTab("badUser");
                        break;
                    default:
                        break;
                }

                SystemStatusLightDetailLabel.Visible = true;
            }
            else if (!BTDConnected)
            {
                // Connected to the server but not to the BTD: the label tells an unactivated
                // licence apart from a plain disconnection, both with a red lamp.
                if (!LicenceActivated)
                {
                    SetLamp(SystemStatusLightPictureBox, _lampRedOnBitMap);
                    SystemStatusLightDetailLabel.Text = (TranslateMainForm("LicenceNotActivated"));
                    SystemStatusLightDetailLabel.Visible = true;
                }
                else
                {
                    SetLamp(SystemStatusLightPictureBox, _lampRedOnBitMap);
                    SystemStatusLightDetailLabel.Text = TranslateMainTab300("disCon");
                    SystemStatusLightDetailLabel.Visible = true;
                }
            }
            else if (BTDHasFault())
            {
                // On a fault the lamp alternates red and grey with the caller's toggle, so it
                // flashes when called with alternating values.
                if (LampToggle)
                    SetLamp(SystemStatusLightPictureBox, _lampRedOnBitMap);
                else
                    SetLamp(SystemStatusLightPictureBox, _lampGreyOnBitMap);
                // BTDHasFault also treats timeStatus 1 as a fault, so that case shows the time
                // sync message instead of the general fault text.
                if (systemStatus.timeStatus == 1)
                {
                    SystemStatusLightDetailLabel.Text = TranslateAdministratorTab300("timeSync");
                    SystemStatusLightDetailLabel.Visible = true;
                }
                else
                {
                    SystemStatusLightDetailLabel.Text = TranslateMainTab300("btdFault");
                    SystemStatusLightDetailLabel.Visible = true;
                }
            }
            else
            {
                // Healthy: the lamp is green and the label is emptied and hidden.
                SetLamp(SystemStatusLightPictureBox, _lampGreenOnBitMap);
                SystemStatusLightDetailLabel.Text = "";
                SystemStatusLightDetailLabel.Visible = false;
            }
        }

        /// <summary>
        /// Replaces the image only when a different bitmap is given, so repeated calls with the
        /// same lamp leave the PictureBox untouched.
        /// </summary>
        private void SetLamp(PictureBox pictureBox, Bitmap bitmap)
        {
            if (pictureBox.Image != bitmap)
                pictureBox.Image = bitmap;
        }

        /// <summary>
        /// Passes a status refresh to the network settings dialog only while it is open.
        /// </summary>
        private void CheckNetworkDialog()
        {
            _networkSettingsDialog?.UpdateStatus();
        }

        /// <summary>
        /// Blanks the flash counts only in the state where the server is connected but the BTD is
        /// not.
        /// </summary>
        private void CheckClearFlashCounts()
        {
            if (AppState == AppStates.CONNECTED && !BTDConnected)
                ClearFlashCounts();
        }

        /// <summary>
        /// Clears the four range count labels and resets their colours to the default control
        /// colour.
        /// </summary>
        private void ClearFlashCounts()
        {
            FarDistantCountLabel.Text = "";
            NearDistantCountLabel.Text = "";
            VicinityCountLabel.Text = "";
            OverheadCountLabel.Text = "";
            FarDistantCountLabel.BackColor = SystemColors.Control;
            NearDistantCountLabel.BackColor = SystemColors.Control;
            VicinityCountLabel.BackColor = SystemColors.Control;
            OverheadCountLabel.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// True when the BTD status shows a fault: bsStatus above 1, dfStatus anything but 1, or
        /// timeStatus 1.
        /// </summary>
        private bool BTDHasFault()
        {
            // With the mask checked and bit 3 set, dfStatus is stored back in systemStatus after
            // ClearBit(3) and SetBit(0), so the status dialog sees the rewritten value too.
            if (MaskDFConfigFaultButton.Checked)
                if (systemStatus.dfStatus.GetBit(3))
                {
                    systemStatus.dfStatus = systemStatus.dfStatus.ClearBit(3);
                    systemStatus.dfStatus = systemStatus.dfStatus.SetBit(0);
                }

            // dfStatus must equal exactly 1, so any other bit left set counts as a fault.
            if (systemStatus.bsStatus > 1 || systemStatus.dfStatus != 1 || systemStatus.timeStatus == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Saves the maximum flash display time, applies it to the labels and writes the settings
        /// file.
        /// </summary>
        private void SaveFlashDisplaySettingsButton_Click(object sender, EventArgs e)
        {
            client300Configuration.FlashDisplayTime = (int)MaximumFlashDisplayTimeNumericUpDown.Value;
            SetLabels();
            SetFlashSaveButton();
            WriteSettingsXML();
        }

        /// <summary>
        /// Keeps at most one status dialog: the first click creates and shows it, later clicks
        /// bring it to the front.
        /// </summary>
        private void ViewSystemStatusStatusButton_Click(object sender, EventArgs e)
        {
            // The dialog gets the current systemStatus, BTD link state, config flags and
            // antenna-count option as they are at the moment it is opened.
            if (_systemStatusDialog == null)
            {
                _systemStatusDialog = new SystemStatusDialog(_languageStrings, this, systemStatus, BTDConnected,
                    btdConfiguration.configFlags,
                    ShowAntennaCountsCheckBox.Checked, _bTDRawCommands);
                _systemStatusDialog.Show();
            }
            else
                _systemStatusDialog.BringToFront();

        }

        /// <summary>
        /// Called back when the dialog closes, so the next click on the view button creates a new
        /// one.
        /// </summary>
        public void SystemStatusDialogClosing()
        {
            _systemStatusDialog = null;
        }

        /// <summary>
        /// Pushes the latest systemStatus to the open dialog; it does nothing while no dialog is
        /// open.
        /// </summary>
        private void UpdateSystemStatusDialog()
        {
            _systemStatusDialog?.UpdateSystemStatus(systemStatus);
        }

        /// <summary>
        /// As the plain update, but also passes the self-test results.
        /// </summary>
        private void UpdateSystemStatusDialogFull()
        {
            _systemStatusDialog?.UpdateSystemStatusSelftest(systemStatus, selftestResults);
        }

        /// <summary>
        /// Saves the auto-administrator choice only for changes made by the user, not while
        /// programChange is set.
        /// </summary>
        private void AutoAdministratorEnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange) return;
            client300Configuration.AutoAdministratorEnabled = AutoAdministratorEnableCheckBox.Checked;
            WriteAutoAdminSetting();
        }

        /// <summary>
        /// With auto-admin on, the BTD's admin password hash is copied into the local settings;
        /// with it off, the saved hash is emptied before the file is written.
        /// </summary>
        private void WriteAutoAdminSetting()
        {
            if (client300Configuration.AutoAdministratorEnabled)
                client300Configuration.AdminPasswordHash = btdConfiguration.adminPasswordHash;
            else
                client300Configuration.AdminPasswordHash = "";
            WriteSettingsXML();
        }

        private void FileExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets the site correction factor, either worked out from a known and a reported distance
        /// or typed in directly, and sends it to the BTD.
        /// </summary>
        private void UpdateSiteCorrectionButton_Click(object sender, EventArgs e)
        {
            // Both paths allow only results from 0.01 to 100, which the four-decimal display can
            // show.
            var scf = 0.0d;
            if (SCFCalculateRadioButton.Checked)
            {
                int actualDistance, reportedDistance;
                // Distances must be whole numbers in invariant culture; any parse failure shows
                // the scfNumbers message and stops.
                try
                {
                    actualDistance = int.Parse(SCFActualDistanceTextBox.Text, CultureInfo.InvariantCulture);
                    reportedDistance = int.Parse(SCFReportedDistanceTextBox.Text, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show(TranslateAdministratorTab("scfNumbers"), GenericTranslate("Attention"));
                    return;
                }

                // Zero or negative distances are rejected, which also keeps the division by
                // actualDistance below away from zero.
                if (actualDistance < 1 || reportedDistance < 1)
                {
                    MessageBox.Show(TranslateAdministratorTab("scfNumbers"), GenericTranslate("Attention"));
                    return;
                }

                // The reported distance has an upper limit for each display unit: 35 km, 22 miles
                // or 19 NM.
                switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
                {
                    case DistanceUnits.km:
                        if (reportedDistance > 35)
                        {
                            MessageBox.Show(TranslateAdministratorTab("reportedLargeKM"),
                                GenericTranslate("Attention"));
                            return;
                        }

                        break;

                    case DistanceUnits.Miles:
                        if (reportedDistance > 22)
                        {
                            MessageBox.Show(TranslateAdministratorTab("reportedLargeMiles"),
                                GenericTranslate("Attention"));
                            return;
                        }

                        break;

                    case DistanceUnits.NM:
                        if (reportedDistance > 19)
                        {
                            MessageBox.Show(TranslateAdministratorTab("ReportedLargeNM"), GenericTranslate("Attention"));
                            return;
                        }

                        break;
                }

                // Relative error of the reported distance; actual 10 and reported 12 gives 0.2,
                // which is accepted. Anything below -0.5 or above 1.0 is refused.
                var diff = (double)(reportedDistance - actualDistance) / (double)actualDistance;
                if (diff < -0.5 || diff > 1.0)
                {
                    MessageBox.Show(TranslateAdministratorTab("scfError"), GenericTranslate("Attention"));
                    return;
                }

                // The inputs are kept in siteCorrectionA and siteCorrectionR before the factor is
                // computed.
                siteCorrectionA = actualDistance;
                siteCorrectionR = reportedDistance;
                // New factor = current factor × (actual/reported)³. With actual 10, reported 12
                // and a current factor of 1.0 it becomes 0.5787.
                scf = (double)siteCorrectionA / (double)siteCorrectionR;
                scf = Math.Pow(scf, 3);
                scf = btdConfiguration.siteCorrection * scf;
                //scf is displayed to 4 dp, so limit to range 0.01 to 100
                if (scf < 0.01 || scf > 100)
                {
                    MessageBox.Show(TranslateAdministratorTab("badSCF"), GenericTranslate("Attention"));
                    return;
                }

                // The double is narrowed to float for the BTD.
                BTDSeqSetSCF((float)scf);
            }
            else
            {
                // The typed factor is parsed in the current culture, unlike the invariant-culture
                // distances above.
                if (!double.TryParse(SCFValueTextBox.Text.Trim(), NumberStyles.Float,
                        CultureInfo.CurrentCulture,
                        out scf))
                {
                    MessageBox.Show(TranslateAdministratorTab("scfValueError"), GenericTranslate("Attention"));
                    return;
                }

                // A value that parses but lies outside 0.01 to 100 gets the same message as one
                // that fails to parse.
                if (scf < 0.01 || scf > 100)
                {
                    MessageBox.Show(TranslateAdministratorTab("scfValueError"), GenericTranslate("Attention"));
                    return;
                }

                BTDSeqSetSCF((float)scf);
            }
        }
        /// <summary>
        /// Snoozes only the local caution lamp and redraws it; nothing is sent to the server.
        /// </summary>
        private void CautionLightClearButton_Click(object sender, EventArgs e)
        {
            CautionSnooze = true;
            CheckCautionState(statusLampsToggle);
        }

        /// <summary>
        /// Snoozes only the local warning lamp and redraws it for the current toggle phase.
        /// </summary>
        private void WarningLightClearButton_Click(object sender, EventArgs e)
        {
            WarningSnooze = true;
            CheckWarningState(statusLampsToggle);
        }

        /// <summary>
        /// Snoozes only the local alert lamp and redraws it; ClearAllButton_Click is what resets
        /// these snooze flags.
        /// </summary>
        private void AlertLightClearButton_Click(object sender, EventArgs e)
        {
            AlertSnooze = true;
            CheckAlertState(statusLampsToggle);
        }
    }
}
