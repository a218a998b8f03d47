using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using BRATEVEL.Common;
using BRATEVEL.XMLClient300Settings;
using LW_Client300;
using Xunit;

/// <summary>Administrator and hidden Bratevel tab jobs (JOBS.md J18-J21, J27, J37, J40-J43, J46); stand-in password "admin".</summary>
public class AdminJobTests
{
    /// <summary>
    /// Builds a RunningClient with an empty first argument and the optional hook, then blocks until
    /// it reports a connection, so every test starts from a connected client.
    /// </summary>
    static RunningClient Start(Action<RunningClient> beforeStart = null)
    {
        var client = new RunningClient("", beforeStart);
        client.WaitConnected();
        return client;
    }

    /// <summary>
    /// Reads a named member of a dialog or form through RunningClient.Member and casts it, which
    /// throws if the member has another type.
    /// </summary>
    static T C<T>(object form, string name) { return (T)RunningClient.Member(form, name); }

    /// <summary>
    /// Locks ServerOutput so the count does not race with other code that locks the same list. It
    /// counts non-null lines that contain part and end with end; the default "" matches every
    /// line's end, so then only part matters. Example: Count(client, "READ,", ",2") counts lines
    /// holding "READ," whose last two characters are ",2".
    /// </summary>
    static int Count(RunningClient client, string part, string end = "") { lock (client.ServerOutput) return client.ServerOutput.Count(l => l != null && l.Contains(part) && l.EndsWith(end)); }

    static TabPage Selected(RunningClient client) { return client.Get<TabControl>("MainTabControl").SelectedTab; }

    /// <summary>
    /// Returns Pump's result for the adminEnabled flag, with 5000 passed as the limit, so a login
    /// that never completes fails the caller's assert.
    /// </summary>
    static bool Admin(RunningClient client) { return client.Pump(() => client.Get<bool>("adminEnabled"), 5000); }

    static void AdminLogin(RunningClient client)
    {
        // The Administrator tab takes the password "admin" here, and the assert fails unless
        // adminEnabled becomes true.
        client.SelectAdministratorTab("admin");
        Assert.True(Admin(client));
    }

    [Fact]
    public void J18_administrator_tab_logs_in_with_the_server_password()
    {
        using (var client = Start())
        {
            AdminLogin(client);
            Assert.True(client.Get<TabPage>("AdministratorTabPage").Enabled);
            Assert.Same(client.Get<TabPage>("AdministratorTabPage"), Selected(client));
        }
    }

    [Fact]
    public void J18_a_wrong_password_is_refused_and_the_main_tab_comes_back()
    {
        using (var client = Start())
        {
            // A wrong password must leave adminEnabled false and move the selection back to the
            // main tab rather than staying on the administrator tab.
            client.SelectAdministratorTab("wrong");
            Assert.True(client.Pump(() => client.SawMessage("Login Failed")));
            Assert.False(client.Get<bool>("adminEnabled"));
            Assert.Same(client.Get<TabPage>("MainTabPage"), Selected(client));
        }
    }

    [Fact]
    public void J18_J40_a_second_administrator_is_refused_until_kick_admin()
    {
        // The raw TcpClient is a second connection to the same port, used to take the
        // administrator role before the form tries.
        using (var client = Start(RunningClient.ShowBratevelTabs))
        using (var other = new TcpClient("127.0.0.1", client.ConnectionPort))
        {
            string hash = PasswordHash.GenerateHash("admin");
            // The login line carries the password hash as its last field, and the admin request
            // must follow it on the same stream. Each message is encoded once for its bytes and
            // again for its length.
            foreach (string m in new[] { "BTD-300-CLIENT,PC-CLIENT,99,b3RoZXI=," + hash, "ADMIN-REQUEST," + hash })
                other.GetStream().Write(LWServer.NetMessageEncode(m), 0, LWServer.NetMessageEncode(m).Length);
            // Waiting for exactly one ADMIN-REQUEST ensures the other connection holds the role
            // before the form asks, so the form's request is the one refused.
            Assert.True(client.Pump(() => Count(client, "ADMIN-REQUEST") == 1));
            client.SelectAdministratorTab("admin");
            Assert.True(client.Pump(() => client.SawMessage("already")));
            Assert.False(client.Get<bool>("adminEnabled"));
            client.ShowTab("BratevelTabPage");
            // KickAdminButton on the Bratevel tab frees the role, and the server must see
            // KICK-ADMIN before the form's own login can succeed.
            client.Click("KickAdminButton");
            Assert.True(client.Pump(() => client.ServerSaw("KICK-ADMIN")));
            AdminLogin(client);
        }
    }

