/*
 * Hosts one DataGridView that fills the whole control, and reports itself to the IUIControl host
 * under a fixed ID, name and description. The constructor lays out the grid through
 * InitializeComponent. Initialize and SelectControl do nothing here and are virtual, so a subclass
 * can supply its own behaviour.
 */
namespace IXRARIO.Expert.Remote
{
    using System;
    using System.Windows.Forms;

    using IXRARIO.Platform.Remote;

    /********************************************************************************/
	/// <summary>
    /// Summary description for TTDOccurrenceControl.
    /// </summary>

    public class TTDOccurrenceControl : UserControl, IUIControl
	{
        /// <summary>
        /// Created in InitializeComponent and docked to Fill, so it resizes with the control; no
        /// columns or data source are set here.
        /// </summary>
        private DataGridView dataGridView;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region IUIControl members

        public virtual void Initialize()
        {
        }

        public virtual void SelectControl()
        {
        }

        /// <summary>
        /// Returns a shared constant, so every instance reports the same ID.
        /// </summary>
        public virtual Guid ControlID
        {
            get
            {
                return (Constants.Controls.TTDOccurrenceID);
            }
        }

        public virtual string ControlName
        {
            get
            {
                return ("Occurrence");
            }
        }

        public virtual string ControlDescription
        {
            get
            {
                return ("Occurrence TTD");
            }
        }

        #endregion

        ///////////////////////////////////////////////////////////////////
        //						Class methods							 //
        ///////////////////////////////////////////////////////////////////	

        #region Public constructor

        public TTDOccurrenceControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Class implementation

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is false the call comes from the finalizer, so only unmanaged cleanup
            // may happen and the container is left alone.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            // The base class disposes its child controls, and the grid is one of them.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
		
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.Size = new System.Drawing.Size(410, 264);
            this.dataGridView.TabIndex = 0;
            // 
            // TTDOccurrenceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "TTDOccurrenceControl";
            this.Size = new System.Drawing.Size(410, 264);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion 
    }
}
