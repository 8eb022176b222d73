/*
 * Settings a client fills in before connecting: certificates, cookies, credentials, proxy and
 * keep-alive, lists of requested subprotocols, requested and negotiated extensions, and custom
 * request headers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace IXTALOR.WebSockets
{
    public interface IClientWebSocketOptions
    {
        X509CertificateCollection ClientCertificates { get; set; }
        CookieContainer Cookies { get; set; }
        ICredentials Credentials { get; set; }
        TimeSpan KeepAliveInterval { get; set; }
        IWebProxy Proxy { get; set; }

        void AddSubProtocol(string subProtocol);
        void AddExtension(string extension);
        void AddNegotiatedExtension(string extension);

        void SetRequestHeader(string headerName, string headerValue);

        List<string> RequestedSubProtocols { get; }
        List<string> RequestedExtensions { get; }
        List<string> NegotiatedExtensions { get; }

        /// <summary>
        /// Header names compare case-insensitively, and setting an existing name replaces its
        /// value.
        /// </summary>
        HeaderCollection RequestHeaders { get; }
    }
}
