namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The tree node of a condition of any kind; its text follows the condition's DisplayedInfo as
    /// a group's node follows the group's.
    /// </summary>
    internal class ConditionNodeWrapper : BindableTreeNodeWrapper
    {
        public ConditionNodeWrapper(ConditionOperationInfo condition)
        : base(condition)
        {
            DataBindings.Add("Text",
                             WrappedElement,
                             "DisplayedInfo");
        }
    }
}
