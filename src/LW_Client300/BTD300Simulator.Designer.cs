namespace LW_Client300
{
    partial class BTD300Simulator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SendFlashMessageButton = new System.Windows.Forms.Button();
            this.Flash0GroupBox = new System.Windows.Forms.GroupBox();
            this.Flash0EnableCheckBox = new System.Windows.Forms.CheckBox();
            this.Flash0DistanceGroupBox = new System.Windows.Forms.GroupBox();
            this.Flash0DistCentreRadioButton = new System.Windows.Forms.CheckBox();
            this.Flash0DistRandomRadioButton = new System.Windows.Forms.CheckBox();
            this.Flash0DistIncRadioButton = new System.Windows.Forms.CheckBox();
            this.Flash0Dist1RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dist3RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dist2RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dist0RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0DirectionGroupBox = new System.Windows.Forms.GroupBox();
            this.Flash0DirNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0DirRandomCheckBox = new System.Windows.Forms.CheckBox();
            this.Flash0DirIncCheckBox = new System.Windows.Forms.CheckBox();
            this.Flash0Dir3RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir2RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir1RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir6RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir4RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir5RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir7RadioButton = new System.Windows.Forms.RadioButton();
            this.Flash0Dir0RadioButton = new System.Windows.Forms.RadioButton();
            this.StrongElectricFieldCheckBox = new System.Windows.Forms.CheckBox();
            this.ChargedRainCheckBox = new System.Windows.Forms.CheckBox();
            this.StrongElectricFieldAndChargedRainCheckBox = new System.Windows.Forms.CheckBox();
            this.PersistenceUnitsGroupBox = new System.Windows.Forms.GroupBox();
            this.PersistenceUnitsReadMeButton = new System.Windows.Forms.Button();
            this.PersistenceUnitsSecondsRadioButton = new System.Windows.Forms.RadioButton();
            this.PersistenceUnits6SecondsRadioButton = new System.Windows.Forms.RadioButton();
            this.PersistenceUnits10SecondsRadioButton = new System.Windows.Forms.RadioButton();
            this.PersistenceUnitsMinutesRadioButton = new System.Windows.Forms.RadioButton();
            this.SoundRepeat10sCheckBox = new System.Windows.Forms.CheckBox();
            this.SelftestFlagsLabel = new System.Windows.Forms.Label();
            this.SelftestFlagsTextBox = new System.Windows.Forms.TextBox();
            this.OverrideBTDFlagsCheckBox = new System.Windows.Forms.CheckBox();
            this.MessageTypeTabControl = new System.Windows.Forms.TabControl();
            this.FlashMessageTabPage = new System.Windows.Forms.TabPage();
            this.SelftestMessageTabPage = new System.Windows.Forms.TabPage();
            this.DFStatusFlagsTextBox = new System.Windows.Forms.TextBox();
            this.StatusFlags2TextBox = new System.Windows.Forms.TextBox();
            this.StatusFlagsTextBox = new System.Windows.Forms.TextBox();
            this.FPGAStatusTextBox = new System.Windows.Forms.TextBox();
            this.VoltMinus5RailmvTextBox = new System.Windows.Forms.TextBox();
            this.VoltPlus5RailmvTextBox = new System.Windows.Forms.TextBox();
            this.Volt1p2RailmvTextBox = new System.Windows.Forms.TextBox();
            this.Volt2p5RailmvTextBox = new System.Windows.Forms.TextBox();
            this.DFStatusFlagsLabel = new System.Windows.Forms.Label();
            this.StatusFlags2Label = new System.Windows.Forms.Label();
            this.StatusFlagsLabel = new System.Windows.Forms.Label();
            this.FPGAStatusLabel = new System.Windows.Forms.Label();
            this.VoltMinus5RailmvLabel = new System.Windows.Forms.Label();
            this.VoltPlus5RailmvLabel = new System.Windows.Forms.Label();
            this.Volt1p2RailmvLabel = new System.Windows.Forms.Label();
            this.Volt2p5RailmvLabel = new System.Windows.Forms.Label();
            this.OperatingModeSamplingCheckBox = new System.Windows.Forms.CheckBox();
            this.SendSelftestMessageButton = new System.Windows.Forms.Button();
            this.FlashOnMapClickCheckBox = new System.Windows.Forms.CheckBox();
            this.SecondaryFailureCountTextBox = new System.Windows.Forms.TextBox();
            this.PrimaryFailureCountTextBox = new System.Windows.Forms.TextBox();
            this.TertiarySaturationCountTextBox = new System.Windows.Forms.TextBox();
            this.SecondarySaturationCountTextBox = new System.Windows.Forms.TextBox();
            this.PrimarySaturationCountTextBox = new System.Windows.Forms.TextBox();
            this.TertiaryLeakageCurrentMaTextBox = new System.Windows.Forms.TextBox();
            this.SecondaryLeakageCurrentMaTextBox = new System.Windows.Forms.TextBox();
            this.PrimaryLeakageCurrentMaTextBox = new System.Windows.Forms.TextBox();
            this.SecondaryFailureCountLabel = new System.Windows.Forms.Label();
            this.PrimaryFailureCountLabel = new System.Windows.Forms.Label();
            this.TertiarySaturationCountLabel = new System.Windows.Forms.Label();
            this.SecondarySaturationCountLabel = new System.Windows.Forms.Label();
            this.PrimarySaturationCountLabel = new System.Windows.Forms.Label();
            this.TertiaryLeakageCurrentMaLabel = new System.Windows.Forms.Label();
            this.SecondaryLeakageCurrentMaLabel = new System.Windows.Forms.Label();
            this.PrimaryLeakageCurrentMaLabel = new System.Windows.Forms.Label();
            this.TertiaryFailureCountTextBox = new System.Windows.Forms.TextBox();
            this.TertiaryFailureCountLabel = new System.Windows.Forms.Label();
            this.Flash0GroupBox.SuspendLayout();
            this.Flash0DistanceGroupBox.SuspendLayout();
            this.Flash0DirectionGroupBox.SuspendLayout();
            this.PersistenceUnitsGroupBox.SuspendLayout();
            this.MessageTypeTabControl.SuspendLayout();
            this.FlashMessageTabPage.SuspendLayout();
            this.SelftestMessageTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // SendFlashMessageButton
            // 
            this.SendFlashMessageButton.Location = new System.Drawing.Point(12, 10);
            this.SendFlashMessageButton.Name = "SendFlashMessageButton";
            this.SendFlashMessageButton.Size = new System.Drawing.Size(114, 23);
            this.SendFlashMessageButton.TabIndex = 0;
            this.SendFlashMessageButton.Text = "Send Flash Message";
            this.SendFlashMessageButton.UseVisualStyleBackColor = true;
            this.SendFlashMessageButton.Click += new System.EventHandler(this.SendFlashMessageButton_Click);
            // 
            // Flash0GroupBox
            // 
            this.Flash0GroupBox.Controls.Add(this.Flash0EnableCheckBox);
            this.Flash0GroupBox.Controls.Add(this.Flash0DistanceGroupBox);
            this.Flash0GroupBox.Controls.Add(this.Flash0DirectionGroupBox);
            this.Flash0GroupBox.Location = new System.Drawing.Point(6, 6);
            this.Flash0GroupBox.Name = "Flash0GroupBox";
            this.Flash0GroupBox.Size = new System.Drawing.Size(543, 127);
            this.Flash0GroupBox.TabIndex = 0;
            this.Flash0GroupBox.TabStop = false;
            this.Flash0GroupBox.Text = "Flash 0";
            // 
            // Flash0EnableCheckBox
            // 
            this.Flash0EnableCheckBox.AutoSize = true;
            this.Flash0EnableCheckBox.Location = new System.Drawing.Point(13, 15);
            this.Flash0EnableCheckBox.Name = "Flash0EnableCheckBox";
            this.Flash0EnableCheckBox.Size = new System.Drawing.Size(59, 17);
            this.Flash0EnableCheckBox.TabIndex = 0;
            this.Flash0EnableCheckBox.Text = "Enable";
            this.Flash0EnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // Flash0DistanceGroupBox
            // 
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0DistCentreRadioButton);
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0DistRandomRadioButton);
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0DistIncRadioButton);
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0Dist1RadioButton);
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0Dist3RadioButton);
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0Dist2RadioButton);
            this.Flash0DistanceGroupBox.Controls.Add(this.Flash0Dist0RadioButton);
            this.Flash0DistanceGroupBox.Location = new System.Drawing.Point(13, 76);
            this.Flash0DistanceGroupBox.Name = "Flash0DistanceGroupBox";
            this.Flash0DistanceGroupBox.Size = new System.Drawing.Size(517, 43);
            this.Flash0DistanceGroupBox.TabIndex = 2;
            this.Flash0DistanceGroupBox.TabStop = false;
            this.Flash0DistanceGroupBox.Text = "Distance";
            // 
            // Flash0DistCentreRadioButton
            // 
            this.Flash0DistCentreRadioButton.AutoSize = true;
            this.Flash0DistCentreRadioButton.Location = new System.Drawing.Point(408, 17);
            this.Flash0DistCentreRadioButton.Name = "Flash0DistCentreRadioButton";
            this.Flash0DistCentreRadioButton.Size = new System.Drawing.Size(57, 17);
            this.Flash0DistCentreRadioButton.TabIndex = 6;
            this.Flash0DistCentreRadioButton.Text = "Centre";
            this.Flash0DistCentreRadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0DistRandomRadioButton
            // 
            this.Flash0DistRandomRadioButton.AutoSize = true;
            this.Flash0DistRandomRadioButton.Location = new System.Drawing.Point(336, 17);
            this.Flash0DistRandomRadioButton.Name = "Flash0DistRandomRadioButton";
            this.Flash0DistRandomRadioButton.Size = new System.Drawing.Size(66, 17);
            this.Flash0DistRandomRadioButton.TabIndex = 5;
            this.Flash0DistRandomRadioButton.Text = "Random";
            this.Flash0DistRandomRadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0DistIncRadioButton
            // 
            this.Flash0DistIncRadioButton.AutoSize = true;
            this.Flash0DistIncRadioButton.Location = new System.Drawing.Point(289, 17);
            this.Flash0DistIncRadioButton.Name = "Flash0DistIncRadioButton";
            this.Flash0DistIncRadioButton.Size = new System.Drawing.Size(41, 17);
            this.Flash0DistIncRadioButton.TabIndex = 4;
            this.Flash0DistIncRadioButton.Text = "Inc";
            this.Flash0DistIncRadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dist1RadioButton
            // 
            this.Flash0Dist1RadioButton.AutoSize = true;
            this.Flash0Dist1RadioButton.Location = new System.Drawing.Point(88, 16);
            this.Flash0Dist1RadioButton.Name = "Flash0Dist1RadioButton";
            this.Flash0Dist1RadioButton.Size = new System.Drawing.Size(58, 17);
            this.Flash0Dist1RadioButton.TabIndex = 1;
            this.Flash0Dist1RadioButton.TabStop = true;
            this.Flash0Dist1RadioButton.Text = "Vicinity";
            this.Flash0Dist1RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dist3RadioButton
            // 
            this.Flash0Dist3RadioButton.AutoSize = true;
            this.Flash0Dist3RadioButton.Location = new System.Drawing.Point(222, 16);
            this.Flash0Dist3RadioButton.Name = "Flash0Dist3RadioButton";
            this.Flash0Dist3RadioButton.Size = new System.Drawing.Size(61, 17);
            this.Flash0Dist3RadioButton.TabIndex = 3;
            this.Flash0Dist3RadioButton.TabStop = true;
            this.Flash0Dist3RadioButton.Text = "Far Dist";
            this.Flash0Dist3RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dist2RadioButton
            // 
            this.Flash0Dist2RadioButton.AutoSize = true;
            this.Flash0Dist2RadioButton.Location = new System.Drawing.Point(151, 16);
            this.Flash0Dist2RadioButton.Name = "Flash0Dist2RadioButton";
            this.Flash0Dist2RadioButton.Size = new System.Drawing.Size(69, 17);
            this.Flash0Dist2RadioButton.TabIndex = 2;
            this.Flash0Dist2RadioButton.TabStop = true;
            this.Flash0Dist2RadioButton.Text = "Near Dist";
            this.Flash0Dist2RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dist0RadioButton
            // 
            this.Flash0Dist0RadioButton.AutoSize = true;
            this.Flash0Dist0RadioButton.Location = new System.Drawing.Point(10, 16);
            this.Flash0Dist0RadioButton.Name = "Flash0Dist0RadioButton";
            this.Flash0Dist0RadioButton.Size = new System.Drawing.Size(72, 17);
            this.Flash0Dist0RadioButton.TabIndex = 0;
            this.Flash0Dist0RadioButton.TabStop = true;
            this.Flash0Dist0RadioButton.Text = "Overhead";
            this.Flash0Dist0RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0DirectionGroupBox
            // 
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0DirNoneRadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0DirRandomCheckBox);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0DirIncCheckBox);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir3RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir2RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir1RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir6RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir4RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir5RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir7RadioButton);
            this.Flash0DirectionGroupBox.Controls.Add(this.Flash0Dir0RadioButton);
            this.Flash0DirectionGroupBox.Location = new System.Drawing.Point(14, 34);
            this.Flash0DirectionGroupBox.Name = "Flash0DirectionGroupBox";
            this.Flash0DirectionGroupBox.Size = new System.Drawing.Size(516, 39);
            this.Flash0DirectionGroupBox.TabIndex = 1;
            this.Flash0DirectionGroupBox.TabStop = false;
            this.Flash0DirectionGroupBox.Text = "Direction";
            // 
            // Flash0DirNoneRadioButton
            // 
            this.Flash0DirNoneRadioButton.AutoSize = true;
            this.Flash0DirNoneRadioButton.Location = new System.Drawing.Point(342, 17);
            this.Flash0DirNoneRadioButton.Name = "Flash0DirNoneRadioButton";
            this.Flash0DirNoneRadioButton.Size = new System.Drawing.Size(51, 17);
            this.Flash0DirNoneRadioButton.TabIndex = 8;
            this.Flash0DirNoneRadioButton.TabStop = true;
            this.Flash0DirNoneRadioButton.Text = "None";
            this.Flash0DirNoneRadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0DirRandomCheckBox
            // 
            this.Flash0DirRandomCheckBox.AutoSize = true;
            this.Flash0DirRandomCheckBox.Location = new System.Drawing.Point(445, 17);
            this.Flash0DirRandomCheckBox.Name = "Flash0DirRandomCheckBox";
            this.Flash0DirRandomCheckBox.Size = new System.Drawing.Size(66, 17);
            this.Flash0DirRandomCheckBox.TabIndex = 10;
            this.Flash0DirRandomCheckBox.Text = "Random";
            this.Flash0DirRandomCheckBox.UseVisualStyleBackColor = true;
            // 
            // Flash0DirIncCheckBox
            // 
            this.Flash0DirIncCheckBox.AutoSize = true;
            this.Flash0DirIncCheckBox.Location = new System.Drawing.Point(398, 17);
            this.Flash0DirIncCheckBox.Name = "Flash0DirIncCheckBox";
            this.Flash0DirIncCheckBox.Size = new System.Drawing.Size(41, 17);
            this.Flash0DirIncCheckBox.TabIndex = 9;
            this.Flash0DirIncCheckBox.Text = "Inc";
            this.Flash0DirIncCheckBox.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir3RadioButton
            // 
            this.Flash0Dir3RadioButton.AutoSize = true;
            this.Flash0Dir3RadioButton.Location = new System.Drawing.Point(127, 16);
            this.Flash0Dir3RadioButton.Name = "Flash0Dir3RadioButton";
            this.Flash0Dir3RadioButton.Size = new System.Drawing.Size(39, 17);
            this.Flash0Dir3RadioButton.TabIndex = 3;
            this.Flash0Dir3RadioButton.TabStop = true;
            this.Flash0Dir3RadioButton.Text = "SE";
            this.Flash0Dir3RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir2RadioButton
            // 
            this.Flash0Dir2RadioButton.AutoSize = true;
            this.Flash0Dir2RadioButton.Location = new System.Drawing.Point(91, 16);
            this.Flash0Dir2RadioButton.Name = "Flash0Dir2RadioButton";
            this.Flash0Dir2RadioButton.Size = new System.Drawing.Size(32, 17);
            this.Flash0Dir2RadioButton.TabIndex = 2;
            this.Flash0Dir2RadioButton.TabStop = true;
            this.Flash0Dir2RadioButton.Text = "E";
            this.Flash0Dir2RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir1RadioButton
            // 
            this.Flash0Dir1RadioButton.AutoSize = true;
            this.Flash0Dir1RadioButton.Location = new System.Drawing.Point(47, 16);
            this.Flash0Dir1RadioButton.Name = "Flash0Dir1RadioButton";
            this.Flash0Dir1RadioButton.Size = new System.Drawing.Size(40, 17);
            this.Flash0Dir1RadioButton.TabIndex = 1;
            this.Flash0Dir1RadioButton.TabStop = true;
            this.Flash0Dir1RadioButton.Text = "NE";
            this.Flash0Dir1RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir6RadioButton
            // 
            this.Flash0Dir6RadioButton.AutoSize = true;
            this.Flash0Dir6RadioButton.Location = new System.Drawing.Point(253, 16);
            this.Flash0Dir6RadioButton.Name = "Flash0Dir6RadioButton";
            this.Flash0Dir6RadioButton.Size = new System.Drawing.Size(36, 17);
            this.Flash0Dir6RadioButton.TabIndex = 6;
            this.Flash0Dir6RadioButton.TabStop = true;
            this.Flash0Dir6RadioButton.Text = "W";
            this.Flash0Dir6RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir4RadioButton
            // 
            this.Flash0Dir4RadioButton.AutoSize = true;
            this.Flash0Dir4RadioButton.Location = new System.Drawing.Point(170, 17);
            this.Flash0Dir4RadioButton.Name = "Flash0Dir4RadioButton";
            this.Flash0Dir4RadioButton.Size = new System.Drawing.Size(32, 17);
            this.Flash0Dir4RadioButton.TabIndex = 4;
            this.Flash0Dir4RadioButton.TabStop = true;
            this.Flash0Dir4RadioButton.Text = "S";
            this.Flash0Dir4RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir5RadioButton
            // 
            this.Flash0Dir5RadioButton.AutoSize = true;
            this.Flash0Dir5RadioButton.Location = new System.Drawing.Point(206, 16);
            this.Flash0Dir5RadioButton.Name = "Flash0Dir5RadioButton";
            this.Flash0Dir5RadioButton.Size = new System.Drawing.Size(43, 17);
            this.Flash0Dir5RadioButton.TabIndex = 5;
            this.Flash0Dir5RadioButton.TabStop = true;
            this.Flash0Dir5RadioButton.Text = "SW";
            this.Flash0Dir5RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir7RadioButton
            // 
            this.Flash0Dir7RadioButton.AutoSize = true;
            this.Flash0Dir7RadioButton.Location = new System.Drawing.Point(293, 17);
            this.Flash0Dir7RadioButton.Name = "Flash0Dir7RadioButton";
            this.Flash0Dir7RadioButton.Size = new System.Drawing.Size(44, 17);
            this.Flash0Dir7RadioButton.TabIndex = 7;
            this.Flash0Dir7RadioButton.TabStop = true;
            this.Flash0Dir7RadioButton.Text = "NW";
            this.Flash0Dir7RadioButton.UseVisualStyleBackColor = true;
            // 
            // Flash0Dir0RadioButton
            // 
            this.Flash0Dir0RadioButton.AutoSize = true;
            this.Flash0Dir0RadioButton.Location = new System.Drawing.Point(10, 16);
            this.Flash0Dir0RadioButton.Name = "Flash0Dir0RadioButton";
            this.Flash0Dir0RadioButton.Size = new System.Drawing.Size(33, 17);
            this.Flash0Dir0RadioButton.TabIndex = 0;
            this.Flash0Dir0RadioButton.TabStop = true;
            this.Flash0Dir0RadioButton.Text = "N";
            this.Flash0Dir0RadioButton.UseVisualStyleBackColor = true;
            // 
            // StrongElectricFieldCheckBox
            // 
            this.StrongElectricFieldCheckBox.AutoSize = true;
            this.StrongElectricFieldCheckBox.Location = new System.Drawing.Point(12, 67);
            this.StrongElectricFieldCheckBox.Name = "StrongElectricFieldCheckBox";
            this.StrongElectricFieldCheckBox.Size = new System.Drawing.Size(106, 17);
            this.StrongElectricFieldCheckBox.TabIndex = 2;
            this.StrongElectricFieldCheckBox.Text = "Strong Elec Field";
            this.StrongElectricFieldCheckBox.UseVisualStyleBackColor = true;
            // 
            // ChargedRainCheckBox
            // 
            this.ChargedRainCheckBox.AutoSize = true;
            this.ChargedRainCheckBox.Location = new System.Drawing.Point(12, 90);
            this.ChargedRainCheckBox.Name = "ChargedRainCheckBox";
            this.ChargedRainCheckBox.Size = new System.Drawing.Size(91, 17);
            this.ChargedRainCheckBox.TabIndex = 3;
            this.ChargedRainCheckBox.Text = "Charged Rain";
            this.ChargedRainCheckBox.UseVisualStyleBackColor = true;
            // 
            // StrongElectricFieldAndChargedRainCheckBox
            // 
            this.StrongElectricFieldAndChargedRainCheckBox.AutoSize = true;
            this.StrongElectricFieldAndChargedRainCheckBox.Location = new System.Drawing.Point(12, 113);
            this.StrongElectricFieldAndChargedRainCheckBox.Name = "StrongElectricFieldAndChargedRainCheckBox";
            this.StrongElectricFieldAndChargedRainCheckBox.Size = new System.Drawing.Size(99, 17);
            this.StrongElectricFieldAndChargedRainCheckBox.TabIndex = 4;
            this.StrongElectricFieldAndChargedRainCheckBox.Text = "Elec && Charged";
            this.StrongElectricFieldAndChargedRainCheckBox.UseVisualStyleBackColor = true;
            // 
            // PersistenceUnitsGroupBox
            // 
            this.PersistenceUnitsGroupBox.Controls.Add(this.PersistenceUnitsReadMeButton);
            this.PersistenceUnitsGroupBox.Controls.Add(this.PersistenceUnitsSecondsRadioButton);
            this.PersistenceUnitsGroupBox.Controls.Add(this.PersistenceUnits6SecondsRadioButton);
            this.PersistenceUnitsGroupBox.Controls.Add(this.PersistenceUnits10SecondsRadioButton);
            this.PersistenceUnitsGroupBox.Controls.Add(this.PersistenceUnitsMinutesRadioButton);
            this.PersistenceUnitsGroupBox.Location = new System.Drawing.Point(12, 153);
            this.PersistenceUnitsGroupBox.Name = "PersistenceUnitsGroupBox";
            this.PersistenceUnitsGroupBox.Size = new System.Drawing.Size(117, 147);
            this.PersistenceUnitsGroupBox.TabIndex = 5;
            this.PersistenceUnitsGroupBox.TabStop = false;
            this.PersistenceUnitsGroupBox.Text = "Persistence Units";
            // 
            // PersistenceUnitsReadMeButton
            // 
            this.PersistenceUnitsReadMeButton.Location = new System.Drawing.Point(6, 111);
            this.PersistenceUnitsReadMeButton.Name = "PersistenceUnitsReadMeButton";
            this.PersistenceUnitsReadMeButton.Size = new System.Drawing.Size(75, 23);
            this.PersistenceUnitsReadMeButton.TabIndex = 4;
            this.PersistenceUnitsReadMeButton.Text = "Read Me";
            this.PersistenceUnitsReadMeButton.UseVisualStyleBackColor = true;
            this.PersistenceUnitsReadMeButton.Click += new System.EventHandler(this.PersistenceUnitsReadMeButton_Click);
            // 
            // PersistenceUnitsSecondsRadioButton
            // 
            this.PersistenceUnitsSecondsRadioButton.AutoSize = true;
            this.PersistenceUnitsSecondsRadioButton.Location = new System.Drawing.Point(10, 88);
            this.PersistenceUnitsSecondsRadioButton.Name = "PersistenceUnitsSecondsRadioButton";
            this.PersistenceUnitsSecondsRadioButton.Size = new System.Drawing.Size(93, 17);
            this.PersistenceUnitsSecondsRadioButton.TabIndex = 3;
            this.PersistenceUnitsSecondsRadioButton.Text = "Seconds (x60)";
            this.PersistenceUnitsSecondsRadioButton.UseVisualStyleBackColor = true;
            this.PersistenceUnitsSecondsRadioButton.CheckedChanged += new System.EventHandler(this.PersistenceUnitsSecondsRadioButton_CheckedChanged);
            // 
            // PersistenceUnits6SecondsRadioButton
            // 
            this.PersistenceUnits6SecondsRadioButton.AutoSize = true;
            this.PersistenceUnits6SecondsRadioButton.Location = new System.Drawing.Point(10, 65);
            this.PersistenceUnits6SecondsRadioButton.Name = "PersistenceUnits6SecondsRadioButton";
            this.PersistenceUnits6SecondsRadioButton.Size = new System.Drawing.Size(102, 17);
            this.PersistenceUnits6SecondsRadioButton.TabIndex = 2;
            this.PersistenceUnits6SecondsRadioButton.Text = "6 Seconds (x10)";
            this.PersistenceUnits6SecondsRadioButton.UseVisualStyleBackColor = true;
            this.PersistenceUnits6SecondsRadioButton.CheckedChanged += new System.EventHandler(this.PersistenceUnits6SecondsRadioButton_CheckedChanged);
            // 
            // PersistenceUnits10SecondsRadioButton
            // 
            this.PersistenceUnits10SecondsRadioButton.AutoSize = true;
            this.PersistenceUnits10SecondsRadioButton.Location = new System.Drawing.Point(10, 42);
            this.PersistenceUnits10SecondsRadioButton.Name = "PersistenceUnits10SecondsRadioButton";
            this.PersistenceUnits10SecondsRadioButton.Size = new System.Drawing.Size(102, 17);
            this.PersistenceUnits10SecondsRadioButton.TabIndex = 1;
            this.PersistenceUnits10SecondsRadioButton.Text = "10 Seconds (x6)";
            this.PersistenceUnits10SecondsRadioButton.UseVisualStyleBackColor = true;
            this.PersistenceUnits10SecondsRadioButton.CheckedChanged += new System.EventHandler(this.PersistenceUnits10SecondsRadioButton_CheckedChanged);
            // 
            // PersistenceUnitsMinutesRadioButton
            // 
            this.PersistenceUnitsMinutesRadioButton.AutoSize = true;
            this.PersistenceUnitsMinutesRadioButton.Checked = true;
            this.PersistenceUnitsMinutesRadioButton.Location = new System.Drawing.Point(10, 19);
            this.PersistenceUnitsMinutesRadioButton.Name = "PersistenceUnitsMinutesRadioButton";
            this.PersistenceUnitsMinutesRadioButton.Size = new System.Drawing.Size(104, 17);
            this.PersistenceUnitsMinutesRadioButton.TabIndex = 0;
            this.PersistenceUnitsMinutesRadioButton.TabStop = true;
            this.PersistenceUnitsMinutesRadioButton.Text = "Minutes (Normal)";
            this.PersistenceUnitsMinutesRadioButton.UseVisualStyleBackColor = true;
            this.PersistenceUnitsMinutesRadioButton.CheckedChanged += new System.EventHandler(this.PersistenceUnitsMinutesRadioButton_CheckedChanged);
            // 
            // SoundRepeat10sCheckBox
            // 
            this.SoundRepeat10sCheckBox.AutoSize = true;
            this.SoundRepeat10sCheckBox.Location = new System.Drawing.Point(12, 314);
            this.SoundRepeat10sCheckBox.Name = "SoundRepeat10sCheckBox";
            this.SoundRepeat10sCheckBox.Size = new System.Drawing.Size(115, 17);
            this.SoundRepeat10sCheckBox.TabIndex = 6;
            this.SoundRepeat10sCheckBox.Text = "Sound Repeat 10s";
            this.SoundRepeat10sCheckBox.UseVisualStyleBackColor = true;
            this.SoundRepeat10sCheckBox.CheckedChanged += new System.EventHandler(this.SoundRepeat10sCheckBox_CheckedChanged);
            // 
            // SelftestFlagsLabel
            // 
            this.SelftestFlagsLabel.AutoSize = true;
            this.SelftestFlagsLabel.Location = new System.Drawing.Point(9, 338);
            this.SelftestFlagsLabel.Name = "SelftestFlagsLabel";
            this.SelftestFlagsLabel.Size = new System.Drawing.Size(140, 13);
            this.SelftestFlagsLabel.TabIndex = 7;
            this.SelftestFlagsLabel.Text = "Selftest Flags (OOOOO=OK)";
            // 
            // SelftestFlagsTextBox
            // 
            this.SelftestFlagsTextBox.Location = new System.Drawing.Point(15, 354);
            this.SelftestFlagsTextBox.Name = "SelftestFlagsTextBox";
            this.SelftestFlagsTextBox.Size = new System.Drawing.Size(109, 20);
            this.SelftestFlagsTextBox.TabIndex = 8;
            this.SelftestFlagsTextBox.Text = "OOOOO";
            // 
            // OverrideBTDFlagsCheckBox
            // 
            this.OverrideBTDFlagsCheckBox.AutoSize = true;
            this.OverrideBTDFlagsCheckBox.Checked = true;
            this.OverrideBTDFlagsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.OverrideBTDFlagsCheckBox.Location = new System.Drawing.Point(12, 380);
            this.OverrideBTDFlagsCheckBox.Name = "OverrideBTDFlagsCheckBox";
            this.OverrideBTDFlagsCheckBox.Size = new System.Drawing.Size(119, 17);
            this.OverrideBTDFlagsCheckBox.TabIndex = 9;
            this.OverrideBTDFlagsCheckBox.Text = "Override BTD Flags";
            this.OverrideBTDFlagsCheckBox.UseVisualStyleBackColor = true;
            // 
            // MessageTypeTabControl
            // 
            this.MessageTypeTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MessageTypeTabControl.Controls.Add(this.FlashMessageTabPage);
            this.MessageTypeTabControl.Controls.Add(this.SelftestMessageTabPage);
            this.MessageTypeTabControl.Location = new System.Drawing.Point(155, 12);
            this.MessageTypeTabControl.Name = "MessageTypeTabControl";
            this.MessageTypeTabControl.SelectedIndex = 0;
            this.MessageTypeTabControl.Size = new System.Drawing.Size(614, 408);
            this.MessageTypeTabControl.TabIndex = 10;
            // 
            // FlashMessageTabPage
            // 
            this.FlashMessageTabPage.AutoScroll = true;
            this.FlashMessageTabPage.Controls.Add(this.Flash0GroupBox);
            this.FlashMessageTabPage.Location = new System.Drawing.Point(4, 22);
            this.FlashMessageTabPage.Name = "FlashMessageTabPage";
            this.FlashMessageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.FlashMessageTabPage.Size = new System.Drawing.Size(561, 382);
            this.FlashMessageTabPage.TabIndex = 0;
            this.FlashMessageTabPage.Text = "Flash Message";
            this.FlashMessageTabPage.UseVisualStyleBackColor = true;
            this.FlashMessageTabPage.Enter += new System.EventHandler(this.FlashMessageTabPage_Enter);
            // 
            // SelftestMessageTabPage
            // 
            this.SelftestMessageTabPage.Controls.Add(this.TertiaryFailureCountTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.TertiaryFailureCountLabel);
            this.SelftestMessageTabPage.Controls.Add(this.SecondaryFailureCountTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.PrimaryFailureCountTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.TertiarySaturationCountTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.SecondarySaturationCountTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.PrimarySaturationCountTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.TertiaryLeakageCurrentMaTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.SecondaryLeakageCurrentMaTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.PrimaryLeakageCurrentMaTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.SecondaryFailureCountLabel);
            this.SelftestMessageTabPage.Controls.Add(this.PrimaryFailureCountLabel);
            this.SelftestMessageTabPage.Controls.Add(this.TertiarySaturationCountLabel);
            this.SelftestMessageTabPage.Controls.Add(this.SecondarySaturationCountLabel);
            this.SelftestMessageTabPage.Controls.Add(this.PrimarySaturationCountLabel);
            this.SelftestMessageTabPage.Controls.Add(this.TertiaryLeakageCurrentMaLabel);
            this.SelftestMessageTabPage.Controls.Add(this.SecondaryLeakageCurrentMaLabel);
            this.SelftestMessageTabPage.Controls.Add(this.PrimaryLeakageCurrentMaLabel);
            this.SelftestMessageTabPage.Controls.Add(this.DFStatusFlagsTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.StatusFlags2TextBox);
            this.SelftestMessageTabPage.Controls.Add(this.StatusFlagsTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.FPGAStatusTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.VoltMinus5RailmvTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.VoltPlus5RailmvTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.Volt1p2RailmvTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.Volt2p5RailmvTextBox);
            this.SelftestMessageTabPage.Controls.Add(this.DFStatusFlagsLabel);
            this.SelftestMessageTabPage.Controls.Add(this.StatusFlags2Label);
            this.SelftestMessageTabPage.Controls.Add(this.StatusFlagsLabel);
            this.SelftestMessageTabPage.Controls.Add(this.FPGAStatusLabel);
            this.SelftestMessageTabPage.Controls.Add(this.VoltMinus5RailmvLabel);
            this.SelftestMessageTabPage.Controls.Add(this.VoltPlus5RailmvLabel);
            this.SelftestMessageTabPage.Controls.Add(this.Volt1p2RailmvLabel);
            this.SelftestMessageTabPage.Controls.Add(this.Volt2p5RailmvLabel);
            this.SelftestMessageTabPage.Controls.Add(this.OperatingModeSamplingCheckBox);
            this.SelftestMessageTabPage.Location = new System.Drawing.Point(4, 22);
            this.SelftestMessageTabPage.Name = "SelftestMessageTabPage";
            this.SelftestMessageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.SelftestMessageTabPage.Size = new System.Drawing.Size(606, 382);
            this.SelftestMessageTabPage.TabIndex = 1;
            this.SelftestMessageTabPage.Text = "Selftest Message";
            this.SelftestMessageTabPage.UseVisualStyleBackColor = true;
            this.SelftestMessageTabPage.Enter += new System.EventHandler(this.SelftestMessageTabPage_Enter);
            // 
            // DFStatusFlagsTextBox
            // 
            this.DFStatusFlagsTextBox.Location = new System.Drawing.Point(175, 241);
            this.DFStatusFlagsTextBox.Name = "DFStatusFlagsTextBox";
            this.DFStatusFlagsTextBox.Size = new System.Drawing.Size(100, 20);
            this.DFStatusFlagsTextBox.TabIndex = 16;
            this.DFStatusFlagsTextBox.Text = "0x0000";
            this.DFStatusFlagsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // StatusFlags2TextBox
            // 
            this.StatusFlags2TextBox.Location = new System.Drawing.Point(175, 211);
            this.StatusFlags2TextBox.Name = "StatusFlags2TextBox";
            this.StatusFlags2TextBox.Size = new System.Drawing.Size(100, 20);
            this.StatusFlags2TextBox.TabIndex = 14;
            this.StatusFlags2TextBox.Text = "0x0000";
            this.StatusFlags2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // StatusFlagsTextBox
            // 
            this.StatusFlagsTextBox.Location = new System.Drawing.Point(175, 181);
            this.StatusFlagsTextBox.Name = "StatusFlagsTextBox";
            this.StatusFlagsTextBox.Size = new System.Drawing.Size(100, 20);
            this.StatusFlagsTextBox.TabIndex = 12;
            this.StatusFlagsTextBox.Text = "0x0000";
            this.StatusFlagsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // FPGAStatusTextBox
            // 
            this.FPGAStatusTextBox.Location = new System.Drawing.Point(175, 151);
            this.FPGAStatusTextBox.Name = "FPGAStatusTextBox";
            this.FPGAStatusTextBox.Size = new System.Drawing.Size(100, 20);
            this.FPGAStatusTextBox.TabIndex = 10;
            this.FPGAStatusTextBox.Text = "0x0000";
            this.FPGAStatusTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // VoltMinus5RailmvTextBox
            // 
            this.VoltMinus5RailmvTextBox.Location = new System.Drawing.Point(175, 121);
            this.VoltMinus5RailmvTextBox.Name = "VoltMinus5RailmvTextBox";
            this.VoltMinus5RailmvTextBox.Size = new System.Drawing.Size(100, 20);
            this.VoltMinus5RailmvTextBox.TabIndex = 8;
            this.VoltMinus5RailmvTextBox.Text = "-5000";
            this.VoltMinus5RailmvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // VoltPlus5RailmvTextBox
            // 
            this.VoltPlus5RailmvTextBox.Location = new System.Drawing.Point(175, 91);
            this.VoltPlus5RailmvTextBox.Name = "VoltPlus5RailmvTextBox";
            this.VoltPlus5RailmvTextBox.Size = new System.Drawing.Size(100, 20);
            this.VoltPlus5RailmvTextBox.TabIndex = 6;
            this.VoltPlus5RailmvTextBox.Text = "5000";
            this.VoltPlus5RailmvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Volt1p2RailmvTextBox
            // 
            this.Volt1p2RailmvTextBox.Location = new System.Drawing.Point(175, 61);
            this.Volt1p2RailmvTextBox.Name = "Volt1p2RailmvTextBox";
            this.Volt1p2RailmvTextBox.Size = new System.Drawing.Size(100, 20);
            this.Volt1p2RailmvTextBox.TabIndex = 4;
            this.Volt1p2RailmvTextBox.Text = "1200";
            this.Volt1p2RailmvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Volt2p5RailmvTextBox
            // 
            this.Volt2p5RailmvTextBox.Location = new System.Drawing.Point(175, 30);
            this.Volt2p5RailmvTextBox.Name = "Volt2p5RailmvTextBox";
            this.Volt2p5RailmvTextBox.Size = new System.Drawing.Size(100, 20);
            this.Volt2p5RailmvTextBox.TabIndex = 2;
            this.Volt2p5RailmvTextBox.Text = "2500";
            this.Volt2p5RailmvTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // DFStatusFlagsLabel
            // 
            this.DFStatusFlagsLabel.AutoSize = true;
            this.DFStatusFlagsLabel.Location = new System.Drawing.Point(6, 244);
            this.DFStatusFlagsLabel.Name = "DFStatusFlagsLabel";
            this.DFStatusFlagsLabel.Size = new System.Drawing.Size(142, 13);
            this.DFStatusFlagsLabel.TabIndex = 15;
            this.DFStatusFlagsLabel.Text = "Direction Finder Status Flags";
            // 
            // StatusFlags2Label
            // 
            this.StatusFlags2Label.AutoSize = true;
            this.StatusFlags2Label.Location = new System.Drawing.Point(6, 214);
            this.StatusFlags2Label.Name = "StatusFlags2Label";
            this.StatusFlags2Label.Size = new System.Drawing.Size(74, 13);
            this.StatusFlags2Label.TabIndex = 13;
            this.StatusFlags2Label.Text = "Status Flags 2";
            // 
            // StatusFlagsLabel
            // 
            this.StatusFlagsLabel.AutoSize = true;
            this.StatusFlagsLabel.Location = new System.Drawing.Point(6, 184);
            this.StatusFlagsLabel.Name = "StatusFlagsLabel";
            this.StatusFlagsLabel.Size = new System.Drawing.Size(65, 13);
            this.StatusFlagsLabel.TabIndex = 11;
            this.StatusFlagsLabel.Text = "Status Flags";
            // 
            // FPGAStatusLabel
            // 
            this.FPGAStatusLabel.AutoSize = true;
            this.FPGAStatusLabel.Location = new System.Drawing.Point(6, 154);
            this.FPGAStatusLabel.Name = "FPGAStatusLabel";
            this.FPGAStatusLabel.Size = new System.Drawing.Size(68, 13);
            this.FPGAStatusLabel.TabIndex = 9;
            this.FPGAStatusLabel.Text = "FPGA Status";
            // 
            // VoltMinus5RailmvLabel
            // 
            this.VoltMinus5RailmvLabel.AutoSize = true;
            this.VoltMinus5RailmvLabel.Location = new System.Drawing.Point(6, 124);
            this.VoltMinus5RailmvLabel.Name = "VoltMinus5RailmvLabel";
            this.VoltMinus5RailmvLabel.Size = new System.Drawing.Size(67, 13);
            this.VoltMinus5RailmvLabel.TabIndex = 7;
            this.VoltMinus5RailmvLabel.Text = "-5V Rail (mv)";
            // 
            // VoltPlus5RailmvLabel
            // 
            this.VoltPlus5RailmvLabel.AutoSize = true;
            this.VoltPlus5RailmvLabel.Location = new System.Drawing.Point(6, 94);
            this.VoltPlus5RailmvLabel.Name = "VoltPlus5RailmvLabel";
            this.VoltPlus5RailmvLabel.Size = new System.Drawing.Size(70, 13);
            this.VoltPlus5RailmvLabel.TabIndex = 5;
            this.VoltPlus5RailmvLabel.Text = "+5V Rail (mv)";
            // 
            // Volt1p2RailmvLabel
            // 
            this.Volt1p2RailmvLabel.AutoSize = true;
            this.Volt1p2RailmvLabel.Location = new System.Drawing.Point(6, 64);
            this.Volt1p2RailmvLabel.Name = "Volt1p2RailmvLabel";
            this.Volt1p2RailmvLabel.Size = new System.Drawing.Size(73, 13);
            this.Volt1p2RailmvLabel.TabIndex = 3;
            this.Volt1p2RailmvLabel.Text = "1.2V Rail (mv)";
            // 
            // Volt2p5RailmvLabel
            // 
            this.Volt2p5RailmvLabel.AutoSize = true;
            this.Volt2p5RailmvLabel.Location = new System.Drawing.Point(6, 34);
            this.Volt2p5RailmvLabel.Name = "Volt2p5RailmvLabel";
            this.Volt2p5RailmvLabel.Size = new System.Drawing.Size(73, 13);
            this.Volt2p5RailmvLabel.TabIndex = 1;
            this.Volt2p5RailmvLabel.Text = "2.5V Rail (mv)";
            // 
            // OperatingModeSamplingCheckBox
            // 
            this.OperatingModeSamplingCheckBox.AutoSize = true;
            this.OperatingModeSamplingCheckBox.Location = new System.Drawing.Point(6, 6);
            this.OperatingModeSamplingCheckBox.Name = "OperatingModeSamplingCheckBox";
            this.OperatingModeSamplingCheckBox.Size = new System.Drawing.Size(148, 17);
            this.OperatingModeSamplingCheckBox.TabIndex = 0;
            this.OperatingModeSamplingCheckBox.Text = "Operating Mode Sampling";
            this.OperatingModeSamplingCheckBox.UseVisualStyleBackColor = true;
            // 
            // SendSelftestMessageButton
            // 
            this.SendSelftestMessageButton.Location = new System.Drawing.Point(12, 40);
            this.SendSelftestMessageButton.Name = "SendSelftestMessageButton";
            this.SendSelftestMessageButton.Size = new System.Drawing.Size(114, 23);
            this.SendSelftestMessageButton.TabIndex = 1;
            this.SendSelftestMessageButton.Text = "Send Selftest Message";
            this.SendSelftestMessageButton.UseVisualStyleBackColor = true;
            this.SendSelftestMessageButton.Click += new System.EventHandler(this.SendSelftestMessageButton_Click);
            // 
            // FlashOnMapClickCheckBox
            // 
            this.FlashOnMapClickCheckBox.AutoSize = true;
            this.FlashOnMapClickCheckBox.Location = new System.Drawing.Point(12, 403);
            this.FlashOnMapClickCheckBox.Name = "FlashOnMapClickCheckBox";
            this.FlashOnMapClickCheckBox.Size = new System.Drawing.Size(116, 17);
            this.FlashOnMapClickCheckBox.TabIndex = 11;
            this.FlashOnMapClickCheckBox.Text = "Flash on Map Click";
            this.FlashOnMapClickCheckBox.UseVisualStyleBackColor = true;
            // 
            // SecondaryFailureCountTextBox
            // 
            this.SecondaryFailureCountTextBox.Location = new System.Drawing.Point(483, 241);
            this.SecondaryFailureCountTextBox.Name = "SecondaryFailureCountTextBox";
            this.SecondaryFailureCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.SecondaryFailureCountTextBox.TabIndex = 32;
            this.SecondaryFailureCountTextBox.Text = "0";
            this.SecondaryFailureCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PrimaryFailureCountTextBox
            // 
            this.PrimaryFailureCountTextBox.Location = new System.Drawing.Point(483, 211);
            this.PrimaryFailureCountTextBox.Name = "PrimaryFailureCountTextBox";
            this.PrimaryFailureCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.PrimaryFailureCountTextBox.TabIndex = 30;
            this.PrimaryFailureCountTextBox.Text = "0";
            this.PrimaryFailureCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TertiarySaturationCountTextBox
            // 
            this.TertiarySaturationCountTextBox.Location = new System.Drawing.Point(483, 181);
            this.TertiarySaturationCountTextBox.Name = "TertiarySaturationCountTextBox";
            this.TertiarySaturationCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.TertiarySaturationCountTextBox.TabIndex = 28;
            this.TertiarySaturationCountTextBox.Text = "0";
            this.TertiarySaturationCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SecondarySaturationCountTextBox
            // 
            this.SecondarySaturationCountTextBox.Location = new System.Drawing.Point(483, 151);
            this.SecondarySaturationCountTextBox.Name = "SecondarySaturationCountTextBox";
            this.SecondarySaturationCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.SecondarySaturationCountTextBox.TabIndex = 26;
            this.SecondarySaturationCountTextBox.Text = "0";
            this.SecondarySaturationCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PrimarySaturationCountTextBox
            // 
            this.PrimarySaturationCountTextBox.Location = new System.Drawing.Point(483, 121);
            this.PrimarySaturationCountTextBox.Name = "PrimarySaturationCountTextBox";
            this.PrimarySaturationCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.PrimarySaturationCountTextBox.TabIndex = 24;
            this.PrimarySaturationCountTextBox.Text = "0";
            this.PrimarySaturationCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TertiaryLeakageCurrentMaTextBox
            // 
            this.TertiaryLeakageCurrentMaTextBox.Location = new System.Drawing.Point(483, 91);
            this.TertiaryLeakageCurrentMaTextBox.Name = "TertiaryLeakageCurrentMaTextBox";
            this.TertiaryLeakageCurrentMaTextBox.Size = new System.Drawing.Size(100, 20);
            this.TertiaryLeakageCurrentMaTextBox.TabIndex = 22;
            this.TertiaryLeakageCurrentMaTextBox.Text = "0";
            this.TertiaryLeakageCurrentMaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SecondaryLeakageCurrentMaTextBox
            // 
            this.SecondaryLeakageCurrentMaTextBox.Location = new System.Drawing.Point(483, 61);
            this.SecondaryLeakageCurrentMaTextBox.Name = "SecondaryLeakageCurrentMaTextBox";
            this.SecondaryLeakageCurrentMaTextBox.Size = new System.Drawing.Size(100, 20);
            this.SecondaryLeakageCurrentMaTextBox.TabIndex = 20;
            this.SecondaryLeakageCurrentMaTextBox.Text = "0";
            this.SecondaryLeakageCurrentMaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PrimaryLeakageCurrentMaTextBox
            // 
            this.PrimaryLeakageCurrentMaTextBox.Location = new System.Drawing.Point(483, 30);
            this.PrimaryLeakageCurrentMaTextBox.Name = "PrimaryLeakageCurrentMaTextBox";
            this.PrimaryLeakageCurrentMaTextBox.Size = new System.Drawing.Size(100, 20);
            this.PrimaryLeakageCurrentMaTextBox.TabIndex = 18;
            this.PrimaryLeakageCurrentMaTextBox.Text = "0";
            this.PrimaryLeakageCurrentMaTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SecondaryFailureCountLabel
            // 
            this.SecondaryFailureCountLabel.AutoSize = true;
            this.SecondaryFailureCountLabel.Location = new System.Drawing.Point(314, 244);
            this.SecondaryFailureCountLabel.Name = "SecondaryFailureCountLabel";
            this.SecondaryFailureCountLabel.Size = new System.Drawing.Size(123, 13);
            this.SecondaryFailureCountLabel.TabIndex = 31;
            this.SecondaryFailureCountLabel.Text = "Secondary Failure Count";
            // 
            // PrimaryFailureCountLabel
            // 
            this.PrimaryFailureCountLabel.AutoSize = true;
            this.PrimaryFailureCountLabel.Location = new System.Drawing.Point(314, 214);
            this.PrimaryFailureCountLabel.Name = "PrimaryFailureCountLabel";
            this.PrimaryFailureCountLabel.Size = new System.Drawing.Size(106, 13);
            this.PrimaryFailureCountLabel.TabIndex = 29;
            this.PrimaryFailureCountLabel.Text = "Primary Failure Count";
            // 
            // TertiarySaturationCountLabel
            // 
            this.TertiarySaturationCountLabel.AutoSize = true;
            this.TertiarySaturationCountLabel.Location = new System.Drawing.Point(314, 184);
            this.TertiarySaturationCountLabel.Name = "TertiarySaturationCountLabel";
            this.TertiarySaturationCountLabel.Size = new System.Drawing.Size(124, 13);
            this.TertiarySaturationCountLabel.TabIndex = 27;
            this.TertiarySaturationCountLabel.Text = "Tertiary Saturation Count";
            // 
            // SecondarySaturationCountLabel
            // 
            this.SecondarySaturationCountLabel.AutoSize = true;
            this.SecondarySaturationCountLabel.Location = new System.Drawing.Point(314, 154);
            this.SecondarySaturationCountLabel.Name = "SecondarySaturationCountLabel";
            this.SecondarySaturationCountLabel.Size = new System.Drawing.Size(140, 13);
            this.SecondarySaturationCountLabel.TabIndex = 25;
            this.SecondarySaturationCountLabel.Text = "Secondary Saturation Count";
            // 
            // PrimarySaturationCountLabel
            // 
            this.PrimarySaturationCountLabel.AutoSize = true;
            this.PrimarySaturationCountLabel.Location = new System.Drawing.Point(314, 124);
            this.PrimarySaturationCountLabel.Name = "PrimarySaturationCountLabel";
            this.PrimarySaturationCountLabel.Size = new System.Drawing.Size(123, 13);
            this.PrimarySaturationCountLabel.TabIndex = 23;
            this.PrimarySaturationCountLabel.Text = "Primary Saturation Count";
            // 
            // TertiaryLeakageCurrentMaLabel
            // 
            this.TertiaryLeakageCurrentMaLabel.AutoSize = true;
            this.TertiaryLeakageCurrentMaLabel.Location = new System.Drawing.Point(314, 94);
            this.TertiaryLeakageCurrentMaLabel.Name = "TertiaryLeakageCurrentMaLabel";
            this.TertiaryLeakageCurrentMaLabel.Size = new System.Drawing.Size(147, 13);
            this.TertiaryLeakageCurrentMaLabel.TabIndex = 21;
            this.TertiaryLeakageCurrentMaLabel.Text = "Tertiary Leakage  Current(ma)";
            // 
            // SecondaryLeakageCurrentMaLabel
            // 
            this.SecondaryLeakageCurrentMaLabel.AutoSize = true;
            this.SecondaryLeakageCurrentMaLabel.Location = new System.Drawing.Point(314, 64);
            this.SecondaryLeakageCurrentMaLabel.Name = "SecondaryLeakageCurrentMaLabel";
            this.SecondaryLeakageCurrentMaLabel.Size = new System.Drawing.Size(163, 13);
            this.SecondaryLeakageCurrentMaLabel.TabIndex = 19;
            this.SecondaryLeakageCurrentMaLabel.Text = "Secondary Leakage  Current(ma)";
            // 
            // PrimaryLeakageCurrentMaLabel
            // 
            this.PrimaryLeakageCurrentMaLabel.AutoSize = true;
            this.PrimaryLeakageCurrentMaLabel.Location = new System.Drawing.Point(314, 34);
            this.PrimaryLeakageCurrentMaLabel.Name = "PrimaryLeakageCurrentMaLabel";
            this.PrimaryLeakageCurrentMaLabel.Size = new System.Drawing.Size(143, 13);
            this.PrimaryLeakageCurrentMaLabel.TabIndex = 17;
            this.PrimaryLeakageCurrentMaLabel.Text = "Primary Leakage Current(ma)";
            // 
            // TertiaryFailureCountTextBox
            // 
            this.TertiaryFailureCountTextBox.Location = new System.Drawing.Point(483, 271);
            this.TertiaryFailureCountTextBox.Name = "TertiaryFailureCountTextBox";
            this.TertiaryFailureCountTextBox.Size = new System.Drawing.Size(100, 20);
            this.TertiaryFailureCountTextBox.TabIndex = 34;
            this.TertiaryFailureCountTextBox.Text = "0";
            this.TertiaryFailureCountTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TertiaryFailureCountLabel
            // 
            this.TertiaryFailureCountLabel.AutoSize = true;
            this.TertiaryFailureCountLabel.Location = new System.Drawing.Point(314, 274);
            this.TertiaryFailureCountLabel.Name = "TertiaryFailureCountLabel";
            this.TertiaryFailureCountLabel.Size = new System.Drawing.Size(107, 13);
            this.TertiaryFailureCountLabel.TabIndex = 33;
            this.TertiaryFailureCountLabel.Text = "Tertiary Failure Count";
            // 
            // BTD300Simulator
            // 
            this.AcceptButton = this.SendFlashMessageButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(300, 139);
            this.ClientSize = new System.Drawing.Size(782, 430);
            this.Controls.Add(this.FlashOnMapClickCheckBox);
            this.Controls.Add(this.SendSelftestMessageButton);
            this.Controls.Add(this.MessageTypeTabControl);
            this.Controls.Add(this.OverrideBTDFlagsCheckBox);
            this.Controls.Add(this.SelftestFlagsTextBox);
            this.Controls.Add(this.SelftestFlagsLabel);
            this.Controls.Add(this.SoundRepeat10sCheckBox);
            this.Controls.Add(this.PersistenceUnitsGroupBox);
            this.Controls.Add(this.StrongElectricFieldAndChargedRainCheckBox);
            this.Controls.Add(this.ChargedRainCheckBox);
            this.Controls.Add(this.StrongElectricFieldCheckBox);
            this.Controls.Add(this.SendFlashMessageButton);
            this.MinimumSize = new System.Drawing.Size(300, 139);
            this.Name = "BTD300Simulator";
            this.Text = "BTD300 Simulator";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BTD300Simulator_FormClosed);
            this.Load += new System.EventHandler(this.BTD300Simulator_Load);
            this.Flash0GroupBox.ResumeLayout(false);
            this.Flash0GroupBox.PerformLayout();
            this.Flash0DistanceGroupBox.ResumeLayout(false);
            this.Flash0DistanceGroupBox.PerformLayout();
            this.Flash0DirectionGroupBox.ResumeLayout(false);
            this.Flash0DirectionGroupBox.PerformLayout();
            this.PersistenceUnitsGroupBox.ResumeLayout(false);
            this.PersistenceUnitsGroupBox.PerformLayout();
            this.MessageTypeTabControl.ResumeLayout(false);
            this.FlashMessageTabPage.ResumeLayout(false);
            this.SelftestMessageTabPage.ResumeLayout(false);
            this.SelftestMessageTabPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button SendFlashMessageButton;
        private System.Windows.Forms.GroupBox Flash0GroupBox;
        private System.Windows.Forms.CheckBox Flash0EnableCheckBox;
        private System.Windows.Forms.GroupBox Flash0DistanceGroupBox;
        private System.Windows.Forms.CheckBox Flash0DistRandomRadioButton;
        private System.Windows.Forms.CheckBox Flash0DistIncRadioButton;
        private System.Windows.Forms.RadioButton Flash0Dist1RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dist3RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dist2RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dist0RadioButton;
        private System.Windows.Forms.GroupBox Flash0DirectionGroupBox;
        private System.Windows.Forms.CheckBox Flash0DirRandomCheckBox;
        private System.Windows.Forms.CheckBox Flash0DirIncCheckBox;
        private System.Windows.Forms.RadioButton Flash0Dir3RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir2RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir1RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir6RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir4RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir5RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir7RadioButton;
        private System.Windows.Forms.RadioButton Flash0Dir0RadioButton;
        private System.Windows.Forms.CheckBox Flash0DistCentreRadioButton;
        private System.Windows.Forms.CheckBox StrongElectricFieldCheckBox;
        private System.Windows.Forms.CheckBox ChargedRainCheckBox;
        private System.Windows.Forms.CheckBox StrongElectricFieldAndChargedRainCheckBox;
        private System.Windows.Forms.RadioButton Flash0DirNoneRadioButton;
        private System.Windows.Forms.GroupBox PersistenceUnitsGroupBox;
        private System.Windows.Forms.Button PersistenceUnitsReadMeButton;
        private System.Windows.Forms.RadioButton PersistenceUnitsSecondsRadioButton;
        private System.Windows.Forms.RadioButton PersistenceUnits6SecondsRadioButton;
        private System.Windows.Forms.RadioButton PersistenceUnits10SecondsRadioButton;
        private System.Windows.Forms.RadioButton PersistenceUnitsMinutesRadioButton;
        private System.Windows.Forms.CheckBox SoundRepeat10sCheckBox;
        private System.Windows.Forms.Label SelftestFlagsLabel;
        private System.Windows.Forms.TextBox SelftestFlagsTextBox;
        private System.Windows.Forms.CheckBox OverrideBTDFlagsCheckBox;
        private System.Windows.Forms.TabControl MessageTypeTabControl;
        private System.Windows.Forms.TabPage FlashMessageTabPage;
        private System.Windows.Forms.TabPage SelftestMessageTabPage;
        private System.Windows.Forms.Label Volt2p5RailmvLabel;
        private System.Windows.Forms.CheckBox OperatingModeSamplingCheckBox;
        private System.Windows.Forms.TextBox DFStatusFlagsTextBox;
        private System.Windows.Forms.TextBox StatusFlags2TextBox;
        private System.Windows.Forms.TextBox StatusFlagsTextBox;
        private System.Windows.Forms.TextBox FPGAStatusTextBox;
        private System.Windows.Forms.TextBox VoltMinus5RailmvTextBox;
        private System.Windows.Forms.TextBox VoltPlus5RailmvTextBox;
        private System.Windows.Forms.TextBox Volt1p2RailmvTextBox;
        private System.Windows.Forms.TextBox Volt2p5RailmvTextBox;
        private System.Windows.Forms.Label DFStatusFlagsLabel;
        private System.Windows.Forms.Label StatusFlags2Label;
        private System.Windows.Forms.Label StatusFlagsLabel;
        private System.Windows.Forms.Label FPGAStatusLabel;
        private System.Windows.Forms.Label VoltMinus5RailmvLabel;
        private System.Windows.Forms.Label VoltPlus5RailmvLabel;
        private System.Windows.Forms.Label Volt1p2RailmvLabel;
        private System.Windows.Forms.Button SendSelftestMessageButton;
        private System.Windows.Forms.CheckBox FlashOnMapClickCheckBox;
        private System.Windows.Forms.TextBox TertiaryFailureCountTextBox;
        private System.Windows.Forms.Label TertiaryFailureCountLabel;
        private System.Windows.Forms.TextBox SecondaryFailureCountTextBox;
        private System.Windows.Forms.TextBox PrimaryFailureCountTextBox;
        private System.Windows.Forms.TextBox TertiarySaturationCountTextBox;
        private System.Windows.Forms.TextBox SecondarySaturationCountTextBox;
        private System.Windows.Forms.TextBox PrimarySaturationCountTextBox;
        private System.Windows.Forms.TextBox TertiaryLeakageCurrentMaTextBox;
        private System.Windows.Forms.TextBox SecondaryLeakageCurrentMaTextBox;
        private System.Windows.Forms.TextBox PrimaryLeakageCurrentMaTextBox;
        private System.Windows.Forms.Label SecondaryFailureCountLabel;
        private System.Windows.Forms.Label PrimaryFailureCountLabel;
        private System.Windows.Forms.Label TertiarySaturationCountLabel;
        private System.Windows.Forms.Label SecondarySaturationCountLabel;
        private System.Windows.Forms.Label PrimarySaturationCountLabel;
        private System.Windows.Forms.Label TertiaryLeakageCurrentMaLabel;
        private System.Windows.Forms.Label SecondaryLeakageCurrentMaLabel;
        private System.Windows.Forms.Label PrimaryLeakageCurrentMaLabel;
    }
}
