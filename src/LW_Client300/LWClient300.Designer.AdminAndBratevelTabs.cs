/*
 * Lays out the admin settings group boxes and the Bratevel tab controls, setting their bounds,
 * defaults and text, and wiring their events to handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.AnyClient;
using System.Media;
using System.Drawing;
using Timer = System.Timers.Timer;
using System.Threading;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.Management;

namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        /// <summary>
        /// The range spinners are bounded in km (overhead 1–33, vicinity 2–34, near and far distant
        /// 3–35), and the persistence and delay spinners are bounded at 5–30 minutes.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // 
            // OperatingModeGroupBox
            // 
            OperatingModeGroupBox.TabIndex = 0;
            OperatingModeGroupBox.TabStop = false;
            OperatingModeGroupBox.Text = "Operating Mode";

            // 
            // StopBTDSamplingButton
            // 
            StopBTDSamplingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            StopBTDSamplingButton.Location = new System.Drawing.Point(120, 69);
            StopBTDSamplingButton.Name = "StopBTDSamplingButton";
            StopBTDSamplingButton.Size = new System.Drawing.Size(75, 23);
            StopBTDSamplingButton.TabIndex = 1;
            StopBTDSamplingButton.Text = "Stop";
            StopBTDSamplingButton.UseVisualStyleBackColor = true;
            StopBTDSamplingButton.Click += new EventHandler(StopBTDSamplingButton_Click);

            // 
            // StartBTDSamplingButton
            // 
            StartBTDSamplingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            StartBTDSamplingButton.Location = new System.Drawing.Point(14, 69);
            StartBTDSamplingButton.Name = "StartBTDSamplingButton";
            StartBTDSamplingButton.Size = new System.Drawing.Size(75, 23);
            StartBTDSamplingButton.TabIndex = 0;
            StartBTDSamplingButton.Text = "Start";
            StartBTDSamplingButton.UseVisualStyleBackColor = true;
            StartBTDSamplingButton.Click += new EventHandler(StartBTDSamplingButton_Click);

            // 
            // OperatingModeDescriptionLabel
            // 
            OperatingModeDescriptionLabel.Location = new System.Drawing.Point(11, 21);
            OperatingModeDescriptionLabel.Name = "OperatingModeDescriptionLabel";
            OperatingModeDescriptionLabel.Size = new System.Drawing.Size(192, 46);
            OperatingModeDescriptionLabel.TabIndex = 0;
            OperatingModeDescriptionLabel.Text = "Start or stop the BTD sampling";
            OperatingModeDescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            //
            // FlashWarningSettingsGroupBox
            //
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningDistantRangeComboBox);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningDelayPeriodLabel);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningVicinityRangeComboBox);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningDelayPeriodUnitLabel);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningDelayPeriodNumericUpDown);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.UpdateFlashWarningButton);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningDistantRangeUnitLabel);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningVicinityRangeUnitLabel);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningDistantRangeLabel);
            this.FlashWarningSettingsGroupBox.Controls.Add(this.FlashWarningVicinityRangeLabel);
            this.FlashWarningSettingsGroupBox.Location = new System.Drawing.Point(659, 20);
            this.FlashWarningSettingsGroupBox.Name = "FlashWarningSettingsGroupBox";
            this.FlashWarningSettingsGroupBox.Size = new System.Drawing.Size(313, 181);
            this.FlashWarningSettingsGroupBox.TabIndex = 5;
            this.FlashWarningSettingsGroupBox.TabStop = false;
            this.FlashWarningSettingsGroupBox.Text = "Flash Warning Settings";
            // 
            // FlashWarningDistantRangeComboBox
            // 
            this.FlashWarningDistantRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlashWarningDistantRangeComboBox.FormattingEnabled = true;
            this.FlashWarningDistantRangeComboBox.Items.AddRange(new object[] {
            "1",
            "2"});
            this.FlashWarningDistantRangeComboBox.Location = new System.Drawing.Point(30, 90);
            this.FlashWarningDistantRangeComboBox.Name = "FlashWarningDistantRangeComboBox";
            this.FlashWarningDistantRangeComboBox.Size = new System.Drawing.Size(121, 21);
            this.FlashWarningDistantRangeComboBox.TabIndex = 1;
            this.FlashWarningDistantRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.DistantWarningFlashesComboBox_SelectedIndexChanged);
            // 
            // FlashWarningDelayPeriodLabel
            // 
            this.FlashWarningDelayPeriodLabel.AutoSize = true;
            this.FlashWarningDelayPeriodLabel.Location = new System.Drawing.Point(30, 123);
            this.FlashWarningDelayPeriodLabel.Name = "FlashWarningDelayPeriodLabel";
            this.FlashWarningDelayPeriodLabel.Size = new System.Drawing.Size(103, 13);
            this.FlashWarningDelayPeriodLabel.TabIndex = 7;
            this.FlashWarningDelayPeriodLabel.Text = "Warning Delay Time";
            // 
            // FlashWarningVicinityRangeComboBox
            // 
            this.FlashWarningVicinityRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FlashWarningVicinityRangeComboBox.Enabled = false;
            this.FlashWarningVicinityRangeComboBox.FormattingEnabled = true;
            this.FlashWarningVicinityRangeComboBox.Items.AddRange(new object[] {
            "1",
            "2"});
            this.FlashWarningVicinityRangeComboBox.Location = new System.Drawing.Point(30, 37);
            this.FlashWarningVicinityRangeComboBox.Name = "FlashWarningVicinityRangeComboBox";
            this.FlashWarningVicinityRangeComboBox.Size = new System.Drawing.Size(121, 21);
            this.FlashWarningVicinityRangeComboBox.TabIndex = 0;
            this.FlashWarningVicinityRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.VicinityWarningFlashesComboBox_SelectedIndexChanged);
            // 
            // FlashWarningDelayPeriodUnitLabel
            // 
            this.FlashWarningDelayPeriodUnitLabel.AutoSize = true;
            this.FlashWarningDelayPeriodUnitLabel.Location = new System.Drawing.Point(159, 145);
            this.FlashWarningDelayPeriodUnitLabel.Name = "FlashWarningDelayPeriodUnitLabel";
            this.FlashWarningDelayPeriodUnitLabel.Size = new System.Drawing.Size(44, 13);
            this.FlashWarningDelayPeriodUnitLabel.TabIndex = 6;
            this.FlashWarningDelayPeriodUnitLabel.Text = "Minutes";
            // 
            // FlashWarningDelayPeriodNumericUpDown
            // 
            this.FlashWarningDelayPeriodNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FlashWarningDelayPeriodNumericUpDown.Location = new System.Drawing.Point(30, 143);
            this.FlashWarningDelayPeriodNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.FlashWarningDelayPeriodNumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.FlashWarningDelayPeriodNumericUpDown.Name = "FlashWarningDelayPeriodNumericUpDown";
            this.FlashWarningDelayPeriodNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.FlashWarningDelayPeriodNumericUpDown.TabIndex = 2;
            this.FlashWarningDelayPeriodNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.FlashWarningDelayPeriodNumericUpDown.ValueChanged += new System.EventHandler(this.FlashWarningDelayNumericUpDown_ValueChanged);
            // 
            // UpdateFlashWarningButton
            // 
            this.UpdateFlashWarningButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateFlashWarningButton.Location = new System.Drawing.Point(232, 62);
            this.UpdateFlashWarningButton.Name = "UpdateFlashWarningButton";
            this.UpdateFlashWarningButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateFlashWarningButton.TabIndex = 3;
            this.UpdateFlashWarningButton.Text = "Update";
            this.UpdateFlashWarningButton.UseVisualStyleBackColor = true;
            this.UpdateFlashWarningButton.Click += new System.EventHandler(this.UpdateFlashWarningButton_Click);
            // 
            // FlashWarningDistantRangeUnitLabel
            // 
            this.FlashWarningDistantRangeUnitLabel.AutoSize = true;
            this.FlashWarningDistantRangeUnitLabel.Location = new System.Drawing.Point(159, 94);
            this.FlashWarningDistantRangeUnitLabel.Name = "FlashWarningDistantRangeUnitLabel";
            this.FlashWarningDistantRangeUnitLabel.Size = new System.Drawing.Size(43, 13);
            this.FlashWarningDistantRangeUnitLabel.TabIndex = 3;
            this.FlashWarningDistantRangeUnitLabel.Text = "Flashes";
            // 
            // FlashWarningVicinityRangeUnitLabel
            // 
            this.FlashWarningVicinityRangeUnitLabel.AutoSize = true;
            this.FlashWarningVicinityRangeUnitLabel.Enabled = false;
            this.FlashWarningVicinityRangeUnitLabel.Location = new System.Drawing.Point(159, 41);
            this.FlashWarningVicinityRangeUnitLabel.Name = "FlashWarningVicinityRangeUnitLabel";
            this.FlashWarningVicinityRangeUnitLabel.Size = new System.Drawing.Size(43, 13);
            this.FlashWarningVicinityRangeUnitLabel.TabIndex = 3;
            this.FlashWarningVicinityRangeUnitLabel.Text = "Flashes";
            // 
            // FlashWarningDistantRangeLabel
            // 
            this.FlashWarningDistantRangeLabel.AutoSize = true;
            this.FlashWarningDistantRangeLabel.Location = new System.Drawing.Point(30, 72);
            this.FlashWarningDistantRangeLabel.Name = "FlashWarningDistantRangeLabel";
            this.FlashWarningDistantRangeLabel.Size = new System.Drawing.Size(75, 13);
            this.FlashWarningDistantRangeLabel.TabIndex = 2;
            this.FlashWarningDistantRangeLabel.Text = "Distant Range";
            // 
            // FlashWarningVicinityRangeLabel
            // 
            this.FlashWarningVicinityRangeLabel.AutoSize = true;
            this.FlashWarningVicinityRangeLabel.Enabled = false;
            this.FlashWarningVicinityRangeLabel.Location = new System.Drawing.Point(30, 21);
            this.FlashWarningVicinityRangeLabel.Name = "FlashWarningVicinityRangeLabel";
            this.FlashWarningVicinityRangeLabel.Size = new System.Drawing.Size(75, 13);
            this.FlashWarningVicinityRangeLabel.TabIndex = 2;
            this.FlashWarningVicinityRangeLabel.Text = "Vicinity Range";
            // 
            // RelaySettingsGroupBox
            // 
            this.RelaySettingsGroupBox.Controls.Add(this.AlertPersistencePeriod2Label);
            this.RelaySettingsGroupBox.Controls.Add(this.AlertPersistencePeriod2UnitLabel);
            this.RelaySettingsGroupBox.Controls.Add(this.AlertPersPeriodMode2NumericUpDown);
            this.RelaySettingsGroupBox.Controls.Add(this.CautionPersistencePeriod2Label);
            this.RelaySettingsGroupBox.Controls.Add(this.CautionPersistencePeriod2UnitLabel);
            this.RelaySettingsGroupBox.Controls.Add(this.CautionPersPeriodMode2NumericUpDown);
            this.RelaySettingsGroupBox.Controls.Add(this.WarningPersistencePeriod2Label);
            this.RelaySettingsGroupBox.Controls.Add(this.WarningPersistencePeriod2UnitLabel);
            this.RelaySettingsGroupBox.Controls.Add(this.WarningPersPeriodMode2NumericUpDown);
            this.RelaySettingsGroupBox.Controls.Add(this.SilenceRelayLabel);
            this.RelaySettingsGroupBox.Controls.Add(this.RelaySilenceTimeToDateTimePicker);
            this.RelaySettingsGroupBox.Controls.Add(this.RelaySilenceTimeFromDateTimePicker);
            this.RelaySettingsGroupBox.Controls.Add(this.UpdateRelayOptionsButton);
            this.RelaySettingsGroupBox.Location = new System.Drawing.Point(231, 20);
            this.RelaySettingsGroupBox.Name = "RelaySettingsGroupBox";
            this.RelaySettingsGroupBox.Size = new System.Drawing.Size(422, 349);
            this.RelaySettingsGroupBox.TabIndex = 4;
            this.RelaySettingsGroupBox.TabStop = false;
            this.RelaySettingsGroupBox.Text = "Relay Settings";
            // 
            // AlertPersistencePeriod2Label
            // 
            this.AlertPersistencePeriod2Label.Enabled = false;
            this.AlertPersistencePeriod2Label.Location = new System.Drawing.Point(40, 90);
            this.AlertPersistencePeriod2Label.Name = "AlertPersistencePeriod2Label";
            this.AlertPersistencePeriod2Label.Size = new System.Drawing.Size(175, 35);
            this.AlertPersistencePeriod2Label.TabIndex = 16;
            this.AlertPersistencePeriod2Label.Text = "Alert Persistence Time";
            this.AlertPersistencePeriod2Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // AlertPersistencePeriod2UnitLabel
            // 
            this.AlertPersistencePeriod2UnitLabel.AutoSize = true;
            this.AlertPersistencePeriod2UnitLabel.Enabled = false;
            this.AlertPersistencePeriod2UnitLabel.Location = new System.Drawing.Point(166, 130);
            this.AlertPersistencePeriod2UnitLabel.Name = "AlertPersistencePeriod2UnitLabel";
            this.AlertPersistencePeriod2UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.AlertPersistencePeriod2UnitLabel.TabIndex = 18;
            this.AlertPersistencePeriod2UnitLabel.Text = "Minutes";
            // 
            // AlertPersPeriodMode2NumericUpDown
            // 
            this.AlertPersPeriodMode2NumericUpDown.Enabled = false;
            this.AlertPersPeriodMode2NumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AlertPersPeriodMode2NumericUpDown.Location = new System.Drawing.Point(40, 128);
            this.AlertPersPeriodMode2NumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.AlertPersPeriodMode2NumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.AlertPersPeriodMode2NumericUpDown.Name = "AlertPersPeriodMode2NumericUpDown";
            this.AlertPersPeriodMode2NumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.AlertPersPeriodMode2NumericUpDown.TabIndex = 19;
            this.AlertPersPeriodMode2NumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.AlertPersPeriodMode2NumericUpDown.ValueChanged += new System.EventHandler(this.AlertPersPeriodMode2NumericUpDown_ValueChanged);
            // 
            // CautionPersistencePeriod2Label
            // 
            this.CautionPersistencePeriod2Label.Enabled = false;
            this.CautionPersistencePeriod2Label.Location = new System.Drawing.Point(40, 21);
            this.CautionPersistencePeriod2Label.Name = "CautionPersistencePeriod2Label";
            this.CautionPersistencePeriod2Label.Size = new System.Drawing.Size(175, 35);
            this.CautionPersistencePeriod2Label.TabIndex = 8;
            this.CautionPersistencePeriod2Label.Text = "Caution Persistence Time";
            this.CautionPersistencePeriod2Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // CautionPersistencePeriod2UnitLabel
            // 
            this.CautionPersistencePeriod2UnitLabel.AutoSize = true;
            this.CautionPersistencePeriod2UnitLabel.Enabled = false;
            this.CautionPersistencePeriod2UnitLabel.Location = new System.Drawing.Point(166, 61);
            this.CautionPersistencePeriod2UnitLabel.Name = "CautionPersistencePeriod2UnitLabel";
            this.CautionPersistencePeriod2UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.CautionPersistencePeriod2UnitLabel.TabIndex = 9;
            this.CautionPersistencePeriod2UnitLabel.Text = "Minutes";
            // 
            // CautionPersPeriodMode2NumericUpDown
            // 
            this.CautionPersPeriodMode2NumericUpDown.Enabled = false;
            this.CautionPersPeriodMode2NumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CautionPersPeriodMode2NumericUpDown.Location = new System.Drawing.Point(40, 59);
            this.CautionPersPeriodMode2NumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.CautionPersPeriodMode2NumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.CautionPersPeriodMode2NumericUpDown.Name = "CautionPersPeriodMode2NumericUpDown";
            this.CautionPersPeriodMode2NumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.CautionPersPeriodMode2NumericUpDown.TabIndex = 9;
            this.CautionPersPeriodMode2NumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.CautionPersPeriodMode2NumericUpDown.ValueChanged += new System.EventHandler(this.CautionPersPeriodMode2NumericUpDown_ValueChanged);
            // 
            // WarningPersistencePeriod2Label
            // 
            this.WarningPersistencePeriod2Label.Location = new System.Drawing.Point(233, 21);
            this.WarningPersistencePeriod2Label.Name = "WarningPersistencePeriod2Label";
            this.WarningPersistencePeriod2Label.Size = new System.Drawing.Size(180, 35);
            this.WarningPersistencePeriod2Label.TabIndex = 8;
            this.WarningPersistencePeriod2Label.Text = "Warning Persistence Time";
            this.WarningPersistencePeriod2Label.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // WarningPersistencePeriod2UnitLabel
            // 
            this.WarningPersistencePeriod2UnitLabel.AutoSize = true;
            this.WarningPersistencePeriod2UnitLabel.Location = new System.Drawing.Point(359, 61);
            this.WarningPersistencePeriod2UnitLabel.Name = "WarningPersistencePeriod2UnitLabel";
            this.WarningPersistencePeriod2UnitLabel.Size = new System.Drawing.Size(44, 13);
            this.WarningPersistencePeriod2UnitLabel.TabIndex = 9;
            this.WarningPersistencePeriod2UnitLabel.Text = "Minutes";
            // 
            // WarningPersPeriodMode2NumericUpDown
            // 
            this.WarningPersPeriodMode2NumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WarningPersPeriodMode2NumericUpDown.Location = new System.Drawing.Point(233, 59);
            this.WarningPersPeriodMode2NumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.WarningPersPeriodMode2NumericUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.WarningPersPeriodMode2NumericUpDown.Name = "WarningPersPeriodMode2NumericUpDown";
            this.WarningPersPeriodMode2NumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.WarningPersPeriodMode2NumericUpDown.TabIndex = 10;
            this.WarningPersPeriodMode2NumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.WarningPersPeriodMode2NumericUpDown.ValueChanged += new System.EventHandler(this.WarningPersPeriodMode2NumericUpDown_ValueChanged);
            // 
            // SilenceRelayLabel
            // 
            this.SilenceRelayLabel.AutoSize = true;
            this.SilenceRelayLabel.Location = new System.Drawing.Point(19, 179);
            this.SilenceRelayLabel.Name = "SilenceRelayLabel";
            this.SilenceRelayLabel.Size = new System.Drawing.Size(109, 13);
            this.SilenceRelayLabel.TabIndex = 14;
            this.SilenceRelayLabel.Text = "Inhibit relays between";
            // 
            // RelaySilenceTimeToDateTimePicker
            // 
            this.RelaySilenceTimeToDateTimePicker.CustomFormat = "";
            this.RelaySilenceTimeToDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RelaySilenceTimeToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.RelaySilenceTimeToDateTimePicker.Location = new System.Drawing.Point(233, 197);
            this.RelaySilenceTimeToDateTimePicker.Name = "RelaySilenceTimeToDateTimePicker";
            this.RelaySilenceTimeToDateTimePicker.ShowUpDown = true;
            this.RelaySilenceTimeToDateTimePicker.Size = new System.Drawing.Size(119, 20);
            this.RelaySilenceTimeToDateTimePicker.TabIndex = 12;
            this.RelaySilenceTimeToDateTimePicker.ValueChanged += new System.EventHandler(this.RelaySilenceTimeToDateTimePicker_ValueChanged);
            // 
            // RelaySilenceTimeFromDateTimePicker
            // 
            this.RelaySilenceTimeFromDateTimePicker.CustomFormat = "";
            this.RelaySilenceTimeFromDateTimePicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RelaySilenceTimeFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.RelaySilenceTimeFromDateTimePicker.Location = new System.Drawing.Point(40, 197);
            this.RelaySilenceTimeFromDateTimePicker.Name = "RelaySilenceTimeFromDateTimePicker";
            this.RelaySilenceTimeFromDateTimePicker.ShowUpDown = true;
            this.RelaySilenceTimeFromDateTimePicker.Size = new System.Drawing.Size(119, 20);
            this.RelaySilenceTimeFromDateTimePicker.TabIndex = 11;
            this.RelaySilenceTimeFromDateTimePicker.ValueChanged += new System.EventHandler(this.RelaySilenceTimeFromDateTimePicker_ValueChanged);
            // 
            // UpdateRelayOptionsButton
            // 
            this.UpdateRelayOptionsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateRelayOptionsButton.Location = new System.Drawing.Point(164, 306);
            this.UpdateRelayOptionsButton.Name = "UpdateRelayOptionsButton";
            this.UpdateRelayOptionsButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateRelayOptionsButton.TabIndex = 15;
            this.UpdateRelayOptionsButton.Text = "Update";
            this.UpdateRelayOptionsButton.UseVisualStyleBackColor = true;
            this.UpdateRelayOptionsButton.Click += new System.EventHandler(this.UpdateRelayOptionsButton_Click);
            // 
            // MapGroupBox
            // 
            this.MapGroupBox.Controls.Add(this.LongitudeLabel);
            this.MapGroupBox.Controls.Add(this.LatitudeLabel);
            this.MapGroupBox.Controls.Add(this.LongitudeTextBox);
            this.MapGroupBox.Controls.Add(this.LatitudeTextBox);
            this.MapGroupBox.Controls.Add(this.UpdateMapSettingsButton);
            this.MapGroupBox.Location = new System.Drawing.Point(20, 468);
            this.MapGroupBox.Name = "MapGroupBox";
            this.MapGroupBox.Size = new System.Drawing.Size(205, 113);
            this.MapGroupBox.TabIndex = 3;
            this.MapGroupBox.TabStop = false;
            this.MapGroupBox.Text = "Map Settings";
            // 
            // LongitudeLabel
            // 
            this.LongitudeLabel.AutoSize = true;
            this.LongitudeLabel.Location = new System.Drawing.Point(11, 66);
            this.LongitudeLabel.Name = "LongitudeLabel";
            this.LongitudeLabel.Size = new System.Drawing.Size(54, 13);
            this.LongitudeLabel.TabIndex = 2;
            this.LongitudeLabel.Text = "Longitude";
            // 
            // LatitudeLabel
            // 
            this.LatitudeLabel.AutoSize = true;
            this.LatitudeLabel.Location = new System.Drawing.Point(11, 27);
            this.LatitudeLabel.Name = "LatitudeLabel";
            this.LatitudeLabel.Size = new System.Drawing.Size(45, 13);
            this.LatitudeLabel.TabIndex = 2;
            this.LatitudeLabel.Text = "Latitude";
            // 
            // LongitudeTextBox
            // 
            this.LongitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LongitudeTextBox.Location = new System.Drawing.Point(11, 82);
            this.LongitudeTextBox.Name = "LongitudeTextBox";
            this.LongitudeTextBox.Size = new System.Drawing.Size(100, 20);
            this.LongitudeTextBox.TabIndex = 1;
            this.LongitudeTextBox.TextChanged += new System.EventHandler(this.LongitudeTextBox_TextChanged);
            // 
            // LatitudeTextBox
            // 
            this.LatitudeTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LatitudeTextBox.Location = new System.Drawing.Point(11, 43);
            this.LatitudeTextBox.Name = "LatitudeTextBox";
            this.LatitudeTextBox.Size = new System.Drawing.Size(100, 20);
            this.LatitudeTextBox.TabIndex = 0;
            this.LatitudeTextBox.TextChanged += new System.EventHandler(this.LatitudeTextBox_TextChanged);
            // 
            // UpdateMapSettingsButton
            // 
            this.UpdateMapSettingsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateMapSettingsButton.Location = new System.Drawing.Point(116, 61);
            this.UpdateMapSettingsButton.Name = "UpdateMapSettingsButton";
            this.UpdateMapSettingsButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateMapSettingsButton.TabIndex = 2;
            this.UpdateMapSettingsButton.Text = "Update";
            this.UpdateMapSettingsButton.UseVisualStyleBackColor = true;
            this.UpdateMapSettingsButton.Click += new System.EventHandler(this.UpdateMapSettingsButton_Click);
            // 
            // BTDTimeGroupBox
            // 
            this.BTDTimeGroupBox.Controls.Add(this.BTDTimeSyncLabel);
            this.BTDTimeGroupBox.Controls.Add(this.BTDTimeLabel);
            this.BTDTimeGroupBox.Controls.Add(this.SetBTDTimeButton);
            this.BTDTimeGroupBox.Location = new System.Drawing.Point(20, 346);
            this.BTDTimeGroupBox.Name = "BTDTimeGroupBox";
            this.BTDTimeGroupBox.Size = new System.Drawing.Size(207, 120);
            this.BTDTimeGroupBox.TabIndex = 2;
            this.BTDTimeGroupBox.TabStop = false;
            this.BTDTimeGroupBox.Text = "BTD-300 Time";
            // 
            // BTDTimeSyncLabel
            // 
            this.BTDTimeSyncLabel.ForeColor = System.Drawing.Color.Red;
            this.BTDTimeSyncLabel.Location = new System.Drawing.Point(6, 84);
            this.BTDTimeSyncLabel.Name = "BTDTimeSyncLabel";
            this.BTDTimeSyncLabel.Size = new System.Drawing.Size(192, 33);
            this.BTDTimeSyncLabel.TabIndex = 2;
            this.BTDTimeSyncLabel.Text = "BTD-300 time out of sync!";
            // 
            // BTDTimeLabel
            // 
            this.BTDTimeLabel.Location = new System.Drawing.Point(6, 22);
            this.BTDTimeLabel.Name = "BTDTimeLabel";
            this.BTDTimeLabel.Size = new System.Drawing.Size(192, 37);
            this.BTDTimeLabel.TabIndex = 1;
            this.BTDTimeLabel.Text = "Set BTD-300 time to the time of this machine";
            // 
            // SetBTDTimeButton
            // 
            this.SetBTDTimeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetBTDTimeButton.Location = new System.Drawing.Point(6, 58);
            this.SetBTDTimeButton.Name = "SetBTDTimeButton";
            this.SetBTDTimeButton.Size = new System.Drawing.Size(75, 23);
            this.SetBTDTimeButton.TabIndex = 0;
            this.SetBTDTimeButton.Text = "Set Time";
            this.SetBTDTimeButton.UseVisualStyleBackColor = true;
            this.SetBTDTimeButton.Click += new System.EventHandler(this.SetBTDTimeButton_Click);
            // 
            // RangesSettingsGroupBox
            // 
            this.RangesSettingsGroupBox.Controls.Add(this.FarDistantRangeUnitLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.FarDistantLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.NearDistantLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.VicinityLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.OverheadLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.VicinityRangeUnitLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.NearDistantRangeUnitLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.OverheadRangeUnitLabel);
            this.RangesSettingsGroupBox.Controls.Add(this.UpdateRangeButton);
            this.RangesSettingsGroupBox.Controls.Add(this.OverheadRangeNumericUpDown);
            this.RangesSettingsGroupBox.Controls.Add(this.NearDistantRangeNumericUpDown);
            this.RangesSettingsGroupBox.Controls.Add(this.FarDistantRangeNumericUpDown);
            this.RangesSettingsGroupBox.Controls.Add(this.VicinityRangeNumericUpDown);
            this.RangesSettingsGroupBox.Location = new System.Drawing.Point(20, 130);
            this.RangesSettingsGroupBox.Name = "RangesSettingsGroupBox";
            this.RangesSettingsGroupBox.Size = new System.Drawing.Size(207, 210);
            this.RangesSettingsGroupBox.TabIndex = 1;
            this.RangesSettingsGroupBox.TabStop = false;
            this.RangesSettingsGroupBox.Text = "Range Settings";
            // 
            // FarDistantRangeUnitLabel
            // 
            this.FarDistantRangeUnitLabel.AutoSize = true;
            this.FarDistantRangeUnitLabel.Location = new System.Drawing.Point(99, 169);
            this.FarDistantRangeUnitLabel.Name = "FarDistantRangeUnitLabel";
            this.FarDistantRangeUnitLabel.Size = new System.Drawing.Size(21, 13);
            this.FarDistantRangeUnitLabel.TabIndex = 5;
            this.FarDistantRangeUnitLabel.Text = "km";
            // 
            // FarDistantLabel
            // 
            this.FarDistantLabel.AutoSize = true;
            this.FarDistantLabel.Location = new System.Drawing.Point(14, 148);
            this.FarDistantLabel.Name = "FarDistantLabel";
            this.FarDistantLabel.Size = new System.Drawing.Size(58, 13);
            this.FarDistantLabel.TabIndex = 4;
            this.FarDistantLabel.Text = "Far Distant";
            // 
            // NearDistantLabel
            // 
            this.NearDistantLabel.AutoSize = true;
            this.NearDistantLabel.Location = new System.Drawing.Point(14, 105);
            this.NearDistantLabel.Name = "NearDistantLabel";
            this.NearDistantLabel.Size = new System.Drawing.Size(66, 13);
            this.NearDistantLabel.TabIndex = 3;
            this.NearDistantLabel.Text = "Near Distant";
            // 
            // VicinityLabel
            // 
            this.VicinityLabel.AutoSize = true;
            this.VicinityLabel.Location = new System.Drawing.Point(14, 62);
            this.VicinityLabel.Name = "VicinityLabel";
            this.VicinityLabel.Size = new System.Drawing.Size(40, 13);
            this.VicinityLabel.TabIndex = 3;
            this.VicinityLabel.Text = "Vicinity";
            // 
            // OverheadLabel
            // 
            this.OverheadLabel.AutoSize = true;
            this.OverheadLabel.Location = new System.Drawing.Point(14, 19);
            this.OverheadLabel.Name = "OverheadLabel";
            this.OverheadLabel.Size = new System.Drawing.Size(54, 13);
            this.OverheadLabel.TabIndex = 3;
            this.OverheadLabel.Text = "Overhead";
            // 
            // VicinityRangeUnitLabel
            // 
            this.VicinityRangeUnitLabel.AutoSize = true;
            this.VicinityRangeUnitLabel.Location = new System.Drawing.Point(99, 83);
            this.VicinityRangeUnitLabel.Name = "VicinityRangeUnitLabel";
            this.VicinityRangeUnitLabel.Size = new System.Drawing.Size(21, 13);
            this.VicinityRangeUnitLabel.TabIndex = 2;
            this.VicinityRangeUnitLabel.Text = "km";
            // 
            // NearDistantRangeUnitLabel
            // 
            this.NearDistantRangeUnitLabel.AutoSize = true;
            this.NearDistantRangeUnitLabel.Location = new System.Drawing.Point(99, 126);
            this.NearDistantRangeUnitLabel.Name = "NearDistantRangeUnitLabel";
            this.NearDistantRangeUnitLabel.Size = new System.Drawing.Size(21, 13);
            this.NearDistantRangeUnitLabel.TabIndex = 2;
            this.NearDistantRangeUnitLabel.Text = "km";
            // 
            // OverheadRangeUnitLabel
            // 
            this.OverheadRangeUnitLabel.AutoSize = true;
            this.OverheadRangeUnitLabel.Location = new System.Drawing.Point(99, 40);
            this.OverheadRangeUnitLabel.Name = "OverheadRangeUnitLabel";
            this.OverheadRangeUnitLabel.Size = new System.Drawing.Size(21, 13);
            this.OverheadRangeUnitLabel.TabIndex = 2;
            this.OverheadRangeUnitLabel.Text = "km";
            // 
            // UpdateRangeButton
            // 
            this.UpdateRangeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateRangeButton.Location = new System.Drawing.Point(116, 101);
            this.UpdateRangeButton.Name = "UpdateRangeButton";
            this.UpdateRangeButton.Size = new System.Drawing.Size(75, 23);
            this.UpdateRangeButton.TabIndex = 3;
            this.UpdateRangeButton.Text = "Update";
            this.UpdateRangeButton.UseVisualStyleBackColor = true;
            this.UpdateRangeButton.Click += new System.EventHandler(this.UpdateRangeButton_Click);
            // 
            // OverheadRangeNumericUpDown
            // 
            this.OverheadRangeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OverheadRangeNumericUpDown.Location = new System.Drawing.Point(14, 38);
            this.OverheadRangeNumericUpDown.Maximum = new decimal(new int[] {
            33,
            0,
            0,
            0});
            this.OverheadRangeNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.OverheadRangeNumericUpDown.Name = "OverheadRangeNumericUpDown";
            this.OverheadRangeNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.OverheadRangeNumericUpDown.TabIndex = 0;
            this.OverheadRangeNumericUpDown.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.OverheadRangeNumericUpDown.ValueChanged += new System.EventHandler(this.OverheadRangeNumericUpDown_ValueChanged);
            // 
            // NearDistantRangeNumericUpDown
            // 
            this.NearDistantRangeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NearDistantRangeNumericUpDown.Location = new System.Drawing.Point(14, 124);
            this.NearDistantRangeNumericUpDown.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.NearDistantRangeNumericUpDown.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.NearDistantRangeNumericUpDown.Name = "NearDistantRangeNumericUpDown";
            this.NearDistantRangeNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.NearDistantRangeNumericUpDown.TabIndex = 2;
            this.NearDistantRangeNumericUpDown.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.NearDistantRangeNumericUpDown.ValueChanged += new System.EventHandler(this.NearDistantRangeNumericUpDown_ValueChanged);
            // 
            // FarDistantRangeNumericUpDown
            // 
            this.FarDistantRangeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FarDistantRangeNumericUpDown.Location = new System.Drawing.Point(14, 167);
            this.FarDistantRangeNumericUpDown.Maximum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.FarDistantRangeNumericUpDown.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.FarDistantRangeNumericUpDown.Name = "FarDistantRangeNumericUpDown";
            this.FarDistantRangeNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.FarDistantRangeNumericUpDown.TabIndex = 2;
            this.FarDistantRangeNumericUpDown.Value = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.FarDistantRangeNumericUpDown.ValueChanged += new System.EventHandler(this.FarDistantRangeNumericUpDown_ValueChanged);
            // 
            // VicinityRangeNumericUpDown
            // 
            this.VicinityRangeNumericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VicinityRangeNumericUpDown.Location = new System.Drawing.Point(14, 81);
            this.VicinityRangeNumericUpDown.Maximum = new decimal(new int[] {
            34,
            0,
            0,
            0});
            this.VicinityRangeNumericUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.VicinityRangeNumericUpDown.Name = "VicinityRangeNumericUpDown";
            this.VicinityRangeNumericUpDown.Size = new System.Drawing.Size(83, 20);
            this.VicinityRangeNumericUpDown.TabIndex = 1;
            this.VicinityRangeNumericUpDown.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.VicinityRangeNumericUpDown.ValueChanged += new System.EventHandler(this.VicinityRangeNumericUpDown_ValueChanged);
            //
            // BratevelTabPage
            // 
            this.BratevelTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.BratevelTabPage.Controls.Add(this.groupBox1);
            this.BratevelTabPage.Controls.Add(this.GetConfigButton);
            this.BratevelTabPage.Controls.Add(this.GetSiteCharButton);
            this.BratevelTabPage.Controls.Add(this.ShowAntennaCountsCheckBox);
            this.BratevelTabPage.Controls.Add(this.ShowTerminalMessagesCheckBox);
            this.BratevelTabPage.Controls.Add(this.WriteQuickCommandsToIniButton);
            this.BratevelTabPage.Controls.Add(this.OverrideAlertCheckBox);
            this.BratevelTabPage.Controls.Add(this.BTDSimulatorButton);
            this.BratevelTabPage.Controls.Add(this.MiscLanguageOperationButton);
            this.BratevelTabPage.Controls.Add(this.ClearFlashHistoryButton);
            this.BratevelTabPage.Controls.Add(this.ListTagsWithSpacesButton);
            this.BratevelTabPage.Controls.Add(this.CheckTranslateCallsButton);
            this.BratevelTabPage.Controls.Add(this.TempTestButton);
            this.BratevelTabPage.Controls.Add(this.ResetEEPromToFactoryDefaults);
            this.BratevelTabPage.Controls.Add(this.ResetBTDButton);
            this.BratevelTabPage.Controls.Add(this.ReplaySpeedGroupBox);
            this.BratevelTabPage.Controls.Add(this.ReplayTimeLabel);
            this.BratevelTabPage.Controls.Add(this.ReplayStartLabel);
            this.BratevelTabPage.Controls.Add(this.ReplayStopLabel);
            this.BratevelTabPage.Controls.Add(this.ReplayButton);
            this.BratevelTabPage.Controls.Add(this.ReplayStopDateTimePicker);
            this.BratevelTabPage.Controls.Add(this.ReplayStartDateTimePicker);
            this.BratevelTabPage.Controls.Add(this.ImportLanguageButton);
            this.BratevelTabPage.Controls.Add(this.CheckLanguageDatabaseButton);
            this.BratevelTabPage.Controls.Add(this.CreateLanguageDatabaseButton);
            this.BratevelTabPage.Controls.Add(this.ClientParametersLabel);
            this.BratevelTabPage.Controls.Add(this.ClientParametersTextBox);
            this.BratevelTabPage.Controls.Add(this.FreezeTextBoxUpdateSwDebugLogCheckBox);
            this.BratevelTabPage.Controls.Add(this.GetModuleInfoButton);
            this.BratevelTabPage.Controls.Add(this.AllowConnectCheckBox);
            this.BratevelTabPage.Controls.Add(this.ClearSwDebugLogButton);
            this.BratevelTabPage.Controls.Add(this.ExportSwDebugLogToFileButton);
            this.BratevelTabPage.Controls.Add(this.CloseFloatingSwDebugLogButton);
            this.BratevelTabPage.Controls.Add(this.FloatingSwDebugLogToFrontButton);
            this.BratevelTabPage.Controls.Add(this.MaskDFConfigFaultButton);
            this.BratevelTabPage.Controls.Add(this.GreenIfSnoozeWhenNoAlarmButton);
            this.BratevelTabPage.Controls.Add(this.OverrideWarningCheckBox);
            this.BratevelTabPage.Controls.Add(this.OverrideCautionCheckBox);
            this.BratevelTabPage.Controls.Add(this.OverrideServerStatesCheckBox);
            this.BratevelTabPage.Controls.Add(this.FakeFlashesButton);
            this.BratevelTabPage.Controls.Add(this.LotsOfClientsButton);
            this.BratevelTabPage.Controls.Add(this.ResetFactoryTimeButton);
            this.BratevelTabPage.Controls.Add(this.ServerVersionButton);
            this.BratevelTabPage.Controls.Add(this.KickAdminButton);
            this.BratevelTabPage.Controls.Add(this.HideBratevelTabButton);
            this.BratevelTabPage.Controls.Add(this.SoftwareDebugTextBox);
            this.BratevelTabPage.Location = new System.Drawing.Point(4, 22);
            this.BratevelTabPage.Name = "BratevelTabPage";
            this.BratevelTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.BratevelTabPage.Size = new System.Drawing.Size(1232, 609);
            this.BratevelTabPage.TabIndex = 3;
            this.BratevelTabPage.Text = "Bratevel";
            //
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ReadbackSourceClientDBRadioButton);
            this.groupBox1.Controls.Add(this.ReadbackSourceClientTextRadioButton);
            this.groupBox1.Controls.Add(this.ReadbackSourceBTD300RawRadioButton);
            this.groupBox1.Location = new System.Drawing.Point(456, 22);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(157, 39);
            this.groupBox1.TabIndex = 74;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Readback Source";
            // 
            // ReadbackSourceClientDBRadioButton
            // 
            this.ReadbackSourceClientDBRadioButton.AutoSize = true;
            this.ReadbackSourceClientDBRadioButton.Location = new System.Drawing.Point(108, 16);
            this.ReadbackSourceClientDBRadioButton.Name = "ReadbackSourceClientDBRadioButton";
            this.ReadbackSourceClientDBRadioButton.Size = new System.Drawing.Size(40, 17);
            this.ReadbackSourceClientDBRadioButton.TabIndex = 2;
            this.ReadbackSourceClientDBRadioButton.TabStop = true;
            this.ReadbackSourceClientDBRadioButton.Text = "DB";
            this.ReadbackSourceClientDBRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReadbackSourceClientTextRadioButton
            // 
            this.ReadbackSourceClientTextRadioButton.AutoSize = true;
            this.ReadbackSourceClientTextRadioButton.Location = new System.Drawing.Point(56, 16);
            this.ReadbackSourceClientTextRadioButton.Name = "ReadbackSourceClientTextRadioButton";
            this.ReadbackSourceClientTextRadioButton.Size = new System.Drawing.Size(46, 17);
            this.ReadbackSourceClientTextRadioButton.TabIndex = 1;
            this.ReadbackSourceClientTextRadioButton.TabStop = true;
            this.ReadbackSourceClientTextRadioButton.Text = "Text";
            this.ReadbackSourceClientTextRadioButton.UseVisualStyleBackColor = true;
            // 
            // ReadbackSourceBTD300RawRadioButton
            // 
            this.ReadbackSourceBTD300RawRadioButton.AutoSize = true;
            this.ReadbackSourceBTD300RawRadioButton.Location = new System.Drawing.Point(3, 16);
            this.ReadbackSourceBTD300RawRadioButton.Name = "ReadbackSourceBTD300RawRadioButton";
            this.ReadbackSourceBTD300RawRadioButton.Size = new System.Drawing.Size(47, 17);
            this.ReadbackSourceBTD300RawRadioButton.TabIndex = 0;
            this.ReadbackSourceBTD300RawRadioButton.TabStop = true;
            this.ReadbackSourceBTD300RawRadioButton.Text = "Raw";
            this.ReadbackSourceBTD300RawRadioButton.UseVisualStyleBackColor = true;
            //
            // GetConfigButton
            // 
            this.GetConfigButton.Location = new System.Drawing.Point(130, 80);
            this.GetConfigButton.Name = "GetConfigButton";
            this.GetConfigButton.Size = new System.Drawing.Size(100, 23);
            this.GetConfigButton.TabIndex = 73;
            this.GetConfigButton.Text = "Get Config";
            this.GetConfigButton.UseVisualStyleBackColor = true;
            this.GetConfigButton.Click += new System.EventHandler(this.GetConfigButton_Click);
            // 
            // GetSiteCharButton
            // 
            this.GetSiteCharButton.Location = new System.Drawing.Point(350, 128);
            this.GetSiteCharButton.Name = "GetSiteCharButton";
            this.GetSiteCharButton.Size = new System.Drawing.Size(100, 23);
            this.GetSiteCharButton.TabIndex = 72;
            this.GetSiteCharButton.Text = "Get Site Char.";
            this.GetSiteCharButton.UseVisualStyleBackColor = true;
            this.GetSiteCharButton.Click += new System.EventHandler(this.GetSiteCharButton_Click);
            // 
            // ShowAntennaCountsCheckBox
            // 
            this.ShowAntennaCountsCheckBox.AutoSize = true;
            this.ShowAntennaCountsCheckBox.Location = new System.Drawing.Point(960, 64);
            this.ShowAntennaCountsCheckBox.Name = "ShowAntennaCountsCheckBox";
            this.ShowAntennaCountsCheckBox.Size = new System.Drawing.Size(202, 17);
            this.ShowAntennaCountsCheckBox.TabIndex = 70;
            this.ShowAntennaCountsCheckBox.Text = "System Status Show Antenna Counts";
            this.ShowAntennaCountsCheckBox.UseVisualStyleBackColor = true;
            this.ShowAntennaCountsCheckBox.CheckedChanged += new System.EventHandler(this.ShowAntennaCountsCheckBox_CheckedChanged);
            // 
            // ShowTerminalMessagesCheckBox
            // 
            this.ShowTerminalMessagesCheckBox.AutoSize = true;
            this.ShowTerminalMessagesCheckBox.Location = new System.Drawing.Point(672, 44);
            this.ShowTerminalMessagesCheckBox.Name = "ShowTerminalMessagesCheckBox";
            this.ShowTerminalMessagesCheckBox.Size = new System.Drawing.Size(147, 17);
            this.ShowTerminalMessagesCheckBox.TabIndex = 69;
            this.ShowTerminalMessagesCheckBox.Text = "Show Terminal Messages";
            this.ShowTerminalMessagesCheckBox.UseVisualStyleBackColor = true;
            this.ShowTerminalMessagesCheckBox.CheckedChanged += new System.EventHandler(this.ShowTerminalMessagesCheckBox_CheckedChanged);
            // 
            // WriteQuickCommandsToIniButton
            // 
            this.WriteQuickCommandsToIniButton.Location = new System.Drawing.Point(130, 104);
            this.WriteQuickCommandsToIniButton.Name = "WriteQuickCommandsToIniButton";
            this.WriteQuickCommandsToIniButton.Size = new System.Drawing.Size(100, 23);
            this.WriteQuickCommandsToIniButton.TabIndex = 68;
            this.WriteQuickCommandsToIniButton.Text = "Write Quick Cmds";
            this.WriteQuickCommandsToIniButton.UseVisualStyleBackColor = true;
            this.WriteQuickCommandsToIniButton.Click += new System.EventHandler(this.WriteQuickCommandsToIniButton_Click);
            // 
            // OverrideAlertCheckBox
            // 
            this.OverrideAlertCheckBox.AutoSize = true;
            this.OverrideAlertCheckBox.Enabled = false;
            this.OverrideAlertCheckBox.Location = new System.Drawing.Point(820, 58);
            this.OverrideAlertCheckBox.Name = "OverrideAlertCheckBox";
            this.OverrideAlertCheckBox.Size = new System.Drawing.Size(90, 17);
            this.OverrideAlertCheckBox.TabIndex = 67;
            this.OverrideAlertCheckBox.Text = "Override Alert";
            this.OverrideAlertCheckBox.UseVisualStyleBackColor = true;
            this.OverrideAlertCheckBox.CheckedChanged += new System.EventHandler(this.OverrideAlertCheckBox_CheckedChanged);
            // 
            // BTDSimulatorButton
            // 
            this.BTDSimulatorButton.Location = new System.Drawing.Point(1079, 80);
            this.BTDSimulatorButton.Name = "BTDSimulatorButton";
            this.BTDSimulatorButton.Size = new System.Drawing.Size(100, 23);
            this.BTDSimulatorButton.TabIndex = 65;
            this.BTDSimulatorButton.Text = "BTD Simulator";
            this.BTDSimulatorButton.UseVisualStyleBackColor = true;
            this.BTDSimulatorButton.Click += new System.EventHandler(this.BTDSimulatorButton_Click);
            // 
            // MiscLanguageOperationButton
            // 
            this.MiscLanguageOperationButton.Location = new System.Drawing.Point(130, 128);
            this.MiscLanguageOperationButton.Name = "MiscLanguageOperationButton";
            this.MiscLanguageOperationButton.Size = new System.Drawing.Size(100, 23);
            this.MiscLanguageOperationButton.TabIndex = 64;
            this.MiscLanguageOperationButton.Text = "Misc Lang Op";
            this.MiscLanguageOperationButton.UseVisualStyleBackColor = true;
            this.MiscLanguageOperationButton.Click += new System.EventHandler(this.MiscLanguageOperationButton_Click);
            // 
            // ClearFlashHistoryButton
            // 
            this.ClearFlashHistoryButton.Location = new System.Drawing.Point(672, 18);
            this.ClearFlashHistoryButton.Name = "ClearFlashHistoryButton";
            this.ClearFlashHistoryButton.Size = new System.Drawing.Size(100, 23);
            this.ClearFlashHistoryButton.TabIndex = 58;
            this.ClearFlashHistoryButton.Text = "Clear Flash Hist";
            this.ClearFlashHistoryButton.UseVisualStyleBackColor = true;
            this.ClearFlashHistoryButton.Click += new System.EventHandler(this.ClearFlashHistoryButton_Click);
            // 
            // ListTagsWithSpacesButton
            // 
            this.ListTagsWithSpacesButton.Location = new System.Drawing.Point(240, 128);
            this.ListTagsWithSpacesButton.Name = "ListTagsWithSpacesButton";
            this.ListTagsWithSpacesButton.Size = new System.Drawing.Size(100, 23);
            this.ListTagsWithSpacesButton.TabIndex = 56;
            this.ListTagsWithSpacesButton.Text = "Tags with Spaces";
            this.ListTagsWithSpacesButton.UseVisualStyleBackColor = true;
            this.ListTagsWithSpacesButton.Click += new System.EventHandler(this.ListTagsWithSpacesButton_Click);
            // 
            // CheckTranslateCallsButton
            // 
            this.CheckTranslateCallsButton.Location = new System.Drawing.Point(20, 128);
            this.CheckTranslateCallsButton.Name = "CheckTranslateCallsButton";
            this.CheckTranslateCallsButton.Size = new System.Drawing.Size(100, 23);
            this.CheckTranslateCallsButton.TabIndex = 55;
            this.CheckTranslateCallsButton.Text = "Check Xlate Calls";
            this.CheckTranslateCallsButton.UseVisualStyleBackColor = true;
            this.CheckTranslateCallsButton.Click += new System.EventHandler(this.CheckTranslateCallsButton_Click);
            // 
            // TempTestButton
            // 
            this.TempTestButton.Location = new System.Drawing.Point(960, 80);
            this.TempTestButton.Name = "TempTestButton";
            this.TempTestButton.Size = new System.Drawing.Size(100, 23);
            this.TempTestButton.TabIndex = 54;
            this.TempTestButton.Text = "Temp Test";
            this.TempTestButton.UseVisualStyleBackColor = true;
            this.TempTestButton.Click += new System.EventHandler(this.TempTestButton_Click);
            // 
            // ResetEEPromToFactoryDefaults
            // 
            this.ResetEEPromToFactoryDefaults.Location = new System.Drawing.Point(240, 80);
            this.ResetEEPromToFactoryDefaults.Name = "ResetEEPromToFactoryDefaults";
            this.ResetEEPromToFactoryDefaults.Size = new System.Drawing.Size(100, 23);
            this.ResetEEPromToFactoryDefaults.TabIndex = 53;
            this.ResetEEPromToFactoryDefaults.Text = "Factory EEProm";
            this.ResetEEPromToFactoryDefaults.UseVisualStyleBackColor = true;
            this.ResetEEPromToFactoryDefaults.Click += new System.EventHandler(this.ResetEEPromToFactoryDefaults_Click);
            // 
            // ResetBTDButton
            // 
            this.ResetBTDButton.Location = new System.Drawing.Point(350, 80);
            this.ResetBTDButton.Name = "ResetBTDButton";
            this.ResetBTDButton.Size = new System.Drawing.Size(100, 23);
            this.ResetBTDButton.TabIndex = 52;
            this.ResetBTDButton.Text = "Reset BTD";
            this.ResetBTDButton.UseVisualStyleBackColor = true;
            this.ResetBTDButton.Click += new System.EventHandler(this.ResetBTDButton_Click);
            // 
            // ReplaySpeedGroupBox
            // 
            this.ReplaySpeedGroupBox.Controls.Add(this.ReplaySpeedx3600RadioButton);
            this.ReplaySpeedGroupBox.Controls.Add(this.ReplaySpeedx0RadioButton);
            this.ReplaySpeedGroupBox.Controls.Add(this.ReplaySpeedx600RadioButton);
            this.ReplaySpeedGroupBox.Controls.Add(this.ReplaySpeedx60RadioButton);
            this.ReplaySpeedGroupBox.Controls.Add(this.ReplaySpeedx10RadioButton);
            this.ReplaySpeedGroupBox.Controls.Add(this.ReplaySpeedx1RadioButton);
            this.ReplaySpeedGroupBox.Location = new System.Drawing.Point(850, 107);
            this.ReplaySpeedGroupBox.Name = "ReplaySpeedGroupBox";
            this.ReplaySpeedGroupBox.Size = new System.Drawing.Size(296, 39);
            this.ReplaySpeedGroupBox.TabIndex = 51;
            this.ReplaySpeedGroupBox.TabStop = false;
            this.ReplaySpeedGroupBox.Text = "Replay Speed";
            // 
            // ReplaySpeedx3600RadioButton
            // 
            this.ReplaySpeedx3600RadioButton.AutoSize = true;
            this.ReplaySpeedx3600RadioButton.Location = new System.Drawing.Point(238, 16);
            this.ReplaySpeedx3600RadioButton.Name = "ReplaySpeedx3600RadioButton";
            this.ReplaySpeedx3600RadioButton.Size = new System.Drawing.Size(54, 17);
            this.ReplaySpeedx3600RadioButton.TabIndex = 5;
            this.ReplaySpeedx3600RadioButton.Text = "x3600";
            this.ReplaySpeedx3600RadioButton.UseVisualStyleBackColor = true;
            this.ReplaySpeedx3600RadioButton.CheckedChanged += new System.EventHandler(this.ReplaySpeedx3600RadioButton_CheckedChanged);
            // 
            // ReplaySpeedx0RadioButton
            // 
            this.ReplaySpeedx0RadioButton.AutoSize = true;
            this.ReplaySpeedx0RadioButton.Location = new System.Drawing.Point(8, 16);
            this.ReplaySpeedx0RadioButton.Name = "ReplaySpeedx0RadioButton";
            this.ReplaySpeedx0RadioButton.Size = new System.Drawing.Size(55, 17);
            this.ReplaySpeedx0RadioButton.TabIndex = 4;
            this.ReplaySpeedx0RadioButton.Text = "Pause";
            this.ReplaySpeedx0RadioButton.UseVisualStyleBackColor = true;
            this.ReplaySpeedx0RadioButton.CheckedChanged += new System.EventHandler(this.ReplaySpeedx0RadioButton_CheckedChanged);
            // 
            // ReplaySpeedx600RadioButton
            // 
            this.ReplaySpeedx600RadioButton.AutoSize = true;
            this.ReplaySpeedx600RadioButton.Location = new System.Drawing.Point(189, 16);
            this.ReplaySpeedx600RadioButton.Name = "ReplaySpeedx600RadioButton";
            this.ReplaySpeedx600RadioButton.Size = new System.Drawing.Size(48, 17);
            this.ReplaySpeedx600RadioButton.TabIndex = 3;
            this.ReplaySpeedx600RadioButton.Text = "x600";
            this.ReplaySpeedx600RadioButton.UseVisualStyleBackColor = true;
            this.ReplaySpeedx600RadioButton.CheckedChanged += new System.EventHandler(this.ReplaySpeedx600RadioButton_CheckedChanged);
            // 
            // ReplaySpeedx60RadioButton
            // 
            this.ReplaySpeedx60RadioButton.AutoSize = true;
            this.ReplaySpeedx60RadioButton.Location = new System.Drawing.Point(147, 16);
            this.ReplaySpeedx60RadioButton.Name = "ReplaySpeedx60RadioButton";
            this.ReplaySpeedx60RadioButton.Size = new System.Drawing.Size(42, 17);
            this.ReplaySpeedx60RadioButton.TabIndex = 2;
            this.ReplaySpeedx60RadioButton.Text = "x60";
            this.ReplaySpeedx60RadioButton.UseVisualStyleBackColor = true;
            this.ReplaySpeedx60RadioButton.CheckedChanged += new System.EventHandler(this.ReplaySpeedx60RadioButton_CheckedChanged);
            // 
            // ReplaySpeedx10RadioButton
            // 
            this.ReplaySpeedx10RadioButton.AutoSize = true;
            this.ReplaySpeedx10RadioButton.Location = new System.Drawing.Point(105, 16);
            this.ReplaySpeedx10RadioButton.Name = "ReplaySpeedx10RadioButton";
            this.ReplaySpeedx10RadioButton.Size = new System.Drawing.Size(42, 17);
            this.ReplaySpeedx10RadioButton.TabIndex = 1;
            this.ReplaySpeedx10RadioButton.Text = "x10";
            this.ReplaySpeedx10RadioButton.UseVisualStyleBackColor = true;
            this.ReplaySpeedx10RadioButton.CheckedChanged += new System.EventHandler(this.ReplaySpeedx10RadioButton_CheckedChanged);
            // 
            // ReplaySpeedx1RadioButton
            // 
            this.ReplaySpeedx1RadioButton.AutoSize = true;
            this.ReplaySpeedx1RadioButton.Checked = true;
            this.ReplaySpeedx1RadioButton.Location = new System.Drawing.Point(63, 16);
            this.ReplaySpeedx1RadioButton.Name = "ReplaySpeedx1RadioButton";
            this.ReplaySpeedx1RadioButton.Size = new System.Drawing.Size(36, 17);
            this.ReplaySpeedx1RadioButton.TabIndex = 0;
            this.ReplaySpeedx1RadioButton.TabStop = true;
            this.ReplaySpeedx1RadioButton.Text = "x1";
            this.ReplaySpeedx1RadioButton.UseVisualStyleBackColor = true;
            this.ReplaySpeedx1RadioButton.CheckedChanged += new System.EventHandler(this.ReplaySpeedx1RadioButton_CheckedChanged);
            // 
            // ReplayTimeLabel
            // 
            this.ReplayTimeLabel.AutoSize = true;
            this.ReplayTimeLabel.ForeColor = System.Drawing.Color.Coral;
            this.ReplayTimeLabel.Location = new System.Drawing.Point(768, 115);
            this.ReplayTimeLabel.Name = "ReplayTimeLabel";
            this.ReplayTimeLabel.Size = new System.Drawing.Size(66, 13);
            this.ReplayTimeLabel.TabIndex = 50;
            this.ReplayTimeLabel.Text = "Replay Time";
            this.ReplayTimeLabel.Visible = false;
            // 
            // ReplayStartLabel
            // 
            this.ReplayStartLabel.AutoSize = true;
            this.ReplayStartLabel.Location = new System.Drawing.Point(457, 115);
            this.ReplayStartLabel.Name = "ReplayStartLabel";
            this.ReplayStartLabel.Size = new System.Drawing.Size(29, 13);
            this.ReplayStartLabel.TabIndex = 48;
            this.ReplayStartLabel.Text = "Start";
            // 
            // ReplayStopLabel
            // 
            this.ReplayStopLabel.AutoSize = true;
            this.ReplayStopLabel.Location = new System.Drawing.Point(637, 115);
            this.ReplayStopLabel.Name = "ReplayStopLabel";
            this.ReplayStopLabel.Size = new System.Drawing.Size(29, 13);
            this.ReplayStopLabel.TabIndex = 47;
            this.ReplayStopLabel.Text = "Stop";
            // 
            // ReplayButton
            // 
            this.ReplayButton.Location = new System.Drawing.Point(350, 104);
            this.ReplayButton.Name = "ReplayButton";
            this.ReplayButton.Size = new System.Drawing.Size(100, 23);
            this.ReplayButton.TabIndex = 46;
            this.ReplayButton.Text = "Replay";
            this.ReplayButton.UseVisualStyleBackColor = true;
            this.ReplayButton.Click += new System.EventHandler(this.ReplayButton_Click);
            // 
            // ReplayStopDateTimePicker
            // 
            this.ReplayStopDateTimePicker.CustomFormat = "";
            this.ReplayStopDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ReplayStopDateTimePicker.Location = new System.Drawing.Point(672, 113);
            this.ReplayStopDateTimePicker.Name = "ReplayStopDateTimePicker";
            this.ReplayStopDateTimePicker.ShowCheckBox = true;
            this.ReplayStopDateTimePicker.ShowUpDown = true;
            this.ReplayStopDateTimePicker.Size = new System.Drawing.Size(90, 20);
            this.ReplayStopDateTimePicker.TabIndex = 45;
            this.ReplayStopDateTimePicker.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            // 
            // ReplayStartDateTimePicker
            // 
            this.ReplayStartDateTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.ReplayStartDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ReplayStartDateTimePicker.Location = new System.Drawing.Point(492, 113);
            this.ReplayStartDateTimePicker.Name = "ReplayStartDateTimePicker";
            this.ReplayStartDateTimePicker.Size = new System.Drawing.Size(138, 20);
            this.ReplayStartDateTimePicker.TabIndex = 44;
            // 
            // ImportLanguageButton
            // 
            this.ImportLanguageButton.Location = new System.Drawing.Point(240, 104);
            this.ImportLanguageButton.Name = "ImportLanguageButton";
            this.ImportLanguageButton.Size = new System.Drawing.Size(100, 23);
            this.ImportLanguageButton.TabIndex = 42;
            this.ImportLanguageButton.Text = "Import Language";
            this.ImportLanguageButton.UseVisualStyleBackColor = true;
            this.ImportLanguageButton.Click += new System.EventHandler(this.ImportLanguageButton_Click);
            // 
            // CheckLanguageDatabaseButton
            // 
            this.CheckLanguageDatabaseButton.Location = new System.Drawing.Point(20, 104);
            this.CheckLanguageDatabaseButton.Name = "CheckLanguageDatabaseButton";
            this.CheckLanguageDatabaseButton.Size = new System.Drawing.Size(100, 23);
            this.CheckLanguageDatabaseButton.TabIndex = 41;
            this.CheckLanguageDatabaseButton.Text = "Check Lang DB";
            this.CheckLanguageDatabaseButton.UseVisualStyleBackColor = true;
            this.CheckLanguageDatabaseButton.Click += new System.EventHandler(this.CheckLanguageDatabaseButton_Click);
            // 
            // CreateLanguageDatabaseButton
            // 
            this.CreateLanguageDatabaseButton.Location = new System.Drawing.Point(20, 80);
            this.CreateLanguageDatabaseButton.Name = "CreateLanguageDatabaseButton";
            this.CreateLanguageDatabaseButton.Size = new System.Drawing.Size(100, 23);
            this.CreateLanguageDatabaseButton.TabIndex = 40;
            this.CreateLanguageDatabaseButton.Text = "Create Lang DB";
            this.CreateLanguageDatabaseButton.UseVisualStyleBackColor = true;
            this.CreateLanguageDatabaseButton.Click += new System.EventHandler(this.CreateLanguageDatabaseButton_Click);
            // 
            // ClientParametersLabel
            // 
            this.ClientParametersLabel.AutoSize = true;
            this.ClientParametersLabel.Location = new System.Drawing.Point(347, 6);
            this.ClientParametersLabel.Name = "ClientParametersLabel";
            this.ClientParametersLabel.Size = new System.Drawing.Size(141, 13);
            this.ClientParametersLabel.TabIndex = 38;
            this.ClientParametersLabel.Text = "Clients, Messengers, Admins";
            // 
            // ClientParametersTextBox
            // 
            this.ClientParametersTextBox.Location = new System.Drawing.Point(350, 22);
            this.ClientParametersTextBox.Name = "ClientParametersTextBox";
            this.ClientParametersTextBox.Size = new System.Drawing.Size(100, 20);
            this.ClientParametersTextBox.TabIndex = 37;
            // 
            // FreezeTextBoxUpdateSwDebugLogCheckBox
            // 
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.AutoSize = true;
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.Location = new System.Drawing.Point(660, 564);
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.Name = "FreezeTextBoxUpdateSwDebugLogCheckBox";
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.Size = new System.Drawing.Size(117, 17);
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.TabIndex = 36;
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.Text = "Freeze Log Update";
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.UseVisualStyleBackColor = true;
            this.FreezeTextBoxUpdateSwDebugLogCheckBox.CheckedChanged += new System.EventHandler(this.FreezeTextBoxUpdateSwDebugLogCheckBox_CheckedChanged);
            // 
            // GetModuleInfoButton
            // 
            this.GetModuleInfoButton.Location = new System.Drawing.Point(20, 50);
            this.GetModuleInfoButton.Name = "GetModuleInfoButton";
            this.GetModuleInfoButton.Size = new System.Drawing.Size(100, 23);
            this.GetModuleInfoButton.TabIndex = 35;
            this.GetModuleInfoButton.Text = "Get Module Info";
            this.GetModuleInfoButton.UseVisualStyleBackColor = true;
            this.GetModuleInfoButton.Click += new System.EventHandler(this.GetModuleInfoButton_Click);
            // 
            // AllowConnectCheckBox
            // 
            this.AllowConnectCheckBox.AutoSize = true;
            this.AllowConnectCheckBox.Checked = true;
            this.AllowConnectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllowConnectCheckBox.Location = new System.Drawing.Point(820, 24);
            this.AllowConnectCheckBox.Name = "AllowConnectCheckBox";
            this.AllowConnectCheckBox.Size = new System.Drawing.Size(94, 17);
            this.AllowConnectCheckBox.TabIndex = 34;
            this.AllowConnectCheckBox.Text = "Allow Connect";
            this.AllowConnectCheckBox.UseVisualStyleBackColor = true;
            this.AllowConnectCheckBox.CheckedChanged += new System.EventHandler(this.AllowConnectCheckBox_CheckedChanged);
            // 
            // ClearSwDebugLogButton
            // 
            this.ClearSwDebugLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ClearSwDebugLogButton.Location = new System.Drawing.Point(20, 560);
            this.ClearSwDebugLogButton.Name = "ClearSwDebugLogButton";
            this.ClearSwDebugLogButton.Size = new System.Drawing.Size(140, 23);
            this.ClearSwDebugLogButton.TabIndex = 33;
            this.ClearSwDebugLogButton.Text = "Clear";
            this.ClearSwDebugLogButton.UseVisualStyleBackColor = true;
            this.ClearSwDebugLogButton.Click += new System.EventHandler(this.ClearSwDebugLogButton_Click);
            // 
            // ExportSwDebugLogToFileButton
            // 
            this.ExportSwDebugLogToFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ExportSwDebugLogToFileButton.Location = new System.Drawing.Point(180, 560);
            this.ExportSwDebugLogToFileButton.Name = "ExportSwDebugLogToFileButton";
            this.ExportSwDebugLogToFileButton.Size = new System.Drawing.Size(140, 23);
            this.ExportSwDebugLogToFileButton.TabIndex = 32;
            this.ExportSwDebugLogToFileButton.Text = "Export To File";
            this.ExportSwDebugLogToFileButton.UseVisualStyleBackColor = true;
            this.ExportSwDebugLogToFileButton.Click += new System.EventHandler(this.ExportSwDebugLogToFileButton_Click);
            // 
            // CloseFloatingSwDebugLogButton
            // 
            this.CloseFloatingSwDebugLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CloseFloatingSwDebugLogButton.Location = new System.Drawing.Point(500, 560);
            this.CloseFloatingSwDebugLogButton.Name = "CloseFloatingSwDebugLogButton";
            this.CloseFloatingSwDebugLogButton.Size = new System.Drawing.Size(140, 23);
            this.CloseFloatingSwDebugLogButton.TabIndex = 31;
            this.CloseFloatingSwDebugLogButton.Text = "Close Floating Log";
            this.CloseFloatingSwDebugLogButton.UseVisualStyleBackColor = true;
        }
    }
}
