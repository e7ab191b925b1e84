using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// A button with a split part at its right edge, shown when ShowSplit is set: pressing that
    /// part opens the button's ContextMenuStrip under it, a click elsewhere is a plain Click.
    /// </summary>
    internal class SplitButton : Button
    {
        private const int splitWidth_ = 18;

        public bool ShowSplit
        {
            get { return showSplit_; }
            set { showSplit_ = value; Invalidate(); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            splitPressed_ = showSplit_ && e.Button == MouseButtons.Left && e.X >= Width - splitWidth_;

            if (splitPressed_ && ContextMenuStrip != null)
                ContextMenuStrip.Show(this, new Point(0, Height));
            else
                base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // A press on the split part opened the menu; it is not a click of the button.
            if (splitPressed_)
                splitPressed_ = false;
            else
                base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!showSplit_) return;

            int left = Width - splitWidth_, middle = Height / 2;

            e.Graphics.DrawLine(SystemPens.ButtonShadow, left, 4, left, Height - 5);
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] {
                new Point(left + 5, middle - 2), new Point(left + 12, middle - 2), new Point(left + 8, middle + 2) });
        }

        private bool showSplit_ = false;
        private bool splitPressed_ = false;
    }
}
