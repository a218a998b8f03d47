using System.IO;
using BRATEVEL.Common;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void Values_are_read_back_by_names_in_any_case_listed_and_removed()
    {
        string path = Path.GetTempFileName();
        try
        {
            var ini = new IniFile(path);
            Assert.Equal(5, ini.ReadInt("Sounder", "Repeat", 5, true));
            ini.WriteString("Defaults", "StartupLanguageName", "中文");
            Assert.Equal(5, ini.ReadInt("SOUNDER", "repeat", 7));
            Assert.Equal("中文", ini.ReadStringUnicode("defaults", "startuplanguagename", ""));
            Assert.Equal(new[] { "Sounder", "Defaults" }, ini.ReadSections());
            ini.RemoveKey("sounder", "REPEAT");
            Assert.Empty(ini.ReadKeys("Sounder"));
            Assert.Equal("none", ini.ReadString("Sounder", "Repeat", "none"));
        }
        finally
        {
            File.Delete(path);
        }
    }
}
