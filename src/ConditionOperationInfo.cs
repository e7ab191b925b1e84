using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// A single condition of a query: a leaf with a name, whose category tells the kind of value
    /// it compares.
    /// </summary>
    [TypeConverter(typeof(PropertySorter))]
    internal abstract class ConditionOperationInfo : ConditionElement
    {
        protected ConditionOperationInfo(string name, ConditionElementCategory category)
        {
            name_ = name;
            category_ = category;
        }

        [Category("General")]
        [ReadOnly(true)]
        [PropertyOrder(1)]
        [DisplayName("Condition")]
        public string Name
        {
            get { return name_; }
        }

        [Browsable(false)]
        public string DisplayedInfo { get { return GetDisplayedInfo(); } }

        /// <summary>
        /// A new condition of the same kind and values, with no subscriber of this one.
        /// </summary>
        public abstract ConditionOperationInfo Copy();

        public override IEnumerable<ConditionElement> GetNestedElements()
        {
            return Enumerable.Empty<ConditionElement>();
        }

        public override ConditionElementCategory GetElementCategory()
        {
            return category_;
        }

        private readonly string name_;
        private readonly ConditionElementCategory category_;
    }
}
