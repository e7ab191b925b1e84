/*
 * Holds a group of condition elements joined by one logic operator, with its fields shown in a
 * property grid. Callers add to, insert into and remove from an ordered list of nested elements.
 * GetNestedElements returns that same list, so enumerating it reflects later changes. Setting
 * GroupLogic raises a change notice for DisplayedInfo, the bracketed upper-case operator name, so
 * a bound label can refresh. The counts of operations and nested groups are recomputed on each
 * read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Collections;

using IXRARIO.Platform.Collections;


namespace IXRARIO.Expert.Remote
{
    [TypeConverter(typeof(PropertySorter))]
    class ConditionGroupInfo :
        ConditionElement
    {
        public virtual void AddNestedElement(ConditionElement element)
        {
            nestedElements_.Add(element);
        }
        public virtual void InsertNestedElement(int index, ConditionElement element)
        {
            // Follows List.Insert: an index equal to the count appends, and an index outside 0
            // through the count throws.
            nestedElements_.Insert(index, element);
        }
        public virtual void RemoveNestedElement(ConditionElement element)
        {
            // Removes only the first element equal to the argument, and does nothing if it is
            // absent.
            nestedElements_.Remove(element);
        }
        public virtual void RemoveNestedElementAt(int index)
        {
            nestedElements_.RemoveAt(index);
        }

        public override IEnumerable<ConditionElement> GetNestedElements()
        {
            return nestedElements_;
        }

        public override ConditionElementCategory GetElementCategory()
        {
            return ConditionElementCategory.OPERATION_GROUP;
        }

        public override string GetDisplayedInfo()
        {
            // For example, AND gives "[AND]". A logic value with no enum name makes GetName return
            // null, so the result is "[]".
            return String.Format("[{0}]", Enum.GetName(typeof(ConditionGroupLogic), groupLogic_)).ToUpper();
        }

        [DisplayName("Operation")]
        [TypeConverter(typeof(EnumTypeConverter))]
        [PropertyOrder(1)]
        [Category("General")]
        public ConditionGroupLogic GroupLogic
        {
            get { return groupLogic_; }
            // The notice names DisplayedInfo rather than GroupLogic because the displayed label is
            // derived from this value.
            set { SetProperty("DisplayedInfo", ref groupLogic_, value); }
        }

        [Category("General")]
        [ReadOnly(true)]
        [PropertyOrder(2)]
        [DisplayName("Conditions")]
        public int ConditionOperationCount
        {
            // Counts only direct children; operations inside nested groups are not included.
            get { return nestedElements_.OfType<ConditionOperationInfo>().Count<ConditionOperationInfo>(); }
        }
        [ReadOnly(true)]
        [Category("General")]
        [PropertyOrder(3)]
        [DisplayName("Nested Groups")]
        public int NestedGroupCount
        {
            get { return nestedElements_.OfType<ConditionGroupInfo>().Count<ConditionGroupInfo>(); }
        }
        [Browsable(false)]
        public string DisplayedInfo { get { return GetDisplayedInfo(); } }

        /// <summary>
        /// A new group starts as AND with no nested elements.
        /// </summary>
        protected ConditionGroupLogic groupLogic_ = ConditionGroupLogic.AND;
        protected List<ConditionElement> nestedElements_ = new List<ConditionElement>();
    }
}
