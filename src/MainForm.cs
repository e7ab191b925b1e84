using System;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The main window: the selected control's menu, the main control with its tabs, the options
    /// of the selected control and the status strip, each following its global property.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The global property into which the main control publishes itself.
        /// </summary>
        private readonly Guid selectedControlID_ = Guid.NewGuid();

        private MainControl mainControl_ = null;

        public MainForm()
        {
            // What the whole program shares exists before any control uses it.
            GlobalPropertiesHolder.CreateInstance(new GlobalPropertyCollection());
            Singleton<SettingOptionsHolder, SettingOptions>.CreateInstance();

            InitializeComponent();

            GlobalPropertiesHolder.Instance.RegisterProperty(selectedControlID_, new SelectedControlProperty());
            GlobalPropertiesHolder.Instance[Constants.GlobalProperties.MainCaptionID].Value = Constants.DEFAULT_MAIN_CAPTION;
            InitializeBindings();

            mainControl_ = new MainControl(selectedControlID_);
            mainControl_.Initialize();
            mainControl_.SelectControl();
        }

        /// <summary>
        /// Shows the control published in the selected control property; null is ignored.
        /// </summary>
        public object SelectedControl
        {
            get { return mainControl_; }
            set
            {
                Control control = value as Control;

                if (control == null || Controls.Contains(control)) return;

                Controls.Add(control);
                control.BringToFront();
            }
        }

        /// <summary>
        /// Replaces the menu with the items the selected control publishes.
        /// </summary>
        public object MainMenuItems
        {
            get { return null; }
            set
            {
                menuStrip.Items.Clear();

                if (value is ToolStripItem[] items) menuStrip.Items.AddRange(items);
            }
        }

        /// <summary>
        /// Closes the window once the global Exit property becomes true.
        /// </summary>
        public bool Exit
        {
            get { return false; }
            set { if (value) Close(); }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The main control saves the selected tab and each control's options, SettingOptions
            // the settings.
            mainControl_.Dispose();
            SettingOptionsHolder.Singleton.Instance.Dispose();

            base.OnFormClosed(e);
        }

        private void InitializeBindings()
        {
            Bind(this, "Text", Constants.GlobalProperties.MainCaptionID);
            Bind(this, "MainMenuItems", Constants.GlobalProperties.MainMenuItemsID);
            Bind(this, "Exit", Constants.GlobalProperties.ExitID);
            Bind(this, "SelectedControl", selectedControlID_);
            Bind(propertyGrid, "SelectedObject", Constants.GlobalProperties.SelectedObjectID);
            Bind(statusStrip, "ItemsSource", Constants.GlobalProperties.StatusControlsID);
        }

        private static void Bind(IBindableComponent component, string propertyName, Guid propertyID)
        {
            IGlobalProperty property = GlobalPropertiesHolder.Instance[propertyID];

            component.DataBindings.Add(propertyName, property, property.PropertyName, false, DataSourceUpdateMode.Never);
        }

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.statusStrip = new MainStatusStrip();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.splitter = new System.Windows.Forms.Splitter();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuStrip.Name = "menuStrip";
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusStrip.Name = "statusStrip";
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.Size = new System.Drawing.Size(240, 500);
            this.propertyGrid.ToolbarVisible = false;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter.Name = "splitter";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 560);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MenuStrip menuStrip;
        private MainStatusStrip statusStrip;
        private PropertyGrid propertyGrid;
        private Splitter splitter;
    }
}
