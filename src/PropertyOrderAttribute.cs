/*
 * Holds an integer sort order for a property; PropertySorter reads it, using zero when absent.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal class PropertyOrderAttribute : Attribute
    {
        private int value_ = 0;

        public PropertyOrderAttribute(int order)
        {
             value_ = order;
        }

        public int Order
        {
            get { return value_; }
        }
    }
}
