using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Stores singleton instance of TTDSearchOptions.
    /// </summary>
    internal sealed class TTDSearchOptionsHolder : Singleton<TTDSearchOptionsHolder,
                                                             TTDSearchOptions>
    {
        #region Constructor
        /// <summary>
        /// Registers the creation of the holder instance.
        /// </summary>
        static TTDSearchOptionsHolder()
        {
            // The static constructor hooks creation into the Singleton base, which calls this
            // delegate to obtain the one holder instance.
            Initialize += delegate(ref Singleton<TTDSearchOptions> instance)
            {
                instance = new TTDSearchOptionsHolder();
            };
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        private TTDSearchOptionsHolder()
        {
            // The options object is created once per holder, and GetInstance always returns this
            // same object.
            options_ = new TTDSearchOptions();
        }
        #endregion
 #region Methods
        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        protected override TTDSearchOptions GetInstance()
        {
            return options_;
        }
        #endregion
        #region Monitors
        private TTDSearchOptions options_ = null;
        #endregion
    }
}
