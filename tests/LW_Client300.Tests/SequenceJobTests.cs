using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BRATEVEL.BTD.Common;
using Xunit;

/// <summary>
/// Administrator-tab jobs that run as BTD command sequences against the stand-in: each waits for
/// the sequence to return to Idle with the stand-in's new state back in the configuration.
/// </summary>
public class SequenceJobTests
{
    /// <summary>Logged in through the tab's login dialog; stopped when the job's group needs it.</summary>
    static RunningClient Admin(bool stopSampling = false)
    {
        var client = RunningClient.Licensed("--admin-password secret");
        try
        {
            client.SelectAdministratorTab("secret");
            // An enabled operating-mode group is taken as the sign that the login succeeded.
            Assert.True(client.Pump(() => client.Get<GroupBox>("OperatingModeGroupBox").Enabled), "admin login");
            if (stopSampling)
            {
                client.Click("StopBTDSamplingButton");
                // An operatingMode of 0 is the stopped state and 1 is sampling, as the start and
                // FTU tests check.
                Assert.True(Done(client, () => Config<int>(client, "operatingMode") == 0), "stop sampling");
            }
        }
        catch
        {
            client.Dispose();
            throw;
        }
        return client;
    }

    /// <summary>
    /// Reads a field of the window's btdConfiguration object by reflection.
    /// </summary>
    static T Config<T>(RunningClient client, string field) => (T)RunningClient.Member(client.Get<object>("btdConfiguration"), field);

    /// <summary>
    /// Both conditions must hold on the same poll within 20 s: the sequence back at Idle, and the
    /// expected result.
    /// </summary>
    static bool Done(RunningClient client, Func<bool> result) =>
        client.Pump(() => client.Get<object>("BTDSequenceState").ToString() == "Idle" && result(), 20000);

    /// <summary>
    /// The value's type picks the property: a string sets Text, a bool sets Checked, an int sets a
    /// combo box's SelectedIndex, and anything else sets Value. So 20m fills a NumericUpDown and a
    /// DateTime fills a DateTimePicker.
    /// </summary>
    static void Set(RunningClient client, string control, object value) => client.Get<Control>(control).GetType().GetProperty(
        value is string ? "Text" : value is bool ? "Checked" : value is int ? "SelectedIndex" : "Value").SetValue(client.Get<Control>(control), value);

    [Fact]
    public void J22_start_sampling_after_stop()
    {
        using (var client = Admin(true))
        {
            client.Click("StartBTDSamplingButton");
            // Starting sets operatingMode back to 1 and re-enables the stop button.
            Assert.True(Done(client, () => Config<int>(client, "operatingMode") == 1 && client.Get<Button>("StopBTDSamplingButton").Enabled));
        }
    }

    [Fact]
    public void J23_ranges()
    {
        using (var client = Admin(true))
        {
            // A 20 in the range control comes back as 2000, a factor of 100, on the same decametre
            // scale the factory defaults test notes.
            Set(client, "VicinityRangeNumericUpDown", 20m);
            client.Click("UpdateRangeButton");
            Assert.True(Done(client, () => Config<int>(client, "vRange") == 2000));
            Assert.True(client.SawMessage("configuration has been updated"));
        }
    }

    [Fact]
    public void J24_sensitivities()
    {
        using (var client = Admin(true))
        {
            Set(client, "LightningStrengthNumericUpDown", 7m);
            client.Click("UpdateSensitivitiesButton");
            Assert.True(Done(client, () => Config<int>(client, "SNRSensitivityLevel") == 7));
        }
    }

    [Fact]
    public void J25_relay_settings()
    {
        using (var client = Admin(true))
        {
            // A 20 in the period control comes back as 1200 seconds, and 18.5 hours after midnight
            // comes back as 18:30.
            Set(client, "WarningPersPeriodMode2NumericUpDown", 20m);
            Set(client, "RelaySilenceTimeFromDateTimePicker", DateTime.Today.AddHours(18.5));
            client.Click("UpdateRelayOptionsButton");
            Assert.True(Done(client, () => Config<int>(client, "mode2WarningPersPeriodSecs") == 1200
                && Config<TimeSpan>(client, "relayInactiveStartTime") == new TimeSpan(18, 30, 0)));
        }
    }

    [Fact]
    public void J26_flash_warning_settings()
    {
        using (var client = Admin(true))
        {
            // Index 0 of the distant range list is stored as 1, and a 5 in the delay control is
            // stored as 300 seconds.
            Set(client, "FlashWarningDistantRangeComboBox", 0);
            Set(client, "FlashWarningDelayPeriodNumericUpDown", 5m);
            client.Click("UpdateFlashWarningButton");
            Assert.True(Done(client, () => Config<int>(client, "distFlashPerWarning") == 1 && Config<int>(client, "warningDelayPeriodSecs") == 300));
        }
    }

