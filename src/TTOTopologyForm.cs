/*
 * Shows a paged, sortable grid of topology rows for one connection and a fixed set of refcode
 * identifiers, with a navigator strip, a status label and a copy/select-all context menu. The
 * constructor creates the controls, the two property notifications, the menu items and the
 * navigator before binding them together. Each navigator Navigation event posts a call to
 * Methods.TopologyTTO through BeginInvoke, passing fillDataGridView as the callback. AddContent
 * loads a page the caller already holds, after copying offset, limit and total into the navigator.
 * Filling rebuilds the six columns, adds the rows, sorts locally, then resets both notifications
 * so the bound label and navigator state refresh.
 */
namespace IXRARIO.Expert.Remote
{
    using IXRARIO.Platform.Collections;
    using IXRARIO.Platform.Common;
    using IXRARIO.Platform.Remote;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    public class TTOTopologyForm : Form
    {
        #region Constant(s)

        /// <summary>
        /// Grid index of the MSRC column; SortCompare orders only this column by numeric value, and
        /// every other column keeps the grid's default comparison.
        /// </summary>
        private const int msrcColumnIndex_ = 5;

        #endregion

        #region Field(s)

        private IContainer components = null;
        private Guid connectionID_ = Guid.Empty;
        private bool userRegistered_ = false;
        /// <summary>
        /// Copied to an array once in the constructor and sent with every page request.
        /// </summary>
        private Tuple<int, string>[] refcodeIdentifiers_ = null;
        private INavigationAdapter navigation_ = null;
        private IOrderingAdapter ordering_ = null;
        private ToolStripItem[] contextMenuItems_ = null;
        private ToolStripItem[] fullContextMenuItems_ = null;
        private ToolStripMenuItem copyMenuItem_ = null;
        private ToolStripMenuItem selectAllMenuItem_ = null;
        private ToolStripNavigator dataNavigator_ = null;
        /// <summary>
        /// Bound to the navigator's NavigationEnabled property; it reads userRegistered_ when the
        /// property is reset.
        /// </summary>
        private ConditionalPropertyChanged navigationEnabled_ = null;
        /// <summary>
        /// Bound to navigationLabel.Text; it produces the range and page summary on each reset.
        /// </summary>
        private GeneratorPropertyChanged<string> navigationInfo_ = null;

        private Button closeButton;
        private Panel formPanel;
        private DataGridView dataGridView;
        private TableLayoutPanel navigationLayoutPanel;
        private ToolStrip navigationStrip;
        private Panel navigationLabelPanel;
        private Label navigationLabel;
        private Label separatorLabel;

        #endregion

        #region Destructor(s)

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// The order matters: InitializeBindings needs the notifications and dataNavigator_ to
        /// exist already. ToArray throws if refcodeSource is null.
        /// </summary>
        internal TTOTopologyForm(Guid connectionID, bool userRegisterd, System.Collections.Generic.IEnumerable<Tuple<int, string>> refcodeSource,
            INavigationAdapter navigation, IOrderingAdapter ordering)
        {
            InitializeComponent();
            InitializePropertyNotifications();
            InitializeContextMenuItems();
            InitializeNavigationControls();
            
            InitializeBindings();
			
			connectionID_ = connectionID;
            userRegistered_ = userRegisterd;
            refcodeIdentifiers_ = refcodeSource.ToArray();
            navigation_ = navigation;
            ordering_ = ordering;
        }

        #endregion

        #region Method(s)

        #region Event Handler(s)

        private void copyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(dataGridView);
        }

        private void selectAllMenu_Click(object sender, EventArgs args)
        {
            dataGridView.SelectAll();
        }
		
