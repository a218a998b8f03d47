/*
 * A fixed-size dialog is built wholly in code as a four-column table. Captions sit on the left,
 * and to their right is either one value spanning the three antenna columns or one value per
 * antenna. The main form passes the last status in at construction, then pushes each new status or
 * self-test result through the two update methods. ShowStatus turns the stored status into
 * translated words, while self-test values go straight to their labels. Translations follow the
 * per-form tag pattern: AddDefaultTranslations registers the English defaults, and Load applies
 * the current language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.RawCommands;

namespace LW_Client300
{
    /// <summary>
    /// The administrator's non-modal window with the sensor's status and last self-test results.
    /// The main form keeps it current while it is open.
    /// </summary>
    public class SystemStatusDialog : Form
    {
        /// <summary>
        /// Constructor used only to collect the default translations
        /// </summary>
        public SystemStatusDialog(LanguageStrings languageStrings)
        {
            // InitializeComponent runs here too, because AddDefaultControlTranslation registers
            // each control's current designer Text as its default.
            InitializeComponent();
            _languageStrings = languageStrings;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="languageStrings"></param>
        /// <param name="owner">places this form, sends the self-test request and is told when this form closes</param>
        /// <param name="systemStatus"></param>
        /// <param name="btdConnected"></param>
        /// <param name="configFlags"></param>
        /// <param name="showAntennaCounts"></param>
        /// <param name="bTDRawCommands">not used: requests go through the owner's command sequence</param>
        public SystemStatusDialog(LanguageStrings languageStrings, LWClient300 owner, StatusInfoStruct systemStatus, bool btdConnected,
            int configFlags, bool showAntennaCounts, BTDRawCommands bTDRawCommands)
        {
            // This has to come first: it creates the controls and fills the three per-antenna
            // label arrays that SystemStatusShowAntennaCounts walks, which would otherwise still
            // hold nulls.
            InitializeComponent();
            _languageStrings = languageStrings;
            _owner = owner;
            _systemStatus = systemStatus;
            _btdConnected = btdConnected;
            // Bit 7 of the configuration flags, as BTDInfoStruct.DfFitted reads it.
            _dfFitted = (configFlags & 128) != 0;
            SystemStatusShowAntennaCounts(showAntennaCounts);
        }

        /// <summary>
        /// Used to position this form, to ask for a self-test and to report closing
        /// </summary>
        private readonly LWClient300 _owner;

        private StatusInfoStruct _systemStatus;
        private bool _btdConnected;
        /// <summary>
        /// This is fixed for the life of the dialog, since only the constructor reads the flags;
        /// for example, flags 0x80 or 0xC3 give true and 0x7F gives false.
        /// </summary>
        private readonly bool _dfFitted;

        #region Language Strings

        private readonly LanguageStrings _languageStrings;

        /// <summary>
        /// Every per-form tag starts with this prefix, so BsStatusLabel's tag is
        /// LWC300_SystemStatusForm_BsStatusLabel, which keeps it apart from the unprefixed generic
        /// tags.
        /// </summary>
        private const string languageTagPrefix = "LWC300_SystemStatusForm_";

        /// <summary>
        /// The form caption; the main tab uses it for its system status captions too
        /// </summary>
        public static string FormCaptionString(LanguageStrings languageStrings)
        {
            // This is static so the main form can fetch the caption without a dialog instance; the
            // tag is the one AddDefaultTranslations registers from the designer caption.
            return languageStrings.Translate(languageTagPrefix + "systemStatusForm");
        }

        private void AddDefaultTranslation(string Tag, string Notes, string Translation)
        {
            _languageStrings.AddDefault(languageTagPrefix + Tag, Notes, Translation);
        }

        private void AddDefaultControlTranslation(Control AControl, string Notes)
        {
            // The default is whatever Text the control holds now, so this must run before
            // SetLanguageStrings replaces the designer text, or a translation would be stored as
            // the English default.
            AddDefaultTranslation(AControl.Name, Notes, AControl.Text);
        }

        private string Translate(string Tag)
        {
            return _languageStrings.Translate(languageTagPrefix + Tag);
        }

        private string GenericTranslate(string Tag)
        {
            return _languageStrings.GenericTranslate(Tag);
        }

        private void ControlTranslate(Control AControl)
        {
            // The control's Name doubles as its tag, so renaming a control in InitializeComponent
            // stops it matching translations saved under the old name.
            AControl.Text = Translate(AControl.Name);
        }

        /// <summary>
        /// Initialises and adds default translations
        /// </summary>
        public void AddDefaultTranslations()
        {
            // This is registered from the form's Text, which on the collecting instance is still
            // the caption set in InitializeComponent.
            AddDefaultTranslation("systemStatusForm", "Dialog caption", Text);
            AddDefaultTranslation("connected", "Sensor state", "Connected");
            AddDefaultTranslation("disconnected", "Sensor state", "Disconnected");
            AddDefaultTranslation("ok", "Status value", "OK");
            AddDefaultTranslation("fault", "Status value", "Fault");
            AddDefaultTranslation("timeOutOfSync", "Sensor clock 10 minutes or more from the PC clock", "Out of sync");
            // Only captions and the button are registered; the value labels are filled at run time
            // from numbers and the connected, ok and fault words.
            AddDefaultControlTranslation(SensorLabel, "");
            AddDefaultControlTranslation(DfFittedLabel, "");
            AddDefaultControlTranslation(BsStatusLabel, "");
            AddDefaultControlTranslation(DfStatusLabel, "");
            AddDefaultControlTranslation(TimeStatusLabel, "");
            AddDefaultControlTranslation(Rail2Point5Label, "");
            AddDefaultControlTranslation(Rail1Point2Label, "");
            AddDefaultControlTranslation(RailPlus5Label, "");
            AddDefaultControlTranslation(RailMinus5Label, "");
            AddDefaultControlTranslation(FpgaStatusLabel, "");
            AddDefaultControlTranslation(StatusFlags1Label, "");
            AddDefaultControlTranslation(SelfTestFlagsLabel, "");
            AddDefaultControlTranslation(StatusFlags2Label, "");
            AddDefaultControlTranslation(DfCalibrationLabel, "");
            AddDefaultControlTranslation(PrimaryLabel, "Antenna");
            AddDefaultControlTranslation(SecondaryLabel, "Antenna");
            AddDefaultControlTranslation(TertiaryLabel, "Antenna");
            AddDefaultControlTranslation(LeakageLabel, "");
            AddDefaultControlTranslation(SaturationLabel, "");
            AddDefaultControlTranslation(FailureLabel, "");
            AddDefaultControlTranslation(SelftestButton, "");
        }

        /// <summary>
        /// Sets all the translations onto the form
        /// </summary>
        private void SetLanguageStrings()
        {
            Text = Translate("systemStatusForm");
            ControlTranslate(SensorLabel);
            ControlTranslate(DfFittedLabel);
            ControlTranslate(BsStatusLabel);
            ControlTranslate(DfStatusLabel);
            ControlTranslate(TimeStatusLabel);
            ControlTranslate(Rail2Point5Label);
            ControlTranslate(Rail1Point2Label);
            ControlTranslate(RailPlus5Label);
            ControlTranslate(RailMinus5Label);
            ControlTranslate(FpgaStatusLabel);
            ControlTranslate(StatusFlags1Label);
            ControlTranslate(SelfTestFlagsLabel);
            ControlTranslate(StatusFlags2Label);
            ControlTranslate(DfCalibrationLabel);
            ControlTranslate(PrimaryLabel);
            ControlTranslate(SecondaryLabel);
            ControlTranslate(TertiaryLabel);
            ControlTranslate(LeakageLabel);
            ControlTranslate(SaturationLabel);
            ControlTranslate(FailureLabel);
            ControlTranslate(SelftestButton);
        }

        #endregion Language Strings

        /// <summary>
        /// Called on each flash or no-flash message
        /// </summary>
        public void UpdateSystemStatus(StatusInfoStruct systemStatus)
        {
            // Status only arrives from a connected sensor (or a replay, which the owner counts
            // as connected).
            _systemStatus = systemStatus;
            _btdConnected = true;
            // The dialog redraws at once, so an open dialog switches to Connected and re-enables
            // the self-test button with the first status it is given.
            ShowStatus();
        }

        /// <summary>
        /// Called on each self-test message
        /// </summary>
        public void UpdateSystemStatusSelftest(StatusInfoStruct systemStatus, SelftestInfoStruct selftest)
        {
            // This goes through UpdateSystemStatus first, so a self-test answer also refreshes the
            // status rows and marks the sensor connected.
            UpdateSystemStatus(systemStatus);
            // The field names give the rails in millivolts; the other values carry no unit or
            // meaning in the client, so numbers are shown as sent and flag words in hex.
            Rail2Point5Value.Text = selftest.VoltageRail2Point5mv + " mV";
            Rail1Point2Value.Text = selftest.VoltageRail1Point2mv + " mV";
            RailPlus5Value.Text = selftest.VoltageRailPlus5mv + " mV";
            RailMinus5Value.Text = selftest.VoltageRailMinus5mv + " mV";
            // Hex is shown without padding, so 255 reads 0xFF and 16 reads 0x10; a negative value
            // shows its 32-bit two's complement, so -1 reads 0xFFFFFFFF.
            FpgaStatusValue.Text = "0x" + selftest.FPGAStatus.ToString("X");
            StatusFlags1Value.Text = "0x" + selftest.StatusFlags1.ToString("X");
            // Unlike the other flag fields, this is already text, so it appears exactly as the
            // message gave it.
            SelfTestFlagsValue.Text = selftest.SelfTestFlags;
            StatusFlags2Value.Text = "0x" + selftest.StatusFlags2.ToString("X");
            DfCalibrationValue.Text = selftest.DFCalibrationStatus.ToString();
            LeakageValues[0].Text = selftest.PrimaryLeakageCurrent.ToString();
            LeakageValues[1].Text = selftest.SecondaryLeakageCurrent.ToString();
            LeakageValues[2].Text = selftest.TertiaryLeakageCurrent.ToString();
            SaturationValues[0].Text = selftest.PrimarySaturationCount.ToString();
            SaturationValues[1].Text = selftest.SecondarySaturationCount.ToString();
            SaturationValues[2].Text = selftest.TertiarySaturationCount.ToString();
            FailureValues[0].Text = selftest.PrimaryFailureCount.ToString();
            FailureValues[1].Text = selftest.SecondaryFailureCount.ToString();
            FailureValues[2].Text = selftest.TertiaryFailureCount.ToString();
        }

        /// <summary>
        /// Shows or hides the per-antenna saturation and failure counts
        /// </summary>
        public void SystemStatusShowAntennaCounts(bool show)
        {
            // Only the saturation and failure rows change; the leakage row is always shown.
            SaturationLabel.Visible = show;
            FailureLabel.Visible = show;
            for (int i = 0; i < 3; i++)
            {
                SaturationValues[i].Visible = show;
                FailureValues[i].Visible = show;
            }
        }

        /// <summary>
        /// Readable status as the main form judges it (BTDHasFault): base station above 1, direction
        /// finder other than 1 and time status 1 are faults.
        /// </summary>
        private void ShowStatus()
        {
            // _btdConnected only becomes false through the constructor argument, because each
            // update sets it true.
            SensorValue.Text = _btdConnected ? Translate("connected") : Translate("disconnected");
            // A self-test can only be requested while the sensor counts as connected.
            SelftestButton.Enabled = _btdConnected;
            DfFittedValue.Text = _dfFitted ? GenericTranslate("Yes") : GenericTranslate("No");
            // Base station values 0 and 1 read OK and anything above reads as a fault, followed by
            // the raw number; for example, 2 shows as Fault (2).
            BsStatusValue.Text = (_systemStatus.bsStatus > 1 ? Translate("fault") : Translate("ok")) +
                " (" + _systemStatus.bsStatus + ")";
            // Only exactly 1 is OK, and the raw value follows in hex: 1 shows OK (0x1), 0 shows
            // Fault (0x0) and 26 shows Fault (0x1A).
            DfStatusValue.Text = (_systemStatus.dfStatus != 1 ? Translate("fault") : Translate("ok")) +
                " (0x" + _systemStatus.dfStatus.ToString("X") + ")";
            // Only 1 means out of sync; every other value, including 0 and 2, reads OK, and no
            // number is shown.
            TimeStatusValue.Text = _systemStatus.timeStatus == 1 ? Translate("timeOutOfSync") : Translate("ok");
        }

        private void SystemStatusDialog_Load(object sender, EventArgs e)
        {
            // _owner is null on the translation-collecting instance, so only an instance made by
            // the full constructor may be loaded.
            _owner.AlignMe(this);
            // This overwrites the designer captions before ShowStatus fills the values with
            // translated words.
            SetLanguageStrings();
            // The value labels are empty until this point, and the self-test rows stay empty until
            // the first UpdateSystemStatusSelftest.
            ShowStatus();
        }

        private void SelftestButton_Click(object sender, EventArgs e)
        {
            // The owner runs it as a command sequence; the answer comes back through
            // UpdateSystemStatusSelftest.
            _owner.BTDSeqSendGetSelftest();
        }

        private void SystemStatusDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing is raised however the form is closed, whether by the user or by a Close
            // call, so the owner hears of every close.
            _owner.SystemStatusDialogClosing();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Column 0 holds the captions, and columns 1 to 3 hold the primary, secondary and tertiary
        /// antenna. Rows 0 to 13 have one value spanning columns 1 to 3, row 14 the antenna
        /// headings, rows 15 to 17 one value per antenna and row 18 the button.
        /// </summary>
        private TableLayoutPanel StatusTable;
        private Label SensorLabel, SensorValue, DfFittedLabel, DfFittedValue;
        private Label BsStatusLabel, BsStatusValue, DfStatusLabel, DfStatusValue, TimeStatusLabel, TimeStatusValue;
        private Label Rail2Point5Label, Rail2Point5Value, Rail1Point2Label, Rail1Point2Value;
        private Label RailPlus5Label, RailPlus5Value, RailMinus5Label, RailMinus5Value;
        private Label FpgaStatusLabel, FpgaStatusValue, StatusFlags1Label, StatusFlags1Value;
        private Label SelfTestFlagsLabel, SelfTestFlagsValue, StatusFlags2Label, StatusFlags2Value;
        private Label DfCalibrationLabel, DfCalibrationValue;
        private Label PrimaryLabel, SecondaryLabel, TertiaryLabel, LeakageLabel, SaturationLabel, FailureLabel;
        // Primary, secondary and tertiary antenna
        private readonly Label[] LeakageValues = new Label[3];
        /// <summary>
        /// These arrays are filled by InitializeComponent and shown or hidden as a set by
        /// SystemStatusShowAntennaCounts.
        /// </summary>
        private readonly Label[] SaturationValues = new Label[3];
        private readonly Label[] FailureValues = new Label[3];
        private Button SelftestButton;

        /// <summary>
        /// Adds a label to the table; a label spanning the three antenna columns holds one value.
        /// </summary>
        private Label AddLabel(string name, string text, int column, int row, int columnSpan)
        {
            Label label = new Label();
            label.AutoSize = true;
            // The 12-pixel right margin separates each label from the next column.
            label.Margin = new Padding(3, 3, 12, 3);
            label.Name = name;
            label.Text = text;
            StatusTable.Controls.Add(label, column, row);
            // The span is set once the label is in the table, so a span of 3 from column 1 covers
            // all three antenna columns.
            StatusTable.SetColumnSpan(label, columnSpan);
            return label;
        }

        /// <summary>
        /// Lays out one caption and value row
        /// </summary>
        private Label AddRow(string name, string text, int row, out Label value)
        {
            // The value's name comes from the caption's, so BsStatusLabel gives BsStatusValue; it
            // goes in column 1 of the same row, spanning the antenna columns.
            value = AddLabel(name.Replace("Label", "Value"), "", 1, row, 3);
            return AddLabel(name, text, 0, row, 1);
        }

        /// <summary>
        /// Every caption's English text written here is also the default that
        /// AddDefaultTranslations registers for it, so changing a text here changes the default
        /// translation.
        /// </summary>
        private void InitializeComponent()
        {
            StatusTable = new TableLayoutPanel();
            SelftestButton = new Button();
            SuspendLayout();
            // 
            // StatusTable
            // 
            StatusTable.AutoSize = true;
            StatusTable.ColumnCount = 4;
            StatusTable.Location = new Point(12, 12);
            StatusTable.Name = "StatusTable";
            SensorLabel = AddRow(nameof(SensorLabel), "Sensor", 0, out SensorValue);
            DfFittedLabel = AddRow(nameof(DfFittedLabel), "Direction finder fitted", 1, out DfFittedValue);
            BsStatusLabel = AddRow(nameof(BsStatusLabel), "Base station status", 2, out BsStatusValue);
            DfStatusLabel = AddRow(nameof(DfStatusLabel), "Direction finder status", 3, out DfStatusValue);
            TimeStatusLabel = AddRow(nameof(TimeStatusLabel), "Time status", 4, out TimeStatusValue);
            Rail2Point5Label = AddRow(nameof(Rail2Point5Label), "2.5 V rail", 5, out Rail2Point5Value);
            Rail1Point2Label = AddRow(nameof(Rail1Point2Label), "1.2 V rail", 6, out Rail1Point2Value);
            RailPlus5Label = AddRow(nameof(RailPlus5Label), "+5 V rail", 7, out RailPlus5Value);
            RailMinus5Label = AddRow(nameof(RailMinus5Label), "-5 V rail", 8, out RailMinus5Value);
            FpgaStatusLabel = AddRow(nameof(FpgaStatusLabel), "FPGA status", 9, out FpgaStatusValue);
            StatusFlags1Label = AddRow(nameof(StatusFlags1Label), "Status flags 1", 10, out StatusFlags1Value);
            SelfTestFlagsLabel = AddRow(nameof(SelfTestFlagsLabel), "Self-test flags", 11, out SelfTestFlagsValue);
            StatusFlags2Label = AddRow(nameof(StatusFlags2Label), "Status flags 2", 12, out StatusFlags2Value);
            DfCalibrationLabel = AddRow(nameof(DfCalibrationLabel), "DF calibration status", 13, out DfCalibrationValue);
            PrimaryLabel = AddLabel(nameof(PrimaryLabel), "Primary", 1, 14, 1);
            SecondaryLabel = AddLabel(nameof(SecondaryLabel), "Secondary", 2, 14, 1);
            TertiaryLabel = AddLabel(nameof(TertiaryLabel), "Tertiary", 3, 14, 1);
            LeakageLabel = AddLabel(nameof(LeakageLabel), "Leakage current", 0, 15, 1);
            SaturationLabel = AddLabel(nameof(SaturationLabel), "Saturation count", 0, 16, 1);
            FailureLabel = AddLabel(nameof(FailureLabel), "Failure count", 0, 17, 1);
            for (int i = 0; i < 3; i++)
            {
                LeakageValues[i] = AddLabel("LeakageValue" + i, "", i + 1, 15, 1);
                SaturationValues[i] = AddLabel("SaturationValue" + i, "", i + 1, 16, 1);
                FailureValues[i] = AddLabel("FailureValue" + i, "", i + 1, 17, 1);
            }
            // 
            // SelftestButton
            // 
            SelftestButton.AutoSize = true;
            SelftestButton.Name = "SelftestButton";
            SelftestButton.Text = "Run Self-test";
            SelftestButton.UseVisualStyleBackColor = true;
            SelftestButton.Click += SelftestButton_Click;
            StatusTable.Controls.Add(SelftestButton, 0, 18);
            // 
            // SystemStatusDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(StatusTable);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SystemStatusDialog";
            Padding = new Padding(0, 0, 12, 12);
            ShowInTaskbar = false;
            Text = "System Status";
            FormClosing += SystemStatusDialog_FormClosing;
            Load += SystemStatusDialog_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
