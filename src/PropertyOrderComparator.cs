/*
 * Gives a sort key that orders entries by an integer rank and then, within equal ranks, by name;
 * Name exposes the name, while only CompareTo reads the rank.
 */
namespace IXRARIO.Expert.Remote
{
    using System;

    /****************************************************************************************/

    internal class PropertyOrderComparator : IComparable
    {
        private int order_ = 0;

        private string name_ = String.Empty;

        #region Public properties

        public string Name
        {
            get
            {
                return (name_);
            }
        }

        #endregion

        #region IComparable members

        /********************************************************************************/
        
        public int CompareTo(object obj)
        {
            // The argument must be a non-null PropertyOrderComparator, because the cast and the
            // field read throw otherwise.
            int order = ((PropertyOrderComparator)obj).order_;

            // A lower rank sorts first: rank 1 against rank 2 gives -1, and equal ranks fall back
            // to a culture-sensitive comparison of the names.
            if (order == order_)
            {
                string name = ((PropertyOrderComparator)obj).name_;

                return (String.Compare(name_, name));    
            }
            else if (order > order_)
                return (-1);
            else
                return (1);
        }

        #endregion

        #region Public constructor

        /********************************************************************************/
        
        public PropertyOrderComparator(string name, int order)
        {
            name_ = name;
            order_ = order;
        }

        #endregion
    }
}
