/*
 * Wraps three calls of a remote authentication service: login, logout and token update. The base
 * class is built from a channel factory given the auth endpoint from the shared settings
 * singleton, the caller's remote address and the strings "Auth" and "SOAP". Each method gets a
 * wrapped channel and sends one request object holding its parameters. A response whose Success
 * flag is false becomes an Exception carrying the server's error text. Login returns the server's
 * connection ID, and Logout and UpdateToken each take a connection ID.
 */
using System;
using IXRARIO.Platform.Remote;
using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Remote authentication service client.
    /// </summary>
    internal class SOAPAuthClient : ServiceClient<ISOAPAuthService>
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the SOAPAuthClient class.
        /// </summary>
        /// <param name="remoteAddress">Remote address.</param>
        public SOAPAuthClient(string remoteAddress) :
            base(new SOAPAuthChannelFactory(SettingOptionsHolder.Singleton.Instance.AuthEndpoint,
                                            remoteAddress, new string[] { "Auth", "SOAP" }))
        { }
        #endregion
        #region Methods
        /// <summary>
        /// Logins to system.
        /// </summary>
        /// <param name="account">User account.</param>
        /// <param name="token">User token.</param>
        /// <param name="machineName">Machine's name.</param>
        /// <param name="versionInfo">Client version.</param>
        /// <param name="registered">Gets whether user has registered.</param>
        /// <returns>ConnectionID.</returns>
        public Guid Login(string account, string token, string machineName, Version versionInfo, out bool registered)
        {
            // Each method asks the base for its own wrapped channel rather than keeping one in a
            // field.
            ISOAPAuthService client = CreateWrappedChannel();
            AuthLoginResponse response = client.Login(new AuthLoginRequest 
            {
                 Parameters = new AuthLoginRequestParameters
                 {
                      Account = account, 
                      Token = token, 
                      MachineName = machineName,
                      ClienVersion = new VersionData {Major = versionInfo.Major, Minor = versionInfo.Minor}
                 }
            });
            // The out parameter registered is assigned only after this check passes, so on failure
            // the caller gets the exception and no registration flag.
            if (!response.Parameters.Success)
            {
                // A null or empty server error is replaced by the fixed text "Unknown error", so a
                // missing message still gives readable text.
                if (String.IsNullOrEmpty(response.Parameters.Error))
                    throw new Exception("Unknown error");
                else throw new Exception(response.Parameters.Error);
            }

            // Gets register message.
            registered = response.Parameters.Registered;

            // Returns the connection ID
            return response.Parameters.ConnectionID;
        }

        /// <summary>
        /// Logout from system.
        /// </summary>
        /// <param name="connectionID">ConnectionID.</param>
        /// <param name="machineName">Machine's name.</param>
        public void Logout(Guid connectionID, string machineName)
        {            
            // Logout sends only the connection ID and the machine name, and returns nothing on
            // success.
            ISOAPAuthService client = CreateWrappedChannel();
            AuthLogoutResponse response = client.Logout(new AuthLogoutRequest
            {
                Parameters = new AuthLogoutRequestParameters
                {
                     ConnectionID = connectionID,
                     MachineName = machineName
                }
            });
            // Failure is reported only by the thrown exception, because the method has no return
            // value to check.
            if (!response.Parameters.Success)
            {
                if (String.IsNullOrEmpty(response.Parameters.Error))
                    throw new Exception("Unknown error");
                else throw new Exception(response.Parameters.Error);
            }
        }


        /// <summary>
        /// Updates user token.
        /// </summary>
        /// <param name="connectionID">ConnectionID.</param>
        /// <param name="currentToken">Current token.</param>
        /// <param name="newToken">New token.</param>
        /// <param name="machineName">Machine's name.</param>
        public void UpdateToken(Guid connectionID, string currentToken, string newToken, string machineName)
        {
            ISOAPAuthService client = CreateWrappedChannel();
            AuthUpdateTokenResponse response = client.UpdateToken(new AuthUpdateTokenRequest
            {
                Parameters = new AuthUpdateTokenRequestParameters
                {
                     ConnectionID = connectionID,
                     CurrentToken = currentToken, 
                     NewToken = newToken,
                     MachineName = machineName
                }
            });
            // As in Login and Logout, a false Success throws a plain Exception, so callers cannot
            // tell these failures apart by exception type.
            if (!response.Parameters.Success)
            {
                if (String.IsNullOrEmpty(response.Parameters.Error))
                    throw new Exception("Unknown error");
                else throw new Exception(response.Parameters.Error);
            }
        }
        #endregion
    }
}
