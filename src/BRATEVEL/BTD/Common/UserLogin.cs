/*
 * Shows a small login dialog that can hide the user name row or the password row and close up the
 * gap, then hands back what was typed through UserName and ReturnedPassword. Load relies on
 * _alignToForm and _caption, which only the six-argument constructor sets. OK and Cancel both
 * close the form through the DialogResult values set in the designer, and only OK copies the text
 * out.
 */
using System;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    public partial class UserLogin : Form
    {
        public string UserName { get; private set; } = "";
        public string ReturnedPassword { get; private set; } = "";
        private readonly LanguageStrings _languageStrings;
        private readonly IFormAlignment _alignToForm;
        private const string languageTagPrefix = "UserLoginForm_";
        private readonly string _caption;
        private readonly bool _showUserName;
        private readonly bool _showPassword;

        public UserLogin(LanguageStrings languageStrings)
        {
            InitializeComponent();
            _languageStrings = languageStrings;
        }

        public UserLogin(LanguageStrings languageStrings, IFormAlignment alignToForm, string caption, string userName, bool showUserName, bool showPassword)
        {
            InitializeComponent();
            _languageStrings = languageStrings;
            _alignToForm = alignToForm;
            _caption = caption;
            UserName = userName;
            _showUserName = showUserName;
            _showPassword = showPassword;
        }

        /// <summary>
        /// Designer gaps are measured before anything moves, then the visible rows are stacked from
        /// the user name box top, each shown row adding topTopY. At designer sizes labelTopY is 16,
        /// topTopY 50 and midTopY 34; with both rows hidden, topY is 26 + 34 - 50 = 10, so the
        /// buttons move to 10 and the form shrinks by 100.
        /// </summary>
        private void UserLogin_Load(object sender, EventArgs e)
        {
            int labelTopY = UserNameTextBox.Top - UserNameLabel.Top;
            int topTopY = PasswordTextBox.Top - UserNameTextBox.Top;
            int topY = UserNameTextBox.Top;
            int midTopY = OkButton.Top - PasswordTextBox.Top;
            int bottomTopY = Height - (OkButton.Top + OkButton.Height);

            _alignToForm.CentreMe(this);
            SetLanguageStrings();
            if (_showUserName)
            {
                topY += topTopY;
            }
            else
            {
                UserNameTextBox.Visible = false;
                UserNameLabel.Visible = false;
            }
            if (_showPassword)
            {
                // With the user name hidden, topY is still 26, so the password row takes the user
                // name row's place.
                PasswordTextBox.Top = topY;
                PasswordLabel.Top = topY - labelTopY;
                topY += topTopY;
            }
            else
            {
                PasswordTextBox.Visible = false;
                PasswordLabel.Visible = false;
            }
            // The last row's step is undone and the box-to-button gap added instead, keeping the
            // buttons as far below the last shown box as in the designer.
            topY += midTopY - topTopY;
            OkButton.Top = topY;
            EscCancelButton.Top = topY;
            Height = topY + OkButton.Height + bottomTopY;
            UserNameTextBox.Text = UserName;
            // If OK is pressed without editing, ReturnedPassword is these spaces, not an empty
            // string.
            PasswordTextBox.Text = "      ";
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only the user name is trimmed; the password is copied exactly, then cleared from the
            // box.
            UserName = UserNameTextBox.Text.Trim();
            ReturnedPassword = PasswordTextBox.Text;
            PasswordTextBox.Text = "";
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selecting all text on entry lets typing replace the placeholder outright.
        /// </summary>
        private void PasswordTextBox_Enter(object sender, EventArgs e)
        {
            PasswordTextBox.SelectionStart = 0;
            PasswordTextBox.SelectionLength = PasswordTextBox.Text.Length;
        }

        private void UserNameTextBox_Enter(object sender, EventArgs e)
        {
            UserNameTextBox.SelectionStart = 0;
            UserNameTextBox.SelectionLength = UserNameTextBox.Text.Length;
        }

        /// <summary>
        /// Focus goes to the first visible box each time the form is shown; with both hidden,
        /// ActiveControl is left as it was.
        /// </summary>
        private void UserLogin_VisibleChanged(object sender, EventArgs e)
        {
            if (((Form)sender).Visible)
            {
                if (UserNameTextBox.Visible)
                {
                    ActiveControl = UserNameTextBox;
                }
                else if (PasswordTextBox.Visible)
                {
                    ActiveControl = PasswordTextBox;
                }
            }
        }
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

        public void AddDefaultTranslations()
        {
        }

        /// <summary>
        /// The caption is used untranslated; the four controls get generic translations keyed by
        /// bare control name, not by the UserLoginForm_ tags that Translate builds.
        /// </summary>
        private void SetLanguageStrings()
        {
            Text = _caption;
            GenericControlTranslate(OkButton);
            GenericControlTranslate(EscCancelButton);
            GenericControlTranslate(UserNameLabel);
            GenericControlTranslate(PasswordLabel);
        }

    }
}
