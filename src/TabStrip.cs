using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// A tool strip of tabs: selecting one of its TabStripButtons deselects the others.
    /// </summary>
    public class TabStrip : ToolStrip
    {
        /// <summary>
        /// The tab that is selected; setting it selects that tab and deselects the others.
        /// </summary>
        [Browsable(false)]
        public TabStripButton SelectedTab
        {
            get { return selectedTab_; }
            set
            {
                selectedTab_ = value;

                foreach (TabStripButton button in Items.OfType<TabStripButton>())
                    button.IsSelected = ReferenceEquals(button, value);
            }
        }

        /// <summary>
        /// True turns the tab texts to read from top to bottom; false keeps them level.
        /// </summary>
        public bool FlipButtons
        {
            get { return flipButtons_; }
            set
            {
                flipButtons_ = value;
                TextDirection = value ? ToolStripTextDirection.Vertical90 : ToolStripTextDirection.Horizontal;
            }
        }

        /// <summary>
        /// How the strip is drawn; Custom draws the tabs with the system's visual styles when
        /// UseVisualStyles is set, otherwise as a professional strip.
        /// </summary>
        public ToolStripRenderMode RenderStyle
        {
            get { return renderStyle_; }
            set
            {
                renderStyle_ = value;
                UpdateRenderer();
            }
        }

        public bool UseVisualStyles
        {
            get { return useVisualStyles_; }
            set
            {
                useVisualStyles_ = value;
                UpdateRenderer();
            }
        }

        protected override void OnDockChanged(System.EventArgs e)
        {
            base.OnDockChanged(e);

            // Docked at a side, the tabs stack from top to bottom.
            LayoutStyle = Dock == DockStyle.Left || Dock == DockStyle.Right ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
        }

        private void UpdateRenderer()
        {
            if (renderStyle_ != ToolStripRenderMode.Custom)
                RenderMode = renderStyle_;
            else
                RenderMode = useVisualStyles_ ? ToolStripRenderMode.System : ToolStripRenderMode.Professional;
        }

        private TabStripButton selectedTab_ = null;
        private bool flipButtons_ = false;
        private bool useVisualStyles_ = false;
        private ToolStripRenderMode renderStyle_ = ToolStripRenderMode.System;
    }

    /// <summary>
    /// A tab of a TabStrip: a selected tab is checked and shows its selected font and text color;
    /// the hot text color shows while the mouse is over it. A click selects it.
    /// </summary>
    public class TabStripButton : ToolStripButton
    {
        public bool IsSelected
        {
            get { return isSelected_; }
            set
            {
                isSelected_ = value;
                Checked = value;
                ForeColor = value ? SelectedTextColor : SystemColors.ControlText;
                // A tab not selected takes its strip's font again.
                Font = value && SelectedFont != null ? SelectedFont : null;
                // The tab reads, and is measured, in the direction of its strip.
                if (Owner != null) TextDirection = Owner.TextDirection;

                TabStrip strip = Owner as TabStrip;

                if (value && strip != null && !ReferenceEquals(strip.SelectedTab, this))
                    strip.SelectedTab = this;
            }
        }

        public Font SelectedFont { get; set; }

        public Color SelectedTextColor { get; set; } = SystemColors.ControlText;

        public Color HotTextColor { get; set; } = SystemColors.ControlText;

        protected override void OnClick(System.EventArgs e)
        {
            IsSelected = true;
            base.OnClick(e);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            ForeColor = HotTextColor;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            ForeColor = isSelected_ ? SelectedTextColor : SystemColors.ControlText;
            base.OnMouseLeave(e);
        }

        private bool isSelected_ = false;
    }
}
