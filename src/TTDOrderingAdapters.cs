namespace IXRARIO.Expert.Remote
{
    using IXRARIO.Platform.Common;
    
    /// <summary>
    /// The TTD search main retrieve ordering parameters holder.
    /// </summary>
    internal class MainTTDSearchOrderingAdapter : IOrderingAdapter
    {
        /// <summary>
        /// The column number to sorting.
        /// </summary>
        public virtual int ColumnNumber 
        {
            // The adapter holds no state of its own. Every get and set goes straight to the shared
            // holder, so all instances of this class see and change the same values.
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.MainColumnNumber;
            }
            set
            {
                // The column number is stored as given, without checking it against the column
                // count.
                TTDSearchOrderingOptionsHolder.Singleton.Instance.MainColumnNumber = value;
            }
        }

        /// <summary>
        /// A flag of the local sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool LocalDescending 
        {
            // Local and server directions are separate flags, so a view can order its rows one way
            // while asking the server for the other. Setting one leaves the other unchanged.
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.MainLocalDescending;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.MainLocalDescending = value;
            }
        }

        /// <summary>
        /// A flag of the server sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool ServerDescending 
        {
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.MainServerDescending;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.MainServerDescending = value;
            }
        }
    }

    /// <summary>
    /// The TTD compare mode topology retrieve ordering parameters holder.
    /// </summary>
    internal class TTDCompareTopologyOrderingAdapter : IOrderingAdapter
    {
        /// <summary>
        /// The column number to sorting.
        /// </summary>
        public virtual int ColumnNumber
        {
            get
            {
                // Reads the compare holder, not the search one, so compare topology sorting is
                // kept in its own members.
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.MainColumnNumber;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.MainColumnNumber = value;
            }
        }

        /// <summary>
        /// A flag of the local sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool LocalDescending
        {
            get
            {
                // All three properties must use the same holder and the same member prefix. Mixing
                // them would pair one view's column with another view's direction.
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.MainLocalDescending;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.MainLocalDescending = value;
            }
        }

        /// <summary>
        /// A flag of the server sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool ServerDescending
        {
            get
            {
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.MainServerDescending;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.MainServerDescending = value;
            }
        }
    }

    /// <summary>
    /// The TTD search index condition retrieve ordering parameters holder.
    /// </summary>
    internal class TTDSearchIndexOrderingAdapter : IOrderingAdapter
    {
        /// <summary>
        /// The column number to sorting.
        /// </summary>
        public virtual int ColumnNumber 
        {
            get
            {
                // Uses Index members, not Main. The index condition sort lives in separate members
                // of the same holder as the main search sort.
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexColumnNumber;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexColumnNumber = value;
            }

        }

        /// <summary>
        /// A flag of the local sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool LocalDescending
        {
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexLocalDescending;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexLocalDescending = value;
            }
        }

        /// <summary>
        /// A flag of the server sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool ServerDescending
        {
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexServerDescending;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexServerDescending = value;
            }
        }
    }

    /// <summary>
    /// The TTD search index element retrieve ordering parameters holder.
    /// </summary>
    internal class TTDSearchIndexNodeOrderingAdapter : IOrderingAdapter
    {
        /// <summary>
        /// The column number to sorting.
        /// </summary>
        public virtual int ColumnNumber 
        {
            get
            {
                // Uses IndexNode members, a third set in the search holder. Pointing this adapter
                // at the Index members would make the element and condition views share one sort.
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexNodeColumnNumber;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexNodeColumnNumber = value;
            }
        }

        /// <summary>
        /// A flag of the local sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool LocalDescending
        {
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.IndexNodeLocalDescending;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.
                    IndexNodeLocalDescending = value;
            }
        }

        /// <summary>
        /// A flag of the server sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool ServerDescending
        {
            get
            {
                return TTDSearchOrderingOptionsHolder.Singleton.Instance.
                    IndexNodeServerDescending;
            }
            set
            {
                TTDSearchOrderingOptionsHolder.Singleton.Instance.
                    IndexNodeServerDescending = value;
            }
        }
    }

    /// <summary>
    /// The TTD compare mode index condition retrieve ordering parameters holder.
    /// </summary>
    internal class TTDCompareIndexOrderingAdapter : IOrderingAdapter
    {
        /// <summary>
        /// The column number to sorting.
        /// </summary>
        public virtual int ColumnNumber 
        {
            get
            {
                // Compare counterpart of the search index adapter; it reads the compare holder's
                // Index members.
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.
                    IndexColumnNumber;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexColumnNumber = value;
            }
        }

        /// <summary>
        /// A flag of the local sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool LocalDescending
        {
            get
            {
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.
                    IndexLocalDescending;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexLocalDescending = value;
            }
        }

        /// <summary>
        /// A flag of the server sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool ServerDescending
        {
            get
            {
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.
                    IndexServerDescending;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexServerDescending = value;
            }
        }
    }

    /// <summary>
    /// The TTD compare mode index element retrieve ordering parameters holder.
    /// </summary>
    internal class TTDCompareIndexNodeOrderingAdapter : IOrderingAdapter
    {
        /// <summary>
        /// The column number to sorting.
        /// </summary>
        public virtual int ColumnNumber 
        {
            get
            {
                // Compare counterpart of the search index element adapter. The getter and setter
                // must name the same member, or a sort chosen here would never be read back.
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexNodeColumnNumber;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexNodeColumnNumber = value;
            }
        }

        /// <summary>
        /// A flag of the local sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool LocalDescending
        {
            get
            {
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.IndexNodeLocalDescending;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.
                    IndexNodeLocalDescending = value;
            }
        }

        /// <summary>
        /// A flag of the server sorting order: True for descending order; otherwise, False.
        /// </summary>
        public virtual bool ServerDescending
        {
            get
            {
                return TTDCompareOrderingOptionsHolder.Singleton.Instance.
                    IndexNodeServerDescending;
            }
            set
            {
                TTDCompareOrderingOptionsHolder.Singleton.Instance.
                    IndexNodeServerDescending = value;
            }
        }
    }
}