    [Fact]
    public void J28_set_the_clock()
    {
        using (var client = Admin(true))
        {
            client.Click("SetBTDTimeButton");
            Assert.True(Done(client, () => client.SawMessage("time set to the time of this machine")));
            // The time the client last recorded for the unit's clock must lie within 5 s of this
            // machine's time.
            Assert.InRange((DateTime.Now - client.Get<DateTime>("_lastBTDTimeMessageTime")).TotalSeconds, -5, 5);
        }
    }

    [Fact]
    public void J29_site_correction_factor_set_then_calculated()
    {
        using (var client = Admin(true))
        {
            // The factor is first set outright to 2. It is then calculated from an actual distance
            // of 10 and a reported distance of 20, and comes back as 0.25, which equals (10/20)
            // squared.
            Set(client, "SCFSetRadioButton", true);
            Set(client, "SCFValueTextBox", "2");
            client.Click("UpdateSiteCorrectionButton");
            Assert.True(Done(client, () => Config<float>(client, "siteCorrection") == 2f));
            Set(client, "SCFCalculateRadioButton", true);
            Set(client, "SCFActualDistanceTextBox", "10");
            Set(client, "SCFReportedDistanceTextBox", "20");
            client.Click("UpdateSiteCorrectionButton");
            Assert.True(Done(client, () => Config<float>(client, "siteCorrection") == 0.25f));
        }
    }

    [Fact]
    public void J29_site_correction_factor_out_of_range_is_refused_and_not_sent()
    {
        using (var client = Admin(true))
        {
            // Three refused inputs in turn: a reported distance of 36, over the 35 km limit; 10
            // against 21, a ratio of about 48%, below the 50% floor; and a set value of 100.5,
            // above 100.
            Set(client, "SCFActualDistanceTextBox", "10");
            Set(client, "SCFReportedDistanceTextBox", "36");
            client.Click("UpdateSiteCorrectionButton");
            Set(client, "SCFReportedDistanceTextBox", "21");
            client.Click("UpdateSiteCorrectionButton");
            Set(client, "SCFSetRadioButton", true);
            Set(client, "SCFValueTextBox", "100.5");
            client.Click("UpdateSiteCorrectionButton");
            Assert.True(client.Pump(() => client.Messages.Count == 3));
            Assert.Contains("less than 35km", client.Messages[0]);
            Assert.Contains("within 50% and 200%", client.Messages[1]);
            Assert.Contains("SCF must be > 0.01 and < 100", client.Messages[2]);
            Assert.False(client.ServerSaw("SetSCF"));
        }
    }

    [Fact]
    public void J30_relay_test_alert_on_and_off()
    {
        using (var client = Admin(true))
        {
            // The same button turns the alert on and then off again.
            client.Click("AlertTestButton");
            Assert.True(Done(client, () => client.Get<bool>("AlertActive")));
            client.Click("AlertTestButton");
            Assert.True(Done(client, () => !client.Get<bool>("AlertActive")));
        }
    }

    [Fact]
    public void J31_factory_defaults()
    {
        using (var client = Admin(true))
        {
            client.Click("ResetToFactoryDefaultsButton");
            Assert.True(Done(client, () => client.SawMessage("Settings have been set to factory defaults")));
            // Restoring the defaults sends a factor of 1 and a direction-finder offset of 0.
            Assert.True(client.ServerSaw("BTD-COMMAND,SetSCF,1") && client.ServerSaw("BTD-COMMAND,DFOffsetSet,0"));
            // The defaults go through whole kilometres: the stand-in's 926 dam comes back as 900.
            Assert.Equal(900, Config<int>(client, "ohRange"));
        }
    }

    [Fact]
    public void J32_direction_finder_offset_through_its_dialog()
    {
        using (var client = Admin(true))
        {
            decimal shown = -1;
            // When the dialog shows a value other than 25, the handler enters 25 and presses OK;
            // once it shows 25, the handler presses Cancel. The second wait needs the second
            // dialog to open with the 25 sent the first time.
            client.DialogHandler = f =>
            {
                var value = f.Controls.Find("DirectionFinderOffsetValue", true).OfType<NumericUpDown>().FirstOrDefault();
                if (value == null)
                    return false;
                shown = value.Value;
                value.Value = 25;
                return RunningClient.Click(f, shown == 25 ? "Cancel" : "OK");
            };
            client.Click("DirectionFinderOffsetSetButton");
            Assert.True(Done(client, () => client.SawMessage("Direction Finder Offset Updated")));
            client.Click("DirectionFinderOffsetSetButton");
            Assert.True(Done(client, () => shown == 25));
        }
    }

