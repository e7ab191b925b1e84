/*
 * Sends the two TTR requests, a pattern search over relations and a RefCode lookup for given
 * relation Guids, each through its own channel from the base ServiceClient. Both methods build the
 * request from their arguments and reuse SOAPTTOClient.ThrowOnFailure on the response. Only after
 * that check do they set totalCount and project the records into object[] rows.
 */
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Client of the TTR service; like SOAPTTDClient, every call opens its own wrapped channel and
    /// turns a failed response into an exception.
    /// </summary>
    internal class SOAPTTRClient : ServiceClient<ISOAPTTRService>
    {
        /// <summary>
        /// The TTR endpoint string is read from the settings singleton once, when the client is
        /// built.
        /// </summary>
        public SOAPTTRClient(string remoteAddress)
            : base(new SOAPTTRChannelFactory(SettingOptionsHolder.Singleton.Instance.TTREndpoint, remoteAddress, "TTR", "SOAP")) { }

        /// <summary>
        /// Relations whose standard name matches the pattern; rows {ID, StandName, ClustName}.
        /// </summary>
        public IEnumerable<object[]> Search(Guid connectionID, string machineName, string pattern,
            int operation, int resultOffset, int resultLimit, bool ignoreCase, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTRService channel = CreateWrappedChannel();
            TTRSearchResponse resp = channel.Search(new TTRSearchRequest
            {
                Parameters = new TTRSearchRequestParameters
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
            // This is the shared check from the TTO client: a response whose Success is false
            // throws before TotalCount or the records are read.
            SOAPTTOClient.ThrowOnFailure(resp.Parameters);
            totalCount = resp.Parameters.TotalCount;
            // Rows are built lazily by Select, with the relation ID at index 0; GetRefcode takes
            // relation Guids as its input.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.StandName, data.ClustName });
        }

        /// <summary>
        /// RefCodes of the given relations; rows {StandName, ClustName, RefCode}.
        /// </summary>
        public IEnumerable<object[]> GetRefcode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTRService channel = CreateWrappedChannel();
            TTRRefcodeResponse resp = channel.GetRefcode(new TTRRefcodeRequest
            {
                Parameters = new TTRRefcodeRequestParameters
                {
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTRRefcodeRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            // The order is the same as in Search: check, then count, then rows. These rows carry
            // no ID, only the two names and the RefCode.
            SOAPTTOClient.ThrowOnFailure(resp.Parameters);
            totalCount = resp.Parameters.TotalCount;
            return resp.Parameters.DataCollection.Select(data => new object[] { data.StandName, data.ClustName, data.RefCode });
        }
    }
}
