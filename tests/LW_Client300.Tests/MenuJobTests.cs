/*
 * Works the File and Help menus of the running client: each test sets up a modal dialog's steps
 * through OnDialog and then clicks the menu item. OnDialog's handler claims only forms of the
 * wanted type and queues the steps with BeginInvoke, so they run inside the dialog's own loop once
 * it is up. The steps often replace DialogHandler to answer the boxes they open. Results are
 * stored in locals during the steps and asserted after PerformClick returns, once the dialog has
 * closed. Run and ConnectTo reach private handlers and the server object directly, for actions no
 * menu gesture can make.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.NetworkSettings;
using BRATEVEL.BTD.Server;
using BRATEVEL.Common;
using BRATEVEL.VALRETEC.AnyClient;
using BRATEVEL.XMLClient300Settings;
using Xunit;

/// <summary>
/// J07-J10, the File and Help menus, through the running program. Modal dialogs are worked from
/// their own message loop, so the dialogs and message boxes they open are answered too.
/// </summary>
public class MenuJobTests
{
    /// <summary>
    /// Searches nested controls and takes the first match. A missing name throws
    /// IndexOutOfRangeException, and a wrong type throws InvalidCastException.
    /// </summary>
    static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true)[0]; }

    static void OnDialog<T>(RunningClient client, Action<T> steps) where T : Form
    {
        client.DialogHandler = f =>
        {
            // Forms of any other type are declined by returning false.
            if (!(f is T))
                return false;
            // BeginInvoke queues the steps for the dialog's message loop, so the handler returns
            // at once and the dialog can finish showing.
            f.BeginInvoke(new Action(() => steps((T)f)));
            return true;
        };
    }

    /// <summary>Runs a dialog's private handler, for list-view gestures a test cannot make.</summary>
    static void Run(object target, string method, params object[] args)
    {
        // Only non-public instance methods are searched. If the name is missing, GetMethod returns
        // null and the call throws NullReferenceException.
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    /// <summary>Connects to the stand-in at a given address, as File → Network's settings do.</summary>
    static void ConnectTo(RunningClient client, string address)
    {
        LWServer server = client.Get<LWServer>("_lWServer");
        // Connecting is blocked while the address and port change, and it is allowed again only
        // after all of them are set.
        server.AllowConnect = false;
        server.DoDisconnect(false);
        // The server object must report that it is disconnected before its address is changed.
        Assert.True(client.Pump(() => server.Disconnected));
        server.SpecifyServerAddress = true;
        server.SpecifiedServerAddress = address;
        server.ConnectionPort = client.ConnectionPort;
        server.AllowConnect = true;
        client.WaitConnected();
    }

    [Fact]
    public void Network_settings_connect_to_a_given_address_with_login_details()
    {
        using (var client = new RunningClient())
        {
            LWServer server = client.Get<LWServer>("_lWServer");
            // The login handler reads password each time the box opens, so switching it to "pw"
            // before the second Connect makes that attempt succeed.
            string password = "wrong", badUser = null;
            OnDialog<NetworkSettingsDialog>(client, d =>
            {
                client.DialogHandler = f =>
                {
                    if (!(f is UserLogin))
                        return false;
                    Find<TextBox>(f, "UserNameTextBox").Text = "user";
                    Find<TextBox>(f, "PasswordTextBox").Text = password;
                    return RunningClient.Click(f, "OK");
                };
                RunningClient.Click(d, "Disconnect");
                client.Pump(() => server.Disconnected);
                // The restarted server lists the user "user" with the password "pw", so connecting
                // requires those login details.
                client.StartServer(string.Format("--port {0} --broadcast-port {1} --http-port 0 --users user:pw", client.ConnectionPort, client.BroadcastPort));
                Find<CheckBox>(d, "SpecifyServerAddressCheckBox").Checked = true;
                // This address cannot be used. Its message box is checked only after the menu
                // returns.
                Find<TextBox>(d, "ServerAddressTextBox").Text = "no address";
                RunningClient.Click(d, "Connect");
                Find<TextBox>(d, "ServerAddressTextBox").Text = "127.0.0.1";
                // Login Details opens the UserLogin box, which the handler above fills in and
                // confirms.
                RunningClient.Click(d, "Login Details");
                RunningClient.Click(d, "Connect");
                client.Pump(() => Find<Label>(d, "ConnectedInfoLabel").Text == "Bad Username or Password");
                badUser = Find<Label>(d, "ConnectedInfoLabel").Text;
                password = "pw";
                RunningClient.Click(d, "Login Details");
                RunningClient.Click(d, "Connect");
                client.Pump(() => server.FullyConnected);
                RunningClient.Click(d, "OK");
            });
            client.Get<ToolStripMenuItem>("FileNetworkToolStripMenuItem").PerformClick();
            Assert.True(client.SawMessage("Bad Server Address"));
            Assert.Equal("Bad Username or Password", badUser);
            Assert.True(server.FullyConnected);
            // PreviousHosts must record the successful connection with its address and user name.
            Assert.True(server.PreviousHosts.Exists(h => h.SpecifiedServerAddress == "127.0.0.1" && h.UserName == "user"));
        }
    }

    [Fact]
    public void Network_settings_reset_load_rename_and_delete_previous_connections_and_cancel()
    {
        using (var client = new RunningClient(""))
        {
            client.WaitConnected();
            LWServer server = client.Get<LWServer>("_lWServer");
            // Five readings in order: the broadcast port after reset, the status text, the host
            // count, and then the host and list counts after the delete.
            string[] seen = new string[5];
            OnDialog<NetworkSettingsDialog>(client, d =>
            {
                // Every box opened during these steps is answered with Yes.
                client.DialogHandler = f => RunningClient.Click(f, "Yes");
                ListView list = Find<ListView>(d, "PreviousConnectionsListView");
                RunningClient.Click(d, "Disconnect");
                client.Pump(() => server.Disconnected);
                Find<CheckBox>(d, "AdvancedOptionsCheckBox").Checked = true;
                RunningClient.Click(d, "Reset to Defaults");
                seen[0] = Find<TextBox>(d, "BroadcastPortTextBox").Text;
                list.Items[0].Selected = true;
                // The double-click is made on entry 0, and the label edit then renames that entry.
                // The status text later shows the new name.
                Run(d, "PreviousConnectionsListView_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Run(d, "PreviousConnectionsListView_AfterLabelEdit", list, new LabelEditEventArgs(0, "Stand-in"));
                RunningClient.Click(d, "Connect");
                client.Pump(() => Find<Label>(d, "ConnectedStatusLabel").Text.StartsWith("Connected"));
                seen[1] = Find<Label>(d, "ConnectedStatusLabel").Text;
                seen[2] = server.PreviousHosts.Count.ToString();
                RunningClient.Click(d, "Disconnect");
                // The wait is tied to the dialog's own controls rather than to the server object.
                client.Pump(() => Find<CheckBox>(d, "SpecifyServerAddressCheckBox").Enabled);
                // The Delete key removes the selected entry from both PreviousHosts and the list,
                // taking each from 1 to 0.
                Run(d, "PreviousConnectionsListView_KeyDown", list, new KeyEventArgs(Keys.Delete));
                seen[3] = server.PreviousHosts.Count.ToString();
                seen[4] = list.Items.Count.ToString();
                // After a Cancel, the broadcast port must still be the client's and connecting
                // must still be allowed, as the checks below confirm.
                RunningClient.Click(d, "Cancel");
            });
            client.Get<ToolStripMenuItem>("FileNetworkToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "25367", "Connected to Stand-in", "1", "0", "0" }, seen);
            Assert.Equal(client.BroadcastPort, server.BroadcastPort);
            Assert.True(server.AllowConnect);
        }
    }

    [Fact]
    public void Network_settings_refuse_ports_that_are_not_numbers()
    {
        using (var client = new RunningClient())
        {
            OnDialog<NetworkSettingsDialog>(client, d =>
            {
                RunningClient.Click(d, "Disconnect");
                client.Pump(() => Find<Button>(d, "ConnectButton").Enabled);
                Find<CheckBox>(d, "AdvancedOptionsCheckBox").Checked = true;
                // A port with letters is refused on Connect. A port with an embedded space is
                // refused on OK.
                Find<TextBox>(d, "BroadcastPortTextBox").Text = "port";
                RunningClient.Click(d, "Connect");
                Find<TextBox>(d, "BroadcastPortTextBox").Text = "25367";
                Find<TextBox>(d, "ConnectionPortTextBox").Text = "25 367";
                RunningClient.Click(d, "OK");
                RunningClient.Click(d, "Cancel");
            });
            client.Get<ToolStripMenuItem>("FileNetworkToolStripMenuItem").PerformClick();
            Assert.True(client.SawMessage("Bad Broadcast Port"));
            Assert.True(client.SawMessage("Bad Connection Port"));
            // After a Cancel, the live connection port is unchanged.
            Assert.Equal(client.ConnectionPort, client.Get<LWServer>("_lWServer").ConnectionPort);
        }
    }

    [Fact]
    public void Mapping_cache_index_that_could_not_be_read_keeps_its_entries_when_a_map_is_added_later()
    {
        // Unlike the other tests, this one works on a UTFIniFile directly, without a running
        // client.
        string index = Path.GetTempFileName();
        File.WriteAllText(index, "[Files]\r\nmap1.png=1,2,3\r\n");
        UTFIniFile cacheIndex;
        // Another program holds the index while it is read and lets it go before the write.
        using (File.Open(index, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            cacheIndex = new UTFIniFile(index, Encoding.UTF8);
        // The using block disposes the index once the write is done.
        using (cacheIndex)
            cacheIndex.WriteString("Files", "map2.png", "4,5,6");
        Assert.Contains("map1.png=1,2,3", File.ReadAllText(index));
        File.Delete(index);
    }

    static int Maps(string folder) { return Directory.GetFiles(folder, "*.png").Length; }

    [Fact]
    public void Mapping_sets_type_and_language_and_generates_maps_from_the_map_server_into_the_cache()
    {
        using (var client = new RunningClient(""))
        {
            // The stand-in's map server is up once the program has found the stand-in.
            client.WaitConnected();
            string cache = Path.Combine(client.DataFolder, "Map Files"), index = "";
            bool offDisablesGenerate = false;
            int one = 0, all = 0, cleared = -1;
            OnDialog<MappingDialog>(client, d =>
            {
                client.DialogHandler = f => RunningClient.Click(f, "Yes");
                // Index 1 must be the roadmap type, as the stored settings check below confirms.
                Find<ComboBox>(d, "MapTypeComboBox").SelectedIndex = 1;
                Find<TextBox>(d, "LanguageCodeTextBox").Text = "de";
                Find<CheckBox>(d, "DownloadMapsCheckBox").Checked = false;
                // With downloads off, the Generate button must be disabled. It is checked again
                // before generating.
                offDisablesGenerate = !Find<Button>(d, "GenerateMapButton").Enabled;
                Find<CheckBox>(d, "DownloadMapsCheckBox").Checked = true;
                Find<Button>(d, "GenerateMapButton").PerformClick();
                one = Maps(cache);
                index = File.ReadAllText(Path.Combine(cache, "Cache Index.txt"));
                // Generate All Sizes fetches one map per range step; Cancel stops it after a few.
                var stop = new Timer { Interval = 50 };
                stop.Tick += (s, e) => { if (Maps(cache) >= one + 3) { stop.Stop(); Find<Button>(d, "EscCancelButton").PerformClick(); } };
                stop.Start();
                Find<Button>(d, "GenerateAllSizesButton").PerformClick();
                all = Maps(cache);
                // Clearing removes every file in the cache, the index included, so the count must
                // be 0.
                Find<Button>(d, "ClearCacheFolderButton").PerformClick();
                cleared = Directory.GetFiles(cache).Length;
                Find<Button>(d, "OkButton").PerformClick();
            });
            client.Get<ToolStripMenuItem>("FileMappingToolStripMenuItem").PerformClick();
            var settings = client.Get<Client300UserSettings>("client300Configuration");
            Assert.True(offDisablesGenerate);
            Assert.Equal(1, one);
            Assert.Contains("maptype=roadmap&size=", index);
            Assert.Contains("&language=de", index);
            Assert.True(client.ServerSaw(" map "));
            // A range of 4 to 6 allows one or two maps to finish after the Cancel.
            Assert.InRange(all, 4, 6);
            Assert.Equal(0, cleared);
            Assert.Equal("roadmap", settings.MapType);
            Assert.Equal("de", settings.MapLanguageCode);
        }
    }

    [Fact]
    public void Exit_sends_the_disconnect()
    {
        using (var client = new RunningClient(""))
        {
            client.WaitConnected();
            client.Get<ToolStripMenuItem>("FileExitToolStripMenuItem").PerformClick();
            // Exit disposes the form straight away, but the DISCONNECT may arrive at the server
            // later, so the test pumps for it.
            Assert.True(client.Form.IsDisposed);
            Assert.True(client.Pump(() => client.ServerSaw("< DISCONNECT")));
        }
    }

    [Fact]
    public void About_on_a_first_start_shows_the_versions_and_serial_copies_the_serial_and_refuses_a_wrong_code()
    {
        // A first start: no settings file yet.
        using (var client = new RunningClient("", c => File.Delete(Path.Combine(c.DataFolder, "LW_Client300 Settings.xml"))))
        {
            // With no settings file, the client is connected to an explicit address first.
            ConnectTo(client, "127.0.0.1");
            string serial = null, server = null, sensor = null, clipboard = null;
            OnDialog<LWCAbout>(client, d =>
            {
                // The server version arrives after the dialog opens, so the test waits for it
                // before reading the labels.
                client.Pump(() => Find<Label>(d, "ServerVersionValueLabel").Text == "1.00-standin");
                serial = Find<Label>(d, "BTDSerialNumberValueLabel").Text;
                server = Find<Label>(d, "ServerVersionValueLabel").Text;
                sensor = Find<Label>(d, "BTDVersionValueLabel").Text;
                Find<Button>(d, "CopyToClipboardButton").PerformClick();
                clipboard = Clipboard.GetText();
                Find<TextBox>(d, "ActivationCodeTextBox").Text = "WRONG-CODE";
                // A wrong code must produce an error message and leave the licence unactivated.
                Find<Button>(d, "CheckCodeButton").PerformClick();
                Find<Button>(d, "EscCancelButton").PerformClick();
            });
            client.Get<ToolStripMenuItem>("HelpAboutToolStripMenuItem").PerformClick();
            Assert.Equal("SIM0001", serial);
            Assert.Equal("SIM0001", clipboard);
            Assert.Equal("1.00-standin", server);
            Assert.Equal("3.00-standin", sensor);
            Assert.True(client.SawMessage("Bad activation code"));
            Assert.False(client.Get<bool>("LicenceActivated"));
        }
    }
}