    [Fact]
    public void J19_log_off_tells_the_server_and_disables_the_tab()
    {
        using (var client = AdminLicensed())
        {
            client.DialogHandler = null;
            // Waits until the button can be selected, meaning visible and enabled, before clicking
            // it.
            Assert.True(client.Pump(() => client.Get<Button>("AdministratorLogOffButton").CanSelect));
            client.Click("AdministratorLogOffButton");
            Assert.True(client.Pump(() => client.ServerSaw("ADMIN-DISABLE")));
            Assert.False(client.Get<TabPage>("AdministratorTabPage").Enabled);
            Assert.Same(client.Get<TabPage>("MainTabPage"), Selected(client));
        }
    }

    /// <summary>Changes the password from current to "newpass" in the UserDetails dialog.</summary>
    static void ChangePassword(RunningClient client, string current)
    {
        // The handler returns false for any form other than UserDetails, leaving it alone. For
        // UserDetails it fills all three boxes with matching new values, clicks OK and returns
        // true. Only the current password varies, so each caller's outcome depends on it alone.
        client.DialogHandler = f =>
        {
            if (!(f is UserDetails)) return false;
            C<TextBox>(f, "CurrentPasswordTextBox").Text = current;
            C<TextBox>(f, "NewPasswordTextBox").Text = "newpass";
            C<TextBox>(f, "ConfirmNewPasswordTextBox").Text = "newpass";
            C<Button>(f, "OkButton").PerformClick();
            return true;
        };
        Assert.True(client.Pump(() => client.Get<Button>("ChangePasswordButton").CanSelect));
        client.Click("ChangePasswordButton");
    }

    [Fact]
    public void J20_change_password_is_accepted_and_becomes_the_admin_hash()
    {
        using (var client = AdminLicensed())
        {
            ChangePassword(client, "admin");
            Assert.True(client.Pump(() => client.SawMessage("Password Updated OK")));
            // After a successful change, the configuration's adminPasswordHash must equal the hash
            // of the new password, not of the old one.
            Assert.Equal(PasswordHash.GenerateHash("newpass"), client.Get<BTDInfoStruct>("btdConfiguration").adminPasswordHash);
        }
    }

    [Fact]
    public void J20_a_wrong_current_password_is_rejected()
    {
        using (var client = AdminLicensed())
        {
            ChangePassword(client, "wrong");
            Assert.True(client.Pump(() => client.SawMessage("current password")));
        }
    }

    [Fact]
    public void J21_auto_administrator_logs_in_at_the_next_start()
    {
        // Holds the first run's settings file after that client is disposed, so the second run can
        // copy values from it.
        var saved = new XmlDocument();
        using (var client = Start())
        {
            AdminLogin(client);
            client.Get<CheckBox>("AutoAdministratorEnableCheckBox").Checked = true;
            // The file is loaded inside the using block, after the checkbox change and before the
            // client is disposed.
            saved.Load(XMLClient300Settings.XMLFilePath(client.DataFolder));
        }
        // The next start reads the administrator settings the first one saved (its own ports stay).
        using (var client = Start(c =>
        {
            var xml = new XmlDocument();
            xml.Load(XMLClient300Settings.XMLFilePath(c.DataFolder));
            // Only these two elements are copied into the second client's own file before it
            // starts. Every other setting, including its ports, stays as that client wrote it.
            foreach (string name in new[] { "AutoAdministratorEnabled", "AdminPasswordHash" })
                xml.GetElementsByTagName(name)[0].InnerText = saved.GetElementsByTagName(name)[0].InnerText;
            xml.Save(XMLClient300Settings.XMLFilePath(c.DataFolder));
        }))
        {
            // No AdminLogin call here, so adminEnabled can only come from the copied settings. The
            // administrator tab must also not be the one selected.
            Assert.True(Admin(client));
            Assert.NotSame(client.Get<TabPage>("AdministratorTabPage"), Selected(client));
        }
    }

    static void Location(RunningClient client, string lat, string lon)
    {
        client.Get<TextBox>("LatitudeTextBox").Text = lat;
        client.Get<TextBox>("LongitudeTextBox").Text = lon;
        // The update button must be selectable before the click, since each call changes both
        // boxes and then submits them together.
        Assert.True(client.Pump(() => client.Get<Button>("UpdateMapSettingsButton").CanSelect));
        client.Click("UpdateMapSettingsButton");
    }

    static RunningClient AdminLicensed()
    {
        // RunningClient.Licensed yields a client, and the administrator login then runs on top of
        // it for the tests that need both.
        var client = RunningClient.Licensed();
        AdminLogin(client);
        return client;
    }

