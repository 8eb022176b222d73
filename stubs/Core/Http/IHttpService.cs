// Stand-in for the framework's HTTP service contract (Core.Http.IHttpService), which 083's
// HttpServiceNetworkChangeDecorator wraps: a request's answer as bytes, a stream or text.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Http
{
    public interface IHttpService
    {
        Task<HttpResponse<byte[]>> GetByteArrayResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null);
        Task<HttpResponse<Stream>> GetStreamResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null);
        Task<HttpResponse<string>> GetStringResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null);
    }
}
