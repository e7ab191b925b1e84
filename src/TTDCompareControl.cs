using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using IXRARIO.Platform.Common;
using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The Compare tab. It loads a topology file into the top pane, sends it for comparison, pages
    /// the results in the grid and opens index, occurrence and relation lists for the selected
    /// rows. Menus, notifiers and the navigator exist only after Initialize.
    /// </summary>
    public class TTDCompareControl : UserControl, IUIControl
    {
        #region Attributes

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the PREPARE step's callback. Later page steps reuse it instead of sending the
        /// file again. It is cleared on Disconnect.
        /// </summary>
        Guid parentID_ = Guid.Empty;
        Guid transferID_ = Guid.Empty;
        /// <summary>
        /// Null while no file is loaded. Close and Compare are enabled only when it is set.
        /// </summary>
        string currentFilePath_ = null;

        ToolStripItem[] mainMenuItems_ = null;

        ToolStripMenuItem fileMenuItem_ = null;

        ToolStripMenuItem connectMenuItem_ = null;
        ToolStripMenuItem disconnectMenuItem_ = null;
        ToolStripMenuItem openMenuItem_ = null;
        ToolStripMenuItem closeMenuItem_ = null;
        ToolStripMenuItem exitMenuItem_ = null;

        ToolStripMenuItem toolsMenuItem_ = null;

        ToolStripMenuItem compareMenuItem_ = null;
        ToolStripMenuItem managementMenuItem_ = null;
        ToolStripMenuItem editUserMenuItem_ = null;

        ToolStripMenuItem helpMenuItem_ = null;

        ToolStripMenuItem aboutMenuItem_ = null;

        /// <summary>
        /// Both arrays hold the same item instances, and only the full one ends with Select All. A
        /// ToolStripItem belongs to one strip at a time, so showing one array takes the items from
        /// the other.
        /// </summary>
        ToolStripItem[] contextMenuItems_ = null;
        ToolStripItem[] fullContextMenuItems_ = null;

        ToolStripMenuItem copyMenuItem_ = null;
        ToolStripMenuItem indexMenuItem_ = null;
        ToolStripMenuItem relationMenuItem_ = null;
        ToolStripMenuItem occurrenceMenuItem_ = null;
        ToolStripMenuItem selectAllMenuItem_ = null;

        ToolStripItem[] statusControls_ = null;

        ToolStripStatusLabel connectInfoLabel_ = null;
        ToolStripNavigator dataNavigator_ = null;

        ConditionalPropertyChanged connectMenuEnabled_ = null;
        ConditionalPropertyChanged disconnectMenuEnabled_ = null;
        ConditionalPropertyChanged openMenuEnabled_ = null;
        ConditionalPropertyChanged closeMenuEnabled_ = null;
        ConditionalPropertyChanged compareMenuEnabled_ = null;
        ConditionalPropertyChanged managementMenuEnabled_ = null;
        ConditionalPropertyChanged indexMenuVisible_ = null;
        ConditionalPropertyChanged navigationEnabled_ = null;
        GeneratorPropertyChanged<string> connectedInfo_ = null;
        GeneratorPropertyChanged<string> navigationInfo_ = null;

        bool connected_ = false;
        Guid connectionID_ = Guid.Empty;
        string userName_ = null;
        bool userRegistered_ = false;
        #endregion

        #region Constructors/Destructors

        public TTDCompareControl(Guid parentID)
        {
            InitializeComponent();

            parentID_ = parentID;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The shared option instances created in InitializeHolders are disposed together with this
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            TTDCompareOptionsHolder.Singleton.Instance.Dispose();
            TTDCompareOrderingOptionsHolder.Singleton.Instance.Dispose();
             if (disposing && (components != null))
            {                
                 components.Dispose();
             }
             base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            topPanel = new Panel();
            richTextBox = new RichTextBox();
            topSeparatorlabel = new Label();
            dataGridViewMenuStrip = new ContextMenuStrip(components);
            copyMenuItem = new ToolStripMenuItem();
            retrieveMenuItem = new ToolStripMenuItem();
            separatorMenuItem = new ToolStripSeparator();
            selectMenuItem = new ToolStripMenuItem();
            richTextBoxMenuStrip = new ContextMenuStrip(components);
            copyToolStripMenuItem = new ToolStripMenuItem();
            dataGridView = new DataGridView();

            collapsibleSplitter = new CollapsibleSplitter();

            topPanel.SuspendLayout();
            dataGridViewMenuStrip.SuspendLayout();
            richTextBoxMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(richTextBox);
            this.topPanel.Controls.Add(topSeparatorlabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(527, 153);
            this.topPanel.TabIndex = 0;
            // 
            // richTextBox
            // 
            this.richTextBox.BorderStyle = BorderStyle.None;
            this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox.Location = new System.Drawing.Point(0, 0);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.ReadOnly = true;
            this.richTextBox.Size = new System.Drawing.Size(527, 152);
            this.richTextBox.TabIndex = 1;
            this.richTextBox.Text = "";
            this.richTextBox.WordWrap = false;
            richTextBox.Resize += new EventHandler(richTextBox_Resize); 
            
            this.topSeparatorlabel.BorderStyle = BorderStyle.FixedSingle;
            this.topSeparatorlabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.topSeparatorlabel.Location = new System.Drawing.Point(0, 152);
            this.topSeparatorlabel.Name = "topSeparatorlabel";
            this.topSeparatorlabel.Size = new System.Drawing.Size(527, 1);
            this.topSeparatorlabel.TabIndex = 0;

            // 
            // dataGridViewMenuStrip
            // 
            this.dataGridViewMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.copyMenuItem,
                this.retrieveMenuItem,
                this.separatorMenuItem,
                this.selectMenuItem});
            this.dataGridViewMenuStrip.Name = "contextMenuStrip";
            this.dataGridViewMenuStrip.Size = new System.Drawing.Size(192, 76);            
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Size = new System.Drawing.Size(191, 22);
            this.copyMenuItem.Text = "Copy topology(ies)";
            
            //
            // retrieveMenuItem
            //
            this.retrieveMenuItem.Name = "retrieveMenuItem";
            this.retrieveMenuItem.Size = new System.Drawing.Size(191, 22);
            this.retrieveMenuItem.Text = "Retrieve occurrence(s)";
            //
            // separatorMenuItem
            //
            this.separatorMenuItem.Name = "separatorMenuItem";
            this.separatorMenuItem.Size = new System.Drawing.Size(188, 6);
            
            // 
            // selectMenuItem
            // 
            this.selectMenuItem.Name = "selectMenuItem";
            this.selectMenuItem.Size = new System.Drawing.Size(191, 22);
            this.selectMenuItem.Text = "Select All";

            // 
            // richTextBoxMenuStrip
            // 
            this.richTextBoxMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.richTextBoxMenuStrip.Name = "richTextBoxMenuStrip";
            this.richTextBoxMenuStrip.Size = new System.Drawing.Size(103, 26);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "Copy";

            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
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
            this.dataGridView.Location = new System.Drawing.Point(0, 161);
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
            this.dataGridView.Size = new System.Drawing.Size(527, 234);
            this.dataGridView.TabIndex = 2;
            Methods.KeepSelectionOnRightClick(this.dataGridView);
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dataGridView_CellMouseClick);
            this.dataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dataGridView_ColumnHeaderMouseClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(dataGridView_RowPostPaint);

            // 
            // collapsibleSplitter
            // 
            collapsibleSplitter.AnimationDelay = 20;
            collapsibleSplitter.AnimationStep = 20;
            collapsibleSplitter.BorderStyle3D = Border3DStyle.Flat;
            collapsibleSplitter.ControlToHide = topPanel;
            collapsibleSplitter.Dock = DockStyle.Top;
            collapsibleSplitter.ExpandParentForm = false;
            collapsibleSplitter.Location = new Point(0, 153);
            collapsibleSplitter.Name = "collapsibleSplitter";
            collapsibleSplitter.TabIndex = 1;
            collapsibleSplitter.TabStop = false;
            collapsibleSplitter.UseAnimations = true;
            collapsibleSplitter.VisualStyle = VisualStyles.DoubleDots;
            // 
            // TTDCompareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            Controls.Add(dataGridView);
            Controls.Add(collapsibleSplitter);
            Controls.Add(topPanel);

            this.Name = "TTDCompareControl";
            this.Size = new System.Drawing.Size(527, 395);
            topPanel.ResumeLayout(false);
            dataGridViewMenuStrip.ResumeLayout(false);
            richTextBoxMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #endregion

        #region Infrastructure

        /// <summary>
        /// Each notifier reads its predicate again only on ResetProperty. Any change to connected_,
        /// currentFilePath_ or userRegistered_ must reset every notifier that reads it.
        /// </summary>
        private void InitializePropertyNotifications()
        {
            connectMenuEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return !connected_;
            });

            disconnectMenuEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return connected_;
            });

            openMenuEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return connected_;
            });

            closeMenuEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return connected_ && !string.IsNullOrEmpty(currentFilePath_);
            });

            compareMenuEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return connected_ && !string.IsNullOrEmpty(currentFilePath_);                
            });

            managementMenuEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return connected_ && userRegistered_;
            });

            indexMenuVisible_ = new ConditionalPropertyChanged(() =>
            {
                return connected_ && userRegistered_;
            });            

            navigationEnabled_ = new ConditionalPropertyChanged(() =>
            {
                return connected_ && userRegistered_;
            });

            connectedInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
                return connected_ ? "Connected" : "Disconnected";
            });

            // Reads dataNavigator_, so it must not be evaluated before InitializeStatusControls
            // has set it.
            navigationInfo_ = new GeneratorPropertyChanged<string>(() =>
            {
                // With PageStart 1, PageEnd 50 and 120 records, this shows "1 - 50 / 120
                // record(s)." A registered user also sees the pages, for example "; 1 / 3
                // page(s).".
                if (dataNavigator_.NavigationSettings.TotalCount < 1)
                    return "No results";
                else if (!userRegistered_)
                {
                    return string.Format("{0} - {1} / {2} record(s).",
                        dataNavigator_.NavigationInfo.PageStart,
                        dataNavigator_.NavigationInfo.PageEnd,
                        dataNavigator_.NavigationSettings.TotalCount);
                }
                else
                    return string.Format("{0} - {1} / {2} record(s); {3} / {4} page(s).",
                        dataNavigator_.NavigationInfo.PageStart,
                        dataNavigator_.NavigationInfo.PageEnd,
                        dataNavigator_.NavigationSettings.TotalCount,
                        dataNavigator_.NavigationInfo.PageIndex,
                        dataNavigator_.NavigationInfo.PageCount);                
            });
        }

        /// <summary>
        /// The order matters: state and notifiers first, then the caption that reads connected_,
        /// then the grid cleanup that depends on it.
        /// </summary>
        public bool Connected
        {
            set
            {
                SetConnected(value);
                UpdateMainCaption();
                UpdateDataGridView();                
            }
            get
            {
                return connected_;
            }
        }

        private void SetConnected(bool value)
        {
            connected_ = value;

            connectMenuEnabled_.ResetProperty();
            disconnectMenuEnabled_.ResetProperty();            

            openMenuEnabled_.ResetProperty();
            closeMenuEnabled_.ResetProperty();
            compareMenuEnabled_.ResetProperty();

            managementMenuEnabled_.ResetProperty();
            indexMenuVisible_.ResetProperty();
            connectedInfo_.ResetProperty();
            navigationEnabled_.ResetProperty();
        }

        /// <summary>
        /// On disconnect the total is zeroed before navigationInfo_ is reset, so the status reads
        /// "No results". transferID_ is not touched here.
        /// </summary>
        private void UpdateDataGridView()
        {
            if (!connected_)
            {
                dataNavigator_.NavigationSettings.TotalCount = 0;
                dataGridView.Rows.Clear();
                dataGridView.Columns.Clear();
                navigationInfo_.ResetProperty();
            }
        }

        public object UserInfo
        {
            set
            {
                SetUserInfo(value);
                UpdateMainCaption();
            }
            get
            {
                return new UserInformation(connectionID_, userName_, userRegistered_);
            }
        }

        private void SetUserInfo(object value)
        {
            // Null and DBNull are ignored. Any other value that is not a UserInformation throws
            // InvalidCastException at the cast.
            if (value == null || value.Equals(DBNull.Value)) return;

            UserInformation userInfo = (UserInformation)value;

            connectionID_ = userInfo.ConnectionID;
            userName_ = userInfo.Name;
            userRegistered_ = userInfo.UserRegistered;

            // connected_ is unchanged, so only the notifiers that read the user's registration are
            // reset.
            managementMenuEnabled_.ResetProperty();
            indexMenuVisible_.ResetProperty();            
            navigationEnabled_.ResetProperty();
            navigationInfo_.ResetProperty();
        }

        private void UpdateMainCaption()
        {
            // Only the shown tab, the one in the main window, sets the main caption.
            if (Parent == null || !connected_ || Guid.Empty.Equals(connectionID_) || string.IsNullOrEmpty(userName_))
                return;

            GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
        }

        #endregion

        #region Initializers

        /// <summary>
        /// Must run before anything reads TTDCompareOptionsHolder or
        /// TTDCompareOrderingOptionsHolder, including SelectControl and the navigation handlers.
        /// </summary>
        private void InitializeHolders()
        {
            Singleton<TTDCompareOptionsHolder, TTDCompareOptions>.CreateInstance();
            Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.CreateInstance();
        }

        private void InitializeMainMenuItems()
        {
            fileMenuItem_ = Methods.CreateMenuItem("&File");
            connectMenuItem_ = Methods.CreateMenuItem("Co&nnect", new EventHandler(connectMenu_Click),
                new Binding("Enabled", connectMenuEnabled_, connectMenuEnabled_.PropertyName));
            disconnectMenuItem_ = Methods.CreateMenuItem("&Disconnect", new EventHandler(disconnectMenu_Click),
                new Binding("Enabled", disconnectMenuEnabled_, disconnectMenuEnabled_.PropertyName));            
            openMenuItem_ = Methods.CreateMenuItem("&Open", new EventHandler(openMenu_Click),
                new Binding("Enabled", openMenuEnabled_, openMenuEnabled_.PropertyName));
            closeMenuItem_ = Methods.CreateMenuItem("&Close", new EventHandler(closeMenu_Click),
                new Binding("Enabled", closeMenuEnabled_, closeMenuEnabled_.PropertyName));
            exitMenuItem_ = Methods.CreateMenuItem("E&xit", new EventHandler(exitMenu_Click));

            toolsMenuItem_ = Methods.CreateMenuItem("&Tools");
            compareMenuItem_ = Methods.CreateMenuItem("Co&mpare", new EventHandler(compareMenu_Click),
                new Binding("Enabled", compareMenuEnabled_, compareMenuEnabled_.PropertyName));
            // There is no click handler; this item only holds the Update Password submenu and is
            // enabled for registered users.
            managementMenuItem_ = Methods.CreateMenuItem("&Management",
                new Binding("Enabled", managementMenuEnabled_, managementMenuEnabled_.PropertyName));
            editUserMenuItem_ = Methods.CreateMenuItem("Update &Password", new EventHandler(editUserMenu_Click));

            helpMenuItem_ = Methods.CreateMenuItem("&Help");

            aboutMenuItem_ = Methods.CreateMenuItem("&About", new EventHandler(aboutMenu_Click));

            // BuildMainMenuItems adds the items to their drop-downs, so it must run only once. A
            // second call would add them again.
            mainMenuItems_ = BuildMainMenuItems();
        }

        private ToolStripItem[] BuildMainMenuItems()
        {
            fileMenuItem_.DropDownItems.Add(connectMenuItem_);
            fileMenuItem_.DropDownItems.Add(disconnectMenuItem_);
            fileMenuItem_.DropDownItems.Add(new ToolStripSeparator());
            fileMenuItem_.DropDownItems.Add(openMenuItem_);
            fileMenuItem_.DropDownItems.Add(closeMenuItem_);
            fileMenuItem_.DropDownItems.Add(new ToolStripSeparator());
            fileMenuItem_.DropDownItems.Add(exitMenuItem_);

            toolsMenuItem_.DropDownItems.Add(compareMenuItem_);            
            toolsMenuItem_.DropDownItems.Add(new ToolStripSeparator());
            toolsMenuItem_.DropDownItems.Add(managementMenuItem_);

            managementMenuItem_.DropDownItems.Add(editUserMenuItem_);

            helpMenuItem_.DropDownItems.Add(aboutMenuItem_);

            return new ToolStripItem[] { fileMenuItem_ , toolsMenuItem_, helpMenuItem_ };
        }

        private void InitializeContextMenuItems()
        {
            copyMenuItem_ = Methods.CreateMenuItem("Copy", new EventHandler(copyMenu_Click));
            // Bound to Visible rather than Enabled: unregistered users do not see index retrieval
            // at all.
            indexMenuItem_ = Methods.CreateMenuItem("Retrieve Index(es)", new EventHandler(indexMenu_Click),
                new Binding("Visible", indexMenuVisible_, indexMenuVisible_.PropertyName));
            occurrenceMenuItem_ = Methods.CreateMenuItem("Retrieve Occurrence(s)", new EventHandler(occurrenceMenu_Click));
            relationMenuItem_ = Methods.CreateMenuItem("Retrieve Relation(s)", new EventHandler(relationMenu_Click));
            selectAllMenuItem_ = Methods.CreateMenuItem("Select All", new EventHandler(selectAllMenu_Click));

            contextMenuItems_ = BuildContextMenuItems();
            fullContextMenuItems_ = BuildFullContextMenuItems();
        }

        private ToolStripItem[] BuildContextMenuItems()
        {
            return new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(),
                indexMenuItem_, occurrenceMenuItem_, relationMenuItem_ };
        }

        private ToolStripItem[] BuildFullContextMenuItems()
        {
            return new ToolStripItem[] { copyMenuItem_, new ToolStripSeparator(),
                indexMenuItem_, occurrenceMenuItem_, relationMenuItem_,
                new ToolStripSeparator(), selectAllMenuItem_ };
        }

        private void InitializeStatusControls()
        {
            connectInfoLabel_ = Methods.CreateStatusLabel("Disconnected",
                new Binding("Text", connectedInfo_, connectedInfo_.PropertyName));
            dataNavigator_ = Methods.CreateStripNavigator("No results",
                new EventHandler<NavigationEventArgs>(dataNavigator_Navigation),
                new Binding("NavigationEnabled", navigationEnabled_, navigationEnabled_.PropertyName),
                new Binding("NavigationText", navigationInfo_, navigationInfo_.PropertyName));

            statusControls_ = BuildStatusControls();
        }

        private ToolStripItem[] BuildStatusControls()
        {
            // The navigator is wrapped in a ToolStripGenericHost so it can sit in the status
            // strip.
            return new ToolStripItem[] { connectInfoLabel_, new ToolStripSeparator(),
                new ToolStripGenericHost<ToolStripNavigator>(dataNavigator_) };
        }

        /// <summary>
        /// Bound last, because the Connected and UserInfo setters use the notifiers and
        /// dataNavigator_ created earlier in Initialize.
        /// </summary>
        private void InitializeBindings()
        {
            DataBindings.Add("Connected",
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID],
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ConnectedID].PropertyName);
            DataBindings.Add("UserInfo",
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID],
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.UserInfoID].PropertyName);
        }

        #endregion

        #region Main Menu handlers

        private void connectMenu_Click(object sender, EventArgs args)
        {
            using (ConnectForm form = new ConnectForm())
            {
                // Cancel leaves the caption as it was.
                if (form.ShowDialog(this) == DialogResult.OK)
                    GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(true);
            }
        }

        private void disconnectMenu_Click(object sender, EventArgs args)
        {
            // The sign-out is queued. The caption and transferID_ below change at once, before the
            // queued call runs.
            BeginInvoke(DelegateHelper.FromAction4<Control, string, Guid, string>(Methods.Disconnect), this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName);

            GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(false);
            // Cleared so that no page step after a reconnect reuses a transfer from the old
            // connection. A new Compare sends the file again.
            transferID_ = Guid.Empty;
        }

        private void openMenu_Click(object sender, EventArgs args)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "Topology Files (*.nnt)|*.nnt|All Files (*.*)|*.*";
                openFileDialog.Multiselect = false;

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // If the file cannot be read, this throws before the notifiers below are
                    // reset.
                    LoadFile(openFileDialog.FileName);

                    // Close and Compare depend on currentFilePath_, which LoadFile has just set.
                    openMenuEnabled_.ResetProperty();
                    closeMenuEnabled_.ResetProperty();
                    compareMenuEnabled_.ResetProperty();
                }
            }
        }

        private void closeMenu_Click(object sender, EventArgs args)
        {
            UnloadFile();

            openMenuEnabled_.ResetProperty();
            closeMenuEnabled_.ResetProperty();
            compareMenuEnabled_.ResetProperty();
        }

        private void exitMenu_Click(object sender, EventArgs args)
        {
            // The same rule as the TTA tab: with no connection the window exits at once, otherwise
            // it signs out first with the trailing true.
            if (connectionID_.Equals(Guid.Empty))
                GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.ExitID].Value = true;
            else
                BeginInvoke(DelegateHelper.FromAction5<Control, string, Guid, string, bool>(Methods.Disconnect), this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, true);            
        }

        private void compareMenu_Click(object sender, EventArgs args)
        {            
            // A new compare always starts at offset 0 and uses the configured page size. The
            // PREPARE step sends the file again.
            dataNavigator_.NavigationSettings.Offset = 0;
            dataNavigator_.NavigationSettings.Limit = TTDCompareOptionsHolder.Singleton.Instance.CompareResultLimit;
            dataNavigator_.NavigationManager.NavigateTo(NavigationStep.PREPARE);
        }

        private void indexMenu_Click(object sender, EventArgs args)
        {
            // This query is lazy. Each enumeration reads the grid selection as it is then. Column
            // 0 must hold a Guid string, or Guid.Parse throws.
            IEnumerable<Guid> topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value)));

            // The service gets the ordering option's column number plus one, so column 0 is sent
            // as 1.
            BeginInvoke(DelegateHelper.FromAction10<Control, string, Guid, string, Guid[], int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.IndexTTD),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologySource.ToArray(),
                TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultOffset,
                TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultLimit,
                TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexColumnNumber + 1,
                TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexServerDescending,
                DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) =>{

                                                                          // Runs as the callback. With no results only a
                                                                          // message is shown and no form is opened.
                                                                          if (totalCount < 1)
                                                                              MessageBox.Show(this, "There are no result records.",
                                                                                              "TTD Index(es)", MessageBoxButtons.OK,
                                                                                              MessageBoxIcon.Exclamation);
                                                                          else
                                                                              using (
                                                                                  TTDIndexesFormEx form = new TTDIndexesFormEx(
                                                                                      connectionID_, userRegistered_,
                                                                                      topologySource,
                                                                                      new
                                                                                          TTDCompareRetrieveNavigationAdapter
                                                                                          (),
                                                                                      new TTDCompareIndexOrderingAdapter
                                                                                          (),
                                                                                      new
                                                                                          TTDCompareIndexNodeOrderingAdapter
                                                                                          ()))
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

        #endregion
        #region Rich Text Box handlers

        private void richTextBox_Resize(object sender, EventArgs e)
        {
            richTextBox.Refresh();
        }
        #endregion
        #region Context Menu handlers

        private void copyMenu_Click(object sender, EventArgs args)
        {
            Methods.CopyClipboardContent(dataGridView);
        }
        
        private void occurrenceMenu_Click(object sender, EventArgs args)
        {
            IEnumerable<Guid> topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value)));

            BeginInvoke(DelegateHelper.FromAction10<Control, string, Guid, string, Guid[], int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.OccurrenceTTD),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologySource.ToArray(),
                TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultOffset,
                TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultLimit,
                TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceColumnNumber + 1,
                TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceServerDescending,
                DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) =>{

                                                                          if (totalCount < 1)
                                                                              MessageBox.Show(this, "There are no result records.",
                                                                                              "TTD Occurrence(s)", MessageBoxButtons.OK,
                                                                                              MessageBoxIcon.Exclamation);
                                                                          else
                                                                              using (
                                                                                  TTDOccurrenceForm form = new TTDOccurrenceForm(
                                                                                      connectionID_, userRegistered_,
                                                                                      topologySource,
                                                                                      new
                                                                                          TTDCompareRetrieveNavigationAdapter
                                                                                          (),
                                                                                      new
                                                                                          TTDCompareOccurrenceOrderingAdapter
                                                                                          (),
                                                                                      new
                                                                                          TTDCompareOccurrenceRefcodeOrderingAdapter
                                                                                          ()))
                                                                              {
                                                                                  form.AddContent(totalCount, dataCollection);
                                                                                  form.ShowDialog(this);
                                                                              }
                                                                      }));
        }

        private void relationMenu_Click(object sender, EventArgs args)
        {
            IEnumerable<Guid> topologySource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value)));

            BeginInvoke(DelegateHelper.FromAction10<Control, string, Guid, string, Guid[], int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.RelationTTD),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, topologySource.ToArray(),
                TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultOffset,
                TTDCompareOptionsHolder.Singleton.Instance.RetrieveResultLimit,
                TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationColumnNumber + 1,
                TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationServerDescending,
                DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) =>{

                                                                          if (totalCount < 1)
                                                                              MessageBox.Show(this, "There are no result records.",
                                                                                              "TTD Relation(s)", MessageBoxButtons.OK,
                                                                                              MessageBoxIcon.Exclamation);
                                                                          else
                                                                              using (
                                                                                  TTDRelationForm form = new TTDRelationForm(
                                                                                      connectionID_, userRegistered_,
                                                                                      topologySource,
                                                                                      new
                                                                                          TTDCompareRetrieveNavigationAdapter
                                                                                          (),
                                                                                      new
                                                                                          TTDCompareRelationOrderingAdapter
                                                                                          (),
                                                                                      new
                                                                                          TTDCompareRelationRefcodeOrderingAdapter
                                                                                          ()))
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
        #endregion

        #region Status Navigator handlers

        private void dataNavigator_Navigation(object sender, NavigationEventArgs args)
        {
            // Captures the transfer ID that the PREPARE step returns, so later pages can reuse it.
            Action<Guid> storeTransferID = delegate(Guid transferID)
                {
                    transferID_ = transferID;
                };

            // Captures args.Step so the fill knows whether this was a fresh compare.
            Action<int, IEnumerable<object[]>> fillDataGrid = (totalCount, dataCollection) => fillDataGridView(totalCount, dataCollection, args.Step);

            // PREPARE sends currentFilePath_ and compares. Every other step compares against
            // transferID_ without sending the file. Without an earlier PREPARE, Guid.Empty is sent
            // as the transfer ID.
            if (args.Step == NavigationStep.PREPARE)
                BeginInvoke(DelegateHelper.FromAction12<Control, string, Guid, string, string, TTDCompareOptions, int, int, int, bool, Action<Guid>, Action<int, IEnumerable<object[]>>>(Methods.TransferAndCompareTTD), this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_,
                    Environment.MachineName, currentFilePath_,
                    TTDCompareOptionsHolder.Singleton.Instance, args.Position, args.PageSize,
                    TTDCompareOrderingOptionsHolder.Singleton.Instance.MainColumnNumber + 1,
                    TTDCompareOrderingOptionsHolder.Singleton.Instance.MainServerDescending,
                    DelegateHelper.FromAction1<Guid>(storeTransferID), DelegateHelper.FromAction2<int, IEnumerable<object[]>>(fillDataGrid));
            else
                BeginInvoke(DelegateHelper.FromAction11<Control, string, Guid, Guid, string, TTDCompareOptions, int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.CompareTTD),
                    this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, transferID_, Environment.MachineName, 
                    TTDCompareOptionsHolder.Singleton.Instance, args.Position, args.PageSize,
                    TTDCompareOrderingOptionsHolder.Singleton.Instance.MainColumnNumber + 1,
                    TTDCompareOrderingOptionsHolder.Singleton.Instance.MainServerDescending,
                    DelegateHelper.FromAction2<int, IEnumerable<object[]>>(fillDataGrid));
        }

        /// <summary>
        /// The rows of the previous page are cleared first on every step, including an empty
        /// result.
        /// </summary>
        private void fillDataGridView(int totalCount, IEnumerable<object[]> dataCollection, NavigationStep step)
        {
            dataGridView.Rows.Clear();

            // Only a fresh compare sets the total and prepares navigation. Other pages keep the
            // total from PREPARE.
            if (step == NavigationStep.PREPARE)
            {
                dataNavigator_.NavigationSettings.TotalCount = totalCount;
                dataNavigator_.NavigationManager.PrepareNavigation();
            }

            // The total is also set here, so that an empty page step reads as "No results".
            if (totalCount < 1)
            {
                dataGridView.Columns.Clear();
                dataNavigator_.NavigationSettings.TotalCount = totalCount;
                MessageBox.Show(this, "There are no result records.", "TTD Compare", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                DataGridViewCellStyle gridCenterAlignmentStyle = new DataGridViewCellStyle()
                {
                    Alignment = DataGridViewContentAlignment.MiddleCenter,
                    Font = new Font(this.Font, FontStyle.Bold),
                };
                dataGridView.TopLeftHeaderCell.Value = "Row";
                dataGridView.TopLeftHeaderCell.Style = gridCenterAlignmentStyle;

                // There are exactly two columns, indexed by TTDTopologyKeys. Each row must supply
                // both values, and the Guid column stays hidden for the retrieve menus to read.
                dataGridView.ColumnCount = 2;
                dataGridView.Columns[(int)TTDTopologyKeys.Guid].Visible = false;
                dataGridView.Columns[(int)TTDTopologyKeys.Path].HeaderText = "Topology";
                dataGridView.Columns[(int)TTDTopologyKeys.Path].HeaderCell.Style = gridCenterAlignmentStyle;

                dataCollection.ForEach(1, (int index, object[] values) => dataGridView.Rows.Add(values));
                
                // This sorts only the rows of the current page. MainColumnNumber is used here as
                // the grid index, while the service receives it plus one.
                dataGridView.Sort(dataGridView.Columns[TTDCompareOrderingOptionsHolder.Singleton.Instance.MainColumnNumber], TTDCompareOrderingOptionsHolder.Singleton.Instance.MainLocalDescending ?
                                  ListSortDirection.Descending : ListSortDirection.Ascending);
            }

            // Reset after the rows and total change, so that the status text and navigation state
            // match the new page.
            navigationInfo_.ResetProperty();
            navigationEnabled_.ResetProperty();
        }

        #endregion

        #region Data Grid View handlers

        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.ShowCellContextMenu(sender as DataGridView, args.Button, args.RowIndex, args.ColumnIndex, args.Location, contextMenuItems_, fullContextMenuItems_);
        }

        private void dataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs args)
        {
            // Row numbers start at PageStart, so the numbering continues across pages.
            Methods.DrawRowIndex(sender as DataGridView, args.Graphics, args.RowBounds, args.RowIndex, dataNavigator_.NavigationInfo.PageStart);
        }

        private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs args)
        {
            Methods.SortColumn(sender as DataGridView, new TTDCompareTopologyOrderingAdapter(), args.ColumnIndex);
        }

        #endregion
        #region IUIControl Members
        
        /// <summary>
        /// The order is required. Holders come before anything reads them. Notifiers come before
        /// the menus and status controls bind to them. Bindings come last, because their setters
        /// touch all of these.
        /// </summary>
        public virtual void Initialize()
        {
            InitializeHolders();

            InitializePropertyNotifications();

            InitializeMainMenuItems();
            InitializeContextMenuItems();
            InitializeStatusControls();

            InitializeBindings();
        }

        /// <summary>
        /// Showing the tab publishes its caption, menus, options object and status controls, and
        /// records this control under parentID_.
        /// </summary>
        public virtual void SelectControl()
        {
            GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetTTDCaption(connected_);
            GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.MainMenuItemsID].Value = mainMenuItems_;

            GlobalPropertiesHolder.Singleton.Instance[parentID_].Value = this;
            GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.SelectedObjectID].Value = TTDCompareOptionsHolder.Singleton.Instance;

            GlobalPropertiesHolder.Singleton.Instance[Constants.GlobalProperties.StatusControlsID].Value = statusControls_;
        }

        public virtual Guid ControlID
        {
            get
            {
                return Constants.Controls.TTDCompareControlID;
            }
        }

        public virtual string ControlName
        {
            get
            {
                return "Compare";
            }
        }

        public virtual string ControlDescription
        {
            get
            {
                return "Compare TTD";
            }
        }



        #endregion        

        #region File I/O helpers

        /// <summary>
        /// The whole file is read as text. The box is cleared before the read. currentFilePath_
        /// changes only once the read has finished.
        /// </summary>
        private void LoadFile(string filePath)
        {
            richTextBox.Clear();

            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (StreamReader reader = new StreamReader(stream)) 
            {
                richTextBox.Text = reader.ReadToEnd();
            }

            currentFilePath_ = filePath;
        }

        private void UnloadFile()
        {
            richTextBox.Clear();

            currentFilePath_ = null;
        }
        #endregion
        #region Infrastructure Overrides

        /// <summary>
        /// With user name "u1" this gives the default caption followed by " - [u1]". The argument,
        /// not connected_, chooses the form.
        /// </summary>
        private string GetTTDCaption(bool connected)
        {
            if (connected)
                return Constants.DEFAULT_TTD_CAPTION + " - [" + userName_ + "]";
            else
                return Constants.DEFAULT_TTD_CAPTION;
        }
        #endregion

        private Panel topPanel;
        private RichTextBox richTextBox;
        private Label topSeparatorlabel;
        private CollapsibleSplitter collapsibleSplitter;
        private ContextMenuStrip dataGridViewMenuStrip;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem retrieveMenuItem;
        private ToolStripSeparator separatorMenuItem;
        private ToolStripMenuItem selectMenuItem;
        private ContextMenuStrip richTextBoxMenuStrip;
        private ToolStripMenuItem copyToolStripMenuItem;
        private DataGridView dataGridView;
    }
}
