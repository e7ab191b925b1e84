using System;
using System.Runtime.Serialization;

namespace IXRARIO.Platform.Remote
{
    /// <summary>Outcome every response carries.</summary>
    [DataContract]
    public class ResponseParameters
    {
        [DataMember] public bool Success { get; set; }
        [DataMember] public string Error { get; set; }
    }

    /// <summary>A response that returns one page of rows out of TotalCount matches.</summary>
    [DataContract]
    public class ListResponseParameters : ResponseParameters
    {
        [DataMember] public int TotalCount { get; set; }
    }

    /// <summary>Who asks: the connection from Login and the machine.</summary>
    [DataContract]
    public class RequestParameters
    {
        [DataMember] public Guid ConnectionID { get; set; }
        [DataMember] public string MachineName { get; set; }
    }

    /// <summary>A paged, sorted request (FieldNumber is the 1-based sort column).</summary>
    [DataContract]
    public class ListRequestParameters : RequestParameters
    {
        [DataMember] public int ResultOffset { get; set; }
        [DataMember] public int ResultLimit { get; set; }
        [DataMember] public int FieldNumber { get; set; }
        [DataMember] public bool Descending { get; set; }
    }

    /// <summary>A pattern search.</summary>
    [DataContract]
    public class SearchRequestParameters : ListRequestParameters
    {
        [DataMember] public string Pattern { get; set; }
        [DataMember] public int Operation { get; set; }
        [DataMember] public bool IgnoreCase { get; set; }
    }
}
