/*
 * Sends GET requests, or POST requests with an empty body, using an HttpClient that the factory
 * delegate supplies for each request and that is disposed afterwards. The JSON response body is
 * deserialized into the requested type with Newtonsoft.Json. Transport failures become
 * MailRuHttpRequestException and non-success status codes become MailRuContractException.
 * WrapAllExceptions lets those two pass unchanged and turns any other exception into
 * MailRuException. Deserialization runs outside that wrapper, so malformed JSON surfaces as
 * Newtonsoft's own exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using MailRu.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XLog;

namespace MailRu
{
    internal class RestClient
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RestClient));

        /// <summary>
        /// The factory is called once per request and its client is disposed at the end of that
        /// request, so each call must return a client that may be disposed.
        /// </summary>
        private readonly Func<HttpClient> _getHttpClient;

        public RestClient(Func<HttpClient> getHttpClient)
        {
            _getHttpClient = getHttpClient;
        }

        public async Task<T> GetRequestAsObject<T>(string requestUrl)
        {
            // For an empty or "null" body, DeserializeObject returns null, which the cast accepts
            // only when T is a reference or nullable type.
            return (T)JsonConvert.DeserializeObject(await WrapAllExceptions(() => GetRequestAsString(requestUrl)), typeof(T));
        }

        public async Task<T> PostRequestAsObject<T>(string requestUrl)
        {
            return (T)JsonConvert.DeserializeObject(await SafePostRequestAsString(requestUrl), typeof(T));
        }

        /// <summary>
        /// The bare throw statements rethrow the two library exceptions with their stack traces
        /// intact. Anything else, such as a TaskCanceledException from a client timeout, is logged
        /// and wrapped.
        /// </summary>
        private async static Task<string> WrapAllExceptions(Func<Task<string>> requestFunc)
        {
            try
            {
                return await requestFunc();
            }
            catch (MailRuHttpRequestException)
            {
                throw;
            }
            catch (MailRuContractException)
            {
                throw;
            }
            catch (Exception e)
            {
                Log.Error("Received unexpected exception during request.", e);
                throw new MailRuException("Received unexpected exception during request.", e);
            }
        }

        private Task<string> SafePostRequestAsString(string requestUrl)
        {
            return WrapAllExceptions(() => PostRequestAsString(requestUrl));
        }

        protected virtual async Task<string> GetRequestAsString(string url)
        {
            using (var client = _getHttpClient())
            {
                HttpResponseMessage response;
                string responseContent;

                try
                {
                    // Only the part before '?' is logged, so query parameters such as tokens never
                    // reach the trace log.
                    Log.Trace($"Send GET request via URL {url?.Split('?')[0]}.");
                    response = await client.GetAsync(url).ConfigureAwait(false);
                    // The body is read before the status check so the length of error responses
                    // still reaches the trace log.
                    responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
                catch (HttpRequestException e)
                {
                    Log.Error("Could not perform GET request due to HTTP/s issue.", e);
                    throw new MailRuHttpRequestException("Could not perform GET request due to HTTP/s issue.", e);
                }

                try
                {
                    Log.Trace($"Received content of length {responseContent?.Length}.");
                    // EnsureSuccessStatusCode throws HttpRequestException for any non-2xx status,
                    // and that is mapped to a contract error. For example, a 401 response discards
                    // the body read earlier and raises MailRuContractException.
                    response.EnsureSuccessStatusCode();
                    return responseContent;
                }
                catch (HttpRequestException e)
                {
                    Log.Error("Received response contains unsuccessful status code.", e);
                    throw new MailRuContractException("Received response contains unsuccessful status code.", e);
                }
            }
        }

        protected virtual async Task<string> PostRequestAsString(string url)
        {
            using (var client = _getHttpClient())
            {
                HttpResponseMessage response;
                string responseContent;

                try
                {
                    Log.Trace($"Send POST request via URL {url?.Split('?')[0]}.");
                    // The body is an empty string, so every parameter of a POST must travel in the
                    // URL.
                    response = await client.PostAsync(url, new StringContent(string.Empty)).ConfigureAwait(false);
                    responseContent = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
                catch (HttpRequestException e)
                {
                    Log.Error("Could not perform POST request due to HTTP/s issue.", e);
                    throw new MailRuHttpRequestException("Could not perform POST request due to HTTP/s issue.", e);
                }

                try
                {
                    Log.Trace($"Received content of length {responseContent?.Length}.");
                    // As with GET, a non-success status becomes MailRuContractException, while
                    // failures while sending or reading become MailRuHttpRequestException.
                    response.EnsureSuccessStatusCode();
                    return responseContent;
                }
                catch (HttpRequestException e)
                {
                    Log.Error("Received response contains unsuccessful status code.", e);
                    throw new MailRuContractException("Received response contains unsuccessful status code.", e);
                }
            }
        }
    }
}