    [Fact]
    public void J27_map_location_goes_to_the_server_and_comes_back()
    {
        using (var client = AdminLicensed())
        {
            Location(client, "51.5", "-0.125");
            // The server must receive the values as typed, "LOCATION,51.5,-0.125", and the form
            // must show a message about the map coordinates.
            Assert.True(client.Pump(() => client.SawMessage("map coordinates")) && client.ServerSaw("LOCATION,51.5,-0.125"));
        }
    }

    [Fact]
    public void J27_latitude_beyond_90_and_longitude_beyond_180_are_refused()
    {
        using (var client = AdminLicensed())
        {
            // 90.5 is just over the latitude limit and -180.5 just under the longitude limit,
            // while each other field is a valid 0.
            Location(client, "90.5", "0");
            Location(client, "0", "-180.5");
            // Each refused pair must raise its own message, so two calls must give exactly two
            // messages.
            Assert.True(client.Pump(() => client.Messages.Count == 2));
            Assert.All(client.Messages, m => Assert.Contains("coordinates", m));
            // Waits 500 before checking, so a late LOCATION message would still be caught.
            client.Wait(500);
            Assert.False(client.ServerSaw("LOCATION"));
        }
    }

    [Fact]
    public void J37_hidden_tabs_from_the_ini_hide_and_come_back_on_alt_right_click()
    {
        using (var client = Start(RunningClient.ShowBratevelTabs))
        {
            var tabs = client.Get<TabControl>("MainTabControl");
            // With the Bratevel tabs shown, the control holds five pages. Hiding leaves three, so
            // the button removes two pages.
            Assert.Equal(5, tabs.TabPages.Count);
            client.ShowTab("BratevelTabPage");
            client.Click("HideBratevelTabButton");
            Assert.Equal(3, tabs.TabPages.Count);
            AltRightClick(client, client.Get<PictureBox>("LogoPictureBox"));
            Assert.True(client.Pump(() => tabs.TabPages.Count == 5));
        }
    }

    [Fact]
    public void J40_server_version_set_clients_module_info_and_allow_connect()
    {
        using (var client = Start(RunningClient.ShowBratevelTabs))
        {
            client.ShowTab("BratevelTabPage");
            client.Click("ServerVersionButton");
            client.Get<TextBox>("ClientParametersTextBox").Text = "3";
            client.Click("LotsOfClientsButton");
            // Also waits for the start's module-info polling to end.
            Assert.True(client.Pump(() => client.ServerSaw("SERVER-VERSION") && client.ServerSaw("client limit now 3")
                && client.Get<int>("_nextModuleInfoToGet") >= ModuleInfo.ModuleInfos.Length));
            // Takes the count of earlier polls first, so the next assert passes only on a poll
            // caused by the button.
            int polls = Count(client, "MODULE-INFO,0");
            client.Click("GetModuleInfoButton");
            Assert.True(client.Pump(() => Count(client, "MODULE-INFO,0") > polls));
            var allow = client.Get<CheckBox>("AllowConnectCheckBox");
            allow.Checked = false;
            // Clearing AllowConnect must take the form out of CONNECTED, and setting it again must
            // bring the connection back.
            Assert.True(client.Pump(() => client.Form.AppState != LWClient300.AppStates.CONNECTED));
            allow.Checked = true;
            client.WaitConnected();
        }
    }

