using System.Windows.Forms;
using System.Drawing;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Class representing transparent layout panel control.
    /// </summary>
	internal class TransparentLayoutPanel : System.Windows.Forms.TableLayoutPanel
	{
		/// <summary>
		/// Create new instance of the IXRARIO.Expert.Remote.TransparentLayoutPanel class.
		/// </summary>
		public TransparentLayoutPanel() 
		{
			// Repaints the whole surface on resize so no stale fill remains.
			ResizeRedraw = true;
		}

		#region CreateParams Override
		/// <summary>
		/// Override the CreateParams so we can set the extended style to
		/// WS_EX_TRANSPARENT, which makes the control transparent.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams baseParams = base.CreateParams;
				// Setting WS_EX_TRANSPARENT on the window lets the controls underneath paint
				// first.
				baseParams.ExStyle |= WS_EX_TRANSPARENT;
				return baseParams;
			}
		}
		#endregion

		#region OnPaint Override
		/// <summary>
		/// OnPaint Event Override.  Derived controls should override this function
		/// to paint the control's surface.
		/// </summary>
		/// <param name="args">Qualified PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs args)
		{
			// Fills only the invalidated region with BackColor; a semi-transparent BackColor lets
			// the background show through.
			using (SolidBrush brush = new SolidBrush(BackColor))
				args.Graphics.FillRectangle(brush, args.ClipRectangle);
		}
		#endregion

		#region Attributes
		/// <summary> 
		/// WS_EX_TRANSPARENT:  This value is the reason this control can be
		/// transparent.  It passes this control's messages to controls under
		/// it in  the Z-Order.
		/// </summary>
		private const int WS_EX_TRANSPARENT = 0x20;
		#endregion
	}
}
