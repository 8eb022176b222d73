// Stand-in for the real-time library's (IXTALOR) client web socket options: what a connector applies to the handshake.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace IXTALOR.WebSockets
{
    public class ClientWebSocketOptions : IClientWebSocketOptions
    {
        public X509CertificateCollection ClientCertificates { get; set; }
        public CookieContainer Cookies { get; set; }
        public ICredentials Credentials { get; set; }
        public TimeSpan KeepAliveInterval { get; set; }
        public IWebProxy Proxy { get; set; }

        public List<string> RequestedSubProtocols { get; } = new List<string>();
        public List<string> RequestedExtensions { get; } = new List<string>();
        public List<string> NegotiatedExtensions { get; } = new List<string>();
        public HeaderCollection RequestHeaders { get; } = new HeaderCollection();

        public void AddSubProtocol(string subProtocol) => RequestedSubProtocols.Add(subProtocol);

        public void AddExtension(string extension) => RequestedExtensions.Add(extension);

        public void AddNegotiatedExtension(string extension) => NegotiatedExtensions.Add(extension);

        public void SetRequestHeader(string headerName, string headerValue) => RequestHeaders.Set(headerName, headerValue);
    }
}
