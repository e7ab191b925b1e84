/*
 * Two IOrderingAdapter classes that read and write ordering settings in
 * TTDSearchOrderingOptionsHolder.Singleton.Instance: one uses the holder's Occurrence* members and
 * the other its OccurrenceRefcode* members. Neither class has fields, so every get and set reaches
 * the holder instance when called. Because the holder differs from the TTDCompare one, same-named
 * settings here and in the compare adapters do not share values.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class TTDSearchOccurrenceOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The value reaches the holder unchecked, so any int is stored.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceColumnNumber; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceColumnNumber = value; }
        }

        /// <summary>
        /// This is independent of ServerDescending, because each writes its own holder member.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceLocalDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceServerDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceServerDescending = value; }
        }
    }

    /// <summary>
    /// This mirrors the class above on the OccurrenceRefcode* members, so its column and directions
    /// are kept apart.
    /// </summary>
    internal class TTDSearchOccurrenceRefcodeOrderingAdapter: IOrderingAdapter
    {
        public virtual int ColumnNumber
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeColumnNumber; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeLocalDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeServerDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.OccurrenceRefcodeServerDescending = value; }
        }
    }
}