    [Fact]
    public void J33_FTU_test_start_and_stop()
    {
        // Sampling is not stopped here. The FTU test starts while the unit is sampling, and ending
        // it leaves operatingMode at 1 again.
        using (var client = Admin())
        {
            client.Click("FTUTestButton");
            Assert.True(Done(client, () => client.Get<Label>("DiagnosticsStatusLabel").Text == "FTU Test Mode Active"));
            Assert.True(client.ServerSaw("BTD-COMMAND,SetSCF,1"));
            client.Click("FTUTestButton");
            Assert.True(Done(client, () => !client.Get<bool>("_fTUTestMode") && Config<int>(client, "operatingMode") == 1));
        }
    }

    [Fact]
    public void J34_site_characterisation()
    {
        using (var client = Admin())
        {
            // Site characterisation must log its completion, send PerformSiteChar and leave the
            // unit sampling.
            client.Click("PerformSiteCharacteristicsButton");
            Assert.True(Done(client, () => client.Get<TextBox>("ActivityLogTextBox").Text.Contains("Site Characteristics Complete")));
            Assert.True(client.ServerSaw("BTD-COMMAND,PerformSiteChar"));
            Assert.Equal(1, Config<int>(client, "operatingMode"));
        }
    }

    [Fact]
    public void J35_diagnostics_script_writes_its_log()
    {
        using (var client = Admin())
        {
            // The scripts shipped beside the tests are copied into the data folder's Scripts
            // directory, and the save dialog is answered with a log path in that folder.
            Directory.CreateDirectory(Path.Combine(client.DataFolder, "Scripts"));
            foreach (string script in Directory.GetFiles(Path.Combine(RunningClient.Bin, "Scripts")))
                File.Copy(script, Path.Combine(client.DataFolder, "Scripts", Path.GetFileName(script)));
            string log = Path.Combine(client.DataFolder, "diagnostics.txt");
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, log);
            client.Click("SaveDiagnosticFileButton");
            Assert.True(client.Pump(() => client.Get<string>("_lastDiagnosticsResult") == "BTD Diagnostics Complete", 30000));
            Assert.Contains("BTD RX: SN,SIM0001", File.ReadAllText(log));
        }
    }

    [Fact]
    public void J36_parameter_file_sets_a_value_the_sensor_then_reports()
    {
        using (var client = Admin())
        {
            string parameters = Path.Combine(client.DataFolder, "params.txt");
            // A set command, a blank line, then a query; the reply to the query must show the
            // value just set.
            File.WriteAllText(parameters, "V12,345\n\nV12?\n");
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, parameters);
            client.Click("LoadParameterFileButton");
            Assert.True(client.Pump(() => client.Get<string>("_lastDiagnosticsResult") == "BTD Parameters File Complete", 30000));
            // The run must write exactly one params_*.txt file into the data folder; Single fails
            // if there is none or there are several.
            Assert.Contains("BTD RX: V12,345", File.ReadAllText(Directory.GetFiles(client.DataFolder, "params_*.txt").Single()));
        }
    }

    [Fact]
    public void A_parameter_file_without_commands_fails_and_frees_the_tab_for_the_next_file()
    {
        using (var client = Admin())
        {
            string empty = Path.Combine(client.DataFolder, "empty.txt"), parameters = Path.Combine(client.DataFolder, "params.txt");
            File.WriteAllText(empty, "\n");
            File.WriteAllText(parameters, "V12?\n");
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, empty);
            client.Click("LoadParameterFileButton");
            Assert.True(client.Pump(() => client.Get<Button>("LoadParameterFileButton").Enabled, 2000));
            Assert.Equal("BTD Parameters File Failed to Complete", client.Get<Label>("DiagnosticsStatusLabel").Text);
            Assert.Equal("The command file holds no commands.", client.Get<Label>("DiagnosticsStatusDetailLabel").Text);
            Assert.True(client.Pump(() => { lock (client.ServerOutput) return client.ServerOutput.Last(l => l != null && l.Contains("SET-TERMINAL-SENDING")).EndsWith(",0"); }));
            // A real file loaded afterwards must run to completion.
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, parameters);
            client.Click("LoadParameterFileButton");
            Assert.True(client.Pump(() => client.Get<string>("_lastDiagnosticsResult") == "BTD Parameters File Complete", 30000));
        }
    }

    [Fact]
    public void Commands_reach_the_server_in_the_order_they_were_given()
    {
        // A bare connection without the window, used only to check command order.
        var connection = new LoopbackConnection();
#pragma warning disable CS0618
        for (int i = 0; i < 1000; i++)
            connection.Server.SendMiscCommand("SET-TERMINAL-SENDING," + i);
#pragma warning restore CS0618
        // A thousand commands go out back to back, and the listener must read them back in exactly
        // that order.
        for (int i = 0; i < 1000; i++)
            Assert.Equal("SET-TERMINAL-SENDING," + i, connection.ReadLine());
    }
}
