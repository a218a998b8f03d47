using System.Text;
using BRATEVEL.BTD.Server;
using Xunit;

public class FramingTests
{
    [Fact]
    public void NetMessageEncode_appends_the_five_digit_crc_and_the_end_mark()
    {
        // CRC-16, polynomial 0x1021, initial 0xFFFF: the check value of "123456789" is 0x29B1.
        Assert.Equal("123456789,10673$", Encoding.ASCII.GetString(LWServer.NetMessageEncode("123456789")));
    }
}
