/*
 * Exposes a paging window as a read-only limit and offset.
 */
namespace IXRARIO.Expert.Remote
{
    internal interface INavigationAdapter
    {
        int Limit { get; }

        int Offset { get; }
    }
}
