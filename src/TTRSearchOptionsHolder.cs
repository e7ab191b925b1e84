/*
 * Uses the same holder pattern for TTRSearchOptions. InitFunc is registered with the base's
 * Initialize handler in the static constructor and is the only code here that creates a holder;
 * each holder owns the TTRSearchOptions it allocates.
 */
namespace IXRARIO.Expert.Remote
{
    using IXRARIO.Platform.Common;

    internal class TTRSearchOptionsHolder :
        Singleton<TTRSearchOptionsHolder, TTRSearchOptions>
    {
        private static Singleton<TTRSearchOptionsHolder, TTRSearchOptions>.InitializeHandler initial;

        private TTRSearchOptions options_ = null;

        static TTRSearchOptionsHolder()
        {
            if (initial == null)
                initial = InitFunc;

            Initialize += initial;
        }

        private TTRSearchOptionsHolder()
            : base()
        {
            options_ = new TTRSearchOptions();
        }

        #region Singleton implementation

        protected override TTRSearchOptions GetInstance()
        {
            return options_;
        }

        /// <summary>
        /// Writes through the ref parameter so that the base receives the new holder.
        /// </summary>
        private static void InitFunc(ref Singleton<TTRSearchOptions> instance)
        {
            instance = new TTRSearchOptionsHolder();
        }

        #endregion
    }
}
