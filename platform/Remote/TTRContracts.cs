/*
 * Contract of the TTR service. Search matches a pattern and returns rows of a Guid ID with
 * StandName and ClustName. GetRefcode takes a list of such IDs and returns StandName, ClustName
 * and RefCode rows. Both are paged list queries whose responses carry TotalCount and one page of
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>Topology-relation (TTR) service (path TTR/SOAP).</summary>
    [ServiceContract]
    public interface ISOAPTTRService
    {
        [OperationContract] TTRSearchResponse Search(TTRSearchRequest request);
        [OperationContract] TTRRefcodeResponse GetRefcode(TTRRefcodeRequest request);
    }

    // Search

    [DataContract]
    public class TTRSearchRequestParameters : SearchRequestParameters { }

    /// <summary>
    /// TTRSearchRequestParameters declares nothing; it inherits the pattern, operation, case flag
    /// and paging members from SearchRequestParameters.
    /// </summary>
    [DataContract]
    public class TTRSearchRequest
    {
        [DataMember] public TTRSearchRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTRSearchResponseData
    {
        /// <summary>
        /// The IDs to collect into a TTRRefcodeRequestDataCollection for GetRefcode.
        /// </summary>
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string StandName { get; set; }
        [DataMember] public string ClustName { get; set; }
    }

    [DataContract]
    public class TTRSearchResponseParameters : ListResponseParameters
    {
        [DataMember] public TTRSearchResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTRSearchResponse
    {
        [DataMember] public TTRSearchResponseParameters Parameters { get; set; }
    }

    // GetRefcode: for relation IDs from Search.

    [CollectionDataContract]
    public class TTRRefcodeRequestDataCollection : List<Guid>
    {
        public TTRRefcodeRequestDataCollection() { }
        /// <summary>
        /// Builds the request list straight from any Guid sequence, for example the IDs of selected
        /// search rows.
        /// </summary>
        public TTRRefcodeRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    [DataContract]
    public class TTRRefcodeRequestParameters : ListRequestParameters
    {
        [DataMember] public TTRRefcodeRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTRRefcodeRequest
    {
        [DataMember] public TTRRefcodeRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTRRefcodeResponseData
    {
        /// <summary>
        /// Rows carry no relation ID, only the two names and RefCode. The members match
        /// TTDRelationRefcodeResponseData, yet the two types are separate contracts.
        /// </summary>
        [DataMember] public string StandName { get; set; }
        [DataMember] public string ClustName { get; set; }
        [DataMember] public string RefCode { get; set; }
    }

    [DataContract]
    public class TTRRefcodeResponseParameters : ListResponseParameters
    {
        [DataMember] public TTRRefcodeResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTRRefcodeResponse
    {
        [DataMember] public TTRRefcodeResponseParameters Parameters { get; set; }
    }
}
