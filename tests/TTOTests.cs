/*
 * Tests the TTO tab, where structures are searched by RefCode, through the shared ClientTest
 * helpers for searching, paging, header clicks, retrieval forms and copying. The constructor
 * connects as a registered user, so the status shows page numbers. It takes the tab's control from
 * MainControlsHolder and resets the saved ordering, so the expected row orders do not depend on
 * earlier runs. SetOptions writes all five search options in one UI call before a search. The
 * tests cover the search options, paging, sorting and saving on close, topology retrieval with
 * numeric MSRC sorting, relation retrieval up to the limit, and select-all with copy on each grid.
 */
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The TTO tab: structures searched by RefCode, their topologies and relations.</summary>
    public class TTOTests : ClientTest
    {
        private readonly TTOControl control_;

        /// <summary>Signs in as a registered user on the TTO tab, with the saved ordering reset.</summary>
        public TTOTests()
        {
            StandIn.Register("bob");
            // Connect must return null here before any tab is used.
            Assert.Null(Connect("bob", "builder"));
            MainFormTests.SelectTab(Form, "TTO");
            control_ = Ui.Run(() => (TTOControl)MainControlsHolder.Instance[Constants.Controls.TTOControlID]);
            Ui.Run(() =>
            {
                TTOOrderingOptions ordering = TTOOrderingOptionsHolder.Singleton.Instance;
                // Both the main and topology grids start sorted by column 1, ascending both
                // locally and on the server. The ordering is saved with the window, so a value
                // left over would change the expected rows.
                ordering.MainColumnNumber = ordering.TopologyColumnNumber = 1;
                ordering.MainLocalDescending = ordering.MainServerDescending = ordering.TopologyLocalDescending = ordering.TopologyServerDescending = false;
            });
        }

        /// <summary>
        /// retrieveLimit defaults to 10; searchLimit is the page size of the main grid.
        /// </summary>
        private void SetOptions(ComparisonMode mode, bool ignoreCase, DescribedTrimModes trim, int searchLimit, int retrieveLimit = 10)
        {
            TTOSearchOptions options = Options<TTOSearchOptions>();
            Ui.Run(() =>
            {
                options.SearchMode = mode;
                options.IgnoreCase = ignoreCase;
                options.TrimMode = trim;
                options.SearchResultLimit = searchLimit;
                options.RetrieveResultLimit = retrieveLimit;
            });
        }

        [Fact]
        public void SearchFollowsTheOptionsPagesSortsAndTellsOfNoMatch()
        {
            Assert.Equal("TORIS TTO Service Client - [bob]", Caption);
            // Case-sensitive StartsWith "ABC" matches 20 RefCodes; at 10 per page that gives 2
            // pages.
            SetOptions(ComparisonMode.STARTS_WITH, false, DescribedTrimModes.NOT_USE, 10);
            DataGridView grid = Search(control_, "ABC");
            Assert.Equal("1 - 10 / 20 record(s); 1 / 2 page(s).", Status[2]);
            Assert.Equal(new[] { "ABCDEF01", "ABCDEF02", "ABCDEF03", "ABCDEF04", "ABCDEF05", "ABCDEF06", "ABCDEF07", "ABCDEF08", "ABCDEF09", "ABCDEF10" }, Cells(grid, 1));

            // LEFT_RIGHT trims " xyz " to "xyz", and case-insensitive Contains finds 8 records; at
            // 3 per page that gives 3 pages of 3, 3 and 2.
            SetOptions(ComparisonMode.CONTAINS, true, DescribedTrimModes.LEFT_RIGHT, 3);
            Search(control_, " xyz ");
            Assert.Equal("1 - 3 / 8 record(s); 1 / 3 page(s).", Status[2]);
            // This call lands on the last page, records 7 to 8.
            Navigate(control_, 4);
            Assert.Equal("7 - 8 / 8 record(s); 3 / 3 page(s).", Status[2]);
            Assert.Equal(new[] { "abcxyz07", "abcxyz08" }, Cells(grid, 1));

            // The header click reverses the page and the pages searched after it.
            ClickHeader(grid, 1);
            Assert.Equal(new[] { "abcxyz08", "abcxyz07" }, Cells(grid, 1));
            // The server order stays ascending, so the same first three are fetched and shown in
            // the reversed local order.
            Search(control_, " xyz ");
            Assert.Equal(new[] { "ABCXYZ03", "ABCXYZ02", "ABCXYZ01" }, Cells(grid, 1));

            Search(control_, "zzz");
            Assert.Equal("There are no result records.", Ui.CloseMessageBox());
            Ui.WaitFor(() => Status[2] == "No results");

            // The options and the ordering are saved with the window and read by the next one.
            Ui.Run(() => Form.Close());
            MainForm again = MainFormTests.Open();
            Ui.Run(() =>
            {
                TTOSearchOptions options = (TTOSearchOptions)Ui.Find<PropertyGrid>(again, "propertyGrid").SelectedObject;
                Assert.Equal(new object[] { ComparisonMode.CONTAINS, true, DescribedTrimModes.LEFT_RIGHT, 3 }, new object[] { options.SearchMode, options.IgnoreCase, options.TrimMode, options.SearchResultLimit });
                // The descending local order set by the header click is kept after the window is
                // closed and opened again.
                Assert.True(TTOOrderingOptionsHolder.Singleton.Instance.MainLocalDescending);
                again.Close();
            });
        }

        [Fact]
        public void RetrieveTopologiesListsPagesAndSortsMsrcAsANumber()
        {
            // Search pages of 20 put all the ABCDEF RefCodes on one page; retrieval pages of 3
            // split the topologies.
            SetOptions(ComparisonMode.STARTS_WITH, false, DescribedTrimModes.NOT_USE, 20, 3);
            DataGridView grid = Search(control_, "ABCDEF");
            // Rows 0, 1, 2 and 10 select four RefCodes, so four topologies are found: 2 pages of 3
            // and 1.
            SelectRows(grid, 0, 1, 2, 10);
            TTOTopologyForm form = Retrieve<TTOTopologyForm>(control_, 0);
            DataGridView topologies = (DataGridView)Ui.Field(form, "dataGridView");
            Label navigation = (Label)Ui.Field(form, "navigationLabel");

            Assert.Equal("1 - 3 / 4 record(s); 1 / 2 page(s).", Ui.Run(() => navigation.Text));
            Assert.Equal(new[] { "ABCDEF01", "ABCDEF02", "ABCDEF03" }, Cells(topologies, 1));
            Assert.Equal(new[] { "dia", "2", "solid" }, new[] { Cells(topologies, 2)[0], Cells(topologies, 3)[0], Cells(topologies, 4)[0] });

            // As text "101.25" would come first.
            ClickHeader(topologies, 5);
            Assert.Equal(new[] { "3", "9.75", "101.25" }, Cells(topologies, 5));

            // The next page is asked for in MSRC order too: the largest of the four.
            Navigate(form, 3);
            Assert.Equal("4 - 4 / 4 record(s); 2 / 2 page(s).", Ui.Run(() => navigation.Text));
            Assert.Equal(new[] { "ABCDEF02" }, Cells(topologies, 1));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void RetrieveRelationsListsTheRelationsOfTheSelectedRefCodesUpToTheLimit()
        {
            SetOptions(ComparisonMode.STARTS_WITH, false, DescribedTrimModes.NOT_USE, 20, 5);
            DataGridView grid = Search(control_, "ABCDEF0");
            SelectRows(grid, 0, 1, 2, 3, 4, 5, 6, 7, 8);
            TTORelationForm form = Retrieve<TTORelationForm>(control_, 1);
            DataGridView relations = (DataGridView)Ui.Field(form, "dataGridView");

            // The title gives the rows shown against the rows selected: 9 RefCodes selected, 5
            // relations listed under the retrieve limit.
            Assert.Equal("TTO Relation(s): 5 / 9 records", Ui.Run(() => form.Text));
            Assert.Equal(new[] { "ABCDEF01", "ABCDEF02", "ABCDEF03", "ABCDEF04", "ABCDEF05" }, Cells(relations, 1));
            Assert.Equal(new[] { "ISO-1", "ISO-1", "DIN-7", "ISO-1", "ISO-1" }, Cells(relations, 2));
            Assert.Equal(new[] { "K1", "K2", "K1", "K1", "K2" }, Cells(relations, 3));
            Assert.Equal("40000000-0000-0000-0000-000000000003", Cells(relations, 0)[2]);
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void SelectAllAndCopyTakeEveryRowOfTheRetrieveGrids()
        {
            SetOptions(ComparisonMode.STARTS_WITH, false, DescribedTrimModes.NOT_USE, 20);
            Search(control_, "ABCDEF1");
            // The main grid copies its rows as they are shown.
            AssertSelectAllCopies(control_, "ABCDEF10", "ABCDEF11", "ABCDEF12");

            TTOTopologyForm topologies = Retrieve<TTOTopologyForm>(control_, 0);
            // Copied rows are tab-separated cells, starting from column 1.
            AssertSelectAllCopies(topologies, "ABCDEF10\tdia\t5\tsolid\t33.25", "ABCDEF11\tdia\t6\tMesh\t12.5", "ABCDEF12\tdia\t1\twire\t9.75");
            Ui.Run(() => topologies.Close());

            TTORelationForm relations = Retrieve<TTORelationForm>(control_, 1);
            // Column 0 of the relation grid holds an id, and it is not part of the copied text.
            AssertSelectAllCopies(relations, "ABCDEF10\tISO-1\tK1", "ABCDEF11\tISO-1\tK2", "ABCDEF12\tDIN-7\tK1");
            Ui.Run(() => relations.Close());
        }
    }
}
