/*
 * Two IOrderingAdapter classes that read and write ordering settings in
 * TTDSearchOrderingOptionsHolder.Singleton.Instance: one uses the holder's Relation* members and
 * the other its RelationRefcode* members. Both classes are stateless, so each property access goes
 * to the holder instance at the moment of the call. The Occurrence adapters share this holder but
 * use other members, so changes there leave these untouched.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class TTDSearchRelationOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The column index is forwarded as given, with no bounds check.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationColumnNumber; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationColumnNumber = value; }
        }

        /// <summary>
        /// This is stored separately from ServerDescending, so the two directions can differ.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationLocalDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationServerDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationServerDescending = value; }
        }
    }

    /// <summary>
    /// This uses the same pattern as above on the RelationRefcode* members, so it has its own
    /// column and direction values.
    /// </summary>
    internal class TTDSearchRelationRefcodeOrderingAdapter: IOrderingAdapter
    {
        public virtual int ColumnNumber
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationRefcodeColumnNumber; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationRefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationRefcodeLocalDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationRefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationRefcodeServerDescending; }
            set { TTDSearchOrderingOptionsHolder.Singleton.Instance.RelationRefcodeServerDescending = value; }
        }
    }
}
