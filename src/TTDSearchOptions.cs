namespace IXRARIO.Expert.Remote
{
    using System.Windows.Forms.Design;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System;
    using IXRARIO.Platform.Common;
    using System.Security.Permissions;
    using IXRARIO.Expert.Remote.Properties;

    /// <summary>
    /// TTD search tab options.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    internal class TTDSearchOptions : IDisposable, ISearchOptions
    {
        /// <summary>
        /// The trim mode config option name.
        /// </summary>
        const string trimModeName_ = "trimTTDMode";

        /// <summary>
        /// The search mode config option name.
        /// </summary>
        const string searchModeName_ = "searchTTDMode";

        /// <summary>
        /// The ignore case config option name.
        /// </summary>
        const string ignoreCaseName_ = "searchTTDIgnoreCase";

        /// <summary>
        /// The search result limit config option name.
        /// </summary>
        const string searchResultLimitName_ = "searchTTDResultLimit";

        /// <summary>
        /// The retrieve result limit config option name.
        /// </summary>
        const string retrieveResultLimitName_ = "searchTTDRetrieveResultLimit";

        
        /// <summary>
        /// Get the application module assembly location.
        /// </summary>
        /// <returns>The application module assembly location.</returns>
        private string GetAssemblyLocation()
        {
            // Every read and write passes this assembly's location, so all five options share one
            // configuration target.
            return typeof(TTDSearchOptions).Assembly.Location;
        }

        /// <summary>
        /// Read a string option value.
        /// </summary>
        /// <param name="optionName">The option name to read.</param>
        /// <param name="defValue">The default option value.</param>
        /// <returns>The option value.</returns>
        private string ReadOption(string optionName, string defValue) 
        {
            // On failure the default is returned, not whatever the helper left in result.
            string result;
            if (!ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), 
                optionName, defValue, out result, false)) return defValue;
            
            return result;
        }

        /// <summary>
        /// Read a property option value.
        /// </summary>
        /// <param name="optionName">The option name to read.</param>
        /// <param name="converter">The values converter.</param>
        /// <param name="defValue">The default option value.</param>
        /// <returns>The option value.</returns>
        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            R result = default(R);
            // Same rule as the string overload: a failed read yields defValue. Callers see
            // default(R) only when that is the default they passed.
            if (!ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), 
                optionName, converter, defValue, out result, false)) return defValue;

            return result;
        }

        /// <summary>
        /// Write a string option value.
        /// </summary>
        /// <param name="optionName">The option name to write.</param>
        /// <param name="value">The option value.</param>
        private void WriteOption(string optionName, string value)
        {
            // Called only from Dispose, so nothing is written while the options are being edited.
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), 
                optionName, value, false);
        }

        /// <summary>
        /// The search mode.
        /// </summary>
        private ComparisonMode searchMode_ = 
            ComparisonMode.STARTS_WITH;

        /// <summary>
        /// The search trim mode.
        /// </summary>
        private DescribedTrimModes trimMode_ = 
            DescribedTrimModes.NOT_USE;

        /// <summary>
        /// The search result limit.
        /// </summary>
        private int searchResultLimit_ = 0;

        /// <summary>
        /// The retrieve result limit.
        /// </summary>
        private int retrieveResultLimit_ = 0;

        /// <summary>
        /// True to ignore cases.
        /// </summary>
        private bool ignoreCase_ = true;

        /// <summary>
        /// Initializes a new instance of the TTDSearchOptions class. 
        /// </summary>
        public TTDSearchOptions()
        {
            // Every field is read again here, so the field initializers are always replaced.
            // Missing settings take the defaults given below, and both limits default to 10, not
            // the initializer's 0.
            searchMode_ = ReadOption(searchModeName_, (value) =>
            {
                // Enum.Parse is case-sensitive here. It also accepts a numeric string, even one
                // that names no member. Dispose saves the member name, so renaming a member stops
                // an earlier saved value from parsing.
                return (ComparisonMode)Enum.Parse(typeof(ComparisonMode), value);
            }, ComparisonMode.STARTS_WITH);

            trimMode_ = ReadOption(trimModeName_, (value) =>
            {
                return (DescribedTrimModes)Enum.Parse(typeof(DescribedTrimModes), value);
            }, DescribedTrimModes.NOT_USE);

            // Convert.ToBoolean accepts "True" or "False" in any case, which matches what
            // Convert.ToString writes in Dispose.
            ignoreCase_ = ReadOption(ignoreCaseName_, Convert.ToBoolean, true);

            searchResultLimit_ = ReadOption(searchResultLimitName_,
                Convert.ToInt32, 10); 

            retrieveResultLimit_ = ReadOption(retrieveResultLimitName_,
                Convert.ToInt32, 10); 
        }

        #region IDisposable members

        /// <summary>
        ///  Performs application-defined tasks associated with freeing,
        ///  releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Disposing is what persists the user's edits. All five values are written back every
            // time, changed or not, and an instance that is never disposed keeps its edits only in
            // memory.
            WriteOption(searchModeName_,
                Enum.GetName(typeof(ComparisonMode), searchMode_));

            WriteOption(trimModeName_,
                Enum.GetName(typeof(DescribedTrimModes), trimMode_));

            WriteOption(ignoreCaseName_,
                Convert.ToString(ignoreCase_));

            WriteOption(searchResultLimitName_,
                Convert.ToString(searchResultLimit_));

            WriteOption(retrieveResultLimitName_,
                Convert.ToString(retrieveResultLimit_));
        }

        #endregion

       

     

        #region Search options

        /// <summary>
        /// Categories are numbered from 1 to CATEGORY_COUNT, and the index given to SortedCategory
        /// orders them. Search options therefore comes before Additional options.
        /// </summary>
        private const int CATEGORY_COUNT = 3;
        private const int FIRST_CATEGORY_INDEX = 1;
        private const int SECOND_CATEGORY_INDEX = 2;
        private const int THIRD_CATEGORY_INDEX = 3;

        /// <summary>
        /// PropertyOrder ranks properties inside one category: comparison first, case second,
        /// trimming third.
        /// </summary>
        [SortedCategory("Search options", FIRST_CATEGORY_INDEX, CATEGORY_COUNT)]
        [DisplayName("Comparison")]
        [Description("Relational comparison operator. Sets the comparing mode during the search.")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnumTypeConverter))]
        public ComparisonMode SearchMode
        {
            get { return searchMode_; }
            set { searchMode_ = value; }
        }

        [SortedCategory("Search options", FIRST_CATEGORY_INDEX, CATEGORY_COUNT)]
        [DisplayName("Case Insensitive")]
        [Description("True to ignore case during the search; otherwise, False.")]
        [PropertyOrder(2)]
        public bool IgnoreCase
        {
            get { return ignoreCase_; }
            set { ignoreCase_ = value; }
        }

        [SortedCategory("Search options", FIRST_CATEGORY_INDEX, CATEGORY_COUNT)]
        [DisplayName("Trim spaces")]
        [PropertyOrder(3)]
        [Description("Removes all leading, trailing or internal occurrences of a set of spaces depending on settings.")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public DescribedTrimModes TrimMode
        {
            get { return trimMode_; }
            set { trimMode_ = value; }
        }

        #endregion

        #region Additional options

        /// <summary>
        /// The setter does no range check. Any int, including zero or a negative number, is kept
        /// and written back on Dispose, and grid input passes through LimitTypeConverter first.
        /// </summary>
        [SortedCategory("Additional options", THIRD_CATEGORY_INDEX, CATEGORY_COUNT)]
        [DisplayName("Search limit")]
        [PropertyOrder(2)]
        [Description("Max number of the topology search result records.")]
        [TypeConverter(typeof(LimitTypeConverter))]
        public int SearchResultLimit
        {
            get { return searchResultLimit_; }
            set { searchResultLimit_ = value; }
        }

        /// <summary>
        /// Hidden from the grid and fixed at 0, so every retrieve starts at the first row. The
        /// navigation adapters return it as Offset.
        /// </summary>
        [Browsable(false)]
        public int RetrieveResultOffset { get { return 0; } }

        [SortedCategory("Additional options", THIRD_CATEGORY_INDEX, CATEGORY_COUNT)]
        [DisplayName("Retrieve limit")]
        [PropertyOrder(3)]
        [Description("Max number of the retrieve occurrence result records.")]
        [TypeConverter(typeof(LimitTypeConverter))]
        public int RetrieveResultLimit
        {
            get { return retrieveResultLimit_; }
            set { retrieveResultLimit_ = value; }
        }

        #endregion
    }

    /// <summary>
    /// The TTD search navigation positioning parameters holder.
    /// </summary>
    internal class TTDSearchRetrieveNavigationAdapter : INavigationAdapter
    {
        /// <summary>
        /// The maximum number of retrieving rows in the current page.
        /// </summary>
        public virtual int Limit 
        {
            get
            {
                // Read through the holder on every access and never cached, so a limit changed in
                // the options applies to the next retrieve without recreating the adapter.
                return TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit;
            }
        }

        /// <summary>
        /// The starting row number for retrieving rows position.
        /// </summary>
        public virtual int Offset 
        {
            get
            {
                return TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset;
            }
        }
    }

    /// <summary>
    /// The compare mode TTD retrieve navigation positioning parameters holder.
    /// </summary>
    internal class TTDCompareRetrieveNavigationAdapter : INavigationAdapter
    {
        /// <summary>
        /// The maximum number of retrieving rows in the current page.
        /// </summary>
        public virtual int Limit 
        {
            get
            {
                // Same pattern as the search adapter, but it reads the compare holder instead of
                // the search one.
                return TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultLimit;
            }
        }

        /// <summary>
        /// The starting row number for retrieving rows position.
        /// </summary>
        public virtual int Offset 
        {
            get
            {
                return TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultOffset;
            }
        }
    }

    /// <summary>
    /// The TTO retrieve occurrences navigation positioning parameters holder.
    /// </summary>
    internal class TTORetrieveNavigationAdapter : INavigationAdapter
    {
        /// <summary>
        /// The maximum number of retrieving rows in the current page.
        /// </summary>
        public virtual int Limit 
        {
            get
            {
                // The adapters differ only in the holder they read. Limit and Offset must point at
                // the same holder so one page uses one consistent set of options.
                return TTOSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit;
            }
        }

        /// <summary>
        /// The starting row number for retrieving rows position.
        /// </summary>
        public virtual int Offset
        {
            get
            {
                return TTOSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset;
            }
        }
    }

    /// <summary>
    /// The TTR retrieve occurrences navigation positioning parameters holder.
    /// </summary>
    internal class TTRRetrieveNavigationAdapter : INavigationAdapter
    {
        /// <summary>
        /// The maximum number of retrieving rows in the current page.
        /// </summary>
        public virtual int Limit 
        {
            get
            {
                return TTRSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit;
            }
        }

        /// <summary>
        /// The starting row number for retrieving rows position.
        /// </summary>
        public virtual int Offset
        {
            get
            {
                return TTRSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset;
            }
        }
    }
}
