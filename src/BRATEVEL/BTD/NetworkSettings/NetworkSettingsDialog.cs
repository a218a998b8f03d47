/*
 * Implements a modal dialog that edits the network connection settings held by an LWServer
 * instance and shows its live connection state. On load it translates its texts, opens at a
 * reduced basic size, copies the server's settings into the controls, and then calls UpdateStatus.
 * UpdateStatus enables controls, writes the status text and rebuilds the previous-hosts list.
 * ValidateTextBoxes checks the typed values and writes them back to the server, then persists them
 * as XML. The Connect, OK, Disconnect and Cancel buttons drive the server's AllowConnect flag. The
 * same class positions child forms through IFormAlignment and registers its default translation
 * strings under a fixed tag prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using static BRATEVEL.BTD.Server.LWServer;

namespace BRATEVEL.BTD.NetworkSettings
{
    /// <summary>
    /// The form shares one LWServer with the rest of the program and reads its state flags on every
    /// UpdateStatus call. Settings are only written to that server after ValidateTextBoxes accepts
    /// them.
    /// </summary>
    public class NetworkSettingsDialog : Form, IFormAlignment
    {
        /// <summary>
        /// Appended to the caption on load when it is not empty, so several dialogs can be told
        /// apart.
        /// </summary>
        private readonly string _instanceSuffix = "";
        /// <summary>
        /// Shown as the connection name in the status line whenever Advanced Options is unticked.
        /// </summary>
        private readonly string _bTDModel = "";
        /// <summary>
        /// True while Load sets up the controls. It stops AdvancedOptionsCheckBox_CheckedChanged
        /// from swapping window sizes during that set-up.
        /// </summary>
        private bool programChange = false;
        private readonly LanguageStrings _languageStrings;
        /// <summary>
        /// Prepended to every form-specific tag, so "Disconnected" is looked up as
        /// "NetworkSettingsForm_Disconnected". GenericTranslate does not use this prefix.
        /// </summary>
        private const string _languageTagPrefix = "NetworkSettingsForm_";

        private readonly LWServer _lWServer;
        /// <summary>
        /// AllowConnect as it was when the dialog was built. Cancel puts this value back.
        /// </summary>
        private readonly bool _originalAllowConnect;

        /// <summary>
        /// Window size last used with Advanced Options ticked. It is restored when the box is
        /// ticked again.
        /// </summary>
        private int lastAdvancedWidth;
        private int lastAdvancedHeight;

        /// <summary>
        /// Window size last used with Advanced Options unticked. It is computed on load and updated
        /// each time the user leaves basic mode.
        /// </summary>
        private int lastBasicWidth;
        private int lastBasicHeight;


        /// <summary>
        /// Leaves _lWServer null, so on this instance only members that never touch the server,
        /// such as the language helpers, can run.
        /// </summary>
        public NetworkSettingsDialog(LanguageStrings languageStrings)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the column headers only exist after it.
            // Their names must be fixed before any translation lookup uses them.
            SetColumnHeaderNames();
            _languageStrings = languageStrings;
        }

        /// <summary>
        /// Main constructor. The server, caption suffix and model text are fixed for the lifetime
        /// of the dialog.
        /// </summary>
        public NetworkSettingsDialog(LanguageStrings languageStrings, LWServer lWServer, string instanceSuffix, string bTDModel)
        {
            InitializeComponent();

            SetColumnHeaderNames();
            _languageStrings = languageStrings;
            _lWServer = lWServer;
            _instanceSuffix = instanceSuffix;
            _bTDModel = bTDModel;
            // Snapshot taken before any button can change the flag, so Cancel can undo Connect,
            // OK, Disconnect or Reset.
            _originalAllowConnect = _lWServer.AllowConnect;
        }

        /// <summary>
        /// Column headers are not Controls and the designer leaves their Name unset. The
        /// translation helpers key on Name, so it is set here by hand.
        /// </summary>
        private void SetColumnHeaderNames()
        {
            // ShortName is used to lookup the Translation for the column header 
            // the standard auto-generated name is calculated differently and can be changed if another control is added
            // Name = "columnHeader1" until the name is explicitly set by the following code 
            NameColumnHeader.Name = "NameColumnHeader";
            UseAddressColumnHeader.Name = "UseAddressColumnHeader";
            BroadcastPortColumnHeader.Name = "BroadcastPortColumnHeader";
            ConnectionPortColumnHeader.Name = "ConnectionPortColumnHeader";
            ServerAddressColumnHeader.Name = "ServerAddressColumnHeader";
        }

        /// <summary>
        /// Load sequence: translate, resize to basic mode, untick Advanced Options, load settings,
        /// then refresh the status. programChange covers all of these steps except the final
        /// UpdateStatus.
        /// </summary>
        private void NetworkSettingsDialog_Load(object sender, EventArgs e)
        {
            programChange = true;

            SetLanguageStrings();

            if (_instanceSuffix != "")
            {
                // Example: the caption "Network Settings" with suffix "2" becomes "Network
                // Settings - 2".
                Text = Text + " - " + _instanceSuffix;
            }

            // The designer size shows every control, so it becomes the first advanced size.
            lastAdvancedWidth = Width;
            lastAdvancedHeight = Height;

            int x = ConnectButton.Left;
            // The client width ends at the Reset button's right edge plus a margin equal to
            // ConnectButton's left offset. The border width is added back. At designer sizes the
            // client width is 480 + 124 + 30 = 634 instead of 679.
            lastBasicWidth = Width - ClientSize.Width + ResetToDefaultsButton.Left + ResetToDefaultsButton.Width + x;
            // The client height stops at the top of the Previous Connections label, which cuts off
            // the label and the list view below it. At designer sizes this is 267 instead of 500.
            lastBasicHeight = Height - ClientSize.Height + PreviousConnectionsLabel.Top;

            Width = lastBasicWidth;
            Height = lastBasicHeight;

            // The designer ticks this box, so unticking it raises CheckedChanged. The
            // programChange guard makes that handler return, because the window has already been
            // resized just above.
            AdvancedOptionsCheckBox.Checked = false;

            LoadNetworkSettings();

            programChange = false;
            UpdateStatus();
        }

        /// <summary>
        /// Toggling between broadcast and specified address changes which fields are enabled, so
        /// the whole status is recomputed.
        /// </summary>
        private void SpecifyServerAddressCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// Recomputes enablement and visibility from the Advanced Options box and the server's
        /// Disconnected flag. Settings can only be edited while the server is disconnected. The
        /// status text is chosen from the first matching server state, in this order:
        /// Disconnecting, Disconnected, WaitingForBroadcast, Connecting, Connected, and otherwise
        /// Disconnected. It ends by refreshing the previous-hosts list.
        /// </summary>
        public void UpdateStatus()
        {
            SpecifyServerAddressCheckBox.Enabled = _lWServer.Disconnected;

            ConnectionPortLabel.Visible = AdvancedOptionsCheckBox.Checked;
            ConnectionPortTextBox.Visible = AdvancedOptionsCheckBox.Checked;
            ConnectionPortLabel.Enabled = _lWServer.Disconnected;
            ConnectionPortTextBox.Enabled = _lWServer.Disconnected;

            BroadcastPortLabel.Visible = AdvancedOptionsCheckBox.Checked;
            BroadcastPortTextBox.Visible = AdvancedOptionsCheckBox.Checked;
            // Broadcast fields are editable only in broadcast mode, and address fields only in
            // specified-address mode. A disconnected server is required for both.
            BroadcastPortLabel.Enabled = _lWServer.Disconnected && !SpecifyServerAddressCheckBox.Checked;
            BroadcastPortTextBox.Enabled = _lWServer.Disconnected && !SpecifyServerAddressCheckBox.Checked;

            ServerAddressLabel.Enabled = _lWServer.Disconnected && SpecifyServerAddressCheckBox.Checked;
            ServerAddressTextBox.Enabled = _lWServer.Disconnected && SpecifyServerAddressCheckBox.Checked;
            LoginDetailsButton.Enabled = _lWServer.Disconnected && SpecifyServerAddressCheckBox.Checked;

            ConnectButton.Enabled = _lWServer.Disconnected;
            ResetToDefaultsButton.Enabled = _lWServer.Disconnected;

            PreviousConnectionsLabel.Visible = AdvancedOptionsCheckBox.Checked;
            PreviousConnectionsListView.Visible = AdvancedOptionsCheckBox.Checked;
            PreviousConnectionsLabel.Enabled = _lWServer.Disconnected;
            PreviousConnectionsListView.Enabled = _lWServer.Disconnected;

            // Disconnecting is tested first, so a server that is disconnecting shows the waiting
            // text even if Disconnected is also true.
            if (_lWServer.Disconnecting)
            {
                ConnectedStatusLabel.Text = Translate("WaitingForDisconnect");
                ConnectedStatusLabel.ForeColor = Color.Black;
                ConnectedInfoLabel.Text = "";
                ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
            }
            else if (_lWServer.Disconnected)
            {
                ConnectedStatusLabel.Text = Translate("Disconnected");
                ConnectedStatusLabel.ForeColor = Color.Red;
                // A reason with no case here leaves the info label's previous text in place.
                switch (_lWServer.disconnectReason)
                {
                    case DisconnectReason.None:
                        ConnectedInfoLabel.Text = "";
                        break;
                    case DisconnectReason.ClientLimit:
                        ConnectedInfoLabel.Text = Translate("ClientLimitReached");
                        break;
                    case DisconnectReason.BadUser:
                        ConnectedInfoLabel.Text = Translate("BadUsernameOrPassword");
                        break;
                }
                ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
            }
            else if (_lWServer.WaitingForBroadcast)
            {
                if (!SpecifyServerAddressCheckBox.Checked)
                {
                    ConnectedStatusLabel.Text = Translate("WaitingForBroadcast");
                    ConnectedStatusLabel.ForeColor = Color.Black;
                    ConnectedInfoLabel.Text = "";
                    ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
                }
                else
                {
                    // In specified-address mode the server is still waiting, but the status names
                    // the typed address rather than broadcast.
                    ConnectedStatusLabel.Text = Translate("ConnectingTo") + ConnectText(_lWServer.SpecifiedServerAddress);
                    ConnectedStatusLabel.ForeColor = Color.Black;
                    ConnectedInfoLabel.Text = ConnectAddressText(_lWServer.SpecifiedServerAddress);
                    ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
                }
            }
            else if (_lWServer.Connecting)
            {
                ConnectedStatusLabel.Text = Translate("ConnectingTo") + ConnectText(_lWServer.ServerUseAddress);
                ConnectedStatusLabel.ForeColor = Color.Black;
                ConnectedInfoLabel.Text = ConnectAddressText(_lWServer.ServerUseAddress);
                ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
            }
            else if (_lWServer.Connected)
            {
                // Connected but not yet completed is still shown as connecting in black. Only a
                // completed connection turns green.
                if (!_lWServer.ConnectCompleted)
                {
                    ConnectedStatusLabel.Text = Translate("ConnectingTo") + ConnectText(_lWServer.ServerUseAddress);
                    ConnectedStatusLabel.ForeColor = Color.Black;
                    ConnectedInfoLabel.Text = ConnectAddressText(_lWServer.ServerUseAddress);
                    ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
                }
                else
                {
                    ConnectedStatusLabel.Text = Translate("ConnectedTo") + ConnectText(_lWServer.ServerUseAddress);
                    ConnectedStatusLabel.ForeColor = Color.Green;
                    ConnectedInfoLabel.Text = ConnectAddressText(_lWServer.ServerUseAddress);
                    ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
                }
            }
            else
            {
                ConnectedStatusLabel.Text = Translate("Disconnected");
                ConnectedStatusLabel.ForeColor = Color.Red;
                ConnectedInfoLabel.Text = "";
                ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
            }

            LoadPreviousHosts();
        }

        /// <summary>
        /// In advanced mode the name comes from the server, which looks it up from the current
        /// settings and address. An empty result is shown as the translated "Unnamed". Basic mode
        /// always shows the model text.
        /// </summary>
        private string ConnectText(string address)
        {
             string p;
            if (AdvancedOptionsCheckBox.Checked)
            {
                p = _lWServer.HostNameFromParameters(_lWServer.SpecifyServerAddress, _lWServer.BroadcastPort, _lWServer.ConnectionPort, address);
                if (p == "")
                {
                    p = Translate("Unnamed");
                }
            }
            else
            {
                p = _bTDModel;
            }

            return p;
        }

        private string ConnectAddressText(string address)
        {
            // Example: address "srv" with connection port 5000 gives "srv:5000".
            return address + ":" + _lWServer.ConnectionPort;
        }

        /// <summary>
        /// Copies the server's settings into the text boxes, using the invariant culture for the
        /// numbers. Setting the checkbox can raise CheckedChanged and so call UpdateStatus.
        /// </summary>
        private void LoadNetworkSettings()
        {
            SpecifyServerAddressCheckBox.Checked = _lWServer.SpecifyServerAddress;
            BroadcastPortTextBox.Text = _lWServer.BroadcastPort.ToString(CultureInfo.InvariantCulture);
            ConnectionPortTextBox.Text = _lWServer.ConnectionPort.ToString(CultureInfo.InvariantCulture);
            if (_lWServer.SpecifiedServerAddress is null)
            {
                ServerAddressTextBox.Text = "";
            }
            else
            {
                ServerAddressTextBox.Text = _lWServer.SpecifiedServerAddress;
            }
        }

        /// <summary>
        /// Rebuilds the list only when its item count differs from the server's list, so adds and
        /// deletes show up. Equal counts leave the existing items as they are. List indexes match
        /// PreviousHosts indexes because items are added in list order.
        /// </summary>
        private void LoadPreviousHosts()
        {
            if (_lWServer.PreviousHosts.Count != PreviousConnectionsListView.Items.Count)
            {
                PreviousConnectionsListView.Items.Clear();
                foreach (GoodHost aHost in _lWServer.PreviousHosts)
                {
                    ListViewItem listViewItem = PreviousConnectionsListView.Items.Add(aHost.Name);
                    // Each row fills all five columns. The column that does not apply to the
                    // host's mode is left empty.
                    if (aHost.SpecifyServerAddress)
                    {
                        listViewItem.SubItems.Add(GenericTranslate("Yes"));
                        listViewItem.SubItems.Add("");
                        listViewItem.SubItems.Add(aHost.ConnectionPort.ToString());
                        listViewItem.SubItems.Add(aHost.SpecifiedServerAddress);
                    }
                    else
                    {
                        listViewItem.SubItems.Add(GenericTranslate("No"));
                        listViewItem.SubItems.Add(aHost.BroadcastPort.ToString());
                        listViewItem.SubItems.Add(aHost.ConnectionPort.ToString());
                        listViewItem.SubItems.Add("");
                    }
                }
            }
        }

        /// <summary>
        /// Clears AllowConnect before disconnecting, so the server is not told it may reconnect.
        /// </summary>
        private void DisconnectButton_Click(object sender, EventArgs e)
        {
            _lWServer.AllowConnect = false;
            _lWServer.DoDisconnect(false);
        }

        /// <summary>
        /// The button's DialogResult is OK. Resetting it to None on failed validation keeps the
        /// dialog open after the error message.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!ValidateTextBoxes())
            {
                DialogResult = DialogResult.None;
                return;
            }

            // Only reached after ValidateTextBoxes has stored and written the settings.
            _lWServer.AllowConnect = true;
        }

        /// <summary>
        /// Validates and stores the settings, allows connection and blanks the status labels. It
        /// does not close the dialog. The next UpdateStatus call fills the labels in again.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            if (!ValidateTextBoxes())
            {
                return;
            }

            _lWServer.AllowConnect = true;
            ConnectedStatusLabel.Text = "";
            ConnectedStatusLabel.ForeColor = Color.Black;
            ConnectedInfoLabel.Text = "";
            ConnectedInfoLabel.ForeColor = ConnectedStatusLabel.ForeColor;
        }

        /// <summary>
        /// Restores the flag captured at construction. Settings already written by Connect or Reset
        /// stay stored.
        /// </summary>
        private void EscCancelButton_Click(object sender, EventArgs e)
        {
            _lWServer.AllowConnect = _originalAllowConnect;
        }

        private void ResetToDefaultsButton_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter does not reset anything.
            if (MessageBox.Show(GenericTranslate("AreYouSure"), Translate("RestoreNetworkSettingsToDefault"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)== DialogResult.No)
            {
                return;
            }

            _lWServer.SetDefaultNetworkSettings();                  // Server is disconnected
            // The defaults are copied back into the controls so the form matches the server.
            LoadNetworkSettings();

            _lWServer.AllowConnect = true;
        }

        /// <summary>
        /// Trims the three boxes in place, then parses the connection port, which is needed in both
        /// modes. Only the fields for the selected mode are checked and copied. The server is
        /// changed only after every check for that mode passes, so a failure leaves it untouched.
        /// On success the settings are written to XML.
        /// </summary>
        private bool ValidateTextBoxes()
        {
            ConnectionPortTextBox.Text = ConnectionPortTextBox.Text.Trim();
            BroadcastPortTextBox.Text = BroadcastPortTextBox.Text.Trim();
            ServerAddressTextBox.Text = ServerAddressTextBox.Text.Trim();

            if (!int.TryParse(ConnectionPortTextBox.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int connectionPortProposed))
            {
                _ = MessageBox.Show(Translate("BadConnectionPort"), GenericTranslate("ValidateSettings"));
                return false;
            }


            // Broadcast mode: SpecifiedServerAddress keeps its old value. In specified mode the
            // stored BroadcastPort is kept instead.
            if (!SpecifyServerAddressCheckBox.Checked)
            {
                if (!int.TryParse(BroadcastPortTextBox.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int broadcastPortProposed))
                {
                    _ = MessageBox.Show(Translate("BadBroadcastPort"), GenericTranslate("ValidateSettings"));
                    return false;
                }

                _lWServer.SpecifyServerAddress = SpecifyServerAddressCheckBox.Checked;
                _lWServer.ConnectionPort = connectionPortProposed;
                _lWServer.BroadcastPort = broadcastPortProposed;
            }
            else
            {
                // The server decides whether the typed address is acceptable. An empty address is
                // handed to that check as it is.
                if (!_lWServer.AllowThisAddress(ServerAddressTextBox.Text))
                {
                    _ = MessageBox.Show(Translate("BadServerAddress"), GenericTranslate("ValidateSettings"));
                    return false;
                }

                _lWServer.SpecifyServerAddress = SpecifyServerAddressCheckBox.Checked;
                _lWServer.ConnectionPort = connectionPortProposed;
                _lWServer.SpecifiedServerAddress = ServerAddressTextBox.Text;
            }

            _lWServer.WriteXMLNetworkSettings();

            return true;
        }

        /// <summary>
        /// Swaps between the two remembered window sizes. The size being left is saved first, so
        /// any resizing the user did in that mode is kept. It returns at once during Load.
        /// </summary>
        private void AdvancedOptionsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (programChange)
            {
                return;
            }

            if (AdvancedOptionsCheckBox.Checked) 
            {
                lastBasicWidth = Width;
                lastBasicHeight = Height;

                Width = lastAdvancedWidth;
                Height = lastAdvancedHeight;
            }
            else
            {
                lastAdvancedWidth = Width;
                lastAdvancedHeight = Height;

                Width = lastBasicWidth;
                Height = lastBasicHeight;
            }

            UpdateStatus();
        }

        /// <summary>
        /// SpecifyServerAddressCheckBox.Enabled is true only while the server is disconnected, so
        /// this check blocks changes while connected. The selected row's index is used directly on
        /// PreviousHosts, which relies on both lists being in the same order.
        /// </summary>
        private void PreviousConnectionsListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (SpecifyServerAddressCheckBox.Enabled && PreviousConnectionsListView.SelectedItems.Count == 1)
            {
                int selectedIndex = PreviousConnectionsListView.SelectedItems[0].Index;
                // Only the fields for the host's mode are copied into the boxes. Nothing is stored
                // until Connect or OK validates them.
                if (_lWServer.PreviousHosts[selectedIndex].SpecifyServerAddress)
                {
                    SpecifyServerAddressCheckBox.Checked = true;
                    ConnectionPortTextBox.Text = _lWServer.PreviousHosts[selectedIndex].ConnectionPort.ToString();
                    ServerAddressTextBox.Text = _lWServer.PreviousHosts[selectedIndex].SpecifiedServerAddress;
                }
                else
                {
                    SpecifyServerAddressCheckBox.Checked = false;
                    BroadcastPortTextBox.Text = _lWServer.PreviousHosts[selectedIndex].BroadcastPort.ToString();
                    ConnectionPortTextBox.Text = _lWServer.PreviousHosts[selectedIndex].ConnectionPort.ToString();
                }
                // The credentials go straight to the server, unlike the ports and address. They
                // are not written to XML here.
                _lWServer.NetworkUserName = _lWServer.PreviousHosts[selectedIndex].UserName;
                _lWServer.NetworkPasswordHash = _lWServer.PreviousHosts[selectedIndex].PasswordHash;
            }
        }

        private void PreviousConnectionsListView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Delete removes the selected host and F2 starts renaming it. Both need a disconnected
        /// server and exactly one selected row.
        /// </summary>
        private void PreviousConnectionsListView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // PreviousHostsRemove changes the count, so the list view is rebuilt straight
                // after the removal.
                case Keys.Delete:
                    if (SpecifyServerAddressCheckBox.Enabled && PreviousConnectionsListView.SelectedItems.Count == 1)
                    {

                        if (MessageBox.Show(GenericTranslate("AreYouSure"), Translate("DeletePreviousServerFromList"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }

                        ListViewItem item = PreviousConnectionsListView.SelectedItems[0];
                        _lWServer.PreviousHostsRemove(item.Index);
                        LoadPreviousHosts();
                    }
                    break;
                
                case Keys.F2:
                    if (SpecifyServerAddressCheckBox.Enabled && PreviousConnectionsListView.SelectedItems.Count == 1)
                    {
                        ListViewItem item = PreviousConnectionsListView.SelectedItems[0];
                        // Works because the list view has LabelEdit enabled. The result arrives in
                        // AfterLabelEdit.
                        item.BeginEdit();
                    }
                    break;
            }
        }

        /// <summary>
        /// The label is null when the edit ends without a change, so nothing is renamed. Otherwise
        /// the selected row's index names the host to rename, and the name is trimmed first.
        /// </summary>
        private void PreviousConnectionsListView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label is null)
            {
                return;
            }

            if (PreviousConnectionsListView.SelectedItems.Count == 1)
            {
                ListViewItem item = PreviousConnectionsListView.SelectedItems[0];

                // A blank name stores the translated "Unnamed" on the host. The edit is cancelled,
                // so the row keeps its previous text.
                if (e.Label.Trim() == "")
                {
                    _lWServer.PreviousHostsRename(item.Index, Translate("Unnamed"));
                    e.CancelEdit = true;
                    return;
                }

                _lWServer.PreviousHostsRename(item.Index, e.Label.Trim());
            }
        }

        private void NetworkSettingsDialog_Shown(object sender, EventArgs e)
        {
            // Focus starts on the Advanced Options box rather than the first tab stop, which is
            // DisconnectButton.
            AdvancedOptionsCheckBox.Focus();
        }

        /// <summary>
        /// Opens the login dialog prefilled with the current user name. Cancel keeps the stored
        /// details.
        /// </summary>
        private void LoginDetailsButton_Click(object sender, EventArgs e)
        {
            UserLogin userLogin = new UserLogin(_languageStrings, this, Translate("NetworkLoginDialogCaption"), _lWServer.NetworkUserName, true, true);

            if (userLogin.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            _lWServer.NetworkUserName = userLogin.UserName;

            // The stored hash changes only when the returned password hashes differently from the
            // fixed six-space string. Otherwise the previous hash is kept. The user name is always
            // replaced.
            if (PasswordHash.GenerateHash(userLogin.ReturnedPassword) != PasswordHash.GenerateHash("      "))
            {
                _lWServer.NetworkPasswordHash = PasswordHash.GenerateHash(userLogin.ReturnedPassword);
            }

            _lWServer.WriteXMLNetworkSettings();
        }



        /// <summary>
        /// Places Child next to this form, trying in order: right, left, above, then below, and
        /// using the first side that fits the working area. Example: Right = 800 and Child.Width =
        /// 300 on a working area ending at 1920 gives 1100, which fits, so Child goes to the right,
        /// aligned to the top. If no side fits, Child is centred over this form.
        /// </summary>
        public void AlignMe(Form Child)
        {
            Screen CurrentScreen = Screen.FromControl(this);

            // A form that is not visible has no useful position, so Child is centred on this
            // form's screen instead.
            if (!Visible)
            {
                Child.Top = CurrentScreen.WorkingArea.Top + (CurrentScreen.WorkingArea.Height / 2) - (Child.Height / 2);
                Child.Left = CurrentScreen.WorkingArea.Left + (CurrentScreen.WorkingArea.Width / 2) - (Child.Width / 2);
                return;
            }

            if (Right + Child.Width <= CurrentScreen.WorkingArea.Right)
            {
                Child.Top = Top;
                Child.Left = Right;
                return;
            }

            if (Left - Child.Width >= CurrentScreen.WorkingArea.Left)
            {
                Child.Top = Top;
                Child.Left = Left - Child.Width;
                return;
            }

            if (Top - Child.Height >= CurrentScreen.WorkingArea.Top)
            {
                Child.Top = Top - Child.Height;
                Child.Left = Left;
                return;
            }

            if (Bottom + Child.Height <= CurrentScreen.WorkingArea.Bottom)
            {
                Child.Top = Bottom;
                Child.Left = Left;
                return;
            }

            // if there no screen space to one side then superimpose the two dialogs
            Child.Top = Top + (Height / 2) - (Child.Height / 2);
            Child.Left = Left + (Width / 2) - (Child.Width / 2);
        }

        /// <summary>
        /// Centres Child vertically on this form and aligns their right edges, so Child sits inside
        /// this form's bounds when it is narrower.
        /// </summary>
        public void AlignMeInside(Form Child)
        {
            Screen CurrentScreen = Screen.FromControl(this);

            if (!Visible)
            {
                Child.Top = CurrentScreen.WorkingArea.Top + (CurrentScreen.WorkingArea.Height / 2) - (Child.Height / 2);
                Child.Left = CurrentScreen.WorkingArea.Left + (CurrentScreen.WorkingArea.Width / 2) - (Child.Width / 2);
                return;
            }

            Child.Top = Top + (Height / 2) - (Child.Height / 2);
            Child.Left = Right - Child.Width;
        }

        /// <summary>
        /// Centres Child over this form, or on the screen's working area when this form is not
        /// visible.
        /// </summary>
        public void CentreMe(Form Child)
        {
            Screen CurrentScreen = Screen.FromControl(this);
            if (!Visible)
            {
                Child.Top = CurrentScreen.WorkingArea.Top + (CurrentScreen.WorkingArea.Height / 2) - (Child.Height / 2);
                Child.Left = CurrentScreen.WorkingArea.Left + (CurrentScreen.WorkingArea.Width / 2) - (Child.Width / 2);
                return;
            }
            Child.Top = Top + (Height / 2) - (Child.Height / 2);
            Child.Left = Left + (Width / 2) - (Child.Width / 2);
        }

        /// <summary>
        /// Centres this form itself within the working area of the screen it is on.
        /// </summary>
        public void AlignMeCentreScreen()
        {
            Screen CurrentScreen = Screen.FromControl(this);
            Top = CurrentScreen.WorkingArea.Top + (CurrentScreen.WorkingArea.Height / 2) - (Height / 2);
            Left = CurrentScreen.WorkingArea.Left + (CurrentScreen.WorkingArea.Width / 2) - (Width / 2);
        }




        //
        // Language
        //

        private void AddDefaultTranslation(string tag, string notes, string translation)
        {
            // Registers a default under the prefixed tag. Notes are passed along for translators.
            _languageStrings.AddDefault(_languageTagPrefix + tag, notes, translation);
        }
        private void AddDefaultControlTranslation(Control aControl, string notes)
        {
            // The control's Name is the tag and its current Text is the default. This must run
            // before SetLanguageStrings replaces that text.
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
            // The lookup key is the control's Name, so renaming a control in the designer changes
            // its translation tag.
            aControl.Text = Translate(aControl.Name);
        }
        private string BaseControlTranslate(string tag)
        {
            // Same lookup as Translate, used for column headers.
            return _languageStrings.Translate(_languageTagPrefix + tag);
        }
        private void GenericControlTranslate(Control aControl)
        {
            // Unprefixed lookup keyed by the control Name, for texts shared with other forms.
            aControl.Text = GenericTranslate(aControl.Name);
        }

        public void AddDefaultColumnHeaderTranslation(ColumnHeader AControl, string Notes)
        {
            // Uses the header Names set in SetColumnHeaderNames, and the designer Text as the
            // default.
            AddDefaultTranslation(AControl.Name, Notes, AControl.Text);
        }
        private void ColumnHeaderTranslate(ColumnHeader AControl)
        {
            AControl.Text = BaseControlTranslate(AControl.Name);
        }



        /// <summary>
        /// Registers every form-specific tag this dialog translates. Control defaults are taken
        /// from the designer texts, and message defaults are given as literals.
        /// </summary>
        public void AddDefaultTranslations()
        {
            AddDefaultControlTranslation(this, "Dialog caption");

            AddDefaultControlTranslation(LoginDetailsButton, "");
            AddDefaultControlTranslation(InstructionsLabel, "");
            AddDefaultControlTranslation(PreviousConnectionsLabel, "");

            AddDefaultControlTranslation(AdvancedOptionsCheckBox, "");

            AddDefaultControlTranslation(DisconnectButton, "");
            AddDefaultControlTranslation(ConnectButton, "");
            AddDefaultControlTranslation(ResetToDefaultsButton, "");

            AddDefaultControlTranslation(SpecifyServerAddressCheckBox, "");

            AddDefaultControlTranslation(ConnectionPortLabel, "");
            AddDefaultControlTranslation(ServerAddressLabel, "");
            AddDefaultControlTranslation(BroadcastPortLabel, "");

            AddDefaultColumnHeaderTranslation(NameColumnHeader, "");
            AddDefaultColumnHeaderTranslation(UseAddressColumnHeader, "");
            AddDefaultColumnHeaderTranslation(BroadcastPortColumnHeader, "");
            AddDefaultColumnHeaderTranslation(ConnectionPortColumnHeader, "");
            AddDefaultColumnHeaderTranslation(ServerAddressColumnHeader, "");

            AddDefaultTranslation("RestoreNetworkSettingsToDefault", "", "Restore Network Settings to Default");
            AddDefaultTranslation("BadConnectionPort", "", "Bad Connection Port");
            AddDefaultTranslation("BadBroadcastPort", "", "Bad Broadcast Port");
            AddDefaultTranslation("BadServerAddress", "", "Bad Server Address");
            AddDefaultTranslation("DeletePreviousServerFromList", "", "Delete Previous Server from List");

            AddDefaultTranslation("WaitingForDisconnect", "", "Waiting for Disconnect");
            AddDefaultTranslation("Disconnected", "", "Disconnected");
            AddDefaultTranslation("ClientLimitReached", "", "Client Limit Reached");
            AddDefaultTranslation("BadUsernameOrPassword", "", "Bad Username or Password");
            AddDefaultTranslation("WaitingForBroadcast", "", "Waiting for Broadcast");
            // The default ends in a space because ConnectText is appended directly after it.
            AddDefaultTranslation("ConnectingTo", "SPACES!", "Connecting to ");
            AddDefaultTranslation("ConnectedTo", "SPACES!", "Connected to ");

            AddDefaultTranslation("Unnamed", "", "Unnamed");

            AddDefaultTranslation("NetworkLoginDialogCaption", "", "Network Login Details");
        }

        /// <summary>
        /// Replaces texts with translations for the same tags that AddDefaultTranslations
        /// registers. OK and Cancel use the generic tags named after those buttons.
        /// </summary>
        private void SetLanguageStrings()
        {
            ControlTranslate(this);

            ControlTranslate(LoginDetailsButton);
            ControlTranslate(InstructionsLabel);
            ControlTranslate(PreviousConnectionsLabel);

            ControlTranslate(AdvancedOptionsCheckBox);

            ControlTranslate(DisconnectButton);
            ControlTranslate(ConnectButton);
            ControlTranslate(ResetToDefaultsButton);

            ControlTranslate(SpecifyServerAddressCheckBox);

            ControlTranslate(ConnectionPortLabel);
            ControlTranslate(ServerAddressLabel);
            ControlTranslate(BroadcastPortLabel);


            ColumnHeaderTranslate(NameColumnHeader);
            ColumnHeaderTranslate(UseAddressColumnHeader);
            ColumnHeaderTranslate(BroadcastPortColumnHeader);
            ColumnHeaderTranslate(ConnectionPortColumnHeader);
            ColumnHeaderTranslate(ServerAddressColumnHeader);

            GenericControlTranslate(OkButton);
            GenericControlTranslate(EscCancelButton);
        }
        // end of Language routines






        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing and non-null. The base class then
            // releases the form's controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls at their full advanced layout, a 679 by 500 client area with
        /// Advanced Options ticked. Load then shrinks the window and unticks the box. OK and Cancel
        /// are set as AcceptButton and CancelButton, so Enter and Esc use their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.BroadcastPortLabel = new System.Windows.Forms.Label();
            this.ServerAddressLabel = new System.Windows.Forms.Label();
            this.ConnectionPortLabel = new System.Windows.Forms.Label();
            this.SpecifyServerAddressCheckBox = new System.Windows.Forms.CheckBox();
            this.BroadcastPortTextBox = new System.Windows.Forms.TextBox();
            this.ConnectionPortTextBox = new System.Windows.Forms.TextBox();
            this.ServerAddressTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.EscCancelButton = new System.Windows.Forms.Button();
            this.ResetToDefaultsButton = new System.Windows.Forms.Button();
            this.DisconnectButton = new System.Windows.Forms.Button();
            this.ConnectButton = new System.Windows.Forms.Button();
            this.PreviousConnectionsListView = new System.Windows.Forms.ListView();
            this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.UseAddressColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.BroadcastPortColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ConnectionPortColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ServerAddressColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ConnectedStatusLabel = new System.Windows.Forms.Label();
            this.AdvancedOptionsCheckBox = new System.Windows.Forms.CheckBox();
            this.PreviousConnectionsLabel = new System.Windows.Forms.Label();
            this.InstructionsLabel = new System.Windows.Forms.Label();
            this.LoginDetailsButton = new System.Windows.Forms.Button();
            this.ConnectedInfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BroadcastPortLabel
            // 
            this.BroadcastPortLabel.AutoSize = true;
            this.BroadcastPortLabel.Location = new System.Drawing.Point(380, 90);
            this.BroadcastPortLabel.Name = "BroadcastPortLabel";
            this.BroadcastPortLabel.Size = new System.Drawing.Size(77, 13);
            this.BroadcastPortLabel.TabIndex = 4;
            this.BroadcastPortLabel.Text = "Broadcast Port";
            // 
            // ServerAddressLabel
            // 
            this.ServerAddressLabel.AutoSize = true;
            this.ServerAddressLabel.Location = new System.Drawing.Point(27, 90);
            this.ServerAddressLabel.Name = "ServerAddressLabel";
            this.ServerAddressLabel.Size = new System.Drawing.Size(79, 13);
            this.ServerAddressLabel.TabIndex = 8;
            this.ServerAddressLabel.Text = "Server Address";
            // 
            // ConnectionPortLabel
            // 
            this.ConnectionPortLabel.AutoSize = true;
            this.ConnectionPortLabel.Location = new System.Drawing.Point(477, 90);
            this.ConnectionPortLabel.Name = "ConnectionPortLabel";
            this.ConnectionPortLabel.Size = new System.Drawing.Size(83, 13);
            this.ConnectionPortLabel.TabIndex = 6;
            this.ConnectionPortLabel.Text = "Connection Port";
            // 
            // SpecifyServerAddressCheckBox
            // 
            this.SpecifyServerAddressCheckBox.AutoSize = true;
            this.SpecifyServerAddressCheckBox.Location = new System.Drawing.Point(29, 56);
            this.SpecifyServerAddressCheckBox.Name = "SpecifyServerAddressCheckBox";
            this.SpecifyServerAddressCheckBox.Size = new System.Drawing.Size(136, 17);
            this.SpecifyServerAddressCheckBox.TabIndex = 2;
            this.SpecifyServerAddressCheckBox.Text = "Specify Server Address";
            this.SpecifyServerAddressCheckBox.UseVisualStyleBackColor = true;
            this.SpecifyServerAddressCheckBox.CheckedChanged += new System.EventHandler(this.SpecifyServerAddressCheckBox_CheckedChanged);
            // 
            // BroadcastPortTextBox
            // 
            this.BroadcastPortTextBox.Location = new System.Drawing.Point(383, 106);
            this.BroadcastPortTextBox.Name = "BroadcastPortTextBox";
            this.BroadcastPortTextBox.Size = new System.Drawing.Size(80, 20);
            this.BroadcastPortTextBox.TabIndex = 5;
            // 
            // ConnectionPortTextBox
            // 
            this.ConnectionPortTextBox.Location = new System.Drawing.Point(480, 106);
            this.ConnectionPortTextBox.Name = "ConnectionPortTextBox";
            this.ConnectionPortTextBox.Size = new System.Drawing.Size(80, 20);
            this.ConnectionPortTextBox.TabIndex = 7;
            // 
            // ServerAddressTextBox
            // 
            this.ServerAddressTextBox.Location = new System.Drawing.Point(30, 106);
            this.ServerAddressTextBox.Name = "ServerAddressTextBox";
            this.ServerAddressTextBox.Size = new System.Drawing.Size(188, 20);
            this.ServerAddressTextBox.TabIndex = 9;
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(180, 230);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(124, 23);
            this.OkButton.TabIndex = 16;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // EscCancelButton
            // 
            this.EscCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.EscCancelButton.Location = new System.Drawing.Point(330, 230);
            this.EscCancelButton.Name = "EscCancelButton";
            this.EscCancelButton.Size = new System.Drawing.Size(124, 23);
            this.EscCancelButton.TabIndex = 17;
            this.EscCancelButton.Text = "Cancel";
            this.EscCancelButton.UseVisualStyleBackColor = true;
            this.EscCancelButton.Click += new System.EventHandler(this.EscCancelButton_Click);
            // 
            // ResetToDefaultsButton
            // 
            this.ResetToDefaultsButton.Location = new System.Drawing.Point(480, 230);
            this.ResetToDefaultsButton.Name = "ResetToDefaultsButton";
            this.ResetToDefaultsButton.Size = new System.Drawing.Size(124, 23);
            this.ResetToDefaultsButton.TabIndex = 18;
            this.ResetToDefaultsButton.Text = "Reset to Defaults";
            this.ResetToDefaultsButton.UseVisualStyleBackColor = true;
            this.ResetToDefaultsButton.Click += new System.EventHandler(this.ResetToDefaultsButton_Click);
            // 
            // DisconnectButton
            // 
            this.DisconnectButton.Location = new System.Drawing.Point(29, 12);
            this.DisconnectButton.Name = "DisconnectButton";
            this.DisconnectButton.Size = new System.Drawing.Size(124, 23);
            this.DisconnectButton.TabIndex = 0;
            this.DisconnectButton.Text = "Disconnect";
            this.DisconnectButton.UseVisualStyleBackColor = true;
            this.DisconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
            // 
            // ConnectButton
            // 
            this.ConnectButton.Location = new System.Drawing.Point(30, 230);
            this.ConnectButton.Name = "ConnectButton";
            this.ConnectButton.Size = new System.Drawing.Size(124, 23);
            this.ConnectButton.TabIndex = 15;
            this.ConnectButton.Text = "Connect";
            this.ConnectButton.UseVisualStyleBackColor = true;
            this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
            // 
            // PreviousConnectionsListView
            // 
            this.PreviousConnectionsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PreviousConnectionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumnHeader,
            this.UseAddressColumnHeader,
            this.BroadcastPortColumnHeader,
            this.ConnectionPortColumnHeader,
            this.ServerAddressColumnHeader});
            this.PreviousConnectionsListView.HideSelection = false;
            this.PreviousConnectionsListView.LabelEdit = true;
            this.PreviousConnectionsListView.Location = new System.Drawing.Point(29, 283);
            this.PreviousConnectionsListView.Name = "PreviousConnectionsListView";
            this.PreviousConnectionsListView.Size = new System.Drawing.Size(624, 190);
            this.PreviousConnectionsListView.TabIndex = 20;
            this.PreviousConnectionsListView.UseCompatibleStateImageBehavior = false;
            this.PreviousConnectionsListView.View = System.Windows.Forms.View.Details;
            this.PreviousConnectionsListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.PreviousConnectionsListView_AfterLabelEdit);
            this.PreviousConnectionsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PreviousConnectionsListView_KeyDown);
            this.PreviousConnectionsListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PreviousConnectionsListView_KeyPress);
            this.PreviousConnectionsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.PreviousConnectionsListView_MouseDoubleClick);
            // 
            // NameColumnHeader
            // 
            this.NameColumnHeader.Text = "Name";
            this.NameColumnHeader.Width = 120;
            // 
            // UseAddressColumnHeader
            // 
            this.UseAddressColumnHeader.Text = "Use Address";
            this.UseAddressColumnHeader.Width = 100;
            // 
            // BroadcastPortColumnHeader
            // 
            this.BroadcastPortColumnHeader.Text = "Broadcast Port";
            this.BroadcastPortColumnHeader.Width = 100;
            // 
            // ConnectionPortColumnHeader
            // 
            this.ConnectionPortColumnHeader.Text = "Connection Port";
            this.ConnectionPortColumnHeader.Width = 100;
            // 
            // ServerAddressColumnHeader
            // 
            this.ServerAddressColumnHeader.Text = "Server Address";
            this.ServerAddressColumnHeader.Width = 200;
            // 
            // ConnectedStatusLabel
            // 
            this.ConnectedStatusLabel.AutoSize = true;
            this.ConnectedStatusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectedStatusLabel.Location = new System.Drawing.Point(26, 147);
            this.ConnectedStatusLabel.Name = "ConnectedStatusLabel";
            this.ConnectedStatusLabel.Size = new System.Drawing.Size(155, 25);
            this.ConnectedStatusLabel.TabIndex = 14;
            this.ConnectedStatusLabel.Text = "Disconnected";
            // 
            // AdvancedOptionsCheckBox
            // 
            this.AdvancedOptionsCheckBox.AutoSize = true;
            this.AdvancedOptionsCheckBox.Checked = true;
            this.AdvancedOptionsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AdvancedOptionsCheckBox.Location = new System.Drawing.Point(242, 56);
            this.AdvancedOptionsCheckBox.Name = "AdvancedOptionsCheckBox";
            this.AdvancedOptionsCheckBox.Size = new System.Drawing.Size(114, 17);
            this.AdvancedOptionsCheckBox.TabIndex = 3;
            this.AdvancedOptionsCheckBox.Text = "Advanced Options";
            this.AdvancedOptionsCheckBox.UseVisualStyleBackColor = true;
            this.AdvancedOptionsCheckBox.CheckedChanged += new System.EventHandler(this.AdvancedOptionsCheckBox_CheckedChanged);
            // 
            // PreviousConnectionsLabel
            // 
            this.PreviousConnectionsLabel.AutoSize = true;
            this.PreviousConnectionsLabel.Location = new System.Drawing.Point(28, 267);
            this.PreviousConnectionsLabel.Name = "PreviousConnectionsLabel";
            this.PreviousConnectionsLabel.Size = new System.Drawing.Size(110, 13);
            this.PreviousConnectionsLabel.TabIndex = 19;
            this.PreviousConnectionsLabel.Text = "Previous Connections";
            // 
            // InstructionsLabel
            // 
            this.InstructionsLabel.AutoSize = true;
            this.InstructionsLabel.Location = new System.Drawing.Point(239, 17);
            this.InstructionsLabel.Name = "InstructionsLabel";
            this.InstructionsLabel.Size = new System.Drawing.Size(180, 13);
            this.InstructionsLabel.TabIndex = 1;
            this.InstructionsLabel.Text = "Disconnect before changing settings";
            // 
            // LoginDetailsButton
            // 
            this.LoginDetailsButton.Location = new System.Drawing.Point(242, 103);
            this.LoginDetailsButton.Name = "LoginDetailsButton";
            this.LoginDetailsButton.Size = new System.Drawing.Size(124, 23);
            this.LoginDetailsButton.TabIndex = 21;
            this.LoginDetailsButton.Text = "Login Details";
            this.LoginDetailsButton.UseVisualStyleBackColor = true;
            this.LoginDetailsButton.Click += new System.EventHandler(this.LoginDetailsButton_Click);
            // 
            // ConnectedInfoLabel
            // 
            this.ConnectedInfoLabel.AutoSize = true;
            this.ConnectedInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConnectedInfoLabel.Location = new System.Drawing.Point(26, 186);
            this.ConnectedInfoLabel.Name = "ConnectedInfoLabel";
            this.ConnectedInfoLabel.Size = new System.Drawing.Size(171, 25);
            this.ConnectedInfoLabel.TabIndex = 22;
            this.ConnectedInfoLabel.Text = "Connected Info";
            // 
            // NetworkSettingsDialog
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.EscCancelButton;
            this.ClientSize = new System.Drawing.Size(679, 500);
            this.ControlBox = false;
            this.Controls.Add(this.ConnectedInfoLabel);
            this.Controls.Add(this.LoginDetailsButton);
            this.Controls.Add(this.InstructionsLabel);
            this.Controls.Add(this.PreviousConnectionsLabel);
            this.Controls.Add(this.AdvancedOptionsCheckBox);
            this.Controls.Add(this.ConnectedStatusLabel);
            this.Controls.Add(this.PreviousConnectionsListView);
            this.Controls.Add(this.DisconnectButton);
            this.Controls.Add(this.ConnectButton);
            this.Controls.Add(this.ResetToDefaultsButton);
            this.Controls.Add(this.EscCancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ServerAddressTextBox);
            this.Controls.Add(this.ConnectionPortTextBox);
            this.Controls.Add(this.BroadcastPortTextBox);
            this.Controls.Add(this.SpecifyServerAddressCheckBox);
            this.Controls.Add(this.ConnectionPortLabel);
            this.Controls.Add(this.ServerAddressLabel);
            this.Controls.Add(this.BroadcastPortLabel);
            this.Name = "NetworkSettingsDialog";
            this.ShowInTaskbar = false;
            this.Text = "Network Settings";
            this.Load += new System.EventHandler(this.NetworkSettingsDialog_Load);
            this.Shown += new System.EventHandler(this.NetworkSettingsDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //
        // Control Definitions
        //

        private IContainer components;

        private Label BroadcastPortLabel;

        private Label ServerAddressLabel;
        private Label ConnectionPortLabel;

        private CheckBox SpecifyServerAddressCheckBox;

        private TextBox BroadcastPortTextBox;
        private TextBox ConnectionPortTextBox;
        private TextBox ServerAddressTextBox;

        private Button OkButton;
        private Button EscCancelButton;
        private Button ResetToDefaultsButton;
        private Button DisconnectButton;
        private Button ConnectButton;

        /// <summary>
        /// The column order must match the order in which LoadPreviousHosts adds subitems: name,
        /// use address, broadcast port, connection port, server address.
        /// </summary>
        private ListView PreviousConnectionsListView;
        private ColumnHeader NameColumnHeader;
        private ColumnHeader UseAddressColumnHeader;
        private ColumnHeader BroadcastPortColumnHeader;
        private ColumnHeader ConnectionPortColumnHeader;
        private ColumnHeader ServerAddressColumnHeader;

        /// <summary>
        /// Main status line. UpdateStatus sets its text and colour, and the info label below copies
        /// that colour.
        /// </summary>
        private Label ConnectedStatusLabel;

        private CheckBox AdvancedOptionsCheckBox;

        private Label PreviousConnectionsLabel;
        private Label InstructionsLabel;

        private Button LoginDetailsButton;
        /// <summary>
        /// Second status line. It shows "address:port" while connecting or connected, or a reason
        /// for the last disconnect.
        /// </summary>
        private Label ConnectedInfoLabel;

    }
}
