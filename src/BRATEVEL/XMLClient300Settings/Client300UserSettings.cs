namespace BRATEVEL.XMLClient300Settings
{
    /// <summary>
    /// The user settings kept in the settings XML file. A struct: the form fills its copy in place.
    /// </summary>
    public struct Client300UserSettings
    {
        public bool AutoAdministratorEnabled;
        public string AdminPasswordHash;
        public string Language;
        public bool LocalCautionEnabled;
        public int LocalCautionSoundIndex;
        public int LocalCautionSnoozeTime;
        public bool LocalWarningEnabled;
        public int LocalWarningSoundIndex;
        public int LocalWarningSnoozeTime;
        public bool LocalAlertEnabled;
        public int LocalAlertSoundIndex;
        public int LocalAlertSnoozeTime;
        public bool JumpToFrontEnabled;
        public int FlashDisplayTime;
        public int DistanceUnitIndex;
        public bool AutoStartEnabled;
        public bool AutoStartMinimised;
        public bool DownloadMaps;
        public string MapLanguageCode;
        public string MapType;
        public string ActivationCode;
    }
}
