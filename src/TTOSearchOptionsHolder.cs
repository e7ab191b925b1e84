using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Stores singleton instance of TTOSearchOptions.
    /// </summary>
    internal sealed class TTOSearchOptionsHolder : Singleton<TTOSearchOptionsHolder,
                                                             TTOSearchOptions>
    {
        #region Constructor
        /// <summary>
        /// Registers the creation of the holder instance.
        /// </summary>
        static TTOSearchOptionsHolder()
        {
            // The static constructor hooks creation into the Singleton base, which calls this
            // delegate to obtain the one holder instance.
            Initialize += delegate(ref Singleton<TTOSearchOptions> instance)
            {
                instance = new TTOSearchOptionsHolder();
            };
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        private TTOSearchOptionsHolder()
        {
            // The options object is created once per holder, and GetInstance always returns this
            // same object.
            options_ = new TTOSearchOptions();
        }
        #endregion
 #region Methods
        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        protected override TTOSearchOptions GetInstance()
        {
            return options_;
        }
        #endregion
        #region Monitors
        private TTOSearchOptions options_ = null;
        #endregion
    }
}
