namespace BRATEVEL.Common
{
  partial class LoggingForm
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
      this.SuspendLayout();
      // 
      // LoggingForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(800, 450);
      this.Name = "LoggingForm";
      this.Text = "Logging";
      this.Load += new System.EventHandler(this.LoggingForm_Load);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
