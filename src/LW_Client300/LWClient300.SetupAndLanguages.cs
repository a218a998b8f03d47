using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Data.SQLite;

using BRATEVEL.Common;

using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;

using BRATEVEL.XMLClient300Settings;
using BRATEVEL.BTD.NetworkSettings;
using BRATEVEL.VALRETEC.AnyClient;
using System.IO.Packaging;
using System.Threading;
using System.Globalization;

namespace LW_Client300
{
  public partial class LWClient300 : IFormAlignment, IMessageActions
  {
    // Floating sw debug log request button pressed
    private void FloatingSwDebugLogToFrontButton_Click(object sender, EventArgs e)
    {
      if (softwareDebugLoggingForm != null)
      { // Bring already floating sw debug log form to front
        softwareDebugLoggingForm.BringToFront();
        if (softwareDebugLoggingForm.WindowState == FormWindowState.Minimized)
          softwareDebugLoggingForm.WindowState = FormWindowState.Normal;
      }
      else
      {
        // Create new floatingsw debuglog form
        softwareDebugLoggingForm = new LoggingForm();
        // Only one floating log form exists at a time. A second click brings it forward instead of
        // creating another.
        softwareDebugLoggingForm.Text = "Software Debug Log";
        softwareDebugLoggingForm.Icon = Properties.Resources.LightningWorksClient300LogIcon;

        // Move SoftwareDebugTextBox
        softwareDebugLoggingForm.SetTextBox(SoftwareDebugTextBox, SoftwareDebugTextBox.Left);

        // Update controls
        CloseFloatingSwDebugLogButton.Enabled = true;

        // Move floating sw debug log form to bottom right
        softwareDebugLoggingForm.MoveToBottomRight();

        // Assign floating sw debug log form closed event handler
        softwareDebugLoggingForm.FormClosed += (s, ev) =>
        {
          // Move SoftwareDebugTextBox
          BratevelTabPage.Controls.Add(SoftwareDebugTextBox);
          SoftwareDebugTextBox.Left = softwareDebugTextBoxLeft;
          SoftwareDebugTextBox.Top = softwareDebugTextBoxTop;
          SoftwareDebugTextBox.Width = BratevelTabPage.ClientSize.Width - 2 * softwareDebugTextBoxLeft;
          SoftwareDebugTextBox.Height = ClearSwDebugLogButton.Top - SoftwareDebugTextBox.Top - softwareDebugTextBoxHeightMargin;

          // Update controls
          CloseFloatingSwDebugLogButton.Enabled = false;

          // No floating form
          softwareDebugLoggingForm = null;
        };

        // Show floating sw debug log form
        softwareDebugLoggingForm.Show();
      }
    }

    // 
    // CloseFloatingSwDebugLogButton Button Click event handler
    //

    private void CloseFloatingSwDebugLogButton_Click(object sender, EventArgs e)
    {
      // Closing raises FormClosed, which does the re-docking.
      if (softwareDebugLoggingForm != null)
        softwareDebugLoggingForm.Close();
    }

    //
    // Freeze text box update sw debug log checkbox CheckButton handler
    //

    private void FreezeTextBoxUpdateSwDebugLogCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (FreezeTextBoxUpdateSwDebugLogCheckBox.Checked)
        _swDebugLogFile.TextBoxOptions |= GenericLogFile.OptionFlags.FreezeTextBoxUpdate;
      else
      {
        _swDebugLogFile.TextBoxOptions &= ~GenericLogFile.OptionFlags.FreezeTextBoxUpdate;
        // Unfreezing refreshes at once so text written while frozen becomes visible.
        _swDebugLogFile.TextBoxRefresh();
      }
    }

    // IFormAlignment

    public void CentreMe(Form Child)
    {
      Screen myScreen = Screen.FromControl(this);
      // A hidden form has no useful position, so the child is centred on the screen instead.
      if (!this.Visible)
      {
        Child.Top = myScreen.WorkingArea.Top + (myScreen.WorkingArea.Height / 2) - (Child.Height / 2);
        Child.Left = myScreen.WorkingArea.Left + (myScreen.WorkingArea.Width / 2) - (Child.Width / 2);
      }
      else
      {
        Child.Top = this.Top + (this.Height / 2) - (Child.Height / 2);
        Child.Left = this.Left + (this.Width / 2) - (Child.Width / 2);
      }
    }

