// Stand-in for the framework's HTTP service (Core.Http.HttpService): sends a request with a client from its factory
// (throttled by the throttler) and gives the answer as text, bytes or a stream, or the transport failure. A request for
// a host that the settings redirect (hosts:{host}, e.g. hosts:artifactory.example = http://127.0.0.1:5094/) goes to
// that address instead, keeping its path and query.
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Settings;

namespace Core.Http
{
    public class HttpService : IHttpService
    {
        public const string HostRedirectKeyPrefix = "hosts:";

        private static readonly Lazy<ApplicationSettingsProvider> Settings =
            new Lazy<ApplicationSettingsProvider>(ApplicationSettingsProvider.FromProgramFolder);

        private readonly Func<HttpClient> _clientFactory;
        private readonly HttpThrottler _throttler;
        private readonly IHttpResponseHeadersProvider _headersProvider;

        public HttpService(Func<HttpClient> clientFactory, HttpThrottler throttler, IHttpResponseHeadersProvider headersProvider)
        {
            _clientFactory = clientFactory;
            _throttler = throttler;
            _headersProvider = headersProvider;
        }

        public Task<HttpResponse<string>> GetStringResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null) =>
            Send(request, token, configureClient, content => content.ReadAsStringAsync());

        public Task<HttpResponse<byte[]>> GetByteArrayResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null) =>
            Send(request, token, configureClient, content => content.ReadAsByteArrayAsync());

        public Task<HttpResponse<Stream>> GetStreamResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null) =>
            Send(request, token, configureClient, async content => (Stream)new MemoryStream(await content.ReadAsByteArrayAsync()));

        private async Task<HttpResponse<T>> Send<T>(HttpRequest request, CancellationToken token, Action<HttpClient> configureClient,
            Func<HttpContent, Task<T>> read)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                using (await _throttler.Enter(token).ConfigureAwait(false))
                using (var client = _clientFactory())
                {
                    configureClient?.Invoke(client);
                    var message = new HttpRequestMessage(new System.Net.Http.HttpMethod(request.Method.ToString().ToUpperInvariant()), Redirected(request.Uri));
                    if (request.Data != null)
                        message.Content = new StringContent(request.Data, Encoding.UTF8, request.ContentType ?? "application/x-www-form-urlencoded");
                    using (var answer = await client.SendAsync(message, token).ConfigureAwait(false))
                    {
                        var result = await read(answer.Content).ConfigureAwait(false);
                        var headers = new ResponseHeaders();
                        foreach (var header in answer.Headers)
                            headers.Add(header.Key, header.Value);
                        _headersProvider.Read(answer, headers);
                        return new HttpResponse<T>(request, answer.StatusCode, headers, result, stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception e) when (!(e is OperationCanceledException) || !token.IsCancellationRequested)
            {
                return new HttpResponse<T>(request, e);
            }
        }

        private static string Redirected(string uri)
        {
            var address = new Uri(uri);
            var target = Settings.Value.GetString(HostRedirectKeyPrefix + address.Host);
            if (string.IsNullOrEmpty(target))
                return uri;
            return new Uri(target).GetLeftPart(UriPartial.Authority) + address.PathAndQuery;
        }
    }
}
