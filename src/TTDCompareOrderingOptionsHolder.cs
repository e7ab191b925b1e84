using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Stores singleton instance of TTDCompareOrderingOptions.
    /// </summary>
    internal class TTDCompareOrderingOptionsHolder : Singleton<TTDCompareOrderingOptionsHolder, 
                                                               TTDCompareOrderingOptions>
    {
        #region Constructor
        /// <summary>
        /// Registers the creation of the holder instance.
        /// </summary>
        static TTDCompareOrderingOptionsHolder()
        {
            // The static constructor registers how the Singleton base creates the single holder;
            // the private constructor keeps other code from creating more.
            Initialize += delegate(ref Singleton<TTDCompareOrderingOptions> instance)
            {
                instance = new TTDCompareOrderingOptionsHolder();
            };
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        private TTDCompareOrderingOptionsHolder()
        {
            // One options object is created here and shared by every caller through GetInstance.
            options_ = new TTDCompareOrderingOptions();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        protected override TTDCompareOrderingOptions GetInstance()
        {
            return options_;
        }
        #endregion
        #region Monitors
        private TTDCompareOrderingOptions options_ = null;
        #endregion
    }
}
