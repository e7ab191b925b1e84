/*
 * Keeps one condition query for its tab, shows it as a tree and wires the tab into the shell
 * through GlobalPropertiesHolder entries. The constructor only builds the label and the tree.
 * Initialize must run next, because it creates the notifiers that the Connected setter resets, and
 * it adds the Connected and UserInfo bindings last. SelectControl publishes caption, menus, status
 * label and options to the shared holder. Connection and user changes arrive through the bindings
 * and refresh menu enabling, status text and caption. Only the Search menu changes the query.
 */
using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The TTA tab: keeps a condition query, shows it as a read-only tree and edits it in the query
    /// editor (Tools → Search). The TTA service has no client, so the query is kept, not sent.
    /// </summary>
    public class TTAControl : UserControl, IUIControl
    {
        public TTAControl(Guid parentID)
        {
            parentID_ = parentID;
            Dock = DockStyle.Fill;

            queryTreeView = new TreeView { Dock = DockStyle.Fill, Name = "queryTreeView", HideSelection = false };
            queryLabel = new Label { Dock = DockStyle.Top, Name = "queryLabel", Text = "Query:", Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            // The Fill tree is added before the Top label because WinForms docks the last added
            // control first. The label therefore takes the top strip and the tree fills the rest;
            // swapping the two Add calls would let the tree run under the label.
            Controls.Add(queryTreeView);
            Controls.Add(queryLabel);
        }

        public virtual Guid ControlID
        {
            get { return Constants.Controls.TTAControlID; }
        }

        public virtual string ControlName
        {
            get { return "TTA"; }
        }

        public virtual string ControlDescription
        {
            get { return "Search TTA"; }
        }

        /// <summary>
        /// The kept query; null until a query is built.
        /// </summary>
        internal ConditionElement Query
        {
            get { return query_; }
        }

        public virtual void Initialize()
        {
            // Creates the TTA options singleton, which SelectControl later publishes as the
            // selected object.
            Singleton<TTASearchOptionsHolder, TTASearchOptions>.CreateInstance();

            // These lambdas read connected_ each time they run, not when they are created. The
            // Connected setter calls ResetProperty on all three notifiers so the bound menu items
            // and status label are refreshed.
            connectMenuEnabled_ = new ConditionalPropertyChanged(() => !connected_);
            disconnectMenuEnabled_ = new ConditionalPropertyChanged(() => connected_);
            connectedInfo_ = new GeneratorPropertyChanged<string>(() => connected_ ? Constants.CONNECTED_STATUS_TEXT : Constants.DISCONNECTED_STATUS_TEXT);

            ToolStripMenuItem fileMenuItem = Methods.CreateMenuItem(Constants.MenuItems.FILE_MENU_ITEM);
            ToolStripMenuItem toolsMenuItem = Methods.CreateMenuItem(Constants.MenuItems.TOOLS_MENU_ITEM);
            ToolStripMenuItem helpMenuItem = Methods.CreateMenuItem(Constants.MenuItems.HELP_MENU_ITEM);

            fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                Methods.CreateMenuItem(Constants.MenuItems.CONNECT_MENU_ITEM, connectMenu_Click, new Binding("Enabled", connectMenuEnabled_, connectMenuEnabled_.PropertyName)),
                Methods.CreateMenuItem(Constants.MenuItems.DISCONNECT_MENU_ITEM, disconnectMenu_Click, new Binding("Enabled", disconnectMenuEnabled_, disconnectMenuEnabled_.PropertyName)),
                new ToolStripSeparator(),
                Methods.CreateMenuItem(Constants.MenuItems.EXIT_MENU_ITEM, exitMenu_Click) });
            toolsMenuItem.DropDownItems.Add(Methods.CreateMenuItem(Constants.MenuItems.SEARCH_MENU_ITEM, searchMenu_Click));
            helpMenuItem.DropDownItems.Add(Methods.CreateMenuItem(Constants.MenuItems.ABOUT_MENU_ITEM, aboutMenu_Click));

            mainMenuItems_ = new ToolStripItem[] { fileMenuItem, toolsMenuItem, helpMenuItem };
            statusControls_ = new ToolStripItem[] { Methods.CreateStatusLabel(Constants.DISCONNECTED_STATUS_TEXT, new Binding("Text", connectedInfo_, connectedInfo_.PropertyName)) };

            // The bindings come last because pushing a value into Connected calls ResetProperty on
            // the notifiers created above.
            DataBindings.Add("Connected", GlobalPropertiesHolder.Instance[Constants.GlobalProperties.ConnectedID], GlobalPropertiesHolder.Instance[Constants.GlobalProperties.ConnectedID].PropertyName);
            DataBindings.Add("UserInfo", GlobalPropertiesHolder.Instance[Constants.GlobalProperties.UserInfoID], GlobalPropertiesHolder.Instance[Constants.GlobalProperties.UserInfoID].PropertyName);
        }

        public virtual void SelectControl()
        {
            // Each assignment overwrites a shared entry, so whichever tab was selected last owns
            // the caption, menu, selected object and status items.
            GlobalPropertiesHolder.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetCaption();
            GlobalPropertiesHolder.Instance[Constants.GlobalProperties.MainMenuItemsID].Value = mainMenuItems_;
            GlobalPropertiesHolder.Instance[parentID_].Value = this;
            GlobalPropertiesHolder.Instance[Constants.GlobalProperties.SelectedObjectID].Value = TTASearchOptionsHolder.Singleton.Instance;
            GlobalPropertiesHolder.Instance[Constants.GlobalProperties.StatusControlsID].Value = statusControls_;
        }

        public bool Connected
        {
            get { return connected_; }
            set
            {
                // The field is set before the notifiers are reset because their lambdas read it;
                // UpdateCaption runs last for the same reason.
                connected_ = value;
                connectMenuEnabled_.ResetProperty();
                disconnectMenuEnabled_.ResetProperty();
                connectedInfo_.ResetProperty();
                UpdateCaption();
            }
        }

        public object UserInfo
        {
            // Each read builds a new UserInformation from a Guid, a string and a bool, so changing
            // the returned object leaves this control's fields unchanged.
            get { return new UserInformation(connectionID_, userName_, userRegistered_); }
            set
            {
                UserInformation info = value as UserInformation;

                // Any value that is not a UserInformation, null included, is ignored and keeps the
                // previous connection ID, name and registration flag.
                if (info == null) return;

                connectionID_ = info.ConnectionID;
                userName_ = info.Name;
                userRegistered_ = info.UserRegistered;
                UpdateCaption();
            }
        }

        /// <summary>
        /// The caption follows the connection and the user while this tab is shown.
        /// </summary>
        private void UpdateCaption()
        {
            // Without a Parent nothing is written, so a control outside a container leaves the
            // shared caption alone.
            if (Parent != null)
                GlobalPropertiesHolder.Instance[Constants.GlobalProperties.MainCaptionID].Value = GetCaption();
        }

        private string GetCaption()
        {
            // For example, when connected with user name "x" the caption is the default TTA
            // caption followed by " - [x]". When disconnected, or when the name is null or empty,
            // the default caption is used alone.
            return connected_ && !string.IsNullOrEmpty(userName_) ? Constants.DEFAULT_TTA_CAPTION + " - [" + userName_ + "]" : Constants.DEFAULT_TTA_CAPTION;
        }

        private void searchMenu_Click(object sender, EventArgs args)
        {
            using (TTAQueryEditorForm form = new TTAQueryEditorForm(query_))
            {
                // On any result other than OK, the previous query and tree stay unchanged.
                if (form.ShowDialog(this) != DialogResult.OK) return;

                query_ = form.Element;
                // The tree is cleared even when the editor returns null, which leaves an empty
                // tree and a null Query.
                queryTreeView.Nodes.Clear();
                if (query_ != null) queryTreeView.Nodes.Add(CreateQueryNode(query_));
                queryTreeView.ExpandAll();
            }
        }

        private static TreeNode CreateQueryNode(ConditionElement element)
        {
            // The recursion adds one tree level for each level of element nesting.
            TreeNode node = new TreeNode(element.GetDisplayedInfo());

            foreach (ConditionElement nested in element.GetNestedElements())
                node.Nodes.Add(CreateQueryNode(nested));
            return node;
        }

        private void connectMenu_Click(object sender, EventArgs args)
        {
            using (ConnectForm form = new ConnectForm())
                form.ShowDialog(this);
        }

        private void disconnectMenu_Click(object sender, EventArgs args)
        {
            // BeginInvoke posts the disconnect to the control's message loop, so it runs after
            // this click handler returns; the connection ID comes from the last UserInfo value.
            BeginInvoke(DelegateHelper.FromAction4<Control, string, Guid, string>(Methods.Disconnect),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName);
        }

        private void exitMenu_Click(object sender, EventArgs args)
        {
            // Without a connection the window closes at once; otherwise it signs out first.
            if (Guid.Empty.Equals(connectionID_))
                GlobalPropertiesHolder.Instance[Constants.GlobalProperties.ExitID].Value = true;
            else
                BeginInvoke(DelegateHelper.FromAction5<Control, string, Guid, string, bool>(Methods.Disconnect),
                    this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, true);
        }

        private void aboutMenu_Click(object sender, EventArgs args)
        {
            using (AboutForm form = new AboutForm())
            {
                // InitializeInfo runs before ShowDialog, which blocks until the form closes; the
                // using block then disposes the form.
                form.InitializeInfo();
                form.ShowDialog(this);
            }
        }

        private readonly Guid parentID_;
        private readonly TreeView queryTreeView;
        private readonly Label queryLabel;

        private ToolStripItem[] mainMenuItems_ = null;
        private ToolStripItem[] statusControls_ = null;
        private ConditionalPropertyChanged connectMenuEnabled_ = null;
        private ConditionalPropertyChanged disconnectMenuEnabled_ = null;
        private GeneratorPropertyChanged<string> connectedInfo_ = null;

        private bool connected_ = false;
        /// <summary>
        /// Guid.Empty means no connection ID has been received; exitMenu_Click uses this to decide
        /// between closing at once and signing out first.
        /// </summary>
        private Guid connectionID_ = Guid.Empty;
        private string userName_ = null;
        private bool userRegistered_ = false;
        private ConditionElement query_ = null;
    }
}
