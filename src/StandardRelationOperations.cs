/*
 * Symbolic relation operators reusing RelationOperations values one-to-one, each tagged with its
 * symbol via Description.
 */
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    internal enum StandardRelationOperations
    {
        [Description("==")]
        EQUAL_TO = (int)RelationOperations.EQUAL_TO,
        [Description("!=")]
        NOT_EQUAL = (int)RelationOperations.NOT_EQUAL,
        /// <summary>
        /// LESS and GREATER rename LESS_THAN and GREATER_THAN but keep their values, so casts stay
        /// aligned.
        /// </summary>
        [Description("<")]
        LESS = (int)RelationOperations.LESS_THAN,
        [Description(">")]
        GREATER = (int)RelationOperations.GREATER_THAN,
        [Description("<=")]
        LESS_EQUAL = (int)RelationOperations.LESS_EQUAL,
        [Description(">=")]
        GREATER_EQUAL = (int)RelationOperations.GREATER_EQUAL,
    }
}
