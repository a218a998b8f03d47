/*
 * Sends command scripts and multi-step raw command sequences to the BTD from the administrator and
 * terminal tabs, and tracks their progress. For scripts, a button handler reads a text file into a
 * queue of commands and creates a BTDScript with completion and per-step callbacks. It opens a log
 * and calls SendCommands; TerminalCheckSequence then feeds terminal traffic back to the live
 * script and its log until the completion callback clears _bTDScript. For sequences, each start
 * method checks for idle, sets BTDSequenceState (with or without an expected ack) and sends one
 * raw command. Incoming ack, config, time, DF offset, site and self-test messages are matched
 * against that state to send the next command or call SequenceFinished. A timeout check ends
 * stalled sequences, and progressBarDiagnosticsTest serves both as the visible progress bar and,
 * in one state, as the clock.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Management;
using System.IO;
using System.Media;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;

namespace LW_Client300
{
	public partial class LWClient300 : Form, IFormAlignment, IMessageActions
	{
		/// <summary>
		/// Runs the diagnostics script that matches whether a DF is fitted, logging to a file the
		/// user places through a save dialog. Every failure before sending sets
		/// _lastDiagnosticsResult and _lastDiagnosticsStatusDetail and returns. Once SendCommands
		/// starts, the run carries on asynchronously and ends in
		/// BTDScriptOperationCompleteAdminTab.
		/// </summary>
		private void SaveDiagnosticFileButton_Click(object sender, EventArgs e)
		{
			// An empty string means no folder has been picked yet this session, so the dialog
			// opens in the user's Documents folder.
			if (_diagnosticsLastFolder == "")
			{
				_diagnosticsLastFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			// The suggested name holds day, month and two-digit year, then 24-hour hours, minutes
			// and seconds. The invariant culture keeps the digits the same whatever the machine's
			// locale.
			string fileName = "BTD_DIAG_" + DateTime.Now.ToString("ddMMyy_HHmmss", CultureInfo.InvariantCulture) + ".txt";
			SaveFileDialog fileDialog = new SaveFileDialog()
			{
				Filter = "Text Files (*.txt)|*.txt",
				FileName = fileName,
				InitialDirectory = _diagnosticsLastFolder
			};
			// Cancelling leaves all state untouched and creates no script.
			if (fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Remembered so the next save dialog opens where this one was saved.
			_diagnosticsLastFolder = Path.GetDirectoryName(fileDialog.FileName);
			string logFilePath = fileDialog.FileName;
			// Also ensure that the directory exists
			if (!Directory.Exists(_diagnosticsLastFolder))
			{
				Directory.CreateDirectory(_diagnosticsLastFolder);
			}
			// Both script files live in a Scripts folder under _extraFilesPath. Only the DfFitted
			// flag of the current configuration decides which one runs.
			string scriptPath = Path.Combine(_extraFilesPath, "Scripts");
			if (btdConfiguration.DfFitted)
			{
				scriptPath = Path.Combine(scriptPath, "BTD300 Diagnostics With DF.txt");
			}
			else
			{
				scriptPath = Path.Combine(scriptPath, "BTD300 Diagnostics No DF.txt");
			}
			// Null means the file could not be read. An empty or all-blank file gives an empty
			// queue instead, and that still runs.
			Queue<string> commandQueue = ReadBTDCommandQueue(scriptPath);
			if (commandQueue == null)
			{
				_lastDiagnosticsResult = TranslateAdministratorTab("BTDDiagnosticsFailedToComplete");
				_lastDiagnosticsStatusDetail = "Error reading command file";
				TerminalTabUpdateStatus();
				SetLabels();
				return;
			}
			_lastDiagnosticsStatusDetail = "";
			// BTDScriptOperationCompleteAdminTab reads this to choose between diagnostics and
			// parameters wording.
			_btdAdminCommandsType = BTDAdminCommandsType.Diagnostics;
			progressBarDiagnosticsTest.Value = 0;
			// The maximum is one step per command, and BTDScriptStep advances the bar as each
			// command is processed.
			progressBarDiagnosticsTest.Maximum = commandQueue.Count;
			progressBarDiagnosticsTest.Visible = true;
			SetLabels();

			// Saved so that the completion callback turns terminal sending off again only if the
			// user had not chosen to see BTD messages.
			_bTDCommandTerminalMessagesState = ShowBTDMessagesCheckBox.Checked;
			SetTerminalSending(true);
			TerminalTabUpdateStatus();
			// Assigning _bTDScript also makes TerminalCheckSequence route terminal responses and
			// logged commands to this script, not to single-command handling.
			_bTDScript = new BTDScript(
				_terminalCommands, _swDebugLogFile, _terminalLogFile, BTDScriptOperationCompleteAdminTab, BTDScriptStep);
			if (!_bTDScript.OpenScriptLog(logFilePath))
			{
				_lastDiagnosticsResult = TranslateAdministratorTab("BTDDiagnosticsFailedToComplete");
				_lastDiagnosticsStatusDetail = "Unable to open log file";
				TerminalTabUpdateStatus();
				SetLabels();
				return;
			}
			// Cleared so that the clipboard, filled on completion, holds only the responses from
			// this run.
			_bTDScriptForClipboard = "";
			_bTDScript.WriteScriptLog("Diagnostics log file for script: " + scriptPath);
			// Recorded in UTC with a Z suffix, unlike the local time used in the file name.
			_bTDScript.WriteScriptLog("Recorded on: " + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ssZ", CultureInfo.InvariantCulture));
			_bTDScript.WriteScriptLog("");
			ActivitySeparator();
			ActivityText(TranslateAdministratorTab("BTDDiagnosticsRunning"));
			string errorMessage;
			// The form supplies three settings: whether to wait for each response, the response
			// timeout in ms and the delay between sends in ms. A false return means sending could
			// not start, and errorMessage explains why.
			if (!_bTDScript.SendCommands(
				commandQueue, WaitForEachResponseCheckBox.Checked,
				(int)ResponseTimeoutmsNumericUpDown.Value, (int)DelayBetweenSendsmsNumericUpDown.Value, out errorMessage))
			{
				_lastDiagnosticsResult = TranslateAdministratorTab("BTDDiagnosticsFailedToComplete");
				_lastDiagnosticsStatusDetail = errorMessage;
				TerminalTabUpdateStatus();
				SetLabels();
				return;
			}
			TerminalTabUpdateStatus();
			SetLabels();
		}

		/// <summary>
		/// Runs a user-chosen parameter file as a script, with the same flow as the diagnostics
		/// run. The log path is derived from the chosen file, not asked for. For example,
		/// params.txt in a folder gives params_ followed by the ddMMyy_HHmmss stamp and .txt in
		/// that same folder.
		/// </summary>
		private void LoadParameterFileButton_Click(object sender, EventArgs e)
		{
			if (_parametersFileLastFolder == "")
			{
				_parametersFileLastFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			OpenFileDialog fileDialog = new OpenFileDialog()
			{
				Filter = "Text Files (*.txt)|*.txt",
				InitialDirectory = _parametersFileLastFolder
			};
			if (fileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			_parametersFileLastFolder = Path.GetDirectoryName(fileDialog.FileName);

			string logFilePath = Path.GetDirectoryName(fileDialog.FileName);
			logFilePath = Path.Combine(logFilePath, Path.GetFileNameWithoutExtension(fileDialog.FileName));
			logFilePath = logFilePath + "_" + DateTime.Now.ToString("ddMMyy_HHmmss", CultureInfo.InvariantCulture) + ".txt";
			Queue<string> commandQueue = ReadBTDCommandQueue(fileDialog.FileName);
			if (commandQueue == null)
			{
				_lastDiagnosticsResult = TranslateAdministratorTab("BTDParametersFileFailedToComplete");
				_lastDiagnosticsStatusDetail = "Error reading command file";
				return;
			}
			_lastDiagnosticsStatusDetail = "";
			// Tells the shared completion callback to use the parameters-file wording.
			_btdAdminCommandsType = BTDAdminCommandsType.Parameters;
			progressBarDiagnosticsTest.Value = 0;
			progressBarDiagnosticsTest.Maximum = commandQueue.Count;
			progressBarDiagnosticsTest.Visible = true;
			SetLabels();
			_bTDCommandTerminalMessagesState = ShowBTDMessagesCheckBox.Checked;
			SetTerminalSending(true);
			TerminalTabUpdateStatus();

			_bTDScript = new BTDScript(
				_terminalCommands, _swDebugLogFile, _terminalLogFile, BTDScriptOperationCompleteAdminTab, BTDScriptStep);
			if (!_bTDScript.OpenScriptLog(logFilePath))
			{
				_lastDiagnosticsResult = TranslateAdministratorTab("BTDParametersFileFailedToComplete");
				_lastDiagnosticsStatusDetail = "Unable to open log file";
				TerminalTabUpdateStatus();
				SetLabels();
				return;
			}
			_bTDScriptForClipboard = "";
			string errorMessage;
			if (!_bTDScript.SendCommands(
				commandQueue, WaitForEachResponseCheckBox.Checked,
				(int)ResponseTimeoutmsNumericUpDown.Value, (int)DelayBetweenSendsmsNumericUpDown.Value, out errorMessage))
			{
				_lastDiagnosticsResult = TranslateAdministratorTab("BTDParametersFileFailedToComplete");
				_lastDiagnosticsStatusDetail = errorMessage;
				TerminalTabUpdateStatus();
				SetLabels();
				return;
			}
			_bTDScript.WriteScriptLog("Parameters file log file for script: " + fileDialog.FileName);
			_bTDScript.WriteScriptLog("Recorded on: " + DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ssZ", CultureInfo.InvariantCulture));
			_bTDScript.WriteScriptLog("");
			ActivitySeparator();
			ActivityText(TranslateAdministratorTab("BTDParametersFileRunning"));
			TerminalTabUpdateStatus();
			SetLabels();
		}

		/// <summary>
		/// Reads the file line by line, trims each line and enqueues every non-blank one in file
		/// order. For example, the lines "  A ", "" and "B" give the queue A, B. Any exception,
		/// such as a missing file or denied access, is caught and turned into a null return, so
		/// callers can tell failure apart from an empty file.
		/// </summary>
		private Queue<string> ReadBTDCommandQueue(string filePath)
		{
			Queue<string> commandQueue = new Queue<string>();
			try
			{
				using (StreamReader reader = new StreamReader(filePath))
				{
					int lineNumber = 0;
					while (!reader.EndOfStream)
					{
						string commandLine = reader.ReadLine();
						lineNumber++;
						commandLine = commandLine.Trim();
						if (commandLine.Length == 0)
						{
							continue;
						}
						commandQueue.Enqueue(commandLine);
					}
				}
			}
			catch
			{
				commandQueue = null;
			}
			return commandQueue;
		}

		/// <summary>
		/// Completion callback for scripts run from the terminal tab. _bTDScript is cleared first
		/// so later terminal responses no longer go to the finished script. The form is then
		/// refreshed, collected responses are copied to the clipboard, and a box shows the outcome
		/// with the status detail.
		/// </summary>
		internal void BTDScriptOperationCompleteTerminalTab(BTDScript.ErrorCodes errorCode, string lastDiagnosticsStatusDetail)
		{
			_bTDScript = null;
			TerminalTabUpdateStatus();
			CheckBTDOperatingMode();
			SetLabels();
			UpdateClipboard();
			string outString = "";
			switch (errorCode)
			{
				case BTDScript.ErrorCodes.NoError:
					outString = "Script completed normally.";
					break;
				case BTDScript.ErrorCodes.Error:
					outString = "Script failed to complete.";
					break;
				default:
					break;
			}
			MessageBox.Show(outString + Environment.NewLine + lastDiagnosticsStatusDetail, GenericTranslate("Attention"));
		}

		/// <summary>
		/// Completion callback shared by the diagnostics and parameters-file runs. The order
		/// matters: restore terminal sending, close the log while _bTDScript is still set, derive
		/// the result text from the error code and _btdAdminCommandsType, and only then drop the
		/// script before refreshing the form.
		/// </summary>
		internal void BTDScriptOperationCompleteAdminTab(BTDScript.ErrorCodes errorCode, string lastDiagnosticsStatusDetail)
		{
			// Terminal sending is switched off only if the user had not asked to see BTD messages
			// when the run started.
			if (!_bTDCommandTerminalMessagesState)
			{
				SetTerminalSending(false);
			}
			_bTDScript.CloseScriptLog();
			// Error codes other than NoError and Error leave the result text empty.
			_lastDiagnosticsResult = "";
			switch (errorCode)
			{
				case BTDScript.ErrorCodes.NoError:
					switch (_btdAdminCommandsType)
					{
						case BTDAdminCommandsType.Diagnostics:
							_lastDiagnosticsResult = TranslateAdministratorTab("BTDDiagnosticsComplete");
							break;
						case BTDAdminCommandsType.Parameters:
							_lastDiagnosticsResult = TranslateAdministratorTab("BTDParametersFileComplete");
							break;
					}
					break;
				case BTDScript.ErrorCodes.Error:
					switch (_btdAdminCommandsType)
					{
						case BTDAdminCommandsType.Diagnostics:
							_lastDiagnosticsResult = TranslateAdministratorTab("BTDDiagnosticsFailedToComplete");
							break;
						case BTDAdminCommandsType.Parameters:
							_lastDiagnosticsResult = TranslateAdministratorTab("BTDParametersFileFailedToComplete");
							break;
					}
					break;
				default:
					break;
			}
			_lastDiagnosticsStatusDetail = lastDiagnosticsStatusDetail;
			// Must follow CloseScriptLog, which needs the instance. Once cleared,
			// TerminalCheckSequence goes back to single-command handling.
			_bTDScript = null;
			// Same mapping as above, this time written to the activity list.
			switch (errorCode)
			{
				case BTDScript.ErrorCodes.NoError:
					switch (_btdAdminCommandsType)
					{
						case BTDAdminCommandsType.Diagnostics:
							ActivityText(TranslateAdministratorTab("BTDDiagnosticsComplete"));
							break;
						case BTDAdminCommandsType.Parameters:
							ActivityText(TranslateAdministratorTab("BTDParametersFileComplete"));
							break;
					}
					break;
				case BTDScript.ErrorCodes.Error:
					switch (_btdAdminCommandsType)
					{
						case BTDAdminCommandsType.Diagnostics:
							ActivityText(TranslateAdministratorTab("BTDDiagnosticsFailedToComplete"));
							break;
						case BTDAdminCommandsType.Parameters:
							ActivityText(TranslateAdministratorTab("BTDParametersFileFailedToComplete"));
							break;
					}
					break;
				default:
					break;
			}
			ActivitySeparator();
			TerminalTabUpdateStatus();
			CheckBTDOperatingMode();
			SetLabels();
			// Copies the responses collected during the run once the script has ended.
			UpdateClipboard();
		}

		/// <summary>
		/// Per-command step callback given to BTDScript. The bar moves by its Step value, and only
		/// while the bar is visible.
		/// </summary>
		internal void BTDScriptStep()
		{
			if (progressBarDiagnosticsTest.Visible)
			{
				progressBarDiagnosticsTest.PerformStep();
			}
		}

		/// <summary>
		/// Routes each terminal log entry by its category flags, testing TerminalResponse,
		/// TerminalOther, TxCommand and RxCommand in that order. An entry with several flags is
		/// handled only by the first matching branch. While a script is active, responses feed it
		/// and commands go to its log. Otherwise, a pending single command is treated as answered.
		/// </summary>
		public void TerminalCheckSequence(string terminalMessage, TerminalLog.LogCategories categoryFlags, bool messageIsAckOk, string clipboardText)
		{
			// Check if this is a response to a command that was sent
			if (categoryFlags.HasFlag(TerminalLog.LogCategories.TerminalResponse))
			{
				if (_bTDScript != null)
				{
					// Clipboard pieces are joined with newlines and no leading separator. For
					// example, "a" then "b" gives "a", a newline, then "b".
					if (clipboardText != "")
					{
						if (_bTDScriptForClipboard != "")
						{
							_bTDScriptForClipboard += Environment.NewLine;
						}
						_bTDScriptForClipboard += clipboardText;
					}
					// Lets the script move on to its next command now that a response has arrived.
					_bTDScript.CheckSendCommandsResponse();
					return;
				}
				if (_singleCommandSent)
				{
					_singleCommandSent = false;
					// A reply more than 5 seconds after the single command was sent is logged as
					// unexpected, but it still clears the pending flag.
					if ((DateTime.UtcNow - _singleCommandTime).TotalSeconds > 5)
					{
						_swDebugLogFile.Write("Unexpected terminal message received", DebugLog.CellCategories.Error);
					}
					// Update the form display, which could not occur for 
					// this message.
					TerminalTabUpdateStatus();
				}
			}
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.TerminalOther))
			{
				if (_bTDScript != null)
				{
					_bTDScript?.CheckSendCommandsOther();
					return;
				}
				if (_singleCommandSent)
				{
					_singleCommandSent = false;
					if ((DateTime.UtcNow - _singleCommandTime).TotalSeconds > 5)
					{
						_swDebugLogFile.Write("Unexpected terminal message received", DebugLog.CellCategories.Error);
					}
					// Update the form display, which could not occur for 
					// this message.
					TerminalTabUpdateStatus();
				}
			}
			// Look for a command that was sent
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.TxCommand))
			{
				if (_bTDScript != null)
				{
					// Ack-OK messages are left out of the script log only when
					// _hideAdminTabScriptLogAckOks is set; every other message is always logged.
					if (!messageIsAckOk || !_hideAdminTabScriptLogAckOks)
					{
						_bTDScript.WriteScriptLog(terminalMessage);
					}
					return;
				}
			}
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.RxCommand))
			{
				if (_bTDScript != null)
				{
					if (!messageIsAckOk || !_hideAdminTabScriptLogAckOks)
					{
						_bTDScript.WriteScriptLog(terminalMessage);
					}
				}
			}
		}

		/// <summary>
		/// Copies the collected text once and then clears it, so a later call with nothing new does
		/// nothing. The empty check also avoids Clipboard.SetText, which rejects an empty string.
		/// </summary>
		private void UpdateClipboard()
		{
			if (_bTDScriptForClipboard != "")
			{
				Clipboard.SetText(_bTDScriptForClipboard);
				_bTDScriptForClipboard = "";
			}
		}

		/// <summary>
		/// True when either the FTU test flag or the site characteristics flag is set.
		/// </summary>
		private bool BTDIsLongSequence()
		{
			if (_fTUTestMode)
			{
				return true;
			}
			if (_siteCharTestMode)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Handles a config message for the FTU and site characteristics sequences;
		/// BTDSeqCheckConfig sends unmatched states here. The FTU chain runs stop sampling, set
		/// SCF, update config, start sampling in mode 1, then finish. The site chain runs stop
		/// sampling, perform site characterisation, wait for the site message, restart sampling
		/// (through BTDSeqCheckSite), then finish.
		/// </summary>
		private void BTDLongSeqCheckConfig()
		{
			if (progressBarDiagnosticsTest.Visible)
			{
				progressBarDiagnosticsTest.PerformStep();
			}
			switch (BTDSequenceState)
			{
				case RawCommandStates.FTUWaitingForConfigAfterStopSampling:
					// FTU Config received from stop sampling, set the SCF
					float scf;
					// While setting up, the SCF is set to 1.0; otherwise the saved SCF is sent
					// back.
					if (_fTUTestSettingUp)
					{
						scf = 1.0f;
					}
					else
					{
						scf = SavedSCF;
					}
					// The state is set before sending so that the ack and config replies to this
					// command match the new state.
					SetNextSequencePartWithAck(RawCommandStates.FTUWaitingForConfigAfterSetSCF);
					_bTDRawCommands.SendSetSCF(scf);
					break;
				case RawCommandStates.FTUWaitingForConfigAfterSetSCF:
					// FTU Config received from set SCF, set the ranges
					int ohRange;
					int vicRange;
					int nearDisRange;
					int farDisRange;
					// Setup sends the model's default ranges; otherwise the saved ranges are sent
					// back.
					if (_fTUTestSettingUp)
					{
						ohRange = BTDModel.RangeDefaultOverheadDam;
						vicRange = BTDModel.RangeDefaultVicinityDam;
						nearDisRange = BTDModel.RangeDefaultNearDistantDam;
						farDisRange = BTDModel.RangeDefaultFarDistantDam;
					}
					else
					{
						ohRange = SavedOHRange;
						vicRange = SavedVicRange;
						nearDisRange = SavedNDisRange;
						farDisRange = SavedFDisRange;
					}
					SetNextSequencePartWithAck(RawCommandStates.FTUWaitingForConfigAfterSetConfig);
					// The flash range combo indexes start at 0, so the first entry is sent as 1.
					// Persistence periods are scaled by _persistenceBoxMulitplier. Relay silence
					// times are sent as minutes after midnight, so 18:30 becomes 1110.
					_bTDRawCommands.
						SendUpdateConfig(
							ohRange,
							vicRange,
							nearDisRange,
							farDisRange,
							FlashWarningVicinityRangeComboBox.SelectedIndex + 1,
							FlashWarningDistantRangeComboBox.SelectedIndex + 1,
							(int)FlashWarningDelayPeriodNumericUpDown.Value * _persistenceBoxMulitplier,
							(int)CautionPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier,
							(int)WarningPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier,
							(int)AlertPersPeriodMode2NumericUpDown.Value * _persistenceBoxMulitplier,
							(int)RelaySilenceTimeFromDateTimePicker.Value.TimeOfDay.TotalMinutes,
							(int)RelaySilenceTimeToDateTimePicker.Value.TimeOfDay.TotalMinutes,
							(int)LightningStrengthNumericUpDown.Value,
							(int)LightningRatioNumericUpDown.Value,
							(int)PrecipitationChargeNumericUpDown.Value,
							(int)StrongElectricFieldNumericUpDown.Value,
							(int)DirectionFinderAmplitudeNumericUpDown.Value);
					break;
				case RawCommandStates.FTUWaitingForConfigAfterSetConfig:
					// FTU Config received from set Ranges, start sampling again
					// with contrast checking
					SetNextSequencePartWithAck(RawCommandStates.FTUWaitingForConfigAfterStartSampling);
					_bTDRawCommands.SendStartBTDSampling(1); // Contrast Check sampling mode
					break;
				case RawCommandStates.FTUWaitingForConfigAfterStartSampling:
					// FTU Config received from start with contrast reset, reset Test
					// Mode flag and finish
					if (!_fTUTestSettingUp)
					{
						// Setup site characteristics calls this long sequence, so 
						// the flag should not be changed
						_fTUTestMode = false;
					}
					// Clears the sequence state only; the progress bar and result text are handled
					// elsewhere.
					SequenceFinished();
					break;
				case RawCommandStates.SiteCharWaitingForConfigAfterStopSampling:
					// Site Characteristics Config received from stop sampling, 
					// start the site characterisation
					SetNextSequencePartWithAck(RawCommandStates.SiteCharWaitingForConfigAfterStartSampling);
					_bTDRawCommands.SendPerformSiteChar();
					break;
				case RawCommandStates.SiteCharWaitingForConfigAfterStartSampling:
					// Site Characteristics Config received from start with sampling, 
					// wait for the site message
					SetNextSequencePartNoAck(RawCommandStates.SiteCharWaitingForSiteAfterStartSampling3);
					break;
				case RawCommandStates.SiteCharWaitingForSiteAfterStartSampling3:
					// Just a guard to keep the 'other' commands state clear
					break;
				// Reached after BTDSeqCheckSite has restarted sampling; this is the last step of
				// the site sequence.
				case RawCommandStates.SiteCharWaitingForConfigAfterRestartSampling:
					// Site Characteristics Config received from last start 
					// sampling 
					_siteCharTestMode = false;
					ActivityText(TranslateAdministratorTab("SiteCharacteristicsComplete"));
					ActivitySeparator();
					SequenceFinished();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Starts the FTU sequence only when no other sequence is running. If the BTD is sampling,
		/// it is stopped first and the chain resumes on the next config. Otherwise the stop step is
		/// skipped: the bar is stepped once to stand for it, and the SCF is sent at once.
		/// </summary>
		private void BTDSeqFTUStart()
		{
			if (!BTDSeqIdleCheck())
			{
				return;
			}
			// If the BTD is running, stop it
			if (btdConfiguration.operatingMode == BTDOperatingModeCodes.SAMPLING)
			{
				SetNextSequencePartWithAck(RawCommandStates.FTUWaitingForConfigAfterStopSampling);
				_bTDRawCommands.SendStopBTDSampling();
			}
			else
			{
				progressBarDiagnosticsTest.PerformStep();
				float scf;
				if (_fTUTestSettingUp)
				{
					scf = 1.0f;
				}
				else
				{
					scf = SavedSCF;
				}
				SetNextSequencePartWithAck(RawCommandStates.FTUWaitingForConfigAfterSetSCF);
				_bTDRawCommands.SendSetSCF(scf);
			}
		}

		/// <summary>
		/// Starts site characterisation only when idle. As with FTU, a sampling BTD is stopped
		/// first; otherwise the stop step is counted on the bar and the characterisation command is
		/// sent straight away.
		/// </summary>
		private void BTDSeqSiteCharStart()
		{
			if (!BTDSeqIdleCheck())
			{
				return;
			}
			// If the BTD is running, stop it
			if (btdConfiguration.operatingMode == BTDOperatingModeCodes.SAMPLING)
			{
				SetNextSequencePartWithAck(RawCommandStates.SiteCharWaitingForConfigAfterStopSampling);
				_bTDRawCommands.SendStopBTDSampling();
			}
			else
			{
				progressBarDiagnosticsTest.PerformStep();
				SetNextSequencePartWithAck(RawCommandStates.SiteCharWaitingForConfigAfterStartSampling);
				_bTDRawCommands.SendPerformSiteChar();
			}
		}

		/// <summary>
		/// Handles the site message. It is accepted only when no ack is pending and the sequence is
		/// waiting for it. It then restarts sampling in mode 1 and expects an ack and a final
		/// config.
		/// </summary>
		public void BTDSeqCheckSite()
		{
			if (IsWaitingForAnyAck())
			{
				_swDebugLogFile.Write("Unexpected Time message received", DebugLog.CellCategories.Error);
				return;
			}
			if (BTDSequenceState != RawCommandStates.SiteCharWaitingForSiteAfterStartSampling3)
			{
				_swDebugLogFile.Write("Unexpected Time message received", DebugLog.CellCategories.Error);
				return;
			}
			SetNextSequencePartWithAck(RawCommandStates.SiteCharWaitingForConfigAfterRestartSampling);
			_bTDRawCommands.SendStartBTDSampling(1);
		}

		/// <summary>
		/// Ends stalled sequences. Idle is ignored. The site-message wait uses the progress bar as
		/// its clock: each call steps it, and reaching Maximum counts as a timeout. Every other
		/// state times out 10000 ms after _bTDSeqLastStateChangeTime; FTU and site modes also
		/// record result text, and plain sequences are simply finished.
		/// </summary>
		private void BTDLongSeqCheckTimeOuts()
		{
			TimeSpan timeSinceLastCommand = DateTime.UtcNow - _bTDSeqLastStateChangeTime;
			switch (BTDSequenceState)
			{
				case RawCommandStates.Idle:
					// Just a guard to keep the 'timepout' commands state clear
					break;
				case RawCommandStates.SiteCharWaitingForSiteAfterStartSampling3:
					// Specific processing for this state
					progressBarDiagnosticsTest.PerformStep();
					// Because each call adds one step, the wait lasts as many calls as it takes to
					// fill the bar from its current value.
					if (progressBarDiagnosticsTest.Value >= progressBarDiagnosticsTest.Maximum)
					{
						// The site message may have been lost, so time out the sequence
						_siteCharTestMode = false;
						_lastDiagnosticsResult = TranslateAdministratorTab("SiteCharacteristicsFailedToComplete");
						_lastDiagnosticsStatusDetail = "Site Characteristics Timed out";
						ActivityText(TranslateAdministratorTab("SiteCharacteristicsFailedToComplete"));
						ActivitySeparator();
						SequenceFinished();
						MessageBox.Show(
							TranslateAdministratorTab("SiteCharacterisationDidNotComplete"), GenericTranslate("Attention"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					break;
				default:
					if (timeSinceLastCommand.TotalMilliseconds >= 10000)
					{
						if (_fTUTestMode)
						{
							_lastDiagnosticsResult = TranslateAdministratorTab("FTUStopped");
							BTDSequenceState = RawCommandStates.Idle;
							_lastDiagnosticsStatusDetail = TranslateAdministratorTab("BTDCommandDidNotComplete");
							ActivityText(TranslateAdministratorTab("FTUStopped"));
							ActivitySeparator();
						}
						else if (_siteCharTestMode)
						{
							_siteCharTestMode = false;
							_lastDiagnosticsResult = TranslateAdministratorTab("SiteCharacteristicsFailedToComplete");
							BTDSequenceState = RawCommandStates.Idle;
							_lastDiagnosticsStatusDetail = TranslateAdministratorTab("BTDCommandDidNotComplete");
							ActivityText(TranslateAdministratorTab("SiteCharacteristicsFailedToComplete"));
							ActivitySeparator();
						}
						SequenceFinished();
					}
					break;
			}
		}

		/// <summary>
		/// The current step of whichever raw command sequence is running. Idle means none is
		/// running.
		/// </summary>
		private RawCommandStates BTDSequenceState { get; set; }

		/// <summary>
		/// Handles an ack for a raw command. An ack for any command other than the one awaiting it
		/// is logged and ignored. In the final-ack state the sequence ends here. In any other state
		/// the state is kept but re-marked as not awaiting an ack, so the config that follows
		/// passes the IsWaitingForAnyAck checks.
		/// </summary>
		private void BTDSeqCheckAck(string clientCommandName)
		{
			if (!IsWaitingForAck(clientCommandName))
			{
				_swDebugLogFile.Write("Unexpected Ack received, CommandID = " + clientCommandName, DebugLog.CellCategories.Error);
				return;
			}
			if (progressBarDiagnosticsTest.Visible)
			{
				progressBarDiagnosticsTest.PerformStep();
			}
			// Look for the end of the sequence
			if (BTDSequenceState == RawCommandStates.WaitingForFinalAckAfterComand)
			{
				SequenceFinished();
				return;
			}
			// Just an ack, the config (if any) is yet to come
			SetNextSequencePartNoAck(BTDSequenceState);
		}

		/// <summary>
		/// True only when an ack is pending and commandName exactly equals _rawCommandSent (an
		/// ordinal, case-sensitive string comparison).
		/// </summary>
		public bool IsWaitingForAck(string commandName)
		{
			if (!_bTDSeqCommandWaitingForAck)
			{
				return false;
			}
			if (commandName != _rawCommandSent)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Handles a config message. While an ack is still pending it is ignored, since the config
		/// is expected only after the ack. Single-step sequences finish here, some with a
		/// confirmation box. Multi-step ones send their next command, and unmatched states go to
		/// BTDLongSeqCheckConfig.
		/// </summary>
		private void BTDSeqCheckConfig()
		{
			if (IsWaitingForAnyAck())
			{
				return;
			}
			if (progressBarDiagnosticsTest.Visible)
			{
				progressBarDiagnosticsTest.PerformStep();
			}
			switch (BTDSequenceState)
			{
				case RawCommandStates.WaitingForConfigNoAction:
					SequenceFinished();
					return;
				case RawCommandStates.WaitingForConfigAfterSetConfig:
					// The sequence is finished before the modal box so that it is already idle
					// while the user reads the message.
					SequenceFinished();
					MessageBox.Show(TranslateAdministratorTab300("configUpdated"), GenericTranslate("Attention"));
					break;
				case RawCommandStates.WaitingForConfigAfterSetSCF:
					// The SCF inputs are cleared only once the BTD confirms the new factor.
					SCFActualDistanceTextBox.Text = "";
					SCFReportedDistanceTextBox.Text = "";
					SequenceFinished();
					MessageBox.Show(TranslateAdministratorTab("scfAck"), GenericTranslate("Attention"));
					break;
				case RawCommandStates.WaitingForConfigAfterResetBTD:
					SequenceFinished();
					MessageBox.Show("The BTD has been reset", GenericTranslate("Attention"));
					break;
				case RawCommandStates.WaitingForConfigAfterSetBTDTime:
					// Setting the time is confirmed by reading it back; BTDSeqCheckGetTime ends
					// the sequence when the time arrives.
					SetNextSequencePartNoAck(RawCommandStates.WaitingForDateAndTimeAfterSetBTDTime);
					_bTDRawCommands.SendGetBTDTime();
					break;
				case RawCommandStates.WaitingForConfigAfterResetFactoryTime:
					SetNextSequencePartNoAck(RawCommandStates.WaitingForDateAndTimeAfterResetBTDTime);
					_bTDRawCommands.SendGetBTDTime();
					break;
				case RawCommandStates.WaitingForConfigAfterClearBTDWarningAndAlert:
					// The local alarm flags are cleared only after the BTD confirms the clear.
					CautionActive = false;
					WarningActive = false;
					AlertActive = false;
					SequenceFinished();
					break;
				case RawCommandStates.WaitingForConfigAfterGetConfig:
					// User initiated get config command received
					SequenceFinished();
					break;
				case RawCommandStates.FactorySettingsWaitingForConfigAfterSetConfig:
					// The factory settings chain runs config, then the SCF from
					// _pendingSiteCorrection, then a zero DF offset when a DF is fitted;
					// BTDSeqCheckSetDFOffset finishes it.
					SetNextSequencePartWithAck(RawCommandStates.FactorySettingsWaitingForConfigAfterSetSCF);
					_bTDRawCommands.SendSetSCF(_pendingSiteCorrection);
					break;
				case RawCommandStates.FactorySettingsWaitingForConfigAfterSetSCF:
					if (btdConfiguration.DfFitted)
					{
						// Set the offset to zero cal
						SetNextSequencePartNoAck(RawCommandStates.FactorySettingsWaitingForDFOKAfterSetDFOffset);
						_bTDRawCommands.SendDFOffsetSet(0);
						return;
					}
					SequenceFinished();
					MessageBox.Show(TranslateAdministratorTab("defaultsSet"), GenericTranslate("Attention"));
					break;
				case RawCommandStates.EEPromResetWaitingForConfigAfterResetEEPromToFactoryDefaults: // Config received, expected
					// No command is sent and the sequence is not finished; it moves into its delay
					// state.
					SetNextSequencePartNoAck(RawCommandStates.EEPromResetDelayingAfterResetEEPromToFactoryDefaultsConfig);
					break;
				case RawCommandStates.EEPromResetWaitingForConfigAfterRequestConfig: // Config received, expected
					SequenceFinished();
					MessageBox.Show("EEprom has been reset to defaults", GenericTranslate("Attention"));
					break;
				default:
					BTDLongSeqCheckConfig();
					break;
			}
		}

		public bool IsWaitingForAnyAck()
		{
			if (!_bTDSeqCommandWaitingForAck)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Handles a time message. It finishes a set-time or reset-time sequence and shows which
		/// one completed; in any other state the message is only logged.
		/// </summary>
		private void BTDSeqCheckGetTime()
		{
			if (IsWaitingForAnyAck())
			{
				_swDebugLogFile.Write("Unexpected Time message received", DebugLog.CellCategories.Error);
				return;
			}
			switch (BTDSequenceState)
			{
				case RawCommandStates.WaitingForDateAndTimeAfterSetBTDTime:
					SequenceFinished();
					MessageBox.Show(TranslateAdministratorTab300("timeSet"), GenericTranslate("Attention"));
					break;
				case RawCommandStates.WaitingForDateAndTimeAfterResetBTDTime:
					SequenceFinished();
					MessageBox.Show("The time has been reset to the factory default", GenericTranslate("Attention"));
					break;
				default:
					_swDebugLogFile.Write("Unexpected Time message received", DebugLog.CellCategories.Error);
					break;
			}
		}

		/// <summary>
		/// Stores the offset before any checks, so the latest value is kept even when the message
		/// was not expected. The edit dialog opens only in the get-offset state.
		/// </summary>
		private void BTDSeqCheckGetDFOffset(int currentOffset)
		{
			_lastReceivedDFOffset = currentOffset;
			if (IsWaitingForAnyAck())
			{
				_swDebugLogFile.Write("Unexpected DF Offset message received", DebugLog.CellCategories.Error);
				return;
			}
			if (BTDSequenceState != RawCommandStates.WaitingForDFOffsetAfterGetDFOffset)
			{
				_swDebugLogFile.Write("Unexpected DF Offset message received", DebugLog.CellCategories.Error);
				return;
			}
			ShowDFForm(_lastReceivedDFOffset);
		}

		/// <summary>
		/// Handles the DF OK reply. It ends either a user offset change or the factory settings
		/// chain, each with its own confirmation box.
		/// </summary>
		private void BTDSeqCheckSetDFOffset()
		{
			if (IsWaitingForAnyAck())
			{
				_swDebugLogFile.Write("Unexpected DF OK message received", DebugLog.CellCategories.Error);
				return;
			}
			switch (BTDSequenceState)
			{
				case RawCommandStates.WaitingForDFOKAfterSetDFOffset:
					SequenceFinished();
					MessageBox.Show(TranslateAdministratorTab("dFOffsetUpdated"), GenericTranslate("Attention"));
					break;
				case RawCommandStates.FactorySettingsWaitingForDFOKAfterSetDFOffset:
					SequenceFinished();
					MessageBox.Show(TranslateAdministratorTab("defaultsSet"), GenericTranslate("Attention"));
					break;
				default:
					_swDebugLogFile.Write("Unexpected DF OK message received", DebugLog.CellCategories.Error);
					break;
			}
		}

		/// <summary>
		/// Sets WaitingForUserEnteredDFOffset while the modal dialog is open, so other config, time
		/// or DF messages do not match a live state. Cancel ends the sequence. OK sends the new
		/// offset and waits for DF OK with no ack.
		/// </summary>
		private void ShowDFForm(int currentValue)
		{
			SetNextSequencePartNoAck(RawCommandStates.WaitingForUserEnteredDFOffset);
			DirectionFinderOffset dFOffsetForm = new DirectionFinderOffset(_languageStrings, this, currentValue);
			if (dFOffsetForm.ShowDialog() == DialogResult.Cancel)
			{
				// User cancelled form, finish sequence
				SequenceFinished();
				return;
			}
			// User entered new offset, send it to BTD
			SetNextSequencePartNoAck(RawCommandStates.WaitingForDFOKAfterSetDFOffset);
			_bTDRawCommands.SendDFOffsetSet(dFOffsetForm.NewOffset);
		}

		/// <summary>
		/// Finishes a self-test request. Messages that arrive while an ack is pending, or in any
		/// other state, are ignored without logging.
		/// </summary>
		private void BTDSeqCheckGetSelftest()
		{
			if (IsWaitingForAnyAck())
			{
				return;
			}
			if (BTDSequenceState != RawCommandStates.WaitingForSelftestAfterGetSelftest)
			{
				return;
			}
			SequenceFinished();
		}

		/// <summary>
		/// Single-command sequences: refuse unless idle, then expect an ack followed by a config,
		/// which BTDSeqCheckConfig's WaitingForConfigNoAction case finishes.
		/// </summary>
		private void BTDSeqStopSampling()
		{
			if (!BTDSeqIdleCheck())
			{
				return;
			}
			SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigNoAction);
			_bTDRawCommands.SendStopBTDSampling();
		}

		/// <summary>
		/// samplingMode is passed through unchanged; the long sequences elsewhere use mode 1.
		/// </summary>
		private void BTDSeqStartBTDSampling(int samplingMode)
		{
			if (!BTDSeqIdleCheck())
			{
				return;
			}
			SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigNoAction);
			_bTDRawCommands.SendStartBTDSampling(samplingMode);
		}

		/// <summary>
		/// A reset is confirmed by the config that follows the ack, and a box then tells the user
		/// the BTD has been reset.
		/// </summary>
		private void BTDSeqResetBTD()
		{
			if (!BTDSeqIdleCheck())
			{
				return;
			}
			SetNextSequencePartWithAck(RawCommandStates.WaitingForConfigAfterResetBTD);
			_bTDRawCommands.SendResetBTD();
		}
	}
}
