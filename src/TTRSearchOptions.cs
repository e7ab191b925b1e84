/*
 * Loads and saves the same search settings as the TTO options, but under TTR keys. The constructor
 * reads each key and uses a default whenever the read fails. The properties expose the values to a
 * property grid in the order set by the category and order attributes, and Dispose writes every
 * value back as text.
 */
using System;
using System.ComponentModel;

using IXRARIO.Platform.Common;


namespace IXRARIO.Expert.Remote
{
	[TypeConverter(typeof(PropertySorter))]
	class TTRSearchOptions : IDisposable, ISearchOptions
	{
		#region Private members

		/// <summary>
		/// Settings keys that the constructor reads and Dispose writes. If one is renamed, the
		/// value saved under the old key is ignored and the default is used.
		/// </summary>
		private const string trimModeName_         = "trimTTRMode";
		private const string searchModeName_       = "searchTTRMode";
		private const string ignoreCaseName_       = "searchTTRIgnoreCase";
		private const string searchResultLimitName_ = "searchTTRResultLimit";
		private const string retrieveResultLimitName_ = "searchTTRRetrieveResultLimit";

		/// <summary>
		/// Keys resolve against the location of the assembly that defines this class, so every
		/// instance reads and writes the same stored set.
		/// </summary>
		private string GetAssemblyLocation()
		{
			return typeof(TTRSearchOptions).Assembly.Location;
		}

		private string ReadOption(string optionName, string defValue)
		{
			string value;
			return ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, defValue, out value) ?
				value : defValue;
		}

		/// <summary>
		/// Example: if searchTTRResultLimit is stored as "25", Convert.ToInt32 gives 25; if the
		/// helper returns false, the passed default of 10 is used.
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
		#region Initialization

		/// <summary>
		/// The field initializers at the bottom of the class run before this body even though they
		/// come later in the text, and each assignment here then replaces them.
		/// </summary>
		public TTRSearchOptions()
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
			// Each write pairs with a read in the constructor. A property added without both a key
			// here and a read there would not carry over to a new instance.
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
		[Description("Max number of the search result records.")]
		[SortedCategory("Additional options", 2, 2)]
		[PropertyOrder(2)]
		[TypeConverter(typeof(LimitTypeConverter))]
		public int SearchResultLimit
		{
			get { return searchResultLimit_; }
			set { searchResultLimit_ = value; }
		}

		/// <summary>
		/// Always 0 and not browsable; unlike the other properties, it has no setter and no stored
		/// key.
		/// </summary>
		[Browsable(false)]
		public int RetrieveResultOffset
		{
			get { return 0; }
		}

		[DisplayName("Retrieve limit")]
		[Description("Max number of the retrieve result records.")]
		[SortedCategory("Additional options", 2, 2)]
		[PropertyOrder(3)]
		[TypeConverter(typeof(LimitTypeConverter))]
		public int RetrieveResultLimit
		{
			get { return retrieveResultLimit_; }
			set { retrieveResultLimit_ = value; }
		}

		#endregion
		#region Members

		/// <summary>
		/// Defaults in place before the constructor runs. The limits start at 0 here but default to
		/// 10 when read.
		/// </summary>
		private ComparisonMode   searchMode_         = ComparisonMode.STARTS_WITH;
		private DescribedTrimModes trimMode_           = DescribedTrimModes.NOT_USE;
		private int searchResultLimit_	   = 0;
		private int retrieveResultLimit_	 = 0;
		private bool ignoreCase_             = true;

		#endregion
	}
}
