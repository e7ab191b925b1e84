/*
 * Two IOrderingAdapter classes that read and write ordering settings kept in
 * TTOOrderingOptionsHolder.Singleton.Instance: one uses the holder's Main* members and the other
 * its Topology* members. Neither class has fields, so every get and set goes to the holder
 * instance at the moment of the call, and a new adapter sees values set through an earlier one.
 */
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    internal class MainTTOOrderingAdapter: IOrderingAdapter
    {
        /// <summary>
        /// The column index is passed to the holder unchecked, so any int, including negative
        /// values, is stored as given.
        /// </summary>
        public virtual int ColumnNumber
        {
            get { return TTOOrderingOptionsHolder.Singleton.Instance.MainColumnNumber; }
            set { TTOOrderingOptionsHolder.Singleton.Instance.MainColumnNumber = value; }
        }

        /// <summary>
        /// This writes a different holder member than ServerDescending, so the two sort directions
        /// are set independently.
        /// </summary>
        public virtual bool LocalDescending
        {
            get { return TTOOrderingOptionsHolder.Singleton.Instance.MainLocalDescending; }
            set { TTOOrderingOptionsHolder.Singleton.Instance.MainLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTOOrderingOptionsHolder.Singleton.Instance.MainServerDescending; }
            set { TTOOrderingOptionsHolder.Singleton.Instance.MainServerDescending = value; }
        }
    }

    /// <summary>
    /// This follows the same pattern as the class above but uses the Topology* members, so setting
    /// it leaves the Main* values as they were.
    /// </summary>
    internal class TopologyTTOOrderingAdapter: IOrderingAdapter
    {
        public virtual int ColumnNumber
        {
            get { return TTOOrderingOptionsHolder.Singleton.Instance.TopologyColumnNumber; }
            set { TTOOrderingOptionsHolder.Singleton.Instance.TopologyColumnNumber = value; }
        }

        public virtual bool LocalDescending
        {
            get { return TTOOrderingOptionsHolder.Singleton.Instance.TopologyLocalDescending; }
            set { TTOOrderingOptionsHolder.Singleton.Instance.TopologyLocalDescending = value; }
        }

        public virtual bool ServerDescending
        {
            get { return TTOOrderingOptionsHolder.Singleton.Instance.TopologyServerDescending; }
            set { TTOOrderingOptionsHolder.Singleton.Instance.TopologyServerDescending = value; }
        }
    }
}
