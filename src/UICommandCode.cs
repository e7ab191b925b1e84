/*
 * UI command codes, implicitly numbered from NONE = 0 to CLOSE = 6.
 */
#region Using directives
#endregion

namespace IXRARIO.Expert.Remote
{
    internal enum UICommandCode
    {
        NONE,
        EXIT,
        SELECT_CONTROL,
        CONNECT,
        DISCONNECT,
        OPEN,
        CLOSE,
    }
}
