/*
 * Visual style choices, implicitly numbered from Mozilla = 0 to Lines = 4.
 */
#region Using directives
#endregion

namespace IXRARIO.Expert.Remote
{
    internal enum VisualStyles
    {
        Mozilla,
        XP,
        Win9x,
        DoubleDots,
        Lines,
    }
}
