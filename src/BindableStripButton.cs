using System.Windows.Forms;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
	/// <summary>
	/// A tool strip button that a Binding can target (for example its Enabled state), as
	/// BindableStatusLabel is for status labels.
	/// </summary>
	internal class BindableStripButton : ToolStripButton, IBindableComponent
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