    public void AlignMe(Form Child)
    {
      Screen myScreen = Screen.FromControl(this);
      if (!this.Visible)
      {
        Child.Top = myScreen.WorkingArea.Top + (myScreen.WorkingArea.Height / 2) - (Child.Height / 2);
        Child.Left = myScreen.WorkingArea.Left + (myScreen.WorkingArea.Width / 2) - (Child.Width / 2);
      }
      else
      {
        // Placement is tried in this order: right of the form, left, above, then below. The first
        // that fits the working area is used. If none fits, the child is centred on this form.
        if (this.Right + Child.Width <= myScreen.WorkingArea.Right)
        {
          Child.Top = this.Top;
          Child.Left = this.Right;
        }
        else if (this.Left - Child.Width >= myScreen.WorkingArea.Left)
        {
          Child.Top = this.Top;
          Child.Left = this.Left - Child.Width;
        }
        else if (this.Top - Child.Height >= myScreen.WorkingArea.Top)
        {
          Child.Top = this.Top - Child.Height;
          Child.Left = this.Left;
        }
        else if (this.Bottom + Child.Height <= myScreen.WorkingArea.Bottom)
        {
          Child.Top = this.Bottom;
          Child.Left = this.Left;
        }
        else
        {
          Child.Top = this.Top + (this.Height / 2) - (Child.Height / 2);
          Child.Left = this.Left + (this.Width / 2) - (Child.Width / 2);
        }
      }
    }

    public void AlignMeInside(Form Child)
    {
      Screen myScreen = Screen.FromControl(this);
      if (!this.Visible)
      {
        Child.Top = myScreen.WorkingArea.Top + (myScreen.WorkingArea.Height / 2) - (Child.Height / 2);
        Child.Left = myScreen.WorkingArea.Left + (myScreen.WorkingArea.Width / 2) - (Child.Width / 2);
      }
      else
      {
        Child.Top = this.Top + (this.Height / 2) - (Child.Height / 2);
        // Keeps the child inside this form, flush with its right edge and centred vertically.
        Child.Left = this.Right - Child.Width;
      }
    }

    //
    // Allow connect CheckButton handler
    //

    private void AllowConnectCheckBox_CheckedChanged(object sender, System.EventArgs e)
    {
      if (AllowConnectCheckBox.Checked)
        _lWServer.AllowConnect = true;
      else
      {
        // Turning connections off also drops any current connection.
        _lWServer.AllowConnect = false;
        _lWServer.DoDisconnect(false);
      }
    }

    public AppStates AppState
    {
      get
      {
        // Fully connected takes priority. Otherwise the state is disconnected only when
        // disconnection is permanent, and connecting in every other case.
        if (_lWServer.FullyConnected)
          return AppStates.CONNECTED;
        else if (_lWServer.PermanentlyDisconnected)
          return AppStates.DISCONNECTED;
        else
          return AppStates.CONNECTING;
      }
    }

    //
    // Log file checks, mainly for auto creation of new days files
    //

    private void LogFileChecks()
    {
      bool isNewDay;

      // Each call does only one of four jobs, so each job runs on every fourth call.
      switch (logFileRoundRobin)
      {
        case 0:
          ///////// Software debug log file
          _swDebugLogFile.NewFileCheck(out isNewDay);
          if (isNewDay)
            SwDebugLogNewFileTime();
          break;
        case 1:
          ///////// Software debug log delete old files
          try
          {
            // Files older than 30 auto-new-file periods are deleted. For example, a period of
            // 86400 seconds keeps 30 days of files.
            _swDebugLogFile.DeleteOldFiles(DateTime.UtcNow - new TimeSpan(0, 0, 0, 30 * (int)_swDebugLogFile.AutoNewFilePeriodSeconds));
          }
          catch (Exception ex)
          {
            _swDebugLogFile.Write("Error deleting old sw debug log files", ex);
          }
          break;
        case 2:
          ///////// Terminal debug log file
          _terminalLogFile.NewFileCheck(out isNewDay);
          if (isNewDay)
            TerminalLogNewFileTime();
          break;
        case 3:
          ///////// Terminal log delete old files
          try
          {
            _terminalLogFile.DeleteOldFiles(DateTime.UtcNow - new TimeSpan(0, 0, 0, 30 * (int)_terminalLogFile.AutoNewFilePeriodSeconds));
          }
          catch (Exception ex)
          {
            _terminalLogFile.Write("Error deleting old terminal log files", ex);
          }
          break;
      }
      // Wraps the counter so the cases cycle 0, 1, 2, 3, 0.
      logFileRoundRobin = (logFileRoundRobin + 1) % 4;
    }

    //
    // Initialise Version Information
    //

    private void InitVersionInformation()
    {
      for (int c = 0; c < ModuleInfo.ModuleInfos.Length; c++)
      {
        // Fields marked N/A keep that marker, and all other fields are reset to CN/C until module
        // information is fetched.
        if (ModuleInfo.ModuleInfos[c].Version != "N/A")
          ModuleInfo.ModuleInfos[c].Version = "CN/C";
        if (ModuleInfo.ModuleInfos[c].SerialNumber != "N/A")
          ModuleInfo.ModuleInfos[c].SerialNumber = "CN/C";
        if (ModuleInfo.ModuleInfos[c].BuildDate != "N/A")
          ModuleInfo.ModuleInfos[c].BuildDate = "CN/C";
        if (ModuleInfo.ModuleInfos[c].PartNumber != "N/A")
          ModuleInfo.ModuleInfos[c].PartNumber = "CN/C";
      }
    }

