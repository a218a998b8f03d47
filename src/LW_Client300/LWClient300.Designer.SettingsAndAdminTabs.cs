/*
 * Lays out the settings and administrator tab controls, setting their positions, fonts, value
 * limits and defaults, and attaching their event handlers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Management;
//Application specific usings
using BRATEVEL.BTD.AnyClient;       //NCI stuff
using BRATEVEL.BTD.Common;          //BRATEVEL.BTD.Common



using static System.Net.Mime.MediaTypeNames;
using System.Data.SQLite;
using System.Resources;

namespace LW_Client300
{
    //---------------------------------------
    /// <summary>
    /// Main client class. Contains all user interface and communications to Lightning Works Server.
    /// </summary>
    //---------------------------------------
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {




        /// <summary>
        /// Every control must already be created before this runs, because it only sets properties
        /// on existing fields. Snooze spinners allow 5–30, flash display time 10–120 minutes, and
        /// sensitivities 0–10, starting at 5.
        /// </summary>
        private void InitializeComponentPart2()
        {
          this.LanguageGroupBox.Controls.Add(this.LanguageLabel);
          this.LanguageGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LanguageGroupBox.Location = new System.Drawing.Point(489, 384);
          this.LanguageGroupBox.Name = "LanguageGroupBox";
          this.LanguageGroupBox.Size = new System.Drawing.Size(185, 166);
          this.LanguageGroupBox.TabIndex = 5;
          this.LanguageGroupBox.TabStop = false;
          this.LanguageGroupBox.Text = "Language";
          // 
          // SaveLanguageButton
          // 
          this.SaveLanguageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SaveLanguageButton.Location = new System.Drawing.Point(55, 113);
          this.SaveLanguageButton.Name = "SaveLanguageButton";
          this.SaveLanguageButton.Size = new System.Drawing.Size(75, 23);
          this.SaveLanguageButton.TabIndex = 1;
          this.SaveLanguageButton.Text = "Save";
          this.SaveLanguageButton.UseVisualStyleBackColor = true;
          this.SaveLanguageButton.Click += new System.EventHandler(this.SaveLanguageButton_Click);
          // 
          // LanguageComboBox
          // 
          this.LanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.LanguageComboBox.FormattingEnabled = true;
          this.LanguageComboBox.Location = new System.Drawing.Point(27, 70);
          this.LanguageComboBox.Name = "LanguageComboBox";
          this.LanguageComboBox.Size = new System.Drawing.Size(121, 24);
          this.LanguageComboBox.TabIndex = 1;
          this.LanguageComboBox.SelectedIndexChanged += new System.EventHandler(this.LanguageComboBox_SelectedIndexChanged);
          // 
          // LanguageLabel
          // 
          this.LanguageLabel.AutoSize = true;
          this.LanguageLabel.Location = new System.Drawing.Point(24, 41);
          this.LanguageLabel.Name = "LanguageLabel";
          this.LanguageLabel.Size = new System.Drawing.Size(68, 16);
          this.LanguageLabel.TabIndex = 0;
          this.LanguageLabel.Text = "Language";
          // 
          // AutoStartGroupBox
          // 
          this.AutoStartGroupBox.Controls.Add(this.AutoStartSaveButton);
          this.AutoStartGroupBox.Controls.Add(this.AutoStartMinimisedCheckBox);
          this.AutoStartGroupBox.Controls.Add(this.AutoStartCheckBox);
          this.AutoStartGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.AutoStartGroupBox.Location = new System.Drawing.Point(689, 219);
          this.AutoStartGroupBox.Name = "AutoStartGroupBox";
          this.AutoStartGroupBox.Size = new System.Drawing.Size(340, 154);
          this.AutoStartGroupBox.TabIndex = 4;
          this.AutoStartGroupBox.TabStop = false;
          this.AutoStartGroupBox.Text = "Startup Settings";
          // 
          // AutoStartSaveButton
          // 
          this.AutoStartSaveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.AutoStartSaveButton.Location = new System.Drawing.Point(125, 114);
          this.AutoStartSaveButton.Name = "AutoStartSaveButton";
          this.AutoStartSaveButton.Size = new System.Drawing.Size(75, 23);
          this.AutoStartSaveButton.TabIndex = 2;
          this.AutoStartSaveButton.Text = "Save";
          this.AutoStartSaveButton.UseVisualStyleBackColor = true;
          this.AutoStartSaveButton.Click += new System.EventHandler(this.AutoStartSaveButton_Click);
          // 
          // AutoStartMinimisedCheckBox
          // 
          this.AutoStartMinimisedCheckBox.Location = new System.Drawing.Point(16, 65);
          this.AutoStartMinimisedCheckBox.Name = "AutoStartMinimisedCheckBox";
          this.AutoStartMinimisedCheckBox.Size = new System.Drawing.Size(318, 43);
          this.AutoStartMinimisedCheckBox.TabIndex = 1;
          this.AutoStartMinimisedCheckBox.Text = "Start program minimised when starting automatically";
          this.AutoStartMinimisedCheckBox.UseVisualStyleBackColor = true;
          this.AutoStartMinimisedCheckBox.CheckedChanged += new System.EventHandler(this.AutoStartMinimised_CheckedChanged);
          // 
          // AutoStartCheckBox
          // 
          this.AutoStartCheckBox.Location = new System.Drawing.Point(16, 21);
          this.AutoStartCheckBox.Name = "AutoStartCheckBox";
          this.AutoStartCheckBox.Size = new System.Drawing.Size(318, 44);
          this.AutoStartCheckBox.TabIndex = 0;
          this.AutoStartCheckBox.Text = "Start program automatically on startup";
          this.AutoStartCheckBox.UseVisualStyleBackColor = true;
          this.AutoStartCheckBox.CheckedChanged += new System.EventHandler(this.AutoStart_CheckedChanged);
          // 
          // UnitsGroupBox
          // 
          this.UnitsGroupBox.Controls.Add(this.SaveUnitsButton);
          this.UnitsGroupBox.Controls.Add(this.DistanceUnitsSelectorComboBox);
          this.UnitsGroupBox.Controls.Add(this.DistanceUnitsLabel);
          this.UnitsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.UnitsGroupBox.Location = new System.Drawing.Point(289, 384);
          this.UnitsGroupBox.Name = "UnitsGroupBox";
          this.UnitsGroupBox.Size = new System.Drawing.Size(184, 166);
          this.UnitsGroupBox.TabIndex = 2;
          this.UnitsGroupBox.TabStop = false;
          this.UnitsGroupBox.Text = "Units";
          // 
          // SaveUnitsButton
          // 
          this.SaveUnitsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SaveUnitsButton.Location = new System.Drawing.Point(54, 113);
          this.SaveUnitsButton.Name = "SaveUnitsButton";
          this.SaveUnitsButton.Size = new System.Drawing.Size(75, 23);
          this.SaveUnitsButton.TabIndex = 1;
          this.SaveUnitsButton.Text = "Save";
          this.SaveUnitsButton.UseVisualStyleBackColor = true;
          this.SaveUnitsButton.Click += new System.EventHandler(this.SaveUnitsButton_Click);
          // 
          // DistanceUnitsSelectorComboBox
          // 
          this.DistanceUnitsSelectorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.DistanceUnitsSelectorComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.DistanceUnitsSelectorComboBox.FormattingEnabled = true;
          this.DistanceUnitsSelectorComboBox.Location = new System.Drawing.Point(20, 71);
          this.DistanceUnitsSelectorComboBox.Name = "DistanceUnitsSelectorComboBox";
          this.DistanceUnitsSelectorComboBox.Size = new System.Drawing.Size(121, 21);
          this.DistanceUnitsSelectorComboBox.TabIndex = 0;
          this.DistanceUnitsSelectorComboBox.SelectedIndexChanged += new System.EventHandler(this.DistanceUnitsSelectorComboBox_SelectedIndexChanged);
          // 
          // DistanceUnitsLabel
          // 
          this.DistanceUnitsLabel.AutoSize = true;
          this.DistanceUnitsLabel.Location = new System.Drawing.Point(17, 39);
          this.DistanceUnitsLabel.Name = "DistanceUnitsLabel";
          this.DistanceUnitsLabel.Size = new System.Drawing.Size(60, 16);
          this.DistanceUnitsLabel.TabIndex = 0;
          this.DistanceUnitsLabel.Text = "Distance";
          // 
          // FlashDisplaySettingsGroupBox
          // 
          this.FlashDisplaySettingsGroupBox.Controls.Add(this.flashTimeUnitsLabel);
          this.FlashDisplaySettingsGroupBox.Controls.Add(this.MaximumFlashDisplayTimeLabel);
          this.FlashDisplaySettingsGroupBox.Controls.Add(this.SaveFlashDisplaySettingsButton);
          this.FlashDisplaySettingsGroupBox.Controls.Add(this.MaximumFlashDisplayTimeNumericUpDown);
          this.FlashDisplaySettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.FlashDisplaySettingsGroupBox.Location = new System.Drawing.Point(15, 384);
          this.FlashDisplaySettingsGroupBox.Name = "FlashDisplaySettingsGroupBox";
          this.FlashDisplaySettingsGroupBox.Size = new System.Drawing.Size(258, 166);
          this.FlashDisplaySettingsGroupBox.TabIndex = 1;
          this.FlashDisplaySettingsGroupBox.TabStop = false;
          this.FlashDisplaySettingsGroupBox.Text = "Flash Display Settings";
          // 
          // flashTimeUnitsLabel
          // 
          this.flashTimeUnitsLabel.AutoSize = true;
          this.flashTimeUnitsLabel.Location = new System.Drawing.Point(156, 73);
          this.flashTimeUnitsLabel.Name = "flashTimeUnitsLabel";
          this.flashTimeUnitsLabel.Size = new System.Drawing.Size(53, 16);
          this.flashTimeUnitsLabel.TabIndex = 6;
          this.flashTimeUnitsLabel.Text = "Minutes";
          // 
          // MaximumFlashDisplayTimeLabel
          // 
          this.MaximumFlashDisplayTimeLabel.Location = new System.Drawing.Point(27, 20);
          this.MaximumFlashDisplayTimeLabel.Name = "MaximumFlashDisplayTimeLabel";
          this.MaximumFlashDisplayTimeLabel.Size = new System.Drawing.Size(225, 47);
          this.MaximumFlashDisplayTimeLabel.TabIndex = 4;
          this.MaximumFlashDisplayTimeLabel.Text = "Maximum flash count display time";
          this.MaximumFlashDisplayTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // SaveFlashDisplaySettingsButton
          // 
          this.SaveFlashDisplaySettingsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SaveFlashDisplaySettingsButton.Location = new System.Drawing.Point(91, 113);
          this.SaveFlashDisplaySettingsButton.Name = "SaveFlashDisplaySettingsButton";
          this.SaveFlashDisplaySettingsButton.Size = new System.Drawing.Size(75, 23);
          this.SaveFlashDisplaySettingsButton.TabIndex = 1;
          this.SaveFlashDisplaySettingsButton.Text = "Save";
          this.SaveFlashDisplaySettingsButton.UseVisualStyleBackColor = true;
          this.SaveFlashDisplaySettingsButton.Click += new System.EventHandler(this.SaveFlashDisplaySettingsButton_Click);
          // 
          // MaximumFlashDisplayTimeNumericUpDown
          // 
          this.MaximumFlashDisplayTimeNumericUpDown.Location = new System.Drawing.Point(30, 70);
          this.MaximumFlashDisplayTimeNumericUpDown.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
          this.MaximumFlashDisplayTimeNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.MaximumFlashDisplayTimeNumericUpDown.Name = "MaximumFlashDisplayTimeNumericUpDown";
          this.MaximumFlashDisplayTimeNumericUpDown.Size = new System.Drawing.Size(120, 22);
          this.MaximumFlashDisplayTimeNumericUpDown.TabIndex = 0;
          this.MaximumFlashDisplayTimeNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.MaximumFlashDisplayTimeNumericUpDown.ValueChanged += new System.EventHandler(this.MaximumFlashDisplayTime_ValueChanged);
          // 
          // LocalWarningAndAlertSettingsGroupBox
          // 
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalWarningAndAlertSoundersLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.JumpToFrontLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.JumpToFrontEnableCheckBox);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.SaveSounderSettingsButton);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.AlertSnoozeUnitsLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.AlertSnoozeTimeNumericUpDown);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.AlertSnoozeTimeLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalAlertSoundLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalAlertSoundComboBox);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalSounderAlertLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalAlertEnabledCheckBox);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.WarningSnoozeUnitsLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.WarningSnoozeTimeNumericUpDown);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.WarningSnoozeTimeLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalWarningSoundLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalWarningSoundComboBox);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalSounderWarningLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalWarningEnabledCheckBox);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.CautionSnoozeUnitsLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.CautionSnoozeTimeNumericUpDown);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.CautionSnoozeTimeLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalCautionSoundLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalCautionSoundComboBox);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalSounderCautionLabel);
          this.LocalWarningAndAlertSettingsGroupBox.Controls.Add(this.LocalCautionEnabledCheckBox);
          this.LocalWarningAndAlertSettingsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LocalWarningAndAlertSettingsGroupBox.Location = new System.Drawing.Point(15, 24);
          this.LocalWarningAndAlertSettingsGroupBox.Name = "LocalWarningAndAlertSettingsGroupBox";
          this.LocalWarningAndAlertSettingsGroupBox.Size = new System.Drawing.Size(659, 349);
          this.LocalWarningAndAlertSettingsGroupBox.TabIndex = 0;
          this.LocalWarningAndAlertSettingsGroupBox.TabStop = false;
          this.LocalWarningAndAlertSettingsGroupBox.Text = "Local Warning and Alert Settings";
          // 
          // LocalWarningAndAlertSoundersLabel
          // 
          this.LocalWarningAndAlertSoundersLabel.AutoSize = true;
          this.LocalWarningAndAlertSoundersLabel.Location = new System.Drawing.Point(6, 30);
          this.LocalWarningAndAlertSoundersLabel.Name = "LocalWarningAndAlertSoundersLabel";
          this.LocalWarningAndAlertSoundersLabel.Size = new System.Drawing.Size(141, 16);
          this.LocalWarningAndAlertSoundersLabel.TabIndex = 18;
          this.LocalWarningAndAlertSoundersLabel.Text = "Local sounder settings";
          // 
          // JumpToFrontLabel
          // 
          this.JumpToFrontLabel.Location = new System.Drawing.Point(6, 238);
          this.JumpToFrontLabel.Name = "JumpToFrontLabel";
          this.JumpToFrontLabel.Size = new System.Drawing.Size(498, 40);
          this.JumpToFrontLabel.TabIndex = 17;
          this.JumpToFrontLabel.Text = "Jump to front - makes the window appear when a warning or alert is triggered";
          // 
          // JumpToFrontEnableCheckBox
          // 
          this.JumpToFrontEnableCheckBox.AutoSize = true;
          this.JumpToFrontEnableCheckBox.Location = new System.Drawing.Point(18, 281);
          this.JumpToFrontEnableCheckBox.Name = "JumpToFrontEnableCheckBox";
          this.JumpToFrontEnableCheckBox.Size = new System.Drawing.Size(77, 20);
          this.JumpToFrontEnableCheckBox.TabIndex = 6;
          this.JumpToFrontEnableCheckBox.Text = "Enabled";
          this.JumpToFrontEnableCheckBox.UseVisualStyleBackColor = true;
          this.JumpToFrontEnableCheckBox.CheckedChanged += new System.EventHandler(this.JumpToFrontEnableCheckBox_CheckedChanged);
          // 
          // SaveSounderSettingsButton
          // 
          this.SaveSounderSettingsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SaveSounderSettingsButton.Location = new System.Drawing.Point(292, 304);
          this.SaveSounderSettingsButton.Name = "SaveSounderSettingsButton";
          this.SaveSounderSettingsButton.Size = new System.Drawing.Size(75, 23);
          this.SaveSounderSettingsButton.TabIndex = 14;
          this.SaveSounderSettingsButton.Text = "Save";
          this.SaveSounderSettingsButton.UseVisualStyleBackColor = true;
          this.SaveSounderSettingsButton.Click += new System.EventHandler(this.SaveSounderSettingsButton_Click);
          // 
          // AlertSnoozeUnitsLabel
          // 
          this.AlertSnoozeUnitsLabel.AutoSize = true;
          this.AlertSnoozeUnitsLabel.Location = new System.Drawing.Point(563, 195);
          this.AlertSnoozeUnitsLabel.Name = "AlertSnoozeUnitsLabel";
          this.AlertSnoozeUnitsLabel.Size = new System.Drawing.Size(37, 16);
          this.AlertSnoozeUnitsLabel.TabIndex = 25;
          this.AlertSnoozeUnitsLabel.Text = "Units";
          // 
          // AlertSnoozeTimeNumericUpDown
          // 
          this.AlertSnoozeTimeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.AlertSnoozeTimeNumericUpDown.Location = new System.Drawing.Point(436, 189);
          this.AlertSnoozeTimeNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
          this.AlertSnoozeTimeNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.AlertSnoozeTimeNumericUpDown.Name = "AlertSnoozeTimeNumericUpDown";
          this.AlertSnoozeTimeNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.AlertSnoozeTimeNumericUpDown.TabIndex = 22;
          this.AlertSnoozeTimeNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.AlertSnoozeTimeNumericUpDown.ValueChanged += new System.EventHandler(this.AlertSnoozeTimeNumericUpDown_ValueChanged);
          // 
          // AlertSnoozeTimeLabel
          // 
          this.AlertSnoozeTimeLabel.AutoSize = true;
          this.AlertSnoozeTimeLabel.Location = new System.Drawing.Point(436, 172);
          this.AlertSnoozeTimeLabel.Name = "AlertSnoozeTimeLabel";
          this.AlertSnoozeTimeLabel.Size = new System.Drawing.Size(81, 16);
          this.AlertSnoozeTimeLabel.TabIndex = 24;
          this.AlertSnoozeTimeLabel.Text = "Snooze time";
          // 
          // LocalAlertSoundLabel
          // 
          this.LocalAlertSoundLabel.AutoSize = true;
          this.LocalAlertSoundLabel.Location = new System.Drawing.Point(436, 119);
          this.LocalAlertSoundLabel.Name = "LocalAlertSoundLabel";
          this.LocalAlertSoundLabel.Size = new System.Drawing.Size(46, 16);
          this.LocalAlertSoundLabel.TabIndex = 23;
          this.LocalAlertSoundLabel.Text = "Sound";
          // 
          // LocalAlertSoundComboBox
          // 
          this.LocalAlertSoundComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.LocalAlertSoundComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LocalAlertSoundComboBox.FormattingEnabled = true;
          this.LocalAlertSoundComboBox.Location = new System.Drawing.Point(436, 136);
          this.LocalAlertSoundComboBox.Name = "LocalAlertSoundComboBox";
          this.LocalAlertSoundComboBox.Size = new System.Drawing.Size(121, 21);
          this.LocalAlertSoundComboBox.TabIndex = 20;
          this.LocalAlertSoundComboBox.SelectedIndexChanged += new System.EventHandler(this.LocalAlertSoundComboBox_SelectedIndexChanged);
          // 
          // LocalSounderAlertLabel
          // 
          this.LocalSounderAlertLabel.AutoSize = true;
          this.LocalSounderAlertLabel.Location = new System.Drawing.Point(436, 57);
          this.LocalSounderAlertLabel.Name = "LocalSounderAlertLabel";
          this.LocalSounderAlertLabel.Size = new System.Drawing.Size(34, 16);
          this.LocalSounderAlertLabel.TabIndex = 21;
          this.LocalSounderAlertLabel.Text = "Alert";
          // 
          // LocalAlertEnabledCheckBox
          // 
          this.LocalAlertEnabledCheckBox.AutoSize = true;
          this.LocalAlertEnabledCheckBox.Location = new System.Drawing.Point(436, 85);
          this.LocalAlertEnabledCheckBox.Name = "LocalAlertEnabledCheckBox";
          this.LocalAlertEnabledCheckBox.Size = new System.Drawing.Size(77, 20);
          this.LocalAlertEnabledCheckBox.TabIndex = 19;
          this.LocalAlertEnabledCheckBox.Text = "Enabled";
          this.LocalAlertEnabledCheckBox.UseVisualStyleBackColor = true;
          this.LocalAlertEnabledCheckBox.CheckedChanged += new System.EventHandler(this.LocalAlertEnabledCheckBox_CheckedChanged);
          // 
          // WarningSnoozeUnitsLabel
          // 
          this.WarningSnoozeUnitsLabel.AutoSize = true;
          this.WarningSnoozeUnitsLabel.Location = new System.Drawing.Point(355, 195);
          this.WarningSnoozeUnitsLabel.Name = "WarningSnoozeUnitsLabel";
          this.WarningSnoozeUnitsLabel.Size = new System.Drawing.Size(37, 16);
          this.WarningSnoozeUnitsLabel.TabIndex = 16;
          this.WarningSnoozeUnitsLabel.Text = "Units";
          // 
          // WarningSnoozeTimeNumericUpDown
          // 
          this.WarningSnoozeTimeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.WarningSnoozeTimeNumericUpDown.Location = new System.Drawing.Point(228, 189);
          this.WarningSnoozeTimeNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
          this.WarningSnoozeTimeNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.WarningSnoozeTimeNumericUpDown.Name = "WarningSnoozeTimeNumericUpDown";
          this.WarningSnoozeTimeNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.WarningSnoozeTimeNumericUpDown.TabIndex = 5;
          this.WarningSnoozeTimeNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.WarningSnoozeTimeNumericUpDown.ValueChanged += new System.EventHandler(this.WarningSnoozeTime_ValueChanged);
          // 
          // WarningSnoozeTimeLabel
          // 
          this.WarningSnoozeTimeLabel.AutoSize = true;
          this.WarningSnoozeTimeLabel.Location = new System.Drawing.Point(228, 172);
          this.WarningSnoozeTimeLabel.Name = "WarningSnoozeTimeLabel";
          this.WarningSnoozeTimeLabel.Size = new System.Drawing.Size(81, 16);
          this.WarningSnoozeTimeLabel.TabIndex = 9;
          this.WarningSnoozeTimeLabel.Text = "Snooze time";
          // 
          // LocalWarningSoundLabel
          // 
          this.LocalWarningSoundLabel.AutoSize = true;
          this.LocalWarningSoundLabel.Location = new System.Drawing.Point(228, 119);
          this.LocalWarningSoundLabel.Name = "LocalWarningSoundLabel";
          this.LocalWarningSoundLabel.Size = new System.Drawing.Size(46, 16);
          this.LocalWarningSoundLabel.TabIndex = 7;
          this.LocalWarningSoundLabel.Text = "Sound";
          // 
          // LocalWarningSoundComboBox
          // 
          this.LocalWarningSoundComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.LocalWarningSoundComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LocalWarningSoundComboBox.FormattingEnabled = true;
          this.LocalWarningSoundComboBox.Location = new System.Drawing.Point(228, 136);
          this.LocalWarningSoundComboBox.Name = "LocalWarningSoundComboBox";
          this.LocalWarningSoundComboBox.Size = new System.Drawing.Size(121, 21);
          this.LocalWarningSoundComboBox.TabIndex = 3;
          this.LocalWarningSoundComboBox.SelectedIndexChanged += new System.EventHandler(this.LocalWarningSoundComboBox_SelectedIndexChanged);
          // 
          // LocalSounderWarningLabel
          // 
          this.LocalSounderWarningLabel.AutoSize = true;
          this.LocalSounderWarningLabel.Location = new System.Drawing.Point(228, 57);
          this.LocalSounderWarningLabel.Name = "LocalSounderWarningLabel";
          this.LocalSounderWarningLabel.Size = new System.Drawing.Size(57, 16);
          this.LocalSounderWarningLabel.TabIndex = 3;
          this.LocalSounderWarningLabel.Text = "Warning";
          // 
          // LocalWarningEnabledCheckBox
          // 
          this.LocalWarningEnabledCheckBox.AutoSize = true;
          this.LocalWarningEnabledCheckBox.Location = new System.Drawing.Point(228, 85);
          this.LocalWarningEnabledCheckBox.Name = "LocalWarningEnabledCheckBox";
          this.LocalWarningEnabledCheckBox.Size = new System.Drawing.Size(77, 20);
          this.LocalWarningEnabledCheckBox.TabIndex = 1;
          this.LocalWarningEnabledCheckBox.Text = "Enabled";
          this.LocalWarningEnabledCheckBox.UseVisualStyleBackColor = true;
          this.LocalWarningEnabledCheckBox.CheckedChanged += new System.EventHandler(this.LocalWarningEnabledCheckBox_CheckedChanged);
          // 
          // CautionSnoozeUnitsLabel
          // 
          this.CautionSnoozeUnitsLabel.AutoSize = true;
          this.CautionSnoozeUnitsLabel.Location = new System.Drawing.Point(143, 195);
          this.CautionSnoozeUnitsLabel.Name = "CautionSnoozeUnitsLabel";
          this.CautionSnoozeUnitsLabel.Size = new System.Drawing.Size(37, 16);
          this.CautionSnoozeUnitsLabel.TabIndex = 15;
          this.CautionSnoozeUnitsLabel.Text = "Units";
          // 
          // CautionSnoozeTimeNumericUpDown
          // 
          this.CautionSnoozeTimeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.CautionSnoozeTimeNumericUpDown.Location = new System.Drawing.Point(18, 189);
          this.CautionSnoozeTimeNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
          this.CautionSnoozeTimeNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.CautionSnoozeTimeNumericUpDown.Name = "CautionSnoozeTimeNumericUpDown";
          this.CautionSnoozeTimeNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.CautionSnoozeTimeNumericUpDown.TabIndex = 4;
          this.CautionSnoozeTimeNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.CautionSnoozeTimeNumericUpDown.ValueChanged += new System.EventHandler(this.CautionSnoozeTime_ValueChanged);
          // 
          // CautionSnoozeTimeLabel
          // 
          this.CautionSnoozeTimeLabel.AutoSize = true;
          this.CautionSnoozeTimeLabel.Location = new System.Drawing.Point(18, 173);
          this.CautionSnoozeTimeLabel.Name = "CautionSnoozeTimeLabel";
          this.CautionSnoozeTimeLabel.Size = new System.Drawing.Size(121, 16);
          this.CautionSnoozeTimeLabel.TabIndex = 9;
          this.CautionSnoozeTimeLabel.Text = "Sound snooze time";
          // 
          // LocalCautionSoundLabel
          // 
          this.LocalCautionSoundLabel.AutoSize = true;
          this.LocalCautionSoundLabel.Location = new System.Drawing.Point(18, 120);
          this.LocalCautionSoundLabel.Name = "LocalCautionSoundLabel";
          this.LocalCautionSoundLabel.Size = new System.Drawing.Size(46, 16);
          this.LocalCautionSoundLabel.TabIndex = 6;
          this.LocalCautionSoundLabel.Text = "Sound";
          // 
          // LocalCautionSoundComboBox
          // 
          this.LocalCautionSoundComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
          this.LocalCautionSoundComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LocalCautionSoundComboBox.FormattingEnabled = true;
          this.LocalCautionSoundComboBox.Location = new System.Drawing.Point(18, 136);
          this.LocalCautionSoundComboBox.Name = "LocalCautionSoundComboBox";
          this.LocalCautionSoundComboBox.Size = new System.Drawing.Size(121, 21);
          this.LocalCautionSoundComboBox.TabIndex = 2;
          this.LocalCautionSoundComboBox.SelectedIndexChanged += new System.EventHandler(this.LocalCautionSoundComboBox_SelectedIndexChanged);
          // 
          // LocalSounderCautionLabel
          // 
          this.LocalSounderCautionLabel.AutoSize = true;
          this.LocalSounderCautionLabel.Location = new System.Drawing.Point(18, 58);
          this.LocalSounderCautionLabel.Name = "LocalSounderCautionLabel";
          this.LocalSounderCautionLabel.Size = new System.Drawing.Size(52, 16);
          this.LocalSounderCautionLabel.TabIndex = 2;
          this.LocalSounderCautionLabel.Text = "Caution";
          // 
          // LocalCautionEnabledCheckBox
          // 
          this.LocalCautionEnabledCheckBox.AutoSize = true;
          this.LocalCautionEnabledCheckBox.Location = new System.Drawing.Point(18, 85);
          this.LocalCautionEnabledCheckBox.Name = "LocalCautionEnabledCheckBox";
          this.LocalCautionEnabledCheckBox.Size = new System.Drawing.Size(77, 20);
          this.LocalCautionEnabledCheckBox.TabIndex = 0;
          this.LocalCautionEnabledCheckBox.Text = "Enabled";
          this.LocalCautionEnabledCheckBox.UseVisualStyleBackColor = true;
          this.LocalCautionEnabledCheckBox.CheckedChanged += new System.EventHandler(this.LocalCautionEnabledCheckBox_CheckedChanged);
          // 
          // ExportDataGroupBox
          // 
          this.ExportDataGroupBox.Controls.Add(this.ExportProgressBar);
          this.ExportDataGroupBox.Controls.Add(this.ExportDataLabel);
          this.ExportDataGroupBox.Controls.Add(this.StartTimeSelectDateTimePicker);
          this.ExportDataGroupBox.Controls.Add(this.ExportDataButton);
          this.ExportDataGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.ExportDataGroupBox.Location = new System.Drawing.Point(689, 24);
          this.ExportDataGroupBox.Name = "ExportDataGroupBox";
          this.ExportDataGroupBox.Size = new System.Drawing.Size(340, 187);
          this.ExportDataGroupBox.TabIndex = 3;
          this.ExportDataGroupBox.TabStop = false;
          this.ExportDataGroupBox.Text = "Export Data";
          // 
          // ExportProgressBar
          // 
          this.ExportProgressBar.Location = new System.Drawing.Point(18, 125);
          this.ExportProgressBar.Maximum = 4000;
          this.ExportProgressBar.Name = "ExportProgressBar";
          this.ExportProgressBar.Size = new System.Drawing.Size(297, 23);
          this.ExportProgressBar.TabIndex = 6;
          // 
          // ExportDataLabel
          // 
          this.ExportDataLabel.Location = new System.Drawing.Point(15, 30);
          this.ExportDataLabel.Name = "ExportDataLabel";
          this.ExportDataLabel.Size = new System.Drawing.Size(319, 39);
          this.ExportDataLabel.TabIndex = 3;
          this.ExportDataLabel.Text = "Export historical BTD data for this day";
          this.ExportDataLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // StartTimeSelectDateTimePicker
          // 
          this.StartTimeSelectDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.StartTimeSelectDateTimePicker.Location = new System.Drawing.Point(18, 72);
          this.StartTimeSelectDateTimePicker.Name = "StartTimeSelectDateTimePicker";
          this.StartTimeSelectDateTimePicker.Size = new System.Drawing.Size(200, 20);
          this.StartTimeSelectDateTimePicker.TabIndex = 0;
          // 
          // ExportDataButton
          // 
          this.ExportDataButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.ExportDataButton.Location = new System.Drawing.Point(237, 72);
          this.ExportDataButton.Name = "ExportDataButton";
          this.ExportDataButton.Size = new System.Drawing.Size(75, 23);
          this.ExportDataButton.TabIndex = 1;
          this.ExportDataButton.Text = "Export";
          this.ExportDataButton.UseVisualStyleBackColor = true;
          this.ExportDataButton.Click += new System.EventHandler(this.ExportDataButton_Click);
          // 
          // AdministratorTabPage
          // 
          this.AdministratorTabPage.BackColor = System.Drawing.SystemColors.Control;
          this.AdministratorTabPage.Controls.Add(this.SensitivitiesGroupBox);
          this.AdministratorTabPage.Controls.Add(this.DiagnosticsGroupBox);
          this.AdministratorTabPage.Controls.Add(this.DirectionFinderOffsetGroupBox);
          this.AdministratorTabPage.Controls.Add(this.RelayTestGroupBox);
          this.AdministratorTabPage.Controls.Add(this.ResetDefaultsGroupBox);
          this.AdministratorTabPage.Controls.Add(this.AdministratorSettingsGroupBox);
          this.AdministratorTabPage.Controls.Add(this.SiteCorrectionFactorGroupBox);
          this.AdministratorTabPage.Controls.Add(this.OperatingModeGroupBox);
          this.AdministratorTabPage.Controls.Add(this.FlashWarningSettingsGroupBox);
          this.AdministratorTabPage.Controls.Add(this.RelaySettingsGroupBox);
          this.AdministratorTabPage.Controls.Add(this.MapGroupBox);
          this.AdministratorTabPage.Controls.Add(this.BTDTimeGroupBox);
          this.AdministratorTabPage.Controls.Add(this.RangesSettingsGroupBox);
          this.AdministratorTabPage.Location = new System.Drawing.Point(4, 22);
          this.AdministratorTabPage.Name = "AdministratorTabPage";
          this.AdministratorTabPage.Padding = new System.Windows.Forms.Padding(3);
          this.AdministratorTabPage.Size = new System.Drawing.Size(1232, 609);
          this.AdministratorTabPage.TabIndex = 2;
          this.AdministratorTabPage.Text = "Administrator";
          // 
          // SensitivitiesGroupBox
          // 
          this.SensitivitiesGroupBox.Controls.Add(this.UpdateSensitivitiesButton);
          this.SensitivitiesGroupBox.Controls.Add(this.DirectionFinderAmplitudeLabel);
          this.SensitivitiesGroupBox.Controls.Add(this.DirectionFinderAmplitudeNumericUpDown);
          this.SensitivitiesGroupBox.Controls.Add(this.PrecipitationChargeLabel);
          this.SensitivitiesGroupBox.Controls.Add(this.PrecipitationChargeNumericUpDown);
          this.SensitivitiesGroupBox.Controls.Add(this.StrongElectricFieldLabel);
          this.SensitivitiesGroupBox.Controls.Add(this.StrongElectricFieldNumericUpDown);
          this.SensitivitiesGroupBox.Controls.Add(this.LightningStrengthLabel);
          this.SensitivitiesGroupBox.Controls.Add(this.LightningStrengthNumericUpDown);
          this.SensitivitiesGroupBox.Controls.Add(this.LightningRatioLabel);
          this.SensitivitiesGroupBox.Controls.Add(this.LightningRatioNumericUpDown);
          this.SensitivitiesGroupBox.Location = new System.Drawing.Point(231, 379);
          this.SensitivitiesGroupBox.Name = "SensitivitiesGroupBox";
          this.SensitivitiesGroupBox.Size = new System.Drawing.Size(422, 202);
          this.SensitivitiesGroupBox.TabIndex = 22;
          this.SensitivitiesGroupBox.TabStop = false;
          this.SensitivitiesGroupBox.Text = "Sensitivities";
          // 
          // UpdateSensitivitiesButton
          // 
          this.UpdateSensitivitiesButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.UpdateSensitivitiesButton.Location = new System.Drawing.Point(233, 155);
          this.UpdateSensitivitiesButton.Name = "UpdateSensitivitiesButton";
          this.UpdateSensitivitiesButton.Size = new System.Drawing.Size(75, 23);
          this.UpdateSensitivitiesButton.TabIndex = 23;
          this.UpdateSensitivitiesButton.Text = "Update";
          this.UpdateSensitivitiesButton.UseVisualStyleBackColor = true;
          this.UpdateSensitivitiesButton.Click += new System.EventHandler(this.UpdateSensitivitiesOptionsButton_Click);
          // 
          // DirectionFinderAmplitudeLabel
          // 
          this.DirectionFinderAmplitudeLabel.Location = new System.Drawing.Point(30, 142);
          this.DirectionFinderAmplitudeLabel.Name = "DirectionFinderAmplitudeLabel";
          this.DirectionFinderAmplitudeLabel.Size = new System.Drawing.Size(175, 13);
          this.DirectionFinderAmplitudeLabel.TabIndex = 20;
          this.DirectionFinderAmplitudeLabel.Text = "Direction Finder Amplitude";
          this.DirectionFinderAmplitudeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // DirectionFinderAmplitudeNumericUpDown
          // 
          this.DirectionFinderAmplitudeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.DirectionFinderAmplitudeNumericUpDown.Location = new System.Drawing.Point(30, 158);
          this.DirectionFinderAmplitudeNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.DirectionFinderAmplitudeNumericUpDown.Name = "DirectionFinderAmplitudeNumericUpDown";
          this.DirectionFinderAmplitudeNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.DirectionFinderAmplitudeNumericUpDown.TabIndex = 22;
          this.DirectionFinderAmplitudeNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.DirectionFinderAmplitudeNumericUpDown.ValueChanged += new System.EventHandler(this.DirectionFinderAmplitudeNumericUpDown_ValueChanged);
          // 
          // PrecipitationChargeLabel
          // 
          this.PrecipitationChargeLabel.Location = new System.Drawing.Point(30, 83);
          this.PrecipitationChargeLabel.Name = "PrecipitationChargeLabel";
          this.PrecipitationChargeLabel.Size = new System.Drawing.Size(175, 13);
          this.PrecipitationChargeLabel.TabIndex = 16;
          this.PrecipitationChargeLabel.Text = "Precipitation Charge";
          this.PrecipitationChargeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // PrecipitationChargeNumericUpDown
          // 
          this.PrecipitationChargeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.PrecipitationChargeNumericUpDown.Location = new System.Drawing.Point(30, 99);
          this.PrecipitationChargeNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.PrecipitationChargeNumericUpDown.Name = "PrecipitationChargeNumericUpDown";
          this.PrecipitationChargeNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.PrecipitationChargeNumericUpDown.TabIndex = 18;
          this.PrecipitationChargeNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.PrecipitationChargeNumericUpDown.ValueChanged += new System.EventHandler(this.PrecipitationChargeNumericUpDown_ValueChanged);
          // 
          // StrongElectricFieldLabel
          // 
          this.StrongElectricFieldLabel.Location = new System.Drawing.Point(233, 83);
          this.StrongElectricFieldLabel.Name = "StrongElectricFieldLabel";
          this.StrongElectricFieldLabel.Size = new System.Drawing.Size(180, 13);
          this.StrongElectricFieldLabel.TabIndex = 17;
          this.StrongElectricFieldLabel.Text = "Strong Electric Field";
          this.StrongElectricFieldLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // StrongElectricFieldNumericUpDown
          // 
          this.StrongElectricFieldNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.StrongElectricFieldNumericUpDown.Location = new System.Drawing.Point(233, 99);
          this.StrongElectricFieldNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.StrongElectricFieldNumericUpDown.Name = "StrongElectricFieldNumericUpDown";
          this.StrongElectricFieldNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.StrongElectricFieldNumericUpDown.TabIndex = 19;
          this.StrongElectricFieldNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.StrongElectricFieldNumericUpDown.ValueChanged += new System.EventHandler(this.StrongElectricFieldNumericUpDown_ValueChanged);
          // 
          // LightningStrengthLabel
          // 
          this.LightningStrengthLabel.Location = new System.Drawing.Point(30, 26);
          this.LightningStrengthLabel.Name = "LightningStrengthLabel";
          this.LightningStrengthLabel.Size = new System.Drawing.Size(175, 13);
          this.LightningStrengthLabel.TabIndex = 11;
          this.LightningStrengthLabel.Text = "Lightning Strength";
          this.LightningStrengthLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // LightningStrengthNumericUpDown
          // 
          this.LightningStrengthNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LightningStrengthNumericUpDown.Location = new System.Drawing.Point(30, 42);
          this.LightningStrengthNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.LightningStrengthNumericUpDown.Name = "LightningStrengthNumericUpDown";
          this.LightningStrengthNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.LightningStrengthNumericUpDown.TabIndex = 14;
          this.LightningStrengthNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.LightningStrengthNumericUpDown.ValueChanged += new System.EventHandler(this.LightningStrengthNumericUpDown_ValueChanged);
          // 
          // LightningRatioLabel
          // 
          this.LightningRatioLabel.Location = new System.Drawing.Point(233, 26);
          this.LightningRatioLabel.Name = "LightningRatioLabel";
          this.LightningRatioLabel.Size = new System.Drawing.Size(180, 13);
          this.LightningRatioLabel.TabIndex = 12;
          this.LightningRatioLabel.Text = "Lightning Ratio";
          this.LightningRatioLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // LightningRatioNumericUpDown
          // 
          this.LightningRatioNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.LightningRatioNumericUpDown.Location = new System.Drawing.Point(233, 42);
          this.LightningRatioNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
          this.LightningRatioNumericUpDown.Name = "LightningRatioNumericUpDown";
          this.LightningRatioNumericUpDown.Size = new System.Drawing.Size(120, 20);
          this.LightningRatioNumericUpDown.TabIndex = 15;
          this.LightningRatioNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
          this.LightningRatioNumericUpDown.ValueChanged += new System.EventHandler(this.LightningRatioNumericUpDown_ValueChanged);
          // 
          // DiagnosticsGroupBox
          // 
          this.DiagnosticsGroupBox.Controls.Add(this.LoadParameterFileButton);
          this.DiagnosticsGroupBox.Controls.Add(this.SaveDiagnosticFileButton);
          this.DiagnosticsGroupBox.Controls.Add(this.PerformSiteCharacteristicsButton);
          this.DiagnosticsGroupBox.Controls.Add(this.DiagnosticsStatusDetailLabel);
          this.DiagnosticsGroupBox.Controls.Add(this.DiagnosticsStatusLabel);
          this.DiagnosticsGroupBox.Controls.Add(this.progressBarDiagnosticsTest);
          this.DiagnosticsGroupBox.Controls.Add(this.FTUTestButton);
          this.DiagnosticsGroupBox.Location = new System.Drawing.Point(978, 207);
          this.DiagnosticsGroupBox.Name = "DiagnosticsGroupBox";
          this.DiagnosticsGroupBox.Size = new System.Drawing.Size(200, 374);
          this.DiagnosticsGroupBox.TabIndex = 11;
          this.DiagnosticsGroupBox.TabStop = false;
          this.DiagnosticsGroupBox.Text = "Diagnostics";
          // 
          // LoadParameterFileButton
          // 
          this.LoadParameterFileButton.Location = new System.Drawing.Point(17, 138);
          this.LoadParameterFileButton.Name = "LoadParameterFileButton";
          this.LoadParameterFileButton.Size = new System.Drawing.Size(166, 33);
          this.LoadParameterFileButton.TabIndex = 7;
          this.LoadParameterFileButton.Text = "Load Parameter File";
          this.LoadParameterFileButton.UseVisualStyleBackColor = true;
          this.LoadParameterFileButton.Click += new System.EventHandler(this.LoadParameterFileButton_Click);
          // 
          // SaveDiagnosticFileButton
          // 
          this.SaveDiagnosticFileButton.Location = new System.Drawing.Point(17, 98);
          this.SaveDiagnosticFileButton.Name = "SaveDiagnosticFileButton";
          this.SaveDiagnosticFileButton.Size = new System.Drawing.Size(166, 33);
          this.SaveDiagnosticFileButton.TabIndex = 6;
          this.SaveDiagnosticFileButton.Text = "Save Diagnostic File";
          this.SaveDiagnosticFileButton.UseVisualStyleBackColor = true;
          this.SaveDiagnosticFileButton.Click += new System.EventHandler(this.SaveDiagnosticFileButton_Click);
          // 
          // PerformSiteCharacteristicsButton
          // 
          this.PerformSiteCharacteristicsButton.Location = new System.Drawing.Point(18, 58);
          this.PerformSiteCharacteristicsButton.Name = "PerformSiteCharacteristicsButton";
          this.PerformSiteCharacteristicsButton.Size = new System.Drawing.Size(166, 33);
          this.PerformSiteCharacteristicsButton.TabIndex = 5;
          this.PerformSiteCharacteristicsButton.Text = "Perform Site Characteristics";
          this.PerformSiteCharacteristicsButton.UseVisualStyleBackColor = true;
          this.PerformSiteCharacteristicsButton.Click += new System.EventHandler(this.PerformSiteCharacteristicsButton_Click);
          // 
          // DiagnosticsStatusDetailLabel
          // 
          this.DiagnosticsStatusDetailLabel.Location = new System.Drawing.Point(18, 288);
          this.DiagnosticsStatusDetailLabel.Name = "DiagnosticsStatusDetailLabel";
          this.DiagnosticsStatusDetailLabel.Size = new System.Drawing.Size(166, 75);
          this.DiagnosticsStatusDetailLabel.TabIndex = 4;
          this.DiagnosticsStatusDetailLabel.Text = "Diagnostics Status Detail";
          // 
          // DiagnosticsStatusLabel
          // 
          this.DiagnosticsStatusLabel.Location = new System.Drawing.Point(18, 221);
          this.DiagnosticsStatusLabel.Name = "DiagnosticsStatusLabel";
          this.DiagnosticsStatusLabel.Size = new System.Drawing.Size(166, 31);
          this.DiagnosticsStatusLabel.TabIndex = 3;
          this.DiagnosticsStatusLabel.Text = "Diagnostics Status";
          // 
          // progressBarDiagnosticsTest
          // 
          this.progressBarDiagnosticsTest.Location = new System.Drawing.Point(20, 255);
          this.progressBarDiagnosticsTest.Maximum = 8;
          this.progressBarDiagnosticsTest.Name = "progressBarDiagnosticsTest";
          this.progressBarDiagnosticsTest.Size = new System.Drawing.Size(164, 23);
          this.progressBarDiagnosticsTest.Step = 1;
          this.progressBarDiagnosticsTest.TabIndex = 2;
          this.progressBarDiagnosticsTest.Visible = false;
          // 
          // FTUTestButton
          // 
          this.FTUTestButton.AutoSize = true;
          this.FTUTestButton.Location = new System.Drawing.Point(18, 18);
          this.FTUTestButton.Name = "FTUTestButton";
          this.FTUTestButton.Size = new System.Drawing.Size(166, 33);
          this.FTUTestButton.TabIndex = 1;
          this.FTUTestButton.Text = "Start FTU Test";
          this.FTUTestButton.UseVisualStyleBackColor = true;
          this.FTUTestButton.Click += new System.EventHandler(this.FTUTestButton_Click);
          // 
          // DirectionFinderOffsetGroupBox
          // 
          this.DirectionFinderOffsetGroupBox.Controls.Add(this.DirectionFinderOffsetSetButton);
          this.DirectionFinderOffsetGroupBox.Controls.Add(this.DirectionFinderOffsetLabel);
          this.DirectionFinderOffsetGroupBox.Location = new System.Drawing.Point(821, 343);
          this.DirectionFinderOffsetGroupBox.Name = "DirectionFinderOffsetGroupBox";
          this.DirectionFinderOffsetGroupBox.Size = new System.Drawing.Size(151, 115);
          this.DirectionFinderOffsetGroupBox.TabIndex = 10;
          this.DirectionFinderOffsetGroupBox.TabStop = false;
          this.DirectionFinderOffsetGroupBox.Text = "Direction Finder Offset";
          // 
          // DirectionFinderOffsetSetButton
          // 
          this.DirectionFinderOffsetSetButton.Location = new System.Drawing.Point(27, 80);
          this.DirectionFinderOffsetSetButton.Name = "DirectionFinderOffsetSetButton";
          this.DirectionFinderOffsetSetButton.Size = new System.Drawing.Size(75, 23);
          this.DirectionFinderOffsetSetButton.TabIndex = 1;
          this.DirectionFinderOffsetSetButton.Text = "Set";
          this.DirectionFinderOffsetSetButton.UseVisualStyleBackColor = true;
          this.DirectionFinderOffsetSetButton.Click += new System.EventHandler(this.DirectionFinderOffsetSetButton_Click);
          // 
          // DirectionFinderOffsetLabel
          // 
          this.DirectionFinderOffsetLabel.Location = new System.Drawing.Point(14, 26);
          this.DirectionFinderOffsetLabel.Name = "DirectionFinderOffsetLabel";
          this.DirectionFinderOffsetLabel.Size = new System.Drawing.Size(105, 41);
          this.DirectionFinderOffsetLabel.TabIndex = 0;
          this.DirectionFinderOffsetLabel.Text = "Set the direction finder offset";
          // 
          // RelayTestGroupBox
          // 
          this.RelayTestGroupBox.Controls.Add(this.AlertTestLabel);
          this.RelayTestGroupBox.Controls.Add(this.AlertTestButton);
          this.RelayTestGroupBox.Controls.Add(this.WarningTestLabel);
          this.RelayTestGroupBox.Controls.Add(this.CautionTestLabel);
          this.RelayTestGroupBox.Controls.Add(this.WarningTestButton);
          this.RelayTestGroupBox.Controls.Add(this.CautionTestButton);
          this.RelayTestGroupBox.Location = new System.Drawing.Point(659, 464);
          this.RelayTestGroupBox.Name = "RelayTestGroupBox";
          this.RelayTestGroupBox.Size = new System.Drawing.Size(313, 117);
          this.RelayTestGroupBox.TabIndex = 9;
          this.RelayTestGroupBox.TabStop = false;
          this.RelayTestGroupBox.Text = "Relay Test";
          // 
          // AlertTestLabel
          // 
          this.AlertTestLabel.Location = new System.Drawing.Point(226, 18);
          this.AlertTestLabel.Name = "AlertTestLabel";
          this.AlertTestLabel.Size = new System.Drawing.Size(81, 49);
          this.AlertTestLabel.TabIndex = 5;
          this.AlertTestLabel.Text = "Alert";
          this.AlertTestLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // AlertTestButton
          // 
          this.AlertTestButton.Location = new System.Drawing.Point(226, 73);
          this.AlertTestButton.Name = "AlertTestButton";
          this.AlertTestButton.Size = new System.Drawing.Size(75, 23);
          this.AlertTestButton.TabIndex = 4;
          this.AlertTestButton.Text = "Test";
          this.AlertTestButton.UseVisualStyleBackColor = true;
          this.AlertTestButton.Click += new System.EventHandler(this.AlertTestButton_Click);
          // 
          // WarningTestLabel
          // 
          this.WarningTestLabel.Location = new System.Drawing.Point(128, 18);
          this.WarningTestLabel.Name = "WarningTestLabel";
          this.WarningTestLabel.Size = new System.Drawing.Size(81, 49);
          this.WarningTestLabel.TabIndex = 3;
          this.WarningTestLabel.Text = "Warning";
          this.WarningTestLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // CautionTestLabel
          // 
          this.CautionTestLabel.Location = new System.Drawing.Point(30, 18);
          this.CautionTestLabel.Name = "CautionTestLabel";
          this.CautionTestLabel.Size = new System.Drawing.Size(81, 49);
          this.CautionTestLabel.TabIndex = 2;
          this.CautionTestLabel.Text = "Caution";
          this.CautionTestLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // WarningTestButton
          // 
          this.WarningTestButton.Location = new System.Drawing.Point(128, 73);
          this.WarningTestButton.Name = "WarningTestButton";
          this.WarningTestButton.Size = new System.Drawing.Size(75, 23);
          this.WarningTestButton.TabIndex = 1;
          this.WarningTestButton.Text = "Test";
          this.WarningTestButton.UseVisualStyleBackColor = true;
          this.WarningTestButton.Click += new System.EventHandler(this.WarningTestButton_Click);
          // 
          // CautionTestButton
          // 
          this.CautionTestButton.Location = new System.Drawing.Point(30, 73);
          this.CautionTestButton.Name = "CautionTestButton";
          this.CautionTestButton.Size = new System.Drawing.Size(75, 23);
          this.CautionTestButton.TabIndex = 1;
          this.CautionTestButton.Text = "Test";
          this.CautionTestButton.UseVisualStyleBackColor = true;
          this.CautionTestButton.Click += new System.EventHandler(this.CautionTestButton_Click);
          // 
          // ResetDefaultsGroupBox
          // 
          this.ResetDefaultsGroupBox.Controls.Add(this.ResetToFactoryDefaultsButton);
          this.ResetDefaultsGroupBox.Controls.Add(this.ResetDefaultsLabel);
          this.ResetDefaultsGroupBox.Location = new System.Drawing.Point(821, 207);
          this.ResetDefaultsGroupBox.Name = "ResetDefaultsGroupBox";
          this.ResetDefaultsGroupBox.Size = new System.Drawing.Size(151, 126);
          this.ResetDefaultsGroupBox.TabIndex = 7;
          this.ResetDefaultsGroupBox.TabStop = false;
          this.ResetDefaultsGroupBox.Text = "Reset Factory Settings";
          // 
          // ResetToFactoryDefaultsButton
          // 
          this.ResetToFactoryDefaultsButton.Location = new System.Drawing.Point(27, 92);
          this.ResetToFactoryDefaultsButton.Name = "ResetToFactoryDefaultsButton";
          this.ResetToFactoryDefaultsButton.Size = new System.Drawing.Size(75, 23);
          this.ResetToFactoryDefaultsButton.TabIndex = 0;
          this.ResetToFactoryDefaultsButton.Text = "Reset";
          this.ResetToFactoryDefaultsButton.UseVisualStyleBackColor = true;
          this.ResetToFactoryDefaultsButton.Click += new System.EventHandler(this.ResetToFactoryDefaultsButton_Click);
          // 
          // ResetDefaultsLabel
          // 
          this.ResetDefaultsLabel.Location = new System.Drawing.Point(6, 26);
          this.ResetDefaultsLabel.Name = "ResetDefaultsLabel";
          this.ResetDefaultsLabel.Size = new System.Drawing.Size(121, 61);
          this.ResetDefaultsLabel.TabIndex = 0;
          this.ResetDefaultsLabel.Text = "Reset BTD-300 settings to factory defaults";
          // 
          // AdministratorSettingsGroupBox
          // 
          this.AdministratorSettingsGroupBox.Controls.Add(this.AdministratorLogOffButton);
          this.AdministratorSettingsGroupBox.Controls.Add(this.ChangePasswordButton);
          this.AdministratorSettingsGroupBox.Controls.Add(this.ChangePasswordLabel);
          this.AdministratorSettingsGroupBox.Controls.Add(this.AutoAdministratorEnableCheckBox);
          this.AdministratorSettingsGroupBox.Location = new System.Drawing.Point(978, 20);
          this.AdministratorSettingsGroupBox.Name = "AdministratorSettingsGroupBox";
          this.AdministratorSettingsGroupBox.Size = new System.Drawing.Size(202, 181);
          this.AdministratorSettingsGroupBox.TabIndex = 8;
          this.AdministratorSettingsGroupBox.TabStop = false;
          this.AdministratorSettingsGroupBox.Text = "Administrator Settings";
          // 
          // AdministratorLogOffButton
          // 
          this.AdministratorLogOffButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.AdministratorLogOffButton.Location = new System.Drawing.Point(18, 133);
          this.AdministratorLogOffButton.Name = "AdministratorLogOffButton";
          this.AdministratorLogOffButton.Size = new System.Drawing.Size(164, 23);
          this.AdministratorLogOffButton.TabIndex = 2;
          this.AdministratorLogOffButton.Text = "Log Off";
          this.AdministratorLogOffButton.UseVisualStyleBackColor = true;
          this.AdministratorLogOffButton.Click += new System.EventHandler(this.AdministratorLogOffButton_Click);
          // 
          // ChangePasswordButton
          // 
          this.ChangePasswordButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.ChangePasswordButton.Location = new System.Drawing.Point(18, 69);
          this.ChangePasswordButton.Name = "ChangePasswordButton";
          this.ChangePasswordButton.Size = new System.Drawing.Size(164, 23);
          this.ChangePasswordButton.TabIndex = 0;
          this.ChangePasswordButton.Text = "Change Password";
          this.ChangePasswordButton.UseVisualStyleBackColor = true;
          this.ChangePasswordButton.Click += new System.EventHandler(this.ChangePasswordButton_Click);
          // 
          // ChangePasswordLabel
          // 
          this.ChangePasswordLabel.Location = new System.Drawing.Point(6, 21);
          this.ChangePasswordLabel.Name = "ChangePasswordLabel";
          this.ChangePasswordLabel.Size = new System.Drawing.Size(178, 36);
          this.ChangePasswordLabel.TabIndex = 10;
          this.ChangePasswordLabel.Text = "Change Administrator Password";
          this.ChangePasswordLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
          // 
          // AutoAdministratorEnableCheckBox
          // 
          this.AutoAdministratorEnableCheckBox.AutoSize = true;
          this.AutoAdministratorEnableCheckBox.Location = new System.Drawing.Point(9, 107);
          this.AutoAdministratorEnableCheckBox.Name = "AutoAdministratorEnableCheckBox";
          this.AutoAdministratorEnableCheckBox.Size = new System.Drawing.Size(147, 17);
          this.AutoAdministratorEnableCheckBox.TabIndex = 1;
          this.AutoAdministratorEnableCheckBox.Text = "Enable Auto-Administrator";
          this.AutoAdministratorEnableCheckBox.UseVisualStyleBackColor = true;
          this.AutoAdministratorEnableCheckBox.CheckedChanged += new System.EventHandler(this.AutoAdministratorEnableCheckBox_CheckedChanged);
          // 
          // SiteCorrectionFactorGroupBox
          // 
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFSetRadioButton);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFCalculateRadioButton);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFValueTextBox);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFValueLabel);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFReportedDistanceLabel);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFActualDistanceLabel);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.UpdateSiteCorrectionButton);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFReportedDistanceTextBox);
          this.SiteCorrectionFactorGroupBox.Controls.Add(this.SCFActualDistanceTextBox);
          this.SiteCorrectionFactorGroupBox.Location = new System.Drawing.Point(659, 207);
          this.SiteCorrectionFactorGroupBox.Name = "SiteCorrectionFactorGroupBox";
          this.SiteCorrectionFactorGroupBox.Size = new System.Drawing.Size(151, 251);
          this.SiteCorrectionFactorGroupBox.TabIndex = 6;
          this.SiteCorrectionFactorGroupBox.TabStop = false;
          this.SiteCorrectionFactorGroupBox.Text = "Site correction factor";
          // 
          // SCFSetRadioButton
          // 
          this.SCFSetRadioButton.AutoSize = true;
          this.SCFSetRadioButton.Location = new System.Drawing.Point(25, 47);
          this.SCFSetRadioButton.Name = "SCFSetRadioButton";
          this.SCFSetRadioButton.Size = new System.Drawing.Size(71, 17);
          this.SCFSetRadioButton.TabIndex = 9;
          this.SCFSetRadioButton.TabStop = true;
          this.SCFSetRadioButton.Text = "Set Value";
          this.SCFSetRadioButton.UseVisualStyleBackColor = true;
          this.SCFSetRadioButton.CheckedChanged += new System.EventHandler(this.SCFSetRadioButton_CheckedChanged);
          // 
          // SCFCalculateRadioButton
          // 
          this.SCFCalculateRadioButton.AutoSize = true;
          this.SCFCalculateRadioButton.Location = new System.Drawing.Point(25, 24);
          this.SCFCalculateRadioButton.Name = "SCFCalculateRadioButton";
          this.SCFCalculateRadioButton.Size = new System.Drawing.Size(69, 17);
          this.SCFCalculateRadioButton.TabIndex = 8;
          this.SCFCalculateRadioButton.TabStop = true;
          this.SCFCalculateRadioButton.Text = "Calculate";
          this.SCFCalculateRadioButton.UseVisualStyleBackColor = true;
          this.SCFCalculateRadioButton.CheckedChanged += new System.EventHandler(this.SCFCalculateRadioButton_CheckedChanged);
          // 
          // SCFValueTextBox
          // 
          this.SCFValueTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SCFValueTextBox.Location = new System.Drawing.Point(25, 94);
          this.SCFValueTextBox.Name = "SCFValueTextBox";
          this.SCFValueTextBox.Size = new System.Drawing.Size(100, 20);
          this.SCFValueTextBox.TabIndex = 7;
          this.SCFValueTextBox.TextChanged += new System.EventHandler(this.SCFValueTextBox_TextChanged);
          // 
          // SCFValueLabel
          // 
          this.SCFValueLabel.AutoSize = true;
          this.SCFValueLabel.Location = new System.Drawing.Point(22, 78);
          this.SCFValueLabel.Name = "SCFValueLabel";
          this.SCFValueLabel.Size = new System.Drawing.Size(64, 13);
          this.SCFValueLabel.TabIndex = 6;
          this.SCFValueLabel.Text = "Current SCF";
          this.SCFValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // SCFReportedDistanceLabel
          // 
          this.SCFReportedDistanceLabel.AutoSize = true;
          this.SCFReportedDistanceLabel.Location = new System.Drawing.Point(22, 172);
          this.SCFReportedDistanceLabel.Name = "SCFReportedDistanceLabel";
          this.SCFReportedDistanceLabel.Size = new System.Drawing.Size(96, 13);
          this.SCFReportedDistanceLabel.TabIndex = 4;
          this.SCFReportedDistanceLabel.Text = "Reported Distance";
          this.SCFReportedDistanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // SCFActualDistanceLabel
          // 
          this.SCFActualDistanceLabel.AutoSize = true;
          this.SCFActualDistanceLabel.Location = new System.Drawing.Point(22, 126);
          this.SCFActualDistanceLabel.Name = "SCFActualDistanceLabel";
          this.SCFActualDistanceLabel.Size = new System.Drawing.Size(82, 13);
          this.SCFActualDistanceLabel.TabIndex = 3;
          this.SCFActualDistanceLabel.Text = "Actual Distance";
          this.SCFActualDistanceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
          // 
          // UpdateSiteCorrectionButton
          // 
          this.UpdateSiteCorrectionButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.UpdateSiteCorrectionButton.Location = new System.Drawing.Point(38, 216);
          this.UpdateSiteCorrectionButton.Name = "UpdateSiteCorrectionButton";
          this.UpdateSiteCorrectionButton.Size = new System.Drawing.Size(75, 23);
          this.UpdateSiteCorrectionButton.TabIndex = 2;
          this.UpdateSiteCorrectionButton.Text = "Update";
          this.UpdateSiteCorrectionButton.UseVisualStyleBackColor = true;
          this.UpdateSiteCorrectionButton.Click += new System.EventHandler(this.UpdateSiteCorrectionButton_Click);
          // 
          // SCFReportedDistanceTextBox
          // 
          this.SCFReportedDistanceTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SCFReportedDistanceTextBox.Location = new System.Drawing.Point(25, 188);
          this.SCFReportedDistanceTextBox.Name = "SCFReportedDistanceTextBox";
          this.SCFReportedDistanceTextBox.Size = new System.Drawing.Size(100, 20);
          this.SCFReportedDistanceTextBox.TabIndex = 1;
          this.SCFReportedDistanceTextBox.TextChanged += new System.EventHandler(this.SCRReportedDistanceTextBox_TextChanged);
          // 
          // SCFActualDistanceTextBox
          // 
          this.SCFActualDistanceTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.SCFActualDistanceTextBox.Location = new System.Drawing.Point(25, 142);
          this.SCFActualDistanceTextBox.Name = "SCFActualDistanceTextBox";
          this.SCFActualDistanceTextBox.Size = new System.Drawing.Size(100, 20);
          this.SCFActualDistanceTextBox.TabIndex = 0;
          this.SCFActualDistanceTextBox.TextChanged += new System.EventHandler(this.SCFActualDistanceTextBox_TextChanged);
          // 
          // OperatingModeGroupBox
          // 
          this.OperatingModeGroupBox.Controls.Add(this.StopBTDSamplingButton);
          this.OperatingModeGroupBox.Controls.Add(this.StartBTDSamplingButton);
          this.OperatingModeGroupBox.Controls.Add(this.OperatingModeDescriptionLabel);
          this.OperatingModeGroupBox.Location = new System.Drawing.Point(18, 20);
          this.OperatingModeGroupBox.Name = "OperatingModeGroupBox";
          this.OperatingModeGroupBox.Size = new System.Drawing.Size(207, 100);
        }
}
}
