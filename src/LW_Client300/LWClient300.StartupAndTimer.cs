/*
 * Starts up and runs the main window of a client for a BTD300 sensor, which it reaches through an
 * LWServer connection. Init builds the collaborators in a fixed order: the sensor model, paths and
 * settings first, then the server, mapping, flash processing, message handling and raw command
 * senders, and last the one-second timer. Each timer tick reads connection state, replay, test and
 * alert flags and the btdConfiguration values that message handling and the terminal fill in, then
 * redraws lamps, status texts, the flash map and button states from them. Closing first asks for
 * confirmation in FTU test mode, and otherwise disconnects from the server and pauses before the
 * window goes.
 */
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using LW_Client300.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace LW_Client300
{
	public partial class LWClient300 : Form, BRATEVEL.BTD.Common.IFormAlignment, BRATEVEL.BTD.AnyClient.IMessageActions
	{
		/// <summary>
		/// Logs the message with its direction prefix and passes the same prefixed text to the
		/// sequence checker, with the unprefixed text as the clipboard copy; it returns true for
		/// every input.
		/// </summary>
		public bool ActionTerminal300(string terminalMessage, TerminalLog.LogCategories categoryFlags)
		{
			string prefix = this.TerminalMessagePrefix(categoryFlags);
			bool messageIsAckOk = false;
			// A response's own text is what a finished script puts on the clipboard.
			string clipboardText = terminalMessage;
			this.TerminalWriteToLog(prefix + terminalMessage, categoryFlags);
			this.TerminalCheckSequence(prefix + terminalMessage, categoryFlags, messageIsAckOk, clipboardText);
			return true;
		}

		/// <summary>
		/// Picks the prefix by the first matching flag in this order: TerminalResponse,
		/// TerminalCommand, TxCommand, RxCommand. A value with both TerminalResponse and TxCommand
		/// set therefore gets "BTD RX: ". Anything else, TerminalOther included, gets an empty
		/// prefix.
		/// </summary>
		private string TerminalMessagePrefix(TerminalLog.LogCategories categoryFlags)
		{
			string result;
			if (categoryFlags.HasFlag(TerminalLog.LogCategories.TerminalResponse))
			{
				result = "BTD RX: ";
			}
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.TerminalCommand))
			{
				result = "BTD TX: ";
			}
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.TxCommand))
			{
				result = "BTD TX: ";
			}
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.RxCommand))
			{
				result = "BTD RX: ";
			}
			else if (categoryFlags.HasFlag(TerminalLog.LogCategories.TerminalOther))
			{
				result = "";
			}
			else
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// Raises the time-sync warning when the sensor clock and the PC clock differ by ten whole
		/// minutes or more, in either direction.
		/// </summary>
		private void CheckBTDTime(DateTime btdTime)
		{
			if (!this.ReplayingData)
			{
				DateTime dateTime = DateTime.Now;
				TimeSpan timeSpan = dateTime - btdTime;
				// The cast truncates toward zero, so a 9.9 minute gap gives 9 and is accepted,
				// while -10.5 minutes gives -10 and raises the warning.
				if (Math.Abs((int)timeSpan.TotalMinutes) >= 10)
				{
					this.BTDTimeSyncLabel.Visible = true;
					this.systemStatus.timeStatus = 1;
				}
				else
				{
					this.BTDTimeSyncLabel.Visible = false;
					this.systemStatus.timeStatus = 0;
				}
				// These two values are updated only from live data, never during a replay.
				this._lastBTDTimeMessageTime = btdTime;
				this._pCTimeAtLastBTDMessageTime = dateTime;
				return;
			}
			// While replaying, recorded timestamps would not match the PC clock, so the warning is
			// kept off.
			this.BTDTimeSyncLabel.Visible = false;
			this.systemStatus.timeStatus = 0;
		}

		/// <summary>
		/// Reads true only with an activated licence and either a live sensor link or a running
		/// replay.
		/// </summary>
		public bool BTDConnected
		{
			get
			{
				return (this._btdConnected || this.ReplayingData) && this.LicenceActivated;
			}
			set
			{
				this._btdConnected = value;
				if (!value)
				{
					// Operating mode 10 is the value CheckBTDOperatingMode treats as having no
					// usable mode: both sampling buttons are disabled and neither map label is
					// shown.
					this.btdConfiguration.operatingMode = 10;
					this.AlertActive = false;
					this.WarningActive = false;
					this.CautionActive = false;
					// Arms a fresh module-info fetch, which the next set to true performs once.
					this._nextModuleInfoToGetPending = true;
					return;
				}
				// The field starts true, so the first time this is set to true after startup also
				// restarts the fetch.
				if (this._nextModuleInfoToGetPending)
				{
					this._nextModuleInfoToGetPending = false;
					this.RestartGetModuleInfos();
				}
			}
		}

		private string _diagnosticsLastFolder = "";

		private string _parametersFileLastFolder = "";

		private string _bTDScriptForClipboard = "";

		private string _lastDiagnosticsResult = "";

		private string _lastDiagnosticsStatusDetail = "";

		private string languageTagPrefix = "";

		private readonly string LTPGeneral300 = "LWC300_General_";

		private readonly string LTPMainForm = "LWC_MainForm_";

		private readonly string LTPMainTab = "LWC_MainTab_";

		private readonly string LTPClientSettingsTab = "LWC_ClientSettingsTab_";

		private readonly string LTPAdministratorTab = "LWC_AdministratorTab_";

		private readonly string LTPMainForm300 = "LWC300_MainForm_";

		private readonly string LTPMainTab300 = "LWC300_MainTab_";

		private readonly string LTPAdministratorTab300 = "LWC300_AdministratorTab_";

		private string pendingAdminHash = "";

		/// <summary>
		/// Read by the map paint handler and by PositionNotSamplingLabel; when false, nothing is
		/// drawn on the map and the not-sampling label moves lower.
		/// </summary>
		private bool _mapCheckingEnabled = true;

		/// <summary>
		/// Lamp images that CheckConnectBox switches between to show connection state.
		/// </summary>
		private Bitmap _lampGreyOnBitMap = new Bitmap(Resources.LampGreyOn);

		private Bitmap _lampGreenOnBitMap = new Bitmap(Resources.LampGreenOn);

		private Bitmap _lampRedOnBitMap = new Bitmap(Resources.LampRedOn);

		private Bitmap _lampYellowOnBitMap = new Bitmap(Resources.LampYellowOn);

		private Bitmap _lampOrangeOnBitMap = new Bitmap(Resources.LampOrangeOn);

		private System.Media.SoundPlayer _soundPlayerAlert = new System.Media.SoundPlayer();

		private System.Media.SoundPlayer _soundPlayerWarning = new System.Media.SoundPlayer();

		private System.Media.SoundPlayer _soundPlayerCaution = new System.Media.SoundPlayer();

		private string StartupLanguageName = "CurrentUICulture";

		private string _readLanguageName = "";

		private int _localSounderRepeatSeconds = 30;

		private readonly System.Diagnostics.Stopwatch activityMonitor = new System.Diagnostics.Stopwatch();

		private string _extraFilesPath = "";

		private string _languagesDBPath = "";

		/// <summary>
		/// Time in milliseconds that FormClosing blocks the UI thread after asking the server to
		/// disconnect.
		/// </summary>
		private int formClosingdelayAfterSendDisconnectToServerms = 700;

		private string exportSWDebugLogPath = "";

		private string swDebugLogFolderPath = "";

		private string exportTerminalLogPath = "";

		private string terminalLogFolderPath = "";

		/// <summary>
		/// Init maximizes the window unless this is Normal or auto-start-minimised is configured.
		/// </summary>
		private LWClient300.BringToFrontStates _bringToFrontState = LWClient300.BringToFrontStates.Maximized;

		/// <summary>
		/// Starts true so that the first connection to a sensor starts the module-info fetch.
		/// </summary>
		private bool _nextModuleInfoToGetPending = true;

		private string _startupTabPage = "MainTabPage";

		private bool _mappingDefaultDownloadMaps = true;

		private string _mappingDefaultLanguageCode = "";

		private string _mappingDefaultMapType = "terrain";

		private int _mappingCachedMapExpireDays = 30;

		private string _mappingRegionCode = "";

		private string _mappingGoogleServerURL = "https://maps.googleapis.com";

		private int _mappingMaxWidthPixels = 640;

		private bool _mappingAltZoomCalcs = true;

		private int _replaySpeedMultiplier = 1;

		/// <summary>
		/// Scales the persistence-period up-down values into seconds, and is also passed to message
		/// handling by SetDebugVars.
		/// </summary>
		private int _persistenceBoxMulitplier = 60;

		/// <summary>
		/// Registers this instance as the static reference before building controls; FormClosed
		/// clears it again.
		/// </summary>
		public LWClient300(string instanceSuffix)
		{
			this.InstanceSuffix = instanceSuffix;
			LW_Client300.LWClient300._staticClassRef = this;
			try
			{
				this.InitializeComponent();
			}
			catch (Exception exception)
			{
				MessageBox.Show("Unhandled Exception during form Initialization :" + Environment.NewLine + exception.ToString(), "Program Aborting", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Application.Exit();
			}
		}

		/// <summary>
		/// This overload neither sets the static reference nor catches errors from
		/// InitializeComponent.
		/// </summary>
		public LWClient300(LanguageStrings languageStrings)
		{
			this._languageStrings = languageStrings;
			this.InitializeComponent();
		}

		public static void LWClient300_UIThreadException(object sender, ThreadExceptionEventArgs t)
		{
			try
			{
				MessageBox.Show("Unhandled Exception:" + Environment.NewLine + t.Exception.ToString(), "Program Aborting", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				Application.Exit();
			}
		}

		private void LWClient300_Load(object sender, EventArgs e)
		{
			try
			{
				this.Init();
			}
			catch (Exception exception)
			{
				MessageBox.Show("Unhandled Exception during form Initialization :" + Environment.NewLine + exception.ToString(), "Program Aborting", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Application.Exit();
			}
		}

		/// <summary>
		/// Closing is refused while either tab-leave timer is running, so a pending leave check on
		/// those tabs finishes first.
		/// </summary>
		private void LWClient300_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.ClientSettingsTabLeaveTimer.Enabled)
			{
				e.Cancel = true;
				return;
			}
			if (this.AdministratorTabLeaveTimer.Enabled)
			{
				e.Cancel = true;
				return;
			}
			if (this._fTUTestMode)
			{
				string text;
				// Unit index 0 shows kilometres, 1 shows miles, and any other value shows nautical
				// miles. The four saved ranges are held in dam and converted to whole numbers.
				if (this.client300Configuration.DistanceUnitIndex == 0)
				{
					text = string.Concat(new string[]
					{
						BRATEVEL.BTD.AnyClient.Units.DamToKmInt(this.SavedOHRange).ToString(),
						", ",
						BRATEVEL.BTD.AnyClient.Units.DamToKmInt(this.SavedVicRange).ToString(),
						", ",
						BRATEVEL.BTD.AnyClient.Units.DamToKmInt(this.SavedNDisRange).ToString(),
						" ",
						BRATEVEL.BTD.AnyClient.Units.DamToKmInt(this.SavedFDisRange).ToString(),
						" ",
						this.GenericTranslate("Km"),
						"."
					});
				}
				else if (this.client300Configuration.DistanceUnitIndex == 1)
				{
					text = string.Concat(new string[]
					{
						BRATEVEL.BTD.AnyClient.Units.DamToMilesInt(this.SavedOHRange).ToString(),
						", ",
						BRATEVEL.BTD.AnyClient.Units.DamToMilesInt(this.SavedVicRange).ToString(),
						", ",
						BRATEVEL.BTD.AnyClient.Units.DamToMilesInt(this.SavedNDisRange).ToString(),
						" ",
						BRATEVEL.BTD.AnyClient.Units.DamToMilesInt(this.SavedFDisRange).ToString(),
						" ",
						this.GenericTranslate("Miles"),
						"."
					});
				}
				else
				{
					text = string.Concat(new string[]
					{
						BRATEVEL.BTD.AnyClient.Units.DamToNMInt(this.SavedOHRange).ToString(),
						", ",
						BRATEVEL.BTD.AnyClient.Units.DamToNMInt(this.SavedVicRange).ToString(),
						", ",
						BRATEVEL.BTD.AnyClient.Units.DamToNMInt(this.SavedNDisRange).ToString(),
						" ",
						BRATEVEL.BTD.AnyClient.Units.DamToNMInt(this.SavedFDisRange).ToString(),
						" ",
						this.GenericTranslate("NM"),
						"."
					});
				}
				// The warning defaults to its second button, Cancel, so pressing Enter keeps the
				// window open.
				if (MessageBox.Show(string.Concat(new string[]
				{
					this.TranslateAdministratorTab300("FTUClose1"),
					Environment.NewLine,
					this.TranslateAdministratorTab300("FTUClose2"),
					Environment.NewLine,
					this.TranslateAdministratorTab300("FTUClose3"),
					Environment.NewLine,
					this.TranslateAdministratorTab300("FTUClose4"),
					Environment.NewLine,
					this.RangesSettingsGroupBox.Text,
					" ",
					text,
					Environment.NewLine,
					this.SiteCorrectionFactorGroupBox.Text,
					" ",
					this.SavedSCF.ToString("0.0000", CultureInfo.InvariantCulture),
					"."
				}), this.GenericTranslate("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}
			else if (this._lWServer != null)
			{
				// Connecting is turned off before the disconnect, which keeps the server from
				// reconnecting while the window closes.
				this._lWServer.AllowConnect = false;
				this._lWServer.DoDisconnect(true);
				System.Threading.Thread.Sleep(this.formClosingdelayAfterSendDisconnectToServerms);
			}
		}

		private void LWClient300_FormClosed(object sender, FormClosedEventArgs e)
		{
			LW_Client300.LWClient300._staticClassRef = null;
		}

		/// <summary>
		/// Order matters. The sensor model is set before the server is built, because the server
		/// takes its message prefix and ports from it. INI settings and logging come before the
		/// server, which receives the debug log. The mapping object is built after ReadSettingsXML
		/// so it gets the DownloadMaps setting that was read.
		/// </summary>
		private void Init()
		{
			BRATEVEL.BTD.AnyClient.BTDModel.SetBTDModel(BRATEVEL.BTD.AnyClient.BTDModel.SensorModels.BTD300);
			this.DBSetPaths();
			this.SetDefaultClientUserSettings();
			this.IniReadSettings();
			this.SetupSwDebugLogging();
			this.SetupTerminalLogging();
			this.SelectStartupLanguage();
			this._lWServer = new BRATEVEL.BTD.Server.LWServer(BRATEVEL.BTD.AnyClient.BTDModel.MessagePrefix, BRATEVEL.BTD.AnyClient.BTDModel.DefaultBroadcastPort, BRATEVEL.BTD.AnyClient.BTDModel.DefaultConnectionPort, "PC-CLIENT", this._swDebugLogFile, new Func<bool>(this.WriteSettingsXML), new Action<string>(this.HandleMessageFromServer), new Action(this.InvokeServerDisconnected), new Action(this.RestartGetModuleInfos));
			this.ReadSettingsXML();
			this._mapping = new BRATEVEL.BTD.AnyClient.Mapping(this.FlashMapPictureBox, LW_Client300.Properties.Resources.BlankMap, this._extraFilesPath, this.client300Configuration.DownloadMaps, this._mappingCachedMapExpireDays, this._mappingZoomIncrement, this._mappingRegionCode, this._mappingGoogleServerURL, this._mappingMaxWidthPixels, this._mappingAltZoomCalcs);
			if (this.client300Configuration.AutoStartMinimised && this.client300Configuration.AutoStartEnabled)
			{
				base.WindowState = FormWindowState.Minimized;
			}
			else if (this._bringToFrontState == LWClient300.BringToFrontStates.Normal)
			{
				base.WindowState = FormWindowState.Normal;
			}
			else
			{
				base.WindowState = FormWindowState.Maximized;
			}
			// The older spelling stored in configurations is mapped to the name the language
			// tables use.
			if (this.client300Configuration.Language == "Deutsche")
			{
				this.client300Configuration.Language = "Deutsch";
			}
			bool langDataBaseError;
			bool langMissingError;
			string language = this.client300Configuration.Language;
			// The language name is passed by reference and may come back as a different name; it
			// is written back into the configuration below.
			this.SetupAndLoadLanguageTables(ref language, out langDataBaseError, out langMissingError);
			if (langDataBaseError)
			{
				MessageBox.Show("Language Database Error" + Environment.NewLine + "Default language strings will be used", "Opening Language Database");
			}
			if (langMissingError)
			{
				MessageBox.Show("Language from configuration file not found: " + this.client300Configuration.Language + Environment.NewLine + "Default language strings will be used", "Opening Language Database");
			}
			this.client300Configuration.Language = language;
			this.AdminDisable();
			this.SetClientControls();
			// Both label arrays run from overhead out to far distant, the same order as the ranges
			// arrays used for drawing and processing.
			Label[] countLabels = new Label[]
			{
				this.OverheadCountLabel,
				this.VicinityCountLabel,
				this.NearDistantCountLabel,
				this.FarDistantCountLabel
			};
			Label[] noDirectionLabels = new Label[]
			{
				this.NoDirectionOverheadLabel,
				this.NoDirectionVicinityLabel,
				this.NoDirectionNearDistantLabel,
				this.NoDirectionFarDistantLabel
			};
			this.ReadIniDefaultRangeColours(this._iniFile);
			this._flashProc = new BRATEVEL.BTD.AnyClient.FlashProc(countLabels, noDirectionLabels, new Func<DateTime>(this.PCTime), this._iniFile);
			// Runs the setter's disconnected branch, giving the initial operating mode 10 and
			// cleared alert flags; the pending module-info flag is already true.
			this.BTDConnected = false;
			this.cautionTest = false;
			this.warningTest = false;
			this._bTDRawCommands = new BRATEVEL.BTD.RawCommands.BTDRawCommands(this._lWServer, new Action<string>(this.CommandSentCallback));
			this._terminalCommands = new BRATEVEL.BTD.RawCommands.TerminalCommands(this._lWServer, new Action<string>(this.CommandSentCallback));
			this.SetLabels();
			this.VersionNumberToolStripStatusLabel.Text = BRATEVEL.BTD.Common.LWCAbout.AppVersionString();
			this.InitVersionInformation();
			this.BTDTimeSyncLabel.Visible = false;
			this._readQ = new Queue<string>();
			this.ResizeControls();
			this._messageHandling = new BRATEVEL.BTD.AnyClient.MessageHandling(this, this._swDebugLogFile, new BRATEVEL.BTD.AnyClient.MessageHandling.GetBtdConfiguration(this.GetBtdConfiguration), new BRATEVEL.BTD.AnyClient.MessageHandling.GetSystemStatus(this.GetSystemStatus), new BRATEVEL.BTD.AnyClient.MessageHandling.GetSelftestResults(this.GetSelftestResults));
			this._messageHandling.MessageHandlerInit();
			this._messageHandling.MessageHandlerInit300();
			this._messageHandling.SetDebugVars(this._persistenceBoxMulitplier);
			// The server reads its INI settings before its handler starts, so the handler runs
			// with them.
			this._lWServer.IniReadSettings(this._iniFile);
			this._lWServer.StartServerHandler();
			// Stores the docked position and the gap above the clear buttons for the software
			// debug and terminal log boxes.
			this.softwareDebugTextBoxLeft = this.SoftwareDebugTextBox.Left;
			this.softwareDebugTextBoxTop = this.SoftwareDebugTextBox.Top;
			this.softwareDebugTextBoxHeightMargin = this.ClearSwDebugLogButton.Top - this.SoftwareDebugTextBox.Top - this.SoftwareDebugTextBox.Height;
			this.CloseFloatingSwDebugLogButton.Enabled = false;
			this.FreezeTextBoxUpdateSwDebugLogCheckBox.Checked = this._swDebugLogFile.TextBoxOptions.HasFlag(GenericLogFile.OptionFlags.FreezeTextBoxUpdate);
			this.terminalTextBoxLeft = this.TerminalTextBox.Left;
			this.terminalTextBoxTop = this.TerminalTextBox.Top;
			this.terminalTextBoxHeightMargin = this.ClearTerminalLogButton.Top - this.TerminalTextBox.Top - this.TerminalTextBox.Height;
			this.CloseFloatingTerminalLogButton.Enabled = false;
			this.FreezeTextBoxUpdateSwDebugLogCheckBox.Checked = this._terminalLogFile.TextBoxOptions.HasFlag(GenericLogFile.OptionFlags.FreezeTextBoxUpdate);
			this.TerminalTabSetControls(this._iniFile);
			this.RemoveUnimplementedControls();
			this.SetBringToFrontCurrentState();
			this.InitBTDConfig(ref this.btdConfiguration);
			this.SetupSounds();
			this.SCFCalculateRadioButton.Checked = true;
			this._lastBTDTimeMessageTime = DateTime.Now;
			this._pCTimeAtLastBTDMessageTime = DateTime.Now;
			// The timer is started before _isLoaded is set, but a Windows Forms timer ticks on the
			// UI thread, so no tick runs until Init returns.
			this.InitReplayTimes();
			this.MainTabControl.SelectedTab = this.MainTabPage;
			this.OneSecondTimer.Interval = 1000;
			this.OneSecondTimer.Start();
			this._isLoaded = true;
			base.Invalidate();
		}

		/// <summary>
		/// Nothing is drawn until Init has finished, or while map checking is off. Ranges go in
		/// order overhead, vicinity, near distant, far distant, and the far-distant range is also
		/// passed on its own.
		/// </summary>
		private void FlashMapPictureBox_Paint(object sender, PaintEventArgs e)
		{
			if (this._isLoaded && this._mapCheckingEnabled)
			{
				int[] ranges = new int[]
				{
					this.btdConfiguration.ohRange,
					this.btdConfiguration.vRange,
					this.btdConfiguration.ndRange,
					this.btdConfiguration.fdRange
				};
				this._flashProc?.DrawLines(e, this.FlashMapPictureBox.Width, ranges, this.btdConfiguration.fdRange, this.GetFlashDisplayTimeSecs(), this.BTDConnected, this.btdConfiguration.DfFitted);
				return;
			}
		}

		/// <summary>
		/// Validation handlers for the settings and administrator tabs are attached only once the
		/// form is first shown.
		/// </summary>
		private void LWClient300_Shown(object sender, EventArgs e)
		{
			this.ClientSettingsTabPage.CausesValidation = true;
			this.ClientSettingsTabPage.Validating += new CancelEventHandler(this.ClientSettingsTabPageValidating);
			this.AdministratorTabPage.CausesValidation = true;
			this.AdministratorTabPage.Validating += new CancelEventHandler(this.AdministratorTabPageValidating);
		}

		/// <summary>
		/// Remembers whether the window was Normal rather than Maximized. Minimizing leaves the
		/// value unchanged, so it still holds the state from before minimizing.
		/// </summary>
		private void LWClient300_Resize(object sender, EventArgs e)
		{
			if (base.WindowState != FormWindowState.Minimized)
			{
				this._minimisedFromNormal = (base.WindowState == FormWindowState.Normal);
			}
		}

		/// <summary>
		/// Lays out the main tab around a square flash map. Nothing is done while minimized, when
		/// client sizes are not meaningful.
		/// </summary>
		private void ResizeControls()
		{
			if (base.WindowState == FormWindowState.Minimized)
			{
				return;
			}
			int halfTabWidth = this.MainTabPage.ClientRectangle.Width / 2;
			int flashBoxWidth = this.FlashBoxPanel.Top;
			// The flash box width is capped at half the tab's client width; for example, a
			// 1000-pixel tab allows at most 500.
			if (flashBoxWidth > halfTabWidth)
			{
				flashBoxWidth = halfTabWidth;
			}
			this.FlashBoxPanel.Width = flashBoxWidth;
			flashBoxWidth = this.FlashBoxPanel.Width;
			int left = this.FlashMapPictureBox.Left;
			this.FlashMapPanel.Width = flashBoxWidth;
			this.StatusPanel.Left = this.FlashBoxPanel.Right;
			this.StatusPanel.Width = this.MainTabPage.ClientRectangle.Width - this.StatusPanel.Left;
			this.MainControlPanel.Left = this.FlashMapPanel.Right;
			this.MainControlPanel.Width = this.MainTabPage.ClientRectangle.Width - this.FlashMapPanel.Right;
			// The map is a square whose side is the panel width less the left margin on both
			// sides, centred vertically. A 500-pixel panel with a left of 10 gives a 480 by 480
			// map.
			int mapSize = this.FlashMapPanel.ClientRectangle.Width - 2 * left;
			this.FlashMapPictureBox.Location = new Point(left, this.FlashMapPanel.ClientRectangle.Height / 2 - mapSize / 2);
			this.FlashMapPictureBox.Size = new Size(mapSize, mapSize);
			// Spaces the four label columns evenly between the far-distant and overhead columns.
			// With far at 100 and overhead at 400 the step is 100, so near distant goes to 200 and
			// vicinity to 300.
			int labelStep = (this.OverheadCountLabel.Left - this.FarDistantCountLabel.Left) / 3;
			this.NearDistantCountLabel.Left = this.FarDistantCountLabel.Left + labelStep;
			this.VicinityCountLabel.Left = this.OverheadCountLabel.Left - labelStep;
			this.NoDirectionNearDistantLabel.Left = this.NoDirectionFarDistantLabel.Left + labelStep;
			this.NoDirectionVicinityLabel.Left = this.NoDirectionOverheadLabel.Left - labelStep;
			this.NearDistantRangeLabel.Left = this.FarDistantRangeLabel.Left + labelStep;
			this.VicinityRangeLabel.Left = this.OverheadRangeLabel.Left - labelStep;
			this.PositionNotSamplingLabel();
			this.PositionFTULabel();
		}

		/// <summary>
		/// With map checking on, the label is centred on the map; otherwise it sits at three
		/// quarters of the map height. A map with top 20 and height 400 puts its centre at 220 or
		/// 320.
		/// </summary>
		private void PositionNotSamplingLabel()
		{
			if (this._mapCheckingEnabled)
			{
				this.NotSamplingLabel.Location = new Point(this.NotSamplingLabel.Left, this.FlashMapPictureBox.Top + (this.FlashMapPictureBox.Height / 2 - this.NotSamplingLabel.Height / 2));
				return;
			}
			this.NotSamplingLabel.Location = new Point(this.NotSamplingLabel.Left, this.FlashMapPictureBox.Top + this.FlashMapPictureBox.Height * 3 / 4 - this.NotSamplingLabel.Height / 2);
		}

		private void PositionFTULabel()
		{
			this.FTUTestLabel.Location = new Point(this.FTUTestLabel.Left, this.FlashMapPictureBox.Top + (this.FlashMapPictureBox.Height / 2 - this.FTUTestLabel.Height / 2));
		}

		/// <summary>
		/// The no-direction labels and the direction-finder controls are shown only when the sensor
		/// reports a direction finder fitted.
		/// </summary>
		private void UpdateStatusDF()
		{
			if (this.btdConfiguration.DfFitted)
			{
				this.NoDirectionLabel.Visible = true;
				this.NoDirectionFarDistantLabel.Visible = true;
				this.NoDirectionNearDistantLabel.Visible = true;
				this.NoDirectionVicinityLabel.Visible = true;
				this.NoDirectionOverheadLabel.Visible = true;
				this.DirectionFinderOffsetGroupBox.Visible = true;
				this.DirectionFinderAmplitudeLabel.Visible = true;
				this.DirectionFinderAmplitudeNumericUpDown.Visible = true;
				return;
			}
			this.NoDirectionLabel.Visible = false;
			this.NoDirectionFarDistantLabel.Visible = false;
			this.NoDirectionNearDistantLabel.Visible = false;
			this.NoDirectionVicinityLabel.Visible = false;
			this.NoDirectionOverheadLabel.Visible = false;
			this.DirectionFinderOffsetGroupBox.Visible = false;
			this.DirectionFinderAmplitudeLabel.Visible = false;
			this.DirectionFinderAmplitudeNumericUpDown.Visible = false;
		}

		/// <summary>
		/// 1,800,000 ms is 30 minutes. Once the activity stopwatch has run that long, a separator
		/// is written and the stopwatch is stopped.
		/// </summary>
		private void CheckActivityMonitor()
		{
			if (this.activityMonitor.ElapsedMilliseconds > 1800000L)
			{
				this.ActivitySeparator();
				this.activityMonitor.Stop();
			}
		}

		/// <summary>
		/// LampToggle alternates each tick, so a lamp that switches on it blinks at one-second
		/// steps. Connecting blinks red and grey. Connected is steady green with a sensor link and
		/// blinks green and grey without one. Disconnected is steady red.
		/// </summary>
		private void CheckConnectBox(bool LampToggle)
		{
			switch (this.AppState)
			{
			case LWClient300.AppStates.CONNECTING:
				if (LampToggle)
				{
					this.SetLamp(this.ConnectionLightPictureBox, this._lampRedOnBitMap);
					return;
				}
				this.SetLamp(this.ConnectionLightPictureBox, this._lampGreyOnBitMap);
				return;
			case LWClient300.AppStates.CONNECTED:
				if (this.BTDConnected)
				{
					this.SetLamp(this.ConnectionLightPictureBox, this._lampGreenOnBitMap);
					return;
				}
				if (LampToggle)
				{
					this.SetLamp(this.ConnectionLightPictureBox, this._lampGreenOnBitMap);
					return;
				}
				this.SetLamp(this.ConnectionLightPictureBox, this._lampGreyOnBitMap);
				return;
			case LWClient300.AppStates.DISCONNECTED:
				this.SetLamp(this.ConnectionLightPictureBox, this._lampRedOnBitMap);
				// Only these three reasons change the detail text; any other reason leaves it as
				// it was.
				switch (this._lWServer.disconnectReason)
				{
				case BRATEVEL.BTD.Server.LWServer.DisconnectReason.None:
					this.SystemStatusLightDetailLabel.Text = this.TranslateMainTab300("disCon");
					return;
				case BRATEVEL.BTD.Server.LWServer.DisconnectReason.ClientLimit:
					this.SystemStatusLightDetailLabel.Text = this.TranslateMainTab("clientLimitReachedExit");
					return;
				case BRATEVEL.BTD.Server.LWServer.DisconnectReason.BadUser:
					this.SystemStatusLightDetailLabel.Text = this.TranslateMainTab("badUser");
					return;
				}
				return;
			}
		}

		/// <summary>
		/// Sets the sensor and server parts of the status bar from AppState. A running replay
		/// always shows the replay clock from PCTime in the sensor part, whatever the server state.
		/// </summary>
		private void CheckStatusBar()
		{
			switch (this.AppState)
			{
			case LWClient300.AppStates.CONNECTING:
				if (this.ReplayingData)
				{
					this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("Replaying") + " " + this.PCTime().ToString("HH:mm:ss");
				}
				else
				{
					this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("notConnected");
				}
				this.ServerConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("searching");
				return;
			case LWClient300.AppStates.CONNECTED:
				if (this.BTDConnected)
				{
					if (this.ReplayingData)
					{
						this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("Replaying") + " " + this.PCTime().ToString("HH:mm:ss");
					}
					else
					{
						this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("connected");
					}
				}
				else if (this.ReplayingData)
				{
					this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("Replaying") + " " + this.PCTime().ToString("HH:mm:ss");
				}
				else
				{
					this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("notConnected");
				}
				this.ServerConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("connected");
				return;
			case LWClient300.AppStates.DISCONNECTED:
				if (this.ReplayingData)
				{
					this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("Replaying") + " " + this.PCTime().ToString("HH:mm:ss");
				}
				else
				{
					this.BTDConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("notConnected");
				}
				this.ServerConnectionStatusToolStripStatusLabel.Text = this.TranslateMainForm("notConnected");
				return;
			}
		}

		/// <summary>
		/// The map file is checked on every tick, but flashes are processed and the map is
		/// repainted only while connected to the server.
		/// </summary>
		private void CheckFlashProcessingAndMap()
		{
			this.CheckMapFile();
			switch (this.AppState)
			{
			case LWClient300.AppStates.CONNECTING:
			case LWClient300.AppStates.DISCONNECTED:
				break;
			case LWClient300.AppStates.CONNECTED:
			{
				// Persistence periods in seconds are the up-down values times the multiplier. With
				// the default of 60, a value of 5 gives 300 seconds.
				int perPeriodSecs = (int)this.AlertPersPeriodMode2NumericUpDown.Value * this._persistenceBoxMulitplier;
				int perPeriodSecs2 = (int)this.WarningPersPeriodMode2NumericUpDown.Value * this._persistenceBoxMulitplier;
				int perPeriodSecs3 = (int)this.CautionPersPeriodMode2NumericUpDown.Value * this._persistenceBoxMulitplier;
				int[] ranges = new int[]
				{
					this.btdConfiguration.ohRange,
					this.btdConfiguration.vRange,
					this.btdConfiguration.ndRange,
					this.btdConfiguration.fdRange
				};
				// The two distant ranges both use the caution period and caution flag, so four
				// ranges map onto three alert levels.
				int[] perPeriodsSecs = new int[]
				{
					perPeriodSecs,
					perPeriodSecs2,
					perPeriodSecs3,
					perPeriodSecs3
				};
				bool[] flashActive = new bool[]
				{
					this.AlertActive,
					this.WarningActive,
					this.CautionActive,
					this.CautionActive
				};
				this._flashProc.FlashesProcessLocal(ranges, flashActive, this.GetFlashDisplayTimeSecs(), this.BTDConnected, this.btdConfiguration.DfFitted);
				this._flashProc.FlashesProcessGlobal(ranges, perPeriodsSecs, flashActive, this.BTDConnected, this.btdConfiguration.DfFitted);
				this.FlashMapPictureBox.Invalidate();
				this.CheckFakeFlashesActive();
				break;
			}
			default:
				return;
			}
		}

		/// <summary>
		/// Sets the sampling buttons, map overlay labels and progress bar from the sensor's
		/// operating mode and the test or script in progress.
		/// </summary>
		private void CheckBTDOperatingMode()
		{
			this.UpdateStatusAdminTab();
			if (this.BTDConnected)
			{
				if (this.btdConfiguration.operatingMode == 10)
				{
					this.StopBTDSamplingButton.Enabled = false;
					this.StartBTDSamplingButton.Enabled = false;
				}
				else if (this.btdConfiguration.operatingMode == BTDOperatingModeCodes.SAMPLING)
				{
					this.StartBTDSamplingButton.Enabled = false;
					this.StopBTDSamplingButton.Enabled = true;
				}
				else
				{
					this.StopBTDSamplingButton.Enabled = false;
					this.StartBTDSamplingButton.Enabled = true;
				}
				// Label precedence, highest first: a running script, then mode 10, then FTU test,
				// then site characterisation, and last the not-sampling label, which shows
				// whenever the mode is not SAMPLING.
				if (this._bTDScript != null)
				{
					this.NotSamplingLabel.Visible = false;
					if (this._btdAdminCommandsType != LWClient300.BTDAdminCommandsType.Parameters)
					{
						this.FTUTestLabel.Text = this.TranslateMainTab("MapLabelDiagnostics");
					}
					else
					{
						this.FTUTestLabel.Text = this.TranslateMainTab("MapLabelParamUpload");
					}
					this.FTUTestLabel.Visible = true;
				}
				else if (this.btdConfiguration.operatingMode == 10)
				{
					this.NotSamplingLabel.Visible = false;
					this.FTUTestLabel.Visible = false;
				}
				else if (this._fTUTestMode)
				{
					this.FTUTestLabel.Text = this.TranslateMainTab("FTUTest");
					this.FTUTestLabel.Visible = true;
					this.NotSamplingLabel.Visible = false;
				}
				else if (this._siteCharTestMode)
				{
					this.FTUTestLabel.Text = this.TranslateMainTab("MapLabelSiteChar");
					this.FTUTestLabel.Visible = true;
					this.NotSamplingLabel.Visible = false;
				}
				else
				{
					if (this.btdConfiguration.operatingMode == BTDOperatingModeCodes.SAMPLING)
					{
						this.NotSamplingLabel.Visible = false;
					}
					else
					{
						this.NotSamplingLabel.Visible = true;
					}
					this.FTUTestLabel.Visible = false;
				}
				// The progress bar shows for an FTU test only while its sequence is busy, and for
				// the whole of a site characterisation test or a script.
				if ((this._fTUTestMode && !this.BTDSeqIsIdle()) || this._siteCharTestMode || this._bTDScript != null)
				{
					this.progressBarDiagnosticsTest.Visible = true;
				}
				else
				{
					this.progressBarDiagnosticsTest.Visible = false;
				}
			}
			else
			{
				this.StopBTDSamplingButton.Enabled = false;
				this.StartBTDSamplingButton.Enabled = false;
				this.NotSamplingLabel.Visible = false;
				this.FTUTestLabel.Visible = false;
				this.progressBarDiagnosticsTest.Visible = false;
			}
		}

		/// <summary>
		/// The lamp phase flips first so every lamp check in the tick uses the same phase. Replay
		/// runs next so replayed data is in place before the status checks. CheckBTDState runs
		/// before the status and display checks so they see a dropped server link as disconnected.
		/// Queued commands are sent last.
		/// </summary>
		private void OneSecondTimer_Tick(object sender, EventArgs e)
		{
			this.statusLampsToggle = !this.statusLampsToggle;
			this.ReplayFile();
			this.CheckBTDState();
			this.BTDSeqCheckTimeOuts();
			this._bTDNVRam?.CheckTimeOuts();
			this._bTDScript?.CheckTimeOuts();
			this.CheckServerCommandProgress();
			this.CheckActivityMonitor();
			this.CheckSystemStatus(this.statusLampsToggle);
			this.CheckNetworkDialog();
			this.CheckAlertAndWarningStates(this.statusLampsToggle);
			this.CheckSnoozeTime();
			this.CheckClearFlashCounts();
			this.CheckConnectBox(this.statusLampsToggle);
			this.CheckStatusBar();
			this.CheckFlashProcessingAndMap();
			this.CheckLocalSounder();
			this.CheckBTDOperatingMode();
			this.CheckBringToFront();
			this.LogFileChecks();
			this.SendNextPendingCommand();
		}

		/// <summary>
		/// A sensor link cannot outlast the server link: dropping to false runs the setter's reset
		/// of operating mode and alert flags.
		/// </summary>
		private void CheckBTDState()
		{
			if (this.AppState != LWClient300.AppStates.CONNECTED && this.BTDConnected)
			{
				this.BTDConnected = false;
			}
		}

		/// <summary>
		/// Asks for module information one entry at a time and sends nothing new while a reply is
		/// still awaited.
		/// </summary>
		private void ModuleInfoChecks()
		{
			if (this._nextModuleInfoReplyPending)
			{
				return;
			}
			// Once every entry has been requested, the fetch restarts from scratch only if a
			// sensor is connected and the about data still reports gaps.
			if (this._nextModuleInfoToGet >= BRATEVEL.BTD.Common.ModuleInfo.ModuleInfos.Length)
			{
				if (this.BTDConnected && BRATEVEL.BTD.Common.LWCAbout.MissingData())
				{
					this.RestartGetModuleInfos();
					return;
				}
			}
			else if (this.AppState == LWClient300.AppStates.CONNECTED)
			{
				BRATEVEL.BTD.Common.ModuleInfo.InfoModuleIDs nextModuleInfoToGet = (BRATEVEL.BTD.Common.ModuleInfo.InfoModuleIDs)this._nextModuleInfoToGet;
				// Only indexes from 0 up to RFSampledata are requested. After a send the index is
				// not advanced here; other indexes are stepped over one per call, so each tick
				// moves past one of them.
				if (this._nextModuleInfoToGet >= 0 && nextModuleInfoToGet <= BRATEVEL.BTD.Common.ModuleInfo.InfoModuleIDs.RFSampledata)
				{
					this._lWServer.SendMiscCommand("MODULE-INFO," + this._nextModuleInfoToGet.ToString(CultureInfo.InvariantCulture));
					this._nextModuleInfoReplyPending = true;
					return;
				}
				this._nextModuleInfoToGet++;
			}
		}
	}
}
