/*
 * Drives the Search tab of the main form through its private controls and checks the grids, status
 * text, message boxes and retrieval forms against the rows the connected server returns. The
 * constructor selects the tab, finds the search control, resets the saved sort state and sets the
 * search options, so every test starts from one known state. Clicks that may open a form or a
 * message box go through Ui.Post; typing, reading and paging go through Ui.Run. Grid helpers read
 * cells as strings, and WaitForColumn waits for the row count before it compares. The last tests
 * check NavigationManager's page arithmetic and TrimSearchString directly, with no connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The Search tab: search, paging, sorting, copy, and the index, occurrence and relation retrievals.</summary>
    public class TTDSearchTests : ClientTest
    {
        /// <summary>
        /// The one TTDSearchControl of exactly that type; the grid and every private field the
        /// tests read or click belong to it.
        /// </summary>
        private readonly TTDSearchControl tab_;
        private readonly DataGridView grid_;

        public TTDSearchTests()
        {
            MainFormTests.SelectTab(Form, "Search");
            // Find searches all child controls by name. The exact-type filter skips any subclass
            // instance with the same name, and Single throws unless exactly one remains.
            tab_ = Ui.Run(() => Form.Controls.Find("TTDSearchControl", true).OfType<TTDSearchControl>().Single(c => c.GetType() == typeof(TTDSearchControl)));
            // The result grid of the Search tab, read through the control's private field.
            grid_ = (DataGridView)Ui.Field(tab_, "dataGridView");

            // The sort state is kept in the client's config too: every grid by its first column shown, ascending.
            Ui.Run(() =>
            {
                // Int properties become 1 and every other property becomes false, so each non-int
                // property of the ordering options must take a bool or SetValue throws.
                foreach (PropertyInfo property in typeof(TTDSearchOrderingOptions).GetProperties())
                    property.SetValue(TTDSearchOrderingOptionsHolder.Singleton.Instance, property.PropertyType == typeof(int) ? (object)1 : false);
            });
            // The expected rows below depend on these values: StartsWith, case-insensitive,
            // untrimmed text and pages of 10.
            SetOption("Comparison", "StartsWith");
            SetOption("Case Insensitive", "True");
            SetOption("Trim spaces", "NotUse");
            SetOption("Search limit", "10");
            SetOption("Retrieve limit", "10");
        }

        /// <summary>
        /// Sets the search box text only; no search starts until a click, a menu item or Enter.
        /// </summary>
        private void Type(string text)
        {
            Ui.Run(() => ((TextBox)Ui.Field(tab_, "searchTextBox")).Text = text);
        }

        /// <summary>Types the text into the Topology name box and clicks Search.</summary>
        private void Search(string text)
        {
            Type(text);
            // The click is queued because a search with no match shows a message box, which
            // Ui.CloseMessageBox then closes.
            Ui.Post(() => ((Button)Ui.Field(tab_, "searchButton")).PerformClick());
        }

        /// <summary>
        /// Convert.ToString turns a null cell value into an empty string, so empty cells compare as
        /// "".
        /// </summary>
        private static string[] Column(DataGridView grid, int column)
        {
            return Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray());
        }

        /// <summary>The grid's rows, each its cells from the column on, space-separated.</summary>
        private static string[] Rows(DataGridView grid, int from)
        {
            // For example, a row whose cells are an id, "dia-i1", "T4" and 5 gives "dia-i1 T4 5"
            // with from = 1.
            return Ui.Run(() => grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Skip(from).Select(c => Convert.ToString(c.Value)))).ToArray());
        }

        /// <summary>Waits for the grid to show as many rows as values, then compares the column with them.</summary>
        private static void WaitForColumn(DataGridView grid, int column, params string[] values)
        {
            // Only the row count is polled; the column is compared once, so the rows must already
            // be in their final order when the count matches.
            Ui.WaitFor(() => grid.Rows.Count == values.Length);
            Assert.Equal(values, Column(grid, column));
        }

        /// <summary>
        /// The selection is cleared first, so exactly the listed rows end up selected; an index
        /// past the last row throws.
        /// </summary>
        private static void Select(DataGridView grid, params int[] rows)
        {
            Ui.Run(() =>
            {
                grid.ClearSelection();
                foreach (int row in rows) grid.Rows[row].Selected = true;
            });
        }

        /// <summary>Clicks the column's header as the mouse does: the grid sorts, then its handler runs.</summary>
        private static void ClickHeader(DataGridView grid, int column)
        {
            // OnColumnHeaderMouseClick is protected, so it is called by reflection. Row index -1
            // marks the header row, and a single left click at 5,5 within it is passed.
            Ui.Run(() => typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) }));
        }

        /// <summary>Clicks the context menu item kept in the owner's private field; queued, as it may open a form.</summary>
        private static void ClickItem(object owner, string item)
        {
            // The item is looked up by its private field name on the owner, which may be the tab
            // control or a retrieval form.
            Ui.Post(() => ((ToolStripItem)Ui.Field(owner, item)).PerformClick());
        }

        private static void Navigate(object owner, string navigator, string button)
        {
            // The navigator is a private field of the owner, and the button is a private field of
            // that navigator.
            Ui.Run(() => ((ToolStripItem)Ui.Field(Ui.Field(owner, navigator), button)).PerformClick());
        }

        private static string LabelText(Form form, string label)
        {
            return Ui.Run(() => ((Label)Ui.Field(form, label)).Text);
        }

        private string NavigationText
        {
            // The third status bar entry holds the record range, and for a registered user the
            // page numbers too.
            get { return Status[2]; }
        }

        [Fact]
        public void SearchShowsThePageAndStatusAndNoMatchTheMessage()
        {
            // The text is typed before connecting: the Search menu item stays disabled until a
            // connection exists.
            Type("c");
            Assert.False(MenuEnabled("Tools", "Search"));
            Connect();
            Assert.True(MenuEnabled("Tools", "Search"));

            // Contains with the case-insensitive default finds every name holding a "c" or a "C";
            // exactly ten of them fill one page.
            SetOption("Comparison", "Contains");
            Search("C");
            WaitForColumn(grid_, 1, "acs", "bcu", "cbo", "cds", "crb", "fcu", "hcb", "pcu", "Pcu-h", "SQL-c");
            // No page part follows the record count, because the default connection has no
            // registered flag.
            Assert.Equal("1 - 10 / 10 record(s).", NavigationText);

            // Enter in the box, case sensitive.
            SetOption("Case Insensitive", "False");
            SetOption("Comparison", "StartsWith");
            Type("S");
            // OnKeyDown is invoked on the box with Return, so the control's Enter handling starts
            // the search as a key press would.
            Ui.Run(() => typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ui.Field(tab_, "searchTextBox"), new object[] { new KeyEventArgs(Keys.Return) }));
            // Case-sensitive StartsWith "S" keeps "SQL-c" and "Sqlite" but drops "sql".
            WaitForColumn(grid_, 1, "SQL-c", "Sqlite");
            Assert.Equal("1 - 2 / 2 record(s).", NavigationText);
            // A registered flag that comes after the search shows the page numbers too.
            Ui.Run(() => GlobalPropertiesHolder.Instance[Constants.GlobalProperties.UserInfoID].Value = new UserInformation(LastConnectionID, "alice", true));
            // The status is polled, because it changes only after the global user information
            // property is replaced.
            Ui.WaitFor(() => NavigationText == "1 - 2 / 2 record(s); 1 / 1 page(s).");

            Type("zz");
            // The Tools menu starts the search here, instead of the button or Enter.
            ClickMenu("Tools", "Search");
            Assert.Equal("There are no result records.", Ui.CloseMessageBox());
            Ui.WaitFor(() => NavigationText == "No results");
            // A search with no match removes the grid's columns as well as its rows.
            Assert.Equal(0, Ui.Run(() => grid_.Columns.Count));
        }

        [Fact]
        public void PagingStepsThroughThePagesOfARegisteredUser()
        {
            // Only a registered user's status shows page numbers, so "bob" is registered before
            // connecting.
            StandIn.Register("bob");
            Connect("bob", "builder");
            SetOption("Comparison", "Contains");
            SetOption("Trim spaces", "All");
            // Trim mode All turns " " into "", and Contains with an empty string matches every one
            // of the 28 names.
            Search(" ");
            Ui.WaitFor(() => grid_.Rows.Count == 10);
            // 28 records at 10 per page give 3 pages: 10, 10 and 8 rows.
            Assert.Equal("1 - 10 / 28 record(s); 1 / 3 page(s).", NavigationText);
            // The pages continue one another in the order the grid sorts each page.
            Assert.Equal(new[] { "acs", "ana", "bcu", "cbo", "cds", "crb", "dia", "Dia-b", "dian", "fau" }, Column(grid_, 1));

            Navigate(tab_, "dataNavigator_", "moveNextButton_");
            Ui.WaitFor(() => NavigationText == "11 - 20 / 28 record(s); 2 / 3 page(s).");
            Assert.Equal(new[] { "fcu", "hcb", "lon", "lta", "mog", "mtn", "nbo", "NBO-x", "pcu", "Pcu-h" }, Column(grid_, 1));
            // The rows are numbered from the page start.
            Assert.Equal(11, Ui.Run(() => ((ToolStripNavigator)Ui.Field(tab_, "dataNavigator_")).NavigationInfo.PageStart));
            Navigate(tab_, "dataNavigator_", "moveLastButton_");
            Ui.WaitFor(() => NavigationText == "21 - 28 / 28 record(s); 3 / 3 page(s).");
            Assert.Equal(new[] { "qtz", "rhr", "sod", "sql", "SQL-c", "Sqlite", "srs", "ths" }, Column(grid_, 1));
            Navigate(tab_, "dataNavigator_", "movePreviousButton_");
            Ui.WaitFor(() => NavigationText == "11 - 20 / 28 record(s); 2 / 3 page(s).");
            Navigate(tab_, "dataNavigator_", "moveFirstButton_");
            Ui.WaitFor(() => NavigationText == "1 - 10 / 28 record(s); 1 / 3 page(s).");
        }

        [Fact]
        public void HeaderClickSortsThePageAndTheServerOrderAppliesAtTheNextSearch()
        {
            Connect();
            SetOption("Comparison", "Contains");
            Search("c");
            WaitForColumn(grid_, 1, "acs", "bcu", "cbo", "cds", "crb", "fcu", "hcb", "pcu", "Pcu-h", "SQL-c");
            // The click sorts only the ten rows shown, descending, without asking the server
            // again.
            ClickHeader(grid_, 1);
            Assert.Equal(new[] { "SQL-c", "Pcu-h", "pcu", "hcb", "fcu", "crb", "cds", "cbo", "bcu", "acs" }, Column(grid_, 1));
            // A fresh adapter reports the click, so the sort state is kept outside the adapter
            // instance and is shared with the tab.
            IOrderingAdapter ordering = new MainTTDSearchOrderingAdapter();
            Assert.Equal(Tuple.Create(1, true, false), Ui.Run(() => Tuple.Create(ordering.ColumnNumber, ordering.LocalDescending, ordering.ServerDescending)));

            // The server order a header click with Ctrl held sets: the first page is the last names.
            Ui.Run(() => ordering.ServerDescending = true);
            SetOption("Trim spaces", "All");
            Search(" ");
            WaitForColumn(grid_, 1, "ths", "srs", "Sqlite", "SQL-c", "sql", "sod", "rhr", "qtz", "Pcu-h", "pcu");
        }

        [Fact]
        public void SelectAllAndCopy()
        {
            Connect();
            Search("d");
            WaitForColumn(grid_, 1, "dia", "Dia-b", "dian");
            // Selecting all goes through the context menu item, not the grid's own method.
            ClickItem(tab_, "selectAllMenuItem_");
            Ui.WaitFor(() => grid_.SelectedRows.Count == 3);

            Select(grid_, 0, 2);
            // A marker is put on the clipboard first, so the wait can tell when the copy has
            // replaced it.
            Ui.Run(() => Clipboard.SetText("-"));
            ClickItem(tab_, "copyMenuItem_");
            // WaitFor keeps polling while the lambda returns null and then returns the copied
            // text.
            string text = Ui.WaitFor(() => Clipboard.GetText() != "-" ? Clipboard.GetText() : null);
            // Copy writes one line per selected row, joined with CRLF: rows 0 and 2 give "dia" and
            // "dian".
            Assert.Equal(new[] { "dia", "dian" }, text.Split(new[] { "\r\n" }, StringSplitOptions.None));
        }

        /// <summary>Right-clicks the row as the mouse does: the grid gets the button's press and release messages.</summary>
        private static void RightClick(DataGridView grid, int row)
        {
            // WndProc is protected, so it is reached through reflection on Control.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.Run(() =>
            {
                // The point lies 5 pixels inside the name cell of the row, in client coordinates.
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
                // The position is packed as the message expects: y in the high 16 bits and x in
                // the low. For example, a cell at Left 40 and Top 22 gives (27 << 16) | 45.
                IntPtr point = (IntPtr)(((cell.Top + 5) << 16) | (cell.Left + 5));
                // The press is sent before the release, so the grid's mouse handling sees a
                // complete right click on that cell.
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x0204, (IntPtr)0x0002, point) });
                wndProc.Invoke(grid, new object[] { Message.Create(grid.Handle, 0x0205, IntPtr.Zero, point) });
            });
        }

        [Fact]
        public void RightClickOnASelectedRowKeepsTheSelectionAndShowsTheWholeMenuEachTime()
        {
            Connect();
            Search("d");
            WaitForColumn(grid_, 1, "dia", "Dia-b", "dian");
            ToolStripItem copy = (ToolStripItem)Ui.Field(tab_, "copyMenuItem_");
            // All three rows are selected before the right click on row 2, which lies inside the
            // selection.
            Ui.Run(() => grid_.SelectAll());
            // A second showing must behave like the first: the selection is kept, and every
            // available item is back in the context menu.
            for (int showing = 0; showing < 2; showing++)
            {
                RightClick(grid_, 2);
                Ui.Run(() =>
                {
                    Assert.Equal(3, grid_.SelectedRows.Count);
                    ContextMenuStrip menu = (ContextMenuStrip)copy.Owner;
                    Assert.True(menu.Visible);
                    // The select-all item does not appear in this menu when the click lands on a
                    // selected row.
                    Assert.DoesNotContain((ToolStripItem)Ui.Field(tab_, "selectAllMenuItem_"), menu.Items.Cast<ToolStripItem>());
                    // Each available item must be hosted by this menu itself and not by another
                    // strip.
                    Assert.All(menu.Items.Cast<ToolStripItem>().Where(item => item.Available), item => Assert.Same(menu, item.GetCurrentParent()));
                    // The menu is closed so the next right click opens it anew.
                    menu.Close();
                });
            }

            // A right-click off the selection selects the clicked row alone.
            Ui.Run(() => grid_.ClearSelection());
            RightClick(grid_, 1);
            Ui.Run(() =>
            {
                Assert.Equal(new[] { 1 }, grid_.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index));
                ((ContextMenuStrip)copy.Owner).Close();
            });
        }

        [Fact]
        public void RetrieveIndexesAndTheirNodes()
        {
            StandIn.Register("bob");
            Connect("bob", "builder");
            Search("dia");
            WaitForColumn(grid_, 1, "dia", "Dia-b", "dian");
            // The index item is available for a registered user; the occurrence test checks that
            // it is hidden without registration.
            Assert.True(Ui.Run(() => ((ToolStripItem)Ui.Field(tab_, "indexMenuItem_")).Available));
            Select(grid_, 0, 1);
            ClickItem(tab_, "indexMenuItem_");
            TTDIndexesFormEx form = Ui.WaitForForm<TTDIndexesFormEx>("TTD Index(es)");
            DataGridView indexes = (DataGridView)Ui.Field(form, "indexDataGridView");
            // The indexes of both selected names, in column 1 order: "Dia-b-i1" comes before
            // "dia-i1".
            WaitForColumn(indexes, 1, "Dia-b-i1", "dia-i1", "dia-i2", "dia-i3");
            Assert.Equal(new[] { "Dia-b-i1 T4 2", "dia-i1 T4 5", "dia-i2 T4 4", "dia-i3 T3 3" }, Rows(indexes, 1));
            Assert.Equal("Index(es): 1 - 4 / 4 record(s); 1 / 1 page(s).", LabelText(form, "indexNavigationLabel"));

            // Every index is selected, so the node retrieval covers all four: 14 nodes, 10 per
            // page, giving 2 pages.
            Ui.Run(() => indexes.SelectAll());
            ClickItem(form, "indexNodeMenuItem_");
            DataGridView nodes = (DataGridView)Ui.Field(form, "nodeDataGridView");
            Ui.WaitFor(() => nodes.Rows.Count == 10);
            Assert.Equal("Node(s): 1 - 10 / 14 record(s); 1 / 2 page(s).", LabelText(form, "nodeNavigationLabel"));
            ClickHeader(nodes, 2);
            // A fresh node adapter reports column 2, so the click is recorded in shared sort
            // state.
            Assert.Equal(2, Ui.Run(() => new TTDSearchIndexNodeOrderingAdapter().ColumnNumber));
            // The second page holds the 4 remaining nodes, listed by their column 2 values 3, 4,
            // 4, 5.
            Navigate(form, "nodeDataNavigator_", "moveNextButton_");
            Ui.WaitFor(() => nodes.Rows.Count == 4);
            Assert.Equal("Node(s): 11 - 14 / 14 record(s); 2 / 2 page(s).", LabelText(form, "nodeNavigationLabel"));
            Assert.Equal(new[] { "dia 3 C5 E2 V2", "dia 4 C6 E4 V1", "dia 4 C6 E4 V1", "dia 5 C7 E1 V4" }, Rows(nodes, 1));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void RetrieveOccurrencesAndTheirRefcodes()
        {
            Connect();
            Search("dia");
            WaitForColumn(grid_, 1, "dia", "Dia-b", "dian");
            // A connection without registration hides the index item.
            Assert.False(Ui.Run(() => ((ToolStripItem)Ui.Field(tab_, "indexMenuItem_")).Available));
            Select(grid_, 0, 1);
            ClickItem(tab_, "occurrenceMenuItem_");
            TTDOccurrenceForm form = Ui.WaitForForm<TTDOccurrenceForm>("TTD Occurrence(s)");
            // The occurrence form uses the same grid field names as the index form:
            // indexDataGridView for its main list and nodeDataGridView for its details.
            DataGridView occurrences = (DataGridView)Ui.Field(form, "indexDataGridView");
            WaitForColumn(occurrences, 1, "dia", "Dia-b");
            // Each row gives a name and its occurrence count.
            Assert.Equal(new[] { "dia 12", "Dia-b 3" }, Rows(occurrences, 1));

            Select(occurrences, 1);
            ClickItem(form, "indexNodeMenuItem_");
            DataGridView refcodes = (DataGridView)Ui.Field(form, "nodeDataGridView");
            Ui.WaitFor(() => refcodes.Rows.Count == 3);
            // The rows are sorted in the test, so the assertion does not depend on the order the
            // grid shows.
            Assert.Equal(new[] { "Dia-b ABCDEG01 2 solid 101.25", "Dia-b ABCDEG02 3 Mesh 3", "Dia-b ABCDEG03 4 wire 47.5" },
                Rows(refcodes, 1).OrderBy(t => t));
            // The label has no page part, because this connection has no registered flag.
            Assert.Equal("Refcode(s): 1 - 3 / 3 record(s).", LabelText(form, "nodeNavigationLabel"));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void RetrieveRelationsAndTheirRefcodes()
        {
            Connect();
            Search("sql");
            WaitForColumn(grid_, 1, "sql", "SQL-c", "Sqlite");
            Select(grid_, 0);
            ClickItem(tab_, "relationMenuItem_");
            TTDRelationForm form = Ui.WaitForForm<TTDRelationForm>("TTD Relation(s)");
            DataGridView relations = (DataGridView)Ui.Field(form, "indexDataGridView");
            WaitForColumn(relations, 1, "ANSI-3", "ISO-1");
            // The relations of "sql", each with its cluster and a count.
            Assert.Equal(new[] { "ANSI-3 K3 1", "ISO-1 K1 4" }, Rows(relations, 1));

            Select(relations, 1);
            ClickItem(form, "indexNodeMenuItem_");
            DataGridView refcodes = (DataGridView)Ui.Field(form, "nodeDataGridView");
            Ui.WaitFor(() => refcodes.Rows.Count == 4);
            // Rows are read from column 0 and then sorted, so only the set of refcodes of ISO-1 is
            // checked.
            Assert.Equal(new[] { "ISO-1 K1 ABCXYZ01", "ISO-1 K1 ABCXYZ02", "ISO-1 K1 ABCXYZ04", "ISO-1 K1 ABCXYZ05" },
                Rows(refcodes, 0).OrderBy(t => t));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void OptionsAreRememberedByTheNextStart()
        {
            SetOption("Comparison", "EndsWith");
            SetOption("Case Insensitive", "False");
            SetOption("Trim spaces", "LeftRight");
            SetOption("Search limit", "20");
            SetOption("Retrieve limit", "50");
            // Closing the form saves the options, and the form opened next reads them back.
            Ui.Run(() => Form.Close());

            MainForm again = MainFormTests.Open();
            MainFormTests.SelectTab(again, "Search");
            // The options are read back from the property grid of the new form.
            TTDSearchOptions options = Ui.Run(() => (TTDSearchOptions)Ui.Find<PropertyGrid>(again, "propertyGrid").SelectedObject);
            Assert.Equal(Tuple.Create(ComparisonMode.ENDS_WITH, false, DescribedTrimModes.LEFT_RIGHT, 20, 50),
                Ui.Run(() => Tuple.Create(options.SearchMode, options.IgnoreCase, options.TrimMode, options.SearchResultLimit, options.RetrieveResultLimit)));
            Ui.Run(() => again.Close());
        }

        [Fact]
        public void NavigationManagerKeepsToThePages()
        {
            List<NavigationEventArgs> calls = new List<NavigationEventArgs>();
            // Each navigation call is recorded through calls.Add, so the position, page size and
            // step sent can be checked.
            NavigationManager manager = new NavigationManager(calls.Add) { Limit = 10, TotalCount = 25 };
            manager.PrepareNavigation();
            // 25 records at 10 per page: the first page is 1 to 10 of 3 pages, the count rounded
            // up.
            Assert.Equal(Tuple.Create(1, 10, 1, 3), Tuple.Create(manager.PageStart, manager.PageEnd, manager.PageIndex, manager.PageCount));

            // A short last page, and next past the end stays on it.
            manager.NavigateTo(NavigationStep.LAST_PAGE);
            manager.NavigateTo(NavigationStep.NEXT_PAGE);
            // The callback gets a zero-based position: the last page starts at offset 20 with 25 -
            // 20 = 5 rows. Next on the last page sends the same call again as LAST_PAGE.
            Assert.Equal(new[] { "20 5 LAST_PAGE", "20 5 LAST_PAGE" }, calls.Select(c => c.Position + " " + c.PageSize + " " + c.Step));
            Assert.Equal(Tuple.Create(21, 25, 3, 3), Tuple.Create(manager.PageStart, manager.PageEnd, manager.PageIndex, manager.PageCount));

            // Previous before the start goes to the first page.
            manager.NavigateTo(NavigationStep.FIRST_PAGE);
            manager.NavigateTo(NavigationStep.PREVIOUS_PAGE);
            // Previous on the first page is sent as FIRST_PAGE from offset 0.
            Assert.Equal(new[] { "0 10 FIRST_PAGE", "0 10 FIRST_PAGE" }, calls.Skip(2).Select(c => c.Position + " " + c.PageSize + " " + c.Step));
            Assert.True(manager.IsFirstPage);

            // A full last page.
            manager.TotalCount = 30;
            // After TotalCount changes, PrepareNavigation runs again before any navigation.
            manager.PrepareNavigation();
            manager.NavigateTo(NavigationStep.LAST_PAGE);
            Assert.Equal("20 10 LAST_PAGE", calls.Select(c => c.Position + " " + c.PageSize + " " + c.Step).Last());
            // With 30 records the last page is full: offset 20 with 10 rows, shown as 21 to 30.
            Assert.Equal(Tuple.Create(21, 30, 3, 3), Tuple.Create(manager.PageStart, manager.PageEnd, manager.PageIndex, manager.PageCount));
        }

        [Fact]
        public void TrimSpacesModes()
        {
            DescribedTrimModes[] modes = { DescribedTrimModes.NOT_USE, DescribedTrimModes.LEFT, DescribedTrimModes.RIGHT, DescribedTrimModes.LEFT_RIGHT, DescribedTrimModes.INSIDE, DescribedTrimModes.ALL };
            // LEFT and RIGHT drop the outer spaces on one side, LEFT_RIGHT on both, INSIDE only
            // the inner ones, and ALL every space.
            Assert.Equal(new[] { "  a b c ", "a b c ", "  a b c", "a b c", "  abc ", "abc" }, modes.Select(mode => TTDSearchControl.TrimSearchString("  a b c ", mode)));
            Assert.Equal("", TTDSearchControl.TrimSearchString("", DescribedTrimModes.ALL));
        }

        [Fact]
        public void RetrievalsWithNoResultRecordsShowTheMessage()
        {
            StandIn.Register("bob");
            Connect("bob", "builder");
            Search("dian");
            // "dian" is a name with no index and no relation, and an occurrence count of 0.
            WaitForColumn(grid_, 1, "dian");
            Select(grid_, 0);

            // No form opens for no indexes or relations.
            foreach (string item in new[] { "indexMenuItem_", "relationMenuItem_" })
            {
                ClickItem(tab_, item);
                Assert.Equal("There are no result records.", Ui.CloseMessageBox());
                // After each message box, no index form is open.
                Assert.Empty(Ui.Run(() => Application.OpenForms.OfType<TTDIndexesFormEx>().ToArray()));
            }

            ClickItem(tab_, "occurrenceMenuItem_");
            TTDOccurrenceForm form = Ui.WaitForForm<TTDOccurrenceForm>();
            DataGridView occurrences = (DataGridView)Ui.Field(form, "indexDataGridView");
            // The occurrence form opens even for a zero count, with one row whose column 2 shows
            // "0".
            WaitForColumn(occurrences, 2, "0");
            Select(occurrences, 0);
            ClickItem(form, "indexNodeMenuItem_");
            Assert.Equal("There are no result records.", Ui.CloseMessageBox());
            Ui.WaitFor(() => LabelText(form, "nodeNavigationLabel") == "Refcode(s): No results");
            // The empty result removes the columns of the refcode grid as well as its rows.
            Assert.Equal(0, Ui.Run(() => ((DataGridView)Ui.Field(form, "nodeDataGridView")).Columns.Count));
            Ui.Run(() => form.Close());
        }
    }
}
