/*
 * Relation operators as distinct bits, letting other enums compose them bitwise.
 */
namespace IXRARIO.Expert.Remote
{
    internal enum RelationOperations
    {
        NONE = 0,
        EQUAL_TO = 1,
        NOT_EQUAL = 2,
        LESS_THAN = 4,
        GREATER_THAN = 8,
        LESS_EQUAL = 16,
        GREATER_EQUAL = 32,
    }
}
