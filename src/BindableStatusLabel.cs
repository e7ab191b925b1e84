/*
 * Makes a status-bar label usable as a data-binding target through IBindableComponent, building
 * its binding context and bindings collection lazily on first read so neither getter ever returns
 * null.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
	internal class BindableStatusLabel : ToolStripStatusLabel, IBindableComponent
	{
		[Browsable(false)]
		public System.Windows.Forms.BindingContext BindingContext
		{
			get
			{
				// Setting null through the setter is allowed; the next read then builds a fresh
				// context instead of returning null.
				if (ReferenceEquals(bindingContext_, null))
					bindingContext_ = new BindingContext();
				return bindingContext_;
			}
			set { bindingContext_ = value; }
		}

		
		public ControlBindingsCollection DataBindings
		{
			get
			{
				// The collection is created with this label as its owner.
				if (ReferenceEquals(dataBindings_, null))
					dataBindings_ = new ControlBindingsCollection(this);
				return dataBindings_;
			}
			set { dataBindings_ = value; }
		}

		private BindingContext bindingContext_ = null;
		private ControlBindingsCollection dataBindings_ = null;
	}
}
