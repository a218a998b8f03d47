namespace BRATEVEL.Common
{
  partial class SelectDateRange
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.OkButton = new System.Windows.Forms.Button();
      this.EscCancelButton = new System.Windows.Forms.Button();
      this.FromComboBox = new System.Windows.Forms.ComboBox();
      this.FromLabel = new System.Windows.Forms.Label();
      this.ToLabel = new System.Windows.Forms.Label();
      this.ToComboBox = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // OkButton
      // 
      this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OkButton.Location = new System.Drawing.Point(12, 66);
      this.OkButton.Name = "OkButton";
      this.OkButton.Size = new System.Drawing.Size(120, 23);
      this.OkButton.TabIndex = 4;
      this.OkButton.Text = "OK";
      this.OkButton.UseVisualStyleBackColor = true;
      // 
      // EscCancelButton
      // 
      this.EscCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.EscCancelButton.Location = new System.Drawing.Point(150, 66);
      this.EscCancelButton.Name = "EscCancelButton";
      this.EscCancelButton.Size = new System.Drawing.Size(120, 23);
      this.EscCancelButton.TabIndex = 5;
      this.EscCancelButton.Text = "Cancel";
      this.EscCancelButton.UseVisualStyleBackColor = true;
      // 
      // FromComboBox
      // 
      this.FromComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.FromComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.FromComboBox.FormattingEnabled = true;
      this.FromComboBox.Location = new System.Drawing.Point(12, 25);
      this.FromComboBox.Name = "FromComboBox";
      this.FromComboBox.Size = new System.Drawing.Size(120, 21);
      this.FromComboBox.TabIndex = 1;
      this.FromComboBox.SelectedIndexChanged += new System.EventHandler(this.FromComboBox_SelectedIndexChanged);
      // 
      // FromLabel
      // 
      this.FromLabel.AutoSize = true;
      this.FromLabel.Location = new System.Drawing.Point(12, 9);
      this.FromLabel.Name = "FromLabel";
      this.FromLabel.Size = new System.Drawing.Size(30, 13);
      this.FromLabel.TabIndex = 0;
      this.FromLabel.Text = "From";
      // 
      // ToLabel
      // 
      this.ToLabel.AutoSize = true;
      this.ToLabel.Location = new System.Drawing.Point(150, 9);
      this.ToLabel.Name = "ToLabel";
      this.ToLabel.Size = new System.Drawing.Size(20, 13);
      this.ToLabel.TabIndex = 2;
      this.ToLabel.Text = "To";
      // 
      // ToComboBox
      // 
      this.ToComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
      this.ToComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ToComboBox.FormattingEnabled = true;
      this.ToComboBox.Location = new System.Drawing.Point(150, 25);
      this.ToComboBox.Name = "ToComboBox";
      this.ToComboBox.Size = new System.Drawing.Size(120, 21);
      this.ToComboBox.TabIndex = 3;
      this.ToComboBox.SelectedIndexChanged += new System.EventHandler(this.ToComboBox_SelectedIndexChanged);
      // 
      // SelectDateRange
      // 
      this.AcceptButton = this.OkButton;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.EscCancelButton;
      this.ClientSize = new System.Drawing.Size(284, 101);
      this.ControlBox = false;
      this.Controls.Add(this.ToLabel);
      this.Controls.Add(this.ToComboBox);
      this.Controls.Add(this.FromLabel);
      this.Controls.Add(this.FromComboBox);
      this.Controls.Add(this.EscCancelButton);
      this.Controls.Add(this.OkButton);
      this.Name = "SelectDateRange";
      this.ShowInTaskbar = false;
      this.Text = "Select Date Range";
      this.Load += new System.EventHandler(this.SelectDateRange_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    private System.Windows.Forms.Button OkButton;
    private System.Windows.Forms.Button EscCancelButton;
    private System.Windows.Forms.Label FromLabel;
    private System.Windows.Forms.Label ToLabel;
    public System.Windows.Forms.ComboBox FromComboBox;
    public System.Windows.Forms.ComboBox ToComboBox;
  }
}
