/*
 * Holds the topology compare options that a property grid shows and edits. The constructor loads
 * each of the six stored settings from the appSettings of this assembly's configuration, falling
 * back to true for the four compare flags and to 10 for both limits. After that, the properties
 * only read and write the fields. Dispose writes all six values back as strings, so edits are kept
 * only when the instance is disposed. The attributes group the properties into two categories and
 * order them for the PropertySorter type converter.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace IXRARIO.Expert.Remote
{
    [TypeConverter(typeof(PropertySorter))]
    class TTDCompareOptions : IDisposable
    {
        #region ReadWriteSettings

        private const string compareTSName_ = "compareTS";
        private const string compareCSName_ = "compareCS";
        private const string compareEPSName_ = "compareEPS";
        private const string compareVSName_ = "compareVS";
        private const string compareResultLimitName_ = "compareTTDResultLimit";
        private const string retrieveResultLimitName_ = "compareTTDRetrieveResultLimit";

        /// <summary>
        /// The same assembly path is passed to every read and write, so loading and saving use one
        /// configuration.
        /// </summary>
        private string GetAssemblyLocation()
        {
            return typeof(TTDCompareOptions).Assembly.Location;
        }

        private string ReadOption(string optionName, string defValue)
        {
            string result = null;
            
            if (!Platform.Common.ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(), optionName, defValue, out result, false))
            {
                return defValue;
            }
            return result;
        }

        /// <summary>
        /// converter turns the stored string into R, and when the helper reports failure, defValue
        /// is returned instead of whatever it put in result.
        /// </summary>
        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            R result = default(R);

            if (!Platform.Common.ConfigurationHelper.TryReadAppSettingsValue<R>(GetAssemblyLocation(), optionName, converter, defValue, out result, false))
            {
                return defValue;
            }
            return result;
        }

        private void WriteOption(string optionName, string value)
        {
            Platform.Common.ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(), optionName, value, false);
        }

        #endregion

        private bool compareTS_ = true;
        private bool compareCS_ = true;
        private bool compareEPS_ = true;
        private bool compareVS_ = true;
        /// <summary>
        /// These initial values are replaced in the constructor, where a missing limit setting
        /// becomes 10, not 0.
        /// </summary>
        private int compareResultLimit_ = 0;
        private int retrieveResultLimit_ = 0;

        public TTDCompareOptions()
        {
            compareTS_ = ReadOption<bool>(compareTSName_, Convert.ToBoolean, true);
            compareCS_ = ReadOption<bool>(compareCSName_, Convert.ToBoolean, true);
            compareEPS_ = ReadOption<bool>(compareEPSName_, Convert.ToBoolean, true);
            compareVS_ = ReadOption<bool>(compareVSName_, Convert.ToBoolean, true);
            compareResultLimit_ = ReadOption<int>(compareResultLimitName_, Convert.ToInt32, 10);
            retrieveResultLimit_ = ReadOption<int>(retrieveResultLimitName_, Convert.ToInt32, 10);
        }

        public void Dispose()
        {
            // Convert.ToString gives "True" or "False" for a bool, which Convert.ToBoolean reads
            // back the next time an instance is constructed.
            WriteOption(compareTSName_, Convert.ToString(compareTS_));
            WriteOption(compareCSName_, Convert.ToString(compareCS_));
            WriteOption(compareEPSName_, Convert.ToString(compareEPS_));
            WriteOption(compareVSName_, Convert.ToString(compareVS_));
            WriteOption(compareResultLimitName_, Convert.ToString(compareResultLimit_));
            WriteOption(retrieveResultLimitName_, Convert.ToString(retrieveResultLimit_));
        }

        /// <summary>
        /// The four compare flags share the "Compare options" category and are placed 1 to 4 by
        /// PropertyOrder; the order of attributes on a declaration does not matter.
        /// </summary>
        [DisplayName("Compare TS")]
        [PropertyOrder(1)]
        [Description("TS (Total Point Symbol) summarizes all the Point Symbols for the non-equivalent atoms with their relation/weight.")]
        [SortedCategory("Compare options", 1, 2)]
        public bool CompareTS { get { return compareTS_; } set { compareTS_ = value; } }

        [PropertyOrder(2)]
        [SortedCategory("Compare options", 1, 2)]
        [Description("CS (Coordination Sequence) is a sequence of numbers N1, N2, N3, ... counting the atoms"
                + " in the 1st, 2nd, 3rd etc. coordination spheres of any given atom in the net.")]
        [DisplayName("Compare CS")]
        public bool CompareCS { get { return compareCS_; } set { compareCS_ = value; } }

        [DisplayName("Compare EPS")]
        [Description("ES (Extended Point Symbol) lists all shortest circuits for each angle for any non-equivalent atom.")]
        [PropertyOrder(3)]
        [SortedCategory("Compare options", 1, 2)]
        public bool CompareEPS { get { return compareEPS_; } set { compareEPS_ = value; } }

        [Description("VS (Vertex Symbol) gives similar information as ES, but only for rings (circuits without shortcuts).")]
        [DisplayName("Compare VS")]
        [SortedCategory("Compare options", 1, 2)]
        [PropertyOrder(4)]
        public bool CompareVS { get { return compareVS_; } set { compareVS_ = value; } }

        /// <summary>
        /// Within "Additional options" this property has order 2 and Retrieve limit has order 3.
        /// </summary>
        [Description("Max number of the topology compare result records.")]
        [SortedCategory("Additional options", 2, 2)]
        [TypeConverter(typeof(LimitTypeConverter))]
        [DisplayName("Compare limit")]
        [PropertyOrder(2)]
        public int CompareResultLimit { get { return compareResultLimit_; } set { compareResultLimit_ = value; } }

        /// <summary>
        /// Hidden from the grid, backed by no field and not saved in Dispose, it always returns 0.
        /// </summary>
        [Browsable(false)]
        public int RetrieveResultOffset { get { return 0; } }

        [SortedCategory("Additional options", 2, 2)]
        [DisplayName("Retrieve limit")]
        [TypeConverter(typeof(LimitTypeConverter))]
        [PropertyOrder(3)]
        [Description("Max number of the retrieve occurrence result records.")]
        public int RetrieveResultLimit { get { return retrieveResultLimit_; } set { retrieveResultLimit_ = value; } }
    };
}
