/*
 * Shows a read-only, paged grid of TTR refcode rows for a set of relation IDs. AddContent loads
 * navigation settings and fills the first page. Each later page request from the navigator is
 * queued through BeginInvoke to Methods.RefcodeTTR, which gets fillDataGridView as its callback.
 * Each fill rebuilds the three columns, sorts locally and re-raises the two property
 * notifications. The navigation label and the navigator's enabled state are bound to those
 * notifications.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    public partial class TTRRefcodeForm : Form
    {
        private Guid connectionID_ = Guid.Empty;
        private bool userRegistered_ = false;
        private Guid[] relationIdentifiers_ = null;
        private INavigationAdapter navigation_ = null;
        private IOrderingAdapter ordering_ = null;

        private ToolStripItem[] contextMenuItems_ = null;
        private ToolStripItem[] fullContextMenuItems_ = null;
        private ToolStripMenuItem copyMenuItem_ = null;
        private ToolStripMenuItem selectAllMenuItem_ = null;
        private ToolStripNavigator dataNavigator_ = null;

        private ConditionalPropertyChanged navigationEnabled_ = null;
        private GeneratorPropertyChanged<string> navigationInfo_ = null;

        /// <summary>
        /// InitializeBindings must run after InitializePropertyNotifications and
        /// InitializeNavigationControls, because it binds to the objects both of them create.
        /// </summary>
        internal TTRRefcodeForm(Guid connectionID, bool userRegisterd, IEnumerable<Guid> relationSource, INavigationAdapter navigation, IOrderingAdapter ordering)
        {
            InitializeComponent();
            InitializePropertyNotifications();
            InitializeContextMenuItems();
            InitializeNavigationControls();
            InitializeBindings();

            connectionID_ = connectionID;
            userRegistered_ = userRegisterd;
            relationIdentifiers_ = relationSource.ToArray();
            navigation_ = navigation;
            ordering_ = ordering;
        }

        #region Private Methods

        private void InitializePropertyNotifications()
        {
            // Paging is enabled only for registered users; the value is re-read whenever
            // ResetProperty is called after a fill.
            navigationEnabled_ = new ConditionalPropertyChanged(() => userRegistered_);
            // For example, TotalCount 0 gives "No results". With PageStart 1, PageEnd 50 and
            // TotalCount 120, an unregistered user sees "1 - 50 / 120 record(s)." With PageIndex 1
            // and PageCount 3, a registered user also sees "; 1 / 3 page(s)."
            navigationInfo_ = new GeneratorPropertyChanged<string>(() => dataNavigator_.NavigationSettings.TotalCount < 1 ? String.Format("{0}", "No results") :
                !userRegistered_ ? String.Format("{0} - {1} / {2} record(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount) :
                                   String.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).", dataNavigator_.NavigationInfo.PageStart, dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount, dataNavigator_.NavigationInfo.PageIndex, dataNavigator_.NavigationInfo.PageCount));
        }

        private void InitializeBindings()
        {
            dataNavigator_.DataBindings.Add("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName);
            navigationLabel.DataBindings.Add("Text", navigationInfo_, navigationInfo_.PropertyName);
        }

        private void InitializeContextMenuItems()
        {
            copyMenuItem_ = Methods.CreateMenuItem("Copy", copyMenu_Click);
            selectAllMenuItem_ = Methods.CreateMenuItem("Select All", selectAllMenu_Click);

            // The arrays hold references to the menu items, so they must be built after those
            // items exist, or they would contain nulls.
            contextMenuItems_ = BuildContextMenuItems();
            fullContextMenuItems_ = BuildFullContextMenuItems();
        }

        private void InitializeNavigationControls()
        {
            dataNavigator_ = new ToolStripNavigator();
            dataNavigator_.NavigationTextVisible = false;
            dataNavigator_.Navigation += dataNavigator_Navigation;

            navigationStrip.Items.AddRange(BuildNavigationControls());
        }

        private ToolStripItem[] BuildContextMenuItems()
        {
            return new ToolStripItem[]
            {
                copyMenuItem_
            };
        }

        private ToolStripItem[] BuildNavigationControls()
        {
            return new ToolStripItem[]
            {
                new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_)
            };
        }

        /// <summary>
        /// ShowCellContextMenu receives both this set and the copy-only set.
        /// </summary>
        private ToolStripItem[] BuildFullContextMenuItems()
        {
            return new ToolStripItem[]
            {
                copyMenuItem_,
                new ToolStripSeparator(),
                selectAllMenuItem_
            };
        }

        #endregion

        #region Private Events

        private void copyMenu_Click(Object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(dataGridView);
        }

        private void selectAllMenu_Click(Object sender, EventArgs args)
        {
            dataGridView.SelectAll();
        }

        private void closeButton_Click(Object sender, EventArgs e)
        {
            Close();
        }

        private void dataNavigator_Navigation(Object sender, NavigationEventArgs args)
        {
            // Each page request becomes a queued call with the page position and size. The sort
            // column is passed as ColumnNumber + 1, so grid column 0 goes to the server as 1. The
            // server sort direction is passed too, along with fillDataGridView as the callback for
            // the total count and the row values.
            BeginInvoke(DelegateHelper.FromAction10<Control, String, Guid, String, Guid[], Int32, Int32, Int32, Boolean, Action<Int32, IEnumerable<Object[]>>>(Methods.RefcodeTTR),
                        this,
                        SettingOptionsHolder.Singleton.Instance.ServiceURL,
                        connectionID_,
                        Environment.MachineName,
                        relationIdentifiers_,
                        args.Position,
                        args.PageSize,
                        ordering_.ColumnNumber + 1,
                        ordering_.ServerDescending,
                        DelegateHelper.FromAction2<Int32, IEnumerable<Object[]>>(fillDataGridView));
        }

        private void dataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, contextMenuItems_, fullContextMenuItems_);
        }

        private void dataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Row numbers are drawn offset by the current PageStart, so numbering continues across
            // pages rather than restarting.
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, dataNavigator_.NavigationInfo.PageStart);
        }

        private void dataGridView_ColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.SortColumn(sender as DataGridView, ordering_, args.ColumnIndex);
        }

        private void fillDataGridView(Int32 totalCount, IEnumerable<Object[]> dataCollection)
        {
            // The rows and all three headers are rebuilt on every fill.
            dataGridView.Rows.Clear();

            var headerStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleCenter,
                Font = new Font(Font, FontStyle.Bold)
            };

            dataGridView.TopLeftHeaderCell.Value = "Row";
            dataGridView.TopLeftHeaderCell.Style = headerStyle;

            // Each Object[] is added as one row, its elements filling Standard, Cluster and
            // RefCode in order.
            dataGridView.ColumnCount = 3;

            dataGridView.Columns[0].HeaderText = "Standard";
            dataGridView.Columns[0].HeaderCell.Style = headerStyle;

            dataGridView.Columns[1].HeaderText = "Cluster";
            dataGridView.Columns[1].HeaderCell.Style = headerStyle;

            dataGridView.Columns[2].HeaderText = "RefCode";
            dataGridView.Columns[2].HeaderCell.Style = headerStyle;

            dataCollection.ForEach(1, (index, values) =>
            {
                dataGridView.Rows.Add(values);
            });

            // Rows are sorted locally by the same column and the local direction held in
            // ordering_. ordering_.ColumnNumber is used here as a zero-based column index.
            dataGridView.Sort(dataGridView.Columns[ordering_.ColumnNumber], ordering_.LocalDescending ? ListSortDirection.Descending : ListSortDirection.Ascending);

            // Refreshes the bound label text and the navigator's enabled state from the
            // navigator's current values.
            navigationInfo_.ResetProperty();
            navigationEnabled_.ResetProperty();
        }

        #endregion

        #region Public Methods

        public void AddContent(Int32 totalCount, IEnumerable<Object[]> dataCollection)
        {
            // The settings are set and prepared before the grid is filled, because the label
            // refresh and row painting read the navigator's page info.
            dataNavigator_.NavigationSettings.Offset = navigation_.Offset;
            dataNavigator_.NavigationSettings.Limit = navigation_.Limit;
            dataNavigator_.NavigationSettings.TotalCount = totalCount;
            dataNavigator_.NavigationManager.PrepareNavigation();

            fillDataGridView(totalCount, dataCollection);
        }

        #endregion
    }
}
