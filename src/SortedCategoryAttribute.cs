using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// A property grid category shown at a given place among count categories. The grid sorts
    /// categories by name, so the name is prefixed with (count - index) tabs: tabs sort before any
    /// letter and are not drawn, which puts index 1 first.
    /// </summary>
    internal class SortedCategoryAttribute : CategoryAttribute
    {
        public SortedCategoryAttribute(string category, int index, int count)
            : base(new string('\t', count - index) + category)
        {
        }
    }
}
