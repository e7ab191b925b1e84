using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The Compare tab: open a topology file, transfer and compare it, page and retrieve.</summary>
    public class TTDCompareTests : ClientTest, IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps runs from sharing the file.
        /// </summary>
        private readonly string path_ = Path.Combine(Path.GetTempPath(), "TTDCompareTests-" + Guid.NewGuid() + ".nnt");

        public new void Dispose()
        {
            base.Dispose();
            File.Delete(path_);
        }

        private TTDCompareControl Tab
        {
            get { return Ui.Run(() => Ui.Find<TTDCompareControl>(Form, "TTDCompareControl")); }
        }

        private DataGridView Grid
        {
            get { return (DataGridView)Ui.Field(Tab, "dataGridView"); }
        }

        private string[] Names
        {
            // Column 1 is the name column, the same index Start sets as the main ordering column.
            get { return Ui.Run(() => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value).ToArray()); }
        }

        /// <summary>Signs in, selects the tab and sets the compare options and the grid's order (by name, ascending).</summary>
        private void Start(string account = "alice", string password = "secret", int limit = 10)
        {
            Assert.Null(Connect(account, password));
            MainFormTests.SelectTab(Form, "Compare");
            SetOptions(true, true, true, true, limit);
            Ui.Run(() =>
            {
                // Both the local and server orders are set ascending on the name column, so names
                // decide row order, e.g. dia, Dia-b, sql, SQL-c.
                TTDCompareOrderingOptions ordering = TTDCompareOrderingOptionsHolder.Singleton.Instance;
                ordering.MainColumnNumber = 1;
                ordering.MainLocalDescending = ordering.MainServerDescending = false;
            });
        }

        /// <summary>Sets the options as the property grid does.</summary>
        private void SetOptions(bool ts, bool cs, bool eps, bool vs, int limit = 10)
        {
            Ui.Run(() =>
            {
                TTDCompareOptions options = (TTDCompareOptions)Ui.Find<PropertyGrid>(Form, "propertyGrid").SelectedObject;
                options.CompareTS = ts;
                options.CompareCS = cs;
                options.CompareEPS = eps;
                options.CompareVS = vs;
                options.CompareResultLimit = limit;
                // Only the compare limit varies between tests. A limit of 2 gives pages of two
                // rows.
                options.RetrieveResultLimit = 10;
            });
        }

        /// <summary>
        /// Writes a topology file of the lines (name TS CS EPS VS) and opens it through File → Open,
        /// typing its path into the file dialog; returns the file's text.
        /// </summary>
        private string Open(params string[] topologies)
        {
            // Spaces become tabs, so "mine T6 C8 E3 V2" is written as five tab-separated fields.
            File.WriteAllLines(path_, topologies.Select(t => t.Replace(' ', '\t')));
            ClickMenu("File", "Open");
            // On a machine where it has not been used yet, Mono's file dialog first says that its
            // start folder (the desktop) does not exist.
            if (Ui.WaitFor(() => Ui.OpenMessageBox() != null ? "box" : Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "DialogForm") ? "dialog" : null) == "box")
                Ui.CloseMessageBox();
            // The file dialog is found by its type name, DialogForm.
            Form dialog = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm"));
            Ui.Post(() =>
            {
                // Of the dialog's combo boxes, exactly one is expected to be a plain, editable
                // one: the path box. Subclasses and drop-down lists are excluded, and Single
                // throws if the count differs.
                dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path_;
                dialog.AcceptButton.PerformClick();
            });
            Ui.WaitFor(() => dialog.IsDisposed || !dialog.Visible);
            // The returned text is what the tab's rich text box must show after the open.
            return File.ReadAllText(path_);
        }

        /// <summary>Runs Tools → Compare, waits for its new transfer and checks the status line.</summary>
        private void Compare(string status)
        {
            TTDCompareControl tab = Tab;
            // The ID from before the run is kept so the wait can tell a new transfer from the old
            // one. A message box also ends the wait, as when nothing matches.
            object transferID = Ui.Field(tab, "transferID_");
            ClickMenu("Tools", "Compare");
            Ui.WaitFor(() => !Ui.Field(tab, "transferID_").Equals(transferID) || Ui.OpenMessageBox() != null);
            // The third visible status item carries the record and page text, e.g. "1 - 2 / 4
            // record(s); 1 / 2 page(s)."
            Assert.Equal(status, Status[2]);
        }

        /// <summary>Presses the left button at one point of the control and lets it go at another, as the mouse does.</summary>
        private static void Drag(Control control, Point from, Point to)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // Each message goes straight to WndProc by reflection. lParam packs Y in the high 16
            // bits and X in the low ones, so (50, 31) becomes 31 × 65536 + 50 = 2031666, and
            // wParam carries the button flags.
            Action<int, int, Point> send = (message, buttons, point) => wndProc.Invoke(control, new object[] { Message.Create(control.Handle, message, (IntPtr)buttons, (IntPtr)((point.Y << 16) | point.X)) });
            // 0x201, 0x200 and 0x202 are WM_LBUTTONDOWN, WM_MOUSEMOVE and WM_LBUTTONUP. wParam 1
            // marks the left button held during the press and the move, and 0 marks its release.
            send(0x201, 1, from);
            send(0x200, 1, to);
            send(0x202, 0, to);
        }

        [Fact]
        public void OpenShowsTheFileAndCloseClearsIt()
        {
            Start();
            // Before any file is open, Close and Compare stay disabled.
            Assert.True(MenuEnabled("File", "Open"));
            Assert.False(MenuEnabled("File", "Close"));
            Assert.False(MenuEnabled("Tools", "Compare"));

            string text = Open("mine T6 C8 E3 V2");
            Assert.Equal(text, Ui.Run(() => Ui.Find<RichTextBox>(Form, "richTextBox").Text));
            Assert.True(MenuEnabled("File", "Close"));
            Assert.True(MenuEnabled("Tools", "Compare"));

            ClickMenu("File", "Close");
            Ui.WaitFor(() => Ui.Find<RichTextBox>(Form, "richTextBox").Text == "");
            Assert.False(MenuEnabled("File", "Close"));
            Assert.False(MenuEnabled("Tools", "Compare"));
        }

        [Fact]
        public void CompareListsTheMatchesAndOneCriterionOffWidensThem()
        {
            Start();
            Open("mine T6 C8 E3 V2", "other T4 C6 E2 V9");
            // With all four criteria on, only sql matches. Turning VS off widens the match to four
            // names.
            Compare("1 - 1 / 1 record(s).");
            Assert.Equal(new[] { "sql" }, Names);

            SetOptions(true, true, true, false);
            Compare("1 - 4 / 4 record(s).");
            Assert.Equal(new[] { "dia", "Dia-b", "sql", "SQL-c" }, Names);
        }

        [Fact]
        public void CompareWithNoMatchShowsThereAreNoResults()
        {
            Start();
            Open("none T1 C1 E1 V1");
            ClickMenu("Tools", "Compare");
            // No transfer change is awaited here: the message box is the result, and closing it
            // returns its text.
            Assert.Equal("There are no result records.", Ui.CloseMessageBox());
            Assert.Empty(Names);
            Assert.Equal("No results", Status[2]);
        }

        [Fact]
        public void LaterPagesOfARegisteredUserCompareAgainWithTheKeptTransfer()
        {
            StandIn.Register("bob");
            // A compare limit of 2 splits the four matches into two pages.
            Start("bob", "builder", 2);
            Open("a T4 C6 E2 V1", "b T6 C8 E3 V2", "c T6 C8 E3 V3");
            Compare("1 - 2 / 4 record(s); 1 / 2 page(s).");
            Assert.Equal(new[] { "dia", "Dia-b" }, Names);
            object transferID = Ui.Field(Tab, "transferID_");

            ToolStripNavigator navigator = (ToolStripNavigator)Ui.Field(Tab, "dataNavigator_");
            // Item 3 of the navigator is the next-page button.
            Ui.Run(() => navigator.Items[3].PerformClick());
            Ui.WaitFor(() => navigator.NavigationText == "3 - 4 / 4 record(s); 2 / 2 page(s).");
            Assert.Equal(new[] { "sql", "SQL-c" }, Names);
            // An unchanged transferID_ shows the second page came from the kept transfer rather
            // than a new one.
            Assert.Equal(transferID, Ui.Field(Tab, "transferID_"));
        }

        [Fact]
        public void ClickOnTheSplitterCollapsesTheFilePaneAndExpandsItAndADragResizesIt()
        {
            Start();
            CollapsibleSplitter splitter = Ui.Run(() => Ui.Find<CollapsibleSplitter>(Form, "collapsibleSplitter"));
            Panel pane = Ui.Run(() => Ui.Find<Panel>(Form, "topPanel"));
            int height = Ui.Run(() => pane.Height);
            Point point = new Point(50, 1);

            // A press and release at the same point is a click, which collapses the pane. The
            // second click expands it with its old height.
            Ui.Run(() => Drag(splitter, point, point));
            Ui.WaitFor(() => splitter.SplitterState == SplitterState.Collapsed);
            Assert.False(Ui.Run(() => pane.Visible));

            Ui.Run(() => Drag(splitter, point, point));
            Ui.WaitFor(() => splitter.SplitterState == SplitterState.Expanded);
            Assert.True(Ui.Run(() => pane.Visible && pane.Height == height));

            // Moving 30 pixels down with the button held is a drag, not a click, so the pane grows
            // by exactly 30 and stays expanded.
            Ui.Run(() => Drag(splitter, point, new Point(50, 31)));
            Assert.Equal(SplitterState.Expanded, splitter.SplitterState);
            Assert.Equal(height + 30, Ui.Run(() => pane.Height));
        }

        [Fact]
        public void RetrieveOpensTheIndexesOccurrencesAndRelationsOfTheSelectedResult()
        {
            StandIn.Register("bob");
            Start("bob", "builder");
            Open("mine T6 C8 E3 V2");
            Compare("1 - 1 / 1 record(s); 1 / 1 page(s).");
            // A selected row of a registered user makes the retrieve items available.
            Ui.Run(() => Grid.Rows[0].Selected = true);
            Assert.True(Ui.Run(() => ((ToolStripMenuItem)Ui.Field(Tab, "indexMenuItem_")).Available));

            // Each item opens a TTDIndexesFormEx with its own title and row count. Each form is
            // closed and gone before the next item is clicked.
            foreach (var (item, title, rows) in new[] { ("indexMenuItem_", "TTD Index(es)", 2), ("occurrenceMenuItem_", "TTD Occurrence(s)", 1), ("relationMenuItem_", "TTD Relation(s)", 2) })
            {
                Ui.Post(() => ((ToolStripMenuItem)Ui.Field(Tab, item)).PerformClick());
                TTDIndexesFormEx form = Ui.WaitForForm<TTDIndexesFormEx>();
                Ui.Run(() =>
                {
                    Assert.Equal(title, form.Text);
                    Assert.Equal(rows, ((DataGridView)Ui.Field(form, "indexDataGridView")).Rows.Count);
                    form.Close();
                });
                Ui.WaitFor(() => !Application.OpenForms.OfType<TTDIndexesFormEx>().Any());
            }
        }

        [Fact]
        public void SelectAllAndCopyPutTheResultsOnTheClipboard()
        {
            Start();
            Open("a T4 C6 E2 V1");
            Compare("1 - 2 / 2 record(s).");
            Ui.Run(() =>
            {
                ((ToolStripMenuItem)Ui.Field(Tab, "selectAllMenuItem_")).PerformClick();
                Assert.Equal(2, Grid.SelectedRows.Count);
                Assert.False(((ToolStripMenuItem)Ui.Field(Tab, "indexMenuItem_")).Available); // for registered users only
                ((ToolStripMenuItem)Ui.Field(Tab, "copyMenuItem_")).PerformClick();
            });
            // A line a row, its visible cells without the hidden ID column.
            Assert.Equal(new[] { "dia", "Dia-b" }, Ui.Run(() => Clipboard.GetText()).Split(new[] { "\r\n" }, StringSplitOptions.None));
        }

        [Fact]
        public void HeaderClickSortsTheResultsAndTheNextCompareKeepsTheOrder()
        {
            Start();
            Open("a T4 C6 E2 V1", "b T6 C8 E3 V2");
            Compare("1 - 3 / 3 record(s).");
            Assert.Equal(new[] { "dia", "Dia-b", "sql" }, Names);

            DataGridView grid = Grid;
            // Row −1 addresses the column header, so the press and release land on the centre of
            // the name header.
            Rectangle header = Ui.Run(() => grid.GetCellDisplayRectangle(1, -1, false));
            Point center = new Point(header.X + header.Width / 2, header.Y + header.Height / 2);
            Ui.Run(() => Drag(grid, center, center));
            // The click reverses the ascending name order that Start set.
            Assert.Equal(new[] { "sql", "Dia-b", "dia" }, Names);

            // A compare after sorting keeps the clicked order, not the one Start set.
            Compare("1 - 3 / 3 record(s).");
            Assert.Equal(new[] { "sql", "Dia-b", "dia" }, Names);
        }

        [Fact]
        public void DisconnectForgetsTheTransfer()
        {
            Start();
            Open("a T4 C6 E2 V1");
            Compare("1 - 2 / 2 record(s).");
            // A finished compare leaves a non-empty transfer ID. Disconnect must reset it to
            // Guid.Empty and empty the grid.
            Assert.NotEqual(Guid.Empty, Ui.Field(Tab, "transferID_"));

            ClickMenu("File", "Disconnect");
            Ui.WaitFor(() => Status[0] == "Disconnected");
            Assert.Equal(Guid.Empty, Ui.Field(Tab, "transferID_"));
            Assert.Empty(Names);
        }
    }
}
