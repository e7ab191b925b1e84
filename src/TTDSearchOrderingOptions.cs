using System;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Manages options of TTD search's ordering.
    /// </summary>
    internal class TTDSearchOrderingOptions : IDisposable
    {
        #region Constructor
        /// <summary>
        /// Constructor method.
        /// </summary>
        public TTDSearchOrderingOptions()
        {
            // Read main column number.
            mainColumnNumber_ = ReadOption<int>(mainColumnNumberName_,
                                                Convert.ToInt32, 1);

            // Read main local descending.
            mainLocalDescending_ = ReadOption<bool>(mainLocalDescendingName_,
                                                    Convert.ToBoolean, false);

            // Read main server descending.
            mainServerDescending_ = ReadOption<bool>(mainServerDescendingName_,
                                                     Convert.ToBoolean, false);

            // Read index column number.
            indexColumnNumber_ = ReadOption<int>(indexColumnNumberName_,
                                                 Convert.ToInt32, 1);

            // Read index local descending.
            indexLocalDescending_ = ReadOption<bool>(indexLocalDescendingName_,
                                                     Convert.ToBoolean, false);

            // Read index server descending.
            indexServerDescending_ = ReadOption<bool>(indexServerDescendingName_,
                                                      Convert.ToBoolean, false);
            // Read index node column number.
            indexNodeColumnNumber_ = ReadOption<int>(indexNodeColumnNumberName_,
                                                     Convert.ToInt32, 1);

            // Read index node local descending.
            indexNodeLocalDescending_ = ReadOption<bool>(indexNodeLocalDescendingName_,
                                                         Convert.ToBoolean, false);

            // Read index node server descending.
            indexNodeServerDescending_ = ReadOption<bool>(indexNodeServerDescendingName_,
                                                          Convert.ToBoolean, false);
            
            // Read occurrence column number.
            occurrenceColumnNumber_ = ReadOption<int>(occurrenceColumnNumberName_,
                                                      Convert.ToInt32, 1);

            // Read occurrence local descending.
            occurrenceLocalDescending_ = ReadOption<bool>(occurrenceLocalDescendingName_,
                                                          Convert.ToBoolean, false);

            // Read occurrence server descending.
            occurrenceServerDescending_ = ReadOption<bool>(occurrenceServerDescendingName_,
                                                           Convert.ToBoolean, false);

            // Read occurrence refcode column number.
            occurrenceRefcodeColumnNumber_ = ReadOption<int>(occurrenceRefcodeColumnNumberName_,
                                                             Convert.ToInt32, 1);

            // Read occurrence refcode local descending.
            occurrenceRefcodeLocalDescending_ = ReadOption<bool>(occurrenceRefcodeLocalDescendingName_,
                                                                 Convert.ToBoolean, false);

            // Read occurrence refcode server descending.
            occurrenceRefcodeServerDescending_ = ReadOption<bool>(occurrenceRefcodeServerDescendingName_,
                                                                  Convert.ToBoolean, false);
            
            // Read relation column number.
            relationColumnNumber_ = ReadOption<int>(relationColumnNumberName_,
                                                    Convert.ToInt32, 1);

            // Read relation local descending.
            relationLocalDescending_ = ReadOption<bool>(relationLocalDescendingName_,
                                                        Convert.ToBoolean, false);

            // Read relation server descending.
            relationServerDescending_ = ReadOption<bool>(relationServerDescendingName_,
                                                         Convert.ToBoolean, false);

            // Read relation refcode column number.
            relationRefcodeColumnNumber_ = ReadOption<int>(relationRefcodeColumnNumberName_,
                                                           Convert.ToInt32, 1);

            // Read relation refcode local descending.
            relationRefcodeLocalDescending_ = ReadOption<bool>(relationRefcodeLocalDescendingName_,
                                                               Convert.ToBoolean, false);

            // Read relation refcode server descending.
            relationRefcodeServerDescending_ = ReadOption<bool>(relationRefcodeServerDescendingName_,
                                                                Convert.ToBoolean, false);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Get assembly location.
        /// </summary>
        /// <returns>Assembly location.</returns>
        private string GetAssemblyLocation()
        {
            // Settings are read from and written to the configuration that belongs to this
            // assembly's file, not the executable's.
            return typeof(TTDSearchOrderingOptions).Assembly.Location;
        }

        /// <summary>
        /// Reads an option from assembly configuration.
        /// </summary>
        /// <typeparam name="R">Type of result option.</typeparam>
        /// <param name="optionName">Name of option.</param>
        /// <param name="converter">The function which converts string to value of R type.</param>
        /// <param name="defValue">Default value.</param>
        /// <returns>Value of option.</returns>
        private R ReadOption<R>(string optionName, Func<string, R> converter, R defValue)
        {
            // When the stored value is missing or cannot be read, defValue is returned; for
            // example, a missing main column number gives 1.
            R value = default(R);
            // Read option to value.
            if (!ConfigurationHelper.TryReadAppSettingsValue(GetAssemblyLocation(),
                                                             optionName,
                                                             converter,
                                                             defValue,
                                                             out value,
                                                             false))
                // Return default value.
                return defValue;
            else return value;
        }

        /// <summary>
        /// Writes an option to assembly configuration.
        /// </summary>
        /// <typeparam name="T">Type of option.</typeparam>
        /// <param name="optionName">Name of option.</param>
        /// <param name="value">Values wants to be written.</param>
        /// <param name="converter">The function which converts value of T type to string.</param>
        private void WriteOption<T>(string optionName, T value, Func<T, string> converter)
        {
            // Values are written one by one through the helper; Dispose writes each option in
            // turn.
            ConfigurationHelper.WriteAppSettingsValue(GetAssemblyLocation(),
                                                      optionName, value, converter, false);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets and sets column number of main TTD search result.
        /// </summary>
        public int MainColumnNumber
        {
            // No range check is made; any integer is stored and later written back as is.
            get { return mainColumnNumber_; }
            set { mainColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local main ordering is descending.
        /// </summary>
        public bool MainLocalDescending
        {
            get { return mainLocalDescending_; }
            set { mainLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server main ordering is descending.
        /// </summary>
        public bool MainServerDescending
        {
            get { return mainServerDescending_; }
            set { mainServerDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets column number of index TTD search result.
        /// </summary>
        public int IndexColumnNumber
        {
            get { return indexColumnNumber_; }
            set { indexColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local index ordering is descending.
        /// </summary>
        public bool IndexLocalDescending
        {
            get { return indexLocalDescending_; }
            set { indexLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server index ordering is descending.
        /// </summary>
        public bool IndexServerDescending
        {
            get { return indexServerDescending_; }
            set { indexServerDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets column number of index node TTD search result.
        /// </summary>
        public int IndexNodeColumnNumber
        {
            get { return indexNodeColumnNumber_; }
            set { indexNodeColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local index node ordering is descending.
        /// </summary>
        public bool IndexNodeLocalDescending
        {
            get { return indexNodeLocalDescending_; }
            set { indexNodeLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server index node ordering is descending.
        /// </summary>
        public bool IndexNodeServerDescending
        {
            get { return indexNodeServerDescending_; }
            set { indexNodeServerDescending_ = value; }
        }
        
        /// <summary>
        /// Gets and sets column number of occurrence TTD search result.
        /// </summary>
        public int OccurrenceColumnNumber
        {
            get { return occurrenceColumnNumber_; }
            set { occurrenceColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local occurrence ordering is descending.
        /// </summary>
        public bool OccurrenceLocalDescending
        {
            get { return occurrenceLocalDescending_; }
            set { occurrenceLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server occurrence ordering is descending.
        /// </summary>
        public bool OccurrenceServerDescending
        {
            get { return occurrenceServerDescending_; }
            set { occurrenceServerDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets column number of occurrence refcode TTD search result.
        /// </summary>
        public int OccurrenceRefcodeColumnNumber
        {
            get { return occurrenceRefcodeColumnNumber_; }
            set { occurrenceRefcodeColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local occurrence refcode ordering is descending.
        /// </summary>
        public bool OccurrenceRefcodeLocalDescending
        {
            get { return occurrenceRefcodeLocalDescending_; }
            set { occurrenceRefcodeLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server occurrence refcode ordering is descending.
        /// </summary>
        public bool OccurrenceRefcodeServerDescending
        {
            get { return occurrenceRefcodeServerDescending_; }
            set { occurrenceRefcodeServerDescending_ = value; }
        }
        
        /// <summary>
        /// Gets and sets column number of relation TTD search result.
        /// </summary>
        public int RelationColumnNumber
        {
            get { return relationColumnNumber_; }
            set { relationColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local relation ordering is descending.
        /// </summary>
        public bool RelationLocalDescending
        {
            get { return relationLocalDescending_; }
            set { relationLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server relation ordering is descending.
        /// </summary>
        public bool RelationServerDescending
        {
            get { return relationServerDescending_; }
            set { relationServerDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets column number of relation refcode TTD search result.
        /// </summary>
        public int RelationRefcodeColumnNumber
        {
            get { return relationRefcodeColumnNumber_; }
            set { relationRefcodeColumnNumber_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the local relation refcode ordering is descending.
        /// </summary>
        public bool RelationRefcodeLocalDescending
        {
            get { return relationRefcodeLocalDescending_; }
            set { relationRefcodeLocalDescending_ = value; }
        }

        /// <summary>
        /// Gets and sets whether the server relation refcode ordering is descending.
        /// </summary>
        public bool RelationRefcodeServerDescending
        {
            get { return relationRefcodeServerDescending_; }
            set { relationRefcodeServerDescending_ = value; }
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Resource recycling.
        /// </summary>
        public void Dispose()
        {
            // Write off main column number.
            this.WriteOption<int>(mainColumnNumberName_,
                                  mainColumnNumber_,
                                  Convert.ToString);
            
            // Write off main local descending.
            this.WriteOption<bool>(mainLocalDescendingName_,
                                   mainLocalDescending_,
                                   Convert.ToString);
            
            // Write off main server descending.            
            this.WriteOption<bool>(mainServerDescendingName_,
                                   mainServerDescending_,
                                   Convert.ToString);
            
            // Write off index column number.
            this.WriteOption<int>(indexColumnNumberName_,
                                  indexColumnNumber_,
                                  Convert.ToString);
            
            // Write off index local descending.
            this.WriteOption<bool>(indexLocalDescendingName_,
                                   indexLocalDescending_,
                                   Convert.ToString);
            
            // Write off index server descending.            
            this.WriteOption<bool>(indexServerDescendingName_,
                                   indexServerDescending_,
                                   Convert.ToString);
            
            // Write off index node column number.
            this.WriteOption<int>(indexNodeColumnNumberName_,
                                  indexNodeColumnNumber_,
                                  Convert.ToString);
            
            // Write off index node local descending.
            this.WriteOption<bool>(indexNodeLocalDescendingName_,
                                   indexNodeLocalDescending_,
                                   Convert.ToString);
            
            // Write off index node server descending.            
            this.WriteOption<bool>(indexNodeServerDescendingName_,
                                   indexNodeServerDescending_,
                                   Convert.ToString);
            
            // Write off occurrence column number.
            this.WriteOption<int>(occurrenceColumnNumberName_,
                                  occurrenceColumnNumber_,
                                  Convert.ToString);
            
            // Write off occurrence local descending.
            this.WriteOption<bool>(occurrenceLocalDescendingName_,
                                   occurrenceLocalDescending_,
                                   Convert.ToString);
            
            // Write off occurrence server descending.
            this.WriteOption<bool>(occurrenceServerDescendingName_,
                                   occurrenceServerDescending_,
                                   Convert.ToString);
            
            // Write off occurrence refcode column number.
            this.WriteOption<int>(occurrenceRefcodeColumnNumberName_,
                                  occurrenceRefcodeColumnNumber_,
                                  Convert.ToString);
            
            // Write off occurrence refcode local descending.
            this.WriteOption<bool>(occurrenceRefcodeLocalDescendingName_,
                                   occurrenceRefcodeLocalDescending_,
                                   Convert.ToString);
            
            // Write off occurrence refcode server descending.
            this.WriteOption<bool>(occurrenceRefcodeServerDescendingName_,
                                   occurrenceRefcodeServerDescending_,
                                   Convert.ToString);
            
            // Write off relation column number.
            this.WriteOption<int>(relationColumnNumberName_,
                                  relationColumnNumber_,
                                  Convert.ToString);
            
            // Write off relation local descending.
            this.WriteOption<bool>(relationLocalDescendingName_,
                                   relationLocalDescending_,
                                   Convert.ToString);
            
            // Write off relation server descending.
            this.WriteOption<bool>(relationServerDescendingName_,
                                   relationServerDescending_,
                                   Convert.ToString);
            
            // Write off relation refcode column number.
            this.WriteOption<int>(relationRefcodeColumnNumberName_,
                                  relationRefcodeColumnNumber_,
                                  Convert.ToString);

            // Write off relation refcode local descending.
            this.WriteOption<bool>(relationRefcodeLocalDescendingName_,
                                   relationRefcodeLocalDescending_,
                                   Convert.ToString);

            // Write off relation refcode server descending.
            this.WriteOption<bool>(relationRefcodeServerDescendingName_,
                                   relationRefcodeServerDescending_,
                                   Convert.ToString);
        }
        #endregion
        #region Monitors
        // Main TTD search 
        private const string mainColumnNumberName_ = "mainTTDSearchColumnNumber";
        /// <summary>
        /// These keys are the names stored in the configuration file; renaming one makes previously
        /// saved settings unreadable and they fall back to their defaults.
        /// </summary>
        private const string mainLocalDescendingName_ = "mainTTDSearchLocalDescending";
        private const string mainServerDescendingName_ = "mainTTDSearchServerDescending";        
        // Index TTD search result.
        private const string indexColumnNumberName_ = "indexTTDSearchColumnNumber";
        private const string indexLocalDescendingName_ = "indexTTDSearchLocalDescending";
        private const string indexServerDescendingName_ = "indexTTDSearchServerDescending";
        // Index Node TTD search result.
        private const string indexNodeColumnNumberName_ = "indexNodeTTDSearchColumnNumber";
        private const string indexNodeLocalDescendingName_ = "indexNodeTTDSearchLocalDescending";
        private const string indexNodeServerDescendingName_ = "indexNodeTTDSearchServerDescending";
        // Occurrence TTD search result.
        private const string occurrenceColumnNumberName_ = "occurrenceTTDSearchColumnNumber";
        private const string occurrenceLocalDescendingName_ = "occurrenceTTDSearchLocalDescending";
        private const string occurrenceServerDescendingName_ = "occurrenceTTDSearchServerDescending";        
        // Occurrence Refcode TTD search result.
        private const string occurrenceRefcodeColumnNumberName_ = "occurrenceRefcodeTTDSearchColumnNumber";
        private const string occurrenceRefcodeLocalDescendingName_ = "occurrenceRefcodeTTDSearchLocalDescending";
        private const string occurrenceRefcodeServerDescendingName_ = "occurrenceRefcodeTTDSearchServerDescending";
        // Relation TTD search result.
        private const string relationColumnNumberName_ = "relationTTDSearchColumnNumber";
        private const string relationLocalDescendingName_ = "relationTTDSearchLocalDescending";
        private const string relationServerDescendingName_ = "relationTTDSearchServerDescending";
        // Relation Refcode TTD search result.
        private const string relationRefcodeColumnNumberName_ = "relationRefcodeTTDSearchColumnNumber";
        private const string relationRefcodeLocalDescendingName_ = "relationRefcodeTTDSearchLocalDescending";
        private const string relationRefcodeServerDescendingName_ = "relationRefcodeTTDSearchServerDescending";
        #region Main TTDSearch Gridview
        /// <summary>
        /// The constructor always overwrites these field initialisers, so a missing setting yields
        /// the default passed to ReadOption (column 1), not 0.
        /// </summary>
        private int mainColumnNumber_ = 0;
        private bool mainLocalDescending_ = false;
        private bool mainServerDescending_ = false;
        #endregion
        #region Index TTDSearch Gridview
        private int indexColumnNumber_ = 0;
        private int indexNodeColumnNumber_ = 0;
        private bool indexLocalDescending_ = false;
        private bool indexServerDescending_ = false;
        private bool indexNodeLocalDescending_ = false;
        private bool indexNodeServerDescending_ = false;
        #endregion
        #region Occurrence TTDSearch Gridview
        private int occurrenceColumnNumber_ = 0;
        private int occurrenceRefcodeColumnNumber_ = 0;
        private bool occurrenceLocalDescending_ = false;
        private bool occurrenceServerDescending_ = false;
        private bool occurrenceRefcodeLocalDescending_ = false;
        private bool occurrenceRefcodeServerDescending_ = false;
        #endregion
        #region Relation TTDSearch Gridview
        private int relationColumnNumber_ = 0;
        private int relationRefcodeColumnNumber_ = 0;
        private bool relationLocalDescending_ = false;
        private bool relationServerDescending_ = false;
        private bool relationRefcodeLocalDescending_ = false;
        private bool relationRefcodeServerDescending_ = false;        
        #endregion
        #endregion
    }
}