    //
    // Restart Get Module Infos
    //

    public void RestartGetModuleInfos()
    {
      // Clearing the pending flag and index makes module information retrieval start again from
      // the first module.
      _nextModuleInfoReplyPending = false;
      _nextModuleInfoToGet = 0;
    }

    //
    // Get Module Infos
    //
    private void GetModuleInfoButton_Click(object sender, EventArgs e)
    {
      RestartGetModuleInfos();
    }

    // Disconnect messages

    // Report too many clients
    private void ReportTooManyClients()
    {
      _lWServer.disconnectReason = LWServer.DisconnectReason.ClientLimit;
    }

    // Report bad user
    private void ReportBadUser()
    {
      _lWServer.disconnectReason = LWServer.DisconnectReason.BadUser;
    }


    // FTU Test button

    private void FTUTestButton_Click(object sender, EventArgs e)
    {
      if (!_fTUTestMode)
      {
        _fTUTestMode = true;
        _fTUTestSettingUp = true;
        _lastDiagnosticsResult = TranslateAdministratorTab("FTUStopped");
        _lastDiagnosticsStatusDetail = "";
        // Save BTD configuration
        SavedSCF = btdConfiguration.siteCorrection;
        SavedOHRange = btdConfiguration.ohRange;
        SavedVicRange = btdConfiguration.vRange;
        SavedNDisRange = btdConfiguration.ndRange;
        SavedFDisRange = btdConfiguration.fdRange;
        // Update GUI
        SetLabels();
        progressBarDiagnosticsTest.Value = 0;
        progressBarDiagnosticsTest.Maximum = 8;
        CheckBTDOperatingMode(); // Check BTD is in Power or LamPower mode 
        ActivitySeparator();
        ActivityText(TranslateAdministratorTab("StartFTUActivity"));
        // Install FTU Sequencer as first BTD Sequencer instance
        BTDSeqFTUStart();
      }
      else
      {
        _fTUTestMode = true;
        _fTUTestSettingUp = false;
        _lastDiagnosticsResult = TranslateAdministratorTab("FTUStopped");
        _lastDiagnosticsStatusDetail = "";
        // Update GUI
        SetLabels();
        progressBarDiagnosticsTest.Value = 0;
        progressBarDiagnosticsTest.Maximum = 8;
        CheckBTDOperatingMode(); // Check BTD is in Power or LamPower mode 
        ActivityText(TranslateAdministratorTab("StopFTUActivity"));
        ActivitySeparator();
        // Install FTU Sequencer as first BTD Sequencer instance
        BTDSeqFTUStart();
      }
    }

    // 
    // Network Settings Button Click
    //

