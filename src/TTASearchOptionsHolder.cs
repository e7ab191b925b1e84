/*
 * Exposes one TTASearchOptions object, created together with the holder, process-wide through
 * Instance. The static constructor registers the factory that the base class calls to build it.
 */
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    class TTASearchOptionsHolder : Singleton<TTASearchOptionsHolder, TTASearchOptions>
    {
        static TTASearchOptionsHolder()
        {
            Initialize += delegate (ref Singleton<TTASearchOptions> instance) { instance = new TTASearchOptionsHolder(); };
        }

        private TTASearchOptions options_ = null;

        private TTASearchOptionsHolder() { options_ = new TTASearchOptions(); }

        protected override TTASearchOptions GetInstance() { return options_; }
    }
}