    [Fact]
    public void J41_override_states_fake_flash_and_clear_history()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            client.ShowTab("BratevelTabPage");
            client.Get<CheckBox>("OverrideServerStatesCheckBox").Checked = true;
            client.Get<CheckBox>("OverrideWarningCheckBox").Checked = true;
            Assert.True(client.Form.WarningActive);
            client.Click("FakeFlashesButton");
            Assert.True(client.Form.AlertActive);
            // Reads the queue through reflection and keeps this reference. The later Assert.Empty
            // therefore needs the clear button to empty this same collection, not swap in a new
            // one.
            var flashes = (System.Collections.ICollection)RunningClient.Member(client.Get<object>("_flashProc"), "_globalFlashQ");
            Assert.NotEmpty(flashes);
            client.Click("ClearFlashHistoryButton");
            Assert.Empty(flashes);
        }
    }

    [Fact]
    public void J42_display_tweaks_show_antenna_counts_green_snoozed_lamp_and_mask_the_df_fault()
    {
        using (var client = Start(RunningClient.ShowBratevelTabs))
        {
            AdminLogin(client);
            client.ShowTab("MainTabPage");
            client.Click("ViewSystemStatusStatusButton");
            var saturation = C<Label>(client.Get<Form>("_systemStatusDialog"), "SaturationLabel");
            Assert.False(saturation.Visible);
            client.Get<CheckBox>("ShowAntennaCountsCheckBox").Checked = true;
            Assert.True(saturation.Visible);

            // Snooze is set before the checkbox, so turning on green-if-snoozed has a snoozed
            // state to act on.
            client.Set("AlertSnooze", true);
            client.Get<CheckBox>("GreenIfSnoozeWhenNoAlarmButton").Checked = true;
            // Compares image references, so the lamp must be showing that exact bitmap object.
            Assert.True(client.Pump(() => client.Get<PictureBox>("AlertLightPictureBox").Image == client.Get<Bitmap>("_lampGreenOnBitMap")));

            object status = client.Get<object>("systemStatus");
            // Writes dfStatus through reflection on the object Get returned, then hands it back
            // with Set, so the form holds the change even if Get returned a boxed copy.
            status.GetType().GetField("dfStatus").SetValue(status, 8);
            client.Set("systemStatus", status);
            Assert.True((bool)client.Call("BTDHasFault"));
            client.Get<CheckBox>("MaskDFConfigFaultButton").Checked = true;
            // The same status must stop counting as a fault once the mask checkbox is checked.
            Assert.False((bool)client.Call("BTDHasFault"));
        }
    }

    [Fact]
    public void J43_readback_source_is_the_last_field_of_the_export_read()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            client.ShowTab("BratevelTabPage");
            client.Get<RadioButton>("ReadbackSourceClientDBRadioButton").Checked = true;
            client.ShowTab("ClientSettingsTabPage");
            string csv = Path.Combine(client.DataFolder, "export.csv");
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, csv);
            client.Click("ExportDataButton");
            // Exactly one READ line ending in ",2" shows that the export's read carries the chosen
            // source as its last field.
            Assert.True(client.Pump(() => Count(client, "READ,", ",2") == 1));
        }
    }

    [Fact]
    public void J46_default_quick_commands_are_written_to_the_ini()
    {
        using (var client = Start(RunningClient.ShowBratevelTabs))
        {
            client.ShowTab("BratevelTabPage");
            client.Click("WriteQuickCommandsToIniButton");
            // Clicking twice must still leave 42 keys in TerminalQuickCommands, so a repeated
            // write does not add duplicate keys.
            client.Click("WriteQuickCommandsToIniButton");
            Assert.Equal(42, new IniFile(client.IniPath).ReadKeys("TerminalQuickCommands").Length);
        }
    }

    /// <summary>
    /// These X11 and XTest calls inject real pointer and key events through the X server, so the
    /// form receives them as it would from a user.
    /// </summary>
    [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
    [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
    [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
    [DllImport("libX11.so.6")] static extern uint XKeysymToKeycode(IntPtr display, IntPtr keysym);
    [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);
    [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
    [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);

    /// <summary>Holds Alt and right-clicks the middle of the control through the X server, as a user does.</summary>
    static void AltRightClick(RunningClient client, Control control)
    {
        // The window is wider than the test screen: move the control onto it.
        client.Form.Left -= Math.Max(0, control.PointToScreen(Point.Empty).X + control.Width - Screen.PrimaryScreen.Bounds.Width);
        // Gives the move time to take effect before the control's screen position is read again.
        client.Wait(300);
        var at = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
        // IntPtr.Zero opens the default display, the one the test process is running on.
        IntPtr display = XOpenDisplay(IntPtr.Zero);
        // XTest key events take keycodes, so the keysym is converted through this display's
        // keyboard mapping.
        uint alt = XKeysymToKeycode(display, (IntPtr)0xffe9);
        // Moves the pointer to the control's centre first, so the button press lands on it. Alt is
        // then pressed before button 3 goes down and up.
        XTestFakeMotionEvent(display, -1, at.X, at.Y, UIntPtr.Zero);
        XTestFakeKeyEvent(display, alt, true, UIntPtr.Zero);
        XTestFakeButtonEvent(display, 3, true, UIntPtr.Zero);
        XTestFakeButtonEvent(display, 3, false, UIntPtr.Zero);
        // Flushes the queued requests so the server handles the events now rather than when the
        // display is closed.
        XFlush(display);
        // Mono reads key state as events arrive: let Alt go once the click is handled.
        client.Wait(300);
        // Alt is released and the display closed only after the click has had time to be handled.
        XTestFakeKeyEvent(display, alt, false, UIntPtr.Zero);
        XCloseDisplay(display);
    }
}
