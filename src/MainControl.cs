/*
 * Hosts several sub-controls behind a vertical tab strip and shows the chosen one in a panel that
 * fills the rest of the area. Initialize must run after construction, and its steps run in a fixed
 * order. It creates the shared holder collection, registers a selected-control property under this
 * control's ID and binds SelectedControl to it, initializes every collection member, then adds one
 * tab button per member. Clicking a button selects the matching member in the holder and calls its
 * SelectControl. Any control later placed in the bound property flows into SelectedControl, which
 * swaps the panel's content.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using IXRARIO.Platform.Collections;
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Expert.Remote
{
    public partial class MainControl : UserControl, IUIControl
    {
        public MainControl(Guid parentID)
        {
            InitializeComponent();

            // This ID keys the shared property that SelectControl writes this control into.
            parentID_ = parentID;

            Dock = DockStyle.Fill;


        }

        public virtual void Initialize()
        {
            // The holder is created first because member initialization and button creation both
            // read MainControlsHolder.Instance, and Dispose disposes it only once it exists.
            InitializeHolders();
            InitializeBindings();
            InitializeUIControls();
            InitializeUIControlButtons();
        }

        public virtual void SelectControl()
        {
            // Publishes this control through the parent's property, so a parent bound the same way
            // shows it in its own panel.
            GlobalPropertiesHolder.Instance[parentID_].Value = this;

            SelectUIControlButton();
        }

        public virtual Guid ControlID
        {
            get { return Constants.Controls.MainControlID; }
        }

        public virtual String ControlName
        {
            get { return "Main"; }
        }

        public virtual String ControlDescription
        {
            get { return "Main Control"; }
        }

        public object SelectedControl
        {
            // The getter always returns null; the binding matters only as a way to push values
            // into the setter.
            get { return null; }
            set { SetSelectedControl(value); }
        }
        private void SetSelectedControl(object value)
        {
            // Null values, DBNull (which binding can pass for an empty value) and anything that is
            // not a Control are ignored, leaving the current panel content in place.
            if (object.ReferenceEquals(value, null))
                return;
            if (object.ReferenceEquals(value, DBNull.Value))
                return;

            Control control = value as Control;

            if (object.ReferenceEquals(control, null))
                return;

            // Clearing detaches the previous control without disposing it, so it can be shown
            // again later.
            controlPanel.Controls.Clear();
            controlPanel.Controls.Add(control);
        }

        private void InitializeHolders()
        {
            MainControlsHolder.CreateInstance(new MainControlCollection(ControlID));
        }
        private void InitializeBindings()
        {
            GlobalPropertiesHolder.Instance.RegisterProperty(ControlID, new SelectedControlProperty());

            // Binds to the property registered on the line above; a change to that property calls
            // the SelectedControl setter.
            DataBindings.Add("SelectedControl", GlobalPropertiesHolder.Instance[Constants.Controls.MainControlID], GlobalPropertiesHolder.Instance[Constants.Controls.MainControlID].PropertyName);
        }
        private void InitializeUIControls()
        {
            MainControlsHolder.Instance.ForEach((pair) => { pair.Value.Initialize(); });
        }
        private void InitializeUIControlButtons()
        {
            tabStrip.Items.AddRange(CreateUIControlButtons());
        }
        private ToolStripItem[] CreateUIControlButtons()
        {
            List<ToolStripItem> results = new List<ToolStripItem>();

            MainControlsHolder.Instance.ForEach((pair) =>
            {
                // One button per holder member, in the holder's enumeration order; each button
                // carries the member's ID so a click can find the member again.
                results.Add(CreateUIControlButton(pair.Value.ControlID, pair.Value.ControlName, pair.Value.ControlDescription));
            });

            return results.ToArray();
        }
        private TabStripButton CreateUIControlButton(Guid controlID, string controlName, string controlDescription)
        {
            IdentifiableTabStripButton button = new IdentifiableTabStripButton(controlID);

            button.Click += new EventHandler(UIControlButtonClick);
            // Every button starts checked and selected; SelectUIControlButton later re-selects the
            // one that matches the holder's selected ID.
            button.Checked = true;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.HotTextColor = System.Drawing.SystemColors.ControlText;
            button.ImageTransparentColor = System.Drawing.Color.Magenta;
            button.IsSelected = true;
            button.Margin = new Padding(0);
            button.Name = controlName;
            button.Padding = new Padding(0);
            button.SelectedFont = new System.Drawing.Font("Segoe UI", 9F);
            button.SelectedTextColor = System.Drawing.SystemColors.ControlText;
            button.Size = new System.Drawing.Size(36, 29);
            button.Text = controlName;
            button.ToolTipText = controlDescription;

            return button;
        }
        private void SelectUIControlButton()
        {
            // The Cast throws if the strip holds any item that is not an
            // IdentifiableTabStripButton. Each matching button is marked selected and then clicked
            // in code, taking the same path as a user click.
            tabStrip.Items.Cast<IdentifiableTabStripButton>().Where((button) => { return button.ControlID.Equals(MainControlsHolder.Instance.SelectedID); }).ForEach((button) => { button.IsSelected = true; UIControlButtonClick(button, EventArgs.Empty); });
        }

        private void UIControlButtonClick(object sender, EventArgs args)
        {
            IdentifiableTabStripButton button = sender as IdentifiableTabStripButton;

            if (object.ReferenceEquals(button, null))
                return;

            // Select returns the member for that ID, and that member's SelectControl lets it
            // publish itself.
            MainControlsHolder.Instance.Select(button.ControlID).SelectControl();
        }

        private Guid parentID_ = Guid.Empty;
    }
}
