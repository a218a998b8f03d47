using System;
using System.Reflection;
using System.Windows.Forms;
using BRATEVEL.BTD.AnyClient;
using BRATEVEL.BTD.Common;
using LW_Client300;
using Xunit;

public class SystemStatusDialogTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    static object Field(LWClient300 form, string name) => typeof(LWClient300).GetField(name, Private).GetValue(form);

    static Control Find(Form dialog, string name) => dialog.Controls.Find(name, true)[0];

    [Fact]
    public void Details_window_shows_a_selftest_switches_antenna_counts_and_tells_the_owner_it_closed()
    {
        var languageStrings = new LanguageStrings(null, null);
        new SystemStatusDialog(languageStrings).AddDefaultTranslations();
        using (var owner = new LWClient300(languageStrings))
        {
            typeof(LWClient300).GetField("LicenceActivated", Private).SetValue(owner, true);
            typeof(LWClient300).GetField("_btdConnected", Private).SetValue(owner, true);
            typeof(LWClient300).GetMethod("ViewSystemStatusStatusButton_Click", Private).Invoke(owner, new object[] { null, EventArgs.Empty });
            var dialog = (SystemStatusDialog)Field(owner, "_systemStatusDialog");

            // What MessageHandling writes for a SELFTEST300 message before it calls ActionSTATUS.
            ref SelftestInfoStruct selftest = ref owner.GetSelftestResults();
            selftest.VoltageRailMinus5mv = -4987;
            selftest.StatusFlags2 = 0x2C;
            selftest.SelfTestFlags = "01000";
            selftest.TertiaryFailureCount = 7;
            owner.GetSystemStatus().bsStatus = 2;
            owner.ActionSTATUS(DateTime.Now);

            Assert.Equal("-4987 mV", Find(dialog, "RailMinus5Value").Text);
            Assert.Equal("0x2C", Find(dialog, "StatusFlags2Value").Text);
            Assert.Equal("01000", Find(dialog, "SelfTestFlagsValue").Text);
            Assert.Contains("Fault (2)", Find(dialog, "BsStatusValue").Text);
            Assert.Equal("7", Find(dialog, "FailureValue2").Text);

            var showCounts = (CheckBox)Field(owner, "ShowAntennaCountsCheckBox");
            Assert.False(Find(dialog, "FailureValue2").Visible);
            showCounts.Checked = true;
            Assert.True(Find(dialog, "FailureValue2").Visible);
            showCounts.Checked = false;
            Assert.False(Find(dialog, "SaturationLabel").Visible);

            dialog.Close();
            Assert.Null(Field(owner, "_systemStatusDialog"));
        }
    }
}
