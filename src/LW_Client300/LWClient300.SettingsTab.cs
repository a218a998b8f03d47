/*
 * Event handlers and helpers for the client form's settings, admin, debug and sounder areas. Most
 * settings sections work the same way: a change handler compares control values with
 * client300Configuration to enable that section's Save button, and the Save handler copies the
 * values into the configuration and then calls WriteSettingsXML. The shared programChange flag is
 * passed by reference to ControlHelpers.SetupUpDownControl, and most handlers return at once while
 * it is set, so value changes made by code do not count as user edits. The four range up/down
 * controls are kept in strictly increasing order (overhead < vicinity < near distant < far
 * distant), and each control's limits are rebuilt whenever a neighbour moves. IniReadSettings
 * creates _iniFile, which both log setup methods read, so it has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.Common;

namespace LW_Client300
{
    public partial class LWClient300 : Form, BRATEVEL.BTD.Common.IFormAlignment, IMessageActions
    {
        /// <summary>
        /// Stores the chosen unit index and rebuilds the range controls in that unit. The ranges
        /// themselves stay in btdConfiguration in dam and are only converted for display, together
        /// with the model's minimum and maximum range.
        /// </summary>
        private void SaveUnitsButton_Click(object sender, EventArgs e)
        {
            // Returns early so that a programmatic change cannot save a half-updated state.
            if (programChange)
            {
                return;
            }

            client300Configuration.DistanceUnitIndex = DistanceUnitsSelectorComboBox.SelectedIndex;


            // The km case shares the default branch, so any index outside the enum is shown in
            // kilometres.
            switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
            {
                case DistanceUnits.km:
                default:
                    SetupRangeControls(Units.DamToKmInt(btdConfiguration.ohRange), Units.DamToKmInt(btdConfiguration.vRange),
                                        Units.DamToKmInt(btdConfiguration.ndRange), Units.DamToKmInt(btdConfiguration.fdRange),
                                            Units.DamToKmInt(BTDModel.RangeMinDam), Units.DamToKmInt(BTDModel.RangeMaxDam));
                    break;
                case DistanceUnits.Miles:
                    SetupRangeControls(Units.DamToMilesInt(btdConfiguration.ohRange), Units.DamToMilesInt(btdConfiguration.vRange),
                                        Units.DamToMilesInt(btdConfiguration.ndRange), Units.DamToMilesInt(btdConfiguration.fdRange),
                                            Units.DamToMilesInt(BTDModel.RangeMinDam), Units.DamToMilesInt(BTDModel.RangeMaxDam));
                    break;
                case DistanceUnits.NM:
                    SetupRangeControls(Units.DamToNMInt(btdConfiguration.ohRange), Units.DamToNMInt(btdConfiguration.vRange),
                                        Units.DamToNMInt(btdConfiguration.ndRange), Units.DamToNMInt(btdConfiguration.fdRange),
                                            Units.DamToNMInt(BTDModel.RangeMinDam), Units.DamToNMInt(BTDModel.RangeMaxDam));
                    break;
            }

            // The index has just been copied into the configuration, so this call finds no
            // difference and disables the Save button.
            SetUnitsSaveButton();
            SetLabels();
            UpdateStatusAdminTab();
            SetAdminControls();
            SetRangeUpdateButton();
            // Settings are written only after the configuration and every dependent control have
            // been updated.
            WriteSettingsXML();
        }


        /// <summary>
        /// Puts the four ranges into a strictly increasing order within minRange..maxRange. It
        /// first pushes values up from minRange, then pulls them down from maxRange, then pushes up
        /// once more, so the lower limit wins the final pass. Example with min 1 and max 10 and
        /// inputs 9,9,9,9: the first pass gives 9,10,11,12, the downward pass gives far 10, near 9,
        /// vicinity 8, overhead 7, and the last pass leaves 7,8,9,10 unchanged.
        /// </summary>
        private void SetupRangeControls(int overheadRange, int vicinityRange, int nearDistantRange, int farDistantRange, int minRange, int maxRange)
        {

            if (overheadRange < minRange)
            {
                overheadRange = minRange;
            }
            if (vicinityRange < overheadRange + 1)
            {
                vicinityRange = overheadRange + 1;
            }
            if (nearDistantRange < vicinityRange + 1)
            {
                nearDistantRange = vicinityRange + 1;
            }
            if (farDistantRange < nearDistantRange + 1)
            {
                farDistantRange = nearDistantRange + 1;
            }
            if (farDistantRange > maxRange)
            {
                farDistantRange = maxRange;
            }
            if (nearDistantRange > farDistantRange - 1)
            {
                nearDistantRange = farDistantRange - 1;
            }

            if (vicinityRange > nearDistantRange - 1)
            {
                vicinityRange = nearDistantRange - 1;
            }
            if (overheadRange > vicinityRange - 1)
            {
                overheadRange = vicinityRange - 1;
            }
            if (overheadRange < minRange)
            {
                overheadRange = minRange;
            }
            if (vicinityRange < overheadRange + 1)
            {
                vicinityRange = overheadRange + 1;
            }
            if (nearDistantRange < vicinityRange + 1)
            {
                nearDistantRange = vicinityRange + 1;
            }
            if (farDistantRange < nearDistantRange + 1)
            {
                farDistantRange = nearDistantRange + 1;
            }

            // Each control's limits sit one unit inside its neighbours' values, so the user can
            // never step two ranges to the same value. For example, overhead's maximum is
            // vicinityRange - 1.
            ControlHelpers.SetupUpDownControl(OverheadRangeNumericUpDown, minRange, vicinityRange - 1, overheadRange,
                                                    ref programChange);
            ControlHelpers.SetupUpDownControl(VicinityRangeNumericUpDown, overheadRange + 1, nearDistantRange - 1,
                                                    vicinityRange,
                                                    ref programChange);
            ControlHelpers.SetupUpDownControl(NearDistantRangeNumericUpDown, vicinityRange + 1, farDistantRange - 1,
                                                    nearDistantRange,
                                                    ref programChange);
            ControlHelpers.SetupUpDownControl(FarDistantRangeNumericUpDown, nearDistantRange + 1, maxRange, farDistantRange,
                                                    ref programChange);
        }

        /// <summary>
        /// Alt plus a right click on the logo shows the two hidden debug pages. It does this only
        /// when fewer than four pages are present, so the pages are not added a second time.
        /// </summary>
        private void LogoPictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (MainTabControl.TabPages.Count < 4 && e.Button == MouseButtons.Right && ModifierKeys == Keys.Alt)
            {
                MainTabControl.TabPages.Add(BratevelTabPage);
                MainTabControl.TabPages.Add(TerminalTabPage);
            }
        }

        private void HideBratevelTabButton_Click(object sender, EventArgs e)
        {
            MainTabControl.TabPages.Remove(BratevelTabPage);
            MainTabControl.TabPages.Remove(TerminalTabPage);
        }



        /// <summary>
        /// After a user change, refreshes the alerts Save button, loads the selected sound into the
        /// caution player and plays it as a preview.
        /// </summary>
        private void LocalCautionSoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }

            SetLocalWarningsSaveButton();
            SetSound(_soundPlayerCaution, LocalCautionSoundComboBox.SelectedIndex);
            PlaySound(_soundPlayerCaution);
        }

        /// <summary>
        /// Only the vicinity control's minimum follows overhead (overhead 5 gives vicinity minimum
        /// 6); the vicinity control keeps its own maximum and current value.
        /// </summary>
        private void OverheadRangeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            SetRangeUpdateButton();

            ControlHelpers.SetupUpDownControl(VicinityRangeNumericUpDown, OverheadRangeNumericUpDown.Value + 1,
                                                VicinityRangeNumericUpDown.Maximum, VicinityRangeNumericUpDown.Value,
                                                ref programChange);

        }

        /// <summary>
        /// Vicinity has two neighbours, so it tightens the overhead maximum to its value - 1 and
        /// raises the near distant minimum to its value + 1.
        /// </summary>
        private void VicinityRangeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            SetRangeUpdateButton();

            ControlHelpers.SetupUpDownControl(OverheadRangeNumericUpDown, OverheadRangeNumericUpDown.Minimum,
                                                VicinityRangeNumericUpDown.Value - 1, OverheadRangeNumericUpDown.Value,
                                                ref programChange);
            ControlHelpers.SetupUpDownControl(NearDistantRangeNumericUpDown, VicinityRangeNumericUpDown.Value + 1,
                                                NearDistantRangeNumericUpDown.Maximum, NearDistantRangeNumericUpDown.Value,
                                                ref programChange);
        }

        /// <summary>
        /// Same pattern as vicinity: it sets the vicinity maximum below this value and the far
        /// distant minimum above it.
        /// </summary>
        private void NearDistantRangeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }

            SetRangeUpdateButton();

            ControlHelpers.SetupUpDownControl(VicinityRangeNumericUpDown, VicinityRangeNumericUpDown.Minimum,
                                                NearDistantRangeNumericUpDown.Value - 1, VicinityRangeNumericUpDown.Value,
                                                ref programChange);
            ControlHelpers.SetupUpDownControl(FarDistantRangeNumericUpDown, NearDistantRangeNumericUpDown.Value + 1,
                                                FarDistantRangeNumericUpDown.Maximum, FarDistantRangeNumericUpDown.Value,
                                                ref programChange);
        }

        /// <summary>
        /// Far distant has only a lower neighbour. Its own maximum comes from SetupRangeControls.
        /// </summary>
        private void FarDistantRangeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }

            SetRangeUpdateButton();
            ControlHelpers.SetupUpDownControl(NearDistantRangeNumericUpDown, NearDistantRangeNumericUpDown.Minimum,
                                                FarDistantRangeNumericUpDown.Value - 1, NearDistantRangeNumericUpDown.Value,
                                                ref programChange);
        }



        /// <summary>
        /// CS0618 is the obsolete-member warning, and it is suppressed only around the
        /// SendMiscCommand call.
        /// </summary>
        private void KickAdminButton_Click(object sender, EventArgs e)
        {
           # pragma warning disable CS0618
            _lWServer.SendMiscCommand("KICK-ADMIN");
           #pragma warning restore CS0618
        }

        /// <summary>
        /// Warning-sound counterpart of the caution handler: it refreshes the Save button, loads
        /// the sound into the warning player and previews it.
        /// </summary>
        private void LocalWarningSoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }

            SetLocalWarningsSaveButton();
            SetSound(_soundPlayerWarning, LocalWarningSoundComboBox.SelectedIndex);
            PlaySound(_soundPlayerWarning);
        }

        /// <summary>
        /// Alt plus a right click on the title writes a test line to the activity log.
        /// </summary>
        private void LightningWorksTitlePictureBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ModifierKeys == Keys.Alt)
            {
                ActivityText("New line");
            }
        }

        private void ActivityLogClearButton_Click(object sender, EventArgs e)
        {
            ActivityLogTextBox.Clear();
        }

        /// <summary>
        /// The StreamWriter is opened in append mode, so saving to an existing file adds the log
        /// text after its contents. The chosen path is kept in saveFilePath.
        /// </summary>
        private void AcitivityLogSaveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "txt Files (*.txt)|*.txt" };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                saveFilePath = saveFileDialog.FileName;
                StreamWriter writer = new StreamWriter(saveFilePath, true);
                writer.WriteLine(ActivityLogTextBox.Text);
                writer.Close();
            }
        }


        /// <summary>
        /// Copies both checkbox states into the configuration and then adds or removes the current
        /// user's Run registry value that points at this executable. Both branches must use the
        /// same value name, or a disabled auto start would leave the old entry in place.
        /// </summary>
        private void AutoStartSaveButton_Click(object sender, EventArgs e)
        {
            client300Configuration.AutoStartEnabled = AutoStartCheckBox.Checked;
            client300Configuration.AutoStartMinimised = AutoStartMinimisedCheckBox.Checked;

            string keyValue = Application.ExecutablePath;
            if (client300Configuration.AutoStartEnabled)
            {
                RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                rkApp.SetValue("Lightning Works Client300", keyValue);
            }
            else
            {
                RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                // Passing false means no exception is thrown when the value is already missing.
                rkApp.DeleteValue("Lightning Works Client300", false);
            }

            // The configuration now matches the checkboxes, so this disables the Save button
            // before the settings are written.
            SetStartupSaveButton();
            WriteSettingsXML();
        }

        private void ResetToFactoryDefaultsButton_Click(object sender, EventArgs e)
        {
            // The default button is Button2 (No), so pressing Enter does not reset the
            // configuration.
            if (MessageBox.Show(GenericTranslate("AreYouSure"), GenericTranslate("Attention"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            SetDefaultConfig();
        }

        private void ServerVersionButton_Click(object sender, EventArgs e)
        {
            // The command is sent only while the application state is CONNECTED. Otherwise the
            // click does nothing.
            if (AppState == AppStates.CONNECTED)
            {
                # pragma warning disable CS0618
                _lWServer.SendMiscCommand("SERVER-VERSION");
               #pragma warning restore CS0618
            }
        }



        /// <summary>
        /// Refreshes module information before the dialog opens so the serial number used below is
        /// current. Cancel leaves the stored activation code unchanged. On any other result the new
        /// code is stored, LicenceActivated is recomputed against the upper-cased serial of the
        /// first module, and the settings are saved.
        /// </summary>
        private void FileAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RestartGetModuleInfos();
            LWCAbout lwcAbout = new LWCAbout(_languageStrings, this, true, client300Configuration.ActivationCode);

            if (lwcAbout.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            client300Configuration.ActivationCode = lwcAbout.ActivationCode;

            LicenceActivated = ActivationCodeMatch(ModuleInfo.ModuleInfos[0].SerialNumber.ToUpper(), client300Configuration.ActivationCode);
            WriteSettingsXML();
        }

        private void ResetFactoryTimeButton_Click(object sender, EventArgs e)
        {
            // Cancel is the default button, so pressing Enter does not start the reset.
            if (MessageBox.Show(GenericTranslate("AreYouSure"), "Reset BTD", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
            {
                return;
            }
            BTDSeqResetFactoryTime();
        }

        /// <summary>
        /// Enables the alert Save button when any of the ten alert settings differs from the stored
        /// configuration. Snooze values are cast from decimal to int before they are compared.
        /// </summary>
        private void SetLocalWarningsSaveButton()
        {
            if (programChange)
            {
                return;
            }




            if (client300Configuration.LocalCautionEnabled != LocalCautionEnabledCheckBox.Checked ||
                client300Configuration.LocalCautionSoundIndex != LocalCautionSoundComboBox.SelectedIndex ||
                client300Configuration.LocalCautionSnoozeTime != (int)CautionSnoozeTimeNumericUpDown.Value ||
                client300Configuration.LocalWarningEnabled != LocalWarningEnabledCheckBox.Checked ||
                client300Configuration.LocalWarningSoundIndex != LocalWarningSoundComboBox.SelectedIndex ||
                client300Configuration.LocalWarningSnoozeTime != (int)WarningSnoozeTimeNumericUpDown.Value ||
                client300Configuration.LocalAlertEnabled != LocalAlertEnabledCheckBox.Checked ||
                client300Configuration.LocalAlertSoundIndex != LocalAlertSoundComboBox.SelectedIndex ||
                client300Configuration.LocalAlertSnoozeTime != (int)AlertSnoozeTimeNumericUpDown.Value ||
                client300Configuration.JumpToFrontEnabled != JumpToFrontEnableCheckBox.Checked
                )
            {
                SaveSounderSettingsButton.Enabled = true;
            }
            else
            {
                SaveSounderSettingsButton.Enabled = false;
            }
        }

        private void LanguageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetLanguageSaveButton();
        }

        private void SetLanguageSaveButton()
        {
            SaveLanguageButton.Enabled = LanguageSettingsChanged();
        }

        /// <summary>
        /// Compares the combo text case-insensitively, but only when language names are loaded. It
        /// also reports a change when the configured language differs from _readLanguageName, and
        /// that comparison is case-sensitive.
        /// </summary>
        private bool LanguageSettingsChanged()
        {
            if (_languageStrings._languageNames.Count > 0)
            {
                if (!(client300Configuration.Language.Equals(LanguageComboBox.Text, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return true;
                }
            }
            if (client300Configuration.Language != _readLanguageName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Nothing happens while the combo is disabled. Updating _readLanguageName makes
        /// LanguageSettingsChanged return false afterwards.
        /// </summary>
        private void SaveLanguageButton_Click(object sender, EventArgs e)
        {
            if (LanguageComboBox.Enabled)
            {
                client300Configuration.Language = LanguageComboBox.Text;
                _readLanguageName = client300Configuration.Language;
                // An unknown language still gets stored and saved; the user is only told that the
                // default strings will be used.
                if (!_languageStrings.SetLanguage(client300Configuration.Language))
                {
                    MessageBox.Show("Language not found: " + client300Configuration.Language + Environment.NewLine + "Default language strings will be used", "Unexpected Error");
                }
                SetAllLanguageStrings();
                SetLabels();
                SetLanguageSaveButton();
                WriteSettingsXML();
            }
        }

        /// <summary>
        /// Toggles only the caution flag but passes all three flags, so alert and warning tests
        /// keep their current state.
        /// </summary>
        private void CautionTestButton_Click(object sender, EventArgs e)
        {
            cautionTest = !cautionTest;
            if (cautionTest)
            {
                CautionTestButton.Text = GenericTranslate("Stop");
            }
            else
            {
                CautionTestButton.Text = GenericTranslate("Start");
            }
            BTDSeqAlertWarningTest(alertTest, warningTest, cautionTest);
        }

        /// <summary>
        /// Same toggle for the warning test. The button caption shows the action the next click
        /// will take.
        /// </summary>
        private void WarningTestButton_Click(object sender, EventArgs e)
        {
            warningTest = !warningTest;
            if (warningTest)
            {
                WarningTestButton.Text = GenericTranslate("Stop");
            }
            else
            {
                WarningTestButton.Text = GenericTranslate("Start");
            }
            BTDSeqAlertWarningTest(alertTest, warningTest, cautionTest);
        }

        private void DirectionFinderOffsetSetButton_Click(object sender, EventArgs e)
        {
            BTDSeqSendDFOffsetGet();
        }

        private void SetStartupSaveButton()
        {
            if (programChange)
            {
                return;
            }

            // The Save button is enabled when either auto-start checkbox differs from the stored
            // configuration.
            if (client300Configuration.AutoStartEnabled != AutoStartCheckBox.Checked || client300Configuration.AutoStartMinimised != AutoStartMinimisedCheckBox.Checked)
            {
                AutoStartSaveButton.Enabled = true;
            }
            else
            {
                AutoStartSaveButton.Enabled = false;
            }
        }

        private void SetFlashSaveButton()
        {
            if (programChange)
            {
                return;
            }

            // The NumericUpDown value is cast to int before it is compared with the stored flash
            // display time.
            if (client300Configuration.FlashDisplayTime != (int)MaximumFlashDisplayTimeNumericUpDown.Value)
            {
                SaveFlashDisplaySettingsButton.Enabled = true;
            }
            else
            {
                SaveFlashDisplaySettingsButton.Enabled = false;
            }
        }

        private void SetUnitsSaveButton()
        {
            if (programChange)
            {
                return;
            }

            // Compares the combo index, not the converted ranges, with the stored unit index.
            if (DistanceUnitsSelectorComboBox.SelectedIndex != client300Configuration.DistanceUnitIndex)
            {
                SaveUnitsButton.Enabled = true;
            }
            else
            {
                SaveUnitsButton.Enabled = false;
            }
        }


        /// <summary>
        /// These checkbox and NumericUpDown handlers only re-run the comparison for their section;
        /// the comparer itself checks programChange.
        /// </summary>
        private void LocalCautionEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetLocalWarningsSaveButton();
        }

        private void CautionSnoozeTime_ValueChanged(object sender, EventArgs e)
        {
            SetLocalWarningsSaveButton();
        }

        private void JumpToFrontEnableCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetLocalWarningsSaveButton();
        }

        private void LocalWarningEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetLocalWarningsSaveButton();
        }

        private void WarningSnoozeTime_ValueChanged(object sender, EventArgs e)
        {
            SetLocalWarningsSaveButton();
        }

        private void AutoStart_CheckedChanged(object sender, EventArgs e)
        {
            SetStartupSaveButton();
        }

        private void AutoStartMinimised_CheckedChanged(object sender, EventArgs e)
        {
            SetStartupSaveButton();
        }

        private void MaximumFlashDisplayTime_ValueChanged(object sender, EventArgs e)
        {
            SetFlashSaveButton();
        }

        private void DistanceUnitsSelectorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUnitsSaveButton();
        }


        /// <summary>
        /// An empty or whitespace-only text box sends the bare command. Otherwise the trimmed text
        /// is appended after a comma.
        /// </summary>
        private void LotsOfClientsButton_Click(object sender, EventArgs e)
        {
            string clientParameters = ClientParametersTextBox.Text.Trim();
            if (clientParameters == "")
            {
                # pragma warning disable CS0618
                 _lWServer.SendMiscCommand("SET-CLIENTS");
                 #pragma warning restore CS0618
            }
            else
            {
                # pragma warning disable CS0618
                _lWServer.SendMiscCommand("SET-CLIENTS," + clientParameters);
                # pragma warning restore CS0618
            }
        }

        private void FakeFlashesButton_Click(object sender, EventArgs e)
        {
            // SetAlertWarning is passed as the callback for the fake flashes.
            _flashProc.FakeFlashes(SetAlertWarning);
        }

        /// <summary>
        /// Acts only when a simulator exists and reports that map clicks should send flashes. A
        /// left click passes false and a right click passes true, together with the click position
        /// and the far distant range.
        /// </summary>
        private void FlashMapPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (_bTD300Simulator != null && _bTD300Simulator.SendFlashOnMapClick())
            {
                if (e.Button == MouseButtons.Left)
                {
                    _bTD300Simulator?.SendMapClickFlashMessage(e.X, e.Y, FlashMapPictureBox, btdConfiguration.fdRange, false);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    _bTD300Simulator?.SendMapClickFlashMessage(e.X, e.Y, FlashMapPictureBox, btdConfiguration.fdRange, true);
                }
            }
        }




        #region Debugging
        /// <summary>
        /// Builds default options and then lets the "Software Debug Log File" ini section override
        /// them, which needs _iniFile to exist already. It routes output to the debug text box with
        /// a 100-line limit, opens the file stamped with UTC time, and logs the local start time.
        /// AutoNewFilePeriodSeconds of 86400 is one day.
        /// </summary>
        private void SetupSwDebugLogging()
        {
            _swDebugLogFile = new GenericLogFile
            {
                FileOptions = GenericLogFile.OptionFlags.Enabled | GenericLogFile.OptionFlags.OutputDateTime | GenericLogFile.OptionFlags.DateTimeMessageLocalTime | GenericLogFile.OptionFlags.DateTimeFileLocalTime | GenericLogFile.OptionFlags.VerboseExceptions,
                FileCategories = (ushort)SwDebug.LogCategories.AllButLogging,  // event log file individual category enables
                ConsoleOptions = GenericLogFile.OptionFlags.None,
                ConsoleCategories = GenericLogFile.CategoryAll,    // console output individual category enables
                TextBoxOptions = GenericLogFile.OptionFlags.Enabled | GenericLogFile.OptionFlags.ClearEnabled,
                TextBoxCategories = (ushort)SwDebug.LogCategories.AllButLogging,  // individual category enables for capture to text box
                MessageBoxOptions = GenericLogFile.OptionFlags.None,         // message box output options
                MessageBoxCategories = 14,  // message box individual category enables
                AutoNewFilePeriodSeconds = 86400

            };
            _swDebugLogFile.IniReadSettings(_iniFile, "Software Debug Log File");
            _swDebugLogFile.SetOutputTextBox(SoftwareDebugTextBox);
            _swDebugLogFile.TextBoxMaxLines = 100;

            _swDebugLogFile.Open(swDebugLogFolderPath, "LWC Software Debug", DateTime.UtcNow);
            SwDebugLogNewFileTime();
        }

        /// <summary>
        /// Same setup for the terminal log. It reads the "Terminal Log File" ini section and writes
        /// to the terminal text box.
        /// </summary>
        private void SetupTerminalLogging()
        {
            _terminalLogFile = new GenericLogFile
            {
                FileOptions = GenericLogFile.OptionFlags.Enabled | GenericLogFile.OptionFlags.OutputDateTime | GenericLogFile.OptionFlags.DateTimeMessageLocalTime | GenericLogFile.OptionFlags.DateTimeFileLocalTime | GenericLogFile.OptionFlags.VerboseExceptions,
                FileCategories = (ushort)TerminalLog.LogCategories.AllButLogging,  // event log file individual category enables
                ConsoleOptions = GenericLogFile.OptionFlags.None,
                ConsoleCategories = GenericLogFile.CategoryAll,    // console output individual category enables
                TextBoxOptions = GenericLogFile.OptionFlags.Enabled | GenericLogFile.OptionFlags.ClearEnabled,
                TextBoxCategories = 204,  // individual category enables for capture to text box
                MessageBoxOptions = GenericLogFile.OptionFlags.None,            // message box output options
                MessageBoxCategories = 14,  // message box individual category enables
                AutoNewFilePeriodSeconds = 86400
            };
            _terminalLogFile.IniReadSettings(_iniFile, "Terminal Log File");
            _terminalLogFile.SetOutputTextBox(TerminalTextBox);
            _terminalLogFile.TextBoxMaxLines = 100;

            _terminalLogFile.Open(terminalLogFolderPath, "LWC Terminal", DateTime.UtcNow);
            TerminalLogNewFileTime();
        }

        /// <summary>
        /// The "u" format ends in a literal Z. That Z is cut off and replaced by the local offset
        /// from "%K" (for example +02:00), so the line shows local time together with its offset.
        /// </summary>
        private void SwDebugLogNewFileTime()
        {
            DateTime localTime = DateTime.Now;
            string timeLogString = localTime.ToString("u", DateTimeFormatInfo.InvariantInfo);
            timeLogString = timeLogString.Substring(0, timeLogString.Length - 1);
            timeLogString += localTime.ToString("%K", DateTimeFormatInfo.InvariantInfo);

            _swDebugLogFile.Write("New file started at local time: " + timeLogString, GenericLogFile.CategoryGeneral);
        }

        /// <summary>
        /// Same timestamp construction as SwDebugLogNewFileTime, written to the terminal log.
        /// </summary>
        private void TerminalLogNewFileTime()
        {
            DateTime localTime = DateTime.Now;
            string timeLogString = localTime.ToString("u", DateTimeFormatInfo.InvariantInfo);
            timeLogString = timeLogString.Substring(0, timeLogString.Length - 1);
            timeLogString += localTime.ToString("%K", DateTimeFormatInfo.InvariantInfo);

            _terminalLogFile.Write("New file started at local time: " + timeLogString, GenericLogFile.CategoryGeneral);
        }
        #endregion


        #region OUT OF DATE



        /// <summary>
        /// Control.Invoke runs ServerDisconnected on the form's UI thread and blocks the caller
        /// until it finishes.
        /// </summary>
        public void InvokeServerDisconnected()
        {
            Invoke(new Action(ServerDisconnected));
        }

        /// <summary>
        /// While override is checked the alert flags are left alone, so manual overrides survive a
        /// disconnect. AdminDisable runs only if the state is not already DISCONNECTED.
        /// </summary>
        private void ServerDisconnected()
        {
            if (!OverrideServerStatesCheckBox.Checked)
            {
                AlertActive = false;
                WarningActive = false;
                CautionActive = false;
            }

            BTDConnected = false;
            if (AppState != AppStates.DISCONNECTED)
            {
                AdminDisable();
            }
        }







        /// <summary>
        /// Creates _iniFile first because the later reads and the log setup methods depend on it.
        /// Each read falls back to the field's current value, or to the literal default shown, when
        /// the key is missing.
        /// </summary>
        private void IniReadSettings()
        {
            _iniFile = new IniFile(IniFilePath());



            var languageSettingsReadMode = _iniFile.ReadInt("Defaults", "StartupLanguageReadMode", 0);

            // Mode 1 reads the language name as ANSI and mode 2 as Unicode. Any other value,
            // including the default 0, uses the plain ReadString.
            switch (languageSettingsReadMode)
            {
                case 1:
                    StartupLanguageName = _iniFile.ReadStringAnsi("Defaults", "StartupLanguageName", StartupLanguageName);
                    break;
                case 2:
                    StartupLanguageName = _iniFile.ReadStringUnicode("Defaults", "StartupLanguageName", StartupLanguageName);
                    break;
                default:
                    StartupLanguageName = _iniFile.ReadString("Defaults", "StartupLanguageName", StartupLanguageName);
                    break;
            }

            // AutoLineAdjust is true only when RowStart holds that one exact value; the default of
            // 4 leaves it false.
            AutoLineAdjust = (_iniFile.ReadInt("Misc", "RowStart", 4) == 54923);

            // The debug tab pages are removed at startup unless the ini file sets
            // ShowBratevelTabPage to true.
            if (!_iniFile.ReadBool("Debug", "ShowBratevelTabPage", false))
            {
                MainTabControl.TabPages.Remove(BratevelTabPage);
                MainTabControl.TabPages.Remove(TerminalTabPage);
            }
            _startupTabPage = _iniFile.ReadString("Debug", "StartupTabPage", _startupTabPage);
            _bringToFrontState = (BringToFrontStates)_iniFile.ReadInt("Debug", "BringToFrontState", (int)_bringToFrontState);
            _clientWorksOnBTDTime = _iniFile.ReadBool("Debug", "ClientWorksOnBTDTime", _clientWorksOnBTDTime);

            formClosingdelayAfterSendDisconnectToServerms = _iniFile.ReadInt("Delays", "formClosingdelayAfterSendDisconnectToServerms", formClosingdelayAfterSendDisconnectToServerms, true);
            _localSounderRepeatSeconds = _iniFile.ReadInt("LocalSounder", "RepeatSeconds", _localSounderRepeatSeconds, true);

            _allowCoordinateFullStops = _iniFile.ReadBool("Mapping", "AllowCoordinateFullStops", _allowCoordinateFullStops, true);
            _mappingDefaultDownloadMaps = _iniFile.ReadBool("Mapping", "DefaultDownloadMaps", _mappingDefaultDownloadMaps, true);
            _mappingDefaultLanguageCode = _iniFile.ReadString("Mapping", "DefaultLanguageCode", _mappingDefaultLanguageCode, true);
            // The map type is lower-cased before the switch, so "Roadmap" is accepted, and any
            // unknown value falls back to "terrain".
            _mappingDefaultMapType = _iniFile.ReadString("Mapping", "DefaultMapType", _mappingDefaultMapType, true).ToLower();

            switch (_mappingDefaultMapType)
            {
                case "terrain":
                    break;
                case "roadmap":
                    break;
                case "satellite":
                    break;
                case "hybrid":
                    break;
                default:
                    _mappingDefaultMapType = "terrain";
                    break;
            }
            _mappingCachedMapExpireDays = _iniFile.ReadInt("Mapping", "CachedMapExpireDays", _mappingCachedMapExpireDays, true);

            _mappingZoomIncrement = _iniFile.ReadInt("Mapping", "ZoomIncrement", _mappingZoomIncrement);
            // Clamps the zoom increment to the range -3..6. For example, an ini value of 9 becomes
            // 6.
            if (_mappingZoomIncrement < -3)
            {
                _mappingZoomIncrement = -3;
            }
            if (_mappingZoomIncrement > 6)
            {
                _mappingZoomIncrement = 6;
            }

            _mappingRegionCode = _iniFile.ReadString("Mapping", "RegionCode", _mappingRegionCode);

            _mappingGoogleServerURL = _iniFile.ReadString("Mapping", "GoogleServerURL", _mappingGoogleServerURL);
            _mappingMaxWidthPixels = _iniFile.ReadInt("Mapping", "MaxWidthPixels", _mappingMaxWidthPixels);
            _mappingAltZoomCalcs = _iniFile.ReadBool("Mapping", "AltZoomCalcs", _mappingAltZoomCalcs);

            _localSounderRepeatSeconds = _iniFile.ReadInt("LocalSounder", "RepeatSeconds", _localSounderRepeatSeconds, true);

            // Selects the readback source radio button. Any value other than 1 or 2 selects the
            // BTD300 raw source.
            switch (_iniFile.ReadInt("Misc", "ReadbackSource", 0, true))   
            {
                case 0:
                default:
                    ReadbackSourceBTD300RawRadioButton.Checked = true;
                    break;
                case 1:
                    ReadbackSourceClientTextRadioButton.Checked = true;
                    break;
                case 2:
                    ReadbackSourceClientDBRadioButton.Checked = true;
                    break;
            }
        }


        private string IniFileFolderPath()
        {
            return _extraFilesPath;
        }

        /// <summary>
        /// The ini file is named after the executable in _extraFilesPath. For example,
        /// LW_Client300.exe gives LW_Client300.ini in that folder.
        /// </summary>
        private string IniFilePath()
        {
            return Path.Combine(IniFileFolderPath(), Path.GetFileNameWithoutExtension(Application.ExecutablePath)) + ".ini";
        }

        #endregion

        #region Admin

        /// <summary>
        /// The three override checkboxes are usable only while override is on. Turning override off
        /// does not clear their values or the active flags.
        /// </summary>
        private void OverrideServerStatesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            OverrideAlertCheckBox.Enabled = OverrideServerStatesCheckBox.Checked;
            OverrideWarningCheckBox.Enabled = OverrideServerStatesCheckBox.Checked;
            OverrideCautionCheckBox.Enabled = OverrideServerStatesCheckBox.Checked;
        }

        /// <summary>
        /// Drives the alert flag straight from the checkbox. The warning and caution handlers below
        /// do the same for their flags.
        /// </summary>
        private void OverrideAlertCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            AlertActive = OverrideAlertCheckBox.Checked;
        }

        private void OverrideWarningCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            WarningActive = OverrideWarningCheckBox.Checked;
        }

        private void OverrideCautionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CautionActive = OverrideCautionCheckBox.Checked;
        }

        #endregion

        #region Sounders


        /// <summary>
        /// True while the countdown is non-zero. Setting it true loads the configured caution
        /// snooze time, and setting it false ends the snooze at once. CheckSnoozeTime lowers the
        /// count by one per call, so a snooze time of 30 lasts 30 calls.
        /// </summary>
        private bool CautionSnooze
        {
            get
            {
                return (_cautionSnoozeCount != 0);
            }
            set
            {
                if (value)
                {
                    _cautionSnoozeCount = GetLocalCautionSnoozeTimeSecs();
                }
                else
                {
                    _cautionSnoozeCount = 0;
                }
            }
        }


        /// <summary>
        /// Same countdown scheme as CautionSnooze, using the warning snooze time.
        /// </summary>
        private bool WarningSnooze
        {
            get
            {
                return (_warningSnoozeCount != 0);
            }
            set
            {
                if (value)
                {
                    _warningSnoozeCount = GetLocalWarningSnoozeTimeSecs();
                }
                else
                {
                    _warningSnoozeCount = 0;
                }
            }
        }


        /// <summary>
        /// Same countdown scheme as CautionSnooze, using the alert snooze time.
        /// </summary>
        private bool AlertSnooze
        {
            get
            {
                return (_alertSnoozeCount != 0);
            }
            set
            {
                if (value)
                {
                    _alertSnoozeCount = GetLocalAlertSnoozeTimeSecs();
                }
                else
                {
                    _alertSnoozeCount = 0;
                }
            }
        }

        /// <summary>
        /// Each counter is decremented only while it is positive, so it stops at zero and the
        /// matching snooze property then reads false.
        /// </summary>
        private void CheckSnoozeTime()
        {
            if (_alertSnoozeCount > 0)
            {
                _alertSnoozeCount--;
            }
            if (_warningSnoozeCount > 0)
            {
                _warningSnoozeCount--;
            }
            if (_cautionSnoozeCount > 0)
            {
                _cautionSnoozeCount--;
            }
        }

        #endregion

        #region Debug

        private void ClearSwDebugLogButton_Click(object sender, EventArgs e)
        {
            _swDebugLogFile.Clear();
        }

       

        /// <summary>
        /// The dialog starts in the user's Documents folder when no export has been done yet, and
        /// otherwise in the folder of the last export with its file name filled in. The chosen path
        /// is remembered for the next export.
        /// </summary>
        private void ExportSwDebugLogToFileButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog exportActivityLogFileDialog = new SaveFileDialog();
            if (exportSWDebugLogPath.Trim() == "")
            {
                exportActivityLogFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                exportActivityLogFileDialog.InitialDirectory = Path.GetDirectoryName(exportSWDebugLogPath);
            }
            exportActivityLogFileDialog.FileName = Path.GetFileName(exportSWDebugLogPath);
            exportActivityLogFileDialog.Filter = "(*.log)|*.log|(*.*)|*.*";
            exportActivityLogFileDialog.FilterIndex = 1;
            exportActivityLogFileDialog.RestoreDirectory = true;
            exportActivityLogFileDialog.OverwritePrompt = true;
            if (exportActivityLogFileDialog.ShowDialog() == DialogResult.OK)
            {
                exportSWDebugLogPath = exportActivityLogFileDialog.FileName;
                _swDebugLogFile.ExportActivityLogFile(exportSWDebugLogPath, _languageStrings, this);
            }
        }



        #endregion

    }



}
