namespace IXRARIO.Expert.Remote
{
    internal class NodeWrapperAdder : IVisitor
    {
        /// <summary>
        /// A pair whose parent is not a group falls through to this overload and is ignored.
        /// </summary>
        public void Visit(TreeNodeWrapper parentWrapper,
                          TreeNodeWrapper childWrapper)
        {}

        public void Visit(ConditionGroupNodeWrapper groupWrapper,
                          TreeNodeWrapper nestedWrapper)
        {
            // A null on either side means there is nothing to nest, so the call does nothing
            // rather than throwing. The nested element is a group or a condition.
            if ((groupWrapper  != null) &&
                (nestedWrapper != null))
            {
                groupWrapper.WrappedInfo.AddNestedElement(nestedWrapper.WrappedElement);
            }
        }
    }
}
