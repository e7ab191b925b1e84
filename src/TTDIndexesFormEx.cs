/*
 * Shows a two-level paged result view: an upper grid of index rows and, below a collapsible
 * splitter, a grid of the nodes that belong to the index rows the user selects. A caller fills the
 * first index page through AddContent. After that, each grid's ToolStripNavigator raises
 * Navigation, and the handler hands the matching service call (indexMethod_ or nodeMethod_) to
 * BeginInvoke with the page position, page size and server ordering. The callback refills the
 * grid, sorts it locally and refreshes the bound label and enabled state. The node query is fed by
 * the hidden Guid column of the selected index rows, which the Retrieve menu item reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Form for displaying and navigating TS/CS index(es) data and the corresponding ES node(s).
    /// </summary>
    /// <remarks>
    /// NOTE: Split view of TTD Index(es) and the corresponding ES node(s)
    ///       with a navigation interface per child DataGridView respectively.
    /// </remarks>
    public class TTDIndexesFormEx : Form
    {
        #region Private Fields

        /// <summary>
        /// Holds proxy connection identifier.
        /// </summary>
        private Guid connectionID_ = Guid.Empty;

        /// <summary>
        /// Client (this) is registered to use Service.
        /// </summary>
        private Boolean userRegistered_ = false;

        /// <summary>
        /// Holds the TTD index identifier(s).
        /// </summary>
        private Guid[] indexIdentifiers_ = null;

        /// <summary>
        /// Holds topology identifier(s) for the query.
        /// </summary>
        private Guid[] topologyIdentifiers_ = null;

        /// <summary>
        /// Holds the DataSet paging/navigation manager.
        /// </summary>
        private INavigationAdapter navigation_ = null;

        /// <summary>
        /// Holds Index column ordering manager.
        /// </summary>
        private IOrderingAdapter indexOrdering_ = null;

        /// <summary>
        /// Holds Node column ordering manager.
        /// </summary>
        private IOrderingAdapter indexNodeOrdering_ = null;

        /// <summary>
        /// Holds Node ContextMenu item(s).
        /// </summary>
        private ToolStripItem[] nodeMenuItems_ = null;

        /// <summary>
        /// Holds Node ContextMenu item(s).
        /// </summary>
        private ToolStripItem[] fullNodeMenuItems_ = null;

        /// <summary>
        /// Holds Index ContextMenu item(s).
        /// </summary>
        private ToolStripItem[] indexMenuItems_ = null;

        /// <summary>
        /// Holds Index ContextMenu item(s).
        /// </summary>
        private ToolStripItem[] fullIndexMenuItems_ = null;

        /// <summary>
        /// Holds Node DataGridView ContextMenu's Copy item.
        /// </summary>
        private ToolStripMenuItem nodeCopyMenuItem_ = null;

        /// <summary>
        /// Holds  Node DataGridView ContextMenu's SelectAll item.
        /// </summary>
        private ToolStripMenuItem nodeSelectAllMenuItem_ = null;

        /// <summary>
        /// Holds Index DataGridView ContextMenu's Copy item.
        /// </summary>
        private ToolStripMenuItem indexCopyMenuItem_ = null;

        /// <summary>
        /// Holds Index DataGridView ContextMenu's Retrieve Node(s) item.
        /// </summary>
        private ToolStripMenuItem indexNodeMenuItem_ = null;

        /// <summary>
        /// Holds Index DataGridView ContextMenu's SelectAll item.
        /// </summary>
        private ToolStripMenuItem indexSelectAllMenuItem_ = null;

        /// <summary>
        /// Holds the ToolStripNavigator for the Node navigation.
        /// </summary>
        private ToolStripNavigator nodeDataNavigator_ = null;

        /// <summary>
        /// Holds the ToolStripNavigator for the Index navigation.
        /// </summary>
        private ToolStripNavigator indexDataNavigator_ = null;

        /// <summary>
        /// Holds the PropertyChanged for the node navigation enabled.
        /// </summary>
        private ConditionalPropertyChanged nodeNavigationEnabled_ = null;

        /// <summary>
        /// Holds the PropertyChanged for the node navigation information.
        /// </summary>
        private GeneratorPropertyChanged<String> nodeNavigationInfo_ = null;

        /// <summary>
        /// Holds the PropertyChanged for the index navigation enabled.
        /// </summary>
        private ConditionalPropertyChanged indexNavigationEnabled_ = null;

        /// <summary>
        /// Holds the PropertyChanged for the index navigation information.
        /// </summary>
        private GeneratorPropertyChanged<String> indexNavigationInfo_ = null;

        /// <summary>
        /// What the upper grid retrieves and shows (indexes here), and the lower grid (their
        /// nodes); a derived form gives its own.
        /// </summary>
        private String indexName_ = "Index(es)";
        /// <summary>
        /// Name used in the lower grid's label, in the empty-result message box caption and in the
        /// Retrieve menu item text.
        /// </summary>
        private String nodeName_ = "Node(s)";
        /// <summary>
        /// Service call for one page of upper rows. It receives this form, the service URL,
        /// connection id, machine name, topology ids, position, page size, ordering column number
        /// plus one, a descending flag, and a callback that gets the total count and the page rows.
        /// </summary>
        private Action<Control, String, Guid, String, Guid[], Int32, Int32, Int32, Boolean, Action<Int32, IEnumerable<Object[]>>> indexMethod_ = Methods.IndexTTD;
        /// <summary>
        /// Same signature as indexMethod_, but it is called with the Guids of the selected upper
        /// rows instead of the topology ids.
        /// </summary>
        private Action<Control, String, Guid, String, Guid[], Int32, Int32, Int32, Boolean, Action<Int32, IEnumerable<Object[]>>> nodeMethod_ = Methods.IndexNodeTTD;
        /// <summary>
        /// The position of each header in these arrays is the grid column index, so
        /// indexOrdering_.ColumnNumber and indexNodeOrdering_.ColumnNumber address the same columns
        /// when the grids sort locally.
        /// </summary>
        private String[] indexColumns_ = { null, "Name", "TS", "Node Count" };
        private String[] nodeColumns_ = { null, "Name", "Order", "CS", "ES", "VS" };

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Disposes the designer's components container only on an explicit Dispose. The grids and
        /// other child controls are released by the base Form through its Controls collection.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Required method for Designer support - do not modify the contents of this method with the form editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.closeButton = new System.Windows.Forms.Button();
            this.formPanel = new System.Windows.Forms.Panel();
            this.indexPanel = new System.Windows.Forms.Panel();
            this.indexDataGridView = new System.Windows.Forms.DataGridView();
            this.indexNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.indexNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.indexNavigationLabelPanel = new System.Windows.Forms.Panel();
            this.indexSeparatorLabel = new System.Windows.Forms.Label();
            this.indexNavigationLabel = new System.Windows.Forms.Label();
            this.nodePanel = new System.Windows.Forms.Panel();
            this.nodeDataGridView = new System.Windows.Forms.DataGridView();
            this.nodeNavigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.nodeNavigationLabelPanel = new System.Windows.Forms.Panel();
            this.nodeNavigationLabel = new System.Windows.Forms.Label();
            this.nodeSeparatorLabel = new System.Windows.Forms.Label();
            this.nodeNavigationStrip = new System.Windows.Forms.ToolStrip();
            this.collapsibleSplitter = new CollapsibleSplitter();
            this.formPanel.SuspendLayout();
            this.indexPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).BeginInit();
            this.indexNavigationLayoutPanel.SuspendLayout();
            this.indexNavigationLabelPanel.SuspendLayout();
            this.nodePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nodeDataGridView)).BeginInit();
            this.nodeNavigationLayoutPanel.SuspendLayout();
            this.nodeNavigationLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(578, 427);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // formPanel
            // 
            this.formPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.formPanel.Controls.Add(this.indexPanel);
            this.formPanel.Controls.Add(this.collapsibleSplitter);
            this.formPanel.Controls.Add(this.nodePanel);
            this.formPanel.Location = new System.Drawing.Point(0, 0);
            this.formPanel.Name = "formPanel";
            this.formPanel.Size = new System.Drawing.Size(665, 421);
            this.formPanel.TabIndex = 2;
            // 
            // indexPanel
            // 
            this.indexPanel.Controls.Add(this.indexDataGridView);
            this.indexPanel.Controls.Add(this.indexNavigationLayoutPanel);
            this.indexPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexPanel.Location = new System.Drawing.Point(0, 0);
            this.indexPanel.Name = "indexPanel";
            this.indexPanel.Size = new System.Drawing.Size(665, 261);
            this.indexPanel.TabIndex = 2;
            // 
            // indexDataGridView
            // 
            this.indexDataGridView.AllowUserToAddRows = false;
            this.indexDataGridView.AllowUserToDeleteRows = false;
            this.indexDataGridView.AllowUserToResizeRows = false;
            this.indexDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.indexDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.indexDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.indexDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexDataGridView.Location = new System.Drawing.Point(0, 0);
            this.indexDataGridView.Name = "indexDataGridView";
            this.indexDataGridView.ReadOnly = true;
            this.indexDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.indexDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.indexDataGridView.Size = new System.Drawing.Size(665, 236);
            this.indexDataGridView.TabIndex = 1;
            Methods.KeepSelectionOnRightClick(this.indexDataGridView);
            this.indexDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_CellMouseClick);
            this.indexDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.indexDataGridView_ColumnHeaderMouseClick);
            this.indexDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.indexDataGridView_RowPostPaint);
            // 
            // indexNavigationLayoutPanel
            // 
            this.indexNavigationLayoutPanel.ColumnCount = 2;
            this.indexNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.indexNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.indexNavigationLayoutPanel.Controls.Add(this.indexNavigationStrip, 1, 0);
            this.indexNavigationLayoutPanel.Controls.Add(this.indexNavigationLabelPanel, 0, 0);
            this.indexNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexNavigationLayoutPanel.Location = new System.Drawing.Point(0, 236);
            this.indexNavigationLayoutPanel.Name = "indexNavigationLayoutPanel";
            this.indexNavigationLayoutPanel.RowCount = 1;
            this.indexNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.indexNavigationLayoutPanel.Size = new System.Drawing.Size(665, 25);
            this.indexNavigationLayoutPanel.TabIndex = 0;
            // 
            // indexNavigationStrip
            // 
            this.indexNavigationStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexNavigationStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.indexNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.indexNavigationStrip.Location = new System.Drawing.Point(563, 3);
            this.indexNavigationStrip.Name = "indexNavigationStrip";
            this.indexNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.indexNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.indexNavigationStrip.TabIndex = 2;
            // 
            // indexNavigationLabelPanel
            // 
            this.indexNavigationLabelPanel.Controls.Add(this.indexSeparatorLabel);
            this.indexNavigationLabelPanel.Controls.Add(this.indexNavigationLabel);
            this.indexNavigationLabelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexNavigationLabelPanel.Location = new System.Drawing.Point(3, 3);
            this.indexNavigationLabelPanel.Name = "indexNavigationLabelPanel";
            this.indexNavigationLabelPanel.Size = new System.Drawing.Size(557, 22);
            this.indexNavigationLabelPanel.TabIndex = 3;
            // 
            // indexSeparatorLabel
            // 
            this.indexSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.indexSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexSeparatorLabel.Location = new System.Drawing.Point(0, 21);
            this.indexSeparatorLabel.Name = "indexSeparatorLabel";
            this.indexSeparatorLabel.Size = new System.Drawing.Size(557, 1);
            this.indexSeparatorLabel.TabIndex = 0;
            // 
            // indexNavigationLabel
            // 
            this.indexNavigationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.indexNavigationLabel.Location = new System.Drawing.Point(0, 0);
            this.indexNavigationLabel.Name = "indexNavigationLabel";
            this.indexNavigationLabel.Size = new System.Drawing.Size(557, 22);
            this.indexNavigationLabel.TabIndex = 4;
            this.indexNavigationLabel.Text = "indexNavigationLabel";
            this.indexNavigationLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nodePanel
            // 
            this.nodePanel.Controls.Add(this.nodeDataGridView);
            this.nodePanel.Controls.Add(this.nodeNavigationLayoutPanel);
            this.nodePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nodePanel.Location = new System.Drawing.Point(0, 269);
            this.nodePanel.Name = "nodePanel";
            this.nodePanel.Size = new System.Drawing.Size(665, 152);
            this.nodePanel.TabIndex = 0;
            // 
            // nodeDataGridView
            // 
            this.nodeDataGridView.AllowUserToAddRows = false;
            this.nodeDataGridView.AllowUserToDeleteRows = false;
            this.nodeDataGridView.AllowUserToResizeRows = false;
            this.nodeDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.nodeDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.nodeDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nodeDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.nodeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.nodeDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.nodeDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeDataGridView.Location = new System.Drawing.Point(0, 25);
            this.nodeDataGridView.Name = "nodeDataGridView";
            this.nodeDataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.nodeDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.nodeDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.nodeDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.nodeDataGridView.Size = new System.Drawing.Size(665, 127);
            this.nodeDataGridView.TabIndex = 1;
            Methods.KeepSelectionOnRightClick(this.nodeDataGridView);
            this.nodeDataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.nodeDataGridView_CellMouseClick);
            this.nodeDataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.nodeDataGridView_ColumnHeaderMouseClick);
            this.nodeDataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.nodeDataGridView_RowPostPaint);
            // 
            // nodeNavigationLayoutPanel
            // 
            this.nodeNavigationLayoutPanel.ColumnCount = 2;
            this.nodeNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.nodeNavigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.nodeNavigationLayoutPanel.Controls.Add(this.nodeNavigationLabelPanel, 0, 0);
            this.nodeNavigationLayoutPanel.Controls.Add(this.nodeNavigationStrip, 1, 0);
            this.nodeNavigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nodeNavigationLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.nodeNavigationLayoutPanel.Name = "nodeNavigationLayoutPanel";
            this.nodeNavigationLayoutPanel.RowCount = 1;
            this.nodeNavigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.nodeNavigationLayoutPanel.Size = new System.Drawing.Size(665, 25);
            this.nodeNavigationLayoutPanel.TabIndex = 0;
            // 
            // nodeNavigationLabelPanel
            // 
            this.nodeNavigationLabelPanel.Controls.Add(this.nodeNavigationLabel);
            this.nodeNavigationLabelPanel.Controls.Add(this.nodeSeparatorLabel);
            this.nodeNavigationLabelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeNavigationLabelPanel.Location = new System.Drawing.Point(3, 3);
            this.nodeNavigationLabelPanel.Name = "nodeNavigationLabelPanel";
            this.nodeNavigationLabelPanel.Size = new System.Drawing.Size(557, 24);
            this.nodeNavigationLabelPanel.TabIndex = 1;
            // 
            // nodeNavigationLabel
            // 
            this.nodeNavigationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nodeNavigationLabel.Location = new System.Drawing.Point(0, 1);
            this.nodeNavigationLabel.Name = "nodeNavigationLabel";
            this.nodeNavigationLabel.Size = new System.Drawing.Size(557, 23);
            this.nodeNavigationLabel.TabIndex = 3;
            this.nodeNavigationLabel.Text = "nodesNavigationLabel";
            this.nodeNavigationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nodeSeparatorLabel
            // 
            this.nodeSeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nodeSeparatorLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nodeSeparatorLabel.Location = new System.Drawing.Point(0, 0);
            this.nodeSeparatorLabel.Name = "nodeSeparatorLabel";
            this.nodeSeparatorLabel.Size = new System.Drawing.Size(557, 1);
            this.nodeSeparatorLabel.TabIndex = 0;
            // 
            // nodeNavigationStrip
            // 
            this.nodeNavigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.nodeNavigationStrip.Location = new System.Drawing.Point(563, 0);
            this.nodeNavigationStrip.Name = "nodeNavigationStrip";
            this.nodeNavigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.nodeNavigationStrip.Size = new System.Drawing.Size(102, 25);
            this.nodeNavigationStrip.TabIndex = 2;
            // 
            // collapsibleSplitter
            // 
            this.collapsibleSplitter.AnimationDelay = 20;
            this.collapsibleSplitter.AnimationStep = 20;
            this.collapsibleSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
            this.collapsibleSplitter.ControlToHide = this.nodePanel;
            this.collapsibleSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.collapsibleSplitter.ExpandParentForm = false;
            this.collapsibleSplitter.Location = new System.Drawing.Point(0, 261);
            this.collapsibleSplitter.Name = "collapsibleSplitter";
            this.collapsibleSplitter.TabIndex = 1;
            this.collapsibleSplitter.TabStop = false;
            this.collapsibleSplitter.UseAnimations = true;
            this.collapsibleSplitter.VisualStyle = VisualStyles.DoubleDots;
            // 
            // TTDIndexesFormEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 462);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.formPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTDIndexesFormEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTD Index(es)";
            this.formPanel.ResumeLayout(false);
            this.indexPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).EndInit();
            this.indexNavigationLayoutPanel.ResumeLayout(false);
            this.indexNavigationLayoutPanel.PerformLayout();
            this.indexNavigationLabelPanel.ResumeLayout(false);
            this.nodePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nodeDataGridView)).EndInit();
            this.nodeNavigationLayoutPanel.ResumeLayout(false);
            this.nodeNavigationLayoutPanel.PerformLayout();
            this.nodeNavigationLabelPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }
        
        private Button closeButton;
        private Panel formPanel;
        private Panel indexPanel;
        /// <summary>
        /// Read-only and full-row-select. Its SelectedRows are what indexNodeMenu_Click reads, and
        /// its ClipboardCopyMode leaves header text out of copies.
        /// </summary>
        private DataGridView indexDataGridView;
        private TableLayoutPanel indexNavigationLayoutPanel;
        private ToolStrip indexNavigationStrip;
        private Panel indexNavigationLabelPanel;
        private Label indexSeparatorLabel;
        private Label indexNavigationLabel;
        /// <summary>
        /// Docked at the bottom between the filling index panel and the bottom-docked node panel;
        /// it collapses nodePanel, leaving the index grid the whole area.
        /// </summary>
        private CollapsibleSplitter collapsibleSplitter;
        private Panel nodePanel;
        /// <summary>
        /// Same settings as the index grid plus explicit header, cell and row-header styles, and
        /// its navigation bar is docked above it rather than below.
        /// </summary>
        private DataGridView nodeDataGridView;
        private TableLayoutPanel nodeNavigationLayoutPanel;
        private Panel nodeNavigationLabelPanel;
        private Label nodeNavigationLabel;
        private Label nodeSeparatorLabel;
        private ToolStrip nodeNavigationStrip;

        #endregion

        #region Initialization

        /// <summary>
        /// Creates the objects that the navigators and labels bind to. Each one wraps a delegate
        /// that runs when a binding reads the value or ResetProperty is called, not here, so the
        /// navigator fields may still be null at this point. They must be set before
        /// InitializeBindings runs.
        /// </summary>
        private void InitializePropertyNotifications()
        {
            // Paging is enabled only while the client is registered; the check is repeated at each
            // ResetProperty after a page arrives.
            indexNavigationEnabled_ = new ConditionalPropertyChanged
            (
                delegate
                {
                    return userRegistered_;
                }
            );

            indexNavigationInfo_ = new GeneratorPropertyChanged<String>
            (
                delegate
                {
                    // Three label forms: no results, records only for unregistered clients, or
                    // records plus pages. For example, PageStart 51, PageEnd 100, TotalCount 120,
                    // PageIndex 2 and PageCount 3 give "Index(es): 51 - 100 / 120 record(s); 2 / 3
                    // page(s)."
                    if (indexDataNavigator_.NavigationSettings.TotalCount < 1)
                        return String.Format("{0}: {1}", indexName_, "No results");
                    else if (!userRegistered_)
                    {
                        // The name is passed last, so it is {3} here and {5} in the registered
                        // form; adding an argument means renumbering the placeholders.
                        return String.Format("{3}: {0} - {1} / {2} record(s).",
                                             indexDataNavigator_.NavigationInfo.PageStart,
                                             indexDataNavigator_.NavigationInfo.PageEnd,
                                             indexDataNavigator_.NavigationSettings.TotalCount,
                                             indexName_);
                    }
                    else
                        return String.Format("{5}: {0} - {1} / {2} record(s); {3} / {4} page(s).",
                                             indexDataNavigator_.NavigationInfo.PageStart,
                                             indexDataNavigator_.NavigationInfo.PageEnd,
                                             indexDataNavigator_.NavigationSettings.TotalCount,
                                             indexDataNavigator_.NavigationInfo.PageIndex,
                                             indexDataNavigator_.NavigationInfo.PageCount,
                                             indexName_);
                }
            );

            // Mirror of the index notifiers for the lower grid, reading nodeDataNavigator_ and
            // nodeName_.
            nodeNavigationEnabled_ = new ConditionalPropertyChanged
            (
                delegate
                {
                    return userRegistered_;
                }
            );

            nodeNavigationInfo_ = new GeneratorPropertyChanged<String>
            (
                delegate
                {
                    // Any count below one, including a negative one stored by the node callback,
                    // shows "Node(s): No results".
                    if (nodeDataNavigator_.NavigationSettings.TotalCount < 1)
                        return String.Format("{0}: {1}", nodeName_, "No results");
                    else if (!userRegistered_)
                    {
                        return String.Format("{3}: {0} - {1} / {2} record(s).",
                                             nodeDataNavigator_.NavigationInfo.PageStart,
                                             nodeDataNavigator_.NavigationInfo.PageEnd,
                                             nodeDataNavigator_.NavigationSettings.TotalCount,
                                             nodeName_);
                    }
                    else
                        return String.Format("{5}: {0} - {1} / {2} record(s); {3} / {4} page(s).",
                                             nodeDataNavigator_.NavigationInfo.PageStart,
                                             nodeDataNavigator_.NavigationInfo.PageEnd,
                                             nodeDataNavigator_.NavigationSettings.TotalCount,
                                             nodeDataNavigator_.NavigationInfo.PageIndex,
                                             nodeDataNavigator_.NavigationInfo.PageCount,
                                             nodeName_);
                }
            );
        }

        /// <summary>
        /// Binds each navigator's NavigationEnabled and each label's Text to the notifier
        /// properties. Add reads the current value at once, so both the navigators from
        /// InitializeNavigationControls and the notifiers must already exist.
        /// </summary>
        private void InitializeBindings()
        {
            indexDataNavigator_.DataBindings.Add("NavigationEnabled", indexNavigationEnabled_, indexNavigationEnabled_.PropertyName);
            indexNavigationLabel.DataBindings.Add("Text", indexNavigationInfo_, indexNavigationInfo_.PropertyName);

            nodeDataNavigator_.DataBindings.Add("NavigationEnabled", nodeNavigationEnabled_, nodeNavigationEnabled_.PropertyName);
            nodeNavigationLabel.DataBindings.Add("Text", nodeNavigationInfo_, nodeNavigationInfo_.PropertyName);
        }

        /// <summary>
        /// The menu items are created before the arrays that hold them. The Build methods read
        /// these fields, so swapping the two blocks would put nulls into the arrays.
        /// </summary>
        private void InitializeContextMenuItems()
        {
            // Context Menu Items
            indexCopyMenuItem_ = Methods.CreateMenuItem("Copy", new EventHandler(this.indexCopyMenu_Click));
            // The same instance sits in both index arrays, so the text change in the second
            // constructor reaches the short menu and the full menu.
            indexNodeMenuItem_ = Methods.CreateMenuItem("Retrieve Node(s)", new EventHandler(this.indexNodeMenu_Click));
            indexSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", new EventHandler(this.indexSelectAllMenu_Click));
            nodeCopyMenuItem_ = Methods.CreateMenuItem("Copy", new EventHandler(this.nodeCopyMenu_Click));
            nodeSelectAllMenuItem_ = Methods.CreateMenuItem("Select All", new EventHandler(this.nodeSelectAllMenu_Click));

            // Each short and full pair differs only by Select All; Methods.ShowCellContextMenu
            // receives both and chooses per click.
            indexMenuItems_ = BuildIndexMenuItems();
            fullIndexMenuItems_ = BuildFullIndexMenuItems();
            nodeMenuItems_ = BuildNodeMenuItems();
            fullNodeMenuItems_ = BuildFullNodeMenuItems();
        }

        /// <summary>
        /// The navigators are created in code and hosted in the designer's ToolStrips. Their own
        /// text is hidden because the labels beside them carry the bound status text. The
        /// Navigation handlers attached here do all data retrieval after the first index page.
        /// </summary>
        private void InitializeNavigationControls()
        {
            nodeDataNavigator_ = new ToolStripNavigator();
            nodeDataNavigator_.NavigationTextVisible = false;
            nodeDataNavigator_.Navigation += new EventHandler<NavigationEventArgs>(this.nodeDataNavigator_Navigation);
            nodeNavigationStrip.Items.AddRange(BuildNodeNavigationControls());                   

            indexDataNavigator_ = new ToolStripNavigator();
            indexDataNavigator_.NavigationTextVisible = false;
            indexDataNavigator_.Navigation += new EventHandler<NavigationEventArgs>(this.indexDataNavigator_Navigation);
            indexNavigationStrip.Items.AddRange(BuildIndexNavigationControls());                        
        }

        private ToolStripItem[] BuildIndexMenuItems()
        {
            return new ToolStripItem[] 
            {
                indexNodeMenuItem_,
                new ToolStripSeparator(),
                indexCopyMenuItem_
            };
        }

        private ToolStripItem[] BuildFullIndexMenuItems()
        {
            return new ToolStripItem[] 
            {
                indexNodeMenuItem_,
                new ToolStripSeparator(),
                indexCopyMenuItem_,
                new ToolStripSeparator(),
                indexSelectAllMenuItem_
            };
        }

        private ToolStripItem[] BuildNodeMenuItems()
        {            
            return new ToolStripItem[] 
            { 
                nodeCopyMenuItem_
            };
        }

        private ToolStripItem[] BuildFullNodeMenuItems()
        {
            return new ToolStripItem[] 
            { 
                nodeCopyMenuItem_, 
                new ToolStripSeparator(), 
                nodeSelectAllMenuItem_ 
            };
        }        

        /// <summary>
        /// Wraps the navigator control in a ToolStripItem so it can be added to a ToolStrip's
        /// Items; BuildIndexNavigationControls does the same for the index strip.
        /// </summary>
        private ToolStripItem[] BuildNodeNavigationControls()
        {
            return new ToolStripItem[] 
            { 
                new ToolStripGenericHost<ToolStripNavigator>(nodeDataNavigator_)
            };
        }

        private ToolStripItem[] BuildIndexNavigationControls()
        {
            return new ToolStripItem[] 
            { 
                new ToolStripGenericHost<ToolStripNavigator>(indexDataNavigator_) 
            };
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Instantiates an new instance of <see cref="TTDIndexesFormEx" /> with the specified
        /// parameter(s).
        /// </summary>
        /// <param name="connectionID">proxy connection identifier
        /// </param>
        /// <param name="userRegisterd">client registration status</param>
        /// <param name="topologySource">topology identifiers</param>
        /// <param name="navigation">paging/navigation manager</param>
        /// <param name="indexOrdering">Index column ordering manager</param>
        /// <param name="indexNodeOrdering">Node column ordering manager</param>
        internal TTDIndexesFormEx(Guid connectionID, Boolean userRegisterd, IEnumerable<Guid> topologySource,
                                    INavigationAdapter navigation, IOrderingAdapter indexOrdering, IOrderingAdapter indexNodeOrdering)
        {
            // Order matters: the menu Build methods need the menu item fields, and
            // InitializeBindings needs both the notifiers and the navigators.
            InitializeComponent();
            InitializePropertyNotifications();
            InitializeContextMenuItems();
            InitializeNavigationControls();
            InitializeBindings();

            connectionID_ = connectionID;
            userRegistered_ = userRegisterd;
            // ToArray copies the sequence once, so later changes to topologySource do not reach
            // page requests; a null topologySource makes ToArray throw ArgumentNullException.
            topologyIdentifiers_ = topologySource.ToArray();
            navigation_ = navigation;
            indexOrdering_ = indexOrdering;
            indexNodeOrdering_ = indexNodeOrdering;            
        }

        /// <summary>
        /// A split view of other data: the upper grid retrieves its rows with indexMethod and the
        /// lower one the rows of the selected upper rows with nodeMethod; a null column header is
        /// a hidden column.
        /// </summary>
        internal TTDIndexesFormEx(Guid connectionID, Boolean userRegisterd, IEnumerable<Guid> topologySource,
                                    INavigationAdapter navigation, IOrderingAdapter indexOrdering, IOrderingAdapter indexNodeOrdering,
                                    String indexName, Action<Control, String, Guid, String, Guid[], Int32, Int32, Int32, Boolean, Action<Int32, IEnumerable<Object[]>>> indexMethod, String[] indexColumns,
                                    String nodeName, Action<Control, String, Guid, String, Guid[], Int32, Int32, Int32, Boolean, Action<Int32, IEnumerable<Object[]>>> nodeMethod, String[] nodeColumns)
            : this(connectionID, userRegisterd, topologySource, navigation, indexOrdering, indexNodeOrdering)
        {
            // The chained constructor has already built the menus, navigators and bindings with
            // the defaults. Only the names, service calls and column headers are replaced here,
            // and the Retrieve item text is patched because it was created with the default.
            indexName_ = indexName;
            nodeName_ = nodeName;
            indexMethod_ = indexMethod;
            nodeMethod_ = nodeMethod;
            indexColumns_ = indexColumns;
            nodeColumns_ = nodeColumns;

            Text = "TTD " + indexName;
            indexNodeMenuItem_.Text = "Retrieve " + nodeName;
        }

        #endregion

        #region Event Handlers

        private void closeButton_Click(Object sender, EventArgs args) { Close(); }

        /// <summary>
        /// Starts a fresh node query. Node paging is reset to the shared adapter's offset and
        /// limit, and the selected upper rows become indexIdentifiers_. Then NavigateTo(PREPARE) is
        /// called, which is the step nodeDataNavigator_Navigation tests for before it stores a new
        /// total count.
        /// </summary>
        private void indexNodeMenu_Click(Object sender, EventArgs args)
        {   
            nodeDataNavigator_.NavigationSettings.Offset = navigation_.Offset;
            nodeDataNavigator_.NavigationSettings.Limit = navigation_.Limit;
            // Reads hidden column 0 of each selected row. Guid.Parse throws FormatException when a
            // cell does not hold a Guid string, and an empty selection yields an empty array.
            indexIdentifiers_ = indexDataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();
            nodeDataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
        }

        private void indexCopyMenu_Click(Object sender, EventArgs args)
        { Methods.CopyClipboardContent(indexDataGridView); }

        private void indexSelectAllMenu_Click(Object sender, EventArgs args)
        { indexDataGridView.SelectAll(); }

        private void nodeCopyMenu_Click(Object sender, EventArgs args)
        { Methods.CopyClipboardContent(nodeDataGridView); }

        private void nodeSelectAllMenu_Click(Object sender, EventArgs args)
        { nodeDataGridView.SelectAll(); }

        /// <summary>
        /// Queues nodeMethod_ through BeginInvoke with the stored index Guids and this page's
        /// position and size. The service gets the ordering column number plus one (with the
        /// default columns, grid column 3, CS, is sent as 4), while the later local Sort uses the
        /// unshifted number.
        /// </summary>
        private void nodeDataNavigator_Navigation(Object sender, NavigationEventArgs args)
        { BeginInvoke(nodeMethod_, this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, indexIdentifiers_, args.Position, args.PageSize, indexNodeOrdering_.ColumnNumber + 1, indexNodeOrdering_.ServerDescending, new Action<Int32, IEnumerable<Object[]>>((totalCount, dataCollection) => 
            {
                // Rows are cleared in every case, so an empty result leaves no stale rows from the
                // previous query.
                nodeDataGridView.Rows.Clear();

                // Only the PREPARE step, started from the Retrieve menu item, stores a new total
                // count and re-prepares paging; page moves keep the count already set.
                if (args.Step == NavigationStep.PREPARE)
                {
                    nodeDataNavigator_.NavigationSettings.TotalCount = totalCount;
                    nodeDataNavigator_.NavigationManager.PrepareNavigation();
                }

                // For a zero or negative count the columns are removed as well, the count is
                // stored even on page moves, and the warning caption joins both names, for example
                // "Index(es) Node(s)".
                if (totalCount < 1)
                {
                    nodeDataGridView.Columns.Clear();
                    nodeDataNavigator_.NavigationSettings.TotalCount = totalCount;
                    MessageBox.Show(this, "There are no result records.", indexName_ + " " + nodeName_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    var headerStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font(Font, FontStyle.Bold) };

                    // Node DataGridView Columns
                    nodeDataGridView.TopLeftHeaderCell.Value = "Row";
                    nodeDataGridView.TopLeftHeaderCell.Style = headerStyle;
                    // One column per header must match the length of each values array from the
                    // service.
                    Methods.SetColumns(nodeDataGridView, nodeColumns_, headerStyle);

                    // Node DataGridView Row(s)
                    dataCollection.ForEach(1, (index, values) => nodeDataGridView.Rows.Add(values));
                    // Sorts only the rows of the received page, by the same column and the local
                    // direction flag; rows on other pages are unaffected.
                    nodeDataGridView.Sort(nodeDataGridView.Columns[indexNodeOrdering_.ColumnNumber], indexNodeOrdering_.LocalDescending ? ListSortDirection.Descending : ListSortDirection.Ascending);
                }

                // Makes the bindings re-read the label text and enabled state from the navigator
                // values that were just updated.
                nodeNavigationInfo_.ResetProperty();
                nodeNavigationEnabled_.ResetProperty();
            }));
        }

        /// <summary>
        /// Same pattern for the upper grid, using topologyIdentifiers_. Its callback is
        /// fillIndexDataGridView, which does not store totalCount, so the count set in AddContent
        /// remains in force for index paging.
        /// </summary>
        private void indexDataNavigator_Navigation(Object sender, NavigationEventArgs args)
        { BeginInvoke(indexMethod_, this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologyIdentifiers_, args.Position, args.PageSize, indexOrdering_.ColumnNumber + 1, indexOrdering_.ServerDescending, new Action<Int32, IEnumerable<Object[]>>(fillIndexDataGridView)); }

        /// <summary>
        /// Passes the navigator's PageStart along with the zero-based row index to
        /// Methods.DrawRowIndex, which paints after each row; nodeDataGridView_RowPostPaint does
        /// the same with the node navigator.
        /// </summary>
        private void indexDataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        { Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, indexDataNavigator_.NavigationInfo.PageStart); }

        /// <summary>
        /// Passes both the short and the full index menu; Methods.ShowCellContextMenu decides from
        /// the button and cell whether to show one, and which.
        /// </summary>
        private void indexDataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        { Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, indexMenuItems_, fullIndexMenuItems_); }

        /// <summary>
        /// Header clicks go to Methods.SortColumn with indexOrdering_, whose column number and
        /// descending flags are then read by the next index request and by the local sort.
        /// </summary>
        private void indexDataGridView_ColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        { Methods.SortColumn(sender as DataGridView, indexOrdering_, args.ColumnIndex); }

        private void nodeDataGridView_RowPostPaint(Object sender, DataGridViewRowPostPaintEventArgs args)
        { Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, nodeDataNavigator_.NavigationInfo.PageStart); }

        private void nodeDataGridView_CellMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        { Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, nodeMenuItems_, fullNodeMenuItems_); }    

        private void nodeDataGridView_ColumnHeaderMouseClick(Object sender, DataGridViewCellMouseEventArgs args)
        { Methods.SortColumn(sender as DataGridView, indexNodeOrdering_, args.ColumnIndex); }

        #endregion

        #region Private Methods        

        /// <summary>
        /// Rebuilds the upper grid from one page. Columns are set from indexColumns_ on every call,
        /// rows are added in the order received, and then they are sorted locally by
        /// indexOrdering_. The totalCount argument is not read here; the index count comes only
        /// from AddContent.
        /// </summary>
        private void fillIndexDataGridView(Int32 totalCount, IEnumerable<Object[]> dataCollection)
        {
            indexDataGridView.Rows.Clear();            

            var headerStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new Font(Font, FontStyle.Bold) };

            // Index DataGridView Columns
            indexDataGridView.TopLeftHeaderCell.Value = "Row";
            indexDataGridView.TopLeftHeaderCell.Style = headerStyle;
            // One column per header must match the length of each index values array. Column 0
            // is hidden and is read back as the Guid in indexNodeMenu_Click.
            Methods.SetColumns(indexDataGridView, indexColumns_, headerStyle);

            // Index DataGridView Row(s)
            dataCollection.ForEach(1, (index, values) => indexDataGridView.Rows.Add(values));
            indexDataGridView.Sort(indexDataGridView.Columns[indexOrdering_.ColumnNumber], indexOrdering_.LocalDescending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            
            // Makes the bindings re-read the index label and enabled state once the new page is in
            // the grid.
            indexNavigationInfo_.ResetProperty();
            indexNavigationEnabled_.ResetProperty();
        }
        
        #endregion

        #region Public API

        /// <summary>
        /// Public entry for the first index page, which the caller has already fetched. It copies
        /// offset and limit from the shared navigation adapter, records the total count, prepares
        /// paging and then fills the grid. Later pages are requested through
        /// indexDataNavigator_Navigation.
        /// </summary>
        public void AddContent(Int32 totalCount, IEnumerable<Object[]> dataCollection)
        {
            indexDataNavigator_.NavigationSettings.Offset = navigation_.Offset;
            indexDataNavigator_.NavigationSettings.Limit = navigation_.Limit;
            indexDataNavigator_.NavigationSettings.TotalCount = totalCount;
            indexDataNavigator_.NavigationManager.PrepareNavigation();
            fillIndexDataGridView(totalCount, dataCollection);
        }        

        #endregion
    }
}
