/*
 * Two IOrderingAdapter classes that read and write ordering settings in
 * TTDCompareOrderingOptionsHolder.Singleton.Instance: one uses the holder's Relation* members and
 * the other its RelationRefcode* members. No field is kept in either class, so each property
 * access goes to the holder instance at the moment of the call. The Occurrence adapters use the
 * same holder but different members, so they do not affect these values.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class TTDCompareRelationOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The index is stored in the holder with no range check.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationColumnNumber; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationColumnNumber = value; }
        }

        /// <summary>
        /// This writes a member separate from ServerDescending, so each direction is set on its
        /// own.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationLocalDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationServerDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationServerDescending = value; }
        }
    }

    /// <summary>
    /// This has the same shape as the class above but uses the RelationRefcode* members, so the two
    /// orderings stay independent.
    /// </summary>
    internal class TTDCompareRelationRefcodeOrderingAdapter: IOrderingAdapter
    {
        public virtual int ColumnNumber
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationRefcodeColumnNumber; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationRefcodeLocalDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationRefcodeServerDescending; }
            set { TTDCompareOrderingOptionsHolder.Singleton.Instance.RelationRefcodeServerDescending = value; }
        }
    }
}
