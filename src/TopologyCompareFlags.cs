/*
 * Combinable bit flags for topology comparison; None is zero, the rest single bits.
 */
namespace IXRARIO.Expert.Remote
{
    using System;

    [Flags]
    public enum TopologyCompareFlags
    {
        None = 0,
        CompareTS = 1,
        CompareCS = 2,
        CompareEPS = 4,
        CompareVS = 8
    }
}
