/*
 * Edits a condition query as a tree inside a dialog. The constructor turns the given
 * ConditionElement into TreeNodeWrapper nodes that hold copies of its groups and conditions, and
 * Element returns the root's element afterwards. Button and menu handlers create new groups and
 * conditions and place them through AddNode, relative to currentNode_. Selecting a node in the
 * tree keeps currentNode_ on that node and shows its element in the property grid for editing.
 * Moves and deletes change both the TreeView and the parent group's nested elements, so the two
 * orders must match for MoveNode's index arithmetic to hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

namespace IXRARIO.Expert.Remote
{
    internal class TTAQueryEditorForm : Form
    {
        public TTAQueryEditorForm(ConditionElement element)
        {
            InitializeComponent();
            // The buttons exist only after InitializeComponent, so ShowSplit is set here. Each
            // button's ContextMenuStrip lists the variants, and a plain click adds the default AND
            // group or the chemical element condition.
            groupButton.ShowSplit = true;
            conditionButton.ShowSplit = true;

            // The tree is built from a copy of the query, so that Cancel leaves the query as it was.
            AddNode(null, CreateNode(element));
        }

        /// <summary>
        /// The edited query: the element of the tree's root, null for an empty tree.
        /// </summary>
        public ConditionElement Element
        {
            // Only Nodes[0] is read, so any further root node is not part of the result.
            get { return treeView.Nodes.Count > 0 ? GetNodeWrapper(treeView.Nodes[0]).WrappedElement : null; }
        }

        /// <summary>
        /// Works recursively. A group becomes a new ConditionGroupNodeWrapper, and each nested
        /// element is converted and then attached through Add2ConditionGroupNode. For example, an
        /// AND group holding conditions a and b becomes an AND node with copies of a and b as its
        /// children. Any other non-null element must be a ConditionOperationInfo, or the cast
        /// throws. Null yields null, which AddNode ignores, leaving the tree empty.
        /// </summary>
        private TreeNode CreateNode(ConditionElement element)
        {
            ConditionGroupInfo group = element as ConditionGroupInfo;

            if (group == null)
                return element == null ? null : new ConditionNodeWrapper(((ConditionOperationInfo)element).Copy());

            // The group info starts with only the source's GroupLogic and no nested elements.
            // Children reach it only through Add2ConditionGroupNode, so the source group's list is
            // never touched.
            TreeNode node = new ConditionGroupNodeWrapper(new ConditionGroupInfo { GroupLogic = group.GroupLogic });

            foreach (ConditionElement nested in group.GetNestedElements())
                Add2ConditionGroupNode(node, CreateNode(nested));
            return node;
        }

        /// <summary>
        /// Moves the selected node one place within its group, in the tree and in the group's
        /// nested elements; at the first or last place nothing moves.
        /// </summary>
        private void MoveNode(int step)
        {
            TreeNode node = treeView.SelectedNode;

            // With no selection, nothing moves.
            if (Object.ReferenceEquals(node, null)) return;

            TreeNode parent = node.Parent;
            TreeNodeCollection nodes = Object.ReferenceEquals(parent, null) ? treeView.Nodes : parent.Nodes;
            // For example, a node at index 2 with step -1 targets index 1.
            int index = node.Index + step;

            if (index < 0 || index >= nodes.Count) return;

            // Removing and then inserting also covers moving down: with [A, B, C], A at 0 and step
            // 1 gives [B, C] and then [B, A, C].
            nodes.RemoveAt(node.Index);
            nodes.Insert(index, node);

            // Root nodes have no group, so only the tree order changes for them.
            if (!Object.ReferenceEquals(parent, null))
            {
                ConditionGroupInfo group = ((ConditionGroupNodeWrapper)parent).WrappedInfo;
                // index - step is the node's old index, 2 in the example above. The nested list is
                // shifted the same way as the tree.
                group.RemoveNestedElementAt(index - step);
                group.InsertNestedElement(index, GetNodeWrapper(node).WrappedElement);
            }

            // Reselects the node, because removing it from the collection can move the selection
            // elsewhere.
            treeView.SelectedNode = node;
        }

        private void AddCondition(ConditionOperationInfo condition)
        {
            AddNode(new ConditionNodeWrapper(condition));
        }

        private void AddNode(TreeNode node)
        {
            // New items are placed relative to the last selected or added node.
            AddNode(currentNode_, node);
            // Selecting the new node raises AfterSelect, which makes it currentNode_ and shows it
            // in the grid.
            this.treeView.SelectedNode = node;
        }

        private void AddNode(TreeNode parentNode, TreeNode node)
        {
            if (Object.ReferenceEquals(node, null)) return;

            // If the parent is a condition, the new node joins that condition's group. If the
            // parent is a group, the new node is nested inside it. Otherwise, including a null
            // parent, the new node becomes a root.
            if (IsNodeCondition(parentNode))
            {
                Add2ConditionNode(parentNode, node);
            }
            else if (IsNodeConditionGroup(parentNode))
            {
                Add2ConditionGroupNode(parentNode, node);
            }
            else
            {
                this.treeView.Nodes.Add(node);
                currentNode_ = node;
            }
        }

        private void Add2ConditionNode(TreeNode selectedNode, TreeNode node)
        {
            TreeNode groupNode = null;

            // IsTopNode is true only for the first root.
            if (IsTopNode(selectedNode))
            {
                // Clearing detaches the selected condition from the tree, so it can be moved under
                // the new AND group that becomes the single root.
                this.treeView.Nodes.Clear();
                groupNode = new AndConditionGroupNodeWrapper();

                // The group wrapper's Accept with NodeWrapperAdder is called before each child is
                // added to the tree, and the same order is kept in every add path.
                GetNodeWrapper(groupNode).Accept(new NodeWrapperAdder(), selectedNode);
                groupNode.Nodes.Add(selectedNode);

                GetNodeWrapper(groupNode).Accept(new NodeWrapperAdder(), node);
                groupNode.Nodes.Add(node);

                this.treeView.Nodes.Add(groupNode);
            } 
            else
            {
                // The new node becomes a sibling of the selected condition, inside that
                // condition's group.
                groupNode = selectedNode.Parent;
                GetNodeWrapper(groupNode).Accept(new NodeWrapperAdder(), node);
                groupNode.Nodes.Add(node);
            }

            groupNode.Expand();
        }

        private void Add2ConditionGroupNode(TreeNode selectedNode, TreeNode node)
        {
            // The visitor runs before the tree change, matching the order used in
            // Add2ConditionNode.
            GetNodeWrapper(selectedNode).Accept(new NodeWrapperAdder(), node);

            selectedNode.Nodes.Add(node);
            selectedNode.Expand();
        }

        private void SetNodeProperties(TreeNode node)
        {
            if (Object.ReferenceEquals(node, null))
            {
                currentNode_ = null;
                this.propertyGrid.SelectedObject = null;
            }
            else
            {
                currentNode_ = node;
                // The grid edits the wrapped element itself, so changes made there show up in what
                // Element returns.
                this.propertyGrid.SelectedObject = GetNodeWrapper(node).WrappedElement;
            }
        }

        private bool IsNodeCondition(TreeNode node)
        {
            if (Object.ReferenceEquals(node, null)) return false;

            // Only the four operation categories count as conditions. Groups and any other
            // category return false.
            switch (GetNodeWrapper(node).WrappedElement.GetElementCategory())
            {
                case ConditionElementCategory.BOOLEAN_OPERATION:
                case ConditionElementCategory.INTEGER_OPERATION:
                case ConditionElementCategory.DOUBLE_OPERATION:
                case ConditionElementCategory.STRING_OPERATION:
                    return true;
                default:
                    break;
            }
            return false;
        }

        private bool IsNodeConditionGroup(TreeNode node)
        {
            if (Object.ReferenceEquals(node, null)) return false;
            // Groups are recognised only by the OPERATION_GROUP category.
            return IsConditionGroup(node, ConditionElementCategory.OPERATION_GROUP);
        }

        private bool IsConditionGroup(TreeNode node, ConditionElementCategory category)
        {
            if (Object.ReferenceEquals(node, null)) return false;
            return GetNodeWrapper(node).WrappedElement.GetElementCategory().Equals(category);
        }

        private bool IsTopNode(TreeNode node)
        {
            if (Object.ReferenceEquals(node, null)) return false;
            // Index < 1 and Level < 1 together hold only for Nodes[0] of the tree.
            return node.Index < 1 && node.Level < 1;
        }

        private TreeNodeWrapper GetNodeWrapper(TreeNode node)
        {
            if (Object.ReferenceEquals(node, null)) return null;
            // Returns null for a node that is not a TreeNodeWrapper. Callers such as
            // IsNodeCondition read WrappedElement without a check, so every node in the tree is a
            // wrapper.
            return node as TreeNodeWrapper;
        }      

        /// <summary>
        /// The anchor for new items. It is set by selection, by adding a root and by
        /// SetNodeProperties, and is null when nothing is selected.
        /// </summary>
        private TreeNode currentNode_ = null;

        #region WinForm generated components
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
               
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the two context menu strips created with it in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private TableLayoutPanel overarchingTableLayoutPanel;
        private TableLayoutPanel navigationButtonsTableLayoutPanel;
        private Button moveUpButton;
        private Button deleteButton;
        private Button moveDownButton;
        private Label propertiesLabel;
        private PropertyGrid propertyGrid;
        private TreeView treeView;
        private Label treeViewLabel;
        private TableLayoutPanel nodeControlPanel;
        /// <summary>
        /// The SplitButton's ContextMenuStrip is groupMenuStrip, which offers the AND, OR, NOT AND
        /// and NOT OR groups.
        /// </summary>
        private SplitButton groupButton;
        /// <summary>
        /// Its ContextMenuStrip is conditionMenuStrip, which offers the condition kinds handled
        /// below.
        /// </summary>
        private SplitButton conditionButton;
        private TableLayoutPanel okCancelPanel;
        private Button acceptButton;
        private Button cancelButton;

        private ContextMenuStrip groupMenuStrip;
        private ToolStripMenuItem andMenuItem;
        private ToolStripMenuItem orMenuItem;
        private ToolStripMenuItem notAndMenuItem;

        private ContextMenuStrip conditionMenuStrip;
        private ToolStripMenuItem elementMenuItem;
        private ToolStripMenuItem oxidationMenuItem;
        private ToolStripMenuItem coordNumberMenuItem;
        private ToolStripMenuItem coordFigureMenuItem;
        private ToolStripSeparator groupSeparator;
        private ToolStripMenuItem notOrMenuItem;
        private ToolStripSeparator conditionSeparator1;
        private ToolStripMenuItem coordPolyhedraMenuItem;
        private ToolStripSeparator conditionSeparator2;
        private ToolStripMenuItem rsdMenuItem;
        private ToolStripMenuItem diversityMenuItem;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTAQueryEditorForm));
            this.overarchingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.navigationButtonsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.propertiesLabel = new System.Windows.Forms.Label();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.treeView = new System.Windows.Forms.TreeView();
            this.treeViewLabel = new System.Windows.Forms.Label();
            this.nodeControlPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupButton = new SplitButton();
            this.groupMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.andMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.notAndMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notOrMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conditionButton = new SplitButton();
            this.conditionMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.elementMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oxidationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coordNumberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.coordFigureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conditionSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.coordPolyhedraMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.conditionSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.rsdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diversityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.okCancelPanel = new System.Windows.Forms.TableLayoutPanel();
            this.acceptButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.overarchingTableLayoutPanel.SuspendLayout();
            this.navigationButtonsTableLayoutPanel.SuspendLayout();
            this.nodeControlPanel.SuspendLayout();
            this.groupMenuStrip.SuspendLayout();
            this.conditionMenuStrip.SuspendLayout();
            this.okCancelPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // overarchingTableLayoutPanel
            //
            this.overarchingTableLayoutPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.overarchingTableLayoutPanel.ColumnCount = 3;
            this.overarchingTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.overarchingTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.overarchingTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.overarchingTableLayoutPanel.Controls.Add(this.navigationButtonsTableLayoutPanel, 1, 1);
            this.overarchingTableLayoutPanel.Controls.Add(this.propertiesLabel, 2, 0);
            this.overarchingTableLayoutPanel.Controls.Add(this.propertyGrid, 2, 1);
            this.overarchingTableLayoutPanel.Controls.Add(this.treeView, 0, 1);
            this.overarchingTableLayoutPanel.Controls.Add(this.treeViewLabel, 0, 0);
            this.overarchingTableLayoutPanel.Controls.Add(this.nodeControlPanel, 0, 2);
            this.overarchingTableLayoutPanel.Controls.Add(this.okCancelPanel, 2, 3);
            this.overarchingTableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.overarchingTableLayoutPanel.Name = "overarchingTableLayoutPanel";
            this.overarchingTableLayoutPanel.RowCount = 4;
            this.overarchingTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.overarchingTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.overarchingTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.overarchingTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.overarchingTableLayoutPanel.Size = new System.Drawing.Size(600, 358);
            this.overarchingTableLayoutPanel.TabIndex = 2;
            //
            // navigationButtonsTableLayoutPanel
            //
            this.navigationButtonsTableLayoutPanel.AutoSize = true;
            this.navigationButtonsTableLayoutPanel.ColumnCount = 1;
            this.navigationButtonsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.navigationButtonsTableLayoutPanel.Controls.Add(this.moveUpButton, 0, 0);
            this.navigationButtonsTableLayoutPanel.Controls.Add(this.deleteButton, 0, 2);
            this.navigationButtonsTableLayoutPanel.Controls.Add(this.moveDownButton, 0, 1);
            this.navigationButtonsTableLayoutPanel.Location = new System.Drawing.Point(280, 17);
            this.navigationButtonsTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 18, 3);
            this.navigationButtonsTableLayoutPanel.Name = "navigationButtonsTableLayoutPanel";
            this.navigationButtonsTableLayoutPanel.RowCount = 3;
            this.navigationButtonsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.navigationButtonsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.navigationButtonsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.navigationButtonsTableLayoutPanel.Size = new System.Drawing.Size(26, 77);
            this.navigationButtonsTableLayoutPanel.TabIndex = 3;
            //
            // moveUpButton
            //
            this.moveUpButton.Anchor = AnchorStyles.None;
            this.moveUpButton.BackgroundImageLayout = ImageLayout.Stretch;
            this.moveUpButton.Image = (System.Drawing.Image)resources.GetObject("moveUpButton.Image");
            this.moveUpButton.Location = new System.Drawing.Point(0, 0);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(26, 23);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            //
            // deleteButton
            //
            this.deleteButton.Anchor = AnchorStyles.None;
            this.deleteButton.Image = (System.Drawing.Image)resources.GetObject("deleteButton.Image");
            this.deleteButton.Location = new System.Drawing.Point(0, 54);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(26, 23);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            //
            // moveDownButton
            //
            this.moveDownButton.Anchor = AnchorStyles.None;
            this.moveDownButton.Image = (System.Drawing.Image)resources.GetObject("moveDownButton.Image");
            this.moveDownButton.Location = new System.Drawing.Point(0, 25);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 3);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(26, 23);
            this.moveDownButton.TabIndex = 1;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            //
            // propertiesLabel
            //
            this.propertiesLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.propertiesLabel.AutoSize = true;
            this.propertiesLabel.Location = new System.Drawing.Point(327, 1);
            this.propertiesLabel.Margin = new System.Windows.Forms.Padding(3, 1, 0, 0);
            this.propertiesLabel.Name = "propertiesLabel";
            this.propertiesLabel.Size = new System.Drawing.Size(57, 13);
            this.propertiesLabel.TabIndex = 4;
            this.propertiesLabel.Text = "&Properties:";
            //
            // propertyGrid
            //
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = new System.Drawing.Point(327, 17);
            this.propertyGrid.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.propertyGrid.Name = "propertyGrid";
            // The grid spans only its own row: spanning the Add buttons' AutoSize row as well gives that row the grid's height under Mono and leaves the tree no room.
            this.overarchingTableLayoutPanel.SetRowSpan(this.propertyGrid, 1);
            this.propertyGrid.Size = new System.Drawing.Size(273, 312);
            this.propertyGrid.TabIndex = 5;
            this.propertyGrid.ToolbarVisible = false;
            //
            // treeView
            //
            this.treeView.AllowDrop = true;
            this.treeView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.Indent = 19;
            this.treeView.Location = new System.Drawing.Point(0, 17);
            this.treeView.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.treeView.Name = "treeView";
            this.treeView.ShowRootLines = false;
            this.treeView.Size = new System.Drawing.Size(274, 283);
            this.treeView.TabIndex = 1;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            //
            // treeViewLabel
            //
            this.treeViewLabel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.treeViewLabel.AutoSize = true;
            this.treeViewLabel.Location = new System.Drawing.Point(0, 1);
            this.treeViewLabel.Margin = new System.Windows.Forms.Padding(0, 1, 3, 0);
            this.treeViewLabel.Name = "treeViewLabel";
            this.treeViewLabel.Size = new System.Drawing.Size(118, 13);
            this.treeViewLabel.TabIndex = 0;
            this.treeViewLabel.Text = "&Select condition to edit:";
            //
            // nodeControlPanel
            //
            this.nodeControlPanel.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.nodeControlPanel.AutoSize = true;
            this.nodeControlPanel.ColumnCount = 2;
            this.nodeControlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.nodeControlPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.nodeControlPanel.Controls.Add(this.groupButton, 0, 0);
            this.nodeControlPanel.Controls.Add(this.conditionButton, 1, 0);
            this.nodeControlPanel.Location = new System.Drawing.Point(0, 306);
            this.nodeControlPanel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.nodeControlPanel.Name = "nodeControlPanel";
            this.nodeControlPanel.RowCount = 1;
            this.nodeControlPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.nodeControlPanel.Size = new System.Drawing.Size(274, 23);
            this.nodeControlPanel.TabIndex = 2;
            //
            // groupButton
            //
            this.groupButton.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.groupButton.AutoSize = true;
            this.groupButton.ContextMenuStrip = this.groupMenuStrip;
            this.groupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.groupButton.Location = new System.Drawing.Point(0, 0);
            this.groupButton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.groupButton.Name = "groupButton";
            this.groupButton.Size = new System.Drawing.Size(134, 23);
            this.groupButton.TabIndex = 0;
            this.groupButton.Text = "Add Condition &Group";
            this.groupButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.groupButton.Click += new System.EventHandler(this.groupButton_Click);
            //
            // groupMenuStrip
            //
            this.groupMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.andMenuItem,
            this.orMenuItem,
            this.groupSeparator,
            this.notAndMenuItem,
            this.notOrMenuItem});
            this.groupMenuStrip.Name = "groupMenuStrip";
            this.groupMenuStrip.Size = new System.Drawing.Size(136, 98);
            //
            // andMenuItem
            //
            this.andMenuItem.Name = "andMenuItem";
            this.andMenuItem.Size = new System.Drawing.Size(135, 22);
            this.andMenuItem.Text = "[AND]";
            this.andMenuItem.Click += new System.EventHandler(this.andMenuItem_Click);
            //
            // orMenuItem
            //
            this.orMenuItem.Name = "orMenuItem";
            this.orMenuItem.Size = new System.Drawing.Size(135, 22);
            this.orMenuItem.Text = "[OR]";
            this.orMenuItem.Click += new System.EventHandler(this.orMenuItem_Click);
            //
            // groupSeparator
            //
            this.groupSeparator.Name = "groupSeparator";
            this.groupSeparator.Size = new System.Drawing.Size(132, 6);
            //
            // notAndMenuItem
            //
            this.notAndMenuItem.Name = "notAndMenuItem";
            this.notAndMenuItem.Size = new System.Drawing.Size(135, 22);
            this.notAndMenuItem.Text = "[NOT AND]";
            this.notAndMenuItem.Click += new System.EventHandler(this.notAndMenuItem_Click);
            //
            // notOrMenuItem
            //
            this.notOrMenuItem.Name = "notOrMenuItem";
            this.notOrMenuItem.Size = new System.Drawing.Size(135, 22);
            this.notOrMenuItem.Text = "[NOT OR]";
            this.notOrMenuItem.Click += new System.EventHandler(this.notOrMenuItem_Click);
            //
            // conditionButton
            //
            this.conditionButton.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.conditionButton.AutoSize = true;
            this.conditionButton.ContextMenuStrip = this.conditionMenuStrip;
            this.conditionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.conditionButton.Location = new System.Drawing.Point(140, 0);
            this.conditionButton.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.conditionButton.Name = "conditionButton";
            this.conditionButton.Size = new System.Drawing.Size(134, 23);
            this.conditionButton.TabIndex = 1;
            this.conditionButton.Text = "Add &Condition";
            this.conditionButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.conditionButton.Click += new System.EventHandler(this.conditionButton_Click);
            //
            // conditionMenuStrip
            //
            this.conditionMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.elementMenuItem,
            this.oxidationMenuItem,
            this.coordNumberMenuItem,
            this.coordFigureMenuItem,
            this.conditionSeparator1,
            this.coordPolyhedraMenuItem,
            this.conditionSeparator2,
            this.rsdMenuItem,
            this.diversityMenuItem});
            this.conditionMenuStrip.Name = "conditionMenuStrip";
            this.conditionMenuStrip.Size = new System.Drawing.Size(201, 170);
            //
            // elementMenuItem
            //
            this.elementMenuItem.Name = "elementMenuItem";
            this.elementMenuItem.Size = new System.Drawing.Size(200, 22);
            this.elementMenuItem.Text = "Chemical Element";
            this.elementMenuItem.Click += new System.EventHandler(this.elementMenuItem_Click);
            //
            // oxidationMenuItem
            //
            this.oxidationMenuItem.Name = "oxidationMenuItem";
            this.oxidationMenuItem.Size = new System.Drawing.Size(200, 22);
            this.oxidationMenuItem.Text = "Oxidation State";
            this.oxidationMenuItem.Click += new System.EventHandler(this.oxidationMenuItem_Click);
            //
            // coordNumberMenuItem
            //
            this.coordNumberMenuItem.Name = "coordNumberMenuItem";
            this.coordNumberMenuItem.Size = new System.Drawing.Size(200, 22);
            this.coordNumberMenuItem.Text = "Coordination Number";
            this.coordNumberMenuItem.Click += new System.EventHandler(this.coordNumberMenuItem_Click);
            //
            // coordFigureMenuItem
            //
            this.coordFigureMenuItem.Name = "coordFigureMenuItem";
            this.coordFigureMenuItem.Size = new System.Drawing.Size(200, 22);
            this.coordFigureMenuItem.Text = "Coordination Figure";
            this.coordFigureMenuItem.Click += new System.EventHandler(this.coordFigureMenuItem_Click);
            //
            // conditionSeparator1
            //
            this.conditionSeparator1.Name = "conditionSeparator1";
            this.conditionSeparator1.Size = new System.Drawing.Size(197, 6);
            //
            // coordPolyhedraMenuItem
            //
            this.coordPolyhedraMenuItem.Name = "coordPolyhedraMenuItem";
            this.coordPolyhedraMenuItem.Size = new System.Drawing.Size(200, 22);
            this.coordPolyhedraMenuItem.Text = "Coordination Polyhedra";
            this.coordPolyhedraMenuItem.Click += new System.EventHandler(this.coordPolyhedraMenuItem_Click);
            //
            // conditionSeparator2
            //
            this.conditionSeparator2.Name = "conditionSeparator2";
            this.conditionSeparator2.Size = new System.Drawing.Size(197, 6);
            //
            // rsdMenuItem
            //
            this.rsdMenuItem.Name = "rsdMenuItem";
            this.rsdMenuItem.Size = new System.Drawing.Size(200, 22);
            this.rsdMenuItem.Text = "Rsd";
            this.rsdMenuItem.Click += new System.EventHandler(this.rsdMenuItem_Click);
            //
            // diversityMenuItem
            //
            this.diversityMenuItem.Name = "diversityMenuItem";
            this.diversityMenuItem.Size = new System.Drawing.Size(200, 22);
            this.diversityMenuItem.Text = "Diversity";
            this.diversityMenuItem.Click += new System.EventHandler(this.diversityMenuItem_Click);
            //
            // okCancelPanel
            //
            this.okCancelPanel.Anchor = AnchorStyles.Right;
            this.okCancelPanel.AutoSize = true;
            this.okCancelPanel.ColumnCount = 2;
            this.okCancelPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.okCancelPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.okCancelPanel.Controls.Add(this.acceptButton, 0, 0);
            this.okCancelPanel.Controls.Add(this.cancelButton, 1, 0);
            this.okCancelPanel.Location = new System.Drawing.Point(438, 335);
            this.okCancelPanel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.okCancelPanel.Name = "okCancelPanel";
            this.okCancelPanel.RowCount = 1;
            this.okCancelPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.okCancelPanel.Size = new System.Drawing.Size(162, 23);
            this.okCancelPanel.TabIndex = 6;
            //
            // acceptButton
            //
            this.acceptButton.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.acceptButton.AutoSize = true;
            this.acceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptButton.Location = new System.Drawing.Point(0, 0);
            this.acceptButton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.acceptButton.Name = "acceptButton";
            this.acceptButton.Size = new System.Drawing.Size(78, 23);
            this.acceptButton.TabIndex = 0;
            this.acceptButton.Text = "OK";
            //
            // cancelButton
            //
            this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.cancelButton.AutoSize = true;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(84, 0);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(78, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            //
            // TTAQueryEditorForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 382);
            this.Controls.Add(this.overarchingTableLayoutPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 420);
            this.Name = "TTAQueryEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Query Editor";
            this.overarchingTableLayoutPanel.ResumeLayout(false);
            this.overarchingTableLayoutPanel.PerformLayout();
            this.navigationButtonsTableLayoutPanel.ResumeLayout(false);
            this.nodeControlPanel.ResumeLayout(false);
            this.nodeControlPanel.PerformLayout();
            this.groupMenuStrip.ResumeLayout(false);
            this.conditionMenuStrip.ResumeLayout(false);
            this.okCancelPanel.ResumeLayout(false);
            this.okCancelPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion      

        #region event handlers
        /// <summary>
        /// A plain click behaves like the [AND] menu item.
        /// </summary>
        private void groupButton_Click(object sender, EventArgs e)
        {
            AddNode(new AndConditionGroupNodeWrapper());
        }

        private void andMenuItem_Click(object sender, EventArgs args)
        {
            AddNode(new AndConditionGroupNodeWrapper());
        }

        private void orMenuItem_Click(object sender, EventArgs args)
        {
            AddNode(new OrConditionGroupNodeWrapper());
        }

        private void notAndMenuItem_Click(object sender, EventArgs args)
        {
            AddNode(new NotAndConditionGroupNodeWrapper());
        }

        private void notOrMenuItem_Click(object sender, EventArgs args)
        {
            AddNode(new NotOrConditionGroupNodeWrapper());
        }

        /// <summary>
        /// A plain click behaves like the Chemical Element menu item.
        /// </summary>
        private void conditionButton_Click(object sender, EventArgs args)
        {
            AddCondition(new ChemicalElementConditionInfo());
        }


        private void elementMenuItem_Click(object sender, EventArgs args)
        {
            AddCondition(new ChemicalElementConditionInfo());
        }

        private void oxidationMenuItem_Click(object sender, EventArgs args)
        {
            // Each menu condition gets a label, a category that IsNodeCondition recognises,
            // EQUAL_TO and a zero or empty starting value. The user then edits these values in the
            // property grid.
            AddCondition(new ConditionInfo<StandardRelationOperations, int>("Oxidation State", ConditionElementCategory.INTEGER_OPERATION, StandardRelationOperations.EQUAL_TO, 0));
        }

        private void coordNumberMenuItem_Click(object sender, EventArgs args)
        {
            AddCondition(new ConditionInfo<StandardRelationOperations, int>("Coordination Number", ConditionElementCategory.INTEGER_OPERATION, StandardRelationOperations.EQUAL_TO, 0));
        }

        private void coordFigureMenuItem_Click(object sender, EventArgs args)
        {
            AddCondition(new ConditionInfo<StringRelationOperations, string>("Coordination Figure", ConditionElementCategory.STRING_OPERATION, StringRelationOperations.EQUAL_TO, String.Empty));
        }

        private void coordPolyhedraMenuItem_Click(object sender, EventArgs args)
        {
            AddCondition(new ConditionInfo<StringRelationOperations, string>("Coordination Polyhedra", ConditionElementCategory.STRING_OPERATION, StringRelationOperations.EQUAL_TO, String.Empty));
        }

        private void rsdMenuItem_Click(object sender, EventArgs args)
        {
            AddCondition(new ConditionInfo<StandardRelationOperations, double>("Rsd", ConditionElementCategory.DOUBLE_OPERATION, StandardRelationOperations.EQUAL_TO, 0.0));
        }

        private void diversityMenuItem_Click(object sender, EventArgs args)
        {
            AddCondition(new ConditionInfo<StandardRelationOperations, double>("Diversity", ConditionElementCategory.DOUBLE_OPERATION, StandardRelationOperations.EQUAL_TO, 0.0));
        }

        private void moveUpButton_Click(object sender, EventArgs args)
        {
            MoveNode(-1);
        }

        private void moveDownButton_Click(object sender, EventArgs args)
        {
            MoveNode(1);
        }

        private void deleteButton_Click(object sender, EventArgs args)
        {
            TreeNode node = treeView.SelectedNode;

            if (Object.ReferenceEquals(node, null)) return;

            // The element leaves its group with the node, and the group is selected; a root
            // leaves the tree.
            TreeNode parent = node.Parent;

            // A root has no group, so only the tree node is removed in that case.
            if (!Object.ReferenceEquals(parent, null))
                ((ConditionGroupNodeWrapper)parent).WrappedInfo.RemoveNestedElement(GetNodeWrapper(node).WrappedElement);

            node.Remove();
            treeView.SelectedNode = parent;
            // Called directly so that currentNode_ and the grid follow the parent, or null after
            // deleting a root. This keeps later additions from targeting the removed node.
            SetNodeProperties(parent);
        }
               
        private void treeView_AfterSelect(object sender, TreeViewEventArgs args)
        {
            // Keeps the insertion anchor and the property grid on the node the user selected.
            currentNode_ = args.Node;
            SetNodeProperties(currentNode_);
        }                  
        #endregion
    }

    /// <summary>
    /// Every node in the editor's tree is one of these. Each holds the ConditionElement it shows,
    /// and as an IVisitable it accepts the NodeWrapperAdder used when children are added.
    /// </summary>
    internal abstract class TreeNodeWrapper : TreeNode, IVisitable
    {
        public TreeNodeWrapper(ConditionElement wrappedElement)
        {
            wrappedElement_ = wrappedElement;
        }

        public ConditionElement WrappedElement
        {
            get { return wrappedElement_; }
        }

        /// <summary>
        /// Set once by the constructor and exposed read-only through WrappedElement.
        /// </summary>
        private ConditionElement wrappedElement_ = null;
    }
}
