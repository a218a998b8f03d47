/*
 * Tests that open the simulator form from BratevelTabPage, set its controls by field name through
 * reflection, and press its send buttons or click its map. Each test then reads the raw line that
 * appears in the server output and checks what the client window did with it. SimulatedLine waits
 * for a line carrying "SIMULATE-BTD-COMMAND" and a kind, takes its fifth space-separated word and
 * splits that word on commas, so the field indexes in assertions count from that word. Replay from
 * the server database and the two log panes are covered too, the log panes through the shared
 * LogJob routine. Tests that press a simulator send button or click its map use
 * RunningClient.Licensed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.Common;
using LW_Client300;
using Xunit;

/// <summary>J38 replay, J44/J54 the debug and terminal logs, J48 and J55-J58 the BTD simulator (JOBS.md §3.E, §3.G).</summary>
public class SimulatorJobTests
{
    /// <summary>
    /// Shows BratevelTabPage, presses the simulator button and returns whatever _bTD300Simulator
    /// then holds.
    /// </summary>
    static Form OpenSimulator(RunningClient client)
    {
        client.ShowTab("BratevelTabPage");
        client.Get<Button>("BTDSimulatorButton").PerformClick();
        return client.Get<Form>("_bTD300Simulator");
    }

    /// <summary>
    /// Reads a form member by name through RunningClient.Member and casts it to T; a wrong T throws
    /// InvalidCastException.
    /// </summary>
    static T C<T>(Form form, string name) { return (T)RunningClient.Member(form, name); }

    /// <summary>The raw line the stand-in last got from the simulator.</summary>
    static string[] SimulatedLine(RunningClient client, string kind)
    {
        // Waits until some server line carries the kind, then takes the last such line while
        // holding the ServerOutput lock, the same lock J57 takes when it clears the list.
        Assert.True(client.Pump(() => client.ServerSaw("SIMULATE-BTD-COMMAND " + kind)));
        lock (client.ServerOutput)
            return client.ServerOutput.Last(l => l != null && l.Contains("SIMULATE-BTD-COMMAND " + kind)).Split(' ')[4].Split(',');
    }

    /// <summary>
    /// True once the label reads exactly text, with 5000 as the Pump limit; used for the count
    /// labels that flashes update.
    /// </summary>
    static bool Count(RunningClient client, string label, string text)
    {
        return client.Pump(() => client.Get<Label>(label).Text == text, 5000);
    }

    [Fact]
    public void J38_replay_pauses_runs_fast_offers_the_map_copy_and_stops_on_a_second_press()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            // One flash is sent and counted as overhead first, so the replay has data to play
            // back.
            C<Button>(OpenSimulator(client), "SendFlashMessageButton").PerformClick();
            string[] f = SimulatedLine(client, "DATA:");
            Assert.True(Count(client, "OverheadCountLabel", "1"));
            client.Wait(5500);
            client.ShowTab("BratevelTabPage");
            // Fields 2 and 3 joined together parse as ddMMyyHHmmss, which gives the flash time
            // used as the replay start.
            DateTime start = DateTime.ParseExact(f[2] + f[3], "ddMMyyHHmmss", CultureInfo.InvariantCulture);
            client.Get<DateTimePicker>("ReplayStartDateTimePicker").Value = start;
            // Speed x0 makes the replay start paused.
            client.Get<RadioButton>("ReplaySpeedx0RadioButton").Checked = true;
            // Only the dialog titled "Replaying From Server Database" is answered, with Yes; the
            // handler returns false for any other form.
            client.DialogHandler = d => d.Text == "Replaying From Server Database" && RunningClient.Click(d, "Yes");
            client.Get<Button>("ReplayButton").PerformClick();
            // The replay must read the server from the chosen start, sent as READ with the time
            // formatted yyyy-MM-dd HH:mm:ss.
            Assert.True(client.Pump(() => client.ServerSaw("READ," + start.ToString("yyyy-MM-dd HH:mm:ss"))));
            Assert.True(client.Pump(() => client.Get<Label>("ReplayTimeLabel").Text.Contains(":")));
            // Paused means the time label is unchanged after 2500 and the overhead count is still
            // 1.
            string paused = client.Get<Label>("ReplayTimeLabel").Text;
            client.Wait(2500);
            Assert.Equal(paused, client.Get<Label>("ReplayTimeLabel").Text);
            Assert.Equal("1", client.Get<Label>("OverheadCountLabel").Text);
            // Switching to x3600 mid-replay lets it run to the end: ReplayingData turns false,
            // "Replay Complete" appears, and the clipboard holds an image.
            client.Get<RadioButton>("ReplaySpeedx3600RadioButton").Checked = true;
            Assert.True(client.Pump(() => !client.Get<bool>("ReplayingData")));
            Assert.True(client.SawMessage("Replay Complete"));
            Assert.True(Clipboard.ContainsImage());

            // The second run starts paused again. A second press while ReplayingData is true stops
            // it at once and sets the button text back to "Replay".
            client.Get<RadioButton>("ReplaySpeedx0RadioButton").Checked = true;
            client.ShowTab("BratevelTabPage");
            client.Get<Button>("ReplayButton").PerformClick();
            Assert.True(client.Pump(() => client.Get<bool>("ReplayingData")));
            client.ShowTab("BratevelTabPage");
            client.Get<Button>("ReplayButton").PerformClick();
            Assert.False(client.Get<bool>("ReplayingData"));
            Assert.Equal("Replay", client.Get<Button>("ReplayButton").Text);
        }
    }

    [Fact]
    public void Replay_from_a_future_start_is_refused()
    {
        using (var client = new RunningClient(null, RunningClient.ShowBratevelTabs))
        {
            client.ShowTab("BratevelTabPage");
            // A start one hour ahead is refused with a single message, and ReadingReplayData stays
            // false.
            client.Get<DateTimePicker>("ReplayStartDateTimePicker").Value = DateTime.Now.AddHours(1);
            client.Get<Button>("ReplayButton").PerformClick();
            Assert.Single(client.Messages);
            Assert.False(client.Get<bool>("ReadingReplayData"));
        }
    }

    /// <summary>Freeze, clear, export a date range and float a log (J44 and J54 are the same job on two logs).</summary>
    static void LogJob(string page, string log, string textBox, string name, ushort category)
    {
        // Control names are built from name: for example, "SwDebugLog" gives
        // FreezeTextBoxUpdateSwDebugLogCheckBox and CloseFloatingSwDebugLogButton. The log and
        // textBox arguments are field names, and category is passed to Write.
        string freeze = "FreezeTextBoxUpdate" + name + "CheckBox", close = "CloseFloating" + name + "Button";
        using (var client = new RunningClient(null, RunningClient.ShowBratevelTabs))
        {
            client.ShowTab(page);
            var logFile = client.Get<GenericLogFile>(log);
            var box = client.Get<TextBox>(textBox);
            // While frozen, a written line must stay out of the box through the 300 wait;
            // unfreezing must then let it in.
            client.Get<CheckBox>(freeze).Checked = true;
            logFile.Write("marker one", category);
            client.Wait(300);
            Assert.DoesNotContain("marker one", box.Text);
            client.Get<CheckBox>(freeze).Checked = false;
            Assert.True(client.Pump(() => box.Text.Contains("marker one")));
            // Clear empties the box but not the log file, since the export below still finds
            // "marker one".
            client.Get<Button>("Clear" + name + "Button").PerformClick();
            Assert.True(client.Pump(() => !box.Text.Contains("marker one")));

            string path = Path.Combine(client.DataFolder, "export.log");
            // A file for yesterday is made next to the log, named from its folderPath and prefix
            // plus the date and " 000000.log", and holding "an earlier day".
            File.WriteAllText(Path.Combine((string)RunningClient.Member(logFile, "folderPath"), RunningClient.Member(logFile, "prefix") + " " + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + " 000000.log"), "an earlier day");
            // One handler serves two dialogs: the SelectDateRange form gets its last From entry
            // and OK, and any other form is answered as a file dialog with export.log.
            client.DialogHandler = f =>
            {
                var range = f as SelectDateRange;
                if (range != null)
                {
                    range.FromComboBox.SelectedIndex = range.FromComboBox.Items.Count - 1;
                    return RunningClient.Click(f, "OK");
                }
                return RunningClient.AnswerFileDialog(f, path);
            };
            client.Get<Button>("Export" + name + "ToFileButton").PerformClick();
            // With that choice of range, the export must hold today's marker but not the text from
            // yesterday's file.
            Assert.Contains("marker one", File.ReadAllText(path));
            Assert.DoesNotContain("an earlier day", File.ReadAllText(path));

            // Floating moves the text box into a visible LoggingForm. Closing it must return the
            // box to its tab page and disable the close button.
            client.Get<Button>("Floating" + name + "ToFrontButton").PerformClick();
            Assert.IsType<LoggingForm>(box.Parent);
            Assert.True(box.Parent.Visible);
            client.Get<Button>(close).PerformClick();
            Assert.True(client.Pump(() => box.Parent == client.Get<TabPage>(page)));
            Assert.False(client.Get<Button>(close).Enabled);
        }
    }

    [Fact]
    public void J44_software_debug_log_freezes_clears_exports_a_date_range_and_floats()
    {
        LogJob("BratevelTabPage", "_swDebugLogFile", "SoftwareDebugTextBox", "SwDebugLog", 1);
    }

    [Fact]
    public void J54_terminal_log_freezes_clears_exports_a_date_range_and_floats()
    {
        LogJob("TerminalTabPage", "_terminalLogFile", "TerminalTextBox", "TerminalLog", 4);
    }

    [Fact]
    public void J48_simulator_opens_once_and_again_after_closing()
    {
        using (var client = new RunningClient(null, RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            Assert.True(simulator.Visible);
            // While the form is open, a second OpenSimulator returns the same form. After Close
            // the field is cleared to null, and the next open creates a new form.
            Assert.Same(simulator, OpenSimulator(client));
            simulator.Close();
            Assert.True(client.Pump(() => client.Get<Form>("_bTD300Simulator") == null));
            Assert.NotSame(simulator, OpenSimulator(client));
        }
    }

    [Fact]
    public void J55_flash_message_of_two_flashes_reaches_the_main_window_counts_and_steps_its_direction()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // Flash 0 is set to direction 7 and distance 3 with the direction step box on, charged
            // rain is checked, and Flash 1 is enabled through its group box, found by caption.
            C<RadioButton>(simulator, "Flash0Dir7RadioButton").Checked = true;
            C<RadioButton>(simulator, "Flash0Dist3RadioButton").Checked = true;
            C<CheckBox>(simulator, "Flash0DirIncCheckBox").Checked = true;
            C<CheckBox>(simulator, "ChargedRainCheckBox").Checked = true;
            GroupBox flash1 = C<TabPage>(simulator, "FlashMessageTabPage").Controls.OfType<GroupBox>().Single(g => g.Text == "Flash 1");
            flash1.Controls.OfType<CheckBox>().Single(c => c.Text == "Enable").Checked = true;
            C<Button>(simulator, "SendFlashMessageButton").PerformClick();
            string[] f = SimulatedLine(client, "DATA:");
            // Fields 4 to 6 are expected as 2, 2, 26 here, and as 1, 2, 21 in the next test, which
            // sends one flash with two other weather boxes checked.
            Assert.Equal(new[] { "2", "2", "26" }, f.Skip(4).Take(3));
            // Flash 0 is expected as 04630 with bearing 315; Flash 1, left at its own settings, as
            // 01389 with 090.
            Assert.Equal(new[] { "04630", "315" }, f.Skip(11).Take(2));
            Assert.Equal(new[] { "01389", "090" }, f.Skip(16).Take(2));
            // Each flash lands in its own count: one far-distant and one vicinity.
            Assert.True(Count(client, "FarDistantCountLabel", "1"));
            Assert.True(Count(client, "VicinityCountLabel", "1"));
            // With the step box on, sending moves Flash 0 from direction 7 to the None button.
            Assert.True(C<RadioButton>(simulator, "Flash0DirNoneRadioButton").Checked);
        }
    }

    [Fact]
    public void Simulated_flash_without_direction_or_centre_lies_inside_its_ring_and_sums_the_weather_flags()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // With no direction and no centring, only a range, 926 to 1851, can be checked for the
            // distance field, and the bearing field holds 999.
            C<RadioButton>(simulator, "Flash0DirNoneRadioButton").Checked = true;
            C<RadioButton>(simulator, "Flash0Dist1RadioButton").Checked = true;
            // The centre option is read as a CheckBox, whatever its name says.
            C<CheckBox>(simulator, "Flash0DistCentreRadioButton").Checked = false;
            C<CheckBox>(simulator, "StrongElectricFieldCheckBox").Checked = true;
            C<CheckBox>(simulator, "StrongElectricFieldAndChargedRainCheckBox").Checked = true;
            C<Button>(simulator, "SendFlashMessageButton").PerformClick();
            string[] f = SimulatedLine(client, "DATA:");
            Assert.Equal(new[] { "1", "2", "21" }, f.Skip(4).Take(3));
            Assert.InRange(int.Parse(f[11]), 926, 1851);
            Assert.Equal("999", f[12]);
        }
    }

    /// <summary>Draws the lowest value of every range, as an unlucky run of the simulator's random spread does.</summary>
    class LowestDraw : Random { public override int Next(int maxValue) { return 0; } }

    [Fact]
    public void Simulated_flash_off_centre_to_the_north_may_lie_west_of_north_and_is_sent_as_a_bearing_from_0_to_359()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // _rand is private, so reflection swaps in LowestDraw on this simulator. If the field
            // were absent, GetField would return null and SetValue would throw.
            typeof(BTD300Simulator).GetField("_rand", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(simulator, new LowestDraw());
            C<RadioButton>(simulator, "Flash0Dir0RadioButton").Checked = true;
            C<CheckBox>(simulator, "Flash0DistCentreRadioButton").Checked = false;
            C<Button>(simulator, "SendFlashMessageButton").PerformClick();
            // With every draw at its lowest and direction 0 off centre, the bearing field is
            // expected as 338, a value inside 0 to 359 rather than a negative one.
            Assert.Equal("338", SimulatedLine(client, "DATA:")[12]);
        }
    }

    [Fact]
    public void J56_selftest_message_reaches_the_client()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // The FPGA status is given with spaces around it and is still read: hex 1f is 31, and
            // it is expected padded to three digits as 031.
            C<TextBox>(simulator, "Volt2p5RailmvTextBox").Text = "2400";
            C<TextBox>(simulator, "FPGAStatusTextBox").Text = " 0x1f ";
            C<Button>(simulator, "SendSelftestMessageButton").PerformClick();
            string[] f = SimulatedLine(client, "STATUS:");
            // Fields 5 and 6 are expected as 2400 and 1200, and the client's selftestResults must
            // show VoltageRail2Point5mv as 2400 once the message arrives.
            Assert.Equal(new[] { "2400", "1200" }, f.Skip(5).Take(2));
            Assert.Equal("031", f[15]);
            Assert.True(client.Pump(() => client.Get<SelftestInfoStruct>("selftestResults").VoltageRail2Point5mv == 2400));
        }
    }

    [Fact]
    public void Selftest_values_that_do_not_parse_are_named_and_nothing_is_sent()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // Three failed sends, each expected to name the box's label and the fault: a
            // non-integer, a bad hex value and a blank.
            C<TextBox>(simulator, "VoltMinus5RailmvTextBox").Text = "-5V";
            C<Button>(simulator, "SendSelftestMessageButton").PerformClick();
            C<TextBox>(simulator, "VoltMinus5RailmvTextBox").Text = "-5000";
            C<TextBox>(simulator, "StatusFlags2TextBox").Text = "0xZZ";
            C<Button>(simulator, "SendSelftestMessageButton").PerformClick();
            C<TextBox>(simulator, "StatusFlags2TextBox").Text = " ";
            C<Button>(simulator, "SendSelftestMessageButton").PerformClick();
            Assert.True(client.Pump(() => client.Messages.Count == 3));
            Assert.Equal(new[] { "-5V Rail (mv): Bad integer value", "Status Flags 2: Bad hex value", "Status Flags 2: Blank integer value" }, client.Messages);
            // After a 500 wait, no SIMULATE-BTD-COMMAND line may have reached the server, so each
            // failed check stops the whole send.
            client.Wait(500);
            Assert.False(client.ServerSaw("SIMULATE-BTD-COMMAND"));
        }
    }

    [Fact]
    public void J57_clicking_the_map_sends_a_flash_at_the_clicked_bearing_or_none_on_right_click()
    {
        using (var client = RunningClient.Licensed("", RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // With map clicking on, a mouse press on the map sends a flash.
            C<CheckBox>(simulator, "FlashOnMapClickCheckBox").Checked = true;
            var map = client.Get<PictureBox>("FlashMapPictureBox");
            // OnMouseDown is protected on Control, so it is invoked by reflection to raise the
            // event without a real click.
            MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            // A left click a quarter of the width right of centre, with the y coordinate taken as
            // Width / 2, is expected to give bearing 090, a distance field between 1852 and 3703,
            // and a near-distant count.
            mouseDown.Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Left, 1, map.Width / 2 + map.Width / 4, map.Width / 2, 0) });
            string[] f = SimulatedLine(client, "DATA:");
            Assert.Equal("090", f[12]);
            Assert.InRange(int.Parse(f[11]), 1852, 3703);
            Assert.True(Count(client, "NearDistantCountLabel", "1"));
            // Clearing ServerOutput makes SimulatedLine wait for the next line instead of finding
            // the previous one at once.
            lock (client.ServerOutput) client.ServerOutput.Clear();
            // A right click, here a quarter width above centre, is expected to send bearing 999.
            mouseDown.Invoke(map, new object[] { new MouseEventArgs(MouseButtons.Right, 1, map.Width / 2, map.Width / 4, 0) });
            Assert.Equal("999", SimulatedLine(client, "DATA:")[12]);
        }
    }

    [Fact]
    public void J58_persistence_units_and_sound_repeat_change_the_client_and_show_again_on_reopening()
    {
        using (var client = new RunningClient(null, RunningClient.ShowBratevelTabs))
        {
            Form simulator = OpenSimulator(client);
            // Minutes is the starting unit. Choosing seconds sets _persistenceBoxMulitplier to 1,
            // and the 10 s repeat box sets _localSounderRepeatSeconds to 10, both without a save.
            Assert.True(C<RadioButton>(simulator, "PersistenceUnitsMinutesRadioButton").Checked);
            C<RadioButton>(simulator, "PersistenceUnitsSecondsRadioButton").Checked = true;
            C<CheckBox>(simulator, "SoundRepeat10sCheckBox").Checked = true;
            Assert.Equal(1, client.Get<int>("_persistenceBoxMulitplier"));
            Assert.Equal(10, client.Get<int>("_localSounderRepeatSeconds"));
            // After the form closes, the reopened form shows the client's current values, seconds
            // and 10 s repeat, rather than its starting state.
            simulator.Close();
            client.Pump(() => client.Get<Form>("_bTD300Simulator") == null);
            simulator = OpenSimulator(client);
            Assert.True(C<RadioButton>(simulator, "PersistenceUnitsSecondsRadioButton").Checked);
            Assert.True(C<CheckBox>(simulator, "SoundRepeat10sCheckBox").Checked);
        }
    }
}
