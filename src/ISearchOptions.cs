namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The options of a search tab that its search reads: comparison, case, trimming and the page
    /// size.
    /// </summary>
    internal interface ISearchOptions
    {
        ComparisonMode SearchMode { get; }

        bool IgnoreCase { get; }

        DescribedTrimModes TrimMode { get; }

        int SearchResultLimit { get; }
    }
}
