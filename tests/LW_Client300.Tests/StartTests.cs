/*
 * Starts a client with an empty string and checks that it connects, that BTD-300-CLIENT,PC-CLIENT
 * appears in the server output, that no message appears, that the status reads Connected and
 * "Licence not activated", and that MainTabPage stays selected.
 */
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void Start_finds_the_stand_in_and_says_the_licence_is_not_activated()
    {
        using (var client = new RunningClient(""))
        {
            client.WaitConnected();
            Assert.True(client.ServerSaw("BTD-300-CLIENT,PC-CLIENT"));
            Assert.Empty(client.Messages);
            Assert.True(client.Pump(() => client.Get<ToolStripStatusLabel>("ServerConnectionStatusToolStripStatusLabel").Text == "Connected"));
            Assert.True(client.Pump(() => client.Get<Label>("SystemStatusLightDetailLabel").Text == "Licence not activated"));
            Assert.Same(client.Get<TabPage>("MainTabPage"), client.Get<TabControl>("MainTabControl").SelectedTab);
            // == between an Image and a Bitmap compares references, so the light must hold the
            // very _lampGreenOnBitMap object.
            Assert.True(client.Pump(() => client.Get<PictureBox>("ConnectionLightPictureBox").Image == client.Get<System.Drawing.Bitmap>("_lampGreenOnBitMap")));
        }
    }
}
