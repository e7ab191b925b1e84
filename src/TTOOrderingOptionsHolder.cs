/*
 * Keeps one TTOOrderingOptions object behind the Singleton base. The static constructor registers
 * InitFunc with the base's Initialize handler, and InitFunc builds a holder through the private
 * constructor. GetInstance then hands back the options that this holder allocated.
 */
namespace IXRARIO.Expert.Remote
{
    using IXRARIO.Platform.Common;

    internal class TTOOrderingOptionsHolder :
        Singleton<TTOOrderingOptionsHolder, TTOOrderingOptions>
    {
        private static Singleton<TTOOrderingOptionsHolder, TTOOrderingOptions>.InitializeHandler initial;

        private TTOOrderingOptions options_ = null;

        static TTOOrderingOptionsHolder()
        {
            // The static constructor runs once per type, so InitFunc is registered a single time.
            if (initial == null)
                initial = InitFunc;

            Initialize += initial;
        }

        private TTOOrderingOptionsHolder()
            : base()
        {
            options_ = new TTOOrderingOptions();
        }

        #region Overriden members of Holder

        protected override  TTOOrderingOptions GetInstance()
        {
            return (options_);
        }

        #endregion

        #region Private methods of the class.

        private static void  InitFunc(ref Singleton<TTOOrderingOptions> instance)
        {
            instance = new TTOOrderingOptionsHolder();
        }

        #endregion
    }
}
