/*
 * Runs a dialog that collects a user name and a new password, and can also check the current
 * password. A live checklist shows which password rules are met. Load stacks the visible inputs
 * and checklist rows from the constructor flags and the required rule set, translates texts and
 * fills the fields. Every edit calls ValidateUserNameAndPassword, which asks PasswordRulesPresent
 * what the typed password satisfies. OK is enabled only when the name is valid, both passwords
 * match and every required rule is met. For existing users a "******" placeholder stands in until
 * the user types; _programChange keeps code-made text changes from counting as edits.
 */
using BRATEVEL.BTD.Common;
using System;
using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    public partial class UserDetails : Form
    {
        /// <summary>
        /// Set to true around code-made Text assignments so the TextChanged handlers neither mark
        /// the password as modified nor enable the confirm box; it must be cleared straight after.
        /// </summary>
        private bool _programChange;
        /// <summary>
        /// Load calls AlignMe on this before laying out the controls.
        /// </summary>
        private IFormAlignment _alignToForm;
        private LanguageStrings _languageStrings;
        private string _caption;
        private const string _languageTagPrefix = "UserDetailsForm_";
        private bool _newUser;
        /// <summary>
        /// Called from OkButton_Click with the trimmed current password, and only when
        /// _showCurrentPassword is set; a false result keeps the dialog open.
        /// </summary>
        private Func<string, bool> _checkCurrentPassword;
        /// <summary>
        /// Required rules. They decide which checklist boxes Load shows, and OK is enabled only
        /// when every one of these flags is present in the typed password.
        /// </summary>
        private PasswordRules _passwordRules;
        private bool _showUserName;
        private bool _showCurrentPassword;
        /// <summary>
        /// Inclusive length bounds, also shown as the number in front of the min/max checklist
        /// texts.
        /// </summary>
        private int _passwordMinimumLength;
        private int _passwordMaximumLength;

        /// <summary>
        /// Starts as the name passed in and is replaced with the trimmed text box value on OK;
        /// FormClosing compares the box against it to detect an unsaved name edit.
        /// </summary>
        public string UserName
        {
            get; private set;
        } = "";

        /// <summary>
        /// Set only on OK while _passwordModified is true; otherwise it stays "".
        /// </summary>
        public string ReturnedNewPassword
        {
            get; private set;
        } = "";

        /// <summary>
        /// True for a new user from Load, or once the user types in either password box; while
        /// false, the boxes show the placeholder and PasswordRulesPresent reports the required
        /// rules as met.
        /// </summary>
        private bool _passwordModified;

        /// <summary>
        /// Powers of two so rules combine with |, for example Digit | MinimumLength = 8 + 32 = 40.
        /// </summary>
        [Flags]
        public enum PasswordRules
        {
            None = 0,
            Letter = 1,
            Lowercase = 2,
            Uppercase = 4,
            Digit = 8,
            NonLetterorDigit = 16,
            MinimumLength = 32,
            MaximumLength = 64
        }

        /// <summary>
        /// Sets only the language strings; the caption, rules, callback and alignment keep their
        /// defaults, while AddDefaultTranslations needs only _languageStrings.
        /// </summary>
        public UserDetails(LanguageStrings languageStrings)
        {
            InitializeComponent();

            _languageStrings = languageStrings;
        }

        /// <summary>
        /// Only stores the settings; layout, texts and field values are applied later in
        /// UserDetails_Load.
        /// </summary>
        public UserDetails(LanguageStrings languageStrings, IFormAlignment alignToForm, string caption, string userName, bool newUser,
            Func<string, bool> checkCurrentPassword, bool showUserName, bool showCurrentPassword,
            int passwordMinimumLength, int passwordMaximumLength, PasswordRules passwordRules)
        {
            InitializeComponent();

            _languageStrings = languageStrings;
            _alignToForm = alignToForm;
            _caption = caption;
            UserName = userName;
            _newUser = newUser;
            _checkCurrentPassword = checkCurrentPassword;
            _passwordRules = passwordRules;

            _showUserName = showUserName;
            _showCurrentPassword = showCurrentPassword;
            _passwordMinimumLength = passwordMinimumLength;
            _passwordMaximumLength = passwordMaximumLength;
        }

        private void UserDetails_Load(object sender, EventArgs e)
        {
            // Spacing is read from the designer positions: label-to-box gap 26-10 = 16, row pitch
            // 76-26 = 50, confirm-to-button gap 210-176 = 34, checklist pitch 30-10 = 20. yForm is
            // the form height below the OK button.
            int yDelta = UserNameTextBox.Top - UserNameLabel.Top;
            int yOffset = (CurrentPasswordTextBox.Top - UserNameTextBox.Top);

            int yUser = UserNameTextBox.Top;
            int yOK = OkButton.Top - ConfirmNewPasswordTextBox.Top;
            int yForm = this.Height - (OkButton.Top + OkButton.Height);
            int yCheck = PasswordsMatchCheckBox.Top - UserNameOkCheckBox.Top;
            int yCheckUser = UserNameOkCheckBox.Top;

            // Aligns the form before the layout changes below adjust its height.
            _alignToForm.AlignMe(this);

            SetLanguageStrings();

            // yUser starts at the first row (26); a shown user name pushes the next row to 76,
            // otherwise the next input takes the first row.
            if (_showUserName)
            {
                yUser += yOffset;
            }
            else
            {
                UserNameTextBox.Visible = false;
                UserNameLabel.Visible = false;
            }

            if (_showCurrentPassword)
            {
                CurrentPasswordTextBox.Top = yUser;
                CurrentPasswordLabel.Top = yUser - yDelta;
                yUser += yOffset;
            }
            else
            {
                CurrentPasswordTextBox.Visible = false;
                CurrentPasswordLabel.Visible = false;
            }

            // With all rows shown this places new at 126, confirm at 176 and the buttons at 210,
            // as in the designer; without name and current password it gives 26, 76 and 110.
            NewPasswordTextBox.Top = yUser;
            NewPasswordLabel.Top = yUser - yDelta;
            yUser += yOffset;

            ConfirmNewPasswordTextBox.Top = yUser;
            ConfirmNewPasswordLabel.Top = yUser - yDelta;
            yUser += yOK;

            OkButton.Top = yUser;
            EscCancelButton.Top = yUser;

            yUser += OkButton.Height;

            // The checklist column starts at 10; a shown name check takes that slot, so "Passwords
            // Match" moves to 30.
            if (_showUserName)
            {
                yCheckUser += yCheck;
            }
            else
            {
                UserNameOkCheckBox.Visible = false;
            }

            PasswordsMatchCheckBox.Top = yCheckUser;
            yCheckUser += yCheck;

            // The Letter box shows only when neither case rule is required; otherwise the case
            // boxes replace it, though a required Letter flag still counts toward enabling OK.
            if ((_passwordRules & PasswordRules.Lowercase) == PasswordRules.None && (_passwordRules & PasswordRules.Uppercase) == PasswordRules.None)
            {
                if ((_passwordRules & PasswordRules.Letter) != PasswordRules.None)
                {
                    LetterCharacterCheckBox.Visible = true;
                    LetterCharacterCheckBox.Top = yCheckUser;
                    yCheckUser += yCheck;
                }
            }
            else
            {
                if ((_passwordRules & PasswordRules.Lowercase) != PasswordRules.None)
                {
                    LowerCaseCharacterCheckBox.Visible = true;
                    LowerCaseCharacterCheckBox.Top = yCheckUser;
                    yCheckUser += yCheck;
                }
                if ((_passwordRules & PasswordRules.Uppercase) != PasswordRules.None)
                {
                    UppercaseCharacterCheckBox.Visible = true;
                    UppercaseCharacterCheckBox.Top = yCheckUser;
                    yCheckUser += yCheck;
                }
            }
            if ((_passwordRules & PasswordRules.Digit) != PasswordRules.None)
            {
                DigitCharacterCheckBox.Visible = true;
                DigitCharacterCheckBox.Top = yCheckUser;
                yCheckUser += yCheck;
            }
            if ((_passwordRules & PasswordRules.NonLetterorDigit) != PasswordRules.None)
            {
                NonLetterOrDigitCharacterCheckBox.Visible = true;
                NonLetterOrDigitCharacterCheckBox.Top = yCheckUser;
                yCheckUser += yCheck;
            }
            if ((_passwordRules & PasswordRules.MinimumLength) != PasswordRules.None)
            {
                NCharactersMinimumCheckBox.Visible = true;
                NCharactersMinimumCheckBox.Top = yCheckUser;
                yCheckUser += yCheck;
            }
            if ((_passwordRules & PasswordRules.MaximumLength) != PasswordRules.None)
            {
                NCharactersMaximumCheckBox.Visible = true;
                NCharactersMaximumCheckBox.Top = yCheckUser;
                yCheckUser += yCheck;
            }

            // Adds one checkbox height (17) so yCheckUser marks the bottom of the last checklist
            // row rather than its top.
            yCheckUser += NCharactersMaximumCheckBox.Height;

            // Sizes the form to the taller of the input column and the checklist column, plus the
            // bottom margin.
            if (yUser > yCheckUser)
            {
                this.Height = yUser + yForm;
            }
            else
            {
                this.Height = yCheckUser + yForm;
            }

            // A new user starts modified with empty boxes, so the rules are checked at once. An
            // existing user gets the placeholder under _programChange, so it isn't counted as an
            // edit and the confirm box stays disabled.
            if (_newUser)
            {
                _passwordModified = true;
                UserNameTextBox.Text = UserName;
                NewPasswordTextBox.Text = "";
                ConfirmNewPasswordTextBox.Text = "";
            }
            else
            {
                UserNameTextBox.Text = UserName;
                _passwordModified = false;
                _programChange = true;
                NewPasswordTextBox.Text = "******";
                ConfirmNewPasswordTextBox.Text = "******";
                _programChange = false;
            }

            // Sets the initial checklist ticks and OK state for the values just loaded.
            ValidateUserNameAndPassword();
        }

        /// <summary>
        /// VisibleChanged makes the user name box active even when it is hidden; this moves focus
        /// to the first visible input, current password if shown, otherwise new password.
        /// </summary>
        private void UserDetails_Activated(object sender, EventArgs e)
        {
            if (ActiveControl != null)
            {
                if (!ActiveControl.Visible && !UserNameTextBox.Visible)
                {
                    if (CurrentPasswordTextBox.Visible)
                    {
                        CurrentPasswordTextBox.Focus();
                    }
                    else
                    {
                        NewPasswordTextBox.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// OK carries DialogResult.OK, so the form closes after this handler unless DialogResult is
        /// set to None, as on a wrong current password.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (_showCurrentPassword)
            {
                string currentPassword = CurrentPasswordTextBox.Text.Trim();
                if (_checkCurrentPassword(currentPassword) == false)
                {
                    MessageBox.Show(Translate("CurrentPasswordIncorrect"), _caption,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                    this.DialogResult = DialogResult.None;
                    CurrentPasswordTextBox.Focus();
                    return;
                }
            }

            // Trimmed the same way ValidUserName trims before checking it.
            UserName = UserNameTextBox.Text.Trim();

            if (_passwordModified)
            {
                ReturnedNewPassword = NewPasswordTextBox.Text;
            }

            // Clears the typed passwords from the controls once they have been copied; these
            // assignments raise TextChanged and rerun validation.
            NewPasswordTextBox.Text = "";
            ConfirmNewPasswordTextBox.Text = "";
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancel and Esc both give DialogResult.Cancel. The prompt appears only after a name edit
        /// or a password change, which includes every new user since Load marks them modified. No
        /// is the default button, and answering No keeps the form open.
        /// </summary>
        private void UserDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.Cancel)
            {
                if (UserNameTextBox.Text != UserName || _passwordModified)
                {
                    if (MessageBox.Show(GenericTranslate("AreYouSure"),
                        GenericTranslate("CancelAction") + " " + _caption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void UserNameTextBox_TextChanged(object sender, EventArgs e)
        {
            ValidateUserNameAndPassword();
        }

        /// <summary>
        /// Trims, then requires 1 to 20 characters of letters, digits or whitespace; "  Ann Lee "
        /// becomes "Ann Lee" (7) and passes, "a_b" fails on '_', and an all-space name trims to
        /// length 0 and fails.
        /// </summary>
        private bool ValidUserName(string userName)
        {
            userName = userName.Trim();

            if (userName.Length >= 1 && userName.Length <= 20)
            {
                for (int i = 0; i < userName.Length; i++)
                {
                    // must only contain letters, digits or spaces
                    if (!char.IsLetterOrDigit(userName[i]) && !char.IsWhiteSpace(userName[i]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        private void ConfirmNewPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_programChange)
            {
                _passwordModified = true;
            }
            ValidateUserNameAndPassword();
        }

        /// <summary>
        /// The confirm box is disabled in the designer and is enabled on the first user edit here.
        /// </summary>
        private void NewPasswordTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_programChange)
            {
                _passwordModified = true;
                ConfirmNewPasswordTextBox.Enabled = true;
            }
            ValidateUserNameAndPassword();
        }

        /// <summary>
        /// OK needs (pr &amp; _passwordRules) == _passwordRules. With rules 40 and a minimum of 8,
        /// "abc12345" yields Letter|Lowercase|Digit|MinimumLength (plus MaximumLength if the
        /// maximum is at least 8), so masking with 40 gives 40. When unmodified, pr equals the
        /// rules and "******" matches "******", so only the name decides.
        /// </summary>
        private void ValidateUserNameAndPassword()
        {
            PasswordRules pr;
            bool userNameOk;

            if (_showUserName)
            {
                userNameOk = ValidUserName(UserNameTextBox.Text);
            }
            else
            {
                userNameOk = true;
            }

            pr = PasswordRulesPresent(NewPasswordTextBox.Text);
            UserNameOkCheckBox.Checked = userNameOk;
            PasswordsMatchCheckBox.Checked = ConfirmNewPasswordTextBox.Text == NewPasswordTextBox.Text;
            LetterCharacterCheckBox.Checked = (pr & PasswordRules.Letter) != PasswordRules.None;
            LowerCaseCharacterCheckBox.Checked = (pr & PasswordRules.Lowercase) != PasswordRules.None;
            UppercaseCharacterCheckBox.Checked = (pr & PasswordRules.Uppercase) != PasswordRules.None;
            DigitCharacterCheckBox.Checked = (pr & PasswordRules.Digit) != PasswordRules.None;
            NonLetterOrDigitCharacterCheckBox.Checked = (pr & PasswordRules.NonLetterorDigit) != PasswordRules.None;
            NCharactersMinimumCheckBox.Checked = (pr & PasswordRules.MinimumLength) != PasswordRules.None;
            NCharactersMaximumCheckBox.Checked = (pr & PasswordRules.MaximumLength) != PasswordRules.None;
            OkButton.Enabled = (userNameOk &&
                ConfirmNewPasswordTextBox.Text == NewPasswordTextBox.Text &&
                (pr & _passwordRules) == _passwordRules);
        }

        /// <summary>
        /// Each character can set several flags: 'A' sets Letter and Uppercase, '_' or ' ' sets
        /// NonLetterorDigit. With min 8 and max 16, "Pass1!" (6 chars) gets every flag except
        /// MinimumLength. An empty password gets only length flags that its length 0 satisfies.
        /// </summary>
        private PasswordRules PasswordRulesPresent(string password)
        {
            PasswordRules pr;

            if (_passwordModified)
            {
                pr = PasswordRules.None;

                for (int i = 0; i < password.Length; i++)
                {
                    if (char.IsLetter(password[i]))
                    {
                        pr |= PasswordRules.Letter;
                    }
                    if (char.IsLower(password[i]))
                    {
                        pr |= PasswordRules.Lowercase;
                    }
                    if (char.IsUpper(password[i]))
                    {
                        pr |= PasswordRules.Uppercase;
                    }
                    if (char.IsDigit(password[i]))
                    {
                        pr |= PasswordRules.Digit;
                    }
                    if (!char.IsLetter(password[i]) &&
                        !char.IsDigit(password[i]))
                    {
                        pr |= PasswordRules.NonLetterorDigit;
                    }
                }
                if (password.Length >= _passwordMinimumLength)
                {
                    pr |= PasswordRules.MinimumLength;
                }
                if (password.Length <= _passwordMaximumLength)
                {
                    pr |= PasswordRules.MaximumLength;
                }
            }
            else
            {
                pr = _passwordRules;
            }

            return pr;
        }

        /// <summary>
        /// Clears the placeholder under _programChange so the user types a fresh password without
        /// it counting as an edit, then selects all of the box's text.
        /// </summary>
        private void NewPasswordTextBox_Enter(object sender, EventArgs e)
        {
            if (!_passwordModified)
            {
                _programChange = true;
                NewPasswordTextBox.Text = "";
                ConfirmNewPasswordTextBox.Text = "";
                _programChange = false;
            }
            NewPasswordTextBox.SelectionStart = 0;
            NewPasswordTextBox.SelectionLength = NewPasswordTextBox.Text.Length;
        }

        /// <summary>
        /// Restores the placeholder when the user left without typing, so an untouched password
        /// still reads as unchanged.
        /// </summary>
        private void NewPasswordTextBox_Leave(object sender, EventArgs e)
        {
            if (!_passwordModified)
            {
                _programChange = true;
                NewPasswordTextBox.Text = "******";
                ConfirmNewPasswordTextBox.Text = "******";
                _programChange = false;
            }
        }

        /// <summary>
        /// Selects all existing text on entry so typing replaces it; the current and confirm
        /// password boxes do the same.
        /// </summary>
        private void UserNameTextBox_Enter(object sender, EventArgs e)
        {
            UserNameTextBox.SelectionStart = 0;
            UserNameTextBox.SelectionLength = UserNameTextBox.Text.Length;
        }

        private void CurrentPasswordTextBox_Enter(object sender, EventArgs e)
        {
            CurrentPasswordTextBox.SelectionStart = 0;
            CurrentPasswordTextBox.SelectionLength = CurrentPasswordTextBox.Text.Length;
        }

        private void ConfirmNewPasswordTextBox_Enter(object sender, EventArgs e)
        {
            ConfirmNewPasswordTextBox.SelectionStart = 0;
            ConfirmNewPasswordTextBox.SelectionLength = ConfirmNewPasswordTextBox.Text.Length;
        }


        /// <summary>
        /// Makes the user name box active each time visibility changes; UserDetails_Activated
        /// redirects focus when that box is hidden.
        /// </summary>
        private void UserDetails_VisibleChanged(object sender, EventArgs e)
        {
            this.ActiveControl = UserNameTextBox;
        }

        /// <summary>
        /// Prefixes tags with "UserDetailsForm_" so this form's keys stay separate;
        /// GenericTranslate uses shared tags with no prefix.
        /// </summary>
        private void AddDefaultTranslation(string tag, string notes, string translation)
        {
            _languageStrings.AddDefault(_languageTagPrefix + tag, notes, translation);
        }

        /// <summary>
        /// Uses the control's Name as the tag and its designer Text as the default, so it must run
        /// before SetLanguageStrings overwrites that Text.
        /// </summary>
        private void AddDefaultControlTranslation(Control aControl, string notes)
        {
            AddDefaultTranslation(aControl.Name, notes, aControl.Text);
        }

        private string Translate(string tag)
        {
            return _languageStrings.Translate(_languageTagPrefix + tag);
        }

        private string GenericTranslate(string tag)
        {
            return _languageStrings.GenericTranslate(tag);
        }

        private void ControlTranslate(Control aControl)
        {
            aControl.Text = Translate(aControl.Name);
        }

        private void GenericControlTranslate(Control aControl)
        {
            aControl.Text = GenericTranslate(aControl.Name);
        }

        /// <summary>
        /// Registers defaults for the controls SetLanguageStrings translates with the form prefix;
        /// OK, Cancel and the user name label use generic tags and aren't registered here. The
        /// min/max defaults lack the number, which SetLanguageStrings puts in front.
        /// </summary>
        public void AddDefaultTranslations()
        {
            AddDefaultControlTranslation(CurrentPasswordLabel, "");
            AddDefaultControlTranslation(NewPasswordLabel, "");
            AddDefaultControlTranslation(ConfirmNewPasswordLabel, "");
            AddDefaultControlTranslation(PasswordsMatchCheckBox, "");
            AddDefaultControlTranslation(NCharactersMinimumCheckBox, "");
            AddDefaultControlTranslation(NCharactersMaximumCheckBox, "");
            AddDefaultControlTranslation(UserNameOkCheckBox, "");
            AddDefaultTranslation("CurrentPasswordIncorrect", "",
                "The current password entered is incorrect");
        }

        /// <summary>
        /// The caption is used untranslated; the min/max texts combine the bound with the
        /// translation, for example 8 and "characters minimum" give "8 characters minimum".
        /// </summary>
        private void SetLanguageStrings()
        {
            this.Text = _caption;
            ControlTranslate(CurrentPasswordLabel);
            ControlTranslate(NewPasswordLabel);
            ControlTranslate(ConfirmNewPasswordLabel);
            ControlTranslate(PasswordsMatchCheckBox);
            NCharactersMinimumCheckBox.Text = _passwordMinimumLength.ToString() + " " + Translate(NCharactersMinimumCheckBox.Name);
            NCharactersMaximumCheckBox.Text = _passwordMaximumLength.ToString() + " " + Translate(NCharactersMaximumCheckBox.Name);
            ControlTranslate(UserNameOkCheckBox);
            GenericControlTranslate(OkButton);
            GenericControlTranslate(EscCancelButton);
            GenericControlTranslate(UserNameLabel);
        }

        /// <summary>
        /// Trimmed the same way as the value passed to _checkCurrentPassword.
        /// </summary>
        public string CurrentPassword
        {
            get
            {
                return CurrentPasswordTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// Reads the same prefixed key as Translate("CurrentPasswordIncorrect"), without needing a
        /// form instance.
        /// </summary>
        public static string CurrentPasswordIncorrectTranslation(LanguageStrings languageStrings)
        {
            return languageStrings.Translate(_languageTagPrefix + "CurrentPasswordIncorrect");
        }
    }
}
