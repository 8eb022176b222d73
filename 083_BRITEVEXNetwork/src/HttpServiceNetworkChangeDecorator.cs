/*
 * Wraps another IHttpService so that, when RetryImmediatelyOnNetworkChange is set, a network
 * status change cancels the request in flight and a cancelled GET is sent again. With the flag
 * off, each public method passes its call straight through. With it on, they share one generic
 * helper. The helper subscribes to the monitor's InfoChanged event for the life of the request,
 * combines a network-change token with the caller's token, and unsubscribes in a finally block.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Core.Http;
using Core.Network;
using BRITEVEX.Network.Settings;
using XLog;

namespace BRITEVEX.Network
{
    public class HttpServiceNetworkChangeDecorator : IHttpService
    {
        private readonly IHttpService _httpService;
        private readonly INetworkStatusMonitor _networkStatusMonitor;
        private readonly HttpServiceNetworkChangeSettings _settings;

        public HttpServiceNetworkChangeDecorator(IHttpService httpService, INetworkStatusMonitor networkStatusMonitor, HttpServiceNetworkChangeSettings settings)
        {
            _httpService = httpService;
            _networkStatusMonitor = networkStatusMonitor;
            _settings = settings;
        }

        public Task<HttpResponse<byte[]>> GetByteArrayResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null)
        {
            // The flag is read on every call, so changing the settings object affects later
            // requests without rebuilding the decorator.
            if (_settings.RetryImmediatelyOnNetworkChange)
            {
                return WrapWithNetworkChange(request, token, configureClient, (req, tkn, conf) => _httpService.GetByteArrayResponse(req, tkn, conf));
            }

            return _httpService.GetByteArrayResponse(request, token, configureClient);
        }

        public Task<HttpResponse<System.IO.Stream>> GetStreamResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null)
        {
            if (_settings.RetryImmediatelyOnNetworkChange)
            {
                return WrapWithNetworkChange(request, token, configureClient, (req, tkn, conf) => _httpService.GetStreamResponse(req, tkn, conf));
            }

            return _httpService.GetStreamResponse(request, token, configureClient);
        }

        public Task<HttpResponse<string>> GetStringResponse(HttpRequest request, CancellationToken token = default(CancellationToken), Action<HttpClient> configureClient = null)
        {
            if (_settings.RetryImmediatelyOnNetworkChange)
            {
                return WrapWithNetworkChange(request, token, configureClient, (req, tkn, conf) => _httpService.GetStringResponse(req, tkn, conf));
            }

            return _httpService.GetStringResponse(request, token, configureClient);
        }

        private async Task<HttpResponse<T>> WrapWithNetworkChange<T>(HttpRequest request, CancellationToken token, Action<HttpClient> configureClient, Func<HttpRequest, CancellationToken, Action<HttpClient>, Task<HttpResponse<T>>> getResponse)
        {
            // The network-change handler cancels this source. It is replaced after each cancelled
            // GET, so the next attempt starts with an uncancelled token.
            var networkChangeTokenSrc = new CancellationTokenSource();

            // The lambda captures the variable rather than the object. Once the source is replaced
            // below, later network changes cancel the new source.
            Action<NetworkStatus, NetworkStatus> networkChangeDelegate = (prevStatus, status) =>
            {
                Log.Warn($"Cancel request {request.Uri} because of network change");
                networkChangeTokenSrc.Cancel();
            };

            _networkStatusMonitor.InfoChanged += networkChangeDelegate;

            HttpResponse<T> response = null;

            try
            {
                // The loop repeats while no response is held. A cancelled GET clears the response,
                // and a null result from the inner service also keeps looping. Any other result
                // ends the loop, including one from a cancelled non-GET request.
                while (response == null)
                {
                    // The linked token fires when either a network change or the caller cancels.
                    // It is disposed after each attempt.
                    using (var cts = CancellationTokenSource.CreateLinkedTokenSource(networkChangeTokenSrc.Token, token))
                    {
                        response = await getResponse(request, cts.Token, configureClient).ConfigureAwait(false);
                        // Only GET is resent. If only the caller's token was cancelled, the
                        // network-change source stays uncancelled and the response is returned
                        // without a retry.
                        if (request.Method == Core.Http.HttpMethod.Get && networkChangeTokenSrc.IsCancellationRequested)
                        {
                            response = null;
                            networkChangeTokenSrc = new CancellationTokenSource();
                        }
                    }
                }
            }
            finally
            {
                // Unsubscribes once the loop ends or the awaited call throws.
                _networkStatusMonitor.InfoChanged -= networkChangeDelegate;
            }

            return response;
        }

        private static readonly Logger Log = LogManager.Default.GetLogger("HttpServiceNetworkChangeDecorator");
    }
}
