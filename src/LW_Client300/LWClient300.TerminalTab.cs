/*
 * Runs the form's terminal page: checkboxes that choose which categories the terminal and
 * software-debug logs show, a command box with a short history, configurable quick-command buttons
 * and NVRAM dump buttons that send to the BTD. Category checkboxes write bits straight into each
 * log's TextBoxCategories mask, and TerminalTabSetControls copies that mask back into the boxes
 * with programChange set so those handlers skip writing it again. A non-null _bTDScript or
 * _bTDNVRam counts as busy and disables every sending control until BTDNVRamOperationComplete
 * clears _bTDNVRam. The file also reads range colour defaults from the ini file, hides some layout
 * controls, toggles the site-characteristics test and disposes the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using BRATEVEL.Common;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using BRATEVEL.BTD.RawCommands;
using XMLClient300Settings = BRATEVEL.XMLClient300Settings;
using BRATEVEL.BTD.AnyClient;


namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        #region Terminal Tab

        /// <summary>
        /// Setting the freeze flag returns at once without a refresh, so the text box stays as it
        /// is; clearing the flag is followed by TextBoxRefresh so the box is redrawn from the log.
        /// </summary>
        private void FreezeTextBoxUpdateTerminalLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (FreezeTextBoxUpdateTerminalLogCheckBox.Checked)
            {
                _terminalLogFile.TextBoxOptions |= GenericLogFile.OptionFlags.FreezeTextBoxUpdate;
                return;
            }
            _terminalLogFile.TextBoxOptions &= ~GenericLogFile.OptionFlags.FreezeTextBoxUpdate;
            _terminalLogFile.TextBoxRefresh();
        }

        private void ShowBTDMessagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // BTD messages can only stay on while _lWServer is connected. Setting Checked to false
            // here raises this handler again, and that nested call also sends the off value and
            // updates the status before this call goes on with Checked now false.
            if (ShowBTDMessagesCheckBox.Checked && !_lWServer.Connected)
            {
                ShowBTDMessagesCheckBox.Checked = false;
            }
            SetTerminalSending(ShowBTDMessagesCheckBox.Checked);
            TerminalTabUpdateStatus();
        }

        private void TerminalTabPage_Enter(object sender, EventArgs e)
        {
            TerminalTabUpdateStatus();
        }

        /// <summary>
        /// Tx, Rx and the three terminal boxes follow the master BTD checkbox; the data, status and
        /// other boxes also need Rx on, because TerminalWriteToLog only consults them for received
        /// messages. The timeout controls and the delay controls are never enabled together:
        /// WaitForEachResponse picks one pair.
        /// </summary>
        private void TerminalTabUpdateStatus()
        {
            ShowTxMessagesCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked;
            ShowRxMessagesCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked;
            ShowDataMessagesCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked && ShowRxMessagesCheckBox.Checked;
            ShowStatusMessagesCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked && ShowRxMessagesCheckBox.Checked;
            ShowOtherMessagesCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked && ShowRxMessagesCheckBox.Checked;
            ShowTerminalCommandsCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked;
            ShowTerminalResponsesCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked;
            ShowTerminalOtherCheckBox.Enabled = ShowBTDMessagesCheckBox.Checked;
            ResponseTimeoutmsLabel.Enabled = WaitForEachResponseCheckBox.Checked;
            ResponseTimeoutmsNumericUpDown.Enabled = WaitForEachResponseCheckBox.Checked;
            DelayBetweenSendsmsLabel.Enabled = !WaitForEachResponseCheckBox.Checked;
            DelayBetweenSendsmsNumericUpDown.Enabled = !WaitForEachResponseCheckBox.Checked;

            // Either a running script or an NVRAM dump makes the page busy, which blocks new sends
            // and dumps until the operation finishes and this method runs again.
            bool busy = _bTDScript != null || _bTDNVRam != null;
            SendCommandFileButton.Enabled = !busy;
            TerminalSendButton.Enabled = !busy;
            DumpRangerNVRButton.Enabled = !busy;
            DumpDFNVRButton.Enabled = !busy;
            QuickCommandsGroupBox.Enabled = !busy;
        }

        /// <summary>
        /// Called from WriteQuickCommandsToIniButton. Each default goes through ReadString with its
        /// final argument true and the return value is thrown away, so the only effect sought is
        /// what that flag does to the TerminalQuickCommands section.
        /// </summary>
        private void TerminalTabWriteDefaultQuickCommands(IniFile iniFile)
        {
            foreach (DictionaryEntry entry in TerminalTabGetDefaultQuickCommands())
            {
                iniFile.ReadString("TerminalQuickCommands", entry.Key.ToString(), entry.Value.ToString(), true);
            }
        }

        /// <summary>
        /// Keys are button captions and values are the command text sent, so a caption can differ
        /// from its command, as "Do Site" sends START3. OrderedDictionary keeps insertion order,
        /// which becomes the button order in the panel, and a repeated key here would make Add
        /// throw. Some captions end in a space, which becomes part of the ini key.
        /// </summary>
        private OrderedDictionary TerminalTabGetDefaultQuickCommands()
        {
            return new OrderedDictionary()
            {
                { "START1", "START1" },
                { "START12", "START12" },
                { "Do Site", "START3" },
                { "STOP", "STOP" },
                { "AEC0", "AEC0,0" },
                { "AEC1", "AEC1,0" },
                { "AEC2", "AEC2,0" },
                { "AEC3", "AEC3,0" },
                { "D?", "D?" },
                { "R?", "R?" },
                { "PV?", "PV?" },
                { "SN?", "SN?" },
                { "T?", "T?" },
                { "Relay Opt?", "JRO?" },
                { "Relays Enable ", "JRO1" },
                { "Relays Disable ", "JRO0" },
                { "RELAY?", "RELAY?" },
                { "HELP?", "HELP?" },
                { "SITE?", "SITE?" },
                { "LOCAL?", "LOCAL?" },
                { "RESET", "RST" },
                { "SCF?", "SCF?" },
                { "VDEF", "VDEF" },
                { "STDEF", "STDEF" },
                { "DISTDEF", "DISTDEF" },
                { "CALDEF", "CALDEF" },
                { "DF Enable", "DFENABLE1" },
                { "DF Disable", "DFENABLE0" },
                { "NVOK", "NVOK" },
                { "NV Enable", "NVENABLE5" },
                { "NV Disable", "NVENABLE0" },
                { "DF Fitted?", "DFENABLE?" },
                { "DF-START", "DF-START1" },
                { "DF-PV?", "DF-PV?" },
                { "DF-VDEF", "DF-VDEF" },
                { "DF-HELP?", "DF-HELP?" },
                { "DF Get Status", "DFSTAT?" },
                { "DF-STOP", "STOP" },
                { "DF-SN?", "SN?" },
                { "DF-NVOK", "DF-NVOK" },
                { "DF NV Enable", "DF-NVENABLE5" },
                { "DF NV Disable", "DF-NVENABLE0" }
            };
        }

        private void TerminalTabSetControls(IniFile iniFile)
        {
            // programChange stops the CheckedChanged handlers from writing the mask back into the
            // log while the boxes are being loaded from it; it must be cleared again so user
            // clicks take effect.
            programChange = true;
            TerminalLog.LogCategories categories = (TerminalLog.LogCategories)_terminalLogFile.TextBoxCategories;
            ShowTxMessagesCheckBox.Checked = categories.HasFlag(TerminalLog.LogCategories.TxCommand);
            ShowRxMessagesCheckBox.Checked = categories.HasFlag(TerminalLog.LogCategories.RxCommand);
            ShowTerminalCommandsCheckBox.Checked = categories.HasFlag(TerminalLog.LogCategories.TerminalCommand);
            ShowTerminalResponsesCheckBox.Checked = categories.HasFlag(TerminalLog.LogCategories.TerminalResponse);
            ShowTerminalOtherCheckBox.Checked = categories.HasFlag(TerminalLog.LogCategories.TerminalOther);
            programChange = false;

            OrderedDictionary quickCommands;
            // An ini file with no keys in this section falls back to the built-in list; once any
            // key exists, only the ini entries are used, in the order ReadKeys returns them.
            string[] keys = iniFile.ReadKeys("TerminalQuickCommands");
            if (keys.Length == 0)
            {
                quickCommands = TerminalTabGetDefaultQuickCommands();
            }
            else
            {
                quickCommands = new OrderedDictionary();
                foreach (string key in keys)
                {
                    string command = iniFile.ReadString("TerminalQuickCommands", key, "", false);
                    // OrderedDictionary.Add throws on a repeated key, so the keys read here must
                    // be distinct.
                    quickCommands.Add(key, command);
                }
            }

            foreach (DictionaryEntry entry in quickCommands)
            {
                // Each button copies the Send button's size, shows the key as its caption and
                // keeps the command in Tag, which TerminalQuickCommandButton_Click reads back when
                // pressed.
                Button button = new Button()
                {
                    Size = TerminalSendButton.Size,
                    Text = entry.Key.ToString(),
                    Tag = entry.Value.ToString()
                };
                button.Click += new EventHandler(TerminalQuickCommandButton_Click);
                QuickCommandsFlowLayoutPanel.Controls.Add(button);
            }
        }

        /// <summary>
        /// Unlike the other category handlers, this one also updates the status, because the data,
        /// status and other boxes are enabled only while Rx is checked.
        /// </summary>
        private void ShowRxMessagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            if (ShowRxMessagesCheckBox.Checked)
            {
                _terminalLogFile.TextBoxCategories |= (ushort)TerminalLog.LogCategories.RxCommand;
            }
            else
            {
                ushort flag = (ushort)TerminalLog.LogCategories.RxCommand;
                // ~ on a ushort yields an int, so the cast is needed; for a flag of 0x0002, ~
                // gives 0xFFFFFFFD and the cast keeps 0xFFFD, which clears just that bit.
                _terminalLogFile.TextBoxCategories &= (ushort)~flag;
            }
            TerminalTabUpdateStatus();
        }

        /// <summary>
        /// Same pattern as the Rx handler without a status update: an OR sets the bit, and an AND
        /// with the complement clears it.
        /// </summary>
        private void ShowTxMessagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            if (ShowTxMessagesCheckBox.Checked)
            {
                _terminalLogFile.TextBoxCategories |= (ushort)TerminalLog.LogCategories.TxCommand;
                return;
            }
            ushort flag = (ushort)TerminalLog.LogCategories.TxCommand;
            _terminalLogFile.TextBoxCategories &= (ushort)~flag;
        }

        private void ShowTerminalCommandsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            if (ShowTerminalCommandsCheckBox.Checked)
            {
                _terminalLogFile.TextBoxCategories |= (ushort)TerminalLog.LogCategories.TerminalCommand;
                return;
            }
            ushort flag = (ushort)TerminalLog.LogCategories.TerminalCommand;
            _terminalLogFile.TextBoxCategories &= (ushort)~flag;
        }

        private void ShowTerminalResponsesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            if (ShowTerminalResponsesCheckBox.Checked)
            {
                _terminalLogFile.TextBoxCategories |= (ushort)TerminalLog.LogCategories.TerminalResponse;
                return;
            }
            ushort flag = (ushort)TerminalLog.LogCategories.TerminalResponse;
            _terminalLogFile.TextBoxCategories &= (ushort)~flag;
        }

        private void ShowTerminalOtherCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }
            if (ShowTerminalOtherCheckBox.Checked)
            {
                _terminalLogFile.TextBoxCategories |= (ushort)TerminalLog.LogCategories.TerminalOther;
                return;
            }
            ushort flag = (ushort)TerminalLog.LogCategories.TerminalOther;
            _terminalLogFile.TextBoxCategories &= (ushort)~flag;
        }

        private void TerminalSendButton_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input is ignored, so nothing is added to the history or
            // sent.
            string command = TerminalBTDCommandComboBox.Text.Trim();
            if (command == "")
            {
                return;
            }
            AddTerminalCommandToComboBox(command);
            BTDSendSingleCommand(TerminalBTDCommandComboBox.Text.Trim());
            TerminalTabUpdateStatus();
        }

        /// <summary>
        /// The new command goes to the top of the list unless it equals the current top entry. Only
        /// the first item is compared, so an older copy further down stays. The list holds at most
        /// 20: after the insert makes 21 items, RemoveAt(20) drops the oldest.
        /// </summary>
        private void AddTerminalCommandToComboBox(string command)
        {
            if (TerminalBTDCommandComboBox.Items.Count == 0 || command != TerminalBTDCommandComboBox.Items[0].ToString())
            {
                TerminalBTDCommandComboBox.Items.Insert(0, command);
                if (TerminalBTDCommandComboBox.Items.Count > 20)
                {
                    TerminalBTDCommandComboBox.Items.RemoveAt(20);
                }
            }
        }

        private void TerminalQuickCommandButton_Click(object sender, EventArgs e)
        {
            // Pressing a quick button always fills the command box; it only sends when auto-send
            // is checked or Shift alone is held, since ModifierKeys must equal Shift exactly.
            string command = (sender as Button).Tag as string;
            TerminalBTDCommandComboBox.Text = command.Trim();
            if (AutoSendQuickCommandsCheckBox.Checked || Control.ModifierKeys == Keys.Shift)
            {
                if (command == "")
                {
                    return;
                }
                // The Send button's enabled state serves as the busy check, so quick commands are
                // not sent while a script or dump runs.
                if (TerminalSendButton.Enabled)
                {
                    // The history gets the command as stored in Tag, while the send uses the
                    // trimmed text from the box.
                    AddTerminalCommandToComboBox(command);
                    BTDSendSingleCommand(TerminalBTDCommandComboBox.Text.Trim());
                }
            }
        }

        private void WriteQuickCommandsToIniButton_Click(object sender, EventArgs e)
        {
            TerminalTabWriteDefaultQuickCommands(_iniFile);
        }

        private void WaitForEachResponseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            TerminalTabUpdateStatus();
        }

        private void DumpRangerNVRButton_Click(object sender, EventArgs e)
        {
            // The dump runs only when connected and operatingMode is 0, which the message treats
            // as maintenance mode; otherwise the user is told and nothing starts.
            if (!(BTDConnected && btdConfiguration.operatingMode == 0))
            {
                MessageBox.Show("BTD Must be in maintenance mode", "Dump Ranger NVR");
                return;
            }
            // Only one NVRAM operation can exist at a time; the field is cleared by the completion
            // callback passed in below.
            if (_bTDNVRam != null)
            {
                return;
            }
            _bTDNVRam = new BTDNVRam(_bTDRawCommands, _swDebugLogFile, new Action(BTDNVRamOperationComplete));
            _bTDNVRam.DumpRangerNVR();
            // The status update disables the send and dump buttons while _bTDNVRam is set.
            TerminalTabUpdateStatus();
        }

        private void DumpDFNVRButton_Click(object sender, EventArgs e)
        {
            if (!(BTDConnected && btdConfiguration.operatingMode == 0))
            {
                MessageBox.Show("BTD Must be in maintenance mode", "Dump DF NVR");
                return;
            }
            if (_bTDNVRam != null)
            {
                return;
            }
            _bTDNVRam = new BTDNVRam(_bTDRawCommands, _swDebugLogFile, new Action(BTDNVRamOperationComplete));
            _bTDNVRam.DumpDFNVR();
            TerminalTabUpdateStatus();
        }

        /// <summary>
        /// A click on a line that starts with "BTD TX: " copies the rest of that line into the
        /// command box so a sent command can be edited and sent again. The caret's line is used,
        /// and GetFirstCharIndexOfCurrentLine then GetLineFromCharIndex turn it into an index into
        /// Lines.
        /// </summary>
        private void TerminalTextBox_Click(object sender, EventArgs e)
        {
            int charIndex = TerminalTextBox.GetFirstCharIndexOfCurrentLine();
            int lineIndex = TerminalTextBox.GetLineFromCharIndex(charIndex);
            if (lineIndex < TerminalTextBox.Lines.Length)
            {
                string line = TerminalTextBox.Lines[lineIndex];
                // The prefix test ignores case, and the prefix length is then cut from the
                // original line, so the command keeps its own case.
                if (line.ToUpper().StartsWith("BTD TX: "))
                {
                    TerminalBTDCommandComboBox.Text = line.Substring("BTD TX: ".Length);
                }
            }
        }

        private void TerminalTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Ctrl and Shift together clear the terminal log and skip the resend below.
            if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                _terminalLogFile.Clear();
                return;
            }
            int charIndex = TerminalTextBox.GetFirstCharIndexOfCurrentLine();
            int lineIndex = TerminalTextBox.GetLineFromCharIndex(charIndex);
            if (lineIndex < TerminalTextBox.Lines.Length)
            {
                string line = TerminalTextBox.Lines[lineIndex];
                // Double-click works like a click but also sends the command when the Send button
                // is enabled; unlike the Send button, this path does not add it to the history.
                if (line.ToUpper().StartsWith("BTD TX: "))
                {
                    TerminalBTDCommandComboBox.Text = line.Substring("BTD TX: ".Length);
                    if (TerminalBTDCommandComboBox.Text.Trim() == "")
                    {
                        return;
                    }
                    if (TerminalSendButton.Enabled)
                    {
                        BTDSendSingleCommand(TerminalBTDCommandComboBox.Text.Trim());
                    }
                }
            }
        }

        private void ShowTerminalMessagesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowTerminalMessagesCheckBox.Checked)
            {
                // Both server terminal categories are switched together by the one checkbox.
                _swDebugLogFile.TextBoxCategories |= (ushort)SwDebug.LogCategories.ServerRxTerminal;
                _swDebugLogFile.TextBoxCategories |= (ushort)SwDebug.LogCategories.ServerTxTerminal;
                return;
            }
            // These two masks clear the same bits that the branch above sets and leave every other
            // category as it is.
            _swDebugLogFile.TextBoxCategories &= (ushort)(SwDebug.LogCategories.All & ~SwDebug.LogCategories.ServerRxTerminal);
            _swDebugLogFile.TextBoxCategories &= (ushort)(SwDebug.LogCategories.All & ~SwDebug.LogCategories.ServerTxTerminal);
        }

        private void SoftwareDebugTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a double-click with exactly Ctrl and Shift clears the software-debug log; any
            // other double-click does nothing here.
            if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                _swDebugLogFile.Clear();
            }
        }

        private void ShowAntennaCountsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // With no status dialog open the call is skipped.
            _systemStatusDialog?.SystemStatusShowAntennaCounts(ShowAntennaCountsCheckBox.Checked);
        }

        #endregion

        private void ReadIniDefaultRangeColours(IniFile iniFile)
        {
            string[] colourNames;
            int[] colourValues;
            // SetDefaultColourNames fills the name and value arrays that each ReadColour call
            // receives with the colour.
            iniFile.SetDefaultColourNames(out colourNames, out colourValues);

            // FromArgb takes alpha first, so the overhead default is red at alpha 102 of 255 and
            // the far-distant default is yellow at alpha 48.
            Color overheadColour = Color.FromArgb(102, 255, 0, 0);
            Color vicinityColour = Color.FromArgb(115, 255, 165, 0);
            Color nearDistantColour = Color.FromArgb(115, 255, 255, 0);
            Color farDistantColour = Color.FromArgb(48, 255, 255, 0);
            bool noDFUseHatching = false;
            bool dFDirectionUseHatching = false;
            bool dFNoDirectionUseHatching = true;
            HatchStyle noDFHatchStyle = HatchStyle.DiagonalCross;
            HatchStyle dFDirectionHatchStyle = HatchStyle.DiagonalCross;
            HatchStyle dFNoDirectionHatchStyle = HatchStyle.DarkDownwardDiagonal;

            // Each read passes a default and true as its fourth argument; the returned values are
            // not kept.
            iniFile.ReadColour("RangesColours", "OverheadColour", overheadColour, true, colourNames, colourValues);
            iniFile.ReadColour("RangesColours", "VicinityColour", vicinityColour, true, colourNames, colourValues);
            iniFile.ReadColour("RangesColours", "NearDistantColour", nearDistantColour, true, colourNames, colourValues);
            iniFile.ReadColour("RangesColours", "FarDistantColour", farDistantColour, true, colourNames, colourValues);
            iniFile.ReadBool("RangesColours", "NoDFUseHatching", noDFUseHatching, true);
            iniFile.ReadBool("RangesColours", "DFDirectionUseHatching", dFDirectionUseHatching, true);
            iniFile.ReadBool("RangesColours", "DFNoDirectionUseHatching", dFNoDirectionUseHatching, true);
            // Hatch styles are read as integers, so the enum defaults are cast to int.
            iniFile.ReadInt("RangesColours", "NoDFHatchStyle", (int)noDFHatchStyle, true);
            iniFile.ReadInt("RangesColours", "DFDirectionHatchStyle", (int)dFDirectionHatchStyle, true);
            iniFile.ReadInt("RangesColours", "DFNoDirectionHatchStyle", (int)dFNoDirectionHatchStyle, true);
        }

        private void RemoveUnimplementedControls()
        {
            // The vicinity flash-warning controls are hidden and the distant controls take over
            // their positions, so no gap remains in the layout.
            FlashWarningVicinityRangeLabel.Visible = false;
            FlashWarningVicinityRangeUnitLabel.Visible = false;
            FlashWarningVicinityRangeComboBox.Visible = false;
            FlashWarningDistantRangeLabel.Location = FlashWarningVicinityRangeLabel.Location;
            FlashWarningDistantRangeUnitLabel.Location = FlashWarningVicinityRangeUnitLabel.Location;
            FlashWarningDistantRangeComboBox.Location = FlashWarningVicinityRangeComboBox.Location;

            // The same is done for the second caution and alert persistence controls: they are
            // hidden and the warning controls move into the caution controls' place.
            CautionPersistencePeriod2Label.Visible = false;
            CautionPersistencePeriod2UnitLabel.Visible = false;
            CautionPersPeriodMode2NumericUpDown.Visible = false;
            AlertPersistencePeriod2Label.Visible = false;
            AlertPersistencePeriod2UnitLabel.Visible = false;
            AlertPersPeriodMode2NumericUpDown.Visible = false;
            WarningPersistencePeriod2Label.Location = CautionPersistencePeriod2Label.Location;
            WarningPersistencePeriod2UnitLabel.Location = CautionPersistencePeriod2UnitLabel.Location;
            WarningPersPeriodMode2NumericUpDown.Location = CautionPersPeriodMode2NumericUpDown.Location;
        }

        private void UpdateStatusRelayMode(int relayMode)
        {
        }

        public void TerminalWriteToLog(string terminalMessage, TerminalLog.LogCategories categoryFlags)
        {
            // Received messages are filtered by prefix, case-insensitively, into data, status and
            // other; the prefix follows the "BTD RX: " that ActionTerminal300 puts first. All other
            // categories are always passed to the log, which applies TextBoxCategories itself.
            if (categoryFlags.HasFlag(TerminalLog.LogCategories.RxCommand))
            {
                if (terminalMessage.ToUpper().StartsWith("BTD RX: DATA:,"))
                {
                    if (ShowDataMessagesCheckBox.Checked)
                    {
                        _terminalLogFile.Write(terminalMessage, (ushort)categoryFlags);
                    }
                }
                else if (terminalMessage.ToUpper().StartsWith("BTD RX: STATUS:,"))
                {
                    if (ShowStatusMessagesCheckBox.Checked)
                    {
                        _terminalLogFile.Write(terminalMessage, (ushort)categoryFlags);
                    }
                }
                else if (ShowOtherMessagesCheckBox.Checked)
                {
                    _terminalLogFile.Write(terminalMessage, (ushort)categoryFlags);
                }
            }
            else
            {
                _terminalLogFile.Write(terminalMessage, (ushort)categoryFlags);
            }
        }

        /// <summary>
        /// Static forwarder that passes module-info changes to LWCAbout.
        /// </summary>
        public static void ModuleInfoUpdated()
        {
            LWCAbout.ModuleInfoUpdated();
        }

        public void UpdateActivationCode(string SerialNumber)
        {
            // The serial number is upper-cased before comparing it with the configured activation
            // code, and the result sets LicenceActivated.
            LicenceActivated = ActivationCodeMatch(SerialNumber.ToUpper(), client300Configuration.ActivationCode);
        }

        private void PerformSiteCharacteristicsButton_Click(object sender, EventArgs e)
        {
            // The button toggles: a second press while the test runs clears the mode and calls
            // SequenceFinished instead of starting again.
            if (_siteCharTestMode)
            {
                _siteCharTestMode = false;
                SequenceFinished();
                return;
            }
            _siteCharTestMode = true;
            // The result text is set to the completed message in advance, with an empty detail,
            // before the labels are refreshed.
            _lastDiagnosticsResult = TranslateAdministratorTab("SiteCharacteristicsComplete");
            _lastDiagnosticsStatusDetail = "";
            SetLabels();
            // Value is set to 0 before Maximum changes to 30, and 0 is valid under any maximum, so
            // neither assignment can go out of range.
            progressBarDiagnosticsTest.Value = 0;
            progressBarDiagnosticsTest.Maximum = 30;
            CheckBTDOperatingMode();
            ActivitySeparator();
            ActivityText(TranslateAdministratorTab("SiteCharacteristicsRunning"));
            // The sequence starts only after the mode check and the activity log entries.
            BTDSeqSiteCharStart();
        }

        /// <summary>
        /// Completion callback given to BTDNVRam: clearing the field ends the busy state so the
        /// status update re-enables sending and dumps, and a new dump can start.
        /// </summary>
        internal void BTDNVRamOperationComplete()
        {
            _bTDNVRam = null;
            TerminalTabUpdateStatus();
            CheckBTDOperatingMode();
            SetLabels();
        }

        public void BTDSendSingleCommand(string command)
        {
            // After the command is passed to _terminalCommands, the UTC send time and a sent flag
            // are stored in the form's fields.
            _terminalCommands.ExecuteTerminalCommand(command, -1);
            _singleCommandTime = DateTime.UtcNow;
            _singleCommandSent = true;
        }

        private void SetTerminalSending(bool sendMessages)
        {
            // Builds "SET-TERMINAL-SENDING,1" when messages are wanted and
            // "SET-TERMINAL-SENDING,0" otherwise.
            string parameter = "";
            if (sendMessages)
            {
                parameter += "1";
            }
            else
            {
                parameter += "0";
            }
            _lWServer.SendMiscCommand("SET-TERMINAL-SENDING," + parameter);
        }

        private void GetConfigButton_Click(object sender, EventArgs e)
        {
            BTDSeqGetConfig();
        }

        private void MainTabPage_Resize(object sender, EventArgs e)
        {
            ResizeControls();
        }

        #region Initialisation & Shutdown

        /// <summary>
        /// Standard form disposal: the components container is disposed only on an explicit
        /// dispose, then the base Form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Init/Shutdown
    }
}
