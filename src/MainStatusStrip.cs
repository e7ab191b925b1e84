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
            // Setting shows the given items only, so each control shows its own; null is ignored.
            // Items are added once and then hidden or shown: under Mono a hosted control taken
            // out of the strip is not put back with its item.
            set
            {
                if (object.ReferenceEquals(value, null))
                    return;

                foreach (ToolStripItem item in Items)
                    item.Visible = value.Contains(item);
                Items.AddRange(value.Except(Items.Cast<ToolStripItem>()).ToArray());
            }
        }
    }
}
