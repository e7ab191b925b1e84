namespace IXRARIO.Expert.Remote
{
    internal class NodeWrapperAdder : IVisitor
    {
        /// <summary>
        /// Any pair that is not group-in-group falls through to this overload and is ignored.
        /// </summary>
        public void Visit(TreeNodeWrapper parentWrapper,
                          TreeNodeWrapper childWrapper)
        {}

        public void Visit(ConditionGroupNodeWrapper groupWrapper,
                          ConditionGroupNodeWrapper nestedGroupWrapper)
        {
            // A null on either side means there is nothing to nest, so the call does nothing
            // rather than throwing.
            if ((groupWrapper       != null) &&
                (nestedGroupWrapper != null))
            {
                groupWrapper.WrappedInfo.AddNestedElement(nestedGroupWrapper.WrappedInfo);
            }
        }
    }
}
