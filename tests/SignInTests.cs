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
            // The wrong password goes first, so the failed attempt must leave the client
            // disconnected with Connect still enabled before the real sign-in.
            Assert.Equal("Invalid account or password.", Connect("alice", "wrong"));
            Assert.Equal("Disconnected", Status[0]);
            Assert.True(MenuEnabled("File", "Connect"));

            Assert.Null(Connect());
            Assert.Equal("Connected", Status[0]);
            Assert.EndsWith(" - [alice]", Caption);
            Assert.False(MenuEnabled("File", "Connect"));
            Assert.True(MenuEnabled("File", "Disconnect"));
            Assert.False(MenuEnabled("Tools", "Management"));
        }

        [Fact]
        public void DisconnectSignsOutAndClearsTheGrid()
        {
            Connect();
            MainFormTests.SelectTab(Form, "Search");
            DataGridView grid = Ui.Run(() => Ui.Find<DataGridView>(Form, "dataGridView"));
            Ui.Run(() => Ui.Find<TextBox>(Form, "searchTextBox").Text = "dia");
            Ui.Run(() => Ui.Find<Button>(Form, "searchButton").PerformClick());
            // Waiting for rows makes sure the grid has something for Disconnect to clear.
            Ui.WaitFor(() => grid.Rows.Count > 0);

            ClickMenu("File", "Disconnect");
            // ClickMenu only queues the click, so the test waits for the status to change before
            // asserting.
            Ui.WaitFor(() => Status[0] == "Disconnected");
            Assert.Equal(0, Ui.Run(() => grid.Rows.Count));
            Assert.Equal(Constants.DEFAULT_TTD_CAPTION, Caption);
            Assert.True(MenuEnabled("File", "Connect"));
            Assert.False(MenuEnabled("File", "Disconnect"));
        }

        [Fact]
        public void ExitSignsOutFirstWhenConnected()
        {
            Connect();
            ClickMenu("File", "Exit");
            Ui.WaitFor(() => Form.IsDisposed);
            // The connection is closed: the stand-in rejects it now.
            using (SOAPAuthClient client = new SOAPAuthClient(Url))
                Assert.Equal("Invalid connection.", Assert.Throws<System.Exception>(() => client.Logout(LastConnectionID, "test")).Message);
        }

        [Fact]
        public void ExitClosesAtOnceWhenNotConnected()
        {
            ClickMenu("File", "Exit");
            Ui.WaitFor(() => Form.IsDisposed);
        }

        [Fact]
        public void UpdatePasswordChangesTheNextSignIn()
        {
            // Registering bob is what makes Tools → Management available after his sign-in.
            StandIn.Register("bob");
            Connect("bob", "builder");
            Assert.True(MenuEnabled("Tools", "Management"));
            ClickMenu("Tools", "Management", "Update Password");
            EditUserForm dialog = Ui.WaitForForm<EditUserForm>();

            // The form's own checks and the service's error keep it open.
            Assert.Equal("Current password cannot be empty.", Accept(dialog, "", "mason", "mason"));
            // The new and confirmed passwords differ by one letter, mason and masom, which trips
            // the mismatch check.
            Assert.Equal("New and confirmed password mismatch.", Accept(dialog, "builder", "mason", "masom"));
            Assert.Equal("Invalid current password.", Accept(dialog, "wrong", "mason", "mason"));
            Assert.Null(Accept(dialog, "builder", "mason", "mason"));

            ClickMenu("File", "Disconnect");
            Ui.WaitFor(() => Status[0] == "Disconnected");
            // After the change the old password is refused and the new one signs in.
            Assert.Equal("Invalid account or password.", Connect("bob", "builder"));
            Assert.Null(Connect("bob", "mason"));
        }

        /// <summary>Fills the password form and presses OK; returns the message shown, or null when it closed.</summary>
        private static string Accept(EditUserForm dialog, string current, string password, string confirmed)
        {
            Ui.Run(() =>
            {
                Ui.Find<TextBox>(dialog, "currentTokenTextBox").Text = current;
                Ui.Find<TextBox>(dialog, "newTokenTextBox").Text = password;
                Ui.Find<TextBox>(dialog, "confirmedTokenTextBox").Text = confirmed;
            });
            Ui.Post(() => Ui.Find<Button>(dialog, "acceptButton").PerformClick());
            // The wait ends on the first non-null answer: "closed" when the dialog is gone or
            // hidden, "box" when a message box is open. A box is closed and its text returned, and
            // the dialog stays for the next Accept.
            string shown = Ui.WaitFor(() => dialog.IsDisposed || !dialog.Visible ? "closed" : Ui.OpenMessageBox() != null ? "box" : null);
            return shown == "box" ? Ui.CloseMessageBox() : null;
        }

        /// <summary>Writes the tab's user back to the shared property, as its binding does when focus leaves the tab.</summary>
        private static void WriteBackUser(System.Guid tab)
        {
            // WriteValue pushes the bound control value back to its data source at once instead of
            // waiting for validation.
            Ui.Run(() => ((Control)MainControlsHolder.Instance[tab]).DataBindings["UserInfo"].WriteValue());
        }

        [Fact]
        public void OnlyTheShownTabSetsTheCaption()
        {
            // TTO is selected before signing in, so the caption must start with the TTO default
            // caption.
            MainFormTests.SelectTab(Form, "TTO");
            Connect();
            Assert.Equal(Constants.DEFAULT_TTO_CAPTION + " - [alice]", Caption);
            // Writing the shown tab's user back must leave the caption unchanged.
            WriteBackUser(Constants.Controls.TTOControlID);
            Assert.Equal(Constants.DEFAULT_TTO_CAPTION + " - [alice]", Caption);
        }

        [Fact]
        public void TheTTATabKeepsTheRegisteredFlag()
        {
            StandIn.Register("bob");
            Connect("bob", "builder");
            MainFormTests.SelectTab(Form, "TTA");
            // The TTA tab's user is written back while TTA is shown. Management must still be
            // enabled after switching to TTO, so the write-back keeps the registered flag.
            WriteBackUser(Constants.Controls.TTAControlID);
            MainFormTests.SelectTab(Form, "TTO");
            Assert.True(MenuEnabled("Tools", "Management"));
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
