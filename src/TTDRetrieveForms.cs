using System;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The occurrences of topologies and, for the selected ones, their RefCodes: the split view of
    /// TTDIndexesFormEx over other data.
    /// </summary>
    public class TTDOccurrenceForm : TTDIndexesFormEx
    {
        internal TTDOccurrenceForm(Guid connectionID, bool userRegistered, IEnumerable<Guid> topologySource,
                                   INavigationAdapter navigation, IOrderingAdapter ordering, IOrderingAdapter refcodeOrdering)
            : base(connectionID, userRegistered, topologySource, navigation, ordering, refcodeOrdering,
                   "Occurrence(s)", Methods.OccurrenceTTD, new[] { null, "Name", "Occurrence" },
                   "Refcode(s)", Methods.OccurrenceRefcodeTTD, new[] { null, "Name", "RefCode", "Z", "Representation", "MSRC" })
        {
        }
    }

    /// <summary>
    /// The relations of topologies and, for the selected ones, their RefCodes.
    /// </summary>
    public class TTDRelationForm : TTDIndexesFormEx
    {
        internal TTDRelationForm(Guid connectionID, bool userRegistered, IEnumerable<Guid> topologySource,
                                 INavigationAdapter navigation, IOrderingAdapter ordering, IOrderingAdapter refcodeOrdering)
            : base(connectionID, userRegistered, topologySource, navigation, ordering, refcodeOrdering,
                   "Relation(s)", Methods.RelationTTD, new[] { null, "Standard", "Cluster", "Occurrence" },
                   "Refcode(s)", Methods.RelationRefcodeTTD, new[] { "Standard", "Cluster", "RefCode" })
        {
        }
    }
}
