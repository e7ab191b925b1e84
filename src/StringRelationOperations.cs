/*
 * String match operators reusing RelationOperations bits, each labelled via Description; the text
 * tests are bit combinations.
 */
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    internal enum StringRelationOperations
    {
        [Description("Equal")]
        EQUAL_TO = (int)RelationOperations.EQUAL_TO,
        [Description("NotEqual")]
        NOT_EQUAL = (int)RelationOperations.NOT_EQUAL,
        /// <summary>
        /// Combinations keep the values distinct: STARTS_WITH = 32|4 = 36, ENDS_WITH = 16|8 = 24,
        /// CONTAINS = 32|16|1 = 49.
        /// </summary>
        [Description("StartsWith")]
        STARTS_WITH = (int)(RelationOperations.GREATER_EQUAL | RelationOperations.LESS_THAN),
        [Description("EndsWith")]
        ENDS_WITH = (int)(RelationOperations.LESS_EQUAL | RelationOperations.GREATER_THAN),
        [Description("Contains")]
        CONTAINS = (int)(RelationOperations.GREATER_EQUAL | RelationOperations.LESS_EQUAL | RelationOperations.EQUAL_TO),
    }
}
