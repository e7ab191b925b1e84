/*
 * Wires the relation grid's mouse and paint events to shared helpers, and builds the two context
 * menu item sets they use: a short one with only Copy, and a full one with Copy, a separator and
 * Select All.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Remote;

using IXRARIO.Platform.Collections;


namespace IXRARIO.Expert.Remote
{
	partial class TTORelationForm
	{
		#region Private members

		/// <summary>
		/// Hands both menu sets to Methods.ShowCellContextMenu together with the button, cell
		/// indices and location; that helper chooses which set to show.
		/// </summary>
		private void dataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
		{
			Methods.ShowCellContextMenu
			(
				sender as DataGridView,
				args.Button,
				args.RowIndex,
				args.ColumnIndex,
				args.Location,
				contextMenuItems_,
				fullContextMenuItems_
			);
		}

		private void dataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
		{
			Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex); 
		}

		/// <summary>
		/// The items must be created before the Build calls, because both arrays capture the
		/// current copyMenuItem_ and selectAllMenuItem_ references; in the reverse order they would
		/// hold null. Both arrays share one Copy item instance.
		/// </summary>
		private void InitializeContextMenuItems()
		{
			copyMenuItem_          = Methods.CreateMenuItem(Constants.MenuItems.COPY_MENU_ITEM, copyMenu_Click);
			selectAllMenuItem_     = Methods.CreateMenuItem(Constants.MenuItems.SELECT_ALL_MENU_ITEM, selectAllMenu_Click);
			contextMenuItems_      = BuildContextMenuItems();
			fullContextMenuItems_  = BuildFullContextMenuItems();
		}

		/// <summary>
		/// Copies the selected rows' visible cells, without the header text.
		/// </summary>
		private void copyMenu_Click(Object sender, EventArgs args)
		{
			Methods.CopyClipboardContent(dataGridView);
		}

		private void selectAllMenu_Click(Object sender, EventArgs args)
		{
			dataGridView.SelectAll();
		}

		private ToolStripItem[] BuildContextMenuItems()
		{
			return new ToolStripItem[] { copyMenuItem_ };
		}
		private ToolStripItem[] BuildFullContextMenuItems()
		{
			return new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(), selectAllMenuItem_ };
		}

		private ToolStripItem[] contextMenuItems_ = null;
		private ToolStripItem[] fullContextMenuItems_ = null;
		private ToolStripMenuItem copyMenuItem_ = null;
		private ToolStripMenuItem selectAllMenuItem_ = null;

		#endregion
	}
}
