/*
 * Flags choosing displayed text; ALL combines PERCENTAGE and TEXT (value 3).
 */
#region Using directives

using System;

#endregion

namespace IXRARIO.Expert.Remote
{
    [Flags]
    internal enum TextDisplayModes
    {
        NONE = 0,
        PERCENTAGE = 1,
        TEXT = 2,
        ALL = PERCENTAGE | TEXT,
    }
}
