/*
 * Wraps a remote SOAP service for TTD operations. One method streams a local file to the server
 * and returns the transfer ID the server assigns. The other methods send paged, sorted queries and
 * turn each result row into an object array. Each method gets a channel from CreateWrappedChannel,
 * builds a request whose Parameters carry the connection ID, machine name and options, and makes
 * one call. When the response's Success flag is false, the method throws an Exception holding the
 * server's Error text, or "Unknown error" when that text is null or empty.
 */
using IXRARIO.Platform.Common;
using IXRARIO.Platform.Remote;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Each public method matches one operation on ISOAPTTDService and copies its arguments into
    /// that operation's request type, so a new server field needs a change in both the request and
    /// the row mapping.
    /// </summary>
    internal class SOAPTTDClient : ServiceClient<ISOAPTTDService>
    {
        /// <summary>
        /// The channel factory gets the TTDEndpoint setting from the shared settings singleton, the
        /// caller's remote address and the fixed "TTD" and "SOAP" arguments, so every instance with
        /// the same address is built the same way.
        /// </summary>
        public SOAPTTDClient(string remoteAddress)
            : base(new SOAPTTDChannelFactory(SettingOptionsHolder.Singleton.Instance.TTDEndpoint, remoteAddress, "TTD", "SOAP")) { }

        /// <summary>
        /// The Guid this method returns is the value to pass as transferID to Compare.
        /// </summary>
        public Guid Transfer(Guid connectionID, string machineName, string filePath)
        {
            // Declared outside the using block so the response can still be checked after the file
            // stream has been disposed.
            TTDTransferResponse resp = null;
            ISOAPTTDService channel = CreateWrappedChannel();
            // FileMode.Open requires the file to exist and throws if it does not. The stream is
            // closed when the block ends, so the service call has to consume FileData before
            // returning.
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // FileName is sent as the full filePath the caller passed, including any
                // directories, not only the file's name.
                resp = channel.Transfer(new TTDTransferRequest
                {
                    Parameters = new TTDTransferRequestParameters
                    {
                        ConnectionID = connectionID,
                        MachineName = machineName,
                        FileName = filePath
                    },
                    FileData = fileStream
                });
            }
            // The error is only raised after the stream has been closed, so a failed upload does
            // not leave the file open.
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            // TransferID comes back as a string, and Guid.Parse throws if it is null or not in a
            // GUID format, even when Success was true.
            return Guid.Parse(resp.Parameters.TransferID);
        }

        /// <summary>
        /// resultOffset and resultLimit pick one page, and fieldNumber and descending pick the
        /// sort. The server applies all four, and this method forwards them unchecked.
        /// </summary>
        public IEnumerable<object[]> Search(Guid connectionID, string machineName, string pattern,
            int operation, int resultOffset, int resultLimit, bool ignoreCase, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDSearchResponse resp = channel.Search(new TTDSearchRequest
            { 
                Parameters = new TTDSearchRequestParameters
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
            // The out parameter is assigned only after this check, so a failed call ends in an
            // exception and never reports a count.
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            // totalCount is the server's full match count, not the number of rows on this page.
            // For example, 250 matches with a limit of 50 gives 250 here and at most 50 rows.
            totalCount = resp.Parameters.TotalCount;
            // Select is deferred, so each [ID, Name] array is built only when the caller
            // enumerates the result. Enumerating it twice builds new arrays each time.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name });
        }

        /// <summary>
        /// The four comparison flags are copied one by one from options into the request. A flag
        /// added to TTDCompareOptions is not sent unless it is also listed here.
        /// </summary>
        public IEnumerable<object[]> Compare(Guid connectionID, Guid transferID, string machineName, TTDCompareOptions options,
            int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDCompareResponse resp = channel.Compare(new TTDCompareRequest
            { 
                Parameters = new TTDCompareRequestParameters
                { 
                    ConnectionID = connectionID,
                    TransferID = transferID,
                    MachineName = machineName,
                    CompareTS = options.CompareTS,
                    CompareCS = options.CompareCS,
                    CompareEPS = options.CompareEPS,
                    CompareVS = options.CompareVS,
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            // The failure handling matches Transfer and Search: a null or empty Error gives the
            // generic message.
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // Each row has the same two-column [ID, Name] shape as Search's rows, so callers can
            // read both results the same way.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name });
        }

        /// <summary>
        /// The caller's Guid array is wrapped in this operation's own collection type before it is
        /// sent. Each of the ID-list queries below has a separate wrapper type.
        /// </summary>
        public IEnumerable<object[]> GetOccurrence(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDOccurrenceResponse resp = channel.GetOccurrence(new TTDOccurrenceRequest
            { 
                Parameters = new TTDOccurrenceRequestParameters
                { 
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTDOccurrenceRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // Rows have three columns in this order: TTDID, TTDName, Occurrence. Callers index by
            // position, so the order must stay fixed.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.TTDID, data.TTDName, data.Occurrence });
        }

        /// <summary>
        /// This call takes the same inputs as GetOccurrence but goes to a different service
        /// operation and returns wider rows.
        /// </summary>
        public IEnumerable<object[]> GetOccurrenceRefcode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDOccurrenceRefcodeResponse resp = channel.GetOccurrenceRefcode(new TTDOccurrenceRefcodeRequest
            { 
                Parameters = new TTDOccurrenceRefcodeRequestParameters
                { 
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTDOccurrenceRefcodeRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // Rows have six columns: TTDID, TTDName, RefCode, ZFWC, RepName, MSRC.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.TTDID, data.TTDName, data.RefCode, data.ZFWC, data.RepName, data.MSRC });
        }

        /// <summary>
        /// The ID list is wrapped in TTDRelationRequestDataCollection and is otherwise sent the
        /// same way as in the occurrence queries.
        /// </summary>
        public IEnumerable<object[]> GetRelation(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDRelationResponse resp = channel.GetRelation(new TTDRelationRequest
            { 
                Parameters = new TTDRelationRequestParameters
                { 
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTDRelationRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // Rows have four columns: ID, StandName, ClustName, Occurrence.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.StandName, data.ClustName, data.Occurrence });
        }

        /// <summary>
        /// This is the refcode form of GetRelation, with the same request fields and a different
        /// response shape.
        /// </summary>
        public IEnumerable<object[]> GetRelationRefcode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDRelationRefcodeResponse resp = channel.GetRelationRefcode(new TTDRelationRefcodeRequest
            { 
                Parameters = new TTDRelationRefcodeRequestParameters
                { 
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTDRelationRefcodeRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // These rows carry no ID column, only StandName, ClustName and RefCode, so callers
            // cannot link a row back to an ID through this result.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.StandName, data.ClustName, data.RefCode });
        }

        /// <summary>
        /// The ID list selects which index entries the server pages through.
        /// </summary>
        public IEnumerable<object[]> GetIndex(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDIndexResponse resp = channel.GetIndex(new TTDIndexRequest
            { 
                Parameters = new TTDIndexRequestParameters
                { 
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTDIndexRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // Rows have four columns: ID, Name, TS, NodeCount.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.ID, data.Name, data.TS, data.NodeCount });
        }

        /// <summary>
        /// This call goes one level below GetIndex and returns node rows for the given IDs.
        /// </summary>
        public IEnumerable<object[]> GetIndexNode(Guid connectionID, string machineName, Guid[] dataCollection, int resultOffset, int resultLimit, int fieldNumber, bool descending, out int totalCount)
        {
            ISOAPTTDService channel = CreateWrappedChannel();
            TTDIndexNodeResponse resp = channel.GetIndexNode(new TTDIndexNodeRequest
            { 
                Parameters = new TTDIndexNodeRequestParameters
                { 
                    ConnectionID = connectionID,
                    MachineName = machineName,
                    DataCollection = new TTDIndexNodeRequestDataCollection(dataCollection),
                    ResultOffset = resultOffset,
                    ResultLimit = resultLimit,
                    FieldNumber = fieldNumber,
                    Descending = descending
                }
            });
            if (!resp.Parameters.Success)
            {
                if (String.IsNullOrEmpty(resp.Parameters.Error))
                    throw new Exception("Unknown error");
                else
                    throw new Exception(resp.Parameters.Error);
            }
            totalCount = resp.Parameters.TotalCount;
            // Rows have six columns: NodeID, TTDName, NodeOrder, NodeCS, NodeES, NodeVS.
            return resp.Parameters.DataCollection.Select(data => new object[] { data.NodeID, data.TTDName, data.NodeOrder, data.NodeCS, data.NodeES, data.NodeVS });
        }
    }
}
