namespace IXRARIO.Expert.Remote
{
    partial class TTRRefcodeForm
    {
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel formPanel;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TableLayoutPanel navigationLayoutPanel;
        private System.Windows.Forms.ToolStrip navigationStrip;
        private System.Windows.Forms.Panel navigationLabelPanel;
        private System.Windows.Forms.Label separatorLabel;
        private System.Windows.Forms.Label navigationLabel;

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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.closeButton = new System.Windows.Forms.Button();
            this.formPanel = new System.Windows.Forms.Panel();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.navigationLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.navigationStrip = new System.Windows.Forms.ToolStrip();
            this.navigationLabelPanel = new System.Windows.Forms.Panel();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.navigationLabel = new System.Windows.Forms.Label();
            this.formPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.navigationLayoutPanel.SuspendLayout();
            this.navigationLabelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(607, 437);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // formPanel
            // 
            this.formPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.formPanel.Controls.Add(this.dataGridView);
            this.formPanel.Controls.Add(this.navigationLayoutPanel);
            this.formPanel.Location = new System.Drawing.Point(0, 0);
            this.formPanel.Name = "formPanel";
            this.formPanel.Size = new System.Drawing.Size(694, 431);
            this.formPanel.TabIndex = 3;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(694, 406);
            this.dataGridView.TabIndex = 5;
            Methods.KeepSelectionOnRightClick(this.dataGridView);
            this.dataGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
            this.dataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            this.dataGridView.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView_RowPostPaint);
            // 
            // navigationLayoutPanel
            // 
            this.navigationLayoutPanel.ColumnCount = 2;
            this.navigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.navigationLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.navigationLayoutPanel.Controls.Add(this.navigationStrip, 1, 0);
            this.navigationLayoutPanel.Controls.Add(this.navigationLabelPanel, 0, 0);
            this.navigationLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationLayoutPanel.Location = new System.Drawing.Point(0, 406);
            this.navigationLayoutPanel.Name = "navigationLayoutPanel";
            this.navigationLayoutPanel.RowCount = 1;
            this.navigationLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.navigationLayoutPanel.Size = new System.Drawing.Size(694, 25);
            this.navigationLayoutPanel.TabIndex = 7;
            // 
            // navigationStrip
            // 
            this.navigationStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navigationStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.navigationStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.navigationStrip.Location = new System.Drawing.Point(592, 0);
            this.navigationStrip.Name = "navigationStrip";
            this.navigationStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.navigationStrip.Size = new System.Drawing.Size(102, 25);
            this.navigationStrip.TabIndex = 2;
            // 
            // navigationLabelPanel
            // 
            this.navigationLabelPanel.Controls.Add(this.separatorLabel);
            this.navigationLabelPanel.Controls.Add(this.navigationLabel);
            this.navigationLabelPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationLabelPanel.Location = new System.Drawing.Point(3, 3);
            this.navigationLabelPanel.Name = "navigationLabelPanel";
            this.navigationLabelPanel.Size = new System.Drawing.Size(586, 19);
            this.navigationLabelPanel.TabIndex = 3;
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.separatorLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.separatorLabel.Location = new System.Drawing.Point(0, 18);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(586, 1);
            this.separatorLabel.TabIndex = 0;
            // 
            // navigationLabel
            // 
            this.navigationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigationLabel.Location = new System.Drawing.Point(0, 0);
            this.navigationLabel.Name = "navigationLabel";
            this.navigationLabel.Size = new System.Drawing.Size(586, 19);
            this.navigationLabel.TabIndex = 6;
            this.navigationLabel.Text = "navigationLabel";
            this.navigationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TTRRefcodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 472);
            this.Controls.Add(this.formPanel);
            this.Controls.Add(this.closeButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TTRRefcodeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TTR Refcode(s)";
            this.formPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.navigationLayoutPanel.ResumeLayout(false);
            this.navigationLayoutPanel.PerformLayout();
            this.navigationLabelPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
