// Stand-in for the remote services: the TTD service (topologies, their indexes, occurrences and
// relations, and the compare of a transferred topology file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Stubs
{
    internal sealed partial class StandInService
    {
        private readonly Dictionary<(Guid Connection, Guid Transfer), string> transfers_ = new Dictionary<(Guid, Guid), string>();

        /// <summary>Keeps the file's text under a new transfer ID for the connection.</summary>
        public TTDTransferResponse Transfer(TTDTransferRequest request)
        {
            string text;
            using (StreamReader reader = new StreamReader(request.FileData))
                text = reader.ReadToEnd();
            TTDTransferResponseParameters result = new TTDTransferResponseParameters();
            if (Check(request.Parameters, result))
            {
                Guid transferID = Guid.NewGuid();
                transfers_[(request.Parameters.ConnectionID, transferID)] = text;
                result.TransferID = transferID.ToString();
            }
            return new TTDTransferResponse { Parameters = result };
        }

        public TTDSearchResponse Search(TTDSearchRequest request)
        {
            TTDSearchRequestParameters p = request.Parameters;
            TTDSearchResponseParameters result = new TTDSearchResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Topologies.Where(t => Matches(t.Name, p))
                    .Select(t => new TTDSearchResponseData { ID = t.ID, Name = t.Name }), p, result);
            return new TTDSearchResponse { Parameters = result };
        }

        /// <summary>
        /// The topologies equal to at least one of the transferred file's topologies (lines
        /// name, TS, CS, EPS, VS, tab-separated) on every criterion switched on.
        /// </summary>
        public TTDCompareResponse Compare(TTDCompareRequest request)
        {
            TTDCompareRequestParameters p = request.Parameters;
            TTDCompareResponseParameters result = new TTDCompareResponseParameters();
            if (!Check(p, result))
                return new TTDCompareResponse { Parameters = result };
            if (!transfers_.TryGetValue((p.ConnectionID, p.TransferID), out string text))
            {
                Fail(result, "Unknown transfer.");
                return new TTDCompareResponse { Parameters = result };
            }
            List<string[]> file = text.Split('\n').Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#")).Select(line => line.Split('\t'))
                .Where(f => f.Length >= 5).ToList();
            result.DataCollection = Page(data_.Topologies.Where(t => file.Any(f =>
                    (!p.CompareTS || f[1] == t.TS) && (!p.CompareCS || f[2] == t.CS) &&
                    (!p.CompareEPS || f[3] == t.EPS) && (!p.CompareVS || f[4] == t.VS)))
                .Select(t => new TTDCompareResponseData { ID = t.ID, Name = t.Name }), p, result);
            return new TTDCompareResponse { Parameters = result };
        }

        public TTDIndexResponse GetIndex(TTDIndexRequest request)
        {
            TTDIndexRequestParameters p = request.Parameters;
            TTDIndexResponseParameters result = new TTDIndexResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Indexes.Where(i => p.DataCollection.Contains(i.TopologyID))
                    .Select(i => new TTDIndexResponseData { ID = i.ID, Name = i.Name, TS = i.TS, NodeCount = i.NodeCount }), p, result);
            return new TTDIndexResponse { Parameters = result };
        }

        public TTDIndexNodeResponse GetIndexNode(TTDIndexNodeRequest request)
        {
            TTDIndexNodeRequestParameters p = request.Parameters;
            TTDIndexNodeResponseParameters result = new TTDIndexNodeResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Nodes.Where(n => p.DataCollection.Contains(n.IndexID))
                    .Select(n => new TTDIndexNodeResponseData
                    {
                        NodeID = n.ID,
                        TTDName = data_.TopologyName(data_.Indexes.First(i => i.ID == n.IndexID).TopologyID),
                        NodeOrder = n.Order,
                        NodeCS = n.CS,
                        NodeES = n.ES,
                        NodeVS = n.VS
                    }), p, result);
            return new TTDIndexNodeResponse { Parameters = result };
        }

        public TTDOccurrenceResponse GetOccurrence(TTDOccurrenceRequest request)
        {
            TTDOccurrenceRequestParameters p = request.Parameters;
            TTDOccurrenceResponseParameters result = new TTDOccurrenceResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Topologies.Where(t => p.DataCollection.Contains(t.ID))
                    .Select(t => new TTDOccurrenceResponseData
                    {
                        TTDID = t.ID,
                        TTDName = t.Name,
                        Occurrence = data_.Structures.Count(s => s.TopologyID == t.ID)
                    }), p, result);
            return new TTDOccurrenceResponse { Parameters = result };
        }

        public TTDOccurrenceRefcodeResponse GetOccurrenceRefcode(TTDOccurrenceRefcodeRequest request)
        {
            TTDOccurrenceRefcodeRequestParameters p = request.Parameters;
            TTDOccurrenceRefcodeResponseParameters result = new TTDOccurrenceRefcodeResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Structures.Where(s => p.DataCollection.Contains(s.TopologyID))
                    .Select(s => new TTDOccurrenceRefcodeResponseData
                    {
                        TTDID = s.TopologyID,
                        TTDName = data_.TopologyName(s.TopologyID),
                        RefCode = s.RefCode,
                        ZFWC = s.Z,
                        RepName = s.Representation,
                        MSRC = s.MSRC
                    }), p, result);
            return new TTDOccurrenceRefcodeResponse { Parameters = result };
        }

        public TTDRelationResponse GetRelation(TTDRelationRequest request)
        {
            TTDRelationRequestParameters p = request.Parameters;
            TTDRelationResponseParameters result = new TTDRelationResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Relations.Where(r => p.DataCollection.Contains(r.TopologyID))
                    .Select(r => new TTDRelationResponseData
                    {
                        ID = r.ID,
                        StandName = r.Standard,
                        ClustName = r.Cluster,
                        Occurrence = data_.Structures.Count(r.Holds)
                    }), p, result);
            return new TTDRelationResponse { Parameters = result };
        }

        public TTDRelationRefcodeResponse GetRelationRefcode(TTDRelationRefcodeRequest request)
        {
            TTDRelationRefcodeRequestParameters p = request.Parameters;
            TTDRelationRefcodeResponseParameters result = new TTDRelationRefcodeResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(StructuresOf(p.DataCollection)
                    .Select(s => new TTDRelationRefcodeResponseData { StandName = s.Standard, ClustName = s.Cluster, RefCode = s.RefCode }), p, result);
            return new TTDRelationRefcodeResponse { Parameters = result };
        }

        /// <summary>The structures of the relations with the IDs, in data-file order.</summary>
        private IEnumerable<Structure> StructuresOf(IEnumerable<Guid> relationIDs)
        {
            List<Relation> relations = data_.Relations.Where(r => relationIDs.Contains(r.ID)).ToList();
            return data_.Structures.Where(s => relations.Any(r => r.Holds(s)));
        }
    }
}
