using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Stores singleton instance of TTROrderingOptions.
    /// </summary>
    internal class TTROrderingOptionsHolder : Singleton<TTROrderingOptionsHolder,
                                                        TTROrderingOptions>
    {
        #region Constructor
        /// <summary>
        /// Registers the creation of the holder instance.
        /// </summary>
        static TTROrderingOptionsHolder()
        {
            // Creation is registered with the Singleton base so that only this delegate builds the
            // holder.
            Initialize += delegate(ref Singleton<TTROrderingOptions> instance)
            {
                instance = new TTROrderingOptionsHolder();
            };
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        private TTROrderingOptionsHolder()
        {
            // The options object lives as long as the holder, so all callers share its state.
            options_ = new TTROrderingOptions();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        protected override TTROrderingOptions GetInstance()
        {
            return options_;
        }
        #endregion
        #region Monitors
        private TTROrderingOptions options_ = null;
        #endregion
    }
}
