/*
 * Tests the TTR tab, where relations are searched by standard name, through the shared ClientTest
 * helpers. The constructor connects as a registered user, takes the tab's control from
 * MainControlsHolder and resets the saved ordering: the main grid by column 1 and the refcode grid
 * by column 0, all ascending. SetOptions writes the five search options in one UI call. The tests
 * check search options, paging, header sorting and how the sort carries into the next search,
 * saving of options and ordering on close, RefCode retrieval with paging, and select-all with copy
 * on the refcode grid.
 */
using System.Linq;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The TTR tab: relations searched by standard name, their RefCodes.</summary>
    public class TTRTests : ClientTest
    {
        private readonly TTRControl control_;

        /// <summary>Signs in as a registered user on the TTR tab, with the saved ordering reset.</summary>
        public TTRTests()
        {
            StandIn.Register("bob");
            Assert.Null(Connect("bob", "builder"));
            MainFormTests.SelectTab(Form, "TTR");
            control_ = Ui.Run(() => (TTRControl)MainControlsHolder.Instance[Constants.Controls.TTRControlID]);
            Ui.Run(() =>
            {
                TTROrderingOptions ordering = TTROrderingOptionsHolder.Singleton.Instance;
                ordering.MainColumnNumber = 1;
                // The refcode grid starts on column 0, so a click on column 2 is a new column and
                // sorts ascending first.
                ordering.RefcodeColumnNumber = 0;
                ordering.MainLocalDescending = ordering.MainServerDescending = ordering.RefcodeLocalDescending = ordering.RefcodeServerDescending = false;
            });
        }

        private void SetOptions(ComparisonMode mode, bool ignoreCase, DescribedTrimModes trim, int searchLimit, int retrieveLimit = 10)
        {
            TTRSearchOptions options = Options<TTRSearchOptions>();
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
            Assert.Equal("TORIS TTR Service Client - [bob]", Caption);
            // Case-sensitive Contains "ISO" gives 11 records; at 5 per page that gives 3 pages.
            SetOptions(ComparisonMode.CONTAINS, false, DescribedTrimModes.NOT_USE, 5);
            DataGridView grid = Search(control_, "ISO");
            Assert.Equal("1 - 5 / 11 record(s); 1 / 3 page(s).", Status[2]);
            Assert.Equal(new[] { "ISO-1", "ISO-1", "ISO-1", "ISO-1", "ISO-12" }, Cells(grid, 1));

            // ALL trims "i so" to "iso", and case-insensitive matching finds 12 records, one more
            // than the case-sensitive search.
            SetOptions(ComparisonMode.CONTAINS, true, DescribedTrimModes.ALL, 5);
            Search(control_, "i so");
            // This call lands on the last page, records 11 to 12.
            Navigate(control_, 4);
            Assert.Equal("11 - 12 / 12 record(s); 3 / 3 page(s).", Status[2]);

            // The Cluster header sorts the page (a second click: descending), and the next search
            // asks for the clusters in order: the first page has K1 only.
            ClickHeader(grid, 2);
            ClickHeader(grid, 2);
            Assert.Equal(new[] { "ISO-7", "ISO-70" }, Cells(grid, 1));
            Assert.Equal(new[] { "K3", "K2" }, Cells(grid, 2));
            // The cluster order goes to the server, so the first page of the new search holds K1
            // rows only.
            Search(control_, "iso");
            Assert.Equal(new[] { "K1", "K1", "K1", "K1", "K1" }, Cells(grid, 2));

            Search(control_, "ANSI-9");
            Assert.Equal("There are no result records.", Ui.CloseMessageBox());
            Ui.WaitFor(() => Status[2] == "No results");

            // The options and the ordering are saved with the window and read by the next one.
            Ui.Run(() => Form.Close());
            MainForm again = MainFormTests.Open();
            Ui.Run(() =>
            {
                TTRSearchOptions options = (TTRSearchOptions)Ui.Find<PropertyGrid>(again, "propertyGrid").SelectedObject;
                Assert.Equal(new object[] { ComparisonMode.CONTAINS, true, DescribedTrimModes.ALL, 5 }, new object[] { options.SearchMode, options.IgnoreCase, options.TrimMode, options.SearchResultLimit });
                // Both saved values come from the two clicks on the Cluster header: column 2 and
                // descending.
                Assert.Equal(2, TTROrderingOptionsHolder.Singleton.Instance.MainColumnNumber);
                Assert.True(TTROrderingOptionsHolder.Singleton.Instance.MainLocalDescending);
                again.Close();
            });
        }

        [Fact]
        public void RetrieveRefcodesListsPagesAndSorts()
        {
            // EQUAL "ISO-1" gives the four ISO-1 rows, and all four are selected: 14 RefCodes at 5
            // per page, giving 3 pages.
            SetOptions(ComparisonMode.EQUAL, false, DescribedTrimModes.NOT_USE, 10, 5);
            DataGridView grid = Search(control_, "ISO-1");
            SelectRows(grid, 0, 1, 2, 3);
            TTRRefcodeForm form = Retrieve<TTRRefcodeForm>(control_, 0);
            DataGridView refcodes = (DataGridView)Ui.Field(form, "dataGridView");
            Label navigation = (Label)Ui.Field(form, "navigationLabel");

            Assert.Equal("1 - 5 / 14 record(s); 1 / 3 page(s).", Ui.Run(() => navigation.Text));
            // The rows are sorted in the test, since the page order shown before any header click
            // is not what is checked.
            Assert.Equal(new[] { "ABCDEF01", "ABCDEF02", "ABCDEF04", "ABCDEF05", "ABCDEF07" }, Cells(refcodes, 2).OrderBy(c => c));
            Assert.Equal("ISO-1", Cells(refcodes, 0).Distinct().Single());

            ClickHeader(refcodes, 2);
            // The first click on the RefCode column sorts ascending and the second descending.
            ClickHeader(refcodes, 2);
            Assert.Equal(new[] { "ABCDEF07", "ABCDEF05", "ABCDEF04", "ABCDEF02", "ABCDEF01" }, Cells(refcodes, 2));

            // The last page is asked for in RefCode order and shown in the page's order.
            Navigate(form, 4);
            Assert.Equal("11 - 14 / 14 record(s); 3 / 3 page(s).", Ui.Run(() => navigation.Text));
            Assert.Equal(new[] { "FCUREF02", "FCUREF01", "ABCXYZ05", "ABCXYZ04" }, Cells(refcodes, 2));
            // The cluster column follows the same rows, so K3 and K1 line up with their RefCodes.
            Assert.Equal(new[] { "K3", "K3", "K1", "K1" }, Cells(refcodes, 1));
            Ui.Run(() => form.Close());
        }

        [Fact]
        public void SelectAllAndCopyTakeEveryRowOfTheRefcodeGrid()
        {
            SetOptions(ComparisonMode.EQUAL, false, DescribedTrimModes.NOT_USE, 10);
            // EQUAL "ISO-3" gives a single row, selected for the retrieval.
            SelectRows(Search(control_, "ISO-3"), 0);
            TTRRefcodeForm form = Retrieve<TTRRefcodeForm>(control_, 0);
            // One click on the RefCode column sorts ascending, and the copied lines follow the
            // order the grid shows.
            ClickHeader((DataGridView)Ui.Field(form, "dataGridView"), 2);
            AssertSelectAllCopies(form, "ISO-3\tK2\tHCBREF01", "ISO-3\tK2\tHCBREF02");
            Ui.Run(() => form.Close());
        }
    }
}
