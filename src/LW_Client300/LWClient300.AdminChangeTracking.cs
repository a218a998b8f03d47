/*
 * Manages the administrator side of the main form. Each settings group (ranges, relay options,
 * flash warnings, site correction, map position and sensitivities) has a Set...UpdateButton
 * method. It compares the on-screen controls with the values held in btdConfiguration and enables
 * that group's update button only when they differ, and the control change handlers just call
 * these methods. The checks are skipped while programChange is set, and several scale stored
 * seconds by _persistenceBoxMulitplier, which the static updaters can change at runtime. The rest
 * covers flash activity-log text, local override timing of alert states, a PBKDF2-based hardware
 * ID and activation-code check, server message dispatch to the UI thread, and the terminal log
 * window and export.
 */
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.Common;
using LW_Client300.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Media;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace LW_Client300
{
  public partial class LWClient300 : Form, IFormAlignment, IMessageActions
  {
    #region Administrator

    /// <summary>
    /// Enables UpdateRangeButton when any of the four range boxes, converted from the chosen
    /// display unit to whole decameters, differs from the stored range. The boxes are converted
    /// rather than the stored values, so the comparison is done in the stored unit.
    /// </summary>
    private void SetRangeUpdateButton()
    {
      // programChange is set while code fills the controls; skipping here stops the button state
      // changing during that load.
      if (programChange)
      {
        return;
      }
      // Any unit index that is not Miles or NM falls through to the km conversion, so an unknown
      // setting still gives a result.
      switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
      {
        case DistanceUnits.km:
        default:
          if (btdConfiguration.ohRange != Units.KmToDamIntClip((int)OverheadRangeNumericUpDown.Value)
            || btdConfiguration.vRange != Units.KmToDamIntClip((int)VicinityRangeNumericUpDown.Value)
            || btdConfiguration.ndRange != Units.KmToDamIntClip((int)NearDistantRangeNumericUpDown.Value)
            || btdConfiguration.fdRange != Units.KmToDamIntClip((int)FarDistantRangeNumericUpDown.Value))
          {
            UpdateRangeButton.Enabled = true;
          }
          else
          {
            UpdateRangeButton.Enabled = false;
          }
          break;
        case DistanceUnits.Miles:
          if (btdConfiguration.ohRange != Units.MilesToDamIntClip((int)OverheadRangeNumericUpDown.Value)
            || btdConfiguration.vRange != Units.MilesToDamIntClip((int)VicinityRangeNumericUpDown.Value)
            || btdConfiguration.ndRange != Units.MilesToDamIntClip((int)NearDistantRangeNumericUpDown.Value)
            || btdConfiguration.fdRange != Units.MilesToDamIntClip((int)FarDistantRangeNumericUpDown.Value))
          {
            UpdateRangeButton.Enabled = true;
          }
          else
          {
            UpdateRangeButton.Enabled = false;
          }
          break;
        case DistanceUnits.NM:
          if (btdConfiguration.ohRange != Units.NMToDamIntClip((int)OverheadRangeNumericUpDown.Value)
            || btdConfiguration.vRange != Units.NMToDamIntClip((int)VicinityRangeNumericUpDown.Value)
            || btdConfiguration.ndRange != Units.NMToDamIntClip((int)NearDistantRangeNumericUpDown.Value)
            || btdConfiguration.fdRange != Units.NMToDamIntClip((int)FarDistantRangeNumericUpDown.Value))
          {
            UpdateRangeButton.Enabled = true;
          }
          else
          {
            UpdateRangeButton.Enabled = false;
          }
          break;
      }
    }

    public void SetRelaySettingsUpdateButton()
    {
      if (programChange)
      {
        return;
      }
      // The silence pickers hold a TimeSpan as a time on the fixed base date 2000-01-01, so the
      // stored times are rebuilt on the same date. A picker set on any other date would never
      // compare equal and would keep the button enabled.
      DateTime offsetToLocalTimeSilenceFromDate = new DateTime(2000, 1, 1) + btdConfiguration.relayInactiveStartTime;
      DateTime offsetToLocalTimeSilenceToDate = new DateTime(2000, 1, 1) + btdConfiguration.relayInactiveStopTime;

      // Stored persistence periods are in seconds while the boxes show multiples of
      // _persistenceBoxMulitplier. For example, with a multiplier of 60, a stored 900 matches a
      // box value of 15.
      if (CautionPersPeriodMode2NumericUpDown.Value != (decimal)(btdConfiguration.mode2CautionPersPeriodSecs / _persistenceBoxMulitplier)
        || WarningPersPeriodMode2NumericUpDown.Value != (decimal)(btdConfiguration.mode2WarningPersPeriodSecs / _persistenceBoxMulitplier)
        || AlertPersPeriodMode2NumericUpDown.Value != (decimal)(btdConfiguration.mode2AlertPersPeriodSecs / _persistenceBoxMulitplier)
        || RelaySilenceTimeFromDateTimePicker.Value != offsetToLocalTimeSilenceFromDate
        || RelaySilenceTimeToDateTimePicker.Value != offsetToLocalTimeSilenceToDate)
      {
        UpdateRelayOptionsButton.Enabled = true;
      }
      else
      {
        UpdateRelayOptionsButton.Enabled = false;
      }
    }

    /// <summary>
    /// This and the handlers below it only re-run the relay comparison, which reads just the mode-2
    /// persistence boxes and the two silence pickers, so changes to the other relay controls do not
    /// change the button by themselves.
    /// </summary>
    private void CautionActiveOnTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void CautionActiveOffTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void CautionPersPeriodNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void WarningActiveOnTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void WarningActiveOffTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void WarningPersPeriodNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void CancellationOpLimitNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void CautionPersPeriodMode2NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void WarningPersPeriodMode2NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void RelaySilenceTimeFromDateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void RelaySilenceTimeToDateTimePicker_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void SelfTestOnTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void SelfTestOffTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    /// <summary>
    /// Each flash-count combo lists counts starting at one, so a combo index is the stored count
    /// minus 1. For example, vicinFlashPerWarning 2 matches SelectedIndex 1.
    /// </summary>
    private void SetFlashWarningUpdateButton()
    {
      if (programChange)
      {
        return;
      }
      if (FlashWarningVicinityRangeComboBox.SelectedIndex != (btdConfiguration.vicinFlashPerWarning - 1)
          || FlashWarningDistantRangeComboBox.SelectedIndex != (btdConfiguration.distFlashPerWarning - 1)
          || FlashWarningDelayPeriodNumericUpDown.Value != (decimal)(btdConfiguration.warningDelayPeriodSecs / _persistenceBoxMulitplier))
      {
        UpdateFlashWarningButton.Enabled = true;
      }
      else
      {
        UpdateFlashWarningButton.Enabled = false;
      }
    }

    private void VicinityWarningFlashesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      SetFlashWarningUpdateButton();
    }

    private void DistantWarningFlashesComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      SetFlashWarningUpdateButton();
    }

    private void FlashWarningDelayNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetFlashWarningUpdateButton();
    }

    /// <summary>
    /// In calculate mode, any text in either distance box enables the button. In set mode, the
    /// button is enabled only when the typed factor differs from the stored one formatted with four
    /// decimals in the invariant culture, the same format the radio handlers write, so an untouched
    /// box leaves it disabled.
    /// </summary>
    private void SetSCFUpdateButton()
    {
      if (programChange)
      {
        return;
      }
      if (SCFCalculateRadioButton.Checked)
      {
        if (SCFActualDistanceTextBox.Text != ""
          || SCFReportedDistanceTextBox.Text != "")
        {
          UpdateSiteCorrectionButton.Enabled = true;
        }
        else
        {
          UpdateSiteCorrectionButton.Enabled = false;
        }
      }
      else
      {
        if (SCFValueTextBox.Text != btdConfiguration.siteCorrection.ToString("0.0000", CultureInfo.InvariantCulture))
        {
          UpdateSiteCorrectionButton.Enabled = true;
        }
        else
        {
          UpdateSiteCorrectionButton.Enabled = false;
        }
      }
    }

    private void SCFActualDistanceTextBox_TextChanged(object sender, EventArgs e)
    {
      SetSCFUpdateButton();
    }

    private void SCRReportedDistanceTextBox_TextChanged(object sender, EventArgs e)
    {
      SetSCFUpdateButton();
    }

    private void SetMapSettingsUpdateButton()
    {
      if (programChange)
      {
        return;
      }
      // Uses the current-culture ToString of the stored coordinates, so text typed with another
      // decimal separator or precision counts as a change.
      if (LatitudeTextBox.Text != btdConfiguration.latitude.ToString()
        || LongitudeTextBox.Text != btdConfiguration.longitude.ToString())
      {
        UpdateMapSettingsButton.Enabled = true;
      }
      else
      {
        UpdateMapSettingsButton.Enabled = false;
      }
    }

    private void LatitudeTextBox_TextChanged(object sender, EventArgs e)
    {
      SetMapSettingsUpdateButton();
    }

    private void LongitudeTextBox_TextChanged(object sender, EventArgs e)
    {
      SetMapSettingsUpdateButton();
    }

    /// <summary>
    /// Runs once per start: it switches itself off first, then reselects the administrator tab and
    /// gives it focus.
    /// </summary>
    private void AdministratorTabLeaveTimer_Tick(object sender, EventArgs e)
    {
      AdministratorTabLeaveTimer.Enabled = false;
      MainTabControl.SelectedTab = AdministratorTabPage;
      AdministratorTabPage.Focus();
    }

    private void ResetBTDButton_Click(object sender, EventArgs e)
    {
      // Cancel is the default button, so pressing Enter dismisses the confirmation without
      // resetting.
      if (MessageBox.Show(GenericTranslate("AreYouSure"), "Reset BTD", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
      {
        return;
      }
      BTDSeqResetBTD();
    }

    /// <summary>
    /// Enables only the actual and reported distance inputs. It then resets the factor box to the
    /// stored value and clears both distances; those text changes fire the TextChanged handlers,
    /// which recompute the update button.
    /// </summary>
    private void SCFCalculateRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      SCFActualDistanceLabel.Enabled = true;
      SCFActualDistanceTextBox.Enabled = true;
      SCFReportedDistanceLabel.Enabled = true;
      SCFReportedDistanceTextBox.Enabled = true;
      SCFValueLabel.Enabled = false;
      SCFValueTextBox.Enabled = false;
      SCFValueTextBox.Text = btdConfiguration.siteCorrection.ToString("0.0000", CultureInfo.InvariantCulture);
      SCFActualDistanceTextBox.Text = "";
      SCFReportedDistanceTextBox.Text = "";
      SetLabels();
    }

    /// <summary>
    /// The mirror of the calculate handler: only the factor box is editable. Because it is reloaded
    /// with the stored value, the update button starts disabled until the user edits it.
    /// </summary>
    private void SCFSetRadioButton_CheckedChanged(object sender, EventArgs e)
    {
      SCFActualDistanceLabel.Enabled = false;
      SCFActualDistanceTextBox.Enabled = false;
      SCFReportedDistanceLabel.Enabled = false;
      SCFReportedDistanceTextBox.Enabled = false;
      SCFValueLabel.Enabled = true;
      SCFValueTextBox.Enabled = true;
      SCFValueTextBox.Text = btdConfiguration.siteCorrection.ToString("0.0000", CultureInfo.InvariantCulture);
      SCFActualDistanceTextBox.Text = "";
      SCFReportedDistanceTextBox.Text = "";
      SetLabels();
    }

    private void SCFValueTextBox_TextChanged(object sender, EventArgs e)
    {
      SetSCFUpdateButton();
    }

    private void ResetEEPromToFactoryDefaults_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(GenericTranslate("AreYouSure"), "Reset BTD", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
      {
        return;
      }
      BTDSeqResetToFactoryDefaults();
    }

    /// <summary>
    /// Writes default values straight into the caller's struct through ref; fields not assigned
    /// here keep whatever the caller's struct already held.
    /// </summary>
    private void InitBTDConfig(ref BTDInfoStruct btdDefaultConfiguration)
    {
      btdDefaultConfiguration.ohRange = BTDModel.RangeDefaultOverheadDam;
      btdDefaultConfiguration.vRange = BTDModel.RangeDefaultVicinityDam;
      btdDefaultConfiguration.ndRange = BTDModel.RangeDefaultNearDistantDam;
      btdDefaultConfiguration.fdRange = BTDModel.RangeDefaultFarDistantDam;
      btdDefaultConfiguration.latitude = 51.485836;
      btdDefaultConfiguration.longitude = -2.756419;
      btdDefaultConfiguration.SNRSensitivityLevel = 5;
      btdDefaultConfiguration.BothRatiosSensitivityLevel = 5;
      btdDefaultConfiguration.chargedRainSens = 5;
      btdDefaultConfiguration.elecFieldSens = 5;
      btdDefaultConfiguration.dfSens = 5;

      btdDefaultConfiguration.vicinFlashPerWarning = 1;
      btdDefaultConfiguration.distFlashPerWarning = 2;
      btdDefaultConfiguration.warningDelayPeriodSecs = 0x384;      // 15 minute default
      btdDefaultConfiguration.mode2CautionPersPeriodSecs = 0x384;  // 15 minute default
      btdDefaultConfiguration.mode2WarningPersPeriodSecs = 0x384;  // 15 minute default
      btdDefaultConfiguration.mode2AlertPersPeriodSecs = 0x384;    // 15 minute default
      btdDefaultConfiguration.relayOptions = 0;
      btdDefaultConfiguration.relayInactiveStartTime = new TimeSpan(0, 0, 0);
      btdDefaultConfiguration.relayInactiveStopTime = new TimeSpan(0, 0, 0);
      btdDefaultConfiguration.sensorID = 1;
      btdDefaultConfiguration.adminPasswordHash = "";
      btdDefaultConfiguration.operatingMode = 0xa;
      btdDefaultConfiguration.siteCorrection = 1;
    }

    private void TempTestButton_Click(object sender, EventArgs e)
    {
    }
    #endregion

    /// <summary>
    /// The caller attributes fill in the calling member, file and line at each call site, so
    /// callers pass only the message.
    /// </summary>
    private void SomethingHappened(string Message, [CallerMemberName] string memberName = "",
      [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
    {
      Console.WriteLine("Message: " + Message);
      Console.WriteLine("Member Name: " + memberName);
      Console.WriteLine("Source File Path: " + sourceFilePath);
      Console.WriteLine("Source Line Number: " + sourceLineNumber.ToString());
    }

    /// <summary>
    /// Returns true until a good BTD status has been received, so notifications can be held back
    /// during startup.
    /// </summary>
    private bool NotificationStartupDelay()
    {
      if (GoodBTDStatusReceived == true)
      {
        return false;
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Builds one activity-log line for a flash: an optional state prefix and a zone name, then the
    /// distance in the display unit, the bearing when a direction finder is fitted, and the flash
    /// date and time. The zone is the first range (overhead, vicinity, near distant, far distant)
    /// the distance falls within, and the prefix appears only if that zone's bit is set in
    /// warningFlags (32 alert, 16 warning, 8 caution for both distant zones).
    /// </summary>
    private void AddFlashToActivityLog(FlashInfoStruct flash, int warningFlags)
    {
      string logText = "";
      int distDam = flash.flashDistance;
      int direction = flash.flashDirection;
      string distUnit;
      int distUnitInt;
      switch ((DistanceUnits)client300Configuration.DistanceUnitIndex)
      {
        case DistanceUnits.km:
        default:
          distUnit = GenericTranslate("Km");
          distUnitInt = Units.DamToKmInt(distDam);
          break;
        case DistanceUnits.Miles:
          distUnit = GenericTranslate("Miles");
          distUnitInt = Units.DamToMilesInt(distDam);
          break;
        case DistanceUnits.NM:
          distUnit = GenericTranslate("NM");
          distUnitInt = Units.DamToNMInt(distDam);
          break;
      }

      // A flash farther than fdRange matches no branch and gets no zone label, only the distance
      // and time.
      if (distDam <= btdConfiguration.ohRange)
      {
        if ((warningFlags & 32) != 0)
        {
          logText += GenericTranslate("Alert") + " - ";
        }
        logText += GenericTranslate("Overhead") + ": ";
      }
      else if (distDam <= btdConfiguration.vRange)
      {
        if ((warningFlags & 16) != 0)
        {
          logText += GenericTranslate("Warning") + " - ";
        }
        logText += GenericTranslate("Vicinity") + ": ";
      }
      else if (distDam <= btdConfiguration.ndRange)
      {
        if ((warningFlags & 8) != 0)
        {
          logText += GenericTranslate("Caution") + " - ";
        }
        logText += GenericTranslate("NearDistant") + ": ";
      }
      else if (distDam <= btdConfiguration.fdRange)
      {
        if ((warningFlags & 8) != 0)
        {
          logText += GenericTranslate("Caution") + " - ";
        }
        logText += GenericTranslate("FarDistant") + ": ";
      }

      // The distance shown is the integer conversion from decameters, so fractional units are
      // truncated or rounded by the Units helper rather than shown.
      logText += distUnitInt.ToString() + " " + distUnit + " ";
      if (btdConfiguration.DfFitted)
      {
        logText += direction.ToString() + "° ";
      }
      logText += flash.flashTime.ToShortDateString() + " " + flash.flashTime.ToLongTimeString();
      ActivityText(logText);
    }

    #region MessagingFromServer

    /// <summary>
    /// Server messages may arrive off the UI thread. BeginInvoke queues the handler on the form's
    /// thread without waiting, and messages are dropped entirely while data is being replayed.
    /// </summary>
    public void HandleMessageFromServer(string message)
    {
      if (ReplayingData == false)
      {
        BeginInvoke(new MessageHandlerDelegate(_messageHandling.MessageHandler), new object[] { message });
      }
    }
    #endregion

    private void CheckTranslateCallsButton_Click(object sender, EventArgs e)
    {
      LanguageUtils languageUtils = new LanguageUtils(_swDebugLogFile);
      languageUtils.CheckTranslateCalls(_languageStrings);
    }

    private void ListTagsWithSpacesButton_Click(object sender, EventArgs e)
    {
      LanguageUtils languageUtils = new LanguageUtils(_swDebugLogFile);
      languageUtils.ListTagsWithSpaces(_languageStrings);
      MessageBox.Show("Tags with spaces writtent to SW debug log", "List Tags With Spaces");  
    }

    private void ClearFlashHistoryButton_Click(object sender, EventArgs e)
    {
      _flashProc.ClearFlashHistory();
    }

    /// <summary>
    /// These getters turn configuration values stored as box units into seconds by the current
    /// multiplier. For example, a FlashDisplayTime of 5 with a multiplier of 60 gives 300 seconds.
    /// </summary>
    private int GetFlashDisplayTimeSecs()
    {
      return (client300Configuration.FlashDisplayTime * _persistenceBoxMulitplier);
    }
    private int GetLocalCautionSnoozeTimeSecs()
    {
      return (client300Configuration.LocalCautionSnoozeTime * _persistenceBoxMulitplier);
    }

    private int GetLocalWarningSnoozeTimeSecs()
    {
      return (client300Configuration.LocalWarningSnoozeTime * _persistenceBoxMulitplier);
    }

    private int GetLocalAlertSnoozeTimeSecs()
    {
      return (client300Configuration.LocalAlertSnoozeTime * _persistenceBoxMulitplier);
    }

    /// <summary>
    /// Only acts when server states are overridden. It sets the state of the innermost range
    /// containing the distance and records the time for CheckFakeFlashesActive; anything within
    /// fdRange beyond vRange counts as caution, and flashes beyond fdRange are ignored.
    /// </summary>
    private void SetAlertWarning(int distanceDam)
    {
      if (OverrideServerStatesCheckBox.Checked)
      {
        if (distanceDam <= btdConfiguration.ohRange)
        {
          AlertActive = true;
          _lastFakeAlertFlashTime = PCTime();
        }
        else if (distanceDam <= btdConfiguration.vRange)
        {
          WarningActive = true;
          _lastFakeWarningFlashTime = PCTime();
        }
        else if (distanceDam <= btdConfiguration.fdRange)
        {
          CautionActive = true;
          _lastFakeCautionFlashTime = PCTime();
        }
      }
    }

    /// <summary>
    /// Clears each overridden state once its last flash is at least its persistence period old,
    /// reading the periods live from the mode-2 boxes. A default DateTime marks an unset time, so a
    /// cleared state is not checked again until SetAlertWarning sets it.
    /// </summary>
    private void CheckFakeFlashesActive()
    {
      if (OverrideServerStatesCheckBox.Checked)
      {
        int alertPersPeriodSecs = (int)AlertPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier;
        int warningPersPeriodSecs = (int)WarningPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier;
        int cautionPersPeriodSecs = (int)CautionPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier;

        if (_lastFakeAlertFlashTime != new DateTime())
        {
          // For example, a box value of 15 with a multiplier of 60 gives 900 seconds, so an alert
          // set at 10:00:00 clears on the first check at or after 10:15:00.
          if (_lastFakeAlertFlashTime <= PCTime().AddSeconds(-alertPersPeriodSecs))
          {
            AlertActive = false;
            _lastFakeAlertFlashTime = new DateTime();
          }
        }
        if (_lastFakeWarningFlashTime != new DateTime())
        {
          if (_lastFakeWarningFlashTime <= PCTime().AddSeconds(-warningPersPeriodSecs))
          {
            WarningActive = false;
            _lastFakeWarningFlashTime = new DateTime();
          }
        }
        if (_lastFakeCautionFlashTime != new DateTime())
        {
          if (_lastFakeCautionFlashTime <= PCTime().AddSeconds(-cautionPersPeriodSecs))
          {
            CautionActive = false;
            _lastFakeCautionFlashTime = new DateTime();
          }
        }
      }
    }

    /// <summary>
    /// Parses the C: volume serial as hex, inverts all bits and swaps the 16-bit halves. For
    /// example, 12345678 becomes EDCBA987 and then A987EDCB. Text that does not parse as hex,
    /// including the empty result returned when WMI fails, gives the fixed fallback value instead.
    /// </summary>
    private uint HardwareIDUint()
    {
      if (!uint.TryParse(HardDriveVolumeSerialNumber("C"), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint hardDriveVolumeSerialNumber))
      {
        return 98765432u;
      }
      hardDriveVolumeSerialNumber = ~hardDriveVolumeSerialNumber;
      hardDriveVolumeSerialNumber = ((hardDriveVolumeSerialNumber & 0xFFFF) << 16) | (hardDriveVolumeSerialNumber >> 16);
      return hardDriveVolumeSerialNumber;
    }

    /// <summary>
    /// Queries WMI for the logical disk with the given letter and returns its VolumeSerialNumber as
    /// text, or an empty string when the query throws either of the caught exception types.
    /// </summary>
    public static string HardDriveVolumeSerialNumber(string DriveLetter)
    {
      ManagementObject driveLetter = new ManagementObject("win32_logicaldisk.deviceid=\"" + DriveLetter + ":\"");
      try
      {
        driveLetter.Get();
      }
      // Mono has no WMI and throws NotImplementedException, which takes the same fallback.
      catch(Exception ex) when (ex is ManagementException || ex is NotImplementedException)
      {
        return "";
      }
      string wmiSerial = driveLetter["VolumeSerialNumber"].ToString();
      return wmiSerial;
    }

    #region Comms

    #region CommsRawCommands

    private void GetSiteCharButton_Click(object sender, EventArgs e)
    {
      _bTDRawCommands.SendRequestSiteChar();
    }

    #endregion CommsRawCommands
    #endregion

    /// <summary>
    /// Sets the replay window to all of yesterday, from midnight yesterday to midnight today.
    /// </summary>
    private void InitReplayTimes()
    {
      ReplayStartDateTimePicker.Value = DateTime.Now.Date.AddDays(-1);
      ReplayStopDateTimePicker.Value = ReplayStartDateTimePicker.Value.AddDays(1);
    }

    private void FlashMapPictureBox_MouseClick(object sender, MouseEventArgs e)
    {
      // Ctrl + shift + left click copies map image to clipboard
      if (e.Button == MouseButtons.Left && ModifierKeys == (Keys.Control | Keys.Shift))
      {
        CopyMapToClipboard();
      }
    }

    /// <summary>
    /// Renames the Tag and Notes fields and then the language entries from 200 to 300, each step
    /// running only if the previous rename returned true. The language tables are then reloaded and
    /// the labels refreshed, whatever the outcome.
    /// </summary>
    private void MiscLanguageOperationButton_Click(object sender, EventArgs e)
    {
      string language = client300Configuration.Language;

      if (MessageBox.Show("This development operation may significantly change the Language DB.\r\n"
          + "Check source code for details and backup DB first.\r\n"
          + GenericTranslate("AreYouSure"), "Misc Language Database Operation",
        MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
      {
        return;
      }
      LanguageUtils languageUtils = new LanguageUtils();

      if (languageUtils.RenameLanguageField(_languagesDBPath, _swDebugLogFile, "Tag", "200", "300"))
      {
        if (languageUtils.RenameLanguageField(_languagesDBPath, _swDebugLogFile, "Notes", "200", "300"))
        {
          languageUtils.RenameLanguageLanguages(_languagesDBPath, _swDebugLogFile, "200", "300");
        }
      }

      // The language is passed by ref and may be changed by the loader; the error message still
      // reports the previous configured language, since the configuration is updated only
      // afterwards.
      SetupAndLoadLanguageTables(ref language, out bool inUseFileError, out bool loadErrors);
      languageUtils.ShowLanguageLoadErrorMessages(inUseFileError, loadErrors, client300Configuration.Language);
      client300Configuration.Language = language;
      SetLabels();
    }

    private void AlertPersPeriodMode2NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    private void WarningRetriggerPeriodMode2NumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetRelaySettingsUpdateButton();
    }

    /// <summary>
    /// Enables the sensitivities update button when any of the five sensitivity boxes differs from
    /// its stored level; the values are compared directly, with no unit scaling.
    /// </summary>
    private void SetSensitivitiesUpdateButton()
    {
      if (programChange)
      {
        return;
      }
      if (LightningStrengthNumericUpDown.Value != (decimal)btdConfiguration.SNRSensitivityLevel
        || LightningRatioNumericUpDown.Value != (decimal)btdConfiguration.BothRatiosSensitivityLevel
        || PrecipitationChargeNumericUpDown.Value != (decimal)btdConfiguration.chargedRainSens
        || StrongElectricFieldNumericUpDown.Value != (decimal)btdConfiguration.elecFieldSens
        || DirectionFinderAmplitudeNumericUpDown.Value != (decimal)btdConfiguration.dfSens)
      {
        UpdateSensitivitiesButton.Enabled = true;
      }
      else
      {
        UpdateSensitivitiesButton.Enabled = false;
      }
    }

    private void UpdateSensitivitiesOptionsButton_Click(object sender, EventArgs e)
    {
      UpdateConfig();
    }

    private void LightningStrengthNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetSensitivitiesUpdateButton();
    }

    private void LightningRatioNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetSensitivitiesUpdateButton();
    }

    private void PrecipitationChargeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetSensitivitiesUpdateButton();
    }

    private void StrongElectricFieldNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetSensitivitiesUpdateButton();
    }

    private void DirectionFinderAmplitudeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetSensitivitiesUpdateButton();
    }

    /// <summary>
    /// Toggles only the alert test, but sends all three test flags together so the warning and
    /// caution tests keep their current state.
    /// </summary>
    private void AlertTestButton_Click(object sender, EventArgs e)
    {
      alertTest = !alertTest;
      if (alertTest)
      {
        AlertTestButton.Text = GenericTranslate("Stop");
      }
      else
      {
        AlertTestButton.Text = GenericTranslate("Start");
      }
      BTDSeqAlertWarningTest(alertTest, warningTest, cautionTest);
    }

    /// <summary>
    /// Derives 4 bytes with PBKDF2 (10000 iterations, fixed ASCII salt) and returns them as 8
    /// uppercase hex characters. ActivationCodeMatch derives its bytes from the serial number
    /// followed by LWC300, so a matching code needs that same combined text as input here.
    /// </summary>
    private string GenerateActivationCode(string textToHash)
    {
      byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
      Rfc2898DeriveBytes pBKDF2 = new Rfc2898DeriveBytes(textToHash, salt, 10000);
      byte[] key = pBKDF2.GetBytes(4);
      string hexString = "";
      for (int i = 0; i < key.Length; i++)
      {
        hexString += key[i].ToString("X2"); // uppercase
      }
      return hexString;
    }

    /// <summary>
    /// When AutoLineAdjust is set, every input matches. Otherwise an empty serial fails, and the
    /// code is compared as bytes, not text, so upper and lower case hex digits are treated the
    /// same.
    /// </summary>
    public static bool ActivationCodeMatch(string SerialNumber, string ActCode)
    {
      if (AutoLineAdjust)
      {
        return true;
      }
      if (SerialNumber == "")
      {
        return false;
      }
      byte[] salt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
      Rfc2898DeriveBytes pBKDF2 = new Rfc2898DeriveBytes(SerialNumber + "LWC300", salt, 10000);
      byte[] thisKey = pBKDF2.GetBytes(4);
      byte[] actCodeKey = HexStringToByteArray(ActCode);
      if (actCodeKey == null)
      {
        return false;
      }
      return thisKey.SequenceEqual(actCodeKey);
    }
    /// <summary>
    /// Returns null for odd-length text or any pair that is not hex. NumberStyles.HexNumber also
    /// allows leading and trailing white space, so a pair such as a space followed by A parses as
    /// 0A.
    /// </summary>
    public static byte[] HexStringToByteArray(string HexString)
    {
      if (HexString.Length % 2 != 0)
      {
        return null;
      }
      byte[] key = new byte[HexString.Length / 2];
      for (int i = 0; i < key.Length; i++)
      {
        if (!byte.TryParse(HexString.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out key[i]))
        {
          return null;
        }
      }
      return key;
    }

    /// <summary>
    /// Keeps at most one simulator window: the first click creates it and later clicks only bring
    /// it to the front, until BTD300SimulatorClosing clears the reference.
    /// </summary>
    private void BTDSimulatorButton_Click(object sender, EventArgs e)
    {
      if (_bTD300Simulator == null)
      {
        _bTD300Simulator = new BTD300Simulator(_lWServer, this, GetBtdConfiguration);
        _bTD300Simulator.Show();
        _bTD300Simulator.MoveToBottomLeft();
      }
      else
      {
        _bTD300Simulator.BringToFront();
      }
    }

    public void BTD300SimulatorClosing()
    {
      _bTD300Simulator = null;        // Release reference to BTD300Simulator
    }

    private void LWClient300_Paint(object sender, PaintEventArgs e)
    {

    }

    /// <summary>
    /// The multiplier lives on the single form instance reached through _staticClassRef. After a
    /// change, the relay button is re-evaluated because its comparisons divide by the multiplier,
    /// and message handling gets the new value.
    /// </summary>
    public static void UpdatePersistenceBoxMulitplier(int multiplier)
    {
      _staticClassRef._persistenceBoxMulitplier = multiplier;
      _staticClassRef.SetRelaySettingsUpdateButton();
      _staticClassRef._messageHandling.SetDebugVars(_staticClassRef._persistenceBoxMulitplier);
    }

    public static int GetPersistenceBoxMulitplier()
    {
      return _staticClassRef._persistenceBoxMulitplier;
    }

    public static void UpdateSoundRepeatSeconds(int seconds)
    {
      _staticClassRef._localSounderRepeatSeconds = seconds;
    }

    public static int GetSoundRepeatSeconds()
    {
      return _staticClassRef._localSounderRepeatSeconds;
    }

    private void LocalAlertEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      SetLocalWarningsSaveButton();
    }

    /// <summary>
    /// Skipped during programmatic loads so filling the form does not play a sound; a user change
    /// also previews the newly chosen alert sound.
    /// </summary>
    private void LocalAlertSoundComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (programChange == true)
      {
        return;
      }
      SetLocalWarningsSaveButton();
      SetSound(_soundPlayerAlert, LocalAlertSoundComboBox.SelectedIndex);
      PlaySound(_soundPlayerAlert);
    }

    private void AlertSnoozeTimeNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      SetLocalWarningsSaveButton();
    }

    private void ClearTerminalLogButton_Click(object sender, EventArgs e)
    {
      _terminalLogFile.Clear();
    }

    /// <summary>
    /// Opens in the user's documents folder the first time; later it starts from the folder and
    /// file name of the last export, which is stored only when the dialog is confirmed.
    /// </summary>
    private void ExportTerminalLogToFileButton_Click(object sender, EventArgs e)
    {
      SaveFileDialog saveFileDialogue = new SaveFileDialog();
      if (exportTerminalLogPath.Trim() == "")
      {
        saveFileDialogue.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      }
      else
      {
        saveFileDialogue.InitialDirectory = Path.GetDirectoryName(exportTerminalLogPath);
      }

      saveFileDialogue.FileName = Path.GetFileName(exportTerminalLogPath);
      saveFileDialogue.Filter = "(*.log)|*.log|(*.*)|*.*";
      saveFileDialogue.FilterIndex = 1;
      saveFileDialogue.RestoreDirectory = true;
      saveFileDialogue.OverwritePrompt = true;
      if (saveFileDialogue.ShowDialog() == DialogResult.OK)
      {
        exportTerminalLogPath = saveFileDialogue.FileName;
        _terminalLogFile.ExportActivityLogFile(exportTerminalLogPath, _languageStrings, this);
      }
    }

    /// <summary>
    /// Shows the terminal log in a separate window by handing TerminalTextBox to a LoggingForm, or
    /// restores and raises that window if it is already open.
    /// </summary>
    private void FloatingTerminalLogToFrontButton_Click(object sender, EventArgs e)
    {
      if (terminalLoggingForm != null)
      {
        terminalLoggingForm.BringToFront();
        if (terminalLoggingForm.WindowState == FormWindowState.Minimized)
        {
          terminalLoggingForm.WindowState = FormWindowState.Normal;
        }
      }
      else
      {
        terminalLoggingForm = new LoggingForm
        {
          Text = "Terminal Log",
          Icon = Resources.LightningWorksClient300LogIcon,
        };
        terminalLoggingForm.SetTextBox(TerminalTextBox, TerminalTextBox.Left);
        CloseFloatingTerminalLogButton.Enabled = true;
        terminalLoggingForm.MoveToBottomRight();
        // When the window closes, the text box goes back onto the terminal tab and is resized to
        // fill it above the clear button. The field is then nulled so the next click builds a new
        // window.
        terminalLoggingForm.FormClosed += (s, ev) =>
        {
          TerminalTabPage.Controls.Add(TerminalTextBox);
          TerminalTextBox.Left = terminalTextBoxLeft;
          TerminalTextBox.Top = terminalTextBoxTop;
          TerminalTextBox.Width = TerminalTabPage.ClientSize.Width - 2 * terminalTextBoxLeft;
          TerminalTextBox.Height = ClearTerminalLogButton.Top - TerminalTextBox.Top - terminalTextBoxHeightMargin;
          CloseFloatingTerminalLogButton.Enabled = false;
          terminalLoggingForm = null;
        };
        terminalLoggingForm.Show();
      }
    }

    /// <summary>
    /// Does nothing when no floating log window is open; otherwise closing it runs the FormClosed
    /// handler that restores the text box.
    /// </summary>
    private void CloseFloatingTerminalLogButton_Click(object sender, EventArgs e)
    {
      terminalLoggingForm?.Close();
    }
  }
}
