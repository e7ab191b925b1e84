/*
 * Builds, in code, the BasicHttpBinding and endpoint address that the service clients use, and one
 * ChannelFactory subclass per service contract. Each factory hands a binding and an address to the
 * ChannelFactory base and then names the endpoint. Only the TTD factory asks for a streamed
 * binding, because its Transfer operation sends a Stream body.
 */
using System;
using System.ServiceModel;
using System.Xml;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// The binding the services use, built in code (no system.serviceModel configuration is read).
    /// A server must host the services with the same binding.
    /// </summary>
    public static class SOAPBindings
    {
        /// <summary>A basicHttpBinding with large limits; streamed carries a Stream body unbuffered.</summary>
        public static BasicHttpBinding Create(bool streamed)
        {
            // One ten-minute span serves both send and receive, so a long upload or a slow reply
            // is not cut off at the shorter default send timeout.
            TimeSpan timeout = TimeSpan.FromMinutes(10);
            return new BasicHttpBinding
            {
                TransferMode = streamed ? TransferMode.Streamed : TransferMode.Buffered,
                MaxReceivedMessageSize = int.MaxValue,
                MaxBufferSize = int.MaxValue,
                ReaderQuotas = XmlDictionaryReaderQuotas.Max,
                SendTimeout = timeout,
                ReceiveTimeout = timeout
            };
        }

        /// <summary>remoteAddress + "/" + the path parts joined by "/".</summary>
        public static EndpointAddress CreateAddress(string remoteAddress, params string[] path)
        {
            // With remoteAddress "base" and path "TTD", "SOAP", the string built is
            // "base/TTD/SOAP". A remoteAddress that ends in a slash yields a double slash.
            return new EndpointAddress(remoteAddress + "/" + string.Join("/", path));
        }
    }

    public class SOAPAuthChannelFactory : ChannelFactory<ISOAPAuthService>
    {
        public SOAPAuthChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(SOAPBindings.Create(false), SOAPBindings.CreateAddress(remoteAddress, path))
        {
            // The base constructor has already created the endpoint from the binding and address,
            // so only its name is set here.
            Endpoint.Name = endpointName;
        }
    }

    public class SOAPTTDChannelFactory : ChannelFactory<ISOAPTTDService>
    {
        public SOAPTTDChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(SOAPBindings.Create(true), SOAPBindings.CreateAddress(remoteAddress, path))
        {
            Endpoint.Name = endpointName;
        }
    }

    public class SOAPTTOChannelFactory : ChannelFactory<ISOAPTTOService>
    {
        public SOAPTTOChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(SOAPBindings.Create(false), SOAPBindings.CreateAddress(remoteAddress, path))
        {
            Endpoint.Name = endpointName;
        }
    }

    public class SOAPTTRChannelFactory : ChannelFactory<ISOAPTTRService>
    {
        public SOAPTTRChannelFactory(string endpointName, string remoteAddress, params string[] path)
            : base(SOAPBindings.Create(false), SOAPBindings.CreateAddress(remoteAddress, path))
        {
            Endpoint.Name = endpointName;
        }
    }
}
