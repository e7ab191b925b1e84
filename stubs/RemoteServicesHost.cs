// Stand-in for the remote services: hosts the Auth, TTD, TTO and TTR services on
// http://127.0.0.1:<port>/<service>/SOAP, as a console program or inside a test.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;
using IXRARIO.Platform.Remote;

namespace IXRARIO.Stubs
{
    /// <summary>
    /// The server stand-in: a WCF host of the four services over the data file
    /// RemoteServicesData.txt next to this assembly. It is not the real services.
    /// </summary>
    public sealed class RemoteServicesHost : IDisposable
    {
        private readonly StandInService service_;
        private readonly ServiceHost host_;

        private RemoteServicesHost(int port)
        {
            string directory = Path.GetDirectoryName(typeof(RemoteServicesHost).Assembly.Location);
            service_ = new StandInService(StandInData.Load(Path.Combine(directory, "RemoteServicesData.txt")));
            host_ = new ServiceHost(service_, new Uri("http://127.0.0.1:" + port + "/"));
            host_.AddServiceEndpoint(typeof(ISOAPAuthService), SOAPBindings.Create(false), "Auth/SOAP");
            host_.AddServiceEndpoint(typeof(ISOAPTTDService), SOAPBindings.Create(true), "TTD/SOAP");
            host_.AddServiceEndpoint(typeof(ISOAPTTOService), SOAPBindings.Create(false), "TTO/SOAP");
            host_.AddServiceEndpoint(typeof(ISOAPTTRService), SOAPBindings.Create(false), "TTR/SOAP");
            host_.Open();
        }

        /// <summary>Loads the data and opens the services on the loopback port.</summary>
        public static RemoteServicesHost Start(int port)
        {
            return new RemoteServicesHost(port);
        }

        /// <summary>Makes the account log in as registered from now on; nothing in the stand-in calls it.</summary>
        public void Register(string account)
        {
            service_.Register(account);
        }

        /// <summary>Closes the services.</summary>
        public void Dispose()
        {
            host_.Close();
        }

        /// <summary>
        /// Runs the stand-in on the port given as the argument (4403 unless given) until Ctrl+C
        /// or kill. It does not read stdin: a job put in the background of an interactive shell
        /// would be stopped by the terminal as soon as it read.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 4403;
            Start(port);
            Console.WriteLine("Server stand-in (not the real services) listening on http://127.0.0.1:{0}/ (Auth, TTD, TTO, TTR); Ctrl+C stops it.", port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
