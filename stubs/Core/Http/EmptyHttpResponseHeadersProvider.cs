// Stand-in for the framework's empty response headers reader (Core.Http.EmptyHttpResponseHeadersProvider): keeps no
// headers beyond the answer's own.
using System.Net.Http;

namespace Core.Http
{
    public class EmptyHttpResponseHeadersProvider : IHttpResponseHeadersProvider
    {
        public void Read(HttpResponseMessage answer, ResponseHeaders headers)
        {
        }
    }
}
