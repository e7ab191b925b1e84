// Stand-in for the remote services: the service object behind all four endpoints; this part
// holds the connections, the rules every data call follows, and the Auth service.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Stubs
{
    /// <summary>
    /// Implements the Auth, TTD, TTO and TTR contracts over the stand-in's data. One instance
    /// serves every call; WCF runs the calls one at a time.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal sealed partial class StandInService : ISOAPAuthService, ISOAPTTDService, ISOAPTTOService, ISOAPTTRService
    {
        // Text in the order the client's grid sorts a column: string.Compare in the current culture.
        private static readonly IComparer<object> fieldComparer_ = Comparer<object>.Create((a, b) =>
            a is string || a is Guid ? string.Compare(Convert.ToString(a), Convert.ToString(b)) : Comparer<object>.Default.Compare(a, b));

        private readonly StandInData data_;
        private readonly Dictionary<Guid, string> connections_ = new Dictionary<Guid, string>();
        private readonly HashSet<string> registered_ = new HashSet<string>();

        public StandInService(StandInData data)
        {
            data_ = data;
        }

        /// <summary>Makes Login answer Registered = true for the account from now on.</summary>
        public void Register(string account)
        {
            registered_.Add(account);
        }

        public AuthLoginResponse Login(AuthLoginRequest request)
        {
            AuthLoginRequestParameters parameters = request.Parameters;
            AuthLoginResponseParameters result = new AuthLoginResponseParameters();
            string account = data_.Accounts.Keys.FirstOrDefault(a => Hash(a) == parameters.Account && Hash(data_.Accounts[a]) == parameters.Token);
            if (account == null)
                Fail(result, "Invalid account or password.");
            else
            {
                result.Success = true;
                result.ConnectionID = Guid.NewGuid();
                result.Registered = registered_.Contains(account);
                connections_[result.ConnectionID] = account;
            }
            return new AuthLoginResponse { Parameters = result };
        }

        public AuthLogoutResponse Logout(AuthLogoutRequest request)
        {
            ResponseParameters result = new ResponseParameters();
            if (Check(request.Parameters, result))
                connections_.Remove(request.Parameters.ConnectionID);
            return new AuthLogoutResponse { Parameters = result };
        }

        public AuthUpdateTokenResponse UpdateToken(AuthUpdateTokenRequest request)
        {
            AuthUpdateTokenRequestParameters parameters = request.Parameters;
            ResponseParameters result = new ResponseParameters();
            if (Check(parameters, result))
            {
                string account = connections_[parameters.ConnectionID];
                if (Hash(data_.Accounts[account]) != parameters.CurrentToken)
                    Fail(result, "Invalid current password.");
                else
                    using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(parameters.NewToken)))
                        data_.Accounts[account] = Convert.ToString(new BinaryFormatter().Deserialize(stream));
            }
            return new AuthUpdateTokenResponse { Parameters = result };
        }

        /// <summary>The client's form of an account or password: MD5 of the ASCII bytes as a Guid string.</summary>
        private static string Hash(string s)
        {
            using (MD5 md5 = MD5.Create())
                return Convert.ToString(new Guid(md5.ComputeHash(Encoding.ASCII.GetBytes(s))));
        }

        /// <summary>Sets the response to success when the connection is open, else to an error.</summary>
        private bool Check(RequestParameters parameters, ResponseParameters result)
        {
            result.Success = connections_.ContainsKey(parameters.ConnectionID);
            if (!result.Success)
                result.Error = "Invalid connection.";
            return result.Success;
        }

        private static void Fail(ResponseParameters result, string error)
        {
            result.Success = false;
            result.Error = error;
        }

        /// <summary>Whether the value matches the search's pattern by its Operation and IgnoreCase.</summary>
        private static bool Matches(string value, SearchRequestParameters parameters)
        {
            StringComparison comparison = parameters.IgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            string pattern = parameters.Pattern ?? "";
            switch (parameters.Operation)
            {
                case 1: return string.Equals(value, pattern, comparison);
                case 2: return value.IndexOf(pattern, comparison) >= 0;
                case 3: return value.StartsWith(pattern, comparison);
                case 4: return value.EndsWith(pattern, comparison);
                default: return false;
            }
        }

        /// <summary>
        /// Counts all rows into TotalCount, orders them by the FieldNumber-th data member of the
        /// row (1-based; out of range keeps their order), reversed when Descending, and returns
        /// the page ResultOffset/ResultLimit cut.
        /// </summary>
        private static T[] Page<T>(IEnumerable<T> rows, ListRequestParameters parameters, ListResponseParameters result)
        {
            List<T> list = rows.ToList();
            result.TotalCount = list.Count;
            PropertyInfo[] fields = typeof(T).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), false)).ToArray();
            IEnumerable<T> ordered = list;
            if (parameters.FieldNumber >= 1 && parameters.FieldNumber <= fields.Length)
            {
                PropertyInfo field = fields[parameters.FieldNumber - 1];
                ordered = parameters.Descending
                    ? list.OrderByDescending(row => field.GetValue(row), fieldComparer_)
                    : list.OrderBy(row => field.GetValue(row), fieldComparer_);
            }
            return ordered.Skip(Math.Max(0, parameters.ResultOffset)).Take(Math.Max(0, parameters.ResultLimit)).ToArray();
        }
    }
}