		private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            // The page position and size come from the navigator, while sorting comes from
            // ordering_. The column number is sent one higher than the grid index, so ColumnNumber
            // 5 goes to the server as 6.
            BeginInvoke(DelegateHelper.FromAction10<Control, string, Guid, string, Tuple<int, string>[], int, int, int, bool, Action<int, System.Collections.Generic.IEnumerable<object[]>>>(Methods.TopologyTTO), this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, 
                System.Environment.MachineName, refcodeIdentifiers_, args.Position, args.PageSize, ordering_.ColumnNumber + 1, ordering_.ServerDescending, DelegateHelper.FromAction2<int, System.Collections.Generic.IEnumerable<object[]>>(fillDataGridView));
        }
        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.ShowCellContextMenu((sender as DataGridView), args.Button, args.RowIndex, args.ColumnIndex, args.Location,
                contextMenuItems_, fullContextMenuItems_);
        }

        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Passing PageStart lets the row numbers continue across pages instead of restarting
            // on each page.
            Methods.DrawRowIndex((sender as DataGridView), args.Graphics, args.RowBounds, args.RowIndex, dataNavigator_.NavigationInfo.PageStart);
        }

        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs args)
        {
            // When the handler returns without setting Handled, the grid uses its default
            // comparison for that column.
            if (args.Column.Index != msrcColumnIndex_) { return; }

            double lhs = Convert.ToDouble(args.CellValue1);
            double rhs = Convert.ToDouble(args.CellValue2);

            args.SortResult = lhs.CompareTo(rhs);
            args.Handled = true;
        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.SortColumn((sender as DataGridView), ordering_, args.ColumnIndex);
        }

        #endregion

        #region Data Function(s)

        /// <summary>
        /// Clears rows and resets the column layout on every call. Column 0 is added but hidden,
        /// and each values array fills the six columns in order.
        /// </summary>
        private void fillDataGridView(int totalCount, System.Collections.Generic.IEnumerable<object[]> dataCollection)
        {
            dataGridView.Rows.Clear();
            DataGridViewCellStyle boldStyle = new DataGridViewCellStyle() {
                Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font(Font, FontStyle.Bold)
            };
            dataGridView.TopLeftHeaderCell.Value = "Row";
            dataGridView.TopLeftHeaderCell.Style = boldStyle;
            dataGridView.ColumnCount = 6;
            dataGridView.Columns[0].Visible = false;
            dataGridView.Columns[1].HeaderText = "RefCode";
            dataGridView.Columns[1].HeaderCell.Style = boldStyle;
            dataGridView.Columns[2].HeaderText = "Topology";
            dataGridView.Columns[2].HeaderCell.Style = boldStyle;
            dataGridView.Columns[3].HeaderText = "Z";
            dataGridView.Columns[3].HeaderCell.Style = boldStyle;
            dataGridView.Columns[4].HeaderText = "Representation";
            dataGridView.Columns[4].HeaderCell.Style = boldStyle;
            dataGridView.Columns[5].HeaderText = "MSRC";
            dataGridView.Columns[5].HeaderCell.Style = boldStyle;

            dataCollection.ForEach(1, (index, values) =>
	    	{
	    		dataGridView.Rows.Add(values);
	    	});			
		
		    // Reapplies the local sort after loading, using ordering_.ColumnNumber as a zero-based
		    // grid index. MSRC (index 5) sorts through SortCompare.
		    dataGridView.Sort(dataGridView.Columns[ordering_.ColumnNumber], ordering_.LocalDescending ? ListSortDirection.Descending : ListSortDirection.Ascending);	
            // Resetting after the fill makes the bound label and navigator re-read the values the
            // navigator now holds.
            navigationInfo_.ResetProperty();
            navigationEnabled_.ResetProperty();
        }

        /// <summary>
        /// Public entry for a page fetched elsewhere. The settings must be set before
        /// PrepareNavigation so the navigator's page figures match this result when the fill resets
        /// the label that reads them.
        /// </summary>
        public void AddContent(int totalCount, System.Collections.Generic.IEnumerable<object[]> dataCollection)
        {
            dataNavigator_.NavigationSettings.Offset = navigation_.Offset;
            dataNavigator_.NavigationSettings.Limit = navigation_.Limit;
            dataNavigator_.NavigationSettings.TotalCount = totalCount;
            dataNavigator_.NavigationManager.PrepareNavigation();
            fillDataGridView(totalCount, dataCollection);
        }
		
		
        #endregion

        #region Component/Control Construction

        /// <summary>
        /// Lays out the grid filling the upper panel above a bottom strip, with the status label on
        /// the left and the navigator on the right. It also wires the grid's click, paint and sort
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeButton = new Button();
            this.formPanel = new Panel();
            this.dataGridView = new DataGridView();
            this.navigationLayoutPanel = new TableLayoutPanel();
            this.navigationStrip = new ToolStrip();
            this.navigationLabelPanel = new Panel();
            this.separatorLabel = new Label();
            this.navigationLabel = new Label();
            this.formPanel.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView)).BeginInit();
            this.navigationLayoutPanel.SuspendLayout();
            this.navigationLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.Location = new Point(607, 437);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // formPanel
            // 
            this.formPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.formPanel.Controls.Add(this.dataGridView);
            this.formPanel.Controls.Add(this.navigationLayoutPanel);
            this.formPanel.Location = new Point(0, 0);
            this.formPanel.Name = "formPanel";
            this.formPanel.Size = new Size(694, 431);
            this.formPanel.TabIndex = 3;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BorderStyle = BorderStyle.None;
            this.dataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new Size(694, 406);
            this.dataGridView.TabIndex = 5;
            Methods.KeepSelectionOnRightClick(this.dataGridView);
            this.dataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            this.dataGridView.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            this.dataGridView.SortCompare += new DataGridViewSortCompareEventHandler(this.dataGridView_SortCompare);
            // 
            // navigationLayoutPanel
            // 
            this.navigationLayoutPanel.ColumnCount = 2;
            this.navigationLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.navigationLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.navigationLayoutPanel.Controls.Add(this.navigationStrip, 1, 0);
            this.navigationLayoutPanel.Controls.Add(this.navigationLabelPanel, 0, 0);
            this.navigationLayoutPanel.Dock = DockStyle.Bottom;
            this.navigationLayoutPanel.Location = new Point(0, 406);
            this.navigationLayoutPanel.Name = "navigationLayoutPanel";
            this.navigationLayoutPanel.RowCount = 1;
            this.navigationLayoutPanel.RowStyles.Add(new RowStyle());
            this.navigationLayoutPanel.Size = new Size(694, 25);
            this.navigationLayoutPanel.TabIndex = 6;
            // 
            // navigationStrip
            // 
            this.navigationStrip.Dock = DockStyle.Bottom;
            this.navigationStrip.GripMargin = new Padding(0);
            this.navigationStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.navigationStrip.Location = new Point(592, 0);
            this.navigationStrip.Name = "navigationStrip";
            this.navigationStrip.RenderMode = ToolStripRenderMode.System;
            this.navigationStrip.Size = new Size(102, 25);
            this.navigationStrip.TabIndex = 2;
            // 
            // navigationLabelPanel
            // 
            this.navigationLabelPanel.Controls.Add(this.separatorLabel);
            this.navigationLabelPanel.Controls.Add(this.navigationLabel);
            this.navigationLabelPanel.Dock = DockStyle.Fill;
            this.navigationLabelPanel.Location = new Point(3, 3);
            this.navigationLabelPanel.Name = "navigationLabelPanel";
            this.navigationLabelPanel.Size = new Size(586, 19);
            this.navigationLabelPanel.TabIndex = 3;
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = BorderStyle.FixedSingle;
            this.separatorLabel.Dock = DockStyle.Bottom;
            this.separatorLabel.Location = new Point(0, 18);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new Size(586, 1);
            this.separatorLabel.TabIndex = 0;
            // 
            // navigationLabel
            // 
            this.navigationLabel.Dock = DockStyle.Fill;
            this.navigationLabel.Location = new Point(0, 0);
            this.navigationLabel.Name = "navigationLabel";
            this.navigationLabel.Size = new Size(586, 19);
            this.navigationLabel.TabIndex = 6;
            this.navigationLabel.Text = "navigationLabel";
            this.navigationLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TTOTopologyForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(694, 472);
            this.Controls.Add(this.formPanel);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTOTopologyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TTO Topology(ies)";
            this.formPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView)).EndInit();
            this.navigationLayoutPanel.ResumeLayout(false);
            this.navigationLayoutPanel.PerformLayout();
            this.navigationLabelPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void InitializePropertyNotifications()
        {
            // The navigator is enabled only while the user is registered.
            navigationEnabled_ = new ConditionalPropertyChanged(() => userRegistered_);
            navigationInfo_ = new GeneratorPropertyChanged<string>(() => {
                // A total below 1 shows "No results". Unregistered users see only the record
                // range, such as "1 - 50 / 120 record(s).". Registered users also see the page
                // index and count, such as "; 1 / 3 page(s).".
                if (dataNavigator_.NavigationSettings.TotalCount < 1) return string.Format("{0}", "No results"); else if (!userRegistered_) { 
                    return string.Format("{0} - {1} / {2} record(s).", dataNavigator_.NavigationInfo.PageStart, 
                        dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount);
                } else return string.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).", dataNavigator_.NavigationInfo.PageStart, 
                    dataNavigator_.NavigationInfo.PageEnd, dataNavigator_.NavigationSettings.TotalCount,
                        dataNavigator_.NavigationInfo.PageIndex, dataNavigator_.NavigationInfo.PageCount); });
        }

        private void InitializeBindings()
        {
            // The bound property names come from the notification objects, so they stay in step
            // with the notifications that raise the changes.
            dataNavigator_.DataBindings.Add("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName);
            navigationLabel.DataBindings.Add("Text", navigationInfo_, navigationInfo_.PropertyName);
        }

        private void InitializeContextMenuItems()
        {
            // The same two item instances are placed in both menu arrays below.
            copyMenuItem_ = Methods.CreateMenuItem("Copy", copyMenu_Click);
            selectAllMenuItem_ = Methods.CreateMenuItem("Select All", selectAllMenu_Click);
            contextMenuItems_ = BuildContextMenuItems();
            fullContextMenuItems_ = BuildFullContextMenuItems();
        }

        private void InitializeNavigationControls()
        {
            dataNavigator_ = new ToolStripNavigator();
            // The navigator's own text is hidden because navigationLabel shows the navigation
            // summary.
            dataNavigator_.NavigationTextVisible = false;
            dataNavigator_.Navigation += dataNavigator_Navigation;
            navigationStrip.Items.AddRange(BuildNavigationControls());
        }

        private ToolStripItem[] BuildContextMenuItems()
        {
            // The shorter menu holds only Copy; both arrays are passed to
            // Methods.ShowCellContextMenu on each cell click.
            return new ToolStripItem[] {
                copyMenuItem_
            };
        }

        private ToolStripItem[] BuildFullContextMenuItems()
        {
            // The full menu adds a separator and Select All after Copy.
            return new ToolStripItem[] {
                copyMenuItem_,
                new ToolStripSeparator(),
                selectAllMenuItem_
            };
        }

        private ToolStripItem[] BuildNavigationControls()
        {
            // The navigator is wrapped in a generic host so it can sit inside navigationStrip as a
            // tool strip item.
            return new ToolStripItem[] {
                new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_)
            };
        }

        #endregion

        #endregion
    }
}
