/*
 * Drives the client program's Terminal and Bratevel tabs end to end. Each test starts a
 * RunningClient with INI changes, waits for the connection and opens the Terminal tab. It then
 * sets controls by name, clicks buttons and pumps events until the log, the server record, a
 * message box or the clipboard shows the expected result. A second class runs a BTDScript directly
 * over a shared LoopbackConnection fixture and checks that a paced script sends its next line on
 * its delay rather than on a response.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.RawCommands;
using BRATEVEL.BTD.Server;
using BRATEVEL.Common;
using Xunit;

// Terminal and Bratevel tab jobs (J39, J49-J53) through the running program against the stand-in.
public class TerminalJobTests
{
    // The hidden tabs are shown by the program's own INI, written before it starts; a short receive
    // poll speeds the NV-RAM dumps' one request per reply.
    static RunningClient Start(Action<IniFile> ini = null)
    {
        // This callback runs before the program starts, so INI values take effect at launch. The
        // caller's own action runs last and can override these values.
        var client = new RunningClient("", c =>
        {
            RunningClient.ShowBratevelTabs(c);
            var iniFile = new IniFile(c.IniPath);
            // A dump sends one request per reply, so this poll interval bounds how long the NV-RAM
            // dump test takes.
            iniFile.WriteInt("LWServer", "ServerConnectedPollTimems", 10);
            ini?.Invoke(iniFile);
        });
        // Waits for the link before touching the tab, so every test begins connected.
        client.WaitConnected();
        client.ShowTab("TerminalTabPage");
        return client;
    }

    static void ShowMessages(RunningClient client)
    {
        client.Get<CheckBox>("ShowBTDMessagesCheckBox").Checked = true;
    }

    static void Send(RunningClient client, string command)
    {
        client.Get<ComboBox>("TerminalBTDCommandComboBox").Text = command;
        // Setting the combo box text and clicking Send is the path a user takes. The reply arrives
        // later, so callers must use Pump before checking it.
        client.Get<Button>("TerminalSendButton").PerformClick();
    }

    static string Log(RunningClient client) { return client.Get<TextBox>("TerminalTextBox").Text; }

    [Fact]
    public void J49_one_terminal_command_goes_to_the_sensor_and_its_echo_is_logged()
    {
        using (var client = Start())
        {
            ShowMessages(client);
            Send(client, "SN?");
            // Pump keeps processing events until the condition holds. The log is passed as the
            // failure message so a failure shows what was logged.
            Assert.True(client.Pump(() => Log(client).Contains("BTD TX: SN?")), Log(client));
            // Checks the other end as well: the server records the command under a
            // TERMINAL-COMMAND prefix.
            Assert.True(client.ServerSaw("TERMINAL-COMMAND SN?"));
        }
    }

    [Fact]
    public void J50_quick_command_buttons_come_from_the_INI_and_send_when_auto_send_is_ticked()
    {
        using (var client = Start(ini => ini.WriteString("TerminalQuickCommands", "Serial", "SN?")))
        {
            var buttons = client.Get<FlowLayoutPanel>("QuickCommandsFlowLayoutPanel").Controls;
            // The INI key becomes the button text and its value becomes the command. Assert.Single
            // fails if any other button was created.
            Assert.Equal("Serial", ((Button)Assert.Single(buttons)).Text);
            ((Button)buttons[0]).PerformClick();
            Assert.Equal("SN?", client.Get<ComboBox>("TerminalBTDCommandComboBox").Text);
            // The test never presses Send, so the server seeing the command proves the click alone
            // sent it.
            Assert.True(client.Pump(() => client.ServerSaw("TERMINAL-COMMAND SN?")));
        }
    }

    [Fact]
    public void J51_display_filters_show_responses_and_hide_commands()
    {
        using (var client = Start())
        {
            ShowMessages(client);
            client.Get<CheckBox>("ShowTxMessagesCheckBox").Checked = false;
            client.Get<CheckBox>("ShowTerminalResponsesCheckBox").Checked = true;
            Send(client, "SN?");
            Assert.True(client.Pump(() => Log(client).Contains("BTD RX: SN,SIM0001")), Log(client));
            // With TX hidden and responses shown, the reply line appears but no outgoing line
            // does.
            Assert.DoesNotContain("BTD TX:", Log(client));
        }
    }

    [Fact]
    public void Received_lines_are_filtered_into_data_status_and_other_after_their_prefix()
    {
        using (var client = Start())
        {
            client.Get<CheckBox>("ShowStatusMessagesCheckBox").Checked = false;
            // Feeds RX lines straight into the form's log entry point. The STATUS line must be
            // dropped because its box is unticked, while the DATA line still shows after its
            // prefix.
            client.Form.ActionTerminal300("STATUS:,010125,120000,000,1", TerminalLog.LogCategories.RxCommand);
            client.Form.ActionTerminal300("DATA:,1,010125,120000", TerminalLog.LogCategories.RxCommand);
            Assert.DoesNotContain("STATUS:", Log(client));
            Assert.Contains("BTD RX: DATA:,1", Log(client));
        }
    }

    // Answers the program's file dialog (Mono's own) with the given file.
    [Fact]
    public void J52_command_file_waits_for_each_response_and_puts_the_responses_on_the_clipboard()
    {
        using (var client = Start())
        {
            string file = Path.Combine(client.DataFolder, "commands.txt");
            // The blank middle line must be skipped, so only two responses reach the clipboard.
            File.WriteAllText(file, "SN?\n\nSCF?\n");
            // Answers the open-file dialog raised by the button with this path.
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, file);
            ShowMessages(client);
            client.Get<Button>("SendCommandFileButton").PerformClick();
            Assert.True(client.Pump(() => client.SawMessage("Script completed normally")), string.Join("; ", client.Messages));
            Assert.True(client.ServerSaw("TERMINAL-COMMAND SCF?"));
            // Responses are joined by the platform newline, with no trailing one.
            Assert.Equal("SN,SIM0001" + Environment.NewLine + "SCF,1", Clipboard.GetText());
        }
    }

    [Fact]
    public void J53_NV_RAM_dumps_request_each_variable_by_its_type_and_copy_the_values()
    {
        using (var client = Start())
        {
            // Writes 1.25 to VF38 so the dump has one known non-zero value. The test then waits
            // for operatingMode to read 0 before dumping.
            Send(client, "VF38,1.25");
            Send(client, "STOP");
            Assert.True(client.Pump(() => client.Get<BTDInfoStruct>("btdConfiguration").operatingMode == 0));
            client.Licence(true);
            client.Get<CheckBox>("NVRGetCommandFormatCheckBox").Checked = true;
            client.Get<Button>("DumpRangerNVRButton").PerformClick();
            // The dump sends one request per reply, so it gets a 30000 ms limit.
            Assert.True(client.Pump(() => client.SawMessage("EEPROM dump complete"), 30000));
            string values = Clipboard.GetText();
            // Each entry carries its type prefix (V, VL or VF), showing that each variable was
            // requested by its own type.
            foreach (string line in new[] { "V0,0", "V12,0", "VL31,0", "VF38,1.25", "VL72,0", "V140,0" })
                Assert.Contains(line + Environment.NewLine, values);
            // Counts newline characters, so exactly 119 newline-terminated lines must have been
            // copied.
            Assert.Equal(119, values.Split('\n').Length - 1);
            client.Get<Button>("DumpDFNVRButton").PerformClick();
            Assert.True(client.Pump(() => client.SawMessage("DF EEPROM dump complete"), 30000));
            // The DF dump replaces the clipboard with its own values.
            Assert.Contains("VF39,0.0" + Environment.NewLine, Clipboard.GetText());
        }
    }

    [Fact]
    public void J39_Bratevel_tab_resets_the_EEPROM_and_the_clock_to_factory_values()
    {
        using (var client = Start())
        {
            client.Licence(true);
            // The factory-reset buttons are pressed only after adminEnabled turns true.
            client.SelectAdministratorTab("admin");
            Assert.True(client.Pump(() => client.Get<bool>("adminEnabled")));
            client.ShowTab("BratevelTabPage");
            client.Get<Button>("ResetEEPromToFactoryDefaults").PerformClick();
            // The collected messages go into the failure text, so a failure shows which message
            // box appeared instead.
            Assert.True(client.Pump(() => client.SawMessage("EEprom has been reset to defaults")), string.Join("; ", client.Messages));
            client.Get<Button>("ResetFactoryTimeButton").PerformClick();
            Assert.True(client.Pump(() => client.SawMessage("reset to the factory default")), string.Join("; ", client.Messages));
        }
    }
}

// The pacing half of BTDScript's rule (RawCommandsTests has the waiting half).
public class ScriptPacingTests : IClassFixture<LoopbackConnection>
{
    /// <summary>
    /// Shared by the tests in this class through the xunit class fixture.
    /// </summary>
    readonly LoopbackConnection connection;
    public ScriptPacingTests(LoopbackConnection connection) { this.connection = connection; }

    [Fact]
    public void A_paced_script_sends_each_line_after_the_delay_whatever_the_responses()
    {
        int steps = 0;
        var results = new List<BTDScript.ErrorCodes>();
        // The last two callbacks record each reported result and count each step.
        var script = new BTDScript(new TerminalCommands(connection.Server, s => { }), new GenericLogFile(), new GenericLogFile(),
            (code, detail) => results.Add(code), () => steps++);
        string error;
        Assert.True(script.SendCommands(new Queue<string>(new[] { "SN?", "T?" }), false, 0, 200, out error));
        Assert.EndsWith("1,U04/", connection.ReadLine());
        // Checking responses and timeouts right after the first send must not advance a paced
        // script, so steps stays 0.
        script.CheckSendCommandsResponse();
        script.CheckTimeOuts();
        Assert.Equal(0, steps);
        var sw = System.Diagnostics.Stopwatch.StartNew();
        // Pumps events for up to 5 s until a result arrives. The second line goes out during this
        // loop.
        while (results.Count == 0 && sw.ElapsedMilliseconds < 5000)
            Application.DoEvents();
        Assert.EndsWith("2,VD8=", connection.ReadLine());
        Assert.Equal(2, steps);
        // Exactly one result is reported, and it is NoError.
        Assert.Equal(BTDScript.ErrorCodes.NoError, Assert.Single(results));
    }
}
