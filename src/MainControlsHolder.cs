/*
 * Makes the control collection passed to CreateInstance available process-wide through Instance.
 * The static constructor registers the factory that the base class calls, and GetInstance returns
 * the stored collection.
 */
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal sealed class MainControlsHolder : Singleton<MainControlsHolder, IUIControlCollection, IUIControlCollection>
    {
        static MainControlsHolder()
        {
            Initialize += delegate (ref Singleton<IUIControlCollection> instance, IUIControlCollection controlsCollection) { instance = new MainControlsHolder(controlsCollection); };
        }

        private IUIControlCollection controlsCollection_ = null;

        private MainControlsHolder(IUIControlCollection controlsCollection) { controlsCollection_ = controlsCollection; }

        protected override IUIControlCollection GetInstance() { return controlsCollection_; }
    }

}
