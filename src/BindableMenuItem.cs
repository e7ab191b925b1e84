using System.Windows.Forms;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
	/// <summary>
	/// A menu item that a Binding can target (for example its Enabled or Visible state), as
	/// BindableStatusLabel is for status labels.
	/// </summary>
	internal class BindableMenuItem : ToolStripMenuItem, IBindableComponent
	{
		[Browsable(false)]
		public BindingContext BindingContext
		{
			get { return bindingContext_ ?? (bindingContext_ = new BindingContext()); }
			set { bindingContext_ = value; }
		}

		public ControlBindingsCollection DataBindings
		{
			get { return dataBindings_ ?? (dataBindings_ = new ControlBindingsCollection(this)); }
		}

		private BindingContext bindingContext_ = null;
		private ControlBindingsCollection dataBindings_ = null;
	}
}
