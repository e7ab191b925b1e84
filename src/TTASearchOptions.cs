/*
 * Holds search settings as properties an editor grid can show: the comparison mode, case handling,
 * and limits on the search and retrieve result counts. The System.ComponentModel attributes give
 * each property its label and help text, while SortedCategory and PropertyOrder place it in one of
 * two categories under the class-level PropertySorter converter. Values sit in plain backing
 * fields with no checks, so whatever the grid or a caller assigns is returned as is.
 */
using IXRARIO.Platform.Collections;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    [TypeConverter(typeof(PropertySorter))]
    internal class TTASearchOptions
    {
        [SortedCategory("Search options", 1, 2)]
        [DisplayName("Comparison")]
        [Description("Relational comparison operator. Sets the comparing mode during the search.")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnumTypeConverter))]
        public ComparisonMode SearchMode
        {
            get { return searchMode_; }
            set { searchMode_ = value; }
        }

        [SortedCategory("Search options", 1, 2)]
        [DisplayName("Case Insensitive")]
        [Description("True to ignore case during the search; otherwise, False.")]
        [PropertyOrder(2)]
        public bool IgnoreCase
        {
            get { return ignoreCase_; }
            set { ignoreCase_ = value; }
        }

        [SortedCategory("Additional options", 2, 2)]
        [DisplayName("Search limit")]
        [Description("Max number of the search result records.")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(LimitTypeConverter))]
        public int SearchResultLimit
        {
            get { return searchResultLimit_; }
            set { searchResultLimit_ = value; }
        }

        /// <summary>
        /// Browsable(false) hides it from the grid and it has no setter, so it always yields 0
        /// whatever the limits hold.
        /// </summary>
        [Browsable(false)]
        public int RetrieveResultOffset
        {
            get { return 0; }
        }

        /// <summary>
        /// This is edited through LimitTypeConverter like SearchResultLimit but kept in its own
        /// field, so the two limits change independently.
        /// </summary>
        [SortedCategory("Additional options", 2, 2)]
        [DisplayName("Retrieve limit")]
        [Description("Max number of the retrieve result records.")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(LimitTypeConverter))]
        public int RetrieveResultLimit
        {
            get { return retrieveResultLimit_; }
            set { retrieveResultLimit_ = value; }
        }

        private const string searchResultLimitName_ = "searchTTAResultLimit";
        private const string retrieveResultLimitName_ = "searchTTARetrieveResultLimit";

        private int searchResultLimit_ = 0;
        private int retrieveResultLimit_ = 0;

        /// <summary>
        /// Before any edit, matching uses STARTS_WITH, case is ignored, and both limits are 0.
        /// </summary>
        private ComparisonMode searchMode_ = ComparisonMode.STARTS_WITH;
        private bool ignoreCase_ = true;
    }
}
