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

        public HttpMethod Method { get; }
        public string Uri { get; }
        public string Data { get; }
        public string ContentType { get; }
        public string ResponseContentType { get; }
    }
}
