using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Has no state of its own. Every member reads or writes the occurrence fields of the one
    /// shared TTDSearch ordering options instance. Any number of these adapters therefore see and
    /// change the same sort state.
    /// </summary>
    internal class TTDSearchOccurrenceOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The column the occurrence list is sorted by. A value set here is what every later read
        /// returns, from any adapter for this list.
        /// </summary>
        public virtual int ColumnNumber
        {
            // Goes through the holder on each access and never caches the instance. A reader
            // always gets the instance the holder currently holds.
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceColumnNumber; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceColumnNumber = value; }
        }

        /// <summary>
        /// The direction used when sorting on the client. It is stored apart from ServerDescending,
        /// so the two can differ.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceLocalDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceLocalDescending = value; }
        }

        /// <summary>
        /// The direction requested from the server. It is kept independently of the local one.
        /// </summary>
        public virtual bool ServerDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceServerDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceServerDescending = value; }
        }
    }

    /// <summary>
    /// Same pattern as the occurrence adapter, but bound to the OccurrenceRefcode fields. Both
    /// lists live in one shared options instance, yet their settings never overwrite each other.
    /// </summary>
    internal class TTDSearchOccurrenceRefcodeOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// Reads and writes OccurrenceRefcodeColumnNumber only. Pointing this at
        /// OccurrenceColumnNumber would couple the two lists' sorting.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceRefcodeColumnNumber; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceRefcodeLocalDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceRefcodeServerDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.OccurrenceRefcodeServerDescending = value; }
        }
    }
}
