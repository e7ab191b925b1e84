using System;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// An identifiable tab strip button.
    /// </summary>
    public class IdentifiableTabStripButton : TabStripButton
    {
        #region Monitors
        /// <summary>
        /// The ID is set only by the constructor and can't be changed afterwards.
        /// </summary>
        private Guid controlID_ = Guid.Empty;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the IdentifiableTabStripButton class.
        /// </summary>
        /// <param name="controlID">Control ID.</param>
        public IdentifiableTabStripButton(Guid controlID)
        {
            controlID_= controlID;
        }

        #endregion
        #region Properties
        /// <summary>
        /// The ID is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public Guid ControlID
        {
            get { return controlID_; }
        }
        #endregion
    }
}
