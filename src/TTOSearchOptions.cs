/*
 * Search settings for the TTO client that load from and save to the app settings tied to this
 * assembly's location. The constructor reads five keys and falls back to a default whenever the
 * helper reports a failed read. Dispose writes the current values back under the same keys, so
 * saving happens on disposal. Attribute metadata groups and orders the editable properties for a
 * property grid, and PropertySorter is applied to the whole class.
 */
using System;
using System.ComponentModel;

using IXRARIO.Platform.Common;


namespace IXRARIO.Expert.Remote
{
	[TypeConverter(typeof(PropertySorter))]
	class TTOSearchOptions : IDisposable, ISearchOptions
	{
		#region Private members

		/// <summary>
		/// Key names of the stored settings. They must match between Dispose and the constructor,
		/// or saved values are not found again; they contain TTO and so differ from the TTR keys.
		/// </summary>
		private const string trimModeName_               = "trimTTOMode";
		private const string searchModeName_             = "searchTTOMode";
		private const string ignoreCaseName_              = "searchTTOIgnoreCase";
		private const string searchResultLimitName_       = "searchTTOResultLimit";
		private const string retrieveResultLimitName_     = "searchTTORetrieveResultLimit";

		private string GetAssemblyLocation()
		{
			return typeof(TTOSearchOptions).Assembly.Location;
		}

		private string ReadOption(string optionName, string defValue)
		{
			string value;
			return ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, defValue, out value) ?
				value : defValue;
		}

		/// <summary>
		/// Reads one key through the helper, using a converter from text to R. When the helper
		/// returns false, the default is returned instead of whatever was left in value.
		/// </summary>
		private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
		{
			R value = default(R);
			return ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName, converter, defValue, out value) ?
				value : defValue;
		}

		private void WriteOption(string optionName, string value)
		{
			ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value);
		}

		#endregion
		#region Members

		/// <summary>
		/// The constructor overwrites these initial values, and it uses 10 rather than 0 as the
		/// default for both limits.
		/// </summary>
		private ComparisonMode   searchMode_         = ComparisonMode.STARTS_WITH;
		private DescribedTrimModes trimMode_           = DescribedTrimModes.NOT_USE;
		private int searchResultLimit_	   = 0;
		private int retrieveResultLimit_	 = 0;
		private bool ignoreCase_             = true;

		#endregion
		#region Initialization

		public TTOSearchOptions()
		{
			searchMode_       = ReadOption<ComparisonMode>(searchModeName_,
				delegate(string value) { return (ComparisonMode)Enum.Parse(typeof(ComparisonMode), value); },
				ComparisonMode.STARTS_WITH);

			trimMode_         = ReadOption<DescribedTrimModes>(trimModeName_,
				delegate(string value) { return (DescribedTrimModes)Enum.Parse(typeof(DescribedTrimModes), value); },
				DescribedTrimModes.NOT_USE);

			ignoreCase_       = ReadOption<bool>(ignoreCaseName_, Convert.ToBoolean, true);

			searchResultLimit_   = ReadOption<int>(searchResultLimitName_, Convert.ToInt32, 10);
			retrieveResultLimit_ = ReadOption<int>(retrieveResultLimitName_, Convert.ToInt32, 10);
		}

		#endregion
		#region IDisposable Members

		public void Dispose()
		{
			// Values are stored as text that the constructor can read back: enums by member name
			// for Enum.Parse, the bool as "True" or "False" for Convert.ToBoolean, and the limits
			// as decimal integers.
			WriteOption(searchModeName_, Enum.GetName(typeof(ComparisonMode), searchMode_));
			WriteOption(trimModeName_, Enum.GetName(typeof(DescribedTrimModes), trimMode_));
			WriteOption(ignoreCaseName_, Convert.ToString(ignoreCase_));
			WriteOption(searchResultLimitName_, Convert.ToString(searchResultLimit_));
			WriteOption(retrieveResultLimitName_, Convert.ToString(retrieveResultLimit_));
		}

		#endregion
		#region Properties

		[DisplayName("Comparison")]
		[Description("Relational comparison operator. Sets the comparing mode during the search.")]
		[TypeConverter(typeof(EnumTypeConverter))]
		[SortedCategory("Search options", 1, 2)]
		[PropertyOrder(1)]
		public ComparisonMode SearchMode
		{
			get { return searchMode_; }
			set { searchMode_ = value; }
		}

		[DisplayName("Case Insensitive")]
		[Description("True to ignore case during the search; otherwise, False.")]
		[SortedCategory("Search options", 1, 2)]
		[PropertyOrder(2)]
		public bool IgnoreCase
		{
			get { return ignoreCase_; }
			set { ignoreCase_ = value; }
		}

		[DisplayName("Trim spaces")]
		[Description("Removes all leading, trailing or internal occurrences of a set of spaces depending on settings.")]
		[TypeConverter(typeof(EnumTypeConverter))]
		[SortedCategory("Search options", 1, 2)]
		[PropertyOrder(3)]
		public DescribedTrimModes TrimMode
		{
			get { return trimMode_; }
			set { trimMode_ = value; }
		}

		[DisplayName("Search limit")]
		[Description("Max number of the topology search result records.")]
		[TypeConverter(typeof(LimitTypeConverter))]
		[SortedCategory("Additional options", 2, 2)]
		[PropertyOrder(2)]
		public int SearchResultLimit
		{
			get { return searchResultLimit_; }
			set { searchResultLimit_ = value; }
		}

		/// <summary>
		/// Fixed at 0, hidden from the grid and without a settings key, so it is never read or
		/// saved.
		/// </summary>
		[Browsable(false)]
		public int RetrieveResultOffset
		{
			get { return 0; }
		}

		[DisplayName("Retrieve limit")]
		[Description("Max number of the retrieve occurrence result records.")]
		[TypeConverter(typeof(LimitTypeConverter))]
		[SortedCategory("Additional options", 2, 2)]
		[PropertyOrder(3)]
		public int RetrieveResultLimit
		{
			get { return retrieveResultLimit_; }
			set { retrieveResultLimit_ = value; }
		}

		#endregion
	}
}
