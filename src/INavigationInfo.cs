/*
 * Read-only view of paging state: page bounds, current index, page count and first/last-page
 * flags.
 */
namespace IXRARIO.Expert.Remote
{
    internal interface INavigationInfo
    {
        int PageEnd { get; }

        int PageStart { get; }

        int PageIndex { get; }

        int PageCount { get; }

        bool IsLastPage { get; }

        bool IsFirstPage { get; }
    }
}
