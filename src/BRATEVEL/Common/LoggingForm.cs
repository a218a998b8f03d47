/*
 * Hosts a caller-supplied text box inset by a margin and can move itself to the bottom-right or
 * top-right corner of its screen's working area.
 */
using System;
using System.Windows.Forms;

namespace BRATEVEL.Common
{
  public partial class LoggingForm : Form
  {
    public LoggingForm()
    {
      InitializeComponent();
    }
    private void LoggingForm_Load(object sender, EventArgs e)
    {

    }
    public void SetTextBox(TextBox LoggingTextBox, int Margin)
    {
      Controls.Add(LoggingTextBox);
      LoggingTextBox.Left = Margin;
      LoggingTextBox.Top = Margin;
      // The margin is taken from both sides: an 800-wide client area with Margin 8 gives 784; no
      // anchor is set, so later resizes leave the box as is.
      LoggingTextBox.Width = ClientSize.Width - 2 * Margin;
      LoggingTextBox.Height = ClientSize.Height - 2 * Margin;
    }

    public void MoveToBottomRight()
    {
      Screen myScreen = Screen.FromControl(this);
      // Uses the current Height, so call this after the form has its final size.
      Top = myScreen.WorkingArea.Bottom - Height;
      Left = myScreen.WorkingArea.Right - Width;
    }
    public void MoveToTopRight()
    {
      Screen myScreen = Screen.FromControl(this);
      Top = myScreen.WorkingArea.Top ;
      Left = myScreen.WorkingArea.Right - Width;
    }
  }
}
