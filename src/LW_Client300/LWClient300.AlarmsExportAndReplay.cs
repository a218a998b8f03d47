/*
 * Handles the form's alarm, admin and data-export behaviour. It steps through pending commands
 * once the server connection is up. It brings the window forward only on newly raised alarm or
 * fault conditions, tracked against a snapshot of the last check. It drives the lamps and local
 * sounder (with a nightly silence window) and enables the admin groups. Messages that AddRead
 * collects in _readQ either feed the replay, where each is released into _messageHandling when the
 * replay clock reaches its timestamp, or are written by SaveFile to CSV through CombinedFormat;
 * ExportProgressBar advances in both paths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Media;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using System.Xml.Serialization;

using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;

using Timer = System.Timers.Timer;
using System.Globalization;
using LW_Client300.Properties;
using ComboBox = System.Windows.Forms.ComboBox;

namespace LW_Client300
{
    public partial class LWClient300 : Form, IFormAlignment, IMessageActions
    {
        #region Command Synchronisation Functions

        /// <summary>
        /// Does at most one step per call: the automatic admin request first, then starting the
        /// terminal, and only after both are done the module info checks. While not connected it
        /// re-arms both flags from the configuration and the checkbox, so after a reconnect the
        /// steps repeat in the same order.
        /// </summary>
        private void SendNextPendingCommand()
        {
            if (AppState == AppStates.CONNECTED)
            {
                if (AutoAdminPending)
                {
                    // Both flags are cleared before the request goes out, so it is sent once per
                    // arming. AdminRequestUser false marks the login as automatic, so AdminEnable
                    // stays on the current tab.
                    AutoAdminPending = false;
                    AdminRequestUser = false;
                    // AdminEnable only grants admin rights while this hash is non-empty, so it
                    // must be set before the request is sent.
                    pendingAdminHash = client300Configuration.AdminPasswordHash;
                    _lWServer.SendMiscCommand("ADMIN-REQUEST," + pendingAdminHash);
                }
                else if (AutoStartTerminal)
                {
                    // Terminal sending is only started with admin rights; otherwise the checkbox
                    // is unticked and the terminal tab status is redrawn to match.
                    AutoStartTerminal = false;
                    if (adminEnabled)
                    {
                        SetTerminalSending(ShowBTDMessagesCheckBox.Checked);
                    }
                    else
                    {
                        ShowBTDMessagesCheckBox.Checked = false;
                        TerminalTabUpdateStatus();
                    }
                }
                else
                {
                    ModuleInfoChecks();
                }
            }
            else
            {
                // Re-armed on every call while disconnected, so configuration or checkbox changes
                // made offline are picked up when the connection returns.
                AutoAdminPending = client300Configuration.AutoAdministratorEnabled;
                AutoStartTerminal = ShowBTDMessagesCheckBox.Checked;
            }
        }

        #endregion

        #region Bring To Front

        /// <summary>
        /// Stores each condition with exactly the same expression CheckBringToFront evaluates, so
        /// the next check can see which conditions are newly true rather than still true.
        /// </summary>
        private void SetBringToFrontCurrentState()
        {
            PopupLastAlertActive = AlertActive && !AlertSnooze;
            PopupLastWarningActive = WarningActive && !WarningSnooze;
            PopupLastCautionActive = CautionActive && !CautionSnooze;
            PopupLastLWServerConnectionFault = !(AppState == AppStates.CONNECTED);
            PopupLastBTDConnectionFault = !BTDConnected;
            PopupLastBTDFault = BTDHasFault();
        }

        /// <summary>
        /// Raises the window only on a false-to-true transition of a condition since the previous
        /// call. For example, an unsnoozed alert with PopupLastAlertActive false brings the form
        /// forward once; the snapshot then holds true, so later calls with the alert still active
        /// do nothing. Snoozing an alert counts as inactive, so un-snoozing it makes it new again.
        /// </summary>
        private void CheckBringToFront()
        {
            bool bringToFront = false;

            if (client300Configuration.JumpToFrontEnabled)
            {
                // Alarm transitions only count when JumpToFrontEnabled is set in the client
                // configuration.
                bringToFront |= (AlertActive && !AlertSnooze && !PopupLastAlertActive);
                bringToFront |= (WarningActive && !WarningSnooze && !PopupLastWarningActive);
                bringToFront |= (CautionActive && !CautionSnooze && !PopupLastCautionActive);
            }

            // Server connection loss, BTD connection loss and BTD faults always count, whatever
            // JumpToFrontEnabled says.
            bringToFront |= (!(AppState == AppStates.CONNECTED) && !PopupLastLWServerConnectionFault);
            bringToFront |= (!BTDConnected && !PopupLastBTDConnectionFault);
            bringToFront |= (BTDHasFault() && !PopupLastBTDFault);

            // The snapshot is taken after all comparisons and before acting, so every condition is
            // judged against the previous call's state, not the current one.
            SetBringToFrontCurrentState();

            if (bringToFront)
            {
                // Bring to Front
                MainTabControl.SelectedTab = MainTabPage;
                // Previous only restores a minimised window, to maximised or normal according to
                // _minimisedFromNormal, and leaves a visible window as it is; Maximized and Normal
                // force that state; other values only activate the window.
                switch (_bringToFrontState)
                {
                    case BringToFrontStates.Previous:
                        if (WindowState == FormWindowState.Minimized)
                        {
                            if (_minimisedFromNormal)
                            {
                                WindowState = FormWindowState.Normal;
                            }
                            else
                            {
                                WindowState = FormWindowState.Maximized;
                            }
                        }                                                                                                            
                        break;

                    case BringToFrontStates.Maximized:
                        if (WindowState != FormWindowState.Maximized)
                        {
                            WindowState = FormWindowState.Maximized;
                        }                        
                        break;

                    case BringToFrontStates.Normal:
                        if (WindowState != FormWindowState.Normal)
                        {
                            WindowState = FormWindowState.Normal;
                        }                        
                        break;

                    default:
                        break;
                }

                // Activate gives the form focus and BringToFront raises it in the z-order; both
                // run after the window state change, so a minimised window is restored first.
                Activate();
                BringToFront();
            }
        }

        #endregion

        #region Administrator Functions

        /// <summary>
        /// Each group is enabled from the same factors: no BTD sequence running, the BTD connected
        /// in operating mode 0, no test mode and an activated licence. Some groups drop the
        /// connection requirement.
        /// </summary>
        private void UpdateStatusAdminTab()
        {
            // Every group that checks !seqBusy is disabled while a sequence is running.
            bool seqBusy = !BTDSeqIsIdle();

            // Only operating mode 0 allows the BTD settings to be edited; any other mode disables
            // the device setting groups.
            bool btdConnectedOperating = (BTDConnected && (btdConfiguration.operatingMode == 0));

            // In the FTU test mode, test mode only counts while seqBusy is true. The site
            // characterisation mode or a loaded script always counts.
            bool testMode =  ((_fTUTestMode && seqBusy) || _siteCharTestMode || (_bTDScript != null));
            
            // Operating mode can be changed without a BTD connection or operating mode 0, unlike
            // the groups below it.
            OperatingModeGroupBox.Enabled = !seqBusy && !testMode && LicenceActivated;
            RangesSettingsGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;      // Range Settings on administrator page
            BTDTimeGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            RelaySettingsGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            SensitivitiesGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            SiteCorrectionFactorGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            RelayTestGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            ResetDefaultsGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            
            // Bit 3 of the dfStatus byte indicates the DFAutoAlign flag is setf (if set, should not be able to use th offset)
            bool DFAutoAlignOff = (systemStatus.dfStatus & 0x08) == 0x00;
            // With dfStatus 0x0C the masked value is 0x08, so the offset group is disabled
            // whatever the other conditions are; with 0x04 it follows the usual rule.
            if ( DFAutoAlignOff)
                DirectionFinderOffsetGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;
            else
                DirectionFinderOffsetGroupBox.Enabled = false;
            FlashWarningSettingsGroupBox.Enabled = !seqBusy && btdConnectedOperating && !testMode && LicenceActivated;

            // Diagnostics needs only an idle sequence and a licence.
            DiagnosticsGroupBox.Enabled = !seqBusy && LicenceActivated;
            // _mapCoordsUpdating is set by SendLocation and _loginDetailsUpdating by SendPassword,
            // so each group stays disabled while its own send is outstanding.
            MapGroupBox.Enabled = !_mapCoordsUpdating && LicenceActivated;
            AdministratorSettingsGroupBox.Enabled = !_loginDetailsUpdating && LicenceActivated;
        }
        #endregion

        #region Visual Alert/Warning/Caution Check

        /// <summary>
        /// Runs the button check first, then each lamp. An unsnoozed active lamp shows its colour
        /// when LampToggle is true and grey when false, so a caller that alternates the argument
        /// makes it flash.
        /// </summary>
        private void CheckAlertAndWarningStates(bool LampToggle)
        {
            CheckButtonEnables();
            CheckAlertState(LampToggle);
            CheckWarningState(LampToggle);
            CheckCautionState(LampToggle);
        }

        /// <summary>
        /// Clear All depends only on whether a state is active; a snoozed active state still
        /// enables it.
        /// </summary>
        private void CheckButtonEnables()
        {
            if (CautionActive || WarningActive || AlertActive)
            {
                ClearAllButton.Enabled = true;
            }
            else
            {
                ClearAllButton.Enabled = false;
            }
        }

        /// <summary>
        /// Active and snoozed shows steady red with Clear disabled. Active and not snoozed flashes
        /// with the toggle, with Clear enabled. Inactive shows green when a snooze is still set and
        /// the green option is ticked; otherwise it shows grey.
        /// </summary>
        private void CheckAlertState(bool LampToggle)
        {
            if (AlertActive) // Is Alarm State Active
            {
                // A snoozed alert stops flashing but stays red, so the state remains visible, and
                // it cannot be cleared again.
                if (AlertSnooze)
                {
                    SetLamp(AlertLightPictureBox, _lampRedOnBitMap);
                    AlertLightClearButton.Enabled = false;
                }
                else
                {
                    if (LampToggle)
                    {
                        SetLamp(AlertLightPictureBox, _lampRedOnBitMap);    
                    }
                    else
                    {
                        SetLamp(AlertLightPictureBox, _lampGreyOnBitMap);   
                    }
                    AlertLightClearButton.Enabled = true;
                }
            }
            else // Alert State Not Active
            {
                // The snooze flag can outlive the alert, and the green lamp shows that a snooze is
                // still in force.
                if (AlertSnooze && GreenIfSnoozeWhenNoAlarmButton.Checked)
                {
                    SetLamp(AlertLightPictureBox, _lampGreenOnBitMap);
                }
                else
                {
                    SetLamp(AlertLightPictureBox, _lampGreyOnBitMap);
                }
                    AlertLightClearButton.Enabled = false;
            }
        }

        /// <summary>
        /// Same rules as the alert lamp, using orange as the active colour.
        /// </summary>
        private void CheckWarningState(bool LampToggle)
        {
            if (WarningActive) // Is Warning State Active
            {
                if (WarningSnooze)
                {
                    SetLamp(WarningLightPictureBox, _lampOrangeOnBitMap); 
                    WarningLightClearButton.Enabled = false;
                }
                else
                {
                    if (LampToggle)
                    {
                        SetLamp(WarningLightPictureBox, _lampOrangeOnBitMap);
                    }
                    else
                    {
                        SetLamp(WarningLightPictureBox, _lampGreyOnBitMap);
                    }
                    WarningLightClearButton.Enabled = true;
                }
            }
            else // Warning State Not Active
            {
                // Green only when a warning snooze is still set after the warning ended and the
                // green option is ticked.
                if (WarningSnooze && GreenIfSnoozeWhenNoAlarmButton.Checked)
                {
                    SetLamp(WarningLightPictureBox, _lampGreenOnBitMap);
                }
                else
                {
                    SetLamp(WarningLightPictureBox, _lampGreyOnBitMap);                                           
                }
                WarningLightClearButton.Enabled = false;
            }
        }

        /// <summary>
        /// Same rules as the alert lamp, using yellow as the active colour.
        /// </summary>
        private void CheckCautionState(bool LampToggle)
        {
            if (CautionActive) // Is Caution State Active
            {
                if (CautionSnooze)
                {
                    SetLamp(CautionLightPictureBox, _lampYellowOnBitMap); 
                    CautionLightClearButton.Enabled = false;
                }
                else
                {
                    if (LampToggle)
                    {
                        SetLamp(CautionLightPictureBox, _lampYellowOnBitMap);
                    }
                    else
                    {
                        SetLamp(CautionLightPictureBox, _lampGreyOnBitMap);
                    }
                    CautionLightClearButton.Enabled = true;
                }
            }
            else // Caution State Not Active
            {
                // Green only when a caution snooze is still set after the caution ended and the
                // green option is ticked.
                if (CautionSnooze && GreenIfSnoozeWhenNoAlarmButton.Checked)
                {
                    SetLamp(CautionLightPictureBox, _lampGreenOnBitMap);
                }
                else
                {
                    SetLamp(CautionLightPictureBox, _lampGreyOnBitMap);
                }
                CautionLightClearButton.Enabled = false;
            }
        }

        /// <summary>
        /// Plays at most one sound per call, by priority: alert, then warning, then caution. A
        /// sound plays at once when its state starts, then again every _localSounderRepeatSeconds.
        /// With 30 seconds and an alert starting at 10:00:00, it plays then, is skipped on checks
        /// before 10:00:30 and plays again on the first check at or after it.
        /// </summary>
        private void CheckLocalSounder()
        {
            // Nothing plays unless both the server and the BTD are connected and the time is
            // outside the silence window. In that case the last-playing flags are not touched
            // either.
            if (AppState == AppStates.CONNECTED && BTDConnected && !CheckSilenceTime())
            {
                bool alertSoundPlaying = AlertActive && client300Configuration.LocalAlertEnabled && !AlertSnooze;
                bool warningSoundPlaying = WarningActive && client300Configuration.LocalWarningEnabled && !WarningSnooze;
                bool cautionSoundPlaying = CautionActive && client300Configuration.LocalCautionEnabled && !CautionSnooze;

                // The else-if chain gives priority: while an alert sounds, warning and caution are
                // not played, even when their own repeat intervals have run out.
                if (alertSoundPlaying)
                {
                    // The first term catches the start of the state, so the sound plays
                    // immediately instead of waiting out the repeat interval from an earlier
                    // episode.
                    if (!lastAlertSoundPlaying || DateTime.UtcNow - previousAlertSoundDateTime >= new TimeSpan(0, 0, _localSounderRepeatSeconds))
                    {
                        previousAlertSoundDateTime = DateTime.UtcNow;
                        PlaySound(_soundPlayerAlert);
                    }
                }
                else if (warningSoundPlaying)
                {
                    if (!lastWarningSoundPlaying || DateTime.UtcNow - previousWarningSoundDateTime >= new TimeSpan(0, 0, _localSounderRepeatSeconds))
                    {
                        previousWarningSoundDateTime = DateTime.UtcNow;
                        PlaySound(_soundPlayerWarning);
                    }
                }
                else if (cautionSoundPlaying)
                {
                    if (!lastCautionSoundPlaying || DateTime.UtcNow - previousCautionSoundDateTime >= new TimeSpan(0, 0, _localSounderRepeatSeconds))
                    {
                        previousCautionSoundDateTime = DateTime.UtcNow;
                        PlaySound(_soundPlayerCaution);
                    }
                }
                
                // All three flags are updated even for sounds masked by a higher priority. A
                // warning that was already due when an alert ends therefore waits for its repeat
                // interval, counted from its own last play, instead of counting as a new start.
                lastAlertSoundPlaying = alertSoundPlaying;
                lastWarningSoundPlaying = warningSoundPlaying;
                lastCautionSoundPlaying = cautionSoundPlaying;
            }
        }

        /// <summary>
        /// True when the current PCTime falls in the window from relayInactiveStartTime (inclusive)
        /// to relayInactiveStopTime (exclusive), compared in minutes of the day.
        /// </summary>
        private bool CheckSilenceTime()
        {
            // Equal start and stop times mean there is no silence window at all.
            if (btdConfiguration.relayInactiveStartTime.TotalMinutes == btdConfiguration.relayInactiveStopTime.TotalMinutes)
            {
                return false;
            }
            else if (btdConfiguration.relayInactiveStartTime.TotalMinutes > btdConfiguration.relayInactiveStopTime.TotalMinutes)
            {
                // A start after the stop wraps past midnight. With 22:00 to 06:00 (1320 and 360
                // minutes), 23:30 (1410) and 05:00 (300) are silent, while 12:00 (720) is not.
                if ((PCTime().TimeOfDay.TotalMinutes >= btdConfiguration.relayInactiveStartTime.TotalMinutes) || (PCTime().TimeOfDay.TotalMinutes < btdConfiguration.relayInactiveStopTime.TotalMinutes))
                    return true;
                else
                    return false;
            }
            else // relayInactiveStartTime.TotalMinutes < relayInactiveStopTime.TotalMinutes
            {
                // A plain daytime window: with 09:00 to 17:00, 09:00 itself is silent and 17:00 is
                // not.
                if (PCTime().TimeOfDay.TotalMinutes >= btdConfiguration.relayInactiveStartTime.TotalMinutes)
                {
                    if (PCTime().TimeOfDay.TotalMinutes < btdConfiguration.relayInactiveStopTime.TotalMinutes)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// SoundPlayer.Play returns without waiting for the sound to finish, so the timer-driven
        /// check is not held up.
        /// </summary>
        private void PlaySound(System.Media.SoundPlayer soundPlayer)
        {
            soundPlayer.Play();
        }

        /// <summary>
        /// Must run before any PlaySound call, because a player that SetSound never loaded has no
        /// sound to play.
        /// </summary>
        private void SetupSounds()
        {
            SetSound(_soundPlayerAlert, client300Configuration.LocalAlertSoundIndex);
            SetSound(_soundPlayerWarning, client300Configuration.LocalWarningSoundIndex);
            SetSound(_soundPlayerCaution, client300Configuration.LocalCautionSoundIndex);
        }

        /// <summary>
        /// Indices 0 to 3 choose an embedded sound resource. Load runs inside the using block so
        /// the sound is read while the resource stream is still open.
        /// </summary>
        private void SetSound(System.Media.SoundPlayer soundPlayer, int index)
        {
            switch (index)
            {
                case 0:
                    using (var stream = Resources.SoundThunder)
                    {
                        soundPlayer.Stream = stream;
                        soundPlayer.Load();
                    }
                    break;
                case 1:
                    using (var stream = Resources.SoundAlarmBeep)
                    {
                        soundPlayer.Stream = stream;
                        soundPlayer.Load();
                    }
                    break;
                case 2:
                    using (var stream = Resources.SoundAlarmShort)
                    {
                        soundPlayer.Stream = stream;
                        soundPlayer.Load();
                    }
                    break;
                case 3:
                    using (var stream = Resources.SoundAlarmSiren)
                    {
                        soundPlayer.Stream = stream;
                        soundPlayer.Load();
                    }
                    break;
                // An index outside 0 to 3 leaves the player with whatever sound it had loaded
                // before.
                default:
                    return;
            }
        }
        #endregion

        /// <summary>
        /// Logs every attempt, but only sends while connected; an offline call sends nothing and
        /// leaves the map group enabled.
        /// </summary>
        private void SendLocation(double lat, double lon)
        {
            // Invariant culture always gives a dot decimal point, so the comma can separate the
            // two values: 51.5 and -0.12 become "51.5,-0.12".
            string location = lat.ToString(CultureInfo.InvariantCulture) + "," + lon.ToString(CultureInfo.InvariantCulture);
            _swDebugLogFile.Write("Send location " + location);

            if (AppState == AppStates.CONNECTED)
            {
                // _mapCoordsUpdating disables MapGroupBox through UpdateStatusAdminTab until
                // something clears it; the send time is stored next to it.
                _mapCoordsLastSendTime = DateTime.UtcNow;
                _mapCoordsUpdating = true;
                _lWServer.SendMiscCommand("LOCATION," + location);
            }
        }

        #region Authentication

        /// <summary>
        /// Sends "PASSWORD,old,new" with both hashes only while connected, and marks the login
        /// details as updating so their group is disabled. While disconnected it does nothing and
        /// gives no message.
        /// </summary>
        private void SendPassword(string oldPasswordHash, string newPasswordHash)
        {
            if (AppState == AppStates.CONNECTED)
            {

                _loginDetailsLastSendTime = DateTime.UtcNow;
                _loginDetailsUpdating = true;
                _lWServer.SendMiscCommand("PASSWORD," + oldPasswordHash + "," + newPasswordHash);
            }
        }
        #endregion

        #region Device Configuration

        private void UpdateRangeButton_Click(object sender, EventArgs e)
        {
            UpdateConfig();
        }

        /// <summary>
        /// Checks both coordinates in the current culture before sending. In a culture that uses a
        /// comma decimal separator, "51,5" parses as 51.5, and with _allowCoordinateFullStops set
        /// "51.5" is first turned into "51,5". Where the separator is already a dot, the
        /// replacement changes nothing.
        /// </summary>
        private void UpdateMapSettingsButton_Click(object sender, EventArgs e)
        {
            try
            {
                double latVal;
                double lonVal;

                // Validate coordinates (required to drive map-browser software)
                string latStr = LatitudeTextBox.Text.Trim();
                string lonStr = LongitudeTextBox.Text.Trim();

                if (_allowCoordinateFullStops)
                {
                    // Allow full-stop as decimal point as well as comma (allows possibility of debugging non-German system with German protocol)
                    latStr = latStr.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    lonStr = lonStr.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }

                // NumberStyles.Float accepts a sign, a decimal point and an exponent, but no
                // thousands separators. The bounds are inclusive, so exactly 90 or -180 pass.
                if (!double.TryParse(latStr, NumberStyles.Float, CultureInfo.CurrentCulture, out latVal) ||
                    (latVal < -90.0) || (latVal > 90.0))
                {
                    MessageBox.Show(TranslateAdministratorTab("mapCoordsBad"), GenericTranslate("Attention"));
                    return;
                }

                if (!double.TryParse(lonStr, NumberStyles.Float, CultureInfo.CurrentCulture, out lonVal) ||
                    (lonVal < -180.0) || (lonVal > 180.0))
                {
                    MessageBox.Show(TranslateAdministratorTab("mapCoordsBad"), GenericTranslate("Attention"));
                    return;
                }

                // Reached only when both values parsed and are in range; SendLocation still does
                // nothing while disconnected.
                SendLocation(latVal, lonVal);
            }
            catch
            {
                // Any exception in parsing or sending gets the same bad-coordinates message as a
                // failed check.
                MessageBox.Show(TranslateAdministratorTab("mapCoordsBad"), GenericTranslate("Attention"));
                return;
            }
        }

        private void UpdateRelayOptionsButton_Click(object sender, EventArgs e)
        {
            UpdateConfig();
        }

        #endregion  // Device Configuration

        #region BTD Module Info
        private void SetBTDTimeButton_Click(object sender, EventArgs e)
        {
            BTDSeqSetBTDTime();
        }

        #endregion  // BTD Module Info

        #region Export Data

        /// <summary>
        /// Asks the server for one calendar day, from midnight of the picked date to the following
        /// midnight. The request is "READ,&lt;day&gt; 00:00:00,&lt;next day&gt;
        /// 00:00:00,&lt;source&gt;", with both dates as yyyy-MM-dd in the invariant culture.
        /// </summary>
        private void ExportDataButton_Click(object sender, EventArgs e)
        {
            // Drops the time of day from the picker, so the comparison below uses the start of the
            // day.
            DateTime StartTime = new DateTime(StartTimeSelectDateTimePicker.Value.Year, StartTimeSelectDateTimePicker.Value.Month,
                StartTimeSelectDateTimePicker.Value.Day, 0, 0, 0);
            _swDebugLogFile.Write("Export (inv) from " + StartTimeSelectDateTimePicker.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            // Today is accepted, since its midnight has already passed by local time; any later
            // day gets the future date message.
            if (StartTime < DateTime.Now)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog { Filter = "CSV Files (*.csv)|*.csv" };

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Kept for SaveFile, which later writes whatever has been queued in _readQ to
                    // this path.
                    saveFilePath = saveFileDialog.FileName;
                    string strToSend = StartTimeSelectDateTimePicker.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " 00:00:00" + ",";
                    strToSend += (StartTimeSelectDateTimePicker.Value.AddDays(1)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " 00:00:00" + ",";

                    // Source code: 1 for the client text radio button, 2 for the client DB one,
                    // and 0 when neither is checked.
                    if (ReadbackSourceClientTextRadioButton.Checked)
                        strToSend += "1";
                    else if (ReadbackSourceClientDBRadioButton.Checked)
                        strToSend += "2";
                    else
                        strToSend += "0";

                    _lWServer.SendMiscCommand("READ," + strToSend);
                }
            }
            else
            {
                MessageBox.Show(TranslateClientSettingsTab("futureDate"), GenericTranslate("Attention"));
            }
        }

        /// <summary>
        /// Each queued message also moves the export progress bar forward by one step.
        /// </summary>
        private void AddRead(string msg)
        {
            _readQ.Enqueue(msg);
            IncrementProgressBar();
        }

        /// <summary>
        /// Writes the header, then one CombinedFormat row for each non-blank queued message,
        /// emptying the queue. StreamWriter(path) overwrites any existing file. A line
        /// CombinedFormat rejects is written as the text "BAD MESSAGE LINE" rather than skipped.
        /// </summary>
        private void SaveFile()
        {
            // The count is taken once, so exactly the messages queued at this point are written
            // and removed.
            int msgCount = _readQ.Count;
            StreamWriter sw = new StreamWriter(saveFilePath);

            string str = CombinedFormatHeader();
            sw.WriteLine(str);
            IncrementProgressBar();

            for (int i = 0; i < msgCount; ++i)
            {
                str = _readQ.Dequeue();
                // Blank or whitespace-only messages are removed without a row and without moving
                // the progress bar.
                if (str.Trim() != "")
                {
                    str = CombinedFormat(str);
                    sw.WriteLine(str);
                    IncrementProgressBar();
                }
            }
            sw.Flush();
            sw.Close();
            // The bar is filled whatever its count reached, and reset to 0 after the completion
            // box returns OK.
            ExportProgressBar.Value = ExportProgressBar.Maximum;
            if (MessageBox.Show(TranslateClientSettingsTab("exportComplete") + ": " + saveFilePath, GenericTranslate("Attention")) == DialogResult.OK)
            {
                ExportProgressBar.Value = 0;
            }
        }

        #region Replay

        /// <summary>
        /// Decides whether the message at the head of the queue may be replayed now, dropping blank
        /// entries first. Fields 2 and 3 hold the date and the time. The first timestamped message
        /// sets the replay anchor and is always released. Later ones wait while their time is after
        /// PCTime(): with an anchor at 12:00:05, a 12:00:09 message is held until that clock
        /// reaches 12:00:09.
        /// </summary>
        private bool MsgToExecute(Queue<string> readQ)
        {
            string nextMsg = "";
            // The assignment inside the condition keeps the last peeked text, which is the first
            // non-blank message once the loop ends.
            while (readQ.Count > 0 && (nextMsg = readQ.Peek()).Trim() == "")
            {
                readQ.Dequeue();
            }
            if (readQ.Count == 0) // must have been an empty message
                return false;
            char[] sep = { ',' };
            string[] tokens = nextMsg.Split(sep);

            // Split on commas with no quoting, so a field must not contain a comma; the fields
            // must read exactly like "yyyy-MM-dd" and "HH:mm:ss".
            if (DateTime.TryParseExact((tokens[2] + " " + tokens[3]), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                DateTimeStyles.None, out DateTime msgDT))
            {
                // default(DateTime) means no anchor is set yet; together with the PC time at that
                // moment it gives the base for the replay clock.
                if (_replayCurrentTime == default(DateTime))
                {
                    _replayCurrentTime = msgDT;
                    _replayPCTimeAtSetReplayCurrentTime = DateTime.Now;
                }
                else if (msgDT > PCTime())
                {
                    // Returning false keeps the message queued, so the next ReplayFile call checks
                    // it again.
                    return false;
                }
            }
            else // bad msg??
            {
                // A message whose date and time will not parse is removed and not replayed, and
                // this call releases nothing more.
                readQ.Dequeue();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases every message whose time has come into _messageHandling.MessageHandler, then
        /// finishes the replay when the queue is empty.
        /// </summary>
        private void ReplayFile()
        {
            // MessageBox.Show below pumps messages, so a timer tick could call this method again
            // while the end box is open; _replayWaitingForEndAcknowledge makes such a call return
            // at once.
            if (ReplayingData && !_replayWaitingForEndAcknowledge)
            {
                if (_replayCurrentTime != default(DateTime))
                    ReplayTimeLabel.Text = PCTime().ToString("HH:mm:ss");
                // Loops because several messages can fall due between two calls; each one moves
                // the progress bar.
                while (MsgToExecute(_readQ))
                {
                    ReplayTimeLabel.Text = PCTime().ToString("HH:mm:ss");
                    string msg = _readQ.Dequeue();
                    if (msg.Trim() != "")
                    {
                        _messageHandling.MessageHandler(msg);
                        IncrementProgressBar();
                    }
                }
                // Also reached when the last queued entry was blank or could not be parsed, since
                // MsgToExecute removes those.
                if (_readQ.Count == 0)
                {
                    // Set before the modal box and cleared only after the replay state and the
                    // flash history are reset.
                    _replayWaitingForEndAcknowledge = true;
                    if (DialogResult.Yes == MessageBox.Show("Replay Complete" + Environment.NewLine + "Copy map image to clipbord ?",
                            "Replaying From Server Database", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        CopyMapToClipboard();
                    }
                    ReplayingData = false;
                    ReplayTimeLabel.Text = "";
                    ReplayTimeLabel.Visible = false;
                    ReplayButton.Text = "Replay";
                    _flashProc.ClearFlashHistory();
                    _replayWaitingForEndAcknowledge = false;
                }
            }
        }

        /// <summary>
        /// Takes the map from the screen, not from the image, so whatever is drawn over the picture
        /// box, including windows on top of it, is copied too. The bitmap has the control's size
        /// and the resolution of a Graphics made from the map image.
        /// </summary>
        private void CopyMapToClipboard()
        {
            Graphics mapGraphics = Graphics.FromImage(FlashMapPictureBox.Image);

            // Bitmap(width, height, Graphics) takes only its resolution from mapGraphics; no
            // pixels are copied from the image.
            Bitmap bmp = new Bitmap(FlashMapPictureBox.Width, FlashMapPictureBox.Height, mapGraphics);
            Graphics bitmapGraphics = Graphics.FromImage(bmp);
            // Turns the control's top-left corner into screen coordinates and copies a block the
            // size of the control to the bitmap's origin.
            bitmapGraphics.CopyFromScreen(FlashMapPictureBox.PointToScreen(new System.Drawing.Point(0, 0)).X, FlashMapPictureBox.PointToScreen(new System.Drawing.Point(0, 0)).Y, 0, 0,
                              new System.Drawing.Size(FlashMapPictureBox.Width, FlashMapPictureBox.Height));
            Clipboard.Clear();
            Clipboard.SetImage(bmp);
        }

        #endregion Replay
        #region Utility Functions

        /// <summary>
        /// Builds the CSV header row with the same column order that CombinedFormat writes.
        /// </summary>
        private string CombinedFormatHeader()
        {
            // Slot 0 is left unused and the join starts at slot 1, giving 36 column names that
            // line up with the row slots in CombinedFormat.
            string[] tokens = new string[37];
            tokens[1] = "Header";
            tokens[2] = "Sensor ID";
            tokens[3] = "Date";
            tokens[4] = "Time";
            tokens[5] = "Configuration";
            tokens[6] = "Operating Mode";
            tokens[7] = "Caution State";
            tokens[8] = "Warning State";
            tokens[9] = "Alert State";
            tokens[10] = "System Health";
            tokens[11] = "BTD-300 Status";
            tokens[12] = "Direction Finder Status";
            tokens[13] = "Relay State";
            tokens[14] = "Flash Count";
            tokens[15] = "Warning Indicator";
            tokens[16] = "Warning Flags";
            tokens[17] = "Flash 1 Date";
            tokens[18] = "Flash 1 Time";
            tokens[19] = "Flash 1 Time (Milliseconds)";
            tokens[20] = "Flash 1 Distance";
            tokens[21] = "Flash 1 Direction";
            tokens[22] = "Flash 2 Date";
            tokens[23] = "Flash 2 Time";
            tokens[24] = "Flash 2 Time (Milliseconds)";
            tokens[25] = "Flash 2 Distance";
            tokens[26] = "Flash 2 Direction";
            tokens[27] = "Flash 3 Date";
            tokens[28] = "Flash 3 Time";
            tokens[29] = "Flash 3 Time (Milliseconds)";
            tokens[30] = "Flash 3 Distance";
            tokens[31] = "Flash 3 Direction";
            tokens[32] = "Flash 4 Date";
            tokens[33] = "Flash 4 Time";
            tokens[34] = "Flash 4 Time (Milliseconds)";
            tokens[35] = "Flash 4 Distance";
            tokens[36] = "Flash 4 Direction";

            // Joins slot 1 onward with commas; names are written as they are, with no quoting.
            StringBuilder strToReturn = new StringBuilder(tokens[1]);
            for (int i = 2; (i < tokens.Length); ++i)
            {
                strToReturn.Append("," + tokens[i]);
            }
            return (strToReturn.ToString());
        }
        /// <summary>
        /// Turns one stored message into a CSV row in the header's layout. It appends a comma
        /// before splitting, then moves every token one place to the right, so index 0 and index 1
        /// both hold the line type and index k holds the message's field k-1. Fields not in the
        /// message are filled with "0", and flash slots with the placeholder date and time.
        /// </summary>
        private string CombinedFormat(string MessageFormatLine)
        {
            //All messages
            //Header Sensor ID Date	Time Configuration Operating Mode Caution State Warning State Alert State System Health BTD-300 Status Direction Finder Status Relay State Flash Count

            //New Flash Or Warning Notification
            //Warning Indicator Warning Flags

            //NewFlash or Flash Data
            //Flash 1 Date	Flash 1 Time	Flash 1 Time(Milliseconds) Flash 1 Distance Flash 1 Direction
            //Flash 2 Date	Flash 2 Time	Flash 2 Time(Milliseconds) Flash 2 Distance Flash 2 Direction
            //Flash 3 Date	Flash 3 Time	Flash 3 Time(Milliseconds) Flash 3 Distance Flash 3 Direction
            //Flash 4 Date	Flash 4 Time	Flash 4 Time(Milliseconds) Flash 4 Distance Flash 4 Direction

            //Self Test Fault
            string[] msgFormatTokens = (MessageFormatLine + ",").Split(new char[] { ',' });
            // Sized from the line type: DFDATA: fills 42 slots starting at slot 1 and other types
            // fill 36. Unassigned slots stay null and are written as empty fields after the filled
            // columns.
            string[] tokens;
            //Rename line type
            if (msgFormatTokens[0] == "DFDATA:")
            {
                tokens = new string[45];
            }
            else
            {
                tokens = new string[39];
            }

            //Shift line type seperator
            for (int i = msgFormatTokens.Length - 1; i >= 1; --i)
            {
                // The move overwrites the empty token made by the extra comma. A message with n
                // fields after its type thus keeps an array of n+2 entries, which the length
                // checks below test.
                msgFormatTokens[i] = msgFormatTokens[i - 1];
            }

            int iToken = 1;

            // Each case checks the field count first: NFDATA300: needs 12 fields after the type,
            // FDATA300: 34, SELFTEST300: 26, WARNING300: 7 and DFDATA: 9. Any other count or type
            // gives "BAD MESSAGE LINE".
            switch (msgFormatTokens[0])
            {

                case "NFDATA300:":
                    // An array length of 14 means 12 fields after the line type.
                    if (msgFormatTokens.Length != 14)
                        return "BAD MESSAGE LINE";

                    // Slot 1 takes the line type as the Header column. The 300 types write a
                    // constant "1" as Sensor ID and skip the message's first field, which sits at
                    // index 2.
                    tokens[iToken++] = msgFormatTokens[1];
                    tokens[iToken++] = "1";
                    tokens[iToken++] = msgFormatTokens[3];
                    tokens[iToken++] = msgFormatTokens[4];
                    tokens[iToken++] = msgFormatTokens[5];
                    tokens[iToken++] = msgFormatTokens[6];
                    tokens[iToken++] = msgFormatTokens[7];
                    tokens[iToken++] = msgFormatTokens[8];
                    tokens[iToken++] = msgFormatTokens[9];
                    tokens[iToken++] = msgFormatTokens[10];
                    tokens[iToken++] = msgFormatTokens[11];
                    tokens[iToken++] = msgFormatTokens[12];
                    tokens[iToken++] = msgFormatTokens[13];
                    // Warning indicator, warning flags and all four flash groups are not in this
                    // message, so zeros and the placeholder date and time fill them.
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";

                    break;

                // Fields are reordered into the header layout. Caution, warning and alert state
                // come from indices 33 to 35, relay state from 32 and flash count from 6. The four
                // flash groups come from indices 12 to 31, five per flash. Operating mode is
                // written as a constant "1".
                case "FDATA300:":
                    if (msgFormatTokens.Length != 36)
                        return "BAD MESSAGE LINE";

                    tokens[iToken++] = msgFormatTokens[1];
                    tokens[iToken++] = "1";
                    tokens[iToken++] = msgFormatTokens[3];
                    tokens[iToken++] = msgFormatTokens[4];
                    tokens[iToken++] = msgFormatTokens[5];
                    tokens[iToken++] = "1";
                    // Index 33 holds message field 32, because of the one-place move above.
                    tokens[iToken++] = msgFormatTokens[33];
                    tokens[iToken++] = msgFormatTokens[34];
                    tokens[iToken++] = msgFormatTokens[35];
                    tokens[iToken++] = msgFormatTokens[9];
                    tokens[iToken++] = msgFormatTokens[10];
                    tokens[iToken++] = msgFormatTokens[11];
                    tokens[iToken++] = msgFormatTokens[32];
                    tokens[iToken++] = msgFormatTokens[6];
                    tokens[iToken++] = msgFormatTokens[7];
                    tokens[iToken++] = msgFormatTokens[8];
                    tokens[iToken++] = msgFormatTokens[12];
                    tokens[iToken++] = msgFormatTokens[13];
                    tokens[iToken++] = msgFormatTokens[14];
                    tokens[iToken++] = msgFormatTokens[15];
                    tokens[iToken++] = msgFormatTokens[16];
                    tokens[iToken++] = msgFormatTokens[17];
                    tokens[iToken++] = msgFormatTokens[18];
                    tokens[iToken++] = msgFormatTokens[19];
                    tokens[iToken++] = msgFormatTokens[20];
                    tokens[iToken++] = msgFormatTokens[21];
                    tokens[iToken++] = msgFormatTokens[22];
                    tokens[iToken++] = msgFormatTokens[23];
                    tokens[iToken++] = msgFormatTokens[24];
                    tokens[iToken++] = msgFormatTokens[25];
                    tokens[iToken++] = msgFormatTokens[26];
                    tokens[iToken++] = msgFormatTokens[27];
                    tokens[iToken++] = msgFormatTokens[28];
                    tokens[iToken++] = msgFormatTokens[29];
                    tokens[iToken++] = msgFormatTokens[30];
                    tokens[iToken++] = msgFormatTokens[31];

                    break;

                // The self-test line supplies the operating mode and the three health and status
                // fields; alarm states, relay and flash data are written as zeros.
                case "SELFTEST300:":
                    if (msgFormatTokens.Length != 28)
                        return "BAD MESSAGE LINE";

                    tokens[iToken++] = msgFormatTokens[1];
                    tokens[iToken++] = "1";
                    tokens[iToken++] = msgFormatTokens[3];
                    tokens[iToken++] = msgFormatTokens[4];
                    tokens[iToken++] = msgFormatTokens[5];
                    tokens[iToken++] = msgFormatTokens[6];
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = msgFormatTokens[7];
                    tokens[iToken++] = msgFormatTokens[8];
                    tokens[iToken++] = msgFormatTokens[9];
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";

                    break;

                // The warning line supplies the three alarm states and the relay state at index 8;
                // configuration, operating mode and status columns are zeros.
                case "WARNING300:":
                    if (msgFormatTokens.Length != 9)
                        return "BAD MESSAGE LINE";

                    tokens[iToken++] = msgFormatTokens[1];
                    tokens[iToken++] = "1";
                    tokens[iToken++] = msgFormatTokens[3];
                    tokens[iToken++] = msgFormatTokens[4];
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = msgFormatTokens[5];
                    tokens[iToken++] = msgFormatTokens[6];
                    tokens[iToken++] = msgFormatTokens[7];
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = msgFormatTokens[8];
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";

                    break;

                // The only type whose Sensor ID comes from the message (index 2). After the 36
                // standard columns, zero-filled after the date and time, six extra fields from
                // indices 5 to 10 are written, and the header has no names for them.
                case "DFDATA:":
                    if (msgFormatTokens.Length != 11)
                        return "BAD MESSAGE LINE";

                    tokens[iToken++] = msgFormatTokens[1];
                    tokens[iToken++] = msgFormatTokens[2];
                    tokens[iToken++] = msgFormatTokens[3];
                    tokens[iToken++] = msgFormatTokens[4];
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "2000-01-01";
                    tokens[iToken++] = "00:00:00";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    tokens[iToken++] = "0";
                    // These land in slots 37 to 42, past the last column named by
                    // CombinedFormatHeader.
                    tokens[iToken++] = msgFormatTokens[5];
                    tokens[iToken++] = msgFormatTokens[6];
                    tokens[iToken++] = msgFormatTokens[7];
                    tokens[iToken++] = msgFormatTokens[8];
                    tokens[iToken++] = msgFormatTokens[9];
                    tokens[iToken++] = msgFormatTokens[10];

                    break;

                default:
                    return "BAD MESSAGE LINE";
            }

            // Joins from slot 1 like the header, with no quoting; null slots become empty fields.
            StringBuilder strToReturn = new StringBuilder(tokens[1]);
            for (int i = 2; (i < tokens.Length); ++i)
            {
                strToReturn.Append("," + tokens[i]);
            }
            return (strToReturn.ToString());
        }

        /// <summary>
        /// Stops at Maximum because setting ProgressBar.Value above Maximum throws, and the number
        /// of queued messages can be more than the bar's range.
        /// </summary>
        private void IncrementProgressBar()
        {
            if (ExportProgressBar.Value != ExportProgressBar.Maximum)
            {
                ExportProgressBar.Value++;
            }
        }

        #endregion
        #endregion


        /// <summary>
        /// Grants admin rights only while a request hash is pending, so a repeated or unrequested
        /// grant does nothing. The hash is copied into the BTD configuration and then cleared.
        /// </summary>
        private void AdminEnable()
        {
            if (pendingAdminHash != "")
            {
                // Successful Administrator Login
                btdConfiguration.adminPasswordHash = pendingAdminHash;
                adminEnabled = true;
                AdministratorTabPage.Enabled = true;
                ClearAllButton.Visible = true;
                ViewSystemStatusStatusButton.Visible = true;
                pendingAdminHash = "";

                // Only a login the user started from the tab switches to the admin page; an
                // automatic login leaves the current tab as it is.
                if (AdminRequestUser)
                {
                    // Go to admin tab to show changes
                    MainTabControl.SelectedTab = AdministratorTabPage;
                }

                // Redraws the lamps and clear buttons with the current toggle phase, so the
                // display reflects the admin change at once.
                CheckAlertAndWarningStates(statusLampsToggle);
            }
        }

        /// <summary>
        /// Drops admin rights and returns to the main tab, so a disabled admin page is not left
        /// selected.
        /// </summary>
        private void AdminDisable()
        {
            btdConfiguration.adminPasswordHash = "";
            adminEnabled = false;
            AdministratorTabPage.Enabled = false;
            ClearAllButton.Visible = false;
            ViewSystemStatusStatusButton.Visible = false;

            MainTabControl.SelectedTab = MainTabPage;
            CheckAlertAndWarningStates(statusLampsToggle);
        }

        /// <summary>
        /// Writes a dashed divider line to the activity log.
        /// </summary>
        private void ActivitySeparator()
        {
            ActivityText("-------------------------------------");
        }

        // Used to output non-period data to the ActivityLogTextBox
        private void ActivityText(string text)
        {
            // Restarted on every log line, so it measures the time since the last activity entry.
            activityMonitor.Restart();
            const int maxLinesDisplayed = 1000;
            string[] lines = ActivityLogTextBox.Lines;
            int originalLinesCount = lines.Length;
            // Keeps the log at 1000 lines, counting the one about to be added: with 1200 lines,
            // 201 are dropped, 999 remain and the append makes 1000.
            if (originalLinesCount > maxLinesDisplayed - 1)
            {
                var linesSkipped = lines.Skip(originalLinesCount - (maxLinesDisplayed - 1));
                ActivityLogTextBox.Lines = linesSkipped.ToArray();
            }

            // Leave the activity log a blank line
            ActivityLogTextBox.Text += Environment.NewLine + text;
            // Puts the caret at the end and scrolls to it, so the newest line is visible.
            ActivityLogTextBox.SelectionStart = ActivityLogTextBox.Text.Length;
            ActivityLogTextBox.ScrollToCaret();
        }

        /// <summary>
        /// Selecting a disabled tab, which the admin page is until login, opens the login dialog
        /// instead of simply showing it. Cancelling the dialog cancels the selection. Otherwise the
        /// password hash is sent and the selection is allowed, while the page stays disabled until
        /// AdminEnable runs.
        /// </summary>
        private void MainTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage.Enabled == false)
            {
                // Without a server connection, or while an automatic admin request is pending, no
                // login is offered and the selection is refused with a warning.
                if (AppState == AppStates.CONNECTED && !AutoAdminPending)
                {
                    UserLogin loginForm = new UserLogin(_languageStrings, this, TranslateAdministratorTab("ServerAdministratorLoginDialogCaption"), "", false, true);
                    if (loginForm.ShowDialog() == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Repaints the form after the dialog closes and before hashing and sending.
                    Refresh();

                    // Request the LW_Server to log in as administrator
                    AdminRequestUser = true;
                    // Setting AdminRequestUser and pendingAdminHash before sending lets
                    // AdminEnable accept the reply and switch to the admin tab.
                    pendingAdminHash = PasswordHash.GenerateHash(loginForm.ReturnedPassword);
                    _lWServer.SendMiscCommand("ADMIN-REQUEST," + pendingAdminHash);
                }
                else
                {
                    MessageBox.Show(TranslateAdministratorTab("adminTabDisabled"), GenericTranslate("Warning"));
                    e.Cancel = true;
                    return;
                }
            }
        }
    }
}
