/*
 * Turns an RpcAddress plus a request object into one HTTP exchange and wraps the outcome in an
 * ApiResponse. Send builds the URL and body, Execute performs the transfer and reduces the answer
 * to an HttpResponse of string, and Read decides which error, if any, goes with the parsed result.
 * The injected IApiLogger instances are called in that order: OnStart before building, OnExecuted
 * after transport, then either OnInvalidResponse or OnProcessed. One HttpClientHandler is shared
 * by every call and is released only by Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using ApiCommunication.Logger;
using ApiCommunication.Network;
using Core.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using HttpMethod = Core.Http.HttpMethod;

namespace ApiCommunication.API.Infra
{
    /// <summary>
    /// Sends a call over HTTP: the URL comes from the IApiUriResolver, the client is prepared by the
    /// IHttpClientConfigurator (and the address's headers), the request object is sent form-encoded (or as createQuery writes it)
    /// and the answer is read as JSON into T by the address's communicator. Failures come back inside
    /// the ApiResponse, never thrown: no answer or an unsuccessful status as NoResponseException (with
    /// the status code; unless its error body gives a code that the caller allows), an unreadable answer as InvalidResponseException, a server error code that is
    /// not allowed as ApiResponseException.
    /// </summary>
    public class ApiRequestManager : IApiRequestManager, IDisposable
    {
        private const string FormMediaType = "application/x-www-form-urlencoded";
        private const string JsonMediaType = "application/json";

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ApiRequestManager));

        private readonly IApiUriResolver _uriResolver;
        private readonly IHttpClientConfigurator _clientConfigurator;
        private readonly IEnumerable<IApiLogger> _apiLoggers;
        /// <summary>
        /// Shared across calls because each HttpClient is built with disposeHandler false, so
        /// disposing a client at the end of a call leaves this handler and its connections in place
        /// for the next one.
        /// </summary>
        private readonly HttpMessageHandler _handler = new HttpClientHandler();

        public ApiRequestManager(IApiUriResolver uriResolver, IHttpClientConfigurator clientConfigurator, IEnumerable<IApiLogger> apiLoggers)
        {
            _uriResolver = uriResolver;
            _clientConfigurator = clientConfigurator;
            _apiLoggers = apiLoggers;
        }

        /// <summary>
        /// Never ignores all codes and always requires a 2xx status; ignoredErrorCodes is passed on
        /// as the allowed list, so those codes clear the error while the parsed result is still
        /// returned.
        /// </summary>
        public Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, object request, params long[] ignoredErrorCodes) where T : class
        {
            return Send<T>(rpcAddress, request, false, ignoredErrorCodes, null, FormMediaType, true);
        }

        public Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, object request, bool ignoreAllErrorCodes = false, Func<object, string> createQuery = null,
            string mediaType = FormMediaType, bool ensureResponseSuccess = true) where T : class
        {
            // Passes null for allowedErrorCodes, so server error codes either all become
            // ApiResponseException or, with ignoreAllErrorCodes, all come back as a plain result.
            return Send<T>(rpcAddress, request, ignoreAllErrorCodes, null, createQuery, mediaType, ensureResponseSuccess);
        }

        public Task<ApiResponse<T>> MakeRawRequest<T>(RpcAddress rpcAddress, object request, Func<object, string> createQuery = null,
            string mediaType = FormMediaType, long[] allowedErrorCodes = null) where T : class
        {
            return Send<T>(rpcAddress, request, false, allowedErrorCodes, createQuery, mediaType, true);
        }

        private async Task<ApiResponse<T>> Send<T>(RpcAddress rpcAddress, object request, bool ignoreAllErrorCodes, long[] allowedErrorCodes,
            Func<object, string> createQuery, string mediaType, bool ensureResponseSuccess)
        {
            foreach (var apiLogger in _apiLoggers)
            {
                apiLogger.OnStart(rpcAddress, request);
            }

            // A null mediaType falls back to form encoding; the prefix test ignores case, so a
            // value with a charset parameter appended still counts as form.
            mediaType = mediaType ?? FormMediaType;
            var isForm = mediaType.StartsWith(FormMediaType, StringComparison.OrdinalIgnoreCase);
            // createQuery wins over both encoders when given; otherwise form media types get
            // ToForm and anything else gets JSON. A null request gives no payload at all.
            var payload = request == null ? null : createQuery != null ? createQuery(request) : isForm ? ToForm(request) : JsonConvert.SerializeObject(request);
            // Form fields ride in the URL for a GET and for every placement but the body.
            var inUrl = isForm && (rpcAddress.HttpMethod == HttpMethod.Get || rpcAddress.RequestPlacement != RequestPlacement.Body);
            // The address's own Query is appended first and the payload second, each join choosing
            // ? or & itself. Example: resolved /a?x=1, Query {b:2}, payload c=3 gives
            // /a?x=1&b=2&c=3.
            var url = AppendQuery(AppendQuery(_uriResolver.Resolve(rpcAddress), rpcAddress.Query == null ? null : ToForm(rpcAddress.Query)), inUrl ? payload : null);
            // An empty payload sends no body, and the content type in the HttpRequest is then left
            // null too.
            var body = inUrl || string.IsNullOrEmpty(payload) ? null : payload;

            var httpResponse = await Execute(new HttpRequest(rpcAddress.HttpMethod, url, body, body == null ? null : mediaType, JsonMediaType), rpcAddress).ConfigureAwait(false);
            foreach (var apiLogger in _apiLoggers)
            {
                apiLogger.OnExecuted(httpResponse);
            }
            return Read<T>(rpcAddress, request, httpResponse, ignoreAllErrorCodes, allowedErrorCodes, ensureResponseSuccess);
        }

        private async Task<HttpResponse<string>> Execute(HttpRequest request, RpcAddress rpcAddress)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                using (var client = new HttpClient(_handler, false))
                using (var message = new HttpRequestMessage(new System.Net.Http.HttpMethod(request.Method.ToString().ToUpperInvariant()), request.Uri))
                {
                    _clientConfigurator.Configure(client, rpcAddress);
                    // TryAddWithoutValidation skips a header that the request collection rejects
                    // instead of throwing; a null Headers map counts as none.
                    foreach (var header in rpcAddress.Headers ?? new Dictionary<string, string>())
                    {
                        message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                    if (request.Data != null)
                    {
                        message.Content = new StringContent(request.Data, Encoding.UTF8, request.ContentType);
                    }
                    using (var response = await client.SendAsync(message).ConfigureAwait(false))
                    {
                        var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                        var headers = new ResponseHeaders();
                        // HttpClient keeps content headers such as Content-Type in a separate
                        // collection, so both are merged into one ResponseHeaders.
                        foreach (var header in response.Headers.Concat(response.Content.Headers))
                        {
                            headers.Add(header.Key, header.Value);
                        }
                        Log.Info($"{request.Method} {WithoutQuery(request.Uri)} -> {(int)response.StatusCode} ({stopwatch.ElapsedMilliseconds} ms)");
                        return new HttpResponse<string>(request, response.StatusCode, headers, text, stopwatch.ElapsedMilliseconds);
                    }
                }
            }
            catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
            {
                // Only transport failures and cancellations, which include HttpClient timeouts,
                // become an HttpResponse carrying the exception; any other exception propagates
                // out of Send.
                Log.Warn($"{request.Method} {WithoutQuery(request.Uri)} -> no response: {e.Message}");
                return new HttpResponse<string>(request, e);
            }
        }

        private ApiResponse<T> Read<T>(RpcAddress rpcAddress, object request, HttpResponse<string> httpResponse, bool ignoreAllErrorCodes,
            long[] allowedErrorCodes, bool ensureResponseSuccess)
        {
            if (httpResponse.Exception != null)
            {
                return new ApiResponse<T>(rpcAddress, httpResponse,
                    new NoResponseException($"No response from {httpResponse.Request.Uri}: {httpResponse.Exception.Message}", httpResponse.Exception));
            }

            var statusCode = httpResponse.StatusCode.Value;
            var isSuccessStatus = (int)statusCode >= 200 && (int)statusCode <= 299;
            // With ensureResponseSuccess false a non-2xx status is not an error by itself; the
            // body is still parsed and only a server error code can raise one. Example: 404 with
            // ensure true gives NoResponseException carrying NotFound.
            Exception error = !isSuccessStatus && ensureResponseSuccess
                ? new NoResponseException($"{httpResponse.Request.Uri} answered {(int)statusCode} {statusCode}", statusCode)
                : null;

            UniformResponse<T> result = null;
            try
            {
                var communicator = rpcAddress.ServerCommunicator;
                Func<Type, object> readBody = type => Deserialize(httpResponse.GetResultSafe(), type);
                // Without a communicator the whole body is read as T. With one, a non-2xx status
                // goes to ProcessErrorResponse when it is supported, otherwise through
                // ProcessResponse like a success. readBody is passed instead of the text so the
                // communicator picks the target type.
                result = communicator == null ? new UniformResponse<T>((T)readBody(typeof(T)))
                    : !isSuccessStatus && communicator.SupportsErrorResponse ? communicator.ProcessErrorResponse<T>(readBody)
                    : communicator.ProcessResponse<T>(readBody);
            }
            catch (Exception e)
            {
                // An InvalidResponseException thrown by the communicator is kept as it is; any
                // other failure, such as a JSON parse error, is wrapped in a new one.
                var invalid = e as InvalidResponseException ?? new InvalidResponseException("Response couldn't be deserialized", e);
                foreach (var apiLogger in _apiLoggers)
                {
                    apiLogger.OnInvalidResponse(rpcAddress, request, httpResponse, invalid);
                }
                // An error status says more than an unreadable error body.
                return new ApiResponse<T>(rpcAddress, httpResponse, error ?? invalid);
            }

            foreach (var apiLogger in _apiLoggers)
            {
                apiLogger.OnProcessed(rpcAddress, request, httpResponse, result);
            }
            // A null result counts as no server error, so no error code check runs for it.
            var serverError = result != null && !result.IsSuccessful;
            // This check comes before the status check below, so an allowed code clears even a
            // status error. Example: status 404, body code 7, allowed [7] gives an ApiResponse
            // with the result and no error.
            if (serverError && allowedErrorCodes != null && allowedErrorCodes.Contains(result.ErrorCode))
            {
                // A code the caller takes as an answer, also behind an error status (123's clan not found).
                error = null;
            }
            else if (error == null && serverError && !ignoreAllErrorCodes)
            {
                // Reached only when no status error was set, so a status error takes precedence
                // over the server code; with ignoreAllErrorCodes the unsuccessful result is
                // returned without any error.
                error = new ApiResponseException(result.ErrorCode, result.ErrorDescription ?? $"Server error code {result.ErrorCode}");
            }
            return new ApiResponse<T>(rpcAddress, httpResponse, result, error);
        }

        private static object Deserialize(string text, Type type)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            // A string target gets the raw text unparsed, so a non-JSON body can still be read as
            // string; empty text yields null before any parsing.
            return type == typeof(string) ? text : JsonConvert.DeserializeObject(text, type);
        }

        /// <summary>
        /// The request's fields as form data: a dictionary's entries or an object's properties; nested
        /// values are written as JSON, null values are left out.
        /// </summary>
        private static string ToForm(object request)
        {
            if (request is string text)
            {
                return text;
            }
            // Other values must serialise to a JSON object, since JObject.FromObject throws for an
            // array or a primitive such as a number.
            var fields = JObject.FromObject(request).Properties()
                .Where(p => p.Value.Type != JTokenType.Null)
                .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None)));
            return string.Join("&", fields);
        }

        /// <summary>The address without its query, whose fields may be personal: the API loggers log the call masked.</summary>
        private static string WithoutQuery(string url)
        {
            var queryStart = url.IndexOf('?');
            // A URL without ? is returned whole.
            return queryStart < 0 ? url : url.Substring(0, queryStart);
        }

        private static string AppendQuery(string url, string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return url;
            }
            // Example: /a plus q=1 gives /a?q=1, while /a?x=1 plus q=1 gives /a?x=1&q=1.
            return url + (url.Contains("?") ? "&" : "?") + query;
        }

        public void Dispose()
        {
            // The clients created in Execute do not own the handler, so this is where its
            // connections are released.
            _handler.Dispose();
        }
    }
}
