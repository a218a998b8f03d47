/*
 * Drives the running client's Main tab through RunningClient: tests fire its handlers by name,
 * read its private fields, pump its message loop until a condition holds, and then check labels,
 * lamps, pixels, messages or what the server received. SendFlashes opens the built-in simulator
 * and sends its first flashes, one per band. LogInAsAdministrator unlocks administrator controls
 * before a test uses them. Lamp tells lamp states apart by which stored bitmap is shown, and
 * Snapshot renders a control for pixel checks. Pump is asserted true when a condition must come
 * about and false when it must never happen within the timeout. Each fact builds and disposes its
 * own client, so no state carries between tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.Common;
using Xunit;

/// <summary>
/// The Main tab jobs (JOBS.md J01-J06) and the one-second checks (J59), run in the program against
/// the server stand-in. Flashes come from the program's own simulator through the stand-in.
/// </summary>
public class MainTabJobTests
{
    /// <summary>The simulator's first flashes: flash i lies in band i (overhead, vicinity, near, far), bearing i × 90°.</summary>
    static void SendFlashes(RunningClient client, int count)
    {
        // Opening the simulator first means _bTD300Simulator holds a form when the next line reads
        // it.
        client.Handler("BTDSimulatorButton_Click");
        var simulator = client.Get<Form>("_bTD300Simulator");
        // The controls are read as a plain Array, so their element type does not matter.
        // GetValue(i) throws IndexOutOfRangeException if count is larger than the number of
        // controls.
        var flashes = (Array)RunningClient.Member(simulator, "_simControls");
        for (int i = 0; i < count; i++)
            ((CheckBox)RunningClient.Member(flashes.GetValue(i), "Enable")).Checked = true;
        // One send carries every enabled flash, so a count of 4 puts one flash in each of the four
        // bands.
        RunningClient.Click(simulator, "Send Flash Message");
    }

    static void LogInAsAdministrator(RunningClient client)
    {
        client.SelectAdministratorTab("admin");
        // Waits for adminEnabled to turn true before going back to the Main tab, so the
        // administrator controls are ready when the test reaches them.
        Assert.True(client.Pump(() => client.Get<bool>("adminEnabled")));
        client.ShowTab("MainTabPage");
    }

    static bool Lamp(RunningClient client, string lamp, string bitmap)
    {
        // The comparison is by reference. A lamp counts as being in a state only when its
        // PictureBox holds the very Bitmap object stored in that field, not an equal-looking copy.
        return client.Get<PictureBox>(lamp + "LightPictureBox").Image == client.Get<Bitmap>(bitmap);
    }

    static Bitmap Snapshot(Control control)
    {
        // The caller owns the returned bitmap. Pixels are read in control coordinates, starting at
        // the top-left corner.
        var image = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
        return image;
    }

    [Fact]
    public void J01_monitoring_counts_logs_lights_and_maps_the_simulated_flashes()
    {
        using (var client = RunningClient.Licensed())
        {
            var map = client.Get<PictureBox>("FlashMapPictureBox");
            SendFlashes(client, 4);
            // Only the far count is waited for. The other three counts are then read once, without
            // pumping.
            Assert.True(client.Pump(() => client.Get<Label>("FarDistantCountLabel").Text == "1"));
            foreach (string band in new[] { "Overhead", "Vicinity", "NearDistant" })
                Assert.Equal("1", client.Get<Label>(band + "CountLabel").Text);
            string log = client.Get<TextBox>("ActivityLogTextBox").Text;
            // Each log line names the level, the band, the distance in km and the bearing. The
            // four bearings are 0, 90, 180 and 270, one per flash index.
            Assert.Contains("Alert - Overhead: 5 Km 0°", log);
            Assert.Contains("Warning - Vicinity: 14 Km 90°", log);
            Assert.Contains("Caution - Near Distant: 28 Km 180°", log);
            Assert.Contains("Caution - Far Distant: 46 Km 270°", log);
            // The lit lamps blink, so the test pumps until all three show their lit bitmaps at the
            // same moment.
            Assert.True(client.Pump(() => Lamp(client, "Alert", "_lampRedOnBitMap") && Lamp(client, "Warning", "_lampOrangeOnBitMap") && Lamp(client, "Caution", "_lampYellowOnBitMap")));
            // Status and connection lamps stay steady, so they are read once without pumping.
            Assert.True(Lamp(client, "SystemStatus", "_lampGreenOnBitMap") && Lamp(client, "Connection", "_lampGreenOnBitMap"));
            // The far flash (4630 dam of the 5556 dam map radius) lies due west: its dot is drawn
            // and the far band is shaded there, unlike due east.
            Bitmap image = Snapshot(map);
            // c is used as the centre for both x and y. r scales the far distance to pixels: a map
            // 400 px wide gives c = 200 and r = 4630 × 200 / 5556 = 166 by integer division.
            int c = map.Width / 2, r = 4630 * c / 5556;
            var dot = (Color)RunningClient.Member(client.Get<object>("_flashProc"), "_locationDotColour");
            // Due west lies at (c - r, c), and that pixel must be exactly the dot colour.
            Assert.Equal(dot.ToArgb(), image.GetPixel(c - r, c).ToArgb());
            // Each pixel is 12 px inside the far ring, one to the west and one to the east. They
            // must differ, because only the west side is shaded.
            Assert.NotEqual(image.GetPixel(c - r + 12, c), image.GetPixel(c + r - 12, c));
        }
    }

    [Fact]
    public void J01_flashes_from_a_sensor_whose_clock_is_two_hours_behind_are_counted_when_they_arrive()
    {
        using (var client = RunningClient.Licensed())
        {
            // The flash time and the report time are both two hours old, yet the overhead count
            // must still rise.
            DateTime sensorTime = DateTime.Now.AddHours(-2);
            var flash = new FlashInfoStruct { flashTime = sensorTime, flashDistance = 300 };
            // The flash is handed straight to ActionFDATA. The awaited label shows which band a
            // distance of 300 falls in.
            client.Form.ActionFDATA(sensorTime, 0, new[] { flash }, 0, 0, 1);
            Assert.True(client.Pump(() => client.Get<Label>("OverheadCountLabel").Text == "1"));
        }
    }

    [Fact]
    public void J01_a_map_that_could_not_be_downloaded_is_fetched_once_the_map_server_answers()
    {
        // Port 1 on loopback normally refuses connections, so the first download fails and the
        // map's Tag becomes Blank.
        using (var client = RunningClient.Licensed("", c => new IniFile(c.IniPath).WriteString("Mapping", "GoogleServerURL", "http://127.0.0.1:1")))
        {
            var map = client.Get<PictureBox>("FlashMapPictureBox");
            Assert.True(client.Pump(() => (string)map.Tag == "Blank"));
            // The live Mapping object is repointed at the server's HTTP port. No restart or click
            // follows, so the retry has to happen by itself.
            client.Get<Mapping>("_mapping").GoogleServerURL = "http://127.0.0.1:" + client.HttpPort;
            Assert.True(client.Pump(() => (string)map.Tag == "Map"));
        }
    }

    [Fact]
    public void J01_range_colours_named_in_the_ini_keep_their_colour_and_those_given_with_alpha_their_alpha()
    {
        // The second argument writes the ini file that the running program then reads its range
        // colours from.
        using (var client = new RunningClient(null, c =>
        {
            var ini = new IniFile(c.IniPath);
            ini.WriteString("RangesColours", "OverheadColour", "Red");
            // This is ARGB hex: alpha 0x73 = 115, red 0, green 0xFF = 255, blue 0, which matches
            // the expected FromArgb value.
            ini.WriteString("RangesColours", "VicinityColour", "0x7300FF00");
        }))
        {
            object flashProc = client.Get<object>("_flashProc");
            // The comparison goes through ToArgb because Color.Red is a named colour, and Color
            // equality also compares the name.
            Assert.Equal(Color.Red.ToArgb(), ((Color)RunningClient.Member(flashProc, "_overheadColour")).ToArgb());
            // Colours are compared directly here, so the field must also be an unnamed ARGB colour
            // with the same alpha.
            Assert.Equal(Color.FromArgb(115, 0, 255, 0), (Color)RunningClient.Member(flashProc, "_vicinityColour"));
        }
    }

    [Fact]
    public void J02_muting_holds_the_alert_warning_and_caution_lamps_steady()
    {
        using (var client = RunningClient.Licensed())
        {
            SendFlashes(client, 3);
            string[] lamps = { "Alert", "Warning", "Caution" };
            foreach (string lamp in lamps)
            {
                var mute = client.Get<Button>(lamp + "LightClearButton");
                // A mute button is only enabled once its lamp's alarm is live, so the test waits
                // for that before clicking.
                Assert.True(client.Pump(() => mute.Enabled));
                mute.PerformClick();
                Assert.False(mute.Enabled);
            }
            // Unmuted, a lit lamp flashes grey every other second.
            Assert.False(client.Pump(() => lamps.Any(lamp => Lamp(client, lamp, "_lampGreyOnBitMap")), 2500));
        }
    }

    [Fact]
    public void J03_clear_all_asks_then_clears_the_sensor_alarms()
    {
        using (var client = RunningClient.Licensed())
        {
            // Clear All is an administrator control, so the login has to come first.
            LogInAsAdministrator(client);
            SendFlashes(client, 1);
            var clearAll = client.Get<Button>("ClearAllButton");
            Assert.True(client.Pump(() => clearAll.Enabled && clearAll.Visible));
            clearAll.PerformClick();
            // The confirmation box must appear. The clearing checked next shows that it was
            // accepted.
            Assert.True(client.SawMessage("Are you sure?"));
            Assert.True(client.Pump(() => !client.Form.AlertActive && !clearAll.Enabled));
            // Clearing has to reach the server as this command, not just change the lamps.
            Assert.True(client.ServerSaw("CLEAR-WARNING-AND-ALERT"));
        }
    }

    [Fact]
    public void J04_details_opens_a_status_window_that_a_selftest_fills_and_that_reopens()
    {
        using (var client = RunningClient.Licensed())
        {
            LogInAsAdministrator(client);
            var details = client.Get<Button>("ViewSystemStatusStatusButton");
            Assert.True(details.Visible);
            details.PerformClick();
            var dialog = client.Get<Form>("_systemStatusDialog");
            // The dialog is not modal, so PerformClick returns and the test goes on working it.
            Assert.True(dialog.Visible && !dialog.Modal);
            ((Button)dialog.Controls.Find("SelftestButton", true)[0]).PerformClick();
            // The selftest result arrives later, so the rail label is pumped for rather than read
            // at once.
            Assert.True(client.Pump(() => dialog.Controls.Find("RailMinus5Value", true)[0].Text == "-5000 mV"));
            dialog.Close();
            // Closing the dialog clears the field, so the next click has to build a new window,
            // which NotSame confirms.
            Assert.Null(client.Get<Form>("_systemStatusDialog"));
            details.PerformClick();
            Assert.NotSame(dialog, client.Get<Form>("_systemStatusDialog"));
            Assert.True(client.Get<Form>("_systemStatusDialog").Visible);
        }
    }

    [Fact]
    public void J05_activity_log_is_saved_to_a_text_file_and_cleared()
    {
        // A GUID name gives each run its own file. It is deleted after the client is disposed.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
        using (var client = RunningClient.Licensed())
        {
            SendFlashes(client, 1);
            var log = client.Get<TextBox>("ActivityLogTextBox");
            Assert.True(client.Pump(() => log.Text.Contains("Overhead")));
            // The save dialog is answered with this path instead of being shown to a user.
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, path);
            client.Get<Button>("AcitivityLogSaveButton").PerformClick();
            Assert.Contains("Alert - Overhead", File.ReadAllText(path));
            client.Get<Button>("ActivityLogClearButton").PerformClick();
            Assert.Equal("", log.Text);
        }
        File.Delete(path);
    }

    [Fact]
    public void J06_flash_map_is_copied_to_the_clipboard()
    {
        // This client is not licensed. The test only needs it to be connected.
        using (var client = new RunningClient(""))
        {
            client.WaitConnected();
            // Text is put on the clipboard first, so the checks below show that the copy replaced
            // it with an image.
            Clipboard.SetText("before");
            // What Ctrl+Shift+left click on the map runs: Mono under Xvfb does not report a held
            // Shift in ModifierKeys, so the click itself cannot be made here.
            client.Call("CopyMapToClipboard");
            Assert.True(Clipboard.ContainsImage());
            Assert.False(Clipboard.ContainsText());
        }
    }

    [Fact]
    public void J59_one_second_checks_poll_every_module_and_start_a_new_log_file_each_period()
    {
        using (var client = new RunningClient(""))
        {
            client.WaitConnected();
            // Modules are polled one per check. The test waits up to 15 s for the index to reach
            // the table length, and then every index must have been requested.
            Assert.True(client.Pump(() => client.Get<int>("_nextModuleInfoToGet") == ModuleInfo.ModuleInfos.Length, 15000));
            for (int i = 0; i < ModuleInfo.ModuleInfos.Length; i++)
                Assert.True(client.ServerSaw("MODULE-INFO," + i));
            // A period of a minute instead of a day: the next check starts the minute's file.
            string logs = Path.Combine(client.DataFolder, "Software Debug Logs");
            // Counts every "New file started" marker across all the log files, so a file holding
            // several starts is counted correctly.
            Func<int> fileStarts = () => Directory.GetFiles(logs).Sum(f => Regex.Matches(File.ReadAllText(f), "New file started").Count);
            Assert.Equal(1, fileStarts());
            object debugLog = client.Get<object>("_swDebugLogFile");
            // GetField without binding flags finds only public fields, so this sets a public field
            // on the live log object.
            debugLog.GetType().GetField("AutoNewFilePeriodSeconds").SetValue(debugLog, 60);
            Assert.True(client.Pump(() => fileStarts() == 2, 5000));
        }
    }

    [Fact]
    public void J59_a_rising_alarm_brings_the_main_tab_to_the_front()
    {
        using (var client = RunningClient.Licensed())
        {
            var tabs = client.Get<TabControl>("MainTabControl");
            // Another tab is shown first, so only the alarm can bring the Main tab back.
            client.ShowTab("ClientSettingsTabPage");
            SendFlashes(client, 1);
            Assert.True(client.Pump(() => tabs.SelectedTab == client.Get<TabPage>("MainTabPage")));
        }
    }

    [Fact]
    public void J59_a_sensor_command_that_never_completes_times_out()
    {
        using (var client = RunningClient.Licensed())
        {
            // Acks count only for an administrator, so this user's Stop Sampling never completes.
            client.Call("BTDSeqStopSampling");
            // Right after the command, the sequencer is busy.
            Assert.False((bool)client.Call("BTDSeqIsIdle"));
            // Waits up to 13 s for the timeout message. After that the sequencer must be idle
            // again.
            Assert.True(client.Pump(() => client.SawMessage("did not complete"), 13000));
            Assert.True((bool)client.Call("BTDSeqIsIdle"));
        }
    }
}
