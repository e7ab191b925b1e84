using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// A splitter that still resizes by dragging, and whose click collapses ControlToHide and
    /// expands it again, stepwise when UseAnimations is set.
    /// </summary>
    internal class CollapsibleSplitter : Splitter
    {
        public CollapsibleSplitter()
        {
            animationTimer_.Tick += animationTimer_Tick;
        }

        public Control ControlToHide { get; set; }

        public bool UseAnimations { get; set; }

        /// <summary>
        /// Milliseconds between two animation steps.
        /// </summary>
        public int AnimationDelay { get; set; } = 20;

        /// <summary>
        /// Pixels the hidden control shrinks or grows by at each animation step.
        /// </summary>
        public int AnimationStep { get; set; } = 20;

        /// <summary>
        /// True to shrink the parent form by the collapsed size and grow it back on expanding, so
        /// the other controls keep their size.
        /// </summary>
        public bool ExpandParentForm { get; set; }

        public Border3DStyle BorderStyle3D { get; set; } = Border3DStyle.Flat;

        public VisualStyles VisualStyle { get; set; } = VisualStyles.Mozilla;

        public SplitterState SplitterState
        {
            get { return state_; }
        }

        /// <summary>
        /// Collapses an expanded control and expands a collapsed one.
        /// </summary>
        public void ToggleState()
        {
            if (ControlToHide == null || animationTimer_.Enabled) return;

            if (state_ == SplitterState.Expanded)
            {
                expandedSize_ = GetSize();
                state_ = SplitterState.Collapsing;
                ResizeParentForm(-expandedSize_);
            }
            else
            {
                SetSize(0);
                ControlToHide.Visible = true;
                state_ = SplitterState.Expanding;
                ResizeParentForm(expandedSize_);
            }

            if (UseAnimations)
            {
                animationTimer_.Interval = Math.Max(1, AnimationDelay);
                animationTimer_.Start();
            }
            else
                FinishState();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Under Mono a drag ends in a click as well; only a click let go on the splitter toggles.
            if (ClientRectangle.Contains(e.Location)) ToggleState();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, BorderStyle3D);

            // A short grip in the middle: one row of dots, two for DoubleDots, a line for Lines.
            bool horizontal = IsHorizontal();
            Point center = new Point(Width / 2, Height / 2);
            int rows = VisualStyle == VisualStyles.DoubleDots ? 2 : 1;

            for (int row = 0; row < rows; row++)
            for (int step = -20; step <= 20; step += 4)
            {
                int along = step, across = row * 3 - (rows - 1);
                Rectangle dot = horizontal ? new Rectangle(center.X + along, center.Y + across - 1, 2, 2)
                                           : new Rectangle(center.X + across - 1, center.Y + along, 2, 2);

                if (VisualStyle == VisualStyles.Lines) dot.Inflate(horizontal ? 2 : 0, horizontal ? 0 : 2);
                e.Graphics.FillRectangle(SystemBrushes.ControlDark, dot);
            }
        }

        private void animationTimer_Tick(object sender, EventArgs e)
        {
            int size = GetSize() + (state_ == SplitterState.Collapsing ? -AnimationStep : AnimationStep);

            if (size <= 0 || size >= expandedSize_)
            {
                animationTimer_.Stop();
                FinishState();
            }
            else
                SetSize(size);
        }

        private void FinishState()
        {
            if (state_ == SplitterState.Collapsing)
            {
                ControlToHide.Visible = false;
                SetSize(expandedSize_);
                state_ = SplitterState.Collapsed;
            }
            else
            {
                SetSize(expandedSize_);
                state_ = SplitterState.Expanded;
            }
        }

        private bool IsHorizontal()
        {
            return Dock == DockStyle.Top || Dock == DockStyle.Bottom;
        }

        private int GetSize()
        {
            return IsHorizontal() ? ControlToHide.Height : ControlToHide.Width;
        }

        private void SetSize(int size)
        {
            if (IsHorizontal()) ControlToHide.Height = size; else ControlToHide.Width = size;
        }

        private void ResizeParentForm(int delta)
        {
            Form form = FindForm();

            if (!ExpandParentForm || form == null) return;

            if (IsHorizontal()) form.Height += delta; else form.Width += delta;
        }

        private SplitterState state_ = SplitterState.Expanded;
        private int expandedSize_ = 0;
        private readonly Timer animationTimer_ = new Timer();
    }
}
