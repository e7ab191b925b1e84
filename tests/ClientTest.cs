using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using IXRARIO.Stubs;
using Xunit;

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
        internal Guid LastConnectionID
        {
            get { return lastUser_.ConnectionID; }
        }

        /// <summary>Sets an option of the property grid from its text, as typed or picked there.</summary>
        internal void SetOption(string displayName, string text)
        {
            Ui.Run(() =>
            {
                object options = Ui.Find<PropertyGrid>(Form, "propertyGrid").SelectedObject;
                PropertyDescriptor property = TypeDescriptor.GetProperties(options).Cast<PropertyDescriptor>().Single(p => p.DisplayName == displayName);
                property.SetValue(options, property.Converter.ConvertFromString(text));
            });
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

        /// <summary>The options shown in the property grid.</summary>
        internal T Options<T>()
        {
            return Ui.Run(() => (T)Ui.Find<PropertyGrid>(Form, "propertyGrid").SelectedObject);
        }

        /// <summary>Searches the search tab for the text; waits for rows or a message box.</summary>
        internal static DataGridView Search(TTDSearchControl control, string text)
        {
            DataGridView grid = (DataGridView)Ui.Field(control, "dataGridView");
            Ui.Run(() => { grid.Rows.Clear(); ((TextBox)Ui.Field(control, "searchTextBox")).Text = text; });
            Ui.Post(() => ((Button)Ui.Field(control, "searchButton")).PerformClick());
            Ui.WaitFor(() => grid.Rows.Count > 0 || Ui.OpenMessageBox() != null);
            return grid;
        }

        /// <summary>Clicks the search tab's retrieve menu item (by its place) and waits for the form it opens.</summary>
        internal static T Retrieve<T>(TTDSearchControl control, int item) where T : Form
        {
            Ui.Post(() => ((ToolStripItem[])Ui.Field(control, "retrieveMenuItems_"))[item].PerformClick());
            return Ui.WaitForForm<T>();
        }

        /// <summary>Clicks a button of the owner's page navigator (0 first, 1 previous, 3 next, 4 last); waits for rows.</summary>
        internal static void Navigate(object owner, int button)
        {
            DataGridView grid = (DataGridView)Ui.Field(owner, "dataGridView");
            Ui.Run(() => { grid.Rows.Clear(); ((ToolStrip)Ui.Field(owner, "dataNavigator_")).Items[button].PerformClick(); });
            Ui.WaitFor(() => grid.Rows.Count > 0);
        }

        /// <summary>Clicks the column's header as the mouse does.</summary>
        internal static void ClickHeader(DataGridView grid, int column)
        {
            MethodInfo click = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.Run(() => click.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) }));
        }

        internal static void SelectRows(DataGridView grid, params int[] rows)
        {
            Ui.Run(() => { grid.ClearSelection(); foreach (int row in rows) grid.Rows[row].Selected = true; });
        }

        /// <summary>The values of the grid's column, top down.</summary>
        internal static string[] Cells(DataGridView grid, int column)
        {
            return Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value, CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// Select All then Copy of the owner's grid menu; asserts that the clipboard has the rows,
        /// their visible cells tab-separated.
        /// </summary>
        internal static void AssertSelectAllCopies(object owner, params string[] rows)
        {
            string[] lines = Ui.Run(() =>
            {
                ((ToolStripItem)Ui.Field(owner, "selectAllMenuItem_")).PerformClick();
                ((ToolStripItem)Ui.Field(owner, "copyMenuItem_")).PerformClick();
                return Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            });
            Assert.Equal(rows, lines);
        }
    }
}
