/*
 * Registers the English fallback for text that every application shares: message box captions,
 * buttons, answers, alarm levels, distance units, range names, validation and language-install
 * messages, and the File and Help menus. Each call passes a tag, a note for the translator and the
 * default text. Generic tags carry no form prefix, unlike per-form tags such as those of
 * SystemStatusDialog, and are read back through GenericTranslate.
 */
namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Default translations of the generic tags, shared by every application.
    /// </summary>
    public static class LanguageGeneric
    {
        /// <summary>
        /// Registers the default (English) text of every generic tag that the code translates.
        /// </summary>
        public static void AddDefaultGenericTranslationsAllApps(LanguageStrings languageStrings)
        {
            languageStrings.GenericAddDefault("Attention", "Message box caption", "Attention");
            languageStrings.GenericAddDefault("AreYouSure", "Confirmation question", "Are you sure?");
            // These are the three alarm levels, the same caution, warning and alert trio that the
            // WARNING, NFDATA and FDATA callbacks carry as states.
            languageStrings.GenericAddDefault("Warning", "Alarm level", "Warning");
            languageStrings.GenericAddDefault("Caution", "Alarm level", "Caution");
            languageStrings.GenericAddDefault("Alert", "Alarm level", "Alert");
            languageStrings.GenericAddDefault("Minutes", "Time unit", "Minutes");
            languageStrings.GenericAddDefault("Start", "Button", "Start");
            languageStrings.GenericAddDefault("Stop", "Button", "Stop");
            languageStrings.GenericAddDefault("Save", "Button", "Save");
            // SystemStatusDialog reads Yes and No back to show whether a direction finder is
            // fitted.
            languageStrings.GenericAddDefault("Yes", "Answer", "Yes");
            languageStrings.GenericAddDefault("No", "Answer", "No");
            languageStrings.GenericAddDefault("NotAvailable", "Value not available", "N/A");
            // The three unit names match the DistanceUnits values (kilometres, miles and nautical
            // miles) that index the units combo box.
            languageStrings.GenericAddDefault("Km", "Distance unit", "Km");
            languageStrings.GenericAddDefault("Miles", "Distance unit", "Miles");
            languageStrings.GenericAddDefault("NM", "Distance unit, nautical miles", "NM");
            // These tags follow the same order as the four range arguments oh, v, nd and fd of
            // BTDRawCommands.SendUpdateConfig.
            languageStrings.GenericAddDefault("Overhead", "Range name", "Overhead");
            languageStrings.GenericAddDefault("Vicinity", "Range name", "Vicinity");
            languageStrings.GenericAddDefault("NearDistant", "Range name", "Near Distant");
            languageStrings.GenericAddDefault("FarDistant", "Range name", "Far Distant");
            // These are the captions and lines for settings dialogs that reject input or would
            // discard unsaved edits.
            languageStrings.GenericAddDefault("ValidateSettings", "Message box caption", "Validate Settings");
            languageStrings.GenericAddDefault("BadValueEntered", "Validation message", "Bad value entered");
            languageStrings.GenericAddDefault("SettingsHaveNotBeenSaved", "Message line", "Settings have not been saved.");
            languageStrings.GenericAddDefault("ContinuingWillLoseChanges", "Message line", "Continuing will lose the changes.");
            languageStrings.GenericAddDefault("CancelEditDetails", "Message box caption", "Cancel Edit Details");
            languageStrings.GenericAddDefault("CancelAction", "Message box caption", "Cancel Action");
            // This is the text for installing a language file, which is the action of the Help
            // menu item registered below.
            languageStrings.GenericAddDefault("InstallLanguage", "Message box caption", "Install Language");
            languageStrings.GenericAddDefault("InvalidLanguageFile", "Error message", "Invalid language file");
            languageStrings.GenericAddDefault("LanguageCopyError", "Error message", "Language file copy error");
            // These tags are spelled as the menu items' control names, the same pattern by which
            // per-form translations use a control's Name as its tag.
            languageStrings.GenericAddDefault("FileToolStripMenuItem", "Menu", "File");
            languageStrings.GenericAddDefault("FileNetworkToolStripMenuItem", "Menu item", "Network");
            languageStrings.GenericAddDefault("FileMappingToolStripMenuItem", "Menu item", "Mapping");
            languageStrings.GenericAddDefault("FileExitToolStripMenuItem", "Menu item", "Exit");
            languageStrings.GenericAddDefault("HelpToolStripMenuItem", "Menu", "Help");
            languageStrings.GenericAddDefault("HelpAboutToolStripMenuItem", "Menu item", "About");
            languageStrings.GenericAddDefault("HelpInstallUpdatedLanguageFileToolStripMenuItem", "Menu item", "Install Updated Language File");
            languageStrings.GenericAddDefault("OkButton", "Button", "OK");
            languageStrings.GenericAddDefault("EscCancelButton", "Button", "Cancel");
            languageStrings.GenericAddDefault("UserNameLabel", "Label", "User Name");
            languageStrings.GenericAddDefault("PasswordLabel", "Label", "Password");
        }
    }
}
