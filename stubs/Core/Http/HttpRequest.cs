// Stand-in for the framework's Core.Http.HttpRequest (no part declares it): what was sent, kept with
// its response.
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
            : this(method, uri, null, type)
        {
        }

        public HttpMethod Method { get; }
        public string Uri { get; }
        public string Data { get; }
        public string ContentType { get; }
        public string ResponseContentType { get; }
    }
}