    private void FileNetworkToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The dialog is held in a field only while it is shown modally.
      _networkSettingsDialog = new NetworkSettingsDialog(_languageStrings, _lWServer, InstanceSuffix, "BTD-300");
      _networkSettingsDialog.ShowDialog();
      _networkSettingsDialog = null;
    }

    // Get execution path

    private string ApplicationDirectory()
    {
      return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
    }

    // File paths
    private void DBSetPaths()
    {
      // Local folder for storing additional files
      string localAppData = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
      // Each instance suffix gets its own folder, so parallel instances do not share logs,
      // settings or the language database.
      _extraFilesPath = Path.Combine(localAppData, Application.CompanyName, Application.ProductName);
      if (this.InstanceSuffix != "")
        this._extraFilesPath += "-" + this.InstanceSuffix;

      // Software debug log folder
      swDebugLogFolderPath = Path.Combine(_extraFilesPath, "Software Debug Logs");

      // Terminal log folder
      terminalLogFolderPath = Path.Combine(_extraFilesPath, "Terminal Logs");

      // DataBasePath
      _languagesDBPath = Path.Combine(_extraFilesPath, "languages.db");

      // Create additional files folder
      if (!Directory.Exists(_extraFilesPath))
        Directory.CreateDirectory(_extraFilesPath);
    }

    // Set the default client user settings
    // This is called ass part of the startup sequence when the client user settings is not defined
    // AND BEFORE READING THE CLIENT_300 XML FILE

    private void SetDefaultClientUserSettings()
    {
      // Admin Settings

      client300Configuration.AutoAdministratorEnabled = false;

      // An empty hash is the default admin password state.
      client300Configuration.AdminPasswordHash = "";

      // Language

      client300Configuration.Language = "English";
      // Actual checking is done during language load. The default language must appear in database

      // Local caution

      client300Configuration.LocalCautionEnabled = true;

      client300Configuration.LocalCautionSoundIndex = 0;

      client300Configuration.LocalCautionSnoozeTime = 10;

      // Local warning

      client300Configuration.LocalWarningEnabled = true;

      client300Configuration.LocalWarningSoundIndex = 0;

      client300Configuration.LocalWarningSnoozeTime = 10;

      // Local alert

      client300Configuration.LocalAlertEnabled = true;

      client300Configuration.LocalAlertSoundIndex = 0;

      client300Configuration.LocalAlertSnoozeTime = 10;

      // Flash Display

      client300Configuration.JumpToFrontEnabled = true;

      client300Configuration.FlashDisplayTime = 60;

      // Units

      client300Configuration.DistanceUnitIndex = 0;
      // Values are swapped for client because when 0 is kilometres the server state machine
      // returns the strings km and miles but in the opposite order to that requested.
      // This allows for creating missing strings with the wrong order

      // Autostart

      client300Configuration.AutoStartEnabled = false;

      client300Configuration.AutoStartMinimised = false;

      // Map settings

      client300Configuration.DownloadMaps = _mappingDefaultDownloadMaps;
      client300Configuration.MapLanguageCode = _mappingDefaultLanguageCode;
      client300Configuration.MapType = _mappingDefaultMapType;

      // Licence: no activation code until one is entered.
      client300Configuration.ActivationCode = "";
    }

    //
    // Read client settings and server settings from XML file
    //

    private void ReadSettingsXML()
    {
      // The settings file is opened with bytes from this machine's hardware ID, so what can be
      // read depends on that ID.
      XMLClient300Settings xMLClient300Settings = new XMLClient300Settings(_extraFilesPath, BitConverter.GetBytes(this.HardwareIDUint()));
      try
      {
        bool failedOpenUseDefault = false;
        xMLClient300Settings.Read(ref client300Configuration, ref _lWServer._networkSettings, _lWServer.PreviousHosts, out failedOpenUseDefault);
        if (failedOpenUseDefault)
          _swDebugLogFile.Write("Configuration file Lightning Works Client Settings.XML missing. New file set to defaults");
      }
      catch (Exception ex)
      {
        string message = ex.Message;
        if (ex.InnerException != null)
          message += ex.InnerException.Message;
        _swDebugLogFile.Write("Failed to read configuration file " + Path.GetFileName(XMLClient300Settings.XMLFilePath(_extraFilesPath)) + ". " +
        message.Replace(Environment.NewLine, ". "));
        MessageBox.Show(message, "Failed to read configuration file " + Path.GetFileName(XMLClient300Settings.XMLFilePath(_extraFilesPath)));
        // On a read failure the method returns early. The language name is then not remembered and
        // the network settings are not validated.
        return;
      }

      // Remember read language name so it can be validated during language load
      _readLanguageName = client300Configuration.Language;

      _lWServer.ValidateNetworkSettings();
    }

    //
    // Write settings XML file
    //
    private bool WriteSettingsXML()
    {
      XMLClient300Settings xMLClient300Settings = new XMLClient300Settings(_extraFilesPath, BitConverter.GetBytes(this.HardwareIDUint()));
      try
      {
        xMLClient300Settings.Write(client300Configuration, _lWServer._networkSettings, _lWServer.PreviousHosts);
      }
      catch (Exception ex)
      {
        string message = ex.Message;
        if (ex.InnerException != null)
          message += Environment.NewLine + ex.InnerException.Message;
        // Returns false on failure so callers can tell the settings were not written.
        MessageBox.Show(message, this.TranslateClientSettingsTab("FailedToWriteConfigurationFile") + XMLClient300Settings.Client300XMLFileName);
        return false;
      }
      return true;
    }

    /////////////////////////////////////////////////////////////////////////
    // Setup and load languages tables and populates string
    // Language database may have been overwritten or new database created
    // therefore, prepend, overwriting any old Default strings

    void SetupAndLoadLanguageTables(ref string languageName, out bool LangDataBaseError, out bool LangMissingError)
    {
      // Create AND RELOAD Language string table
      _languageStrings = new LanguageStrings(_languagesDBPath, _swDebugLogFile);

      // Setup all default strings
      SetupAllDefaultTranslations();

      LanguageUtils langUtils = new LanguageUtils();
      // languageName is passed by ref and may be changed during load. Callers restore the
      // configured name afterwards.
      langUtils.SetupLanguageTables(ref languageName, _languageStrings, out LangDataBaseError, out LangMissingError);

      // Copy languages to form components
      SetAllLanguageStrings();

      // Load Language ComboBox
      LoadLanguageComboBox();

      // Set the Language combo box
      SetLanguageIndex(languageName);
    }

    // Set all default translations
    // This has to be done before language table LangStrings is loaded otherwise
    // the hardcoded translations will overwrite the language translations.
    void SetupAllDefaultTranslations()
    {
      LanguageGeneric.AddDefaultGenericTranslationsAllApps(_languageStrings);
      AddDefaultGeneralTranslationsLWC();

      // Temporary instances are created only so that each form can register its default
      // translations.
      LWClient300 lWClient300Translations = new LWClient300(_languageStrings);
      lWClient300Translations.AddDefaultTranslations();

      LWCAbout lWCAbout = new LWCAbout(_languageStrings);
      lWCAbout.AddDefaultTranslations();

      UserDetails userDetails = new UserDetails(_languageStrings);
      userDetails.AddDefaultTranslations();

      UserLogin userLogin = new UserLogin(_languageStrings);
      userLogin.AddDefaultTranslations();

      DirectionFinderOffset directionFinderOffset = new DirectionFinderOffset(_languageStrings);
      directionFinderOffset.AddDefaultTranslations();

      SystemStatusDialog systemStatusDialog = new SystemStatusDialog(_languageStrings);
      systemStatusDialog.AddDefaultTranslations();

      SelectDateRange selectDateRange = new SelectDateRange(_languageStrings);
      selectDateRange.AddDefaultTranslations();

      NetworkSettingsDialog networkSettingsDialog = new NetworkSettingsDialog(_languageStrings);
      networkSettingsDialog.AddDefaultTranslations();

      MappingDialog mappingDialog = new MappingDialog(_languageStrings);
      mappingDialog.AddDefaultTranslations();
    }

    // Set all language strings
    // This has to be done after language table LangStrings is loaded
    void SetAllLanguageStrings()
    {
      SetLanguageStrings();
      SetGeneralLanguageStrings();
    }

    // Load Language Combo Box
    void LoadLanguageComboBox()
    {
      // Load list box
      LanguageComboBox.Items.Clear();
      LanguageComboBox.SelectedIndex = -1;

      // With no languages in the database, a single disabled Default entry is shown.
      if (_languageStrings._languageNames.Count == 0)
      { // There are no language names so add a default
        LanguageComboBox.Items.Add("Default");
        LanguageComboBox.Enabled = false;
        LanguageComboBox.SelectedIndex = 0;
      }
      else
      { // Language names exist so add the list
        for (int nameIdx = 0; nameIdx < _languageStrings._languageNames.Count; nameIdx++)
          LanguageComboBox.Items.Add(_languageStrings._languageNames[nameIdx]);
        LanguageComboBox.Enabled = true;
      }
    }

    // Set language index
    void SetLanguageIndex(string languageName)
    {
      if (_languageStrings._languageNames.Count > 0)
      {
        for (int idx = 0; idx < LanguageComboBox.Items.Count; idx++)
        {
          // Matching ignores case. If no name matches, the selection is left unset and a log entry
          // is written.
          if (languageName.Equals(LanguageComboBox.Items[idx].ToString(), StringComparison.InvariantCultureIgnoreCase))
          {
            LanguageComboBox.SelectedIndex = idx;
            return;
          }
        }
        _swDebugLogFile.Write("Language name not found in ComboboxSetting Language", GenericLogFile.CategoryGeneral);
      }
    }

    // Centre the form on the screen it is currently in
    public void AlignMeCentreScreen()
    {
      Screen myScreen = Screen.FromControl(this);
      this.Top = myScreen.WorkingArea.Top + (myScreen.WorkingArea.Height / 2) - (this.Height / 2);
      this.Left = myScreen.WorkingArea.Left + (myScreen.WorkingArea.Width / 2) - (this.Width / 2);
    }

    //
    // CreateLanguageDatabaseButton_Click
    // Reserving this function for development use only
    //
    private void CreateLanguageDatabaseButton_Click(object sender, EventArgs e)
    {
      bool langDataBaseError, langMissingError;

      // Remember language
      string languageName = client300Configuration.Language;

      // Show busy
      Cursor currCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      // DoEvents lets the wait cursor appear before the blocking database creation starts.
      Application.DoEvents();

      // Create new table with columns names and types
      if (!_languageStrings.CreateNew())
      {
        // The cursor is restored on both the failure path and the success path.
        Cursor.Current = currCursor;
        MessageBox.Show("Language Database write Error");
        return;
      }
      Cursor.Current = currCursor;

      // Reload language tables
      SetupAndLoadLanguageTables(ref languageName, out langDataBaseError, out langMissingError);

      LanguageUtils langUtils = new LanguageUtils();
      langUtils.ShowLanguageLoadErrorMessages(langDataBaseError, langMissingError, client300Configuration.Language);

      // Restore language
      client300Configuration.Language = languageName;

      SetLabels();

      MessageBox.Show("Done", "Creating Language Database");
    }

    // 
    // CheckLanguageDatabaseButton_Click
    // Dump stuff in the sw debug log file
    //
    private void CheckLanguageDatabaseButton_Click(object sender, EventArgs e)
    {
      LanguageUtils langUtils = new LanguageUtils();
      langUtils.CheckLanguageDatabase(_languageStrings);
    }

    // 
    // Import LanguageButton_Click
    //
    private void ImportLanguageButton_Click(object sender, EventArgs e)
    {
      bool langDataBaseError, langMissingError;

      // Remember language
      string languageName = client300Configuration.Language;

      // Set up file browsing
      LanguageUtils langUtils = new LanguageUtils();
      langUtils.ImportLanguage(_languagesDBPath, _swDebugLogFile);

      // Reload language tables
      SetupAndLoadLanguageTables(ref languageName, out langDataBaseError, out langMissingError);

      langUtils.ShowLanguageLoadErrorMessages(langDataBaseError, langMissingError, client300Configuration.Language);

      // Restore language
      client300Configuration.Language = languageName;

      SetLabels();
    }

    // 
    // Mapping Settings Menu Item Click
    //

    private void FileMappingToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Disable current GPS position update until mapping is restarted
      _mapCheckingEnabled = false;
      PositionNotSamplingLabel();
      FlashMapPictureBox.Invalidate();

      MappingDialog mappingDialog = new MappingDialog(_languageStrings, this, _mapping,
        btdConfiguration.latitude, btdConfiguration.longitude, btdConfiguration.fdRange, client300Configuration.Language,
        client300Configuration.MapLanguageCode, client300Configuration.MapType,
        _allowCoordinateFullStops, (DistanceUnits)client300Configuration.DistanceUnitIndex);
      // OK copies the dialog values into the configuration and fields. Cancel restores the mapping
      // object, which the dialog may have changed.
      if (mappingDialog.ShowDialog() == DialogResult.OK)
      {
        // Copy known mapping parameters to configuration
        client300Configuration.DownloadMaps = mappingDialog.DownloadMaps;
        client300Configuration.MapLanguageCode = mappingDialog.LanguageCode;
        client300Configuration.MapType = mappingDialog.MapType;

        // Copy unknown mapping parameters to mapping
        this._mappingZoomIncrement = mappingDialog.ZoomIncrement;
        this._mappingRegionCode = mappingDialog.RegionCode;
        this._mappingGoogleServerURL = mappingDialog.GoogleServerURL;
      }
      else
      {
        // Restore mapping parameters from configuration
        _mapping.DownloadMaps = client300Configuration.DownloadMaps;
        _mapping.ZoomIncrement = this._mappingZoomIncrement;
        _mapping.RegionCode = this._mappingRegionCode;
        _mapping.GoogleServerURL = this._mappingGoogleServerURL;
      }

      // Save settings
      WriteSettingsXML();

      // Reset flash display
      FlashMapPictureBox.Invalidate();

      // Re-enable current GPS position update
      _mapCheckingEnabled = true;
      PositionNotSamplingLabel();
    }

    //
    // Replay button click
    //

    private void ReplayButton_Click(object sender, EventArgs e)
    {
      // A second press stops both reading and replaying, discards queued data and clears the
      // history, which also stops any flash replay already running.
      if (ReadingReplayData || ReplayingData)
      {
        ReadingReplayData = false;
        ReplayingData = false;
        ReplayButton.Text = "Replay";
        ReplayTimeLabel.Text = "";
        ReplayTimeLabel.Visible = false;
        _readQ.Clear();

        // Clear the flash history. This also stops existing flash replays
        _flashProc.ClearFlashHistory();
      }
      else
      {
        // Check start date is not in the future
        DateTime startDateTime = new DateTime(ReplayStartDateTimePicker.Value.Year, ReplayStartDateTimePicker.Value.Month, ReplayStartDateTimePicker.Value.Day, ReplayStartDateTimePicker.Value.Hour, ReplayStartDateTimePicker.Value.Minute, ReplayStartDateTimePicker.Value.Second);

        if (startDateTime >= DateTime.Now)
        {
          MessageBox.Show(TranslateClientSettingsTab("futureDate"), GenericTranslate("Attention"));
          return;
        }

        // Determine end time
        DateTime stopDateTime;
        if (ReplayStopDateTimePicker.Checked)
        {
          // Only the time of day from the stop picker is used. The stop is always on the start
          // date, or at the following midnight.
          TimeSpan replayTimeSpan = new TimeSpan(ReplayStopDateTimePicker.Value.Hour, ReplayStopDateTimePicker.Value.Minute, ReplayStopDateTimePicker.Value.Second);
          // A stop time of 00:00:00 means the end of the start day. For example, a 14:30 start
          // with stop 00:00 replays up to the next midnight, and with stop 16:00 it replays 14:30
          // to 16:00 on the same day.
          if (replayTimeSpan == TimeSpan.Zero)
            stopDateTime = startDateTime.Date.AddDays(1);
          else
            stopDateTime = startDateTime.Date + replayTimeSpan;
        }
        else
          stopDateTime = startDateTime.Date.AddDays(1);


        // Start replay

        _swDebugLogFile.Write("Replay from " + startDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " to " + stopDateTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture));

        // The main tab is selected first so that the map keeps updating while replay data is read.
        MainTabControl.SelectedTab = MainTabPage; // To ensure map updates while reading replay data
        MainTabControl.SelectedTab.Focus();

        ReadingReplayData = true;
        ReplayingData = false;

        ReplayTimeLabel.Text = "Waiting for data";
        ReplayTimeLabel.Visible = true;
        ReplayButton.Text = "Stop Replay";

        // Clear the flash history because it will be replaced with the replayed data
        _flashProc.ClearFlashHistory();

        // Tell the server to read and send the data
        _lWServer.SendMiscCommand("READ," + startDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "," + stopDateTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
      }
    }

    //
    // Get PC Time
    //

    public DateTime PCTime()
    {
      if (ReplayingData)
      {
        // While the end of replay is awaiting acknowledgement, the time is held and no longer
        // advances.
        if (this._replayWaitingForEndAcknowledge)
          return _replayCurrentTime;
        else
        {
          // Simulated time must be based on PC clock because of FTU
          // and capture of flash mapping zones.

          // Initial values must not be zero
          if (_replayCurrentTime == default(DateTime))
            return DateTime.Now;

          // Calculate current time based on the time elapsed from the time
          // calculated until now

          DateTime now = DateTime.Now;
          TimeSpan elapsed = now - _replayPCTimeAtSetReplayCurrentTime;

          // Adjust replay current time by elapsed time
          _replayCurrentTime += TimeSpan.FromTicks(elapsed.Ticks * _replaySpeedMultiplier);

          // Remember PC time for next call and for later adjustment
          _replayPCTimeAtSetReplayCurrentTime = now;

          return _replayCurrentTime;
        }
      }
      else if (_clientWorksOnBTDTime)
      {
        // BTD time is extrapolated from the last BTD time message using local elapsed time. For
        // example, a message stamped 12:00:00 and received 5 seconds ago gives 12:00:05.
        return _lastBTDTimeMessageTime + (DateTime.Now - _pCTimeAtLastBTDMessageTime);
      }
      else
      {
        return DateTime.Now;
      }
    }

    //
    // Replay Speed Radio Buttons - Change replay speed speed
    //

    private void ReplaySpeedx0RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ReplaySpeedx0RadioButton.Checked)
        _replaySpeedMultiplier = 0;
    }

    private void ReplaySpeedx1RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ReplaySpeedx1RadioButton.Checked)
        _replaySpeedMultiplier = 1;
    }

    private void ReplaySpeedx10RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ReplaySpeedx10RadioButton.Checked)
        _replaySpeedMultiplier = 10;
    }

    private void ReplaySpeedx60RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ReplaySpeedx60RadioButton.Checked)
        _replaySpeedMultiplier = 60;
    }

    private void ReplaySpeedx600RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ReplaySpeedx600RadioButton.Checked)
        _replaySpeedMultiplier = 600;
    }

    private void ReplaySpeedx3600RadioButton_CheckedChanged(object sender, EventArgs e)
    {
      if (this.ReplaySpeedx3600RadioButton.Checked)
        _replaySpeedMultiplier = 3600;
    }

    //
    // Process Replay Speed Radio Button keyboard shortcuts
    //

    private void LWClient300_KeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl+Alt+0 to 4 select speeds x0, x1, x10, x60 and x600. x3600 has no shortcut.
      if (e.Control && e.Alt && !e.Shift)
      {
        if (e.KeyCode == Keys.D0)
        {
          this.ReplaySpeedx0RadioButton.Checked = true;
          e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.D1)
        {
          this.ReplaySpeedx1RadioButton.Checked = true;
          e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.D2)
        {
          this.ReplaySpeedx10RadioButton.Checked = true;
          e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.D3)
        {
          this.ReplaySpeedx60RadioButton.Checked = true;
          e.SuppressKeyPress = true;
        }
        else if (e.KeyCode == Keys.D4)
        {
          this.ReplaySpeedx600RadioButton.Checked = true;
          e.SuppressKeyPress = true;
        }
      }
      else if (e.Control && e.Alt && e.Shift)
      {
        if (e.KeyCode == Keys.G)
        {
          // Ctrl+Alt+Shift+G forces a garbage collection.
          GC.Collect();
          e.SuppressKeyPress = true;
        }
      }
    }

    //
    // Help Install updated language dataase
    //

    private void HelpInstallUpdatedLanguageFileToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LanguageUtils languageUtils = new LanguageUtils();
      // Install a language database, returns false if not OK or no received file
      if (!languageUtils.InstallUpdatedLanguageFile(_languagesDBPath, _swDebugLogFile, GenericTranslate("InstallLanguage"), GenericTranslate("InvalidLanguageFile"), GenericTranslate("LanguageCopyError")))
        return;

      // Load new language database
      bool langDataBaseError, langMissingError;

      // Remember language
      string languageName = client300Configuration.Language;

      SetupAndLoadLanguageTables(ref languageName, out langDataBaseError, out langMissingError);
      languageUtils.ShowLanguageLoadErrorMessages(langDataBaseError, langMissingError, client300Configuration.Language);

      // Restore language
      client300Configuration.Language = languageName;

      SetLabels();
    }

    //
    // Client Command Timeout check (Exceptions to client commands)
    //

    private void CheckServerCommandProgress()
    {
      if (_mapCoordsUpdating)
      {
        // A command is taken as failed if no completion clears its flag within 10 seconds of
        // sending.
        TimeSpan elapsedTime = DateTime.UtcNow - _mapCoordsLastSendTime;
        if (elapsedTime.TotalMilliseconds >= 10000)
        {
          // The flag is cleared before the modal message box so the timeout is reported only once
          // for each command.
          _mapCoordsUpdating = false;
          MessageBox.Show(TranslateAdministratorTab("ServerCommandDidNotComplete"), GenericTranslate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          UpdateStatusAdminTab();
        }
      }

      if (_loginDetailsUpdating)
      {
        TimeSpan elapsedTime = DateTime.UtcNow - _loginDetailsLastSendTime;
        if (elapsedTime.TotalMilliseconds >= 10000)
        {
          _loginDetailsUpdating = false;
          MessageBox.Show(TranslateAdministratorTab("ServerCommandDidNotComplete"), GenericTranslate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
          UpdateStatusAdminTab();
        }
      }
    }

    //
    // Client Settings Tab leaving validating, warn of cancellation of changes
    //

    private void ClientSettingsTabPageValidating(Object Sender, System.ComponentModel.CancelEventArgs e)
    {
      // Tab changes made by the program skip the unsaved-changes prompt.
      if (programChange)
        return;

      if (ClientSettingsChanged())
      {
        // Button2 makes No the default, so pressing Enter keeps the unsaved changes.
        if (MessageBox.Show(null, GenericTranslate("SettingsHaveNotBeenSaved") + Environment.NewLine + GenericTranslate("ContinuingWillLoseChanges") + Environment.NewLine + GenericTranslate("AreYouSure"),
        GenericTranslate("CancelEditDetails"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
          // Cancel is not set, so the tab change goes ahead. The timer then selects the client
          // settings tab again once the change has finished.
          ClientSettingsTabLeaveTimer.Enabled = true; // Timed
          return; //  Go away and don't trigger the event
        }
        // No changes have been saved, discard pending changes
        SetClientControls();
        SetLanguageIndex(client300Configuration.Language);
      }
    }

    //
    // Whether any client tab controls need to be saved
    //
    private bool ClientSettingsChanged()
    {
      // An enabled save or update button is what marks a section as having unsaved edits.
      if (SaveFlashDisplaySettingsButton.Enabled ||
        AutoStartSaveButton.Enabled ||
        SaveSounderSettingsButton.Enabled ||
        SaveUnitsButton.Enabled ||
        SaveLanguageButton.Enabled)
        return true;
      else
        return false;
    }

    //
    // Administrator Tab leaving validating, warn of cancellation of changes
    //

    private void AdministratorTabPageValidating(Object Sender, System.ComponentModel.CancelEventArgs e)
    {
      if (programChange)
        return;

      if (AdministratorTabChanged())
      {
        if (MessageBox.Show(null, GenericTranslate("SettingsHaveNotBeenSaved") + Environment.NewLine + GenericTranslate("ContinuingWillLoseChanges") + Environment.NewLine + GenericTranslate("AreYouSure"),
        GenericTranslate("CancelEditDetails"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
          // Same deferred return to the administrator tab as for client settings.
          AdministratorTabLeaveTimer.Enabled = true; // Timed
          return; //  Go away and don't trigger the event
        }
        // No changes have been saved, discard pending changes
        SetAdminControls();
      }
    }

    //
    // Whether any administration tab controls need to be saved
    //
    private bool AdministratorTabChanged()
    {
      if (UpdateRangeButton.Enabled ||
        UpdateRelayOptionsButton.Enabled ||
        UpdateFlashWarningButton.Enabled ||
        UpdateSiteCorrectionButton.Enabled ||
        UpdateMapSettingsButton.Enabled)
        return true;
      else
        return false;
    }

    //
    // Client Settings Tab Leave Timer Tick
    //

    private void ClientSettingsTabLeaveTimer_Tick(object sender, EventArgs e)
    {
      // Disable timer first
      ClientSettingsTabLeaveTimer.Enabled = false;

      MainTabControl.SelectedTab = ClientSettingsTabPage;
      ClientSettingsTabPage.Focus();
    }
  }
}
