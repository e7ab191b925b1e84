/*
 * WCF contract for signing in, signing out and replacing a token, with the data types each
 * operation sends and returns. Every request and response wraps its payload in a Parameters
 * object, and every response payload is or derives from ResponseParameters, so each one reports
 * Success and Error. The login request stands apart: it does not derive from RequestParameters and
 * sends Account, Token and MachineName itself. The Logout and UpdateToken requests inherit
 * ConnectionID and MachineName instead.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace IXRARIO.Platform.Remote
{
    /// <summary>Sign-in service (path Auth/SOAP).</summary>
    [ServiceContract]
    public interface ISOAPAuthService
    {
        [OperationContract] AuthLoginResponse Login(AuthLoginRequest request);
        [OperationContract] AuthLogoutResponse Logout(AuthLogoutRequest request);
        [OperationContract] AuthUpdateTokenResponse UpdateToken(AuthUpdateTokenRequest request);
    }

    [DataContract]
    public class VersionData
    {
        [DataMember] public int Major { get; set; }
        [DataMember] public int Minor { get; set; }
    }

    [DataContract]
    public class AuthLoginRequestParameters
    {
        [DataMember] public string Account { get; set; }
        [DataMember] public string Token { get; set; }
        [DataMember] public string MachineName { get; set; }
        /// <summary>
        /// The serialized element takes the property name as written, so renaming ClienVersion
        /// changes the message unless DataMember's Name keeps the old name.
        /// </summary>
        [DataMember] public VersionData ClienVersion { get; set; }
    }

    [DataContract]
    public class AuthLoginRequest
    {
        [DataMember] public AuthLoginRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class AuthLoginResponseParameters : ResponseParameters
    {
        [DataMember] public Guid ConnectionID { get; set; }
        [DataMember] public bool Registered { get; set; }
    }

    [DataContract]
    public class AuthLoginResponse
    {
        [DataMember] public AuthLoginResponseParameters Parameters { get; set; }
    }

    [DataContract]
    public class AuthLogoutRequestParameters : RequestParameters { }

    [DataContract]
    public class AuthLogoutRequest
    {
        [DataMember] public AuthLogoutRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class AuthLogoutResponse
    {
        /// <summary>
        /// Logout answers with the bare outcome type, not a subclass, so it returns nothing beyond
        /// Success and Error.
        /// </summary>
        [DataMember] public ResponseParameters Parameters { get; set; }
    }

    [DataContract]
    public class AuthUpdateTokenRequestParameters : RequestParameters
    {
        [DataMember] public string CurrentToken { get; set; }
        [DataMember] public string NewToken { get; set; }
    }

    [DataContract]
    public class AuthUpdateTokenRequest
    {
        [DataMember] public AuthUpdateTokenRequestParameters Parameters { get; set; }
    }

    [DataContract]
    public class AuthUpdateTokenResponse
    {
        [DataMember] public ResponseParameters Parameters { get; set; }
    }
}
