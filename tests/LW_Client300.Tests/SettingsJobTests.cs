/*
 * xUnit tests that drive a live client window through RunningClient on the user settings tab. They
 * change controls by their field names and press the save buttons. They then check the
 * client300Configuration object, the labels that depend on it, and outside effects: the Run
 * registry key, the server output, the exported CSV, the INI file and the settings XML file. Each
 * test makes its own client in a using block, so disposal ends that client before the next test
 * starts. Where a result arrives later, Pump polls a condition until it holds.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using BRATEVEL.BTD.Common;
using BRATEVEL.BTD.Server;
using BRATEVEL.XMLClient300Settings;
using LW_Client300;
using Microsoft.Win32;
using Xunit;

/// <summary>The User Settings tab (J13–J17), its leave check, and the INI and XML files behind it.</summary>
public class SettingsJobTests
{
    /// <summary>
    /// Reads whatever the client's client300Configuration field holds at the moment of the call, so
    /// assertions made after a save see the value the save left there.
    /// </summary>
    static Client300UserSettings Saved(RunningClient client) { return client.Get<Client300UserSettings>("client300Configuration"); }

    [Fact]
    public void J13_auto_start_is_written_to_and_removed_from_the_Run_key()
    {
        // What ./start.sh does before the program starts: Mono's registry lacks the key Windows has.
        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"));
        using (var client = new RunningClient())
        {
            client.ShowTab("ClientSettingsTabPage");
            // The key is opened again on each call, so every check reads the registry as the
            // latest save left it.
            Func<RegistryKey> key = () => Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
            // True when any value under Run equals Application.ExecutablePath, whatever its value
            // name, so the check does not depend on the name the client writes.
            Func<bool> run = () => key().GetValueNames().Any(name => Equals(key().GetValue(name), Application.ExecutablePath));
            client.Get<CheckBox>("AutoStartCheckBox").Checked = true;
            client.Get<CheckBox>("AutoStartMinimisedCheckBox").Checked = true;
            // One save stores both boxes: the Run entry appears, and the settings object records
            // AutoStartEnabled and AutoStartMinimised as true.
            client.Get<Button>("AutoStartSaveButton").PerformClick();
            Assert.True(run());
            Assert.True(Saved(client).AutoStartEnabled && Saved(client).AutoStartMinimised);
            client.Get<CheckBox>("AutoStartCheckBox").Checked = false;
            // Saving with auto start unchecked must remove the entry, and the save button is then
            // expected to be disabled because nothing is left unsaved.
            client.Get<Button>("AutoStartSaveButton").PerformClick();
            Assert.False(run());
            Assert.False(client.Get<Button>("AutoStartSaveButton").Enabled);
        }
    }

    [Fact]
    public void J14_distance_units_relabel_the_ranges_and_are_kept()
    {
        using (var client = new RunningClient())
        {
            client.ShowTab("ClientSettingsTabPage");
            // Index 1 is expected to mean miles: after the save, the far-distant unit label reads
            // "Miles" and the overhead range label ends in " Miles".
            client.Get<ComboBox>("DistanceUnitsSelectorComboBox").SelectedIndex = 1;
            client.Get<Button>("SaveUnitsButton").PerformClick();
            Assert.Equal(1, Saved(client).DistanceUnitIndex);
            Assert.Equal("Miles", client.Get<Label>("FarDistantRangeUnitLabel").Text);
            Assert.EndsWith(" Miles", client.Get<Label>("OverheadRangeLabel").Text);
        }
    }

    [Fact]
    public void J15_flash_display_time_is_shown_used_and_kept()
    {
        using (var client = new RunningClient())
        {
            client.ShowTab("ClientSettingsTabPage");
            // Worked case: with 30 saved, the group box caption contains " 30 " and
            // GetFlashDisplayTimeSecs returns 30 times _persistenceBoxMulitplier. The seconds
            // value therefore follows the persistence unit, which J58 shows can be set from the
            // simulator.
            client.Get<NumericUpDown>("MaximumFlashDisplayTimeNumericUpDown").Value = 30;
            client.Get<Button>("SaveFlashDisplaySettingsButton").PerformClick();
            Assert.Equal(30, Saved(client).FlashDisplayTime);
            Assert.Contains(" 30 ", client.Get<GroupBox>("FlashCountGroupBox").Text);
            Assert.Equal(30 * client.Get<int>("_persistenceBoxMulitplier"), client.Call("GetFlashDisplayTimeSecs"));
        }
    }

    [Fact]
    public void J16_a_chosen_sound_plays_and_sounds_snooze_and_jump_to_front_are_kept()
    {
        using (var client = new RunningClient())
        {
            client.ShowTab("ClientSettingsTabPage");
            // Choosing a sound plays it at once, before any save.
            client.Get<ComboBox>("LocalAlertSoundComboBox").SelectedIndex = 3;
            // Mono's SoundPlayer holds the decoded WAV once Play has sent it to the (ALSA) device.
            var player = client.Get<SoundPlayer>("_soundPlayerAlert");
            // Polls until the player's adata member is set, and fails with "no sound played" if it
            // never is.
            Assert.True(client.Pump(() => RunningClient.Member(player, "adata") != null), "no sound played");
            client.Get<CheckBox>("LocalCautionEnabledCheckBox").Checked = false;
            client.Get<NumericUpDown>("WarningSnoozeTimeNumericUpDown").Value = 25;
            client.Get<CheckBox>("JumpToFrontEnableCheckBox").Checked = false;
            // One button saves all four sounder values, which are compared in a single array:
            // sound index 3, caution off, snooze 25, jump to front off.
            client.Get<Button>("SaveSounderSettingsButton").PerformClick();
            var saved = Saved(client);
            Assert.Equal(new object[] { 3, false, 25, false }, new object[] { saved.LocalAlertSoundIndex, saved.LocalCautionEnabled, saved.LocalWarningSnoozeTime, saved.JumpToFrontEnabled });
            Assert.False(client.Get<Button>("SaveSounderSettingsButton").Enabled);
            // Neither the sound nor the save may raise a message box.
            Assert.Empty(client.Messages);
        }
    }

    [Fact]
    public void J17_export_writes_the_day_from_the_server_to_CSV()
    {
        using (var client = RunningClient.Licensed())
        {
            // A status the stand-in keeps for READ has arrived.
            Assert.True(client.Pump(() => client.Get<bool>("GoodBTDStatusReceived"), 10000), "no status");
            client.ShowTab("ClientSettingsTabPage");
            string csv = Path.Combine(client.DataFolder, "day.csv");
            // The save dialog is answered with day.csv in the client's data folder, so the test
            // can read the file afterwards.
            client.DialogHandler = f => RunningClient.AnswerFileDialog(f, csv);
            client.Get<Button>("ExportDataButton").PerformClick();
            Assert.True(client.Pump(() => client.SawMessage("export completed"), 10000), "no export");
            // Exporting today must ask the server for exactly one day: from today at 00:00:00 to
            // tomorrow at 00:00:00, dates formatted yyyy-MM-dd in the invariant culture, with a
            // trailing 0.
            Assert.True(client.ServerSaw(string.Format(CultureInfo.InvariantCulture, "READ,{0:yyyy-MM-dd} 00:00:00,{1:yyyy-MM-dd} 00:00:00,0", DateTime.Today, DateTime.Today.AddDays(1))));
            string[] lines = File.ReadAllLines(csv);
            // The CSV must begin with the header row, hold at least one NFDATA300: line, and hold
            // no line containing BAD MESSAGE LINE.
            Assert.StartsWith("Header,Sensor ID,", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("NFDATA300:,"));
            Assert.DoesNotContain(lines, l => l.Contains("BAD MESSAGE LINE"));
        }
    }

    [Fact]
    public void J17_export_refuses_a_future_day()
    {
        using (var client = new RunningClient())
        {
            client.ShowTab("ClientSettingsTabPage");
            // A start of tomorrow is refused at once: exactly one message beginning "Attention: ",
            // and no Save As form among the open forms.
            client.Get<DateTimePicker>("StartTimeSelectDateTimePicker").Value = DateTime.Today.AddDays(1);
            client.Get<Button>("ExportDataButton").PerformClick();
            Assert.Single(client.Messages);
            Assert.StartsWith("Attention: ", client.Messages[0]);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Save As");
        }
    }

    [Fact]
    public void Leaving_the_tab_with_unsaved_edits_asks_No_stays_Yes_drops_them()
    {
        using (var client = new RunningClient())
        {
            client.ShowTab("ClientSettingsTabPage");
            var tabs = client.Get<TabControl>("MainTabControl");
            var units = client.Get<ComboBox>("DistanceUnitsSelectorComboBox");
            // Index 2 differs from the saved index 0 that the end of the test expects, so this is
            // an unsaved edit.
            units.SelectedIndex = 2;
            units.Focus();
            // Answering No must cancel the tab switch, leaving the settings tab selected and the
            // edit in place.
            client.DialogHandler = f => RunningClient.Click(f, "No");
            client.ShowTab("MainTabPage");
            Assert.True(client.Pump(() => tabs.SelectedTab.Name == "ClientSettingsTabPage"));
            Assert.Equal(2, units.SelectedIndex);
            // With no handler set, the test does not answer the second prompt. It expects two
            // messages in all, the switch to go through, and the box back at its saved index 0.
            client.DialogHandler = null;
            units.Focus();
            client.ShowTab("MainTabPage");
            client.Wait(200);
            Assert.Equal(2, client.Messages.Count);
            Assert.Equal("MainTabPage", tabs.SelectedTab.Name);
            Assert.Equal(0, units.SelectedIndex);
        }
    }

    [Fact]
    public void Ini_key_changed_in_the_file_is_seen_at_the_next_start()
    {
        using (var client = new RunningClient())
        {
            // IniFilePath locates the INI file, which must already hold RepeatSeconds=30 after a
            // start.
            string ini = (string)client.Call("IniFilePath");
            Assert.Contains("RepeatSeconds=30", File.ReadAllText(ini));
            // The form is closed first. The key is then rewritten in lower case with the value 7,
            // so the next start must match the key without regard to case.
            client.Form.Close();
            File.WriteAllText(ini, File.ReadAllText(ini).Replace("RepeatSeconds=30", "repeatseconds=7"));
            // A second LWClient300 with the same InstanceSuffix reads the same INI.
            // GetSoundRepeatSeconds is static, so the value is read from the class rather than
            // from either form.
            var next = new LWClient300(client.Form.InstanceSuffix);
            next.Show();
            Assert.True(client.Pump(() => LWClient300.GetSoundRepeatSeconds() == 7));
            next.Close();
        }
    }

    [Fact]
    public void Settings_written_to_the_XML_file_are_read_back()
    {
        using (var client = new RunningClient())
        {
            var settings = Saved(client);
            // The fields set here cover several types: a Base64 string, bools, ints and plain
            // strings.
            settings.AdminPasswordHash = Convert.ToBase64String(new byte[] { 1, 2, 3, 250, 251, 252 });
            settings.AutoStartMinimised = true;
            settings.DistanceUnitIndex = 2;
            settings.LocalCautionSnoozeTime = 20;
            settings.MapType = "hybrid";
            // No code is set: a fresh start holds null, which the file keeps as empty.
            settings.ActivationCode = "";
            // Puts the changed object back into client300Configuration so that WriteSettingsXML
            // writes it.
            client.Set("client300Configuration", settings);
            var server = client.Get<LWServer>("_lWServer");
            // The same hash is placed on the server's network settings and on one previous host,
            // so the file must carry these server-side values as well.
            server._networkSettings._networkPasswordHash = settings.AdminPasswordHash;
            server.PreviousHosts.Add(new GoodHost("old", 25367, 25367, true, "127.0.0.1", "user", settings.AdminPasswordHash));
            // The write must report true. Defaults are then restored and the server values
            // cleared, so anything that matches afterwards can only have come from the file.
            Assert.True((bool)client.Call("WriteSettingsXML"));
            client.Call("SetDefaultClientUserSettings");
            server._networkSettings._networkPasswordHash = "";
            server.PreviousHosts.Clear();
            client.Call("ReadSettingsXML");
            // The object read back must equal the one written, and the hash must reach both the
            // network settings and the single previous host.
            Assert.Equal(settings, Saved(client));
            Assert.Equal(settings.AdminPasswordHash, server._networkSettings._networkPasswordHash);
            Assert.Equal(settings.AdminPasswordHash, server.PreviousHosts.Single().PasswordHash);
            Assert.Empty(client.Messages);
        }
    }
}
