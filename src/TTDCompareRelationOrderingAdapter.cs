using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Relation list sorting for the compare view. It is kept in the TTDCompare options, so it is
    /// distinct from the search relation list.
    /// </summary>
    internal class TTDCompareRelationOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// Column for the compare relation list, shared by every instance of this adapter.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationColumnNumber; }
            set { InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationColumnNumber = value; }
        }

        /// <summary>
        /// Client-side direction for the compare relation list.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationLocalDescending; }
            set { InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationLocalDescending = value; }
        }

        /// <summary>
        /// Server-side direction for the compare relation list, independent of the local one.
        /// </summary>
        public virtual bool ServerDescending
        {
            get { return InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationServerDescending; }
            set { InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationServerDescending = value; }
        }
    }

    /// <summary>
    /// Bound to the RelationRefcode fields of the TTDCompare options instance.
    /// </summary>
    internal class TTDCompareRelationRefcodeOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// Every write here is immediately seen by all readers of the compare relation refcode
        /// sort.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationRefcodeColumnNumber; }
            set { InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationRefcodeLocalDescending; }
            set { InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationRefcodeServerDescending; }
            set { InstanceHolder<Singleton<TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>, TTDCompareOrderingOptionsHolder, TTDCompareOrderingOptions>.Singleton.Instance.RelationRefcodeServerDescending = value; }
        }
    }
}
