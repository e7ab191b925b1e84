using System;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Groups logic.
    /// </summary>
    internal enum ConditionGroupLogic
    {
        /// <summary>
        /// The numbers are explicit and not consecutive, so cast by value rather than by position.
        /// </summary>
        [Description("And")]
        AND = 1, 
        [Description("Or")]
        OR = 2, 
        [Description("NotAnd")]
        NOT_AND = 5, 
        [Description("NotOr")]
        NOT_OR = 6,
    }

    /// <summary>
    /// LEFT_RIGHT and ALL are combinations of the single bits: 2|4 gives 6 and 1|2|4 gives 7. The
    /// enum has no [Flags] attribute.
    /// </summary>
    internal enum DescribedTrimModes
    {
        [Description("NotUse")]
        NOT_USE = (0),
        [Description("Inside")]
        INSIDE = (1),
        [Description("Left")]
        LEFT = (2),
        [Description("Right")]
        RIGHT = (4),
        [Description("LeftRight")]
        LEFT_RIGHT = (2 | 4),
        [Description("All")]
        ALL = (1 | 2 | 4),
    }

    /// <summary>
    /// The categories are single bits and can be combined; for example, INTEGER_OPERATION |
    /// STRING_OPERATION gives 36.
    /// </summary>
    [Flags]
    internal enum ConditionElementCategory
    {
        /// <summary>
        /// Indicates no category.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Indicates condition element is operation group element.
        /// </summary>
        OPERATION_GROUP = 1,
        /// <summary>
        /// Indicates operation of boolean can be used.
        /// </summary>
        BOOLEAN_OPERATION = 2,
        /// <summary>
        /// Indicates operation of integer can be used.
        /// </summary>
        INTEGER_OPERATION = 4,
        /// <summary>
        /// Indicates operation of float can be used.
        /// </summary>
        FLOAT_OPERATION = 8,
        /// <summary>
        /// Indicates operation of double can be used.
        /// </summary>
        DOUBLE_OPERATION = 16,
        /// <summary>
        /// Indicates operation of string can be used.
        /// </summary>
        STRING_OPERATION = 32,
    }

    /// <summary>
    /// The values start at 1, so 0 is not a defined member.
    /// </summary>
    internal enum BooleanRelationOperations
    {
        [Description("==")]
        EQUAL_TO = 1,
        [Description("!=")]
        NOT_EQUAL = 2,
    }

    /// <summary>
    /// The values run from 1 to 4; default(ComparisonMode), which is 0, is not a defined member.
    /// </summary>
    internal enum ComparisonMode
    {
        [Description("Equal")]
        EQUAL = 1,
        [Description("Contains")]
        CONTAINS = 2,
        [Description("StartsWith")]
        STARTS_WITH = 3,
        [Description("EndsWith")]
        ENDS_WITH = 4,
    }

    /// <summary>
    /// ADD and REMOVE take implicit values 0 and 1, so default(CompareOptionsChangeMode) is ADD.
    /// </summary>
    internal enum CompareOptionsChangeMode
    {
        ADD,
        REMOVE,
    }
}
