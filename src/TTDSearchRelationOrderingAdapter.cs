using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Persists sorting for the search relation list in the Relation fields of the shared TTDSearch
    /// options instance. It keeps no state of its own.
    /// </summary>
    internal class TTDSearchRelationOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// Relation column index. Occurrence and refcode lists in the same instance keep their own
        /// columns.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationColumnNumber; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationColumnNumber = value; }
        }

        /// <summary>
        /// Local direction for the relation list. Changing it leaves the server direction
        /// untouched.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationLocalDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationLocalDescending = value; }
        }

        /// <summary>
        /// Server direction for the relation list. It is stored separately from the local
        /// direction.
        /// </summary>
        public virtual bool ServerDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationServerDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationServerDescending = value; }
        }
    }

    /// <summary>
    /// Bound to the RelationRefcode fields of the TTDSearch options, which stay separate from the
    /// plain Relation fields.
    /// </summary>
    internal class TTDSearchRelationRefcodeOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// Shared column for the relation refcode list. Every adapter instance reads and writes the
        /// same stored value.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationRefcodeColumnNumber; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationRefcodeLocalDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationRefcodeServerDescending; }
            set { InstanceHolder<Singleton<TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>, TTDSearchOrderingOptionsHolder, TTDSearchOrderingOptions>.Singleton.Instance.RelationRefcodeServerDescending = value; }
        }
    }
}
