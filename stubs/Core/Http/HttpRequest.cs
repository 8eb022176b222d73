// Stand-in for the framework's Core.Http.HttpRequest (no part declares it): what was sent, kept with
// its response. Form data given as pairs is sent url-encoded (name=value&...).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Http
{
    public class HttpRequest
    {
        public HttpRequest(HttpMethod method, string uri, string data = null, string contentType = null,
            string responseContentType = null)
        {
            Method = method;
            Uri = uri;
            Data = data;
            ContentType = contentType;
            ResponseContentType = responseContentType;
        }

        /// <summary>A request whose content type is given as its type (024's Artifactory search).</summary>
        public HttpRequest(HttpMethod method, string uri, string type)
            : this(method, uri, (string)null, type)
        {
        }

        public HttpRequest(HttpMethod method, string uri, IDictionary<string, string> data, string contentType = null,
            string responseContentType = null)
            : this(method, uri, Encode(data), contentType, responseContentType)
        {
        }

        private static string Encode(IDictionary<string, string> data) =>
            data == null
                ? null
                : string.Join("&", data.Select(pair => System.Uri.EscapeDataString(pair.Key) + "=" + System.Uri.EscapeDataString(pair.Value ?? string.Empty)));

        public HttpMethod Method { get; }
        public string Uri { get; }
        public string Data { get; }
        public string ContentType { get; }
        public string ResponseContentType { get; }
    }
}
