/*
 * Two IOrderingAdapter classes that read and write ordering settings in
 * TTDCompareOrderingOptionsHolder.Singleton.Instance: one uses the holder's Occurrence* members
 * and the other its OccurrenceRefcode* members. Neither class keeps state, so each get and set
 * reaches the holder instance at call time. These settings are separate from the TTDSearch
 * adapters, which use a different holder.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class TTDCompareOccurrenceOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The column index is handed to the holder unchecked.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceColumnNumber; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceColumnNumber = value; }
        }

        /// <summary>
        /// This is kept apart from ServerDescending, so local and server sort directions can
        /// differ.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceLocalDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceServerDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceServerDescending = value; }
        }
    }

    /// <summary>
    /// This matches the class above but on the OccurrenceRefcode* members, so both orderings
    /// persist side by side.
    /// </summary>
    internal class TTDCompareOccurrenceRefcodeOrderingAdapter: IOrderingAdapter
    {
        public virtual int ColumnNumber
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeColumnNumber; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeLocalDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeServerDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeServerDescending = value; }
        }
    }
}
