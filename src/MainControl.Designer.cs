namespace IXRARIO.Expert.Remote
{
    partial class MainControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only on Dispose, not from the finalizer, and only once Initialize has made the holder.
            if (disposing && MainControlsHolder.Singleton != null)
            {
                MainControlsHolder.Instance.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabStrip = new TabStrip();
            this.controlPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // tabStrip
            // 
            this.tabStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabStrip.FlipButtons = false;
            this.tabStrip.Location = new System.Drawing.Point(0, 0);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.RenderStyle = System.Windows.Forms.ToolStripRenderMode.Custom;
            this.tabStrip.SelectedTab = null;
            this.tabStrip.Size = new System.Drawing.Size(31, 449);
            this.tabStrip.TabIndex = 0;
            this.tabStrip.UseVisualStyles = true;
            // 
            // controlPanel
            // 
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(31, 0);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(546, 449);
            this.controlPanel.TabIndex = 1;
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.tabStrip);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(577, 449);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TabStrip tabStrip;
        private System.Windows.Forms.Panel controlPanel;
    }
}
