/*
 * Collects the client's shared helpers: wrappers that call the TTO, TTR, TTD and authentication
 * SOAP clients, builders for bindable tool strip items, and DataGridView helpers for selection,
 * context menus, the clipboard and row-header drawing, plus MD5 and BinaryFormatter string
 * encoding. Each public service wrapper sets the wait cursor, opens a client for one call and
 * restores the cursor in a finally block. The query wrappers hand the total count and the rows to
 * the caller's callback, and most wrappers show a failure in a message box owned by the given
 * control. Connect and Disconnect write the connection state and user information into
 * GlobalPropertiesHolder, and Connect also stores the service URL in SettingOptionsHolder. Account
 * and token text are hashed by GetStringMD5Hash before they are sent, and
 * GetStringFromBinaryFormat reads back what GetStringBinaryFormat writes, through the nested
 * CrossAssemblyBinder.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Drawing;
using System.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Runtime.Serialization.Formatters.Binary;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
	/// <summary>
	/// Holds no fields; the only state the helpers touch is the global holders written by Connect
	/// and Disconnect, and the grid, menu and cursor objects passed in.
	/// </summary>
	internal static class Methods
	{
		/// <summary>
		/// Runs a pattern search on the TTO service and returns one page of it: resultOffset and
		/// resultLimit pick the slice, fieldNumber and descending set the server-side order, and
		/// totalCount reports the full match count so the caller can size its pager. The callback
		/// runs only when the call returns. Any exception, including one thrown by the callback
		/// itself, is shown in a message box with this operation's title, and the cursor is
		/// restored either way.
		/// </summary>
		public static void SearchTTO(Control owner, string serviceURL, Guid connectionID, string machineName, string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			// Saved so the finally block puts back whatever cursor the caller had, not merely the
			// default one.
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				// The using block closes the client before the callback runs, so UI work done in
				// the callback does not keep the client open.
				using (SOAPTTOClient client = new SOAPTTOClient(serviceURL))
					result = client.Search(connectionID, machineName, pattern, operation, resultOffset, resultLimit, ignoreCase, fieldNumber, descending, out totalCount);

				// Reached only when the call succeeded, so the count and the rows always come from
				// the same call.
				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTO Search error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Same flow as SearchTTO, but through GetTopology and with (int, string) pairs as input
		/// instead of a pattern; the paging and ordering arguments pass through unchanged.
		/// </summary>
		public static void TopologyTTO(Control owner, string serviceURL, Guid connectionID, string machineName, Tuple<int, string>[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTOClient client = new SOAPTTOClient(serviceURL))
					result = client.GetTopology(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTO Topology(ies) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Unlike the other TTO wrappers it takes no offset or ordering, only a limit, and it
		/// yields typed four-field tuples led by a Guid rather than object rows.
		/// </summary>
		public static void RelationTTO(Control owner, string serviceURL, Guid connectionID, string machineName, string[] inputData, int resultLimit, Action<int, IEnumerable<Tuple<Guid, string, string, string>>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<Tuple<Guid, string, string, string>> result = null;

				using (SOAPTTOClient client = new SOAPTTOClient(serviceURL))
					result = client.GetRelation(connectionID, machineName, inputData, resultLimit, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTO Relation(s) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}

		/// <summary>
		/// TTR counterpart of SearchTTO, with the same arguments and callback contract and a new
		/// SOAPTTRClient for each call.
		/// </summary>
		public static void SearchTTR(Control owner, string serviceURL, Guid connectionID, string machineName, string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTRClient client = new SOAPTTRClient(serviceURL))
					result = client.Search(connectionID, machineName, pattern, operation, resultOffset, resultLimit, ignoreCase, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTR search error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Looks up rows for a set of Guids through GetRefcode, with paging and ordering done on
		/// the server as in SearchTTR.
		/// </summary>
		public static void RefcodeTTR(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTRClient client = new SOAPTTRClient(serviceURL))
					result = client.GetRefcode(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTR refcode(s) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}

		/// <summary>
		/// Returns the Bindable subclass even without a binding, since the stock ToolStripItem has
		/// no DataBindings collection and the other overloads add bindings to the item built here.
		/// </summary>
		public static ToolStripMenuItem CreateMenuItem(string text)
		{
			ToolStripMenuItem toolStripMenuItem = new BindableMenuItem(); toolStripMenuItem.Text = text;

			return toolStripMenuItem;
		}
		public static ToolStripMenuItem CreateMenuItem(string text, EventHandler clickHandler)
		{
			// Builds on the text-only overload, so the item is still a BindableMenuItem.
			ToolStripMenuItem toolStripMenuItem = Methods.CreateMenuItem(text); toolStripMenuItem.Click += clickHandler;

			return toolStripMenuItem;
		}
		public static ToolStripMenuItem CreateMenuItem(string text, Binding binding)
		{ return new BindableMenuItem { DataBindings = { binding }, Text = text }; }
		public static ToolStripMenuItem CreateMenuItem(string text, EventHandler clickHandler, Binding binding)
		{
			BindableMenuItem menuItem = new BindableMenuItem(); menuItem.DataBindings.Add(binding);

			menuItem.Click += clickHandler; menuItem.Text = text;

			return menuItem;
		}

		/// <summary>
		/// A plain label is enough here because nothing binds to it; the overload below returns
		/// BindableStatusLabel for the bound case.
		/// </summary>
		public static ToolStripStatusLabel CreateStatusLabel(string text)
		{ return new ToolStripStatusLabel { Text = text }; }
		public static ToolStripStatusLabel CreateStatusLabel(string text, Binding binding)
		{ return new BindableStatusLabel { DataBindings = { binding }, Text = text }; }

		/// <summary>
		/// imageData is Base64 text of an image file. Bad Base64 throws FormatException and bytes
		/// that are not an image throw ArgumentException from Image.FromStream; both reach the
		/// caller.
		/// </summary>
		public static ToolStripButton CreateStripButton(string imageData, Binding binding, EventHandler clickHandler)
		{
			BindableStripButton stripButton = new BindableStripButton();
			stripButton.DataBindings.Add(binding); stripButton.Click += clickHandler;
			
			// The stream stays open: Image.FromStream needs it for the image's lifetime.
			stripButton.Image = Image.FromStream(new System.IO.MemoryStream(Convert.FromBase64String(imageData)));

			return stripButton;
		}
		public static ToolStripNavigator CreateStripNavigator(string navigationText, EventHandler<NavigationEventArgs> navigationHandler, params Binding[] bindings)
		{
			ToolStripNavigator result = new ToolStripNavigator();
			// A params array arrives as null when a caller passes null explicitly, so it is
			// replaced by an empty array before the bindings are added.
			System.Array.ForEach(object.ReferenceEquals(bindings, null) ? new Binding[0] : bindings, binding => result.DataBindings.Add(binding));
			result.Navigation += new EventHandler<NavigationEventArgs>(navigationHandler);

			return result;
		}
		/// <summary>
		/// Internal grid event handler
		/// </summary>
		/// <param name="gridView">The event grid instanace</param>
		/// <param name="args">Grid cell mouse event parameter</param>
		/// <param name="menuStrip">Context menu</param>
		public static void DataGridViewCellHeaderClick(DataGridView gridView, DataGridViewCellMouseEventArgs args, ContextMenuStrip menuStrip)
		{ }
		/// <summary>
		/// Internal grid event handler
		/// </summary>
		/// <param name="gridView">The event grid instanace</param>
		/// <param name="args">Grid cell mouse event parameter</param>
		/// <param name="menuStrip">Cell context menu</param>
		public static void DataGridViewCellClick(DataGridView gridView, DataGridViewCellMouseEventArgs args, ContextMenuStrip menuStrip)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");
			if (object.ReferenceEquals(args, null)) throw new ArgumentNullException("args");
			if (object.ReferenceEquals(menuStrip, null)) throw new ArgumentNullException("menuStrip");

			// Only right-clicks on data cells open the menu; a negative row or column index means
			// a header cell.
			if (MouseButtons.Right != args.Button) return;
			if (0 > args.RowIndex || 0 > args.ColumnIndex) return;

			DataGridViewRow row = gridView.Rows[args.RowIndex];
			DataGridViewCell cell = row.Cells[args.ColumnIndex];
			// With cutOverflow true the rectangle is clipped to the visible part of the cell.
			// args.X and args.Y are relative to the cell, so adding the cell's left and top gives
			// grid coordinates: a cell at (120, 44) clicked at (5, 7) shows the menu at (125, 51).
			Rectangle cellRect = gridView.GetCellDisplayRectangle(cell.ColumnIndex, row.Index, true);

			// A right-click inside the current selection keeps it, so the menu acts on every
			// selected cell; a click outside it makes the clicked cell the only selection.
			if (!cell.Selected)
			{
				gridView.ClearSelection();
				cell.Selected = true;
			}

			Point point = new Point(cellRect.Left + args.X, cellRect.Top + args.Y); menuStrip.Show(gridView, point);
		}
		/// <summary>
		/// Occurs when user hits a copy menu item on the context menu
		/// </summary>
		/// <param name="gridView">The event grid instanace</param>
		public static void CopyClipboardContent(DataGridView gridView)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");
			// Under Mono the cells of selected rows do not count as selected in GetCellCount.
			if (0 >= gridView.SelectedCells.Count) return;

			// Visible selected cells are grouped by row, with rows ordered by index and the cells
			// in each row by display position, then joined with tabs and CRLF. For example, cells
			// (row 3, A = "x"), (row 3, B = "y") and (row 7, A = "z") give "x\ty\r\nz". Each line
			// holds only that row's selected cells, so a ragged selection does not keep its
			// columns aligned, and a null FormattedValue becomes an empty field.
			try
			{
				// Mono's GetClipboardContent keeps the hidden columns: the visible cells are copied as the grid shows them.
				Clipboard.SetDataObject(string.Join("\r\n", gridView.SelectedCells.Cast<DataGridViewCell>().Where(cell => cell.Visible)
					.GroupBy(cell => cell.RowIndex).OrderBy(row => row.Key)
					.Select(row => string.Join("\t", row.OrderBy(cell => cell.OwningColumn.DisplayIndex).Select(cell => Convert.ToString(cell.FormattedValue))))));
			}
			catch (ExternalException)
			{
				// Clipboard.SetDataObject throws ExternalException when the clipboard is in use by
				// another process; any other exception leaves this method.
				MessageBox.Show(gridView, "The clipboard could not be accessed. Please try again.", "Topology(s) copy error.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Under Mono a right mouse-down selects the clicked row alone, as a left one does; a right-click
		/// on a selected row keeps the whole selection for the context menu. Hooked before the menu's handler.
		/// </summary>
		/// <param name="gridView">The row-selecting grid whose CellMouseClick shows a context menu</param>
		public static void KeepSelectionOnRightClick(DataGridView gridView)
		{
			// Shared by the two handlers of this grid only: it is filled on mouse-down, then used
			// and cleared on the click that follows.
			DataGridViewRow[] selection = null;
			gridView.CellMouseDown += delegate(object sender, DataGridViewCellMouseEventArgs args)
			{
				// A snapshot is taken only for a right press on a data row that is already
				// selected; any other press clears it, so the following click restores nothing.
				bool keep = MouseButtons.Right == args.Button && 0 <= args.RowIndex && gridView.Rows[args.RowIndex].Selected;
				selection = keep ? gridView.SelectedRows.Cast<DataGridViewRow>().ToArray() : null;
			};
			gridView.CellMouseClick += delegate
			{
				// Re-selects the rows saved before the press, undoing the single-row selection
				// made in between, and then clears the snapshot so a later left click is
				// unaffected.
				if (selection != null) System.Array.ForEach(selection, row => row.Selected = true);
				selection = null;
			};
		}
		/// <summary>
		/// Builds a new menu for each right-click on a data cell. The shorter contextMenuItems set
		/// is used only when the selected-cell count equals rows times columns: with 3 rows and 4
		/// columns, 12 selected cells pick contextMenuItems and 11 pick fullContextMenuItems.
		/// Columns.Count also counts hidden columns.
		/// </summary>
		public static void ShowCellContextMenu(DataGridView gridView, MouseButtons button, int rowIndex, int columnIndex, Point location, ToolStripItem[] contextMenuItems, ToolStripItem[] fullContextMenuItems)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");

			if (MouseButtons.Right != button) return;
			if (0 > rowIndex) return;
			if (0 > columnIndex) return;

			DataGridViewCell cell = gridView.Rows[rowIndex].Cells[columnIndex];

			// A cell outside the selection becomes the only selected cell before the count below
			// is taken.
			if (!cell.Selected)
			{
				gridView.ClearSelection();
				cell.Selected = true;
			}

			ContextMenuStrip menuStrip = new ContextMenuStrip();
			// With cutOverflow false this is the full cell rectangle even when the cell is partly
			// scrolled out of view, so location is applied relative to the whole cell.
			Rectangle cellRect = gridView.GetCellDisplayRectangle(columnIndex, rowIndex, false);
			Point point = new Point(cellRect.Left + location.X, cellRect.Top + location.Y);
			if (gridView.SelectedCells.Count.Equals(gridView.Rows.Count * gridView.Columns.Count))
				menuStrip.Items.AddRange(contextMenuItems);
			else
				menuStrip.Items.AddRange(fullContextMenuItems);

			// Under Mono an item moved into a later strip is neither drawn nor clickable unless the closed strip lets go of it.
			// The strip is disposed once its Closed handling is done.
			menuStrip.Closed += delegate { menuStrip.Items.Clear(); gridView.BeginInvoke(new MethodInvoker(menuStrip.Dispose)); };
			menuStrip.Show(gridView, point);
		}
		/// <summary>
		/// Row counterpart of ShowCellContextMenu. The clicked row is selected alone unless it is
		/// already selected, and contextMenuItems is shown only when SelectedRows.Count equals
		/// Rows.Count, as with 5 of 5 rows; any smaller selection gets fullContextMenuItems.
		/// </summary>
		public static void ShowRowContextMenu(DataGridView gridView, MouseButtons button, int rowIndex, Point location, ToolStripItem[] contextMenuItems, ToolStripItem[] fullContextMenuItems)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");

			if (MouseButtons.Right != button) return;
			if (0 > rowIndex) return;

			DataGridViewRow row = gridView.Rows[rowIndex];

			if (!row.Selected)
			{
				gridView.ClearSelection();
				row.Selected = true;
			}

			ContextMenuStrip menuStrip = new ContextMenuStrip();
			// location is offset from the row's display rectangle rather than from a single cell.
			Rectangle cellRect = gridView.GetRowDisplayRectangle(rowIndex, false);
			Point point = new Point(cellRect.Left + location.X, cellRect.Top + location.Y);
			if (gridView.SelectedRows.Count.Equals(gridView.Rows.Count))
				menuStrip.Items.AddRange(contextMenuItems);
			else
				menuStrip.Items.AddRange(fullContextMenuItems);

			menuStrip.Show(gridView, point);
		}
		/// <summary>
		/// Paints a one-based row number centered in the row-header strip, which is the left
		/// RowHeadersWidth pixels of rowBounds; rowIndex 0 is drawn as "1". The bold font and the
		/// format are disposed when the method returns.
		/// </summary>
		public static void DrawRowIndex(DataGridView gridView, Graphics graphics, Rectangle rowBounds, int rowIndex)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");

			using Font rowHeaderFont = new Font(gridView.Font, FontStyle.Bold);
			using StringFormat rowHeaderFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
			Rectangle rowHeaderRect = new Rectangle(rowBounds.Left, rowBounds.Top, gridView.RowHeadersWidth, rowBounds.Height);

			graphics.DrawString(string.Format("{0}", rowIndex + 1), rowHeaderFont, SystemBrushes.ControlText, rowHeaderRect, rowHeaderFormat);
		}
		/// <summary>
		/// offset replaces the fixed +1, so a page that starts at result 200 can pass offset 201
		/// and have row 0 read "201".
		/// </summary>
		public static void DrawRowIndex(DataGridView gridView, Graphics graphics, Rectangle rowBounds, int rowIndex, int offset)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");

			using Font rowHeaderFont = new Font(gridView.Font, FontStyle.Bold);
			using StringFormat rowHeaderFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
			Rectangle rowHeaderRect = new Rectangle(rowBounds.Left, rowBounds.Top, gridView.RowHeadersWidth, rowBounds.Height);

			graphics.DrawString(string.Format("{0}", rowIndex + offset), rowHeaderFont, SystemBrushes.ControlText, rowHeaderRect, rowHeaderFormat);
		}
		public static void DrawLeftCornerText(DataGridView gridView, Graphics graphics, Rectangle cellBounds, int rowIndex, int columnIndex)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");
			// Draws only in the top-left corner header, where both indices are negative. The text
			// is rowIndex + 1, so the corner cell's rowIndex of -1 is drawn as "0".
			if (0 <= rowIndex || 0 <= columnIndex) return;

			using Font rowHeaderFont = new Font(gridView.Font, FontStyle.Bold);
			using StringFormat rowHeaderFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

			graphics.DrawString(string.Format("{0}", rowIndex + 1), rowHeaderFont, SystemBrushes.ControlText, cellBounds, rowHeaderFormat);
		}

		/// <summary>
		/// Sets one column per header; a null header is a hidden column.
		/// </summary>
		public static void SetColumns(DataGridView gridView, string[] headers, DataGridViewCellStyle headerStyle)
		{
			// Setting ColumnCount adds or removes columns at the end, so existing leading columns
			// are reused and extra ones are dropped; headers {"Name", null, "Size"} yield three
			// columns with the middle one hidden.
			gridView.ColumnCount = headers.Length;

			for (int index = 0; index < headers.Length; index++)
			{
				gridView.Columns[index].Visible = headers[index] != null;
				gridView.Columns[index].HeaderText = headers[index];
				gridView.Columns[index].HeaderCell.Style = headerStyle;
			}
		}

		/// <summary>
		/// Copies the grid's current sort into ordering after a header click on columnIndex, and
		/// does nothing unless that column is the grid's SortedColumn. Ascending and Descending set
		/// LocalDescending, while SortOrder.None leaves it as it was.
		/// </summary>
		public static void SortColumn(DataGridView gridView, IOrderingAdapter ordering, int columnIndex)
		{
			if (object.ReferenceEquals(gridView, null)) throw new ArgumentNullException("gridView");
			if (object.ReferenceEquals(ordering, null)) throw new ArgumentNullException("ordering");
			if (gridView.SortedColumn.Index != columnIndex) return;

			ordering.ColumnNumber = gridView.SortedColumn.Index;

			switch (gridView.SortOrder)
			{
				case SortOrder.Ascending: ordering.LocalDescending = false; break;
				case SortOrder.Descending: ordering.LocalDescending = true; break;
			}

			// ServerDescending follows LocalDescending only when Control is the only modifier
			// held, so Ctrl+Shift does not count.
			if (Control.ModifierKeys != Keys.Control) return;

			ordering.ServerDescending = ordering.LocalDescending;
		}

		/// <summary>
		/// Hashes the encoded input with MD5 and returns the 16-byte digest as Guid text: 36
		/// characters in hyphenated groups. The Guid constructor reads the first three groups as
		/// little-endian integers, so their bytes print reversed and the text differs from a plain
		/// hex dump of the digest. Connect and UpdatePassword send this form, and a null input
		/// makes encoding.GetBytes throw.
		/// </summary>
		public static string GetStringMD5Hash(Encoding encoding, string input)
		{
			if (object.ReferenceEquals(encoding, null)) throw new ArgumentNullException("encoding");

			MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] bytes = encoding.GetBytes(input);
			byte[] hash = md5.ComputeHash(bytes);

			return Convert.ToString(new System.Guid(hash));
		}
		
		/// <summary>
		/// Returns true with the BinaryFormatter bytes of source. Any failure, such as a type not
		/// marked serializable, is swallowed and yields false with an empty array rather than null.
		/// </summary>
		public static bool TrySerialize(object source, out byte[] value)
		{
			value = null;
			bool result = false;

			try
			{
				using (MemoryStream stream = new System.IO.MemoryStream())
				{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Serialize(stream, source);
					value = stream.ToArray();
					result = true;
				}
			}
			catch { value = new byte[0]; }

			return result;
		}

		/// <summary>
		/// Serializes the string object with BinaryFormatter and returns the bytes as Base64, so
		/// the text carries the formatter's record framing as well as the characters;
		/// GetStringFromBinaryFormat reverses it.
		/// </summary>
		public static string GetStringBinaryFormat(string input)
		{
			string result = default(string);
			using (MemoryStream stream = new MemoryStream())
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.Serialize(stream, input);
				result = Convert.ToBase64String(stream.ToArray());
			}

			return result;
		}
		/// <summary>
		/// Decodes the Base64, deserializes with CrossAssemblyBinder resolving the type names in
		/// the stream, and turns the result into text with Convert.ToString, so a null object gives
		/// an empty string.
		/// </summary>
		public static string GetStringFromBinaryFormat(string input)
		{
			object result = default(object);
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(input)))
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new CrossAssemblyBinder() };
				result = formatter.Deserialize(stream);
			}

			return Convert.ToString(result);
		}

		/// <summary>
		/// Logs in with the MD5 Guid text of the account and token (ASCII), the machine name and
		/// this application's product version; the out flag updated is kept in UserInformation. On
		/// success the owner dialog closes with OK. On any failure, including a ProductVersion that
		/// Version cannot parse, the message box appears and the dialog stays open for another try.
		/// </summary>
		public static void Connect(Form owner, string serviceURL, string account, string token, string machineName)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				bool updated = default(bool);
				System.Guid connectionID = System.Guid.Empty;

				using (SOAPAuthClient client = new SOAPAuthClient(serviceURL))
					connectionID = client.Login(Methods.GetStringMD5Hash(System.Text.Encoding.ASCII, account), Methods.GetStringMD5Hash(System.Text.Encoding.ASCII, token), machineName, new Version(Application.ProductVersion), out updated);

				// Written only after Login returned, so a failed login never marks the client as
				// connected.
				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID].Value = true;
				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].Value = new UserInformation(connectionID, account, updated);
				SettingOptionsHolder.Singleton.Instance.ServiceURL = serviceURL;

				owner.DialogResult = DialogResult.OK;
				owner.Close();
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "Service connection error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Logs out without asking the application to exit.
		/// </summary>
		public static void Disconnect(Control owner, string serviceURL, Guid connectionID, string machineName)
		{ Disconnect(owner, serviceURL, connectionID, machineName, false); }
		/// <summary>
		/// Logs out, then clears the connected flag, blanks the user information and records exit
		/// in ExitID. If Logout throws, none of the three global properties change.
		/// </summary>
		public static void Disconnect(Control owner, string serviceURL, Guid connectionID, string machineName, bool exit)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				using (SOAPAuthClient client = new SOAPAuthClient(serviceURL))
					client.Logout(connectionID, machineName);

				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID].Value = false;
				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].Value = new UserInformation(Guid.Empty, string.Empty, false);
				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ExitID].Value = exit;
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "Service connection error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Sends the current token as MD5 Guid text, as Connect does, but sends the new token as
		/// the Base64 BinaryFormatter output of GetStringBinaryFormat. The owner closes with OK
		/// only when UpdateToken returns; otherwise it stays open behind the error box.
		/// </summary>
		public static void UpdatePassword(Form owner, string serviceURL, Guid connectionID, string currentToken, string newToken, string machineName)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				using (SOAPAuthClient client = new SOAPAuthClient(serviceURL))
					client.UpdateToken(connectionID, Methods.GetStringMD5Hash(System.Text.Encoding.ASCII, currentToken), Methods.GetStringBinaryFormat(newToken), machineName);

				owner.DialogResult = DialogResult.OK;
				owner.Close();
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "Update password error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}

		/// <summary>
		/// Compare step shared by CompareTTD and TransferAndCompareTTD for a file that was already
		/// transferred. It does not touch the cursor, since both callers set and restore it around
		/// this call. Errors, including those thrown by the callback, are reported here and not
		/// rethrown.
		/// </summary>
		private static void InternalCompareTTD(Control owner, string serviceURL, Guid connectionID, Guid transferID, string machineName, TTDCompareOptions options, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			try
			{
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.Compare(connectionID, transferID, machineName, options, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTD Compare error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
		}

		/// <summary>
		/// TTD counterpart of SearchTTO, with the same arguments and callback contract.
		/// </summary>
		public static void SearchTTD(Control owner, string serviceURL, Guid connectionID, string machineName, string pattern, int operation, int resultOffset, int resultLimit, bool ignoreCase, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.Search(connectionID, machineName, pattern, operation, resultOffset, resultLimit, ignoreCase, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTD Search error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Queries by a set of Guids; this wrapper and the next three differ only in the client
		/// method they call and the error title.
		/// </summary>
		public static void OccurrenceTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.GetOccurrence(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTD Occurrence(s) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		public static void OccurrenceRefcodeTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.GetOccurrenceRefcode(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTD Occurrence(s) RefCode(s) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		public static void RelationTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.GetRelation(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTD Relation(s) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		public static void RelationRefcodeTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.GetRelationRefcode(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			catch (Exception exception)
			{ MessageBox.Show(owner, exception.Message, "TTD Relation(s) RefCode(s) error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Uploads the file at filePath, reports the new transfer Guid through transferCallback,
		/// then compares that transfer and pages the result into compareCallback. The wait cursor
		/// covers both steps and is restored once at the end.
		/// </summary>
		public static void TransferAndCompareTTD(Control owner, string serviceURL, Guid connectionID, string machineName, string filePath, TTDCompareOptions options, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<Guid> transferCallback, Action<int, IEnumerable<object[]>> compareCallback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Stays Guid.Empty if the transfer throws, which skips the compare below.
				Guid transferID = System.Guid.Empty;

				// The inner catch gives a transfer error its own title. An exception from
				// transferCallback is caught here too, but transferID is already set by then, so
				// the compare still runs.
				try
				{
					using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
						transferID = client.Transfer(connectionID, machineName, filePath);

					transferCallback(transferID);
				}
				catch (Exception exception)
				{ MessageBox.Show(owner, exception.Message, "TTD Transfer error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }

				// An Empty Guid returned by a successful Transfer also skips the compare, after
				// transferCallback has already received it.
				if (!Guid.Empty.Equals(transferID)) InternalCompareTTD(owner, serviceURL, connectionID, transferID, machineName, options, resultOffset, resultLimit, fieldNumber, descending, compareCallback);
			}
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Compares an earlier transfer by its Guid without uploading again; errors are shown by
		/// InternalCompareTTD.
		/// </summary>
		public static void CompareTTD(Control owner, string serviceURL, Guid connectionID, Guid transferID, string machineName, TTDCompareOptions options, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				InternalCompareTTD(owner, serviceURL, connectionID, transferID, machineName, options, resultOffset, resultLimit, fieldNumber, descending, callback);
			}
			finally
			{ Cursor.Current = currentCursor; }
		}

		/// <summary>
		/// Has no catch, so service and callback exceptions leave the method for the caller to
		/// handle once the finally block has restored the cursor; owner is not used.
		/// </summary>
		public static void IndexTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.GetIndex(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			finally
			{ Cursor.Current = currentCursor; }
		}
		/// <summary>
		/// Same shape as IndexTTD but through GetIndexNode, with exceptions likewise left to the
		/// caller.
		/// </summary>
		public static void IndexNodeTTD(Control owner, string serviceURL, Guid connectionID, string machineName, Guid[] inputData, int resultOffset, int resultLimit, int fieldNumber, bool descending, Action<int, IEnumerable<object[]>> callback)
		{
			Cursor currentCursor = Cursor.Current;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				int totalCount = default(int);
				IEnumerable<object[]> result = null;

				using (SOAPTTDClient client = new SOAPTTDClient(serviceURL))
					result = client.GetIndexNode(connectionID, machineName, inputData, resultOffset, resultLimit, fieldNumber, descending, out totalCount);

				callback(totalCount, result);
			}
			finally
			{ Cursor.Current = currentCursor; }
		}

		/// <summary>
		/// Points every type the formatter asks for at the assembly that defines this binder, so a
		/// stream that names a different assembly for the same types still loads.
		/// </summary>
		private class CrossAssemblyBinder : System.Runtime.Serialization.SerializationBinder
		{
			/// <summary>
			/// When the incoming assembly name differs from this assembly's full name, ignoring
			/// case, the lookup uses this assembly instead, and any occurrence of the incoming name
			/// inside typeName, such as in generic arguments, is rewritten too. The lookup is
			/// Type.GetType on "type, assembly", so a type not defined in this assembly resolves to
			/// null and is rejected with a SerializationException that names the original type.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				string typeFullName = typeName;
				string assemblyFullName = assemblyName;

				if (0 != string.Compare(assemblyName, this.GetType().Assembly.FullName, true)) assemblyFullName = this.GetType().Assembly.FullName;
				if (typeName.Contains(assemblyName)) typeFullName = typeFullName.Replace(assemblyName, assemblyFullName);

				Type result = Type.GetType(string.Format("{0}, {1}", typeFullName, assemblyFullName));
				if (object.ReferenceEquals(result, null)) throw new System.Runtime.Serialization.SerializationException(string.Format("Type '{0}' is not allowed.", typeName));

				return result;
			}
		}
	}
}
