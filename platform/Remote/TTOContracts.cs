/*
 * Contract of the TTO service and its data types. Search returns rows of an int ID and a RefCode.
 * GetTopology takes such pairs back and returns rows with further columns, while GetRelation takes
 * RefCode strings alone. Object IDs here are ints, unlike the Guid IDs of the TTD and TTR
 * services, although GetRelation rows carry Guid IDs. GetRelation is the only operation whose
 * request has no paging or sorting.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>Topology-object (TTO) service (path TTO/SOAP).</summary>
    [ServiceContract]
    public interface ISOAPTTOService
    {
        [OperationContract] TTOSearchResponse Search(TTOSearchRequest request);
        [OperationContract] TTOTopologyResponse GetTopology(TTOTopologyRequest request);
        [OperationContract] TTORelationResponse GetRelation(TTORelationRequest request);
    }

    // Search

    [DataContract]
    public class TTOSearchRequestParameters : SearchRequestParameters { }

    [DataContract]
    public class TTOSearchRequest
    {
        [DataMember] public TTOSearchRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTOSearchResponseData
    {
        [DataMember] public int ID { get; set; }
        /// <summary>
        /// ID and RefCode together form the pair that GetTopology expects back.
        /// </summary>
        [DataMember] public string RefCode { get; set; }
    }

    [DataContract]
    public class TTOSearchResponseParameters : ListResponseParameters
    {
        [DataMember] public TTOSearchResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTOSearchResponse
    {
        [DataMember] public TTOSearchResponseParameters Parameters { get; set; }
    }

    // GetTopology: for (ID, RefCode) pairs from Search.

    [DataContract]
    public class TTOTopologyRequestData
    {
        /// <summary>
        /// Has the same two members as TTOSearchResponseData but is a separate contract, so each
        /// search row is copied field by field into one of these.
        /// </summary>
        [DataMember] public int ID { get; set; }
        [DataMember] public string RefCode { get; set; }
    }

    [CollectionDataContract]
    public class TTOTopologyRequestDataCollection : List<TTOTopologyRequestData>
    {
        public TTOTopologyRequestDataCollection() { }
        /// <summary>
        /// Copies any sequence of request rows, such as one projected from search results.
        /// </summary>
        public TTOTopologyRequestDataCollection(IEnumerable<TTOTopologyRequestData> items) : base(items) { }
    }

    [DataContract]
    public class TTOTopologyRequestParameters : ListRequestParameters
    {
        [DataMember] public TTOTopologyRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTOTopologyRequest
    {
        [DataMember] public TTOTopologyRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTOTopologyResponseData
    {
        [DataMember] public int ID { get; set; }
        [DataMember] public string RefCode { get; set; }
        /// <summary>
        /// Topology and Representation are strings; Z is an int and MSRC a double, the same type as
        /// in TTD occurrence-refcode rows.
        /// </summary>
        [DataMember] public string Topology { get; set; }
        [DataMember] public int Z { get; set; }
        [DataMember] public string Representation { get; set; }
        [DataMember] public double MSRC { get; set; }
    }

    [DataContract]
    public class TTOTopologyResponseParameters : ListResponseParameters
    {
        [DataMember] public TTOTopologyResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTOTopologyResponse
    {
        [DataMember] public TTOTopologyResponseParameters Parameters { get; set; }
    }

    // GetRelation: for RefCodes, at most ResultLimit rows.

    [CollectionDataContract]
    public class TTORelationRequestDataCollection : List<string>
    {
        public TTORelationRequestDataCollection() { }
        /// <summary>
        /// Holds plain RefCode strings, so GetRelation needs no IDs from Search.
        /// </summary>
        public TTORelationRequestDataCollection(IEnumerable<string> items) : base(items) { }
    }

    /// <summary>
    /// Derives from RequestParameters, so only ResultLimit, declared here, bounds the result: there
    /// is no offset, no sort column and no descending flag.
    /// </summary>
    [DataContract]
    public class TTORelationRequestParameters : RequestParameters
    {
        [DataMember] public TTORelationRequestDataCollection DataCollection { get; set; }
        /// <summary>
        /// With ResultLimit 100, one response returns at most 100 rows, and rows beyond those
        /// cannot be requested.
        /// </summary>
        [DataMember] public int ResultLimit { get; set; }
    }

    [DataContract]
    public class TTORelationRequest
    {
        [DataMember] public TTORelationRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTORelationResponseData
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string RefCode { get; set; }
        [DataMember] public string Standard { get; set; }
        [DataMember] public string Cluster { get; set; }
    }

    /// <summary>
    /// The response still extends ListResponseParameters, so TotalCount can report more matches
    /// than the ResultLimit rows returned.
    /// </summary>
    [DataContract]
    public class TTORelationResponseParameters : ListResponseParameters
    {
        [DataMember] public TTORelationResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTORelationResponse
    {
        [DataMember] public TTORelationResponseParameters Parameters { get; set; }
    }
}
