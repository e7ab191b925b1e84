/*
 * Two IOrderingAdapter classes that read and write ordering settings kept in
 * TTROrderingOptionsHolder.Singleton.Instance: one uses the holder's Main* members and the other
 * its Refcode* members. No adapter has fields, so each property access goes to the holder instance
 * when called, and adapters created at different times share whatever the holder stores.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class MainTTROrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The value is forwarded without a range check, so the holder receives the int exactly as
        /// given.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return TTROrderingOptionsHolder.Singleton.Instance.MainColumnNumber; }
            set { TTROrderingOptionsHolder.Singleton.Instance.MainColumnNumber = value; }
        }

        /// <summary>
        /// This is stored apart from ServerDescending, so a local sort direction can differ from
        /// the server one.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return TTROrderingOptionsHolder.Singleton.Instance.MainLocalDescending; }
            set { TTROrderingOptionsHolder.Singleton.Instance.MainLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTROrderingOptionsHolder.Singleton.Instance.MainServerDescending; }
            set { TTROrderingOptionsHolder.Singleton.Instance.MainServerDescending = value; }
        }
    }

    /// <summary>
    /// This mirrors MainTTROrderingAdapter on the Refcode* members, so the two column and direction
    /// settings are kept separately.
    /// </summary>
    internal class RefcodeTTROrderingAdapter: IOrderingAdapter
    {
        public virtual int ColumnNumber
        {
            get { return TTROrderingOptionsHolder.Singleton.Instance.RefcodeColumnNumber; }
            set { TTROrderingOptionsHolder.Singleton.Instance.RefcodeColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return TTROrderingOptionsHolder.Singleton.Instance.RefcodeLocalDescending; }
            set { TTROrderingOptionsHolder.Singleton.Instance.RefcodeLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTROrderingOptionsHolder.Singleton.Instance.RefcodeServerDescending; }
            set { TTROrderingOptionsHolder.Singleton.Instance.RefcodeServerDescending = value; }
        }
    }
}
