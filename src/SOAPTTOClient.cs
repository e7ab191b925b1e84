/*
 * Sends the three TTO requests, each built from the caller's arguments and sent through a channel
 * from the base ServiceClient: a pattern search, a topology lookup and a relation lookup. Every
 * method follows the same order. It builds the request, calls the service and checks Success with
 * ThrowOnFailure. Only then does it copy TotalCount to the out parameter and project the returned
 * records. ThrowOnFailure is internal and static so the TTR client can reuse the same check.
 */
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Client of the TTO service; like SOAPTTDClient, every call opens its own wrapped channel and
    /// turns a failed response into an exception.
    /// </summary>
    internal class SOAPTTOClient : ServiceClient<ISOAPTTOService>
    {
        /// <summary>
        /// The TTO endpoint string is read from the settings singleton once, when the client is
        /// constructed, and passed to the factory with the caller's remote address.
        /// </summary>
        public SOAPTTOClient(string remoteAddress)
            : base(new SOAPTTOChannelFactory(SettingOptionsHolder.Singleton.Instance.TTOEndpoint, remoteAddress, "TTO", "SOAP")) { }

        /// <summary>
        /// Structures whose RefCode matches the pattern; rows {ID, RefCode}.
        /// </summary>
        public IEnumerable<object[]> Search(Guid connectionID, string machineName, string pattern,
            int operation, int resultOffset, int resultLimit, bool ignoreCase, int fieldNumber, bool descending, out int totalCount)
        {
            // A fresh wrapped channel serves this one request; the class keeps no fields, so its
            // methods share no state between calls.
            ISOAPTTOService channel = CreateWrappedChannel();
            TTOSearchResponse resp = channel.Search(new TTOSearchRequest
            {
                Parameters = new TTOSearchRequestParameters
                {
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    Pattern = pattern,
                    Operation = operation,
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    IgnoreCase = ignoreCase,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            // The check runs before TotalCount is read, so a failed response raises an exception
            // and neither the out value nor rows are taken from it.
            ThrowOnFailure(resp.Parameters);
            totalCount = resp.Parameters.TotalCount;
            // Select is deferred: the {ID, RefCode} rows are built only when the caller enumerates
            // the result, and again on each enumeration.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.RefCode });
        }

        /// <summary>
        /// Topologies of the given (ID, RefCode) structures; rows {ID, RefCode, Topology, Z,
        /// Representation, MSRC}.
        /// </summary>
        public IEnumerable<object[]> GetTopology(Guid connectionID, string machineName, Tuple<int, string>[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTOService channel = CreateWrappedChannel();
            // Each tuple becomes one request record, with Item1 as ID and Item2 as RefCode; for
            // example (7, "A") is sent as ID 7 and RefCode "A".
            TTOTopologyResponse resp = channel.GetTopology(new TTOTopologyRequest
            {
                Parameters = new TTOTopologyRequestParameters
                {
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTOTopologyRequestDataCollection(dataCollection.Select(item => new TTOTopologyRequestData { ID = item.Item1, RefCode = item.Item2 })),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            ThrowOnFailure(resp.Parameters);
            totalCount = resp.Parameters.TotalCount;
            // The six values keep a fixed order with ID at index 0; reordering them shifts every
            // column for code that reads rows by index.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.RefCode, data.Topology, data.Z, data.Representation, data.MSRC });
        }

        /// <summary>
        /// Relations of the given RefCodes, at most resultLimit of them: (ID, RefCode, Standard,
        /// Cluster).
        /// </summary>
        public IEnumerable<Tuple<Guid, string, string, string>> GetRelation(Guid connectionID, string machineName, string[] dataCollection, int resultLimit, out int totalCount)
        {
            ISOAPTTOService channel = CreateWrappedChannel();
            TTORelationResponse resp = channel.GetRelation(new TTORelationRequest
            {
                Parameters = new TTORelationRequestParameters
                {
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTORelationRequestDataCollection(dataCollection),
                    ResultLimit = resultLimit
                }
            });
            ThrowOnFailure(resp.Parameters);
            totalCount = resp.Parameters.TotalCount;
            // Relations come back as typed tuples rather than object[] rows, and this request
            // carries no offset or ordering.
            return resp.Parameters.DataCollection.Select(data => Tuple.Create(data.ID, data.RefCode, data.Standard, data.Cluster));
        }

        /// <summary>
        /// The service's error text, or "Unknown error" when it gives none.
        /// </summary>
        internal static void ThrowOnFailure(ResponseParameters parameters)
        {
            // A false Success is the only failure case; a null or empty Error still throws, with
            // the generic text in its place.
            if (!parameters.Success)
                throw new Exception(String.IsNullOrEmpty(parameters.Error) ? "Unknown error" : parameters.Error);
        }
    }
}
