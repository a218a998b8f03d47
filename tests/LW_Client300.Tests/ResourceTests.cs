using System.ComponentModel;
using System.Drawing;
using LW_Client300.Properties;
using Xunit;

public class ResourceTests
{
    [Fact]
    public void Bitmap_icon_and_sound_resources_load()
    {
        Assert.Equal(Color.FromArgb(0, 192, 0), Resources.LampGreenOn.GetPixel(32, 32));
        Assert.Equal(32, Resources.LightningWorksClient300LogIcon.Width);
        using (var sound = Resources.SoundAlarmBeep)
            Assert.True(sound.Length > 44);
    }

    [Fact]
    public void Main_form_icon_loads_from_the_form_resources()
    {
        var resources = new ComponentResourceManager(typeof(LW_Client300.LWClient300));
        Assert.Equal(32, ((Icon)resources.GetObject("$this.Icon")).Width);
    }
}
