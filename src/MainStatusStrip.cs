using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using IXRARIO.Platform.Collections;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Status strip whose items can be supplied through data binding.
    /// </summary>
    class MainStatusStrip : StatusStrip
    {
        public ToolStripItem[] ItemsSource
        {
            get { return Items.Cast<ToolStripItem>().ToArray(); }
            // Setting appends items and never removes existing ones; null is ignored.
            set
            {
                if (object.ReferenceEquals(value, null))
                    return;

                Items.AddRange(value);
            }
        }
    }
}
