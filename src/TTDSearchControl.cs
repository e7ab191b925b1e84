/*
 * Provides a docked search tab that sends the text box contents to a remote service page by page
 * and lists the returned rows in a grid, with context-menu actions that fetch related records for
 * the selected rows into modal forms. Initialize must run after construction: it creates the
 * option singletons, then the property-change holders, then the menus and status controls that
 * bind to those holders, and binds the Connected and UserInfo properties to global properties
 * last. Service calls are posted with BeginInvoke and hand their results to callbacks that fill
 * the grid or open a form. Connection state lives in connected_, connectionID_, userName_ and
 * userRegistered_, and the enabled, visible and status-text values bound to the menus, button and
 * status controls are derived from these through the holders. Derived tabs override Options,
 * MainOrdering, SearchMethod, Columns, Caption and CreateRetrieveMenuItems to search something
 * else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
	/// <summary>
	/// Implements IUIControl; SelectControl publishes this tab's menus, status controls and caption
	/// to the global properties each time the tab is shown.
	/// </summary>
	public class TTDSearchControl : UserControl, IUIControl
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.TableLayoutPanel searchLayoutPanel;
		protected System.Windows.Forms.Label searchLabel;
		private System.Windows.Forms.Button searchButton;
		protected System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.TextBox searchTextBox;

		/// <summary>
		/// Key under which SelectControl stores this control in the global properties; set once in
		/// the constructor.
		/// </summary>
		private Guid parentID_ = Guid.Empty;

		/// <summary>
		/// Top-level File, Tools and Help items built by InitializeMainMenuItems and handed to the
		/// global properties in SelectControl.
		/// </summary>
		private ToolStripItem[] mainMenuItems_ = null;
		private ToolStripMenuItem fileMenuItem_ = null;
		private ToolStripMenuItem connectMenuItem_ = null;
		private ToolStripMenuItem disconnectMenuItem_ = null;
		private ToolStripMenuItem exitMenuItem_ = null;
		private ToolStripMenuItem toolsMenuItem_ = null;
		private ToolStripMenuItem searchMenuItem_ = null;
		private ToolStripMenuItem managementMenuItem_ = null;
		private ToolStripMenuItem editUserMenuItem_ = null;
		private ToolStripMenuItem helpMenuItem_ = null;
		private ToolStripMenuItem aboutMenuItem_ = null;

		/// <summary>
		/// Two grid context menus that share the Copy and retrieve item instances; the full one
		/// adds a separator and Select All, and ShowCellContextMenu is given both.
		/// </summary>
		private ToolStripItem[] contextMenuItems_ = null;
		private ToolStripItem[] fullContextMenuItems_ = null;
		private ToolStripMenuItem copyMenuItem_ = null;
		private ToolStripMenuItem indexMenuItem_ = null;
		private ToolStripMenuItem relationMenuItem_ = null;
		private ToolStripMenuItem occurrenceMenuItem_ = null;
		private ToolStripMenuItem selectAllMenuItem_ = null;
		private ToolStripItem[] retrieveMenuItems_ = null;

		private ToolStripItem[] statusControls_ = null;
		private ToolStripStatusLabel connectInfoLabel_ = null;
		private ToolStripNavigator dataNavigator_ = null;

		/// <summary>
		/// Each holder wraps a bool predicate over connected_, userRegistered_ or the search text
		/// and is bound to an Enabled or Visible property; after changing a field a predicate
		/// reads, ResetProperty must be called or the bound item keeps its old state.
		/// </summary>
		private ConditionalPropertyChanged connectMenuEnabled_ = null;
		private ConditionalPropertyChanged disconnectMenuEnabled_ = null;
		private ConditionalPropertyChanged searchEnabled_ = null;
		private ConditionalPropertyChanged managementMenuEnabled_ = null;
		private ConditionalPropertyChanged indexMenuVisible_ = null;
		private ConditionalPropertyChanged navigationEnabled_ = null;

		/// <summary>
		/// Like the holders above but producing status-bar text; navigationInfo_ reads
		/// dataNavigator_, so it may only be reset after InitializeStatusControls.
		/// </summary>
		private GeneratorPropertyChanged<string> connectedInfo_ = null;
		private GeneratorPropertyChanged<string> navigationInfo_ = null;

		/// <summary>
		/// Session state written by the Connected and UserInfo setters; Guid.Empty in connectionID_
		/// means no session, which exitMenu_Click checks before calling the service.
		/// </summary>
		private bool connected_ = false;
		protected Guid connectionID_ = Guid.Empty;
		protected string userName_ = null;
		protected bool userRegistered_ = false;

		/// <summary>
		/// Builds the child controls only; Initialize must be called before SelectControl or any
		/// event handler runs, since menus, holders and dataNavigator_ are still null here.
		/// </summary>
		public TTDSearchControl(Guid parentID)
		{
			InitializeComponent();

			parentID_ = parentID;
			Dock = DockStyle.Fill;
		}

		public virtual void Initialize()
		{
			// Initialization
			InitializeHolders();
			// Must precede the three builders below, which pass these holders into Binding
			// objects; run later, those bindings would get null data sources.
			InitializePropertyNotifications();
			InitializeMainMenuItems();
			InitializeContextMenuItems();
			InitializeStatusControls();
			// Runs last because binding Connected and UserInfo can push the current global values
			// into their setters, which reset the holders and read dataNavigator_.
			InitializeBindings();
		}

		/// <summary>
		/// Republishes caption, menu, this control under parentID_, the options object and status
		/// controls on each selection, so switching back to this tab restores its own menus and
		/// status bar.
		/// </summary>
		public virtual void SelectControl()
		{
			// Set main caption
			GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);

			// Set menu items
			// (Menu must be refreshed after setting menu items if current control is selected second or more time)
			GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainMenuItemsID].Value = mainMenuItems_;

			// Set default top-level Parent ID and link control to the Parent ID
			GlobalPropertiesHolder.Singleton.Instance[parentID_].Value = this;

			// Set globally controlled instance
			GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.SelectedObjectID].Value = Options;

			// Set status controls
			GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.StatusControlsID].Value = statusControls_;
		}

		public virtual Guid ControlID {
			get
			{
				return Constants.Controls.TTDSearchControlID;
			}
		}

		public virtual string ControlName {
			get
			{
				return "Search";
			}
		}

		/// <summary>
		/// Also titles the empty-result message box in dataNavigator_Navigation.
		/// </summary>
		public virtual string ControlDescription {
			get
			{
				return "Search TTD";
			}
		}

		/// <summary>
		/// Disposes the shared option holders before the designer components; DisposeHolders runs
		/// whatever the disposing flag is.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Singleton instance
			DisposeHolders();

			// Clean up any resources being used.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Own Event Handler

		/// <summary>
		/// Only sets the caption on OK; connected_, connectionID_ and userName_ change only through
		/// the Connected and UserInfo setters, so the caption uses whatever userName_ holds at this
		/// point.
		/// </summary>
		private void connectMenu_Click(object sender, EventArgs args)
		{
			using (ConnectForm form = new ConnectForm())
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(true);
				}
			}
		}

		private void disconnectMenu_Click(object sender, EventArgs args)
		{
			// BeginInvoke posts the Disconnect call to the UI message loop, so the caption below
			// is set to its disconnected form before that call has run.
			BeginInvoke(DelegateHelper.FromAction4<
				Control,
				string,
				Guid,
				string>(
				Methods.Disconnect),
				this,
				SettingOptionsHolder.Singleton.Instance.ServiceURL,
				connectionID_,
				Environment.MachineName);

			// Set main caption
			GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(false);
		}

		private void exitMenu_Click(object sender, EventArgs args)
		{
			// With no session there is nothing to close, so exit is requested directly through the
			// ExitID global property; otherwise Disconnect is posted with an extra true argument
			// and ExitID is not set here.
			if (Guid.Empty.Equals(connectionID_))
			{
				// Exit form without calling service method
				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ExitID].Value = true;
			}
			else
			{
				BeginInvoke(DelegateHelper.FromAction5<
					Control,
					string,
					Guid,
					string,
					bool>(
					Methods.Disconnect),
					this,
					SettingOptionsHolder.Singleton.Instance.ServiceURL,
					connectionID_,
					Environment.MachineName,
					true);
			}
		}

		private void searchTextBox_KeyDown(object sender, KeyEventArgs args)
		{
			// Checks the same predicate that enables the Search button, so Enter does nothing
			// while disconnected or with an empty box.
			if ((args.KeyCode == Keys.Return) && searchEnabled_.Value)
				search_Click(sender, args);
		}

		/// <summary>
		/// Starts a new search from the first record: offset 0, page size from
		/// Options.SearchResultLimit, then a PREPARE step, which dataNavigator_Navigation treats as
		/// the signal to store a new total count.
		/// </summary>
		private void search_Click(object sender, EventArgs args)
		{
			// Set starting point of navigation
			dataNavigator_.NavigationSettings.Offset = 0;

			// Set number of each pages' records
			dataNavigator_.NavigationSettings.Limit = Options.SearchResultLimit;

			// To search global selected options
			dataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
		}

		private void indexMenu_Click(object sender, EventArgs args)
		{
			// Reads the hidden identifier in column 0 of each selected row; the query is deferred,
			// so ToArray evaluates it for the call and anything iterating topologySource later
			// evaluates it again, and Guid.Parse throws on a value that is not a GUID.
			IEnumerable<Guid> topologySource = from DataGridViewRow row in dataGridView.SelectedRows
												select Guid.Parse(Convert.ToString(row.Cells[0].Value));

			// The ordering column is sent as IndexColumnNumber + 1, so grid index 1 goes to the
			// server as 2; offset and limit come from the retrieve options, not from the search
			// navigator.
			BeginInvoke(DelegateHelper.FromAction10<
				Control,
				string,
				Guid,
				string,
				Guid[],
				int,
				int,
				int,
				bool,
				Action<int, IEnumerable<object[]>>>(
				Methods.IndexTTD),
				this,
				SettingOptionsHolder.Singleton.Instance.ServiceURL,
				connectionID_,
				Environment.MachineName,
				topologySource.ToArray(),
				TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset,
				TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit,
				TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexColumnNumber + 1,
				TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexServerDescending,
				DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) => {
					// A count below 1 shows a message and opens no form; otherwise the first page
					// is loaded into a modal form that receives the same selection and its own
					// navigation and ordering adapters.
					if (totalCount < 1)
					{
						// No user-right objects
						MessageBox.Show(this, "There are no result records.", "TTD Index(es)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					using (TTDIndexesFormEx form = new TTDIndexesFormEx(connectionID_, userRegistered_, topologySource, new TTDSearchRetrieveNavigationAdapter(), new TTDSearchIndexOrderingAdapter(), new TTDSearchIndexNodeOrderingAdapter()))
					{
						form.AddContent(totalCount, dataCollection);
						form.ShowDialog(this);
					}
				}));
		}

		private void editUserMenu_Click(object sender, EventArgs args)
		{
			using (EditUserForm form = new EditUserForm(connectionID_, userName_))
			{
				form.ShowDialog(this);
			}
		}

		private void aboutMenu_Click(object sender, EventArgs args)
		{
			using (AboutForm form = new AboutForm())
			{
				form.InitializeInfo();
				form.ShowDialog(this);
			}
		}

		private void copyMenu_Click(object sender, EventArgs args)
		{
			Methods.CopyClipboardContent(dataGridView);
		}

		/// <summary>
		/// Same flow as indexMenu_Click but calls OccurrenceTTD with the occurrence ordering
		/// column, again sent one higher than its grid index, and opens TTDOccurrenceForm.
		/// </summary>
		private void occurrenceMenu_Click(object sender, EventArgs args)
		{
			IEnumerable<Guid> topologySource = from DataGridViewRow row in dataGridView.SelectedRows
												select Guid.Parse(Convert.ToString(row.Cells[0].Value));

			BeginInvoke(DelegateHelper.FromAction10<
				Control,
				string,
				Guid,
				string,
				Guid[],
				int,
				int,
				int,
				bool,
				Action<int, IEnumerable<object[]>>>(
				Methods.OccurrenceTTD),
				this,
				SettingOptionsHolder.Singleton.Instance.ServiceURL,
				connectionID_,
				Environment.MachineName,
				topologySource.ToArray(),
				TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset,
				TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit,
				TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceColumnNumber + 1,
				TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceServerDescending,
				DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) => {
					if (totalCount < 1)
					{
						// No user-right objects
						MessageBox.Show(this, "There are no result records.", "TTD Occurrence(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					using (TTDOccurrenceForm form = new TTDOccurrenceForm(connectionID_, userRegistered_, topologySource, new TTDSearchRetrieveNavigationAdapter(), new TTDSearchOccurrenceOrderingAdapter(), new TTDSearchOccurrenceRefcodeOrderingAdapter()))
					{
						form.AddContent(totalCount, dataCollection);
						form.ShowDialog(this);
					}
				}));
		}

		/// <summary>
		/// Same flow as indexMenu_Click using RelationTTD, the relation ordering options and
		/// TTDRelationForm.
		/// </summary>
		private void relationMenu_Click(object sender, EventArgs args)
		{
			IEnumerable<Guid> topologySource = from DataGridViewRow row in dataGridView.SelectedRows
											   select Guid.Parse(Convert.ToString(row.Cells[0].Value));

			BeginInvoke(DelegateHelper.FromAction10<
				Control,
				string,
				Guid,
				string,
				Guid[],
				int,
				int,
				int,
				bool,
				Action<int, IEnumerable<object[]>>>(
				Methods.RelationTTD),
				this,
				SettingOptionsHolder.Singleton.Instance.ServiceURL,
				connectionID_,
				Environment.MachineName,
				topologySource.ToArray(),
				TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset,
				TTDSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit,
				TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationColumnNumber + 1,
				TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationServerDescending,
				DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) => {
					if (totalCount < 1)
					{
						// No user-right objects
						MessageBox.Show(this, "There are no result records.", "TTD Relation(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}

					using (TTDRelationForm form = new TTDRelationForm(connectionID_, userRegistered_, topologySource, new TTDSearchRetrieveNavigationAdapter(), new TTDSearchRelationOrderingAdapter(), new TTDSearchRelationRefcodeOrderingAdapter()))
					{
						form.AddContent(totalCount, dataCollection);
						form.ShowDialog(this);
					}
				}));
		}

		private void selectAllMenu_Click(object sender, EventArgs args)
		{
			dataGridView.SelectAll();
		}

		#endregion // Own Event Handler

		#region DataNavigator Event Handler

		private void dataNavigator_Navigation(object sender, NavigationEventArgs args)
		{
			// Handles each navigation step: the trimmed search text, the numeric search mode and
			// the page position and size from args go to SearchMethod, so a derived tab changes
			// the service call by overriding that property alone. The server ordering column is
			// again ColumnNumber + 1, while the local sort in the callback uses ColumnNumber
			// unchanged.
			BeginInvoke(DelegateHelper.FromAction12<
				Control,
				string,
				Guid,
				string,
				string,
				int,
				int,
				int,
				bool,
				int,
				bool,
				Action<int, IEnumerable<object[]>>>(
				SearchMethod),
				this,
				SettingOptionsHolder.Singleton.Instance.ServiceURL,
				connectionID_,
				Environment.MachineName,
				TrimSearchString(searchTextBox.Text, Options.TrimMode),
				Convert.ToInt32(Options.SearchMode),
				args.Position,
				args.PageSize,
				Options.IgnoreCase,
				MainOrdering.ColumnNumber + 1,
				MainOrdering.ServerDescending,
				DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) => {
					// Rows are cleared first so an empty page never leaves the previous page's
					// rows visible.
					dataGridView.Rows.Clear();

					// Only a PREPARE step carries a new total; paging steps keep the count stored
					// by the search that started them.
					if (args.Step == NavigationStep.PREPARE)
					{
						// Update total count for entire navigation range
						dataNavigator_.NavigationSettings.TotalCount = totalCount;

						// Prepare next navigation field
						dataNavigator_.NavigationManager.PrepareNavigation();
					}

					// Columns are dropped and the total is stored again, which also covers an
					// empty result on a paging step.
					if (totalCount < 1)
					{
						dataGridView.Columns.Clear();

						// No user-right objects
						dataNavigator_.NavigationSettings.TotalCount = totalCount;

						MessageBox.Show(this, "There are no result records.", ControlDescription, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						// Bold centered style shared by the top-left header cell and the column
						// headers built by SetColumns.
						DataGridViewCellStyle style = new DataGridViewCellStyle
						{
							Alignment = DataGridViewContentAlignment.MiddleCenter,
							Font = new Font(Font, FontStyle.Bold)
						};

						// Top-left cell of DataGridView
						dataGridView.TopLeftHeaderCell.Value = "Row";
						dataGridView.TopLeftHeaderCell.Style = style;

						// [0] hidden identifier, then the columns shown
						Methods.SetColumns(dataGridView, Columns, style);

						dataCollection.ForEach(1, (index, values) => dataGridView.Rows.Add(values));
						// Rows are added in server order, then sorted locally by the grid index of
						// the main ordering column, descending when LocalDescending is set.
						dataGridView.Sort(dataGridView.Columns[MainOrdering.ColumnNumber], MainOrdering.LocalDescending ? ListSortDirection.Descending : ListSortDirection.Ascending);
					}

					// Update page information
					navigationInfo_.ResetProperty();

					// Update navigation status
					navigationEnabled_.ResetProperty();
				}));
		}

		#endregion // DataNavigator Event Handler

		#region DataGridView Event Handler

		private void searchTextBox_TextChanged(object sender, EventArgs args)
		{
			// Update search menu status
			searchEnabled_.ResetProperty();
		}

		/// <summary>
		/// Passes both context menus to ShowCellContextMenu with the clicked cell, button and
		/// location, leaving the choice between them to that helper.
		/// </summary>
		private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
		{
			Methods.ShowCellContextMenu(
				sender as DataGridView,
				args.Button,
				args.RowIndex,
				args.ColumnIndex,
				args.Location,
				contextMenuItems_,
				fullContextMenuItems_);
		}

		/// <summary>
		/// Passes the navigator's PageStart so the drawn row numbers can follow the current page
		/// rather than the grid's own row index.
		/// </summary>
		private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
		{
			Methods.DrawRowIndex(
				sender as DataGridView,
				args.Graphics,
				args.RowBounds,
				args.RowIndex,
				dataNavigator_.NavigationInfo.PageStart);
		}

		private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs args)
		{
			Methods.SortColumn(
				sender as DataGridView,
				MainOrdering,
				args.ColumnIndex);
		}

		#endregion DataGridView Event Handler

		#region Private Method

		/// <summary>
		/// Creates the two option singletons this tab reads; Options, the retrieve handlers and
		/// DisposeHolders all depend on these existing.
		/// </summary>
		protected virtual void InitializeHolders()
		{
			// To call singleton instance for this TTD Search control
			Singleton<TTDSearchOptionsHolder, TTDSearchOptions>.CreateInstance();
			Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.CreateInstance();
		}

		protected virtual void DisposeHolders()
		{
			TTDSearchOptionsHolder.Singleton.Instance.Dispose();
			TTDSearchOrderingOptionsHolder.Singleton.Instance.Dispose();
		}

		/// <summary>
		/// What a derived search tab searches instead of topologies: its options, its main
		/// ordering, the Methods call that searches, the grid's column headers (null: hidden) and
		/// the retrieve items of the grid's context menu.
		/// </summary>
		internal virtual ISearchOptions Options
		{
			// Derived tabs return their own options here; search_Click, SelectControl and
			// dataNavigator_Navigation read limit, trim mode, search mode and case setting through
			// it.
			get { return TTDSearchOptionsHolder.Singleton.Instance; }
		}

		internal virtual IOrderingAdapter MainOrdering
		{
			get { return new MainTTDSearchOrderingAdapter(); }
		}

		/// <summary>
		/// Parameters in order: owner control, service URL, connection, machine name, search text,
		/// search mode, position, page size, ignore case, server ordering column, server descending
		/// and the result callback, matching what dataNavigator_Navigation passes.
		/// </summary>
		protected virtual Action<Control, string, Guid, string, string, int, int, int, bool, int, bool, Action<int, IEnumerable<object[]>>> SearchMethod
		{
			get { return Methods.SearchTTD; }
		}

		protected virtual string[] Columns
		{
			get { return new string[] { null, "Topology" }; }
		}

		/// <summary>
		/// Only the index item has its Visible bound, to indexMenuVisible_, so it shows only for a
		/// connected registered user; that holder must already exist, which Initialize ensures by
		/// running InitializePropertyNotifications first.
		/// </summary>
		protected virtual ToolStripItem[] CreateRetrieveMenuItems()
		{
			indexMenuItem_ = Methods.CreateMenuItem("Retrieve Index(es)", indexMenu_Click, new Binding("Visible", indexMenuVisible_, indexMenuVisible_.PropertyName));
			occurrenceMenuItem_ = Methods.CreateMenuItem("Retrieve Occurrence(s)", occurrenceMenu_Click);
			relationMenuItem_ = Methods.CreateMenuItem("Retrieve Relation(s)", relationMenu_Click);

			return new ToolStripItem[] { indexMenuItem_, occurrenceMenuItem_, relationMenuItem_ };
		}

		/// <summary>
		/// The lambdas read fields through this, so each sees current values whenever it is
		/// evaluated; navigationInfo_ reads dataNavigator_, which stays null until
		/// InitializeStatusControls.
		/// </summary>
		private void InitializePropertyNotifications()
		{
			// Conditional PropertChanged events
			connectMenuEnabled_ = new ConditionalPropertyChanged(() => {
				return !connected_;
			});
			disconnectMenuEnabled_ = new ConditionalPropertyChanged(() => {
				return connected_;
			});
			searchEnabled_ = new ConditionalPropertyChanged(() => {
				return connected_ && !string.IsNullOrEmpty(searchTextBox.Text);
			});
			managementMenuEnabled_ = new ConditionalPropertyChanged(() => {
				return connected_ && userRegistered_;
			});
			indexMenuVisible_ = new ConditionalPropertyChanged(() => {
				return connected_ && userRegistered_;
			});
			navigationEnabled_ = new ConditionalPropertyChanged(() => {
				return connected_ && userRegistered_;
			});

			// Generator PropertyChanged events
			connectedInfo_ = new GeneratorPropertyChanged<string>(() => {
				return connected_ ? "Connected" : "Disconnected";
			});
			navigationInfo_ = new GeneratorPropertyChanged<string>(() => {
				// A total below 1 gives the fixed text; otherwise, for PageStart 1, PageEnd 50,
				// TotalCount 120, PageIndex 1 and PageCount 3, a registered user sees "1 - 50 /
				// 120 record(s); 1 / 3 page(s)." and other users the same without the page part.
				if (dataNavigator_.NavigationSettings.TotalCount < 1)
					return "No results";

				return (userRegistered_) ? string.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount, dataNavigator_.NavigationInfo.PageIndex, dataNavigator_.NavigationInfo.PageCount) : string.Format("{0} - {1} / {2} record(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount);
			});
		}

		private void InitializeBindings()
		{
			// Control data-bindings for parent form
			DataBindings.Add("Connected", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID].PropertyName);
			DataBindings.Add("UserInfo", GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID], GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].PropertyName);

			// The Search button shares searchEnabled_ with the Search menu item and the Enter key
			// check.
			searchButton.DataBindings.Add("Enabled", searchEnabled_, searchEnabled_.PropertyName);
		}

		private void InitializeMainMenuItems()
		{
			fileMenuItem_ = Methods.CreateMenuItem("&File");
			// Connect and Disconnect are bound to opposite predicates over connected_, so exactly
			// one of them is enabled at a time.
			connectMenuItem_ = Methods.CreateMenuItem("Co&nnect", connectMenu_Click, new Binding("Enabled", connectMenuEnabled_, connectMenuEnabled_.PropertyName));
			disconnectMenuItem_ = Methods.CreateMenuItem("&Disconnect", disconnectMenu_Click, new Binding("Enabled", disconnectMenuEnabled_, disconnectMenuEnabled_.PropertyName));
			exitMenuItem_ = Methods.CreateMenuItem("E&xit", exitMenu_Click);
			toolsMenuItem_ = Methods.CreateMenuItem("&Tools");
			searchMenuItem_ = Methods.CreateMenuItem("&Search", search_Click, new Binding("Enabled", searchEnabled_, searchEnabled_.PropertyName));
			managementMenuItem_ = Methods.CreateMenuItem("&Management", new Binding("Enabled", managementMenuEnabled_, managementMenuEnabled_.PropertyName));
			editUserMenuItem_ = Methods.CreateMenuItem("Update &Password", editUserMenu_Click);
			helpMenuItem_ = Methods.CreateMenuItem("&Help");
			aboutMenuItem_ = Methods.CreateMenuItem("&About", aboutMenu_Click);

			mainMenuItems_ = BuildMainMenuItems();
		}

		/// <summary>
		/// Returns only the three top-level items; the others hang off their DropDownItems, and
		/// Management is itself a submenu holding Update Password.
		/// </summary>
		private ToolStripItem[] BuildMainMenuItems()
		{
			fileMenuItem_.DropDownItems.Add(connectMenuItem_);
			fileMenuItem_.DropDownItems.Add(disconnectMenuItem_);
			fileMenuItem_.DropDownItems.Add(new ToolStripSeparator());
			fileMenuItem_.DropDownItems.Add(exitMenuItem_);

			toolsMenuItem_.DropDownItems.Add(searchMenuItem_);
			toolsMenuItem_.DropDownItems.Add(new ToolStripSeparator());
			toolsMenuItem_.DropDownItems.Add(managementMenuItem_);

			managementMenuItem_.DropDownItems.Add(editUserMenuItem_);

			helpMenuItem_.DropDownItems.Add(aboutMenuItem_);

			return new ToolStripItem[] { fileMenuItem_, toolsMenuItem_, helpMenuItem_ };
		}

		/// <summary>
		/// CreateRetrieveMenuItems is virtual, so a derived tab's retrieve items land after Copy in
		/// both menus and before Select All in the full one.
		/// </summary>
		private void InitializeContextMenuItems()
		{
			copyMenuItem_ = Methods.CreateMenuItem("Copy", copyMenu_Click);
			retrieveMenuItems_ = CreateRetrieveMenuItems();
			selectAllMenuItem_ = Methods.CreateMenuItem("Select All", selectAllMenu_Click);

			contextMenuItems_ = BuildContextMenuItems();
			fullContextMenuItems_ = BuildFullContextMenuItems();
		}

		private ToolStripItem[] BuildContextMenuItems()
		{
			return new ToolStripItem[] {
				copyMenuItem_,
				new ToolStripSeparator()
			}.Concat(retrieveMenuItems_).ToArray();
		}

		/// <summary>
		/// With the base retrieve items this gives Copy, separator, Index, Occurrence, Relation,
		/// separator, Select All; the short menu stops after Relation.
		/// </summary>
		private ToolStripItem[] BuildFullContextMenuItems()
		{
			return new ToolStripItem[] {
				copyMenuItem_,
				new ToolStripSeparator()
			}.Concat(retrieveMenuItems_).Concat(new ToolStripItem[] {
				new ToolStripSeparator(),
				selectAllMenuItem_
			}).ToArray();
		}

		private void InitializeStatusControls()
		{
			// The label starts as Disconnected and the navigator as No results, the same texts
			// connectedInfo_ and navigationInfo_ produce before a connection.
			connectInfoLabel_ = Methods.CreateStatusLabel("Disconnected", new Binding("Text", connectedInfo_, connectedInfo_.PropertyName));
			dataNavigator_ = Methods.CreateStripNavigator("No results",
				new EventHandler<NavigationEventArgs>(dataNavigator_Navigation),
				new Binding("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName),
				new Binding("NavigationText", navigationInfo_, navigationInfo_.PropertyName));

			statusControls_ = BuildStatusControls();
		}

		/// <summary>
		/// The navigator is wrapped in a ToolStripGenericHost so it can sit in a ToolStripItem
		/// array beside the label.
		/// </summary>
		private ToolStripItem[] BuildStatusControls()
		{
			return new ToolStripItem[] {
				connectInfoLabel_,
				new ToolStripSeparator(),
				new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_)
			};
		}

		/// <summary>
		/// Lays out a one-row, four-column table docked at the top holding the label, the
		/// stretching text box and the button, with the read-only full-row-select grid filling the
		/// rest. The grid is added to Controls before the panel, so the panel docks first and the
		/// grid takes the remaining space. Grid mouse and paint events and the text box's text and
		/// key events are wired here, before Initialize creates the holders those handlers use.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.searchLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.searchLabel = new System.Windows.Forms.Label();
			this.searchButton = new System.Windows.Forms.Button();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.searchLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// searchLayoutPanel
			// 
			this.searchLayoutPanel.ColumnCount = 4;
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.searchLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.searchLayoutPanel.Controls.Add(this.searchLabel, 0, 0);
			this.searchLayoutPanel.Controls.Add(this.searchButton, 2, 0);
			this.searchLayoutPanel.Controls.Add(this.searchTextBox, 1, 0);
			this.searchLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.searchLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.searchLayoutPanel.Name = "searchLayoutPanel";
			this.searchLayoutPanel.RowCount = 1;
			this.searchLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.searchLayoutPanel.Size = new System.Drawing.Size(481, 29);
			this.searchLayoutPanel.TabIndex = 2;
			// 
			// searchLabel
			// 
			this.searchLabel.AutoSize = true;
			this.searchLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.searchLabel.Location = new System.Drawing.Point(3, 0);
			this.searchLabel.Name = "searchLabel";
			this.searchLabel.Size = new System.Drawing.Size(83, 29);
			this.searchLabel.TabIndex = 0;
			this.searchLabel.Text = "Topology name:";
			this.searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// searchButton
			// 
			this.searchButton.Location = new System.Drawing.Point(403, 3);
			this.searchButton.Name = "searchButton";
			this.searchButton.Size = new System.Drawing.Size(75, 23);
			this.searchButton.TabIndex = 2;
			this.searchButton.Text = "Search";
			this.searchButton.UseVisualStyleBackColor = true;
			this.searchButton.Click += new System.EventHandler(this.search_Click);
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.AllowUserToDeleteRows = false;
			this.dataGridView.AllowUserToResizeColumns = false;
			this.dataGridView.AllowUserToResizeRows = false;
			this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.Location = new System.Drawing.Point(0, 29);
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(481, 356);
			this.dataGridView.TabIndex = 3;
			Methods.KeepSelectionOnRightClick(this.dataGridView);
			this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
			this.dataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
			this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
			// 
			// searchTextBox
			// 
			this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.searchTextBox.Location = new System.Drawing.Point(92, 4);
			this.searchTextBox.Name = "searchTextBox";
			this.searchTextBox.Size = new System.Drawing.Size(305, 20);
			this.searchTextBox.TabIndex = 3;
			this.searchTextBox.TextChanged += new System.EventHandler(this.searchTextBox_TextChanged);
			this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
			// 
			// TTDSearchControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.dataGridView);
			this.Controls.Add(this.searchLayoutPanel);
			this.Name = "TTDSearchControl";
			this.Size = new System.Drawing.Size(481, 385);
			this.searchLayoutPanel.ResumeLayout(false);
			this.searchLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The tab's caption, followed by the user name when connected.
		/// </summary>
		protected virtual string Caption
		{
			get { return Constants.DEFAULT_TTD_CAPTION; }
		}

		/// <summary>
		/// Example: with Caption "C" and userName_ "u", connected gives "C - [u]" and disconnected
		/// gives "C"; a null user name while connected gives "C - []".
		/// </summary>
		private string GetTTDCaption(bool connected)
		{
			return connected ? Caption + " - [" + userName_ + "]" : Caption;
		}

		/// <summary>
		/// Null and empty input come back unchanged, as does any trim mode not listed. TrimStart
		/// and TrimEnd remove all whitespace while ALL and INSIDE remove only the space character,
		/// so for "  a b " LEFT_RIGHT gives "a b" and ALL gives "ab", and a tab survives ALL but
		/// not LEFT_RIGHT.
		/// </summary>
		internal static string TrimSearchString(string input, DescribedTrimModes trimMode)
		{
			if (string.IsNullOrEmpty(input))
				return input;

			switch (trimMode)
			{
				case DescribedTrimModes.LEFT:   // Left trim
					return input.TrimStart();

				case DescribedTrimModes.RIGHT:   // Right trim
					return input.TrimEnd();

				// Removes only the spaces between the first and last non-space characters and
				// keeps the outer whitespace. For example, "  a b c " gives trimmed "a b c" and
				// withoutSpaces "abc", so the result is "  abc ".
				case DescribedTrimModes.INSIDE:   // Inside trim
					{
						string trimmed = input.TrimStart().TrimEnd();
						string withoutSpaces = trimmed.Replace(" ", string.Empty);
						return input.Replace(trimmed, withoutSpaces);
					}

				case DescribedTrimModes.LEFT_RIGHT:   // Left/Right trim
					return input.TrimStart().TrimEnd();

				case DescribedTrimModes.ALL:   // All trim
					return input.Replace(" ", string.Empty);
			}

			return input;
		}

		#endregion // Private Method

		#region Value

		/// <summary>
		/// Setter order matters: SetConnected stores the flag and resets holders before
		/// UpdateMainCaption reads connected_, and UpdateDataGridView clears the grid only when the
		/// new value is false.
		/// </summary>
		public bool Connected {
			get { return connected_; }
			set
			{
				SetConnected(value);
				UpdateMainCaption();
				UpdateDataGridView();
			}
		}

		/// <summary>
		/// Resets every holder whose predicate reads connected_ so the bound menus, button and
		/// status label re-read it; navigationInfo_ is left to UpdateDataGridView and the
		/// navigation handler.
		/// </summary>
		private void SetConnected(bool value)
		{
			connected_ = value;

			// Update menu and information
			connectMenuEnabled_.ResetProperty();
			disconnectMenuEnabled_.ResetProperty();
			searchEnabled_.ResetProperty();
			managementMenuEnabled_.ResetProperty();
			indexMenuVisible_.ResetProperty();
			connectedInfo_.ResetProperty();

			navigationEnabled_.ResetProperty();
		}

		/// <summary>
		/// Only a disconnect clears anything: the total is zeroed before navigationInfo_ is reset
		/// so the status shows No results; a connect leaves the grid as it is.
		/// </summary>
		private void UpdateDataGridView()
		{
			// After "Service Off" called
			if (!connected_)
			{
				// Clear DataGridView
				dataNavigator_.NavigationSettings.TotalCount = 0;
				dataGridView.Rows.Clear();
				dataGridView.Columns.Clear();

				// Update navigator information
				navigationInfo_.ResetProperty();
			}
		}

		public object UserInfo {
			// Builds a new UserInformation from the current fields on every read.
			get { return new UserInformation(connectionID_, userName_, userRegistered_); }
			set {
				SetUserInfo(value);
				UpdateMainCaption();
			}
		}

		private void SetUserInfo(object value)
		{
			// Null and DBNull are ignored, keeping the previous user; any other value must be a
			// UserInformation or the cast throws InvalidCastException.
			if (object.ReferenceEquals(value, null) || object.ReferenceEquals(value, DBNull.Value))
				return;

			UserInformation info = (UserInformation)value;
			{
				connectionID_ = info.ConnectionID;
				userName_ = info.Name;
				userRegistered_ = info.UserRegistered;
			}

			// Update menu and information
			managementMenuEnabled_.ResetProperty();
			indexMenuVisible_.ResetProperty();
			navigationEnabled_.ResetProperty();
			navigationInfo_.ResetProperty();
		}

		/// <summary>
		/// Both setters call this, so whichever of Connected and UserInfo arrives second sets the
		/// caption once all four conditions hold.
		/// </summary>
		private void UpdateMainCaption()
		{
			// Only the shown tab, the one in the main window, sets the main caption.
			if (Parent != null && connected_ && (!Guid.Empty.Equals(connectionID_) && !string.IsNullOrEmpty(userName_)))
			{
				// Update main caption
				GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
			}
		}

		#endregion // Value
	}
}
