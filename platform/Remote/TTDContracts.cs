/*
 * Service contract of the TTD service and the types its nine operations exchange. Transfer uploads
 * a file and answers with a TransferID, which Compare then takes as a Guid to page through its
 * comparison results. The other operations are list queries: Search matches a pattern, and six
 * operations take a list of Guid IDs, each returning rows of its own shape. Every list response
 * carries TotalCount plus one page of DataCollection rows. The request's ResultOffset,
 * ResultLimit, FieldNumber and Descending members choose that page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>Topology-database (TTD) service (path TTD/SOAP); its binding is streamed.</summary>
    [ServiceContract]
    public interface ISOAPTTDService
    {
        /// <summary>
        /// Transfer is the only operation here with message contracts and a Stream; all the others
        /// use data contracts.
        /// </summary>
        [OperationContract] TTDTransferResponse Transfer(TTDTransferRequest request);
        [OperationContract] TTDSearchResponse Search(TTDSearchRequest request);
        /// <summary>
        /// Needs a TransferID from an earlier Transfer call.
        /// </summary>
        [OperationContract] TTDCompareResponse Compare(TTDCompareRequest request);
        [OperationContract] TTDOccurrenceResponse GetOccurrence(TTDOccurrenceRequest request);
        /// <summary>
        /// Takes the same kind of Guid list as GetOccurrence but returns wider rows, with RefCode
        /// and further columns.
        /// </summary>
        [OperationContract] TTDOccurrenceRefcodeResponse GetOccurrenceRefcode(TTDOccurrenceRefcodeRequest request);
        [OperationContract] TTDRelationResponse GetRelation(TTDRelationRequest request);
        /// <summary>
        /// GetRelation and GetRelationRefcode both take TTD IDs, but only GetRelation rows keep a
        /// Guid ID.
        /// </summary>
        [OperationContract] TTDRelationRefcodeResponse GetRelationRefcode(TTDRelationRefcodeRequest request);
        [OperationContract] TTDIndexResponse GetIndex(TTDIndexRequest request);
        /// <summary>
        /// GetIndex rows carry a Guid ID, the form this operation's ID list expects.
        /// </summary>
        [OperationContract] TTDIndexNodeResponse GetIndexNode(TTDIndexNodeRequest request);
    }

    // Transfer: a file upload; Parameters travel in a header, the file is the streamed body.

    [DataContract]
    public class TTDTransferRequestParameters : RequestParameters
    {
        [DataMember] public string FileName { get; set; }
    }

    /// <summary>
    /// A message contract rather than a data contract, because WCF streaming requires the Stream to
    /// be the sole body member, which leaves any other values to headers.
    /// </summary>
    [MessageContract]
    public class TTDTransferRequest
    {
        [MessageHeader] public TTDTransferRequestParameters Parameters { get; set; }
        /// <summary>
        /// Under the streamed binding, the stream is read and sent during the call instead of being
        /// buffered whole. Files of any size up to the receiver's message limit can therefore go.
        /// </summary>
        [MessageBodyMember] public Stream FileData { get; set; }
    }

    [DataContract]
    public class TTDTransferResponseParameters : ResponseParameters
    {
        /// <summary>
        /// Returned as a string, whereas Compare's TransferID is a Guid, so the caller converts it
        /// between the two calls, for example with Guid.Parse.
        /// </summary>
        [DataMember] public string TransferID { get; set; }
    }

    [MessageContract]
    public class TTDTransferResponse
    {
        /// <summary>
        /// An operation whose request is a message contract must also return one, so the
        /// data-contract payload is wrapped as the single body member.
        /// </summary>
        [MessageBodyMember] public TTDTransferResponseParameters Parameters { get; set; }
    }

    // Search

    [DataContract]
    public class TTDSearchRequestParameters : SearchRequestParameters { }

    /// <summary>
    /// Search sends the pattern, the operation, the case flag and the paging members, all inherited
    /// through TTDSearchRequestParameters, which declares nothing of its own.
    /// </summary>
    [DataContract]
    public class TTDSearchRequest
    {
        [DataMember] public TTDSearchRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDSearchResponseData
    {
        /// <summary>
        /// Search rows give a Guid ID, the same type the ID-list operations below take.
        /// </summary>
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    public class TTDSearchResponseParameters : ListResponseParameters
    {
        /// <summary>
        /// Holds one page of rows while TotalCount counts all matches: with TotalCount 45 and
        /// ResultLimit 20, the pages start at offsets 0, 20 and 40.
        /// </summary>
        [DataMember] public TTDSearchResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDSearchResponse
    {
        [DataMember] public TTDSearchResponseParameters Parameters { get; set; }
    }

    // Compare: the transferred file against the database.

    [DataContract]
    public class TTDCompareRequestParameters : ListRequestParameters
    {
        [DataMember] public Guid TransferID { get; set; }
        /// <summary>
        /// The four Compare flags are independent booleans, so any combination can be requested in
        /// one call.
        /// </summary>
        [DataMember] public bool CompareTS { get; set; }
        [DataMember] public bool CompareCS { get; set; }
        [DataMember] public bool CompareEPS { get; set; }
        [DataMember] public bool CompareVS { get; set; }
    }

    [DataContract]
    public class TTDCompareRequest
    {
        [DataMember] public TTDCompareRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDCompareResponseData
    {
        /// <summary>
        /// Compare rows have the same members as Search rows but are a separate type, so they
        /// cannot be passed where a TTDSearchResponseData is expected.
        /// </summary>
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string Name { get; set; }
    }

    [DataContract]
    public class TTDCompareResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDCompareResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDCompareResponse
    {
        [DataMember] public TTDCompareResponseParameters Parameters { get; set; }
    }

    // GetOccurrence: for TTD IDs.

    [CollectionDataContract]
    public class TTDOccurrenceRequestDataCollection : List<Guid>
    {
        /// <summary>
        /// CollectionDataContract deserialization needs the parameterless constructor. The second
        /// constructor copies any Guid sequence, such as IDs picked from earlier rows.
        /// </summary>
        public TTDOccurrenceRequestDataCollection() { }
        public TTDOccurrenceRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    /// <summary>
    /// Each ID-list request derives from ListRequestParameters, so the ID list travels together
    /// with the paging and sort members in one Parameters object.
    /// </summary>
    [DataContract]
    public class TTDOccurrenceRequestParameters : ListRequestParameters
    {
        [DataMember] public TTDOccurrenceRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceRequest
    {
        [DataMember] public TTDOccurrenceRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceResponseData
    {
        [DataMember] public Guid TTDID { get; set; }
        [DataMember] public string TTDName { get; set; }
        [DataMember] public int Occurrence { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDOccurrenceResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceResponse
    {
        [DataMember] public TTDOccurrenceResponseParameters Parameters { get; set; }
    }

    // GetOccurrenceRefcode: for TTD IDs.

    [CollectionDataContract]
    public class TTDOccurrenceRefcodeRequestDataCollection : List<Guid>
    {
        /// <summary>
        /// Same shape as the GetOccurrence collection but a separate contract type, so one cannot
        /// be passed for the other. The IEnumerable constructor makes copying between them a single
        /// call.
        /// </summary>
        public TTDOccurrenceRefcodeRequestDataCollection() { }
        public TTDOccurrenceRefcodeRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeRequestParameters : ListRequestParameters
    {
        [DataMember] public TTDOccurrenceRefcodeRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeRequest
    {
        [DataMember] public TTDOccurrenceRefcodeRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeResponseData
    {
        [DataMember] public Guid TTDID { get; set; }
        [DataMember] public string TTDName { get; set; }
        [DataMember] public string RefCode { get; set; }
        [DataMember] public int ZFWC { get; set; }
        [DataMember] public string RepName { get; set; }
        [DataMember] public double MSRC { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDOccurrenceRefcodeResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDOccurrenceRefcodeResponse
    {
        [DataMember] public TTDOccurrenceRefcodeResponseParameters Parameters { get; set; }
    }

    // GetRelation: for TTD IDs.

    [CollectionDataContract]
    public class TTDRelationRequestDataCollection : List<Guid>
    {
        public TTDRelationRequestDataCollection() { }
        public TTDRelationRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    [DataContract]
    public class TTDRelationRequestParameters : ListRequestParameters
    {
        [DataMember] public TTDRelationRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTDRelationRequest
    {
        [DataMember] public TTDRelationRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDRelationResponseData
    {
        /// <summary>
        /// Same ID and two name columns as TTRSearchResponseData, plus Occurrence.
        /// </summary>
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string StandName { get; set; }
        [DataMember] public string ClustName { get; set; }
        [DataMember] public int Occurrence { get; set; }
    }

    [DataContract]
    public class TTDRelationResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDRelationResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDRelationResponse
    {
        [DataMember] public TTDRelationResponseParameters Parameters { get; set; }
    }

    // GetRelationRefcode: for TTD IDs.

    [CollectionDataContract]
    public class TTDRelationRefcodeRequestDataCollection : List<Guid>
    {
        public TTDRelationRefcodeRequestDataCollection() { }
        public TTDRelationRefcodeRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    [DataContract]
    public class TTDRelationRefcodeRequestParameters : ListRequestParameters
    {
        [DataMember] public TTDRelationRefcodeRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTDRelationRefcodeRequest
    {
        [DataMember] public TTDRelationRefcodeRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDRelationRefcodeResponseData
    {
        /// <summary>
        /// Unlike GetRelation rows, these rows carry no ID, only the two names and RefCode.
        /// TTRRefcodeResponseData has the same members.
        /// </summary>
        [DataMember] public string StandName { get; set; }
        [DataMember] public string ClustName { get; set; }
        [DataMember] public string RefCode { get; set; }
    }

    [DataContract]
    public class TTDRelationRefcodeResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDRelationRefcodeResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDRelationRefcodeResponse
    {
        [DataMember] public TTDRelationRefcodeResponseParameters Parameters { get; set; }
    }

    // GetIndex: for TTD IDs.

    [CollectionDataContract]
    public class TTDIndexRequestDataCollection : List<Guid>
    {
        public TTDIndexRequestDataCollection() { }
        public TTDIndexRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    [DataContract]
    public class TTDIndexRequestParameters : ListRequestParameters
    {
        [DataMember] public TTDIndexRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTDIndexRequest
    {
        [DataMember] public TTDIndexRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDIndexResponseData
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string TS { get; set; }
        [DataMember] public int NodeCount { get; set; }
    }

    [DataContract]
    public class TTDIndexResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDIndexResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDIndexResponse
    {
        [DataMember] public TTDIndexResponseParameters Parameters { get; set; }
    }

    // GetIndexNode: for index IDs.

    [CollectionDataContract]
    public class TTDIndexNodeRequestDataCollection : List<Guid>
    {
        public TTDIndexNodeRequestDataCollection() { }
        public TTDIndexNodeRequestDataCollection(IEnumerable<Guid> items) : base(items) { }
    }

    [DataContract]
    public class TTDIndexNodeRequestParameters : ListRequestParameters
    {
        [DataMember] public TTDIndexNodeRequestDataCollection DataCollection { get; set; }
    }

    [DataContract]
    public class TTDIndexNodeRequest
    {
        [DataMember] public TTDIndexNodeRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class TTDIndexNodeResponseData
    {
        /// <summary>
        /// Node rows identify their TTD only by TTDName, with no TTD or index ID.
        /// </summary>
        [DataMember] public Guid NodeID { get; set; }
        [DataMember] public string TTDName { get; set; }
        [DataMember] public int NodeOrder { get; set; }
        [DataMember] public string NodeCS { get; set; }
        [DataMember] public string NodeES { get; set; }
        [DataMember] public string NodeVS { get; set; }
    }

    [DataContract]
    public class TTDIndexNodeResponseParameters : ListResponseParameters
    {
        [DataMember] public TTDIndexNodeResponseData[] DataCollection { get; set; }
    }

    [DataContract]
    public class TTDIndexNodeResponse
    {
        [DataMember] public TTDIndexNodeResponseParameters Parameters { get; set; }
    }
}
