namespace BRATEVEL.BTD.Common
{
    partial class LWCAbout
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
            this.LWClient300IconPictureBox = new System.Windows.Forms.PictureBox();
            this.LWClientVersionLabel = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.LWClientVersionValueLabel = new System.Windows.Forms.Label();
            this.LWClientDateValueLabel = new System.Windows.Forms.Label();
            this.LWClientDateLabel = new System.Windows.Forms.Label();
            this.LWClientPartNumberValueLabel = new System.Windows.Forms.Label();
            this.LWClientPartNumberLabel = new System.Windows.Forms.Label();
            this.CopyrightValueLabel = new System.Windows.Forms.Label();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.ServerVersionValueLabel = new System.Windows.Forms.Label();
            this.ServerVersionLabel = new System.Windows.Forms.Label();
            this.BTDVersionValueLabel = new System.Windows.Forms.Label();
            this.BTDVersionLabel = new System.Windows.Forms.Label();
            this.BTDSerialNumberValueLabel = new System.Windows.Forms.Label();
            this.BTDSerialNumberLabel = new System.Windows.Forms.Label();
            this.EscCancelButton = new System.Windows.Forms.Button();
            this.CopyToClipboardButton = new System.Windows.Forms.Button();
            this.CheckCodeButton = new System.Windows.Forms.Button();
            this.ActivationStatusLabel = new System.Windows.Forms.Label();
            this.ActivationStatusValueLabel = new System.Windows.Forms.Label();
            this.ActivationCodeTextBox = new System.Windows.Forms.TextBox();
            this.ActivationCodeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.LWClient300IconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // LWClient300IconPictureBox
            // 
            this.LWClient300IconPictureBox.Image = global::LW_Client300.Properties.Resources.LightningWorksClient300AboutLogo;
            this.LWClient300IconPictureBox.Location = new System.Drawing.Point(12, 34);
            this.LWClient300IconPictureBox.Name = "LWClient300IconPictureBox";
            this.LWClient300IconPictureBox.Size = new System.Drawing.Size(66, 66);
            this.LWClient300IconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LWClient300IconPictureBox.TabIndex = 0;
            this.LWClient300IconPictureBox.TabStop = false;
            // 
            // LWClientVersionLabel
            // 
            this.LWClientVersionLabel.AutoSize = true;
            this.LWClientVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LWClientVersionLabel.Location = new System.Drawing.Point(140, 30);
            this.LWClientVersionLabel.Name = "LWClientVersionLabel";
            this.LWClientVersionLabel.Size = new System.Drawing.Size(127, 18);
            this.LWClientVersionLabel.TabIndex = 2;
            this.LWClientVersionLabel.Text = "Client Version:";
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(12, 145);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(120, 23);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // LWClientVersionValueLabel
            // 
            this.LWClientVersionValueLabel.AutoSize = true;
            this.LWClientVersionValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LWClientVersionValueLabel.Location = new System.Drawing.Point(378, 30);
            this.LWClientVersionValueLabel.Name = "LWClientVersionValueLabel";
            this.LWClientVersionValueLabel.Size = new System.Drawing.Size(123, 18);
            this.LWClientVersionValueLabel.TabIndex = 3;
            this.LWClientVersionValueLabel.Text = "Client Version";
            // 
            // LWClientDateValueLabel
            // 
            this.LWClientDateValueLabel.AutoSize = true;
            this.LWClientDateValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LWClientDateValueLabel.Location = new System.Drawing.Point(378, 50);
            this.LWClientDateValueLabel.Name = "LWClientDateValueLabel";
            this.LWClientDateValueLabel.Size = new System.Drawing.Size(104, 18);
            this.LWClientDateValueLabel.TabIndex = 5;
            this.LWClientDateValueLabel.Text = "Client Date";
            // 
            // LWClientDateLabel
            // 
            this.LWClientDateLabel.AutoSize = true;
            this.LWClientDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LWClientDateLabel.Location = new System.Drawing.Point(140, 50);
            this.LWClientDateLabel.Name = "LWClientDateLabel";
            this.LWClientDateLabel.Size = new System.Drawing.Size(108, 18);
            this.LWClientDateLabel.TabIndex = 4;
            this.LWClientDateLabel.Text = "Client Date:";
            // 
            // LWClientPartNumberValueLabel
            // 
            this.LWClientPartNumberValueLabel.AutoSize = true;
            this.LWClientPartNumberValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LWClientPartNumberValueLabel.Location = new System.Drawing.Point(378, 70);
            this.LWClientPartNumberValueLabel.Name = "LWClientPartNumberValueLabel";
            this.LWClientPartNumberValueLabel.Size = new System.Drawing.Size(157, 18);
            this.LWClientPartNumberValueLabel.TabIndex = 7;
            this.LWClientPartNumberValueLabel.Text = "Client Part Number";
            // 
            // LWClientPartNumberLabel
            // 
            this.LWClientPartNumberLabel.AutoSize = true;
            this.LWClientPartNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LWClientPartNumberLabel.Location = new System.Drawing.Point(140, 70);
            this.LWClientPartNumberLabel.Name = "LWClientPartNumberLabel";
            this.LWClientPartNumberLabel.Size = new System.Drawing.Size(161, 18);
            this.LWClientPartNumberLabel.TabIndex = 6;
            this.LWClientPartNumberLabel.Text = "Client Part Number:";
            // 
            // CopyrightValueLabel
            // 
            this.CopyrightValueLabel.AutoSize = true;
            this.CopyrightValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CopyrightValueLabel.Location = new System.Drawing.Point(378, 90);
            this.CopyrightValueLabel.Name = "CopyrightValueLabel";
            this.CopyrightValueLabel.Size = new System.Drawing.Size(71, 18);
            this.CopyrightValueLabel.TabIndex = 9;
            this.CopyrightValueLabel.Text = "Copyright";
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CopyrightLabel.Location = new System.Drawing.Point(140, 90);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(75, 18);
            this.CopyrightLabel.TabIndex = 8;
            this.CopyrightLabel.Text = "Copyright:";
            // 
            // ServerVersionValueLabel
            // 
            this.ServerVersionValueLabel.AutoSize = true;
            this.ServerVersionValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServerVersionValueLabel.Location = new System.Drawing.Point(378, 110);
            this.ServerVersionValueLabel.Name = "ServerVersionValueLabel";
            this.ServerVersionValueLabel.Size = new System.Drawing.Size(93, 18);
            this.ServerVersionValueLabel.TabIndex = 11;
            this.ServerVersionValueLabel.Text = "Not Available";
            // 
            // ServerVersionLabel
            // 
            this.ServerVersionLabel.AutoSize = true;
            this.ServerVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ServerVersionLabel.Location = new System.Drawing.Point(140, 110);
            this.ServerVersionLabel.Name = "ServerVersionLabel";
            this.ServerVersionLabel.Size = new System.Drawing.Size(109, 18);
            this.ServerVersionLabel.TabIndex = 10;
            this.ServerVersionLabel.Text = "Server Version:";
            // 
            // BTDVersionValueLabel
            // 
            this.BTDVersionValueLabel.AutoSize = true;
            this.BTDVersionValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTDVersionValueLabel.Location = new System.Drawing.Point(378, 130);
            this.BTDVersionValueLabel.Name = "BTDVersionValueLabel";
            this.BTDVersionValueLabel.Size = new System.Drawing.Size(93, 18);
            this.BTDVersionValueLabel.TabIndex = 13;
            this.BTDVersionValueLabel.Text = "Not Available";
            // 
            // BTDVersionLabel
            // 
            this.BTDVersionLabel.AutoSize = true;
            this.BTDVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTDVersionLabel.Location = new System.Drawing.Point(140, 130);
            this.BTDVersionLabel.Name = "BTDVersionLabel";
            this.BTDVersionLabel.Size = new System.Drawing.Size(96, 18);
            this.BTDVersionLabel.TabIndex = 12;
            this.BTDVersionLabel.Text = "BTD Version:";
            // 
            // BTDSerialNumberValueLabel
            // 
            this.BTDSerialNumberValueLabel.AutoSize = true;
            this.BTDSerialNumberValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTDSerialNumberValueLabel.Location = new System.Drawing.Point(378, 150);
            this.BTDSerialNumberValueLabel.Name = "BTDSerialNumberValueLabel";
            this.BTDSerialNumberValueLabel.Size = new System.Drawing.Size(93, 18);
            this.BTDSerialNumberValueLabel.TabIndex = 15;
            this.BTDSerialNumberValueLabel.Text = "Not Available";
            // 
            // BTDSerialNumberLabel
            // 
            this.BTDSerialNumberLabel.AutoSize = true;
            this.BTDSerialNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTDSerialNumberLabel.Location = new System.Drawing.Point(140, 150);
            this.BTDSerialNumberLabel.Name = "BTDSerialNumberLabel";
            this.BTDSerialNumberLabel.Size = new System.Drawing.Size(140, 18);
            this.BTDSerialNumberLabel.TabIndex = 14;
            this.BTDSerialNumberLabel.Text = "BTD Serial Number:";
            // 
            // EscCancelButton
            // 
            this.EscCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.EscCancelButton.Location = new System.Drawing.Point(12, 193);
            this.EscCancelButton.Name = "EscCancelButton";
            this.EscCancelButton.Size = new System.Drawing.Size(120, 23);
            this.EscCancelButton.TabIndex = 16;
            this.EscCancelButton.Text = "Cancel";
            this.EscCancelButton.UseVisualStyleBackColor = true;
            // 
            // CopyToClipboardButton
            // 
            this.CopyToClipboardButton.Location = new System.Drawing.Point(517, 145);
            this.CopyToClipboardButton.Name = "CopyToClipboardButton";
            this.CopyToClipboardButton.Size = new System.Drawing.Size(120, 23);
            this.CopyToClipboardButton.TabIndex = 22;
            this.CopyToClipboardButton.Text = "Copy to Clipboard";
            this.CopyToClipboardButton.UseVisualStyleBackColor = true;
            this.CopyToClipboardButton.Click += new System.EventHandler(this.CopyToClipboardButton_Click);
            // 
            // CheckCodeButton
            // 
            this.CheckCodeButton.Location = new System.Drawing.Point(378, 193);
            this.CheckCodeButton.Name = "CheckCodeButton";
            this.CheckCodeButton.Size = new System.Drawing.Size(120, 23);
            this.CheckCodeButton.TabIndex = 27;
            this.CheckCodeButton.Text = "Check Code";
            this.CheckCodeButton.UseVisualStyleBackColor = true;
            this.CheckCodeButton.Click += new System.EventHandler(this.CheckCodeButton_Click);
            // 
            // ActivationStatusLabel
            // 
            this.ActivationStatusLabel.AutoSize = true;
            this.ActivationStatusLabel.Location = new System.Drawing.Point(140, 225);
            this.ActivationStatusLabel.Name = "ActivationStatusLabel";
            this.ActivationStatusLabel.Size = new System.Drawing.Size(90, 13);
            this.ActivationStatusLabel.TabIndex = 25;
            this.ActivationStatusLabel.Text = "Activation Status:";
            // 
            // ActivationStatusValueLabel
            // 
            this.ActivationStatusValueLabel.AutoSize = true;
            this.ActivationStatusValueLabel.Location = new System.Drawing.Point(375, 225);
            this.ActivationStatusValueLabel.Name = "ActivationStatusValueLabel";
            this.ActivationStatusValueLabel.Size = new System.Drawing.Size(120, 13);
            this.ActivationStatusValueLabel.TabIndex = 26;
            this.ActivationStatusValueLabel.Text = "Request code from Bratevel";
            // 
            // ActivationCodeTextBox
            // 
            this.ActivationCodeTextBox.Location = new System.Drawing.Point(143, 196);
            this.ActivationCodeTextBox.Name = "ActivationCodeTextBox";
            this.ActivationCodeTextBox.Size = new System.Drawing.Size(137, 20);
            this.ActivationCodeTextBox.TabIndex = 24;
            // 
            // ActivationCodeLabel
            // 
            this.ActivationCodeLabel.AutoSize = true;
            this.ActivationCodeLabel.Location = new System.Drawing.Point(140, 180);
            this.ActivationCodeLabel.Name = "ActivationCodeLabel";
            this.ActivationCodeLabel.Size = new System.Drawing.Size(82, 13);
            this.ActivationCodeLabel.TabIndex = 23;
            this.ActivationCodeLabel.Text = "Activation Code";
            // 
            // LWCAbout
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.EscCancelButton;
            this.ClientSize = new System.Drawing.Size(655, 262);
            this.ControlBox = false;
            this.Controls.Add(this.CheckCodeButton);
            this.Controls.Add(this.ActivationStatusLabel);
            this.Controls.Add(this.ActivationStatusValueLabel);
            this.Controls.Add(this.ActivationCodeTextBox);
            this.Controls.Add(this.ActivationCodeLabel);
            this.Controls.Add(this.CopyToClipboardButton);
            this.Controls.Add(this.EscCancelButton);
            this.Controls.Add(this.BTDSerialNumberValueLabel);
            this.Controls.Add(this.BTDSerialNumberLabel);
            this.Controls.Add(this.BTDVersionValueLabel);
            this.Controls.Add(this.BTDVersionLabel);
            this.Controls.Add(this.ServerVersionValueLabel);
            this.Controls.Add(this.ServerVersionLabel);
            this.Controls.Add(this.CopyrightValueLabel);
            this.Controls.Add(this.CopyrightLabel);
            this.Controls.Add(this.LWClientPartNumberValueLabel);
            this.Controls.Add(this.LWClientPartNumberLabel);
            this.Controls.Add(this.LWClientDateValueLabel);
            this.Controls.Add(this.LWClientDateLabel);
            this.Controls.Add(this.LWClientVersionValueLabel);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.LWClientVersionLabel);
            this.Controls.Add(this.LWClient300IconPictureBox);
            this.Name = "LWCAbout";
            this.ShowInTaskbar = false;
            this.Text = "About Lightning Works Client300";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LWCAbout_FormClosed);
            this.Load += new System.EventHandler(this.About_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LWClient300IconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox LWClient300IconPictureBox;
        private System.Windows.Forms.Label LWClientVersionLabel;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Label LWClientVersionValueLabel;
        private System.Windows.Forms.Label LWClientDateValueLabel;
        private System.Windows.Forms.Label LWClientDateLabel;
        private System.Windows.Forms.Label LWClientPartNumberValueLabel;
        private System.Windows.Forms.Label LWClientPartNumberLabel;
        private System.Windows.Forms.Label CopyrightValueLabel;
        private System.Windows.Forms.Label CopyrightLabel;
        private System.Windows.Forms.Label ServerVersionValueLabel;
        private System.Windows.Forms.Label ServerVersionLabel;
        private System.Windows.Forms.Label BTDVersionValueLabel;
        private System.Windows.Forms.Label BTDVersionLabel;
        private System.Windows.Forms.Label BTDSerialNumberValueLabel;
        private System.Windows.Forms.Label BTDSerialNumberLabel;
        private System.Windows.Forms.Button EscCancelButton;
        private System.Windows.Forms.Button CopyToClipboardButton;
        private System.Windows.Forms.Button CheckCodeButton;
        private System.Windows.Forms.Label ActivationStatusLabel;
        private System.Windows.Forms.Label ActivationStatusValueLabel;
        private System.Windows.Forms.TextBox ActivationCodeTextBox;
        private System.Windows.Forms.Label ActivationCodeLabel;
    }
}
