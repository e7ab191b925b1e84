/*
 * Combinable trim flags: INSIDE, BEGIN and END are separate bits.
 */
#region Using directives

using System;

#endregion

namespace IXRARIO.Expert.Remote
{
    [Flags]
    internal enum TrimModes
    {
        NONE = 0,
        INSIDE = 1,
        BEGIN = 2,
        END = 4,
    }
}
