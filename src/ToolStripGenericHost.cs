using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
	internal class ToolStripGenericHost<TControl> : ToolStripControlHost
		where TControl : Control
	{
		public ToolStripGenericHost(TControl control)
			: base(control)
		{ }

		/// <summary>
		/// Gives typed access to the control passed to the constructor, so callers need no cast.
		/// </summary>
		public TControl HostedControl
		{
			get { return (this.Control as TControl); }
		}
	}
}
