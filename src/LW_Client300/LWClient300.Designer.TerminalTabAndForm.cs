/*
 * Lays out the Terminal tab, status strip, menu strip, timers and main form, wires their event
 * handlers, then resumes layout and ends initialization across the form's controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;


namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        #region Initialize Component Extension - temporarily put here

        /// <summary>
        /// Creates no controls, only sets properties and handlers, so every field it touches must
        /// already be constructed or a NullReferenceException follows.
        /// </summary>
        private void InitializeComponentPart4()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(LWClient300));

            #region Auto generated - InitializeComponent() Methods

            this.CloseFloatingSwDebugLogButton.Click += new System.EventHandler(this.CloseFloatingSwDebugLogButton_Click);

            //
            // FloatingSwDebugLogToFrontButton
            //
            this.FloatingSwDebugLogToFrontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FloatingSwDebugLogToFrontButton.Location = new System.Drawing.Point(340, 560);
            this.FloatingSwDebugLogToFrontButton.Name = "FloatingSwDebugLogToFrontButton";
            this.FloatingSwDebugLogToFrontButton.Size = new System.Drawing.Size(140, 23);
            this.FloatingSwDebugLogToFrontButton.TabIndex = 30;
            this.FloatingSwDebugLogToFrontButton.Text = "Floating Log to Front";
            this.FloatingSwDebugLogToFrontButton.UseVisualStyleBackColor = true;
            this.FloatingSwDebugLogToFrontButton.Click += new System.EventHandler(this.FloatingSwDebugLogToFrontButton_Click);
            //
            // MaskDFConfigFaultButton
            //
            this.MaskDFConfigFaultButton.AutoSize = true;
            this.MaskDFConfigFaultButton.Location = new System.Drawing.Point(960, 44);
            this.MaskDFConfigFaultButton.Name = "MaskDFConfigFaultButton";
            this.MaskDFConfigFaultButton.Size = new System.Drawing.Size(128, 17);
            this.MaskDFConfigFaultButton.TabIndex = 29;
            this.MaskDFConfigFaultButton.Text = "Mask DF Config Fault";
            this.MaskDFConfigFaultButton.UseVisualStyleBackColor = true;
            //
            // GreenIfSnoozeWhenNoAlarmButton
            //
            this.GreenIfSnoozeWhenNoAlarmButton.AutoSize = true;
            this.GreenIfSnoozeWhenNoAlarmButton.Location = new System.Drawing.Point(960, 24);
            this.GreenIfSnoozeWhenNoAlarmButton.Name = "GreenIfSnoozeWhenNoAlarmButton";
            this.GreenIfSnoozeWhenNoAlarmButton.Size = new System.Drawing.Size(177, 17);
            this.GreenIfSnoozeWhenNoAlarmButton.TabIndex = 28;
            this.GreenIfSnoozeWhenNoAlarmButton.Text = "Green if Snooze when No Alarm";
            this.GreenIfSnoozeWhenNoAlarmButton.UseVisualStyleBackColor = true;
            //
            // OverrideWarningCheckBox
            //
            this.OverrideWarningCheckBox.AutoSize = true;
            this.OverrideWarningCheckBox.Enabled = false;
            this.OverrideWarningCheckBox.Location = new System.Drawing.Point(820, 72);
            this.OverrideWarningCheckBox.Name = "OverrideWarningCheckBox";
            this.OverrideWarningCheckBox.Size = new System.Drawing.Size(109, 17);
            this.OverrideWarningCheckBox.TabIndex = 27;
            this.OverrideWarningCheckBox.Text = "Override Warning";
            this.OverrideWarningCheckBox.UseVisualStyleBackColor = true;
            this.OverrideWarningCheckBox.CheckedChanged += new System.EventHandler(this.OverrideWarningCheckBox_CheckedChanged);
            //
            // OverrideCautionCheckBox
            //
            this.OverrideCautionCheckBox.AutoSize = true;
            this.OverrideCautionCheckBox.Enabled = false;
            this.OverrideCautionCheckBox.Location = new System.Drawing.Point(820, 86);
            this.OverrideCautionCheckBox.Name = "OverrideCautionCheckBox";
            this.OverrideCautionCheckBox.Size = new System.Drawing.Size(105, 17);
            this.OverrideCautionCheckBox.TabIndex = 26;
            this.OverrideCautionCheckBox.Text = "Override Caution";
            this.OverrideCautionCheckBox.UseVisualStyleBackColor = true;
            this.OverrideCautionCheckBox.CheckedChanged += new System.EventHandler(this.OverrideCautionCheckBox_CheckedChanged);
            //
            // OverrideServerStatesCheckBox
            //
            this.OverrideServerStatesCheckBox.AutoSize = true;
            this.OverrideServerStatesCheckBox.Location = new System.Drawing.Point(820, 44);
            this.OverrideServerStatesCheckBox.Name = "OverrideServerStatesCheckBox";
            this.OverrideServerStatesCheckBox.Size = new System.Drawing.Size(133, 17);
            this.OverrideServerStatesCheckBox.TabIndex = 24;
            this.OverrideServerStatesCheckBox.Text = "Override Server States";
            this.OverrideServerStatesCheckBox.UseVisualStyleBackColor = true;
            this.OverrideServerStatesCheckBox.CheckedChanged += new System.EventHandler(this.OverrideServerStatesCheckBox_CheckedChanged);
            //
            // FakeFlashesButton
            //
            this.FakeFlashesButton.Location = new System.Drawing.Point(350, 50);
            this.FakeFlashesButton.Name = "FakeFlashesButton";
            this.FakeFlashesButton.Size = new System.Drawing.Size(100, 23);
            this.FakeFlashesButton.TabIndex = 21;
            this.FakeFlashesButton.Text = "Fake Flashes";
            this.FakeFlashesButton.UseVisualStyleBackColor = true;
            this.FakeFlashesButton.Click += new System.EventHandler(this.FakeFlashesButton_Click);
            //
            // LotsOfClientsButton
            //
            this.LotsOfClientsButton.Location = new System.Drawing.Point(240, 20);
            this.LotsOfClientsButton.Name = "LotsOfClientsButton";
            this.LotsOfClientsButton.Size = new System.Drawing.Size(100, 23);
            this.LotsOfClientsButton.TabIndex = 20;
            this.LotsOfClientsButton.Text = "30 Clients";
            this.LotsOfClientsButton.UseVisualStyleBackColor = true;
            this.LotsOfClientsButton.Click += new System.EventHandler(this.LotsOfClientsButton_Click);
            //
            // ResetFactoryTimeButton
            //
            this.ResetFactoryTimeButton.Location = new System.Drawing.Point(240, 50);
            this.ResetFactoryTimeButton.Name = "ResetFactoryTimeButton";
            this.ResetFactoryTimeButton.Size = new System.Drawing.Size(100, 23);
            this.ResetFactoryTimeButton.TabIndex = 18;
            this.ResetFactoryTimeButton.Text = "Factory Time";
            this.ResetFactoryTimeButton.UseVisualStyleBackColor = true;
            this.ResetFactoryTimeButton.Click += new System.EventHandler(this.ResetFactoryTimeButton_Click);
            //
            // ServerVersionButton
            //
            this.ServerVersionButton.Location = new System.Drawing.Point(130, 50);
            this.ServerVersionButton.Name = "ServerVersionButton";
            this.ServerVersionButton.Size = new System.Drawing.Size(100, 23);
            this.ServerVersionButton.TabIndex = 17;
            this.ServerVersionButton.Text = "Server Version";
            this.ServerVersionButton.UseVisualStyleBackColor = true;
            this.ServerVersionButton.Click += new System.EventHandler(this.ServerVersionButton_Click);
            //
            // KickAdminButton
            //
            this.KickAdminButton.Location = new System.Drawing.Point(130, 20);
            this.KickAdminButton.Name = "KickAdminButton";
            this.KickAdminButton.Size = new System.Drawing.Size(100, 23);
            this.KickAdminButton.TabIndex = 15;
            this.KickAdminButton.Text = "Kick admin";
            this.KickAdminButton.UseVisualStyleBackColor = true;
            this.KickAdminButton.Click += new System.EventHandler(this.KickAdminButton_Click);
            //
            // HideBratevelTabButton
            //
            this.HideBratevelTabButton.Location = new System.Drawing.Point(20, 20);
            this.HideBratevelTabButton.Name = "HideBratevelTabButton";
            this.HideBratevelTabButton.Size = new System.Drawing.Size(100, 23);
            this.HideBratevelTabButton.TabIndex = 14;
            this.HideBratevelTabButton.Text = "Hide Bratevel Tab";
            this.HideBratevelTabButton.UseVisualStyleBackColor = true;
            this.HideBratevelTabButton.Click += new System.EventHandler(this.HideBratevelTabButton_Click);
            //
            // TerminalTabPage
            //
            this.TerminalTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.TerminalTabPage.Controls.Add(this.NVRGetCommandFormatCheckBox);
            this.TerminalTabPage.Controls.Add(this.TerminalBTDCommandComboBox);
            this.TerminalTabPage.Controls.Add(this.ShowTerminalOtherCheckBox);
            this.TerminalTabPage.Controls.Add(this.DelayBetweenSendsmsNumericUpDown);
            this.TerminalTabPage.Controls.Add(this.DelayBetweenSendsmsLabel);
            this.TerminalTabPage.Controls.Add(this.ResponseTimeoutmsNumericUpDown);
            this.TerminalTabPage.Controls.Add(this.ResponseTimeoutmsLabel);
            this.TerminalTabPage.Controls.Add(this.WaitForEachResponseCheckBox);
            this.TerminalTabPage.Controls.Add(this.SendCommandFileButton);
            this.TerminalTabPage.Controls.Add(this.DumpDFNVRButton);
            this.TerminalTabPage.Controls.Add(this.DumpRangerNVRButton);
            this.TerminalTabPage.Controls.Add(this.AutoSendQuickCommandsCheckBox);
            this.TerminalTabPage.Controls.Add(this.QuickCommandsGroupBox);
            this.TerminalTabPage.Controls.Add(this.TerminalSendButton);
            this.TerminalTabPage.Controls.Add(this.TerminalBTDCommandLabel);
            this.TerminalTabPage.Controls.Add(this.ShowTerminalCommandsCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowTerminalResponsesCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowTxMessagesCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowRxMessagesCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowDataMessagesCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowStatusMessagesCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowOtherMessagesCheckBox);
            this.TerminalTabPage.Controls.Add(this.ShowBTDMessagesCheckBox);
            this.TerminalTabPage.Controls.Add(this.FreezeTextBoxUpdateTerminalLogCheckBox);
            this.TerminalTabPage.Controls.Add(this.ClearTerminalLogButton);
            this.TerminalTabPage.Controls.Add(this.ExportTerminalLogToFileButton);
            this.TerminalTabPage.Controls.Add(this.CloseFloatingTerminalLogButton);
            this.TerminalTabPage.Controls.Add(this.FloatingTerminalLogToFrontButton);
            this.TerminalTabPage.Controls.Add(this.TerminalTextBox);
            this.TerminalTabPage.Location = new System.Drawing.Point(4, 22);
            this.TerminalTabPage.Name = "TerminalTabPage";
            this.TerminalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TerminalTabPage.Size = new System.Drawing.Size(1232, 609);
            this.TerminalTabPage.TabIndex = 4;
            this.TerminalTabPage.Text = "Terminal";
            this.TerminalTabPage.Enter += new System.EventHandler(this.TerminalTabPage_Enter);
            //
            // NVRGetCommandFormatCheckBox
            //
            this.NVRGetCommandFormatCheckBox.AutoSize = true;
            this.NVRGetCommandFormatCheckBox.Location = new System.Drawing.Point(180, 182);
            this.NVRGetCommandFormatCheckBox.Name = "NVRGetCommandFormatCheckBox";
            this.NVRGetCommandFormatCheckBox.Size = new System.Drawing.Size(108, 17);
            this.NVRGetCommandFormatCheckBox.TabIndex = 114;
            this.NVRGetCommandFormatCheckBox.Text = "Command Format";
            this.NVRGetCommandFormatCheckBox.UseVisualStyleBackColor = true;
            //
            // TerminalBTDCommandComboBox
            //
            this.TerminalBTDCommandComboBox.FormattingEnabled = true;
            this.TerminalBTDCommandComboBox.Location = new System.Drawing.Point(315, 37);
            this.TerminalBTDCommandComboBox.Name = "TerminalBTDCommandComboBox";
            this.TerminalBTDCommandComboBox.Size = new System.Drawing.Size(239, 21);
            this.TerminalBTDCommandComboBox.TabIndex = 113;
            //
            // ShowTerminalOtherCheckBox
            //
            this.ShowTerminalOtherCheckBox.AutoSize = true;
            this.ShowTerminalOtherCheckBox.Checked = true;
            this.ShowTerminalOtherCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowTerminalOtherCheckBox.Location = new System.Drawing.Point(180, 85);
            this.ShowTerminalOtherCheckBox.Name = "ShowTerminalOtherCheckBox";
            this.ShowTerminalOtherCheckBox.Size = new System.Drawing.Size(95, 17);
            this.ShowTerminalOtherCheckBox.TabIndex = 72;
            this.ShowTerminalOtherCheckBox.Text = "Terminal Other";
            this.ShowTerminalOtherCheckBox.UseVisualStyleBackColor = true;
            this.ShowTerminalOtherCheckBox.CheckedChanged += new System.EventHandler(this.ShowTerminalOtherCheckBox_CheckedChanged);
            //
            // DelayBetweenSendsmsNumericUpDown
            //
            this.DelayBetweenSendsmsNumericUpDown.Increment = new decimal(new int[] {100, 0, 0, 0});
            this.DelayBetweenSendsmsNumericUpDown.Location = new System.Drawing.Point(444, 179);
            this.DelayBetweenSendsmsNumericUpDown.Maximum = new decimal(new int[] {60000, 0, 0, 0});
            this.DelayBetweenSendsmsNumericUpDown.Name = "DelayBetweenSendsmsNumericUpDown";
            this.DelayBetweenSendsmsNumericUpDown.Size = new System.Drawing.Size(110, 20);
            this.DelayBetweenSendsmsNumericUpDown.TabIndex = 71;
            this.DelayBetweenSendsmsNumericUpDown.Value = new decimal(new int[] {1000, 0, 0, 0});
            //
            // DelayBetweenSendsmsLabel
            //
            this.DelayBetweenSendsmsLabel.AutoSize = true;
            this.DelayBetweenSendsmsLabel.Location = new System.Drawing.Point(441, 163);
            this.DelayBetweenSendsmsLabel.Name = "DelayBetweenSendsmsLabel";
            this.DelayBetweenSendsmsLabel.Size = new System.Drawing.Size(134, 13);
            this.DelayBetweenSendsmsLabel.TabIndex = 70;
            this.DelayBetweenSendsmsLabel.Text = "Delay Between Sends (ms)";
            //
            // ResponseTimeoutmsNumericUpDown
            //
            this.ResponseTimeoutmsNumericUpDown.Increment = new decimal(new int[] {100, 0, 0, 0});
            this.ResponseTimeoutmsNumericUpDown.Location = new System.Drawing.Point(315, 179);
            this.ResponseTimeoutmsNumericUpDown.Maximum = new decimal(new int[] {60000, 0, 0, 0});
            this.ResponseTimeoutmsNumericUpDown.Name = "ResponseTimeoutmsNumericUpDown";
            this.ResponseTimeoutmsNumericUpDown.Size = new System.Drawing.Size(110, 20);
            this.ResponseTimeoutmsNumericUpDown.TabIndex = 69;
            this.ResponseTimeoutmsNumericUpDown.Value = new decimal(new int[] {1000, 0, 0, 0});
            //
            // ResponseTimeoutmsLabel
            //
            this.ResponseTimeoutmsLabel.AutoSize = true;
            this.ResponseTimeoutmsLabel.Location = new System.Drawing.Point(312, 163);
            this.ResponseTimeoutmsLabel.Name = "ResponseTimeoutmsLabel";
            this.ResponseTimeoutmsLabel.Size = new System.Drawing.Size(115, 13);
            this.ResponseTimeoutmsLabel.TabIndex = 68;
            this.ResponseTimeoutmsLabel.Text = "Response Timeout(ms)";
            //
            // WaitForEachResponseCheckBox
            //
            this.WaitForEachResponseCheckBox.AutoSize = true;
            this.WaitForEachResponseCheckBox.Checked = true;
            this.WaitForEachResponseCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.WaitForEachResponseCheckBox.Location = new System.Drawing.Point(315, 143);
            this.WaitForEachResponseCheckBox.Name = "WaitForEachResponseCheckBox";
            this.WaitForEachResponseCheckBox.Size = new System.Drawing.Size(145, 17);
            this.WaitForEachResponseCheckBox.TabIndex = 67;
            this.WaitForEachResponseCheckBox.Text = "Wait For Each Response";
            this.WaitForEachResponseCheckBox.UseVisualStyleBackColor = true;
            this.WaitForEachResponseCheckBox.CheckedChanged += new System.EventHandler(this.WaitForEachResponseCheckBox_CheckedChanged);
            //
            // SendCommandFileButton
            //
            this.SendCommandFileButton.Location = new System.Drawing.Point(315, 114);
            this.SendCommandFileButton.Name = "SendCommandFileButton";
            this.SendCommandFileButton.Size = new System.Drawing.Size(110, 23);
            this.SendCommandFileButton.TabIndex = 66;
            this.SendCommandFileButton.Text = "Send Command File";
            this.SendCommandFileButton.UseVisualStyleBackColor = true;
            this.SendCommandFileButton.Click += new System.EventHandler(this.SendBTDCommandFileButton_Click);
            //
            // DumpDFNVRButton
            //
            this.DumpDFNVRButton.Location = new System.Drawing.Point(180, 143);
            this.DumpDFNVRButton.Name = "DumpDFNVRButton";
            this.DumpDFNVRButton.Size = new System.Drawing.Size(110, 23);
            this.DumpDFNVRButton.TabIndex = 65;
            this.DumpDFNVRButton.Text = "Dump DF NVR";
            this.DumpDFNVRButton.UseVisualStyleBackColor = true;
            this.DumpDFNVRButton.Click += new System.EventHandler(this.DumpDFNVRButton_Click);
            //
            // DumpRangerNVRButton
            //
            this.DumpRangerNVRButton.Location = new System.Drawing.Point(180, 114);
            this.DumpRangerNVRButton.Name = "DumpRangerNVRButton";
            this.DumpRangerNVRButton.Size = new System.Drawing.Size(110, 23);
            this.DumpRangerNVRButton.TabIndex = 64;
            this.DumpRangerNVRButton.Text = "Dump Ranger NVR";
            this.DumpRangerNVRButton.UseVisualStyleBackColor = true;
            this.DumpRangerNVRButton.Click += new System.EventHandler(this.DumpRangerNVRButton_Click);
            //
            // AutoSendQuickCommandsCheckBox
            //
            this.AutoSendQuickCommandsCheckBox.AutoSize = true;
            this.AutoSendQuickCommandsCheckBox.Checked = true;
            this.AutoSendQuickCommandsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoSendQuickCommandsCheckBox.Location = new System.Drawing.Point(315, 91);
            this.AutoSendQuickCommandsCheckBox.Name = "AutoSendQuickCommandsCheckBox";
            this.AutoSendQuickCommandsCheckBox.Size = new System.Drawing.Size(162, 17);
            this.AutoSendQuickCommandsCheckBox.TabIndex = 56;
            this.AutoSendQuickCommandsCheckBox.Text = "Auto Send Quick Commands";
            this.AutoSendQuickCommandsCheckBox.UseVisualStyleBackColor = true;
            //
            // QuickCommandsGroupBox
            //
            this.QuickCommandsGroupBox.Controls.Add(this.QuickCommandsFlowLayoutPanel);
            this.QuickCommandsGroupBox.Location = new System.Drawing.Point(577, 7);
            this.QuickCommandsGroupBox.Name = "QuickCommandsGroupBox";
            this.QuickCommandsGroupBox.Size = new System.Drawing.Size(649, 216);
            this.QuickCommandsGroupBox.TabIndex = 55;
            this.QuickCommandsGroupBox.TabStop = false;
            this.QuickCommandsGroupBox.Text = "Quick Commands";
            //
            // QuickCommandsFlowLayoutPanel
            //
            this.QuickCommandsFlowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.QuickCommandsFlowLayoutPanel.Location = new System.Drawing.Point(4, 13);
            this.QuickCommandsFlowLayoutPanel.Name = "QuickCommandsFlowLayoutPanel";
            this.QuickCommandsFlowLayoutPanel.Size = new System.Drawing.Size(645, 202);
            this.QuickCommandsFlowLayoutPanel.TabIndex = 54;
            //
            // TerminalSendButton
            //
            this.TerminalSendButton.Location = new System.Drawing.Point(315, 62);
            this.TerminalSendButton.Name = "TerminalSendButton";
            this.TerminalSendButton.Size = new System.Drawing.Size(100, 23);
            this.TerminalSendButton.TabIndex = 53;
            this.TerminalSendButton.Text = "Send";
            this.TerminalSendButton.UseVisualStyleBackColor = true;
            this.TerminalSendButton.Click += new System.EventHandler(this.TerminalSendButton_Click);
            //
            // TerminalBTDCommandLabel
            //
            this.TerminalBTDCommandLabel.AutoSize = true;
            this.TerminalBTDCommandLabel.Location = new System.Drawing.Point(312, 20);
            this.TerminalBTDCommandLabel.Name = "TerminalBTDCommandLabel";
            this.TerminalBTDCommandLabel.Size = new System.Drawing.Size(79, 13);
            this.TerminalBTDCommandLabel.TabIndex = 51;
            this.TerminalBTDCommandLabel.Text = "BTD Command";
            //
            // ShowTerminalCommandsCheckBox
            //
            this.ShowTerminalCommandsCheckBox.AutoSize = true;
            this.ShowTerminalCommandsCheckBox.Location = new System.Drawing.Point(180, 39);
            this.ShowTerminalCommandsCheckBox.Name = "ShowTerminalCommandsCheckBox";
            this.ShowTerminalCommandsCheckBox.Size = new System.Drawing.Size(121, 17);
            this.ShowTerminalCommandsCheckBox.TabIndex = 50;
            this.ShowTerminalCommandsCheckBox.Text = "Terminal Commands";
            this.ShowTerminalCommandsCheckBox.UseVisualStyleBackColor = true;
            this.ShowTerminalCommandsCheckBox.CheckedChanged += new System.EventHandler(this.ShowTerminalCommandsCheckBox_CheckedChanged);
            //
            // ShowTerminalResponsesCheckBox
            //
            this.ShowTerminalResponsesCheckBox.AutoSize = true;
            this.ShowTerminalResponsesCheckBox.Location = new System.Drawing.Point(180, 62);
            this.ShowTerminalResponsesCheckBox.Name = "ShowTerminalResponsesCheckBox";
            this.ShowTerminalResponsesCheckBox.Size = new System.Drawing.Size(122, 17);
            this.ShowTerminalResponsesCheckBox.TabIndex = 49;
            this.ShowTerminalResponsesCheckBox.Text = "Terminal Responses";
            this.ShowTerminalResponsesCheckBox.UseVisualStyleBackColor = true;
            this.ShowTerminalResponsesCheckBox.CheckedChanged += new System.EventHandler(this.ShowTerminalResponsesCheckBox_CheckedChanged);
            //
            // ShowTxMessagesCheckBox
            //
            this.ShowTxMessagesCheckBox.AutoSize = true;
            this.ShowTxMessagesCheckBox.Checked = true;
            this.ShowTxMessagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowTxMessagesCheckBox.Location = new System.Drawing.Point(30, 39);
            this.ShowTxMessagesCheckBox.Name = "ShowTxMessagesCheckBox";
            this.ShowTxMessagesCheckBox.Size = new System.Drawing.Size(89, 17);
            this.ShowTxMessagesCheckBox.TabIndex = 48;
            this.ShowTxMessagesCheckBox.Text = "Tx Messages";
            this.ShowTxMessagesCheckBox.UseVisualStyleBackColor = true;
            this.ShowTxMessagesCheckBox.CheckedChanged += new System.EventHandler(this.ShowTxMessagesCheckBox_CheckedChanged);
            //
            // ShowRxMessagesCheckBox
            //
            this.ShowRxMessagesCheckBox.AutoSize = true;
            this.ShowRxMessagesCheckBox.Checked = true;
            this.ShowRxMessagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowRxMessagesCheckBox.Location = new System.Drawing.Point(30, 62);
            this.ShowRxMessagesCheckBox.Name = "ShowRxMessagesCheckBox";
            this.ShowRxMessagesCheckBox.Size = new System.Drawing.Size(90, 17);
            this.ShowRxMessagesCheckBox.TabIndex = 47;
            this.ShowRxMessagesCheckBox.Text = "Rx Messages";
            this.ShowRxMessagesCheckBox.UseVisualStyleBackColor = true;
            this.ShowRxMessagesCheckBox.CheckedChanged += new System.EventHandler(this.ShowRxMessagesCheckBox_CheckedChanged);
            //
            // ShowDataMessagesCheckBox
            //
            this.ShowDataMessagesCheckBox.AutoSize = true;
            this.ShowDataMessagesCheckBox.Checked = true;
            this.ShowDataMessagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowDataMessagesCheckBox.Location = new System.Drawing.Point(40, 85);
            this.ShowDataMessagesCheckBox.Name = "ShowDataMessagesCheckBox";
            this.ShowDataMessagesCheckBox.Size = new System.Drawing.Size(100, 17);
            this.ShowDataMessagesCheckBox.TabIndex = 46;
            this.ShowDataMessagesCheckBox.Text = "Data Messages";
            this.ShowDataMessagesCheckBox.UseVisualStyleBackColor = true;
            //
            // ShowStatusMessagesCheckBox
            //
            this.ShowStatusMessagesCheckBox.AutoSize = true;
            this.ShowStatusMessagesCheckBox.Checked = true;
            this.ShowStatusMessagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowStatusMessagesCheckBox.Location = new System.Drawing.Point(40, 108);
            this.ShowStatusMessagesCheckBox.Name = "ShowStatusMessagesCheckBox";
            this.ShowStatusMessagesCheckBox.Size = new System.Drawing.Size(107, 17);
            this.ShowStatusMessagesCheckBox.TabIndex = 45;
            this.ShowStatusMessagesCheckBox.Text = "Status Messages";
            this.ShowStatusMessagesCheckBox.UseVisualStyleBackColor = true;
            //
            // ShowOtherMessagesCheckBox
            //
            this.ShowOtherMessagesCheckBox.AutoSize = true;
            this.ShowOtherMessagesCheckBox.Checked = true;
            this.ShowOtherMessagesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowOtherMessagesCheckBox.Location = new System.Drawing.Point(40, 131);
            this.ShowOtherMessagesCheckBox.Name = "ShowOtherMessagesCheckBox";
            this.ShowOtherMessagesCheckBox.Size = new System.Drawing.Size(103, 17);
            this.ShowOtherMessagesCheckBox.TabIndex = 44;
            this.ShowOtherMessagesCheckBox.Text = "Other Messages";
            this.ShowOtherMessagesCheckBox.UseVisualStyleBackColor = true;
            //
            // ShowBTDMessagesCheckBox
            //
            this.ShowBTDMessagesCheckBox.AutoSize = true;
            this.ShowBTDMessagesCheckBox.Location = new System.Drawing.Point(20, 16);
            this.ShowBTDMessagesCheckBox.Name = "ShowBTDMessagesCheckBox";
            this.ShowBTDMessagesCheckBox.Size = new System.Drawing.Size(129, 17);
            this.ShowBTDMessagesCheckBox.TabIndex = 43;
            this.ShowBTDMessagesCheckBox.Text = "Show BTD Messages";
            this.ShowBTDMessagesCheckBox.UseVisualStyleBackColor = true;
            this.ShowBTDMessagesCheckBox.CheckedChanged += new System.EventHandler(this.ShowBTDMessagesCheckBox_CheckedChanged);
            //
            // FreezeTextBoxUpdateTerminalLogCheckBox
            //
            this.FreezeTextBoxUpdateTerminalLogCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FreezeTextBoxUpdateTerminalLogCheckBox.AutoSize = true;
            this.FreezeTextBoxUpdateTerminalLogCheckBox.Location = new System.Drawing.Point(660, 564);
            this.FreezeTextBoxUpdateTerminalLogCheckBox.Name = "FreezeTextBoxUpdateTerminalLogCheckBox";
            this.FreezeTextBoxUpdateTerminalLogCheckBox.Size = new System.Drawing.Size(117, 17);
            this.FreezeTextBoxUpdateTerminalLogCheckBox.TabIndex = 42;
            this.FreezeTextBoxUpdateTerminalLogCheckBox.Text = "Freeze Log Update";
            this.FreezeTextBoxUpdateTerminalLogCheckBox.UseVisualStyleBackColor = true;
            this.FreezeTextBoxUpdateTerminalLogCheckBox.CheckedChanged += new System.EventHandler(this.FreezeTextBoxUpdateTerminalLogCheckBox_CheckedChanged);
            //
            // ClearTerminalLogButton
            //
            this.ClearTerminalLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ClearTerminalLogButton.Location = new System.Drawing.Point(20, 560);
            this.ClearTerminalLogButton.Name = "ClearTerminalLogButton";
            this.ClearTerminalLogButton.Size = new System.Drawing.Size(140, 23);
            this.ClearTerminalLogButton.TabIndex = 41;
            this.ClearTerminalLogButton.Text = "Clear";
            this.ClearTerminalLogButton.UseVisualStyleBackColor = true;
            this.ClearTerminalLogButton.Click += new System.EventHandler(this.ClearTerminalLogButton_Click);
            //
            // ExportTerminalLogToFileButton
            //
            this.ExportTerminalLogToFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ExportTerminalLogToFileButton.Location = new System.Drawing.Point(180, 560);
            this.ExportTerminalLogToFileButton.Name = "ExportTerminalLogToFileButton";
            this.ExportTerminalLogToFileButton.Size = new System.Drawing.Size(140, 23);
            this.ExportTerminalLogToFileButton.TabIndex = 40;
            this.ExportTerminalLogToFileButton.Text = "Export To File";
            this.ExportTerminalLogToFileButton.UseVisualStyleBackColor = true;
            this.ExportTerminalLogToFileButton.Click += new System.EventHandler(this.ExportTerminalLogToFileButton_Click);
            //
            // CloseFloatingTerminalLogButton
            //
            this.CloseFloatingTerminalLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CloseFloatingTerminalLogButton.Location = new System.Drawing.Point(500, 560);
            this.CloseFloatingTerminalLogButton.Name = "CloseFloatingTerminalLogButton";
            this.CloseFloatingTerminalLogButton.Size = new System.Drawing.Size(140, 23);
            this.CloseFloatingTerminalLogButton.TabIndex = 39;
            this.CloseFloatingTerminalLogButton.Text = "Close Floating Log";
            this.CloseFloatingTerminalLogButton.UseVisualStyleBackColor = true;
            this.CloseFloatingTerminalLogButton.Click += new System.EventHandler(this.CloseFloatingTerminalLogButton_Click);
            //
            // FloatingTerminalLogToFrontButton
            //
            this.FloatingTerminalLogToFrontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FloatingTerminalLogToFrontButton.Location = new System.Drawing.Point(340, 560);
            this.FloatingTerminalLogToFrontButton.Name = "FloatingTerminalLogToFrontButton";
            this.FloatingTerminalLogToFrontButton.Size = new System.Drawing.Size(140, 23);
            this.FloatingTerminalLogToFrontButton.TabIndex = 38;
            this.FloatingTerminalLogToFrontButton.Text = "Floating Log to Front";
            this.FloatingTerminalLogToFrontButton.UseVisualStyleBackColor = true;
            this.FloatingTerminalLogToFrontButton.Click += new System.EventHandler(this.FloatingTerminalLogToFrontButton_Click);
            //
            // TerminalTextBox
            //
            this.TerminalTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TerminalTextBox.Location = new System.Drawing.Point(6, 231);
            this.TerminalTextBox.Multiline = true;
            this.TerminalTextBox.Name = "TerminalTextBox";
            this.TerminalTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TerminalTextBox.Size = new System.Drawing.Size(1220, 312);
            this.TerminalTextBox.TabIndex = 37;
            this.TerminalTextBox.Click += new System.EventHandler(this.TerminalTextBox_Click);
            this.TerminalTextBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TerminalTextBox_MouseDoubleClick);
            //
            // FormBottomStatusStrip
            //
            this.FormBottomStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.VersionLabelToolStripStatusLabel, this.VersionNumberToolStripStatusLabel, this.Separator1ToolStripStatusLabel, this.ServerConnectionLabelToolStripStatusLabel, this.ServerConnectionStatusToolStripStatusLabel, this.Separator2ToolStripStatusLabel, this.BTDConnectionLabelToolStripStatusLabel, this.BTDConnectionStatusToolStripStatusLabel});
            this.FormBottomStatusStrip.Location = new System.Drawing.Point(0, 672);
            this.FormBottomStatusStrip.Name = "FormBottomStatusStrip";
            this.FormBottomStatusStrip.Size = new System.Drawing.Size(1264, 22);
            this.FormBottomStatusStrip.TabIndex = 3;
            this.FormBottomStatusStrip.Text = "statusStrip1";
            //
            // VersionLabelToolStripStatusLabel
            //
            this.VersionLabelToolStripStatusLabel.Name = "VersionLabelToolStripStatusLabel";
            this.VersionLabelToolStripStatusLabel.Size = new System.Drawing.Size(48, 17);
            this.VersionLabelToolStripStatusLabel.Text = "Version:";
            //
            // VersionNumberToolStripStatusLabel
            //
            this.VersionNumberToolStripStatusLabel.Name = "VersionNumberToolStripStatusLabel";
            this.VersionNumberToolStripStatusLabel.Size = new System.Drawing.Size(35, 17);
            this.VersionNumberToolStripStatusLabel.Text = "V0.01";
            //
            // Separator1ToolStripStatusLabel
            //
            this.Separator1ToolStripStatusLabel.Name = "Separator1ToolStripStatusLabel";
            this.Separator1ToolStripStatusLabel.Size = new System.Drawing.Size(10, 17);
            this.Separator1ToolStripStatusLabel.Text = "|";
            //
            // ServerConnectionLabelToolStripStatusLabel
            //
            this.ServerConnectionLabelToolStripStatusLabel.Name = "ServerConnectionLabelToolStripStatusLabel";
            this.ServerConnectionLabelToolStripStatusLabel.Size = new System.Drawing.Size(107, 17);
            this.ServerConnectionLabelToolStripStatusLabel.Text = "Server Connection:";
            //
            // ServerConnectionStatusToolStripStatusLabel
            //
            this.ServerConnectionStatusToolStripStatusLabel.Name = "ServerConnectionStatusToolStripStatusLabel";
            this.ServerConnectionStatusToolStripStatusLabel.Size = new System.Drawing.Size(88, 17);
            this.ServerConnectionStatusToolStripStatusLabel.Text = "Not Connected";
            //
            // Separator2ToolStripStatusLabel
            //
            this.Separator2ToolStripStatusLabel.Name = "Separator2ToolStripStatusLabel";
            this.Separator2ToolStripStatusLabel.Size = new System.Drawing.Size(10, 17);
            this.Separator2ToolStripStatusLabel.Text = "|";
            //
            // BTDConnectionLabelToolStripStatusLabel
            //
            this.BTDConnectionLabelToolStripStatusLabel.Name = "BTDConnectionLabelToolStripStatusLabel";
            this.BTDConnectionLabelToolStripStatusLabel.Size = new System.Drawing.Size(95, 17);
            this.BTDConnectionLabelToolStripStatusLabel.Text = "BTD Connection:";
            //
            // BTDConnectionStatusToolStripStatusLabel
            //
            this.BTDConnectionStatusToolStripStatusLabel.Name = "BTDConnectionStatusToolStripStatusLabel";
            this.BTDConnectionStatusToolStripStatusLabel.Size = new System.Drawing.Size(88, 17);
            this.BTDConnectionStatusToolStripStatusLabel.Text = "Not Connected";
            //
            // FormTopMenuStrip
            //
            this.FormTopMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.FileToolStripMenuItem, this.HelpToolStripMenuItem});
            this.FormTopMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.FormTopMenuStrip.Name = "FormTopMenuStrip";
            this.FormTopMenuStrip.Size = new System.Drawing.Size(1264, 24);
            this.FormTopMenuStrip.TabIndex = 4;
            this.FormTopMenuStrip.Text = "menuStrip1";
            //
            // FileToolStripMenuItem
            //
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.FileNetworkToolStripMenuItem, this.FileMappingToolStripMenuItem, this.FileExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "File";
            //
            // FileNetworkToolStripMenuItem
            //
            this.FileNetworkToolStripMenuItem.Name = "FileNetworkToolStripMenuItem";
            this.FileNetworkToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.FileNetworkToolStripMenuItem.Text = "Network";
            this.FileNetworkToolStripMenuItem.Click += new System.EventHandler(this.FileNetworkToolStripMenuItem_Click);
            //
            // FileMappingToolStripMenuItem
            //
            this.FileMappingToolStripMenuItem.Name = "FileMappingToolStripMenuItem";
            this.FileMappingToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.FileMappingToolStripMenuItem.Text = "Mapping";
            this.FileMappingToolStripMenuItem.Click += new System.EventHandler(this.FileMappingToolStripMenuItem_Click);
            //
            // FileExitToolStripMenuItem
            //
            this.FileExitToolStripMenuItem.Name = "FileExitToolStripMenuItem";
            this.FileExitToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.FileExitToolStripMenuItem.Text = "Exit";
            this.FileExitToolStripMenuItem.Click += new System.EventHandler(this.FileExitToolStripMenuItem_Click);
            //
            // HelpToolStripMenuItem
            //
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.HelpAboutToolStripMenuItem, this.HelpInstallUpdatedLanguageFileToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.HelpToolStripMenuItem.Text = "Help";
            //
            // HelpAboutToolStripMenuItem
            //
            this.HelpAboutToolStripMenuItem.Name = "HelpAboutToolStripMenuItem";
            this.HelpAboutToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.HelpAboutToolStripMenuItem.Text = "About";
            this.HelpAboutToolStripMenuItem.Click += new System.EventHandler(this.FileAboutToolStripMenuItem_Click);
            //
            // HelpInstallUpdatedLanguageFileToolStripMenuItem
            //
            this.HelpInstallUpdatedLanguageFileToolStripMenuItem.Name = "HelpInstallUpdatedLanguageFileToolStripMenuItem";
            this.HelpInstallUpdatedLanguageFileToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.HelpInstallUpdatedLanguageFileToolStripMenuItem.Text = "Install Updated Language File";
            this.HelpInstallUpdatedLanguageFileToolStripMenuItem.Click += new System.EventHandler(this.HelpInstallUpdatedLanguageFileToolStripMenuItem_Click);
            //
            // OneSecondTimer
            //
            this.OneSecondTimer.Interval = 1000;
            this.OneSecondTimer.Tick += new System.EventHandler(this.OneSecondTimer_Tick);
            //
            // ClientSettingsTabLeaveTimer
            //
            this.ClientSettingsTabLeaveTimer.Interval = 10;
            this.ClientSettingsTabLeaveTimer.Tick += new System.EventHandler(this.ClientSettingsTabLeaveTimer_Tick);
            //
            // AdministratorTabLeaveTimer
            //
            this.AdministratorTabLeaveTimer.Interval = 10;
            this.AdministratorTabLeaveTimer.Tick += new System.EventHandler(this.AdministratorTabLeaveTimer_Tick);
            //
            // LWClient300
            //
            this.AcceptButton = this.TerminalSendButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 694);
            this.Controls.Add(this.FormBottomStatusStrip);
            this.Controls.Add(this.FormTopMenuStrip);
            this.Controls.Add(this.MainTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1200, 730);
            this.Name = "LWClient300";
            this.Text = "Lightning Works 300";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LWClient300_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LWClient300_FormClosed);
            this.Load += new System.EventHandler(this.LWClient300_Load);
            this.Shown += new System.EventHandler(this.LWClient300_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LWClient300_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LWClient300_KeyDown);
            this.Resize += new System.EventHandler(this.LWClient300_Resize);
            this.MainTabControl.ResumeLayout(false);
            this.MainTabPage.ResumeLayout(false);
            this.FlashMapPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FlashMapPictureBox)).EndInit();
            this.StatusPanel.ResumeLayout(false);
            this.SystemStatusGroupBox.ResumeLayout(false);
            this.SystemStatusGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SystemStatusLightPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionLightPictureBox)).EndInit();
            this.FlashBoxPanel.ResumeLayout(false);
            this.FlashCountGroupBox.ResumeLayout(false);
            this.FlashCountGroupBox.PerformLayout();
            this.MainControlPanel.ResumeLayout(false);
            this.LightningWorksTitleAndLogoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightningWorksTitlePictureBox)).EndInit();
            this.ActPanel.ResumeLayout(false);
            this.ActPanel.PerformLayout();
            this.LightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AlertLightPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningLightPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CautionLightPictureBox)).EndInit();
            this.ClientSettingsTabPage.ResumeLayout(false);
            this.LanguageGroupBox.ResumeLayout(false);
            this.LanguageGroupBox.PerformLayout();
            this.AutoStartGroupBox.ResumeLayout(false);
            this.UnitsGroupBox.ResumeLayout(false);
            this.UnitsGroupBox.PerformLayout();
            this.FlashDisplaySettingsGroupBox.ResumeLayout(false);
            this.FlashDisplaySettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaximumFlashDisplayTimeNumericUpDown)).EndInit();
            this.LocalWarningAndAlertSettingsGroupBox.ResumeLayout(false);
            this.LocalWarningAndAlertSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertSnoozeTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningSnoozeTimeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CautionSnoozeTimeNumericUpDown)).EndInit();
            this.ExportDataGroupBox.ResumeLayout(false);
            this.AdministratorTabPage.ResumeLayout(false);
            this.SensitivitiesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DirectionFinderAmplitudeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrecipitationChargeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StrongElectricFieldNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightningStrengthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LightningRatioNumericUpDown)).EndInit();
            this.DiagnosticsGroupBox.ResumeLayout(false);
            this.DiagnosticsGroupBox.PerformLayout();
            this.DirectionFinderOffsetGroupBox.ResumeLayout(false);
            this.RelayTestGroupBox.ResumeLayout(false);
            this.ResetDefaultsGroupBox.ResumeLayout(false);
            this.AdministratorSettingsGroupBox.ResumeLayout(false);
            this.AdministratorSettingsGroupBox.PerformLayout();
            this.SiteCorrectionFactorGroupBox.ResumeLayout(false);
            this.SiteCorrectionFactorGroupBox.PerformLayout();
            this.OperatingModeGroupBox.ResumeLayout(false);
            this.FlashWarningSettingsGroupBox.ResumeLayout(false);
            this.FlashWarningSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlashWarningDelayPeriodNumericUpDown)).EndInit();
            this.RelaySettingsGroupBox.ResumeLayout(false);
            this.RelaySettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AlertPersPeriodMode2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CautionPersPeriodMode2NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningPersPeriodMode2NumericUpDown)).EndInit();
            this.MapGroupBox.ResumeLayout(false);
            this.MapGroupBox.PerformLayout();
            this.BTDTimeGroupBox.ResumeLayout(false);
            this.RangesSettingsGroupBox.ResumeLayout(false);
            this.RangesSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OverheadRangeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NearDistantRangeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FarDistantRangeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VicinityRangeNumericUpDown)).EndInit();
            this.BratevelTabPage.ResumeLayout(false);
            this.BratevelTabPage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ReplaySpeedGroupBox.ResumeLayout(false);
            this.ReplaySpeedGroupBox.PerformLayout();
            this.TerminalTabPage.ResumeLayout(false);
            this.TerminalTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DelayBetweenSendsmsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResponseTimeoutmsNumericUpDown)).EndInit();
            this.QuickCommandsGroupBox.ResumeLayout(false);
            this.FormBottomStatusStrip.ResumeLayout(false);
            this.FormBottomStatusStrip.PerformLayout();
            this.FormTopMenuStrip.ResumeLayout(false);
            this.FormTopMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion
        }



        #endregion
    }
}
