/*
 * Wraps a condition group as a tree node whose Text is bound to the group's DisplayedInfo, so the
 * label follows that property.
 */
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    internal class ConditionGroupNodeWrapper : BindableTreeNodeWrapper
    {
        public ConditionGroupNodeWrapper(ConditionGroupInfo conditionGroup)
        : base(conditionGroup)
        {
            DataBindings.Add("Text",
                             WrappedElement,
                             "DisplayedInfo");
        }

        public ConditionGroupInfo WrappedInfo => (ConditionGroupInfo)WrappedElement;
    }
}
