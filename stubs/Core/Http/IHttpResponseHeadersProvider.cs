// Stand-in for the framework's response headers reader contract (Core.Http.IHttpResponseHeadersProvider): the headers of
// an answer that the HTTP service keeps beyond the answer's own (its content headers, for one).
using System.Net.Http;

namespace Core.Http
{
    public interface IHttpResponseHeadersProvider
    {
        void Read(HttpResponseMessage answer, ResponseHeaders headers);
    }
}
