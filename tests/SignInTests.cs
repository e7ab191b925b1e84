using System.Linq;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The sign-in jobs of the File, Tools and Help menus.</summary>
    public class SignInTests : ClientTest
    {
        [Fact]
        public void ConnectSignsInAndAWrongPasswordShowsTheError()
        {
            Assert.Equal("Invalid account or password.", Connect("alice", "wrong"));
            Assert.Equal("Disconnected", Status[0]);
            Assert.True(MenuEnabled("File", "Connect"));

            Assert.Null(Connect());
            Assert.Equal("Connected", Status[0]);
            Assert.EndsWith(" - [alice]", Caption);
            Assert.False(MenuEnabled("File", "Connect"));
            Assert.True(MenuEnabled("File", "Disconnect"));
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            ClickMenu("Help", "About");
            AboutForm about = Ui.WaitForForm<AboutForm>();
            Ui.Run(() =>
            {
                Assert.Equal("Topology Services Client", Ui.Find<Label>(about, "productLabel").Text);
                Assert.Equal("Version 1.0.0", Ui.Find<Label>(about, "versionLabel").Text);
                about.Close();
            });
        }
    }
}
