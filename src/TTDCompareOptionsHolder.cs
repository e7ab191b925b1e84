using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Stores singleton instance of TTDCompareOptions.
    /// </summary>
    internal sealed class TTDCompareOptionsHolder : Singleton<TTDCompareOptionsHolder,
                                                             TTDCompareOptions>
    {
        #region Constructor
        /// <summary>
        /// Registers the creation of the holder instance.
        /// </summary>
        static TTDCompareOptionsHolder()
        {
            // The static constructor hooks creation into the Singleton base, which calls this
            // delegate to obtain the one holder instance.
            Initialize += delegate(ref Singleton<TTDCompareOptions> instance)
            {
                instance = new TTDCompareOptionsHolder();
            };
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        private TTDCompareOptionsHolder()
        {
            // The options object is created once per holder, and GetInstance always returns this
            // same object.
            options_ = new TTDCompareOptions();
        }
        #endregion
 #region Methods
        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        protected override TTDCompareOptions GetInstance()
        {
            return options_;
        }
        #endregion
        #region Monitors
        private TTDCompareOptions options_ = null;
        #endregion
    }
}
