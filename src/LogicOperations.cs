/*
 * Bit flags for logic operators; AND, OR and NOT can be combined.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    [Flags]
    internal enum LogicOperations
    {
        NONE = 0,
        AND = 1,
        OR = 2,
        NOT = 4,
    }
}
