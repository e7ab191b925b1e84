/*
 * Holds a column number with separate local and server descending-order flags.
 */
namespace IXRARIO.Expert.Remote
{
    internal interface IOrderingAdapter
    {
        int ColumnNumber { get; set; }
        bool LocalDescending { get; set; }
        bool ServerDescending { get; set; }
    }
}
