using System;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The tabs of the main control: the TTD Search and Compare controls that the base class
    /// builds, then the TTO, TTR and TTA controls.
    /// </summary>
    internal class MainControlCollection : TTDControlCollection
    {
        public MainControlCollection(Guid parentID)
            : base(parentID)
        {
            controlMapper_.Add(Constants.Controls.TTOControlID, new TTOControl(parentID));
            controlMapper_.Add(Constants.Controls.TTRControlID, new TTRControl(parentID));
            controlMapper_.Add(Constants.Controls.TTAControlID, new TTAControl(parentID));
        }
    }
}
