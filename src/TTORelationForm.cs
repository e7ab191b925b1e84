/*
 * Relation dialog: the constructor creates the designer controls before the context menu, and the
 * Close button closes the form.
 */
using System;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
	public partial class TTORelationForm : Form
	{
		#region Initialization

		public TTORelationForm()
		{
			InitializeComponent();
			InitializeContextMenuItems();
		}

		#endregion
		#region Private members

		private void closeButton_Click(Object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	}
}
