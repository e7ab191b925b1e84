// Stand-in for the remote services: the TTO service (structures by RefCode) and the TTR service
// (relations by standard name).
using System.Linq;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Stubs
{
    internal sealed partial class StandInService
    {
        public TTOSearchResponse Search(TTOSearchRequest request)
        {
            TTOSearchRequestParameters p = request.Parameters;
            TTOSearchResponseParameters result = new TTOSearchResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Structures.Where(s => Matches(s.RefCode, p))
                    .Select(s => new TTOSearchResponseData { ID = s.ID, RefCode = s.RefCode }), p, result);
            return new TTOSearchResponse { Parameters = result };
        }

        public TTOTopologyResponse GetTopology(TTOTopologyRequest request)
        {
            TTOTopologyRequestParameters p = request.Parameters;
            TTOTopologyResponseParameters result = new TTOTopologyResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Structures.Where(s => p.DataCollection.Any(d => d.ID == s.ID))
                    .Select(s => new TTOTopologyResponseData
                    {
                        ID = s.ID,
                        RefCode = s.RefCode,
                        Topology = data_.TopologyName(s.TopologyID),
                        Z = s.Z,
                        Representation = s.Representation,
                        MSRC = s.MSRC
                    }), p, result);
            return new TTOTopologyResponse { Parameters = result };
        }

        /// <summary>The relations of the structures with the RefCodes, at most ResultLimit rows.</summary>
        public TTORelationResponse GetRelation(TTORelationRequest request)
        {
            TTORelationRequestParameters p = request.Parameters;
            TTORelationResponseParameters result = new TTORelationResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Structures.Where(s => p.DataCollection.Contains(s.RefCode))
                    .Select(s => new TTORelationResponseData
                    {
                        ID = data_.RelationOf(s).ID,
                        RefCode = s.RefCode,
                        Standard = s.Standard,
                        Cluster = s.Cluster
                    }), new ListRequestParameters { ResultLimit = p.ResultLimit }, result);
            return new TTORelationResponse { Parameters = result };
        }

        public TTRSearchResponse Search(TTRSearchRequest request)
        {
            TTRSearchRequestParameters p = request.Parameters;
            TTRSearchResponseParameters result = new TTRSearchResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(data_.Relations.Where(r => Matches(r.Standard, p))
                    .Select(r => new TTRSearchResponseData { ID = r.ID, StandName = r.Standard, ClustName = r.Cluster }), p, result);
            return new TTRSearchResponse { Parameters = result };
        }

        public TTRRefcodeResponse GetRefcode(TTRRefcodeRequest request)
        {
            TTRRefcodeRequestParameters p = request.Parameters;
            TTRRefcodeResponseParameters result = new TTRRefcodeResponseParameters();
            if (Check(p, result))
                result.DataCollection = Page(StructuresOf(p.DataCollection)
                    .Select(s => new TTRRefcodeResponseData { StandName = s.Standard, ClustName = s.Cluster, RefCode = s.RefCode }), p, result);
            return new TTRRefcodeResponse { Parameters = result };
        }
    }
}
