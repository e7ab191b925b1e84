using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Stores singleton instance of SettingOptions.
    /// </summary>
    internal class SettingOptionsHolder : Singleton<SettingOptionsHolder,
                                                    SettingOptions>
    {
        #region Constructor
        /// <summary>
        /// Registers the creation of the holder instance.
        /// </summary>
        static SettingOptionsHolder()
        {
            // The holder registers its own creation with the Singleton base; SOAPAuthClient reads
            // AuthEndpoint through this instance.
            Initialize += delegate(ref Singleton<SettingOptions> instance)
            {
                instance = new SettingOptionsHolder();
            };
        }

        /// <summary>
        /// Constructor method.
        /// </summary>
        private SettingOptionsHolder()
        {
            // All readers of the settings see this single object.
            options_ = new SettingOptions();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Gets a singleton instance.
        /// </summary>
        protected override SettingOptions GetInstance()
        {
            return options_;
        }
        #endregion
        #region Monitors
        private SettingOptions options_ = null;
        #endregion
    }
}
