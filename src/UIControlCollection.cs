/*
 * Base for control collections: a Guid-keyed map of controls that derived classes fill, with
 * lookup, enumeration and a remembered selection. Select, the indexer and enumeration all read the
 * one dictionary.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Base of the control collections: derived classes fill controlMapper_ and set selectedID_ in
    /// their constructors; Select records the chosen control.
    /// </summary>
    internal abstract class UIControlCollection : IUIControlCollection
    {
        protected Dictionary<Guid, IUIControl> controlMapper_ = null;
        protected Guid selectedID_ = Guid.Empty;

        public IUIControl Select(Guid controlID)
        {
            // The lookup runs before the assignment, so an unknown ID throws KeyNotFoundException
            // and the previous selection stays in place.
            IUIControl control = this[controlID];

            selectedID_ = controlID;
            return control;
        }

        public IUIControl this[Guid controlID]
        {
            get { return controlMapper_[controlID]; }
        }

        public Guid SelectedID
        {
            get { return selectedID_; }
        }

        public IEnumerator<KeyValuePair<Guid, IUIControl>> GetEnumerator()
        {
            return controlMapper_.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public virtual void Dispose()
        {
        }
    }
}
