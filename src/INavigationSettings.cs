/*
 * Writable paging settings: limit, offset and a total count.
 */
namespace IXRARIO.Expert.Remote
{
    internal interface INavigationSettings
    {
        int Limit { get; set; }

        int Offset { get; set; }

        int TotalCount { get; set; }
    }
}
