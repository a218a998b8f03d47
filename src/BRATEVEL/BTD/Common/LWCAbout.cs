using BRATEVEL.Assembly;

using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    public partial class LWCAbout : Form
    {
        private readonly LanguageStrings _languageStrings;        
        private readonly IFormAlignment alignToForm;

        private readonly bool _adminMode;

        /// <summary>
        /// Holds the most recently loaded instance. It is set in About_Load and cleared in
        /// LWCAbout_FormClosed, so the static members only reach a form that is currently open.
        /// </summary>
        static LWCAbout activeForm;

        public string ActivationCode { get; private set; }

        private string languageTagPrefix = ""; 
        private readonly string LTPMainForm = "LWC_LWCAboutForm_";
        private readonly string LTPMainForm300 = "LWC300_LWCAboutForm_";

        /// <summary>
        /// Sets only the language strings. Alignment, admin mode and ActivationCode keep their
        /// defaults of null, false and null.
        /// </summary>
        public LWCAbout(LanguageStrings languageStrings)
        {
            InitializeComponent();

            _languageStrings = languageStrings;
        }

        /// <summary>
        /// The ActivationCode passed in seeds the text box on load. It is also the value a caller
        /// reads back if the dialog is cancelled.
        /// </summary>
        public LWCAbout(LanguageStrings languageStrings, IFormAlignment AlignToForm, bool adminMode, string ActivationCode)
        {
            InitializeComponent();

            _languageStrings = languageStrings;
            alignToForm = AlignToForm;

            _adminMode = adminMode;

            this.ActivationCode = ActivationCode;
        }

        private void About_Load(object sender, EventArgs e)
        {
            string LWC300PartNumber = "";
            string LWC300BuildDate = "";

            // Assigned at load rather than construction, so ModuleInfoUpdated cannot touch a form
            // that was never shown.
            activeForm = this;

            alignToForm.CentreMe(this);

            SetLanguageStrings();            

            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
            
            Attribute attribute = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttribute(typeof(AssemblyPartNumber));

            if (attribute != null)
            {
                AssemblyPartNumber attributePN = (AssemblyPartNumber)attribute;                

                LWC300PartNumber = attributePN.PartNumber;
            }

            attribute = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttribute(typeof(AssemblyAppBuildDate));

            if (attribute != null)
            {
                AssemblyAppBuildDate attributeBD = (AssemblyAppBuildDate)attribute;

                LWC300BuildDate = attributeBD.BuildDate;
            }

            LWClientVersionValueLabel.Text = AppVersionString();
            LWClientDateValueLabel.Text = LWC300BuildDate;
            LWClientPartNumberValueLabel.Text = LWC300PartNumber;
            CopyrightValueLabel.Text = versionInfo.LegalCopyright;
            // Filled before SetActivationStatus runs, so the status shown on opening reflects the
            // seeded code.
            ActivationCodeTextBox.Text = ActivationCode;

            ShowModuleInfo();
            UpdateStatus();
            SetActivationStatus();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only OK copies the text box back. Cancel leaves ActivationCode as the constructor
            // set it.
            ActivationCode = ActivationCodeTextBox.Text;
        }

        private void CheckCodeButton_Click(object sender, EventArgs e)
        {
            // An empty code returns true and shows no error box. Only a rejected code raises the
            // message box, after the status label has already been updated.
            if (!SetActivationStatus())
            {
                MessageBox.Show(Translate("BadActivationCode"),
                                Translate("ActivatingLightningWorksMessenger"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
        }

        private bool SetActivationStatus()
        {
            // A blank or whitespace-only code counts as "not entered" and only sets the prompt
            // text.
            if (ActivationCodeTextBox.Text.Trim() == "")
            {
                ActivationStatusValueLabel.Text = Translate("RequestCodeFromBRATEVEL");
            }
            else
            {
                // The check uses the raw, untranslated serial number of the first ModuleInfos
                // entry, upper-cased, and the trimmed code. Trailing spaces in the text box are
                // therefore ignored.
                if (!LW_Client300.LWClient300.ActivationCodeMatch(ModuleInfo.ModuleInfos[0].SerialNumber.ToUpper(), ActivationCodeTextBox.Text.Trim()))
                {
                    ActivationStatusValueLabel.Text = Translate("ActivationCodeRejected");

                    return false;
                }

                ActivationStatusValueLabel.Text = Translate("ActivationCodeAccepted");
            }

            return true;
        }

        private void CopyToClipboardButton_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws for an empty string, so an empty serial clears the
            // clipboard instead.
            if (BTDSerialNumberValueLabel.Text == "")
            {
                Clipboard.Clear();

                return;
            }

            Clipboard.SetText(BTDSerialNumberValueLabel.Text);           
        }

        /*************** Translate Code *****************/

        private void AddDefaultTranslation(string Tag, string Notes, string Translation)
        {
           _languageStrings.AddDefault(languageTagPrefix + Tag, Notes, Translation);
        }

        private void AddDefaultControlTranslation(Control AControl, string Notes)
        {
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
            AControl.Text = Translate(AControl.Name);
        }

        private void GenericControlTranslate(Control AControl)
        {
            AControl.Text = GenericTranslate(AControl.Name);
        }

        /// <summary>
        /// The caption goes under the LWC300 prefix and everything else under the shared LWC
        /// prefix. The message tags below are registered as "LWC_LWCAboutForm_BadActivationCode"
        /// and similar, matching what Translate looks up later.
        /// </summary>
        public void AddDefaultTranslations()
        {
            languageTagPrefix = LTPMainForm300;

            // Uses the form's own Name and design-time caption, giving the tag
            // "LWC300_LWCAboutForm_LWCAbout".
            AddDefaultControlTranslation(this, "Dialog caption");            

            languageTagPrefix = LTPMainForm;

            AddDefaultControlTranslation(LWClientVersionLabel, "Used on about form");            
            AddDefaultControlTranslation(LWClientDateLabel, "Used on about dialog");            
            AddDefaultControlTranslation(LWClientPartNumberLabel, "");            
            AddDefaultControlTranslation(CopyrightLabel, "");            
            AddDefaultControlTranslation(ServerVersionLabel, "");            
            AddDefaultControlTranslation(BTDVersionLabel, "");            
            AddDefaultControlTranslation(BTDSerialNumberLabel, "");
            AddDefaultControlTranslation(ActivationCodeLabel, "");
            AddDefaultControlTranslation(ActivationStatusLabel, "");
            AddDefaultControlTranslation(CheckCodeButton, "");            
            AddDefaultControlTranslation(CopyToClipboardButton, "");            

            AddDefaultTranslation("BadActivationCode", "'Check Code' button error box message", "Bad activation code");
            AddDefaultTranslation("ActivatingLightningWorksMessenger", "'Check Code' button error box title", "Activating Lightning Works Messenger");
            AddDefaultTranslation("RequestCodeFromBRATEVEL", "ActivationStatusValueLabel", "Request code from BRATEVEL");
            AddDefaultTranslation("ActivationCodeRejected", "ActivationStatusValueLabel", "Activation Code Rejected");
            AddDefaultTranslation("ActivationCodeAccepted", "ActivationStatusValueLabel", "Activation Code Accepted");
        }

        /// <summary>
        /// The prefix must end as LTPMainForm, because later Translate calls for the message and
        /// status tags depend on it. OK and Cancel use generic tags without any prefix, such as
        /// "OkButton".
        /// </summary>
        private void SetLanguageStrings()
        {
            languageTagPrefix = LTPMainForm300;
            ControlTranslate(this);

            languageTagPrefix = LTPMainForm;
            ControlTranslate(LWClientVersionLabel);
            ControlTranslate(LWClientDateLabel);
            ControlTranslate(LWClientPartNumberLabel);
            ControlTranslate(CopyrightLabel);
            ControlTranslate(ServerVersionLabel);
            ControlTranslate(BTDVersionLabel);
            ControlTranslate(BTDSerialNumberLabel);
                        
            ControlTranslate(ActivationCodeLabel);
            ControlTranslate(ActivationStatusLabel);

            ControlTranslate(CheckCodeButton);
            ControlTranslate(CopyToClipboardButton);

            GenericControlTranslate(OkButton);
            GenericControlTranslate(EscCancelButton);
        }

        /// <summary>
        /// Builds a parallel array of the same length with every field passed through
        /// TranslateModuleInfoReturnCodes. The shared ModuleInfos entries are left unchanged.
        /// </summary>
        private ModuleInfo[] SetLanguageVersionInformations()
        {
            ModuleInfo[] TranslatedModuleInfo = new ModuleInfo[ModuleInfo.ModuleInfos.Length];

            for (int i = 0; i < ModuleInfo.ModuleInfos.Length; i++)
            {
                ModuleInfo moduleInfo = ModuleInfo.ModuleInfos[i];

                TranslatedModuleInfo[i] = new ModuleInfo(TranslateModuleInfoReturnCodes(moduleInfo.Version),
                                                         TranslateModuleInfoReturnCodes(moduleInfo.SerialNumber),
                                                         TranslateModuleInfoReturnCodes(moduleInfo.BuildDate),
                                                         TranslateModuleInfoReturnCodes(moduleInfo.PartNumber));
            }

            return TranslatedModuleInfo;
        }

        private string TranslateModuleInfoReturnCodes(string ReturnedVal)
        {
            // "N/A" and any ordinary value pass through untranslated. "N/P", "CN/C", "SN/C" and
            // "BN/C" all become the generic NotAvailable text.
            switch (ReturnedVal)
            {
                case "N/A":                    
                    return ReturnedVal;
                case "N/P":                    
                    return GenericTranslate("NotAvailable");
                case "CN/C":                    
                    return GenericTranslate("NotAvailable");
                case "SN/C":                    
                    return GenericTranslate("NotAvailable");
                case "BN/C":                    
                    return GenericTranslate("NotAvailable");
                default:
                    return ReturnedVal;
            }            
        }

        public void ShowModuleInfo()
        {
            ModuleInfo[] TranslatedModuleInfo = SetLanguageVersionInformations();

            ServerVersionValueLabel.Text  = TranslatedModuleInfo[(int)ModuleIndex.miServer].Version;
            BTDVersionValueLabel.Text     = TranslatedModuleInfo[(int)ModuleIndex.miBTD].Version;
            // A code such as "SN/C" shows here as the translated not-available text, which is
            // non-empty and so still enables copying.
            BTDSerialNumberValueLabel.Text = TranslatedModuleInfo[(int)ModuleIndex.miBTD].SerialNumber;

            // Runs after the serial label is set, so the copy button's enabled state follows the
            // new value.
            UpdateStatus();
            SetActivationStatus();
        }

        public static bool MissingData()
        {
            // With no open form it reports false, so callers have nothing to wait for. Otherwise
            // it returns true if any of the three displayed values is still waiting.
            if (activeForm == null) { return false; }

            if (ModuleInfo.ModuleInfoWaiting(ModuleInfo.ModuleInfos[(int)ModuleIndex.miServer].Version) ||
                ModuleInfo.ModuleInfoWaiting(ModuleInfo.ModuleInfos[(int)ModuleIndex.miBTD].Version) ||
                ModuleInfo.ModuleInfoWaiting(ModuleInfo.ModuleInfos[(int)ModuleIndex.miBTD].SerialNumber))
            {
                return true;
            }

            return false;
        }

        public static void ModuleInfoUpdated()
        {
            // Does nothing when no form is open.
            activeForm?.ShowModuleInfo();
        }

        private void LWCAbout_FormClosed(object sender, FormClosedEventArgs e)
        {
            activeForm = null;
        }

        private void UpdateStatus()
        {            
            // Copying is enabled only for a non-empty serial label. The code field, Check Code and
            // OK are enabled only in admin mode.
            CopyToClipboardButton.Enabled = BTDSerialNumberValueLabel.Text != "";
            
            ActivationCodeTextBox.Enabled = _adminMode;
            CheckCodeButton.Enabled = _adminMode;
            OkButton.Enabled = _adminMode;
        }

        public static string AppVersionString()
        {
            return Application.ProductVersion;
        }
    }
}
