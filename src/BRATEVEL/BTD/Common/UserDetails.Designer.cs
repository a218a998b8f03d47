namespace BRATEVEL.BTD.Common
{
    partial class UserDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.NewPasswordTextBox = new System.Windows.Forms.TextBox();
            this.NewPasswordLabel = new System.Windows.Forms.Label();
            this.ConfirmNewPasswordTextBox = new System.Windows.Forms.TextBox();
            this.ConfirmNewPasswordLabel = new System.Windows.Forms.Label();
            this.PasswordsMatchCheckBox = new System.Windows.Forms.CheckBox();
            this.LowerCaseCharacterCheckBox = new System.Windows.Forms.CheckBox();
            this.UppercaseCharacterCheckBox = new System.Windows.Forms.CheckBox();
            this.DigitCharacterCheckBox = new System.Windows.Forms.CheckBox();
            this.NonLetterOrDigitCharacterCheckBox = new System.Windows.Forms.CheckBox();
            this.NCharactersMinimumCheckBox = new System.Windows.Forms.CheckBox();
            this.NCharactersMaximumCheckBox = new System.Windows.Forms.CheckBox();
            this.UserNameOkCheckBox = new System.Windows.Forms.CheckBox();
            this.LetterCharacterCheckBox = new System.Windows.Forms.CheckBox();
            this.EscCancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.CurrentPasswordTextBox = new System.Windows.Forms.TextBox();
            this.CurrentPasswordLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new System.Drawing.Point(12, 10);
            this.UserNameLabel.Name = "UserNameLabel";
            this.UserNameLabel.Size = new System.Drawing.Size(60, 13);
            this.UserNameLabel.TabIndex = 0;
            this.UserNameLabel.Text = "User Name";
            // 
            // UserNameTextBox
            // 
            this.UserNameTextBox.Location = new System.Drawing.Point(15, 26);
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.Size = new System.Drawing.Size(255, 20);
            this.UserNameTextBox.TabIndex = 1;
            this.UserNameTextBox.TextChanged += new System.EventHandler(this.UserNameTextBox_TextChanged);
            this.UserNameTextBox.Enter += new System.EventHandler(this.UserNameTextBox_Enter);
            // 
            // NewPasswordTextBox
            // 
            this.NewPasswordTextBox.Location = new System.Drawing.Point(15, 126);
            this.NewPasswordTextBox.Name = "NewPasswordTextBox";
            this.NewPasswordTextBox.PasswordChar = '*';
            this.NewPasswordTextBox.Size = new System.Drawing.Size(255, 20);
            this.NewPasswordTextBox.TabIndex = 5;
            this.NewPasswordTextBox.TextChanged += new System.EventHandler(this.NewPasswordTextBox_TextChanged);
            this.NewPasswordTextBox.Enter += new System.EventHandler(this.NewPasswordTextBox_Enter);
            this.NewPasswordTextBox.Leave += new System.EventHandler(this.NewPasswordTextBox_Leave);
            // 
            // NewPasswordLabel
            // 
            this.NewPasswordLabel.AutoSize = true;
            this.NewPasswordLabel.Location = new System.Drawing.Point(12, 110);
            this.NewPasswordLabel.Name = "NewPasswordLabel";
            this.NewPasswordLabel.Size = new System.Drawing.Size(78, 13);
            this.NewPasswordLabel.TabIndex = 4;
            this.NewPasswordLabel.Text = "New Password";
            // 
            // ConfirmNewPasswordTextBox
            // 
            this.ConfirmNewPasswordTextBox.Enabled = false;
            this.ConfirmNewPasswordTextBox.Location = new System.Drawing.Point(15, 176);
            this.ConfirmNewPasswordTextBox.Name = "ConfirmNewPasswordTextBox";
            this.ConfirmNewPasswordTextBox.PasswordChar = '*';
            this.ConfirmNewPasswordTextBox.Size = new System.Drawing.Size(255, 20);
            this.ConfirmNewPasswordTextBox.TabIndex = 7;
            this.ConfirmNewPasswordTextBox.TextChanged += new System.EventHandler(this.ConfirmNewPasswordTextBox_TextChanged);
            this.ConfirmNewPasswordTextBox.Enter += new System.EventHandler(this.ConfirmNewPasswordTextBox_Enter);
            // 
            // ConfirmNewPasswordLabel
            // 
            this.ConfirmNewPasswordLabel.AutoSize = true;
            this.ConfirmNewPasswordLabel.Location = new System.Drawing.Point(12, 160);
            this.ConfirmNewPasswordLabel.Name = "ConfirmNewPasswordLabel";
            this.ConfirmNewPasswordLabel.Size = new System.Drawing.Size(116, 13);
            this.ConfirmNewPasswordLabel.TabIndex = 6;
            this.ConfirmNewPasswordLabel.Text = "Confirm New Password";
            // 
            // PasswordsMatchCheckBox
            // 
            this.PasswordsMatchCheckBox.AutoSize = true;
            this.PasswordsMatchCheckBox.Enabled = false;
            this.PasswordsMatchCheckBox.Location = new System.Drawing.Point(300, 30);
            this.PasswordsMatchCheckBox.Name = "PasswordsMatchCheckBox";
            this.PasswordsMatchCheckBox.Size = new System.Drawing.Size(110, 17);
            this.PasswordsMatchCheckBox.TabIndex = 11;
            this.PasswordsMatchCheckBox.Text = "Passwords Match";
            this.PasswordsMatchCheckBox.UseVisualStyleBackColor = true;
            // 
            // LowerCaseCharacterCheckBox
            // 
            this.LowerCaseCharacterCheckBox.AutoSize = true;
            this.LowerCaseCharacterCheckBox.Enabled = false;
            this.LowerCaseCharacterCheckBox.Location = new System.Drawing.Point(300, 70);
            this.LowerCaseCharacterCheckBox.Name = "LowerCaseCharacterCheckBox";
            this.LowerCaseCharacterCheckBox.Size = new System.Drawing.Size(127, 17);
            this.LowerCaseCharacterCheckBox.TabIndex = 13;
            this.LowerCaseCharacterCheckBox.Text = "Lowercase Character";
            this.LowerCaseCharacterCheckBox.UseVisualStyleBackColor = true;
            this.LowerCaseCharacterCheckBox.Visible = false;
            // 
            // UppercaseCharacterCheckBox
            // 
            this.UppercaseCharacterCheckBox.AutoSize = true;
            this.UppercaseCharacterCheckBox.Enabled = false;
            this.UppercaseCharacterCheckBox.Location = new System.Drawing.Point(300, 90);
            this.UppercaseCharacterCheckBox.Name = "UppercaseCharacterCheckBox";
            this.UppercaseCharacterCheckBox.Size = new System.Drawing.Size(127, 17);
            this.UppercaseCharacterCheckBox.TabIndex = 14;
            this.UppercaseCharacterCheckBox.Text = "Uppercase Character";
            this.UppercaseCharacterCheckBox.UseVisualStyleBackColor = true;
            this.UppercaseCharacterCheckBox.Visible = false;
            // 
            // DigitCharacterCheckBox
            // 
            this.DigitCharacterCheckBox.AutoSize = true;
            this.DigitCharacterCheckBox.Enabled = false;
            this.DigitCharacterCheckBox.Location = new System.Drawing.Point(300, 110);
            this.DigitCharacterCheckBox.Name = "DigitCharacterCheckBox";
            this.DigitCharacterCheckBox.Size = new System.Drawing.Size(96, 17);
            this.DigitCharacterCheckBox.TabIndex = 15;
            this.DigitCharacterCheckBox.Text = "Digit Character";
            this.DigitCharacterCheckBox.UseVisualStyleBackColor = true;
            this.DigitCharacterCheckBox.Visible = false;
            // 
            // NonLetterOrDigitCharacterCheckBox
            // 
            this.NonLetterOrDigitCharacterCheckBox.AutoSize = true;
            this.NonLetterOrDigitCharacterCheckBox.Enabled = false;
            this.NonLetterOrDigitCharacterCheckBox.Location = new System.Drawing.Point(300, 130);
            this.NonLetterOrDigitCharacterCheckBox.Name = "NonLetterOrDigitCharacterCheckBox";
            this.NonLetterOrDigitCharacterCheckBox.Size = new System.Drawing.Size(162, 17);
            this.NonLetterOrDigitCharacterCheckBox.TabIndex = 16;
            this.NonLetterOrDigitCharacterCheckBox.Text = "Non Alphanumeric Character";
            this.NonLetterOrDigitCharacterCheckBox.UseVisualStyleBackColor = true;
            this.NonLetterOrDigitCharacterCheckBox.Visible = false;
            // 
            // NCharactersMinimumCheckBox
            // 
            this.NCharactersMinimumCheckBox.AutoSize = true;
            this.NCharactersMinimumCheckBox.Enabled = false;
            this.NCharactersMinimumCheckBox.Location = new System.Drawing.Point(300, 150);
            this.NCharactersMinimumCheckBox.Name = "NCharactersMinimumCheckBox";
            this.NCharactersMinimumCheckBox.Size = new System.Drawing.Size(119, 17);
            this.NCharactersMinimumCheckBox.TabIndex = 17;
            this.NCharactersMinimumCheckBox.Text = "characters minimum";
            this.NCharactersMinimumCheckBox.UseVisualStyleBackColor = true;
            this.NCharactersMinimumCheckBox.Visible = false;
            // 
            // NCharactersMaximumCheckBox
            // 
            this.NCharactersMaximumCheckBox.AutoSize = true;
            this.NCharactersMaximumCheckBox.Enabled = false;
            this.NCharactersMaximumCheckBox.Location = new System.Drawing.Point(300, 170);
            this.NCharactersMaximumCheckBox.Name = "NCharactersMaximumCheckBox";
            this.NCharactersMaximumCheckBox.Size = new System.Drawing.Size(122, 17);
            this.NCharactersMaximumCheckBox.TabIndex = 18;
            this.NCharactersMaximumCheckBox.Text = "characters maximum";
            this.NCharactersMaximumCheckBox.UseVisualStyleBackColor = true;
            this.NCharactersMaximumCheckBox.Visible = false;
            // 
            // UserNameOkCheckBox
            // 
            this.UserNameOkCheckBox.AutoSize = true;
            this.UserNameOkCheckBox.Enabled = false;
            this.UserNameOkCheckBox.Location = new System.Drawing.Point(300, 10);
            this.UserNameOkCheckBox.Name = "UserNameOkCheckBox";
            this.UserNameOkCheckBox.Size = new System.Drawing.Size(96, 17);
            this.UserNameOkCheckBox.TabIndex = 10;
            this.UserNameOkCheckBox.Text = "User Name OK";
            this.UserNameOkCheckBox.UseVisualStyleBackColor = true;
            // 
            // LetterCharacterCheckBox
            // 
            this.LetterCharacterCheckBox.AutoSize = true;
            this.LetterCharacterCheckBox.Enabled = false;
            this.LetterCharacterCheckBox.Location = new System.Drawing.Point(300, 50);
            this.LetterCharacterCheckBox.Name = "LetterCharacterCheckBox";
            this.LetterCharacterCheckBox.Size = new System.Drawing.Size(102, 17);
            this.LetterCharacterCheckBox.TabIndex = 12;
            this.LetterCharacterCheckBox.Text = "Letter Character";
            this.LetterCharacterCheckBox.UseVisualStyleBackColor = true;
            this.LetterCharacterCheckBox.Visible = false;
            // 
            // EscCancelButton
            // 
            this.EscCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.EscCancelButton.Location = new System.Drawing.Point(155, 210);
            this.EscCancelButton.Name = "EscCancelButton";
            this.EscCancelButton.Size = new System.Drawing.Size(120, 23);
            this.EscCancelButton.TabIndex = 9;
            this.EscCancelButton.Text = "Cancel";
            this.EscCancelButton.UseVisualStyleBackColor = true;
            this.EscCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(12, 210);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(120, 23);
            this.OkButton.TabIndex = 8;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CurrentPasswordTextBox
            // 
            this.CurrentPasswordTextBox.Location = new System.Drawing.Point(15, 76);
            this.CurrentPasswordTextBox.Name = "CurrentPasswordTextBox";
            this.CurrentPasswordTextBox.PasswordChar = '*';
            this.CurrentPasswordTextBox.Size = new System.Drawing.Size(255, 20);
            this.CurrentPasswordTextBox.TabIndex = 3;
            this.CurrentPasswordTextBox.Enter += new System.EventHandler(this.CurrentPasswordTextBox_Enter);
            // 
            // CurrentPasswordLabel
            // 
            this.CurrentPasswordLabel.AutoSize = true;
            this.CurrentPasswordLabel.Location = new System.Drawing.Point(12, 60);
            this.CurrentPasswordLabel.Name = "CurrentPasswordLabel";
            this.CurrentPasswordLabel.Size = new System.Drawing.Size(90, 13);
            this.CurrentPasswordLabel.TabIndex = 2;
            this.CurrentPasswordLabel.Text = "Current Password";
            // 
            // UserDetails
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.EscCancelButton;
            this.ClientSize = new System.Drawing.Size(534, 247);
            this.ControlBox = false;
            this.Controls.Add(this.CurrentPasswordTextBox);
            this.Controls.Add(this.CurrentPasswordLabel);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.EscCancelButton);
            this.Controls.Add(this.LetterCharacterCheckBox);
            this.Controls.Add(this.UserNameOkCheckBox);
            this.Controls.Add(this.NCharactersMaximumCheckBox);
            this.Controls.Add(this.NCharactersMinimumCheckBox);
            this.Controls.Add(this.NonLetterOrDigitCharacterCheckBox);
            this.Controls.Add(this.DigitCharacterCheckBox);
            this.Controls.Add(this.UppercaseCharacterCheckBox);
            this.Controls.Add(this.LowerCaseCharacterCheckBox);
            this.Controls.Add(this.PasswordsMatchCheckBox);
            this.Controls.Add(this.ConfirmNewPasswordTextBox);
            this.Controls.Add(this.ConfirmNewPasswordLabel);
            this.Controls.Add(this.NewPasswordTextBox);
            this.Controls.Add(this.NewPasswordLabel);
            this.Controls.Add(this.UserNameTextBox);
            this.Controls.Add(this.UserNameLabel);
            this.Name = "UserDetails";
            this.ShowInTaskbar = false;
            this.Text = "User Details";
            this.Activated += new System.EventHandler(this.UserDetails_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UserDetails_FormClosing);
            this.Load += new System.EventHandler(this.UserDetails_Load);
            this.VisibleChanged += new System.EventHandler(this.UserDetails_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label UserNameLabel;
        private System.Windows.Forms.TextBox NewPasswordTextBox;
        private System.Windows.Forms.Label NewPasswordLabel;
        private System.Windows.Forms.TextBox ConfirmNewPasswordTextBox;
        private System.Windows.Forms.Label ConfirmNewPasswordLabel;
        private System.Windows.Forms.CheckBox PasswordsMatchCheckBox;
        private System.Windows.Forms.CheckBox LowerCaseCharacterCheckBox;
        private System.Windows.Forms.CheckBox UppercaseCharacterCheckBox;
        private System.Windows.Forms.CheckBox DigitCharacterCheckBox;
        private System.Windows.Forms.CheckBox NonLetterOrDigitCharacterCheckBox;
        private System.Windows.Forms.CheckBox NCharactersMaximumCheckBox;
        private System.Windows.Forms.CheckBox UserNameOkCheckBox;
        private System.Windows.Forms.CheckBox LetterCharacterCheckBox;
        public System.Windows.Forms.TextBox UserNameTextBox;
        private System.Windows.Forms.Button EscCancelButton;
        private System.Windows.Forms.Button OkButton;
        public System.Windows.Forms.CheckBox NCharactersMinimumCheckBox;
        private System.Windows.Forms.TextBox CurrentPasswordTextBox;
        private System.Windows.Forms.Label CurrentPasswordLabel;
    }
}
