using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Class to provide the Direction Finder Offset Form
    /// </summary>
    public class DirectionFinderOffset : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DirectionFinderOffset(LanguageStrings languageStrings)
        {
            // No alignment form and no starting value are set here. AddDefaultTranslations only
            // reads the Text set by InitializeComponent, so it works on an instance that is never
            // shown.
            InitializeComponent();
            _languageStrings = languageStrings;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="languageStrings"></param>
        /// <param name="alignToForm"></param>
        /// <param name="currentValue"></param>
        public DirectionFinderOffset(LanguageStrings languageStrings, IFormAlignment alignToForm, int currentValue)
        {
            InitializeComponent();
            _languageStrings = languageStrings;
            _alignToForm = alignToForm;
            // Must follow InitializeComponent so that the -180 to 180 range is already set. A
            // value outside it makes NumericUpDown throw ArgumentOutOfRangeException.
            DirectionFinderOffsetValue.Value = currentValue;
        }

        /// <summary>
        /// Used to position this form
        /// </summary>
        private readonly IFormAlignment _alignToForm;

        #region Language Strings

        private readonly LanguageStrings _languageStrings;

        /// <summary>
        /// Every form-specific tag gets this prefix, so "dfOffsetForm" is stored as
        /// "LWC_DFOffsetForm_dfOffsetForm".
        /// </summary>
        private const string languageTagPrefix = "LWC_DFOffsetForm_";

        /// <summary>
        /// Adds a default translation
        /// </summary>
        /// <param name="Tag"></param>
        /// <param name="Notes"></param>
        /// <param name="Translation"></param>
        private void AddDefaultTranslation(string Tag, string Notes, string Translation)
        {
            _languageStrings.AddDefault(languageTagPrefix + Tag, Notes, Translation);
        }

        /// <summary>
        /// Adds a default translation for a control and uses it's text for the translation
        /// </summary>
        /// <param name="AControl"></param>
        /// <param name="Notes"></param>
        private void AddDefaultControlTranslation(Control AControl, string Notes)
        {
            // The key is the control's Name and the default is its current Text. Call it before
            // SetLanguageStrings overwrites that Text.
            AddDefaultTranslation(AControl.Name, Notes, AControl.Text);
        }


        /// <summary>
        /// English for the translation key string Tag
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private string Translate(string Tag)
        {
            return _languageStrings.Translate(languageTagPrefix + Tag);
        }

        /// <summary>
        /// English for the translation key string Tag
        /// </summary>
        /// <param name="Tag"></param>
        /// <returns></returns>
        private string GenericTranslate(string Tag)
        {
            return _languageStrings.GenericTranslate(Tag);
        }

        /// <summary>
        /// English for the translation key string Tag that includes the translation in the control's text field
        /// </summary>
        /// <param name="AControl"></param>
        private void ControlTranslate(Control AControl)
        {
            AControl.Text = Translate(AControl.Name);
        }
        /// <summary>
        /// English for the translation key string Tag that includes the translation in the control's text field
        /// </summary>
        /// <param name="AControl"></param>
        private void GenericControlTranslate(Control AControl)
        {
            // Uses the shared generic prefix, not the form prefix. With the default prefix the OK
            // button looks up "Generic_OkButton", the same tag other forms can use.
            AControl.Text = GenericTranslate(AControl.Name);
        }

        /// <summary>
        /// Initialises and adds default translations
        /// </summary>
        public void AddDefaultTranslations()
        {
            // Only the caption is registered here, while it still holds the designer text. The
            // button tags are generic, so unless they are registered as generic defaults Translate
            // returns "#" plus the tag.
            AddDefaultTranslation("dfOffsetForm", "Dialog caption", Text);
        }

        /// <summary>
        /// Sets all the translations onto the form
        /// </summary>
        private void SetLanguageStrings()
        {
            Text = Translate("dfOffsetForm");
            GenericControlTranslate(OkButton);
            GenericControlTranslate(EscCancelButton);
        }

        /// <summary>
        /// the new offset
        /// </summary>
        public int NewOffset => (int)DirectionFinderOffsetValue.Value;

        #endregion Language Strings

        private void DirectionFinderOffsetForm_Load(object sender, EventArgs e)
        {
            // position the form using the alignment form
            _alignToForm.CentreMe(this);
            // Translation happens on every Load, after centring, so the texts follow whichever
            // language is current when the form is shown.
            SetLanguageStrings();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only set if the designer adds components; with none it stays null,
            // hence the check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Minimum is -180 (the sign bit is in the fourth int) and Maximum is 180. NewOffset casts
        /// Value to int, which drops any fraction.
        /// </summary>
        private NumericUpDown DirectionFinderOffsetValue;
        /// <summary>
        /// AcceptButton and CancelButton let Enter and Esc close the dialog with OK or Cancel. With
        /// ControlBox off, these buttons are the only way to close it.
        /// </summary>
        private Button OkButton;
        private Button EscCancelButton;

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DirectionFinderOffsetValue = new NumericUpDown();
            OkButton = new Button();
            EscCancelButton = new Button();
            ((ISupportInitialize)DirectionFinderOffsetValue).BeginInit();
            SuspendLayout();
            // 
            // DirectionFinderOffsetValue
            // 
            DirectionFinderOffsetValue.Location = new System.Drawing.Point(84, 45);
            DirectionFinderOffsetValue.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            DirectionFinderOffsetValue.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            DirectionFinderOffsetValue.Name = "DirectionFinderOffsetValue";
            DirectionFinderOffsetValue.Size = new System.Drawing.Size(120, 20);
            DirectionFinderOffsetValue.TabIndex = 0;
            // 
            // OkButton
            // 
            OkButton.DialogResult = DialogResult.OK;
            OkButton.Location = new System.Drawing.Point(13, 93);
            OkButton.Name = "OkButton";
            OkButton.Size = new System.Drawing.Size(120, 23);
            OkButton.TabIndex = 6;
            OkButton.Text = "OK";
            OkButton.UseVisualStyleBackColor = true;
            // 
            // EscCancelButton
            // 
            EscCancelButton.DialogResult = DialogResult.Cancel;
            EscCancelButton.Location = new System.Drawing.Point(151, 93);
            EscCancelButton.Name = "EscCancelButton";
            EscCancelButton.Size = new System.Drawing.Size(120, 23);
            EscCancelButton.TabIndex = 7;
            EscCancelButton.Text = "Cancel";
            EscCancelButton.UseVisualStyleBackColor = true;
            // 
            // DirectionFinderOffset
            // 
            AcceptButton = OkButton;         // allow key down to choose action
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = EscCancelButton;
            ClientSize = new System.Drawing.Size(284, 159);
            ControlBox = false;
            Controls.Add(OkButton);
            Controls.Add(EscCancelButton);
            Controls.Add(DirectionFinderOffsetValue);
            Name = "DirectionFinderOffset";
            ShowInTaskbar = false;
            Text = "Set Direction Finder Offset";
            Load += DirectionFinderOffsetForm_Load;
            ((ISupportInitialize)DirectionFinderOffsetValue).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
