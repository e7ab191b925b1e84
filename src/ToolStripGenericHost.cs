using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
	internal class ToolStripGenericHost<TControl> : ToolStripControlHost
		where TControl : Control
	{
		public ToolStripGenericHost(TControl control)
			: base(control)
		{
			// A binding context of its own: Mono gives none to a control hosted in a strip item,
			// and would leave its bindings inactive.
			control.BindingContext = new BindingContext();
		}

		/// <summary>
		/// Gives typed access to the control passed to the constructor, so callers need no cast.
		/// </summary>
		public TControl HostedControl
		{
			get { return (this.Control as TControl); }
		}

		/// <summary>
		/// Sizes the hosted control to the item, which Mono does not do by itself.
		/// </summary>
		protected override void OnBoundsChanged()
		{
			base.OnBoundsChanged();
			Control.Size = Size;
		}
	}
}
