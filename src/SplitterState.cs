namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Describes the state of a splitter within its life-cycle
    /// </summary>
    public enum SplitterState
    {
        /// <summary>
        /// The splitter is collapsed
        /// </summary>
        Collapsed = 0,
        /// <summary>
        /// The splitter is in the process of expanding
        /// </summary>
        Expanding = 1,
        /// <summary>
        /// The splitter has expanded
        /// </summary>
        Expanded = 2,
        /// <summary>
        /// The splitter is in the process of collapsing
        /// </summary>
        Collapsing = 3
    }
}
