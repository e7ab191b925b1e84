using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using IXRARIO.Stubs;

namespace IXRARIO.Tests
{
    /// <summary>
    /// A test of the client against the server stand-in: each test starts the stand-in on a free
    /// loopback port and opens the main window, and ends with both closed.
    /// </summary>
    public abstract class ClientTest : IDisposable
    {
        internal readonly RemoteServicesHost StandIn;
        internal readonly string Url;
        internal readonly MainForm Form;
        private UserInformation lastUser_ = null;

        protected ClientTest()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            StandIn = RemoteServicesHost.Start(port);
            Url = "http://127.0.0.1:" + port;
            Form = MainFormTests.Open();
        }

        public void Dispose()
        {
            Ui.Run(() => { if (!Form.IsDisposed) Form.Close(); });
            StandIn.Dispose();
        }

        /// <summary>Signs in through File → Connect; returns the error shown, or null.</summary>
        internal string Connect(string account = "alice", string password = "secret")
        {
            ClickMenu("File", "Connect");
            ConnectForm dialog = Ui.WaitForForm<ConnectForm>();
            Ui.Run(() =>
            {
                Ui.Find<TextBox>(dialog, "serviceURLTextBox").Text = Url;
                Ui.Find<TextBox>(dialog, "accountTextBox").Text = account;
                Ui.Find<TextBox>(dialog, "passwordTextBox").Text = password;
            });
            Ui.Post(() => Ui.Find<Button>(dialog, "acceptButton").PerformClick());
            string error = Ui.WaitFor(() => dialog.IsDisposed || !dialog.Visible ? "" : Ui.OpenMessageBox() != null ? "box" : null) == "box" ? Ui.CloseMessageBox() : null;
            if (error != null) Ui.Run(() => dialog.Close());
            else lastUser_ = Ui.Run(() => (UserInformation)GlobalPropertiesHolder.Instance[Constants.GlobalProperties.UserInfoID].Value);
            return error;
        }

        /// <summary>Clicks a menu item of the main menu; queued, so it may open a dialog.</summary>
        internal void ClickMenu(params string[] path)
        {
            Ui.Post(() => Ui.ClickMenu(Form.MainMenuStrip.Items, path));
        }

        internal bool MenuEnabled(params string[] path)
        {
            return Ui.Run(() => Ui.MenuItem(Form.MainMenuStrip.Items, path).Enabled);
        }

        /// <summary>The connection the client signed in with last.</summary>
        internal System.Guid LastConnectionID
        {
            get { return lastUser_.ConnectionID; }
        }

        internal string Caption
        {
            get { return Ui.Run(() => Form.Text); }
        }

        /// <summary>The texts of the status strip's items shown.</summary>
        internal string[] Status
        {
            get { return Ui.Run(() => Ui.Find<StatusStrip>(Form, "statusStrip").Items.Cast<ToolStripItem>().Where(i => i.Available).Select(StatusText).ToArray()); }
        }

        private static string StatusText(ToolStripItem item)
        {
            ToolStripControlHost host = item as ToolStripControlHost;
            return host == null ? item.Text : ((ToolStrip)host.Control).Items[2].Text;
        }
    }
}
