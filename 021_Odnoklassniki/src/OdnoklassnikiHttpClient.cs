/*
 * Sends GET and POST requests, reads each response body as a string and deserializes it with
 * Json.NET into the requested type, turning failures into the library's own exceptions. Transport
 * errors become OdnoklassnikiHttpRequestException, non-success status codes become
 * OdnoklassnikiContractException, and any other exception raised during the request becomes
 * OdnoklassnikiException. Deserialization runs outside that wrapping, and there only a
 * JsonSerializationException is translated, into OdnoklassnikiContractException. Each request
 * takes a new HttpClient from the factory and disposes it when the request finishes.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Odnoklassniki.Api.Exceptions;
using XLog;

namespace Odnoklassniki
{
    internal class OdnoklassnikiHttpClient
    {
        private static readonly Logger Log            = LogManager.Default.GetLogger(nameof(OdnoklassnikiHttpClient));
        /// <summary>
        /// Called once per request; the client it returns is disposed at the end of that request.
        /// </summary>
        private readonly Func<HttpClient> _getHttpClient;
        
        public OdnoklassnikiHttpClient(Func<HttpClient> getHttpClient)
        {
            _getHttpClient = getHttpClient;
        }

        public async Task<T> SendGetRequest<T>(string requestUrl)
        {
            // Both public send methods go through WrapAllExceptions, so the network step can only
            // fail with one of the three library exception types.
            var payload = await WrapAllExceptions(() => GetRequestAsString(requestUrl));
            return DeserializeResponse<T>(payload);
        }

        public async Task<T> SendPostRequest<T>(string requestUrl)
        {
           var payload = await SafePostRequestAsString(requestUrl);
           return DeserializeResponse<T>(payload);
        }

        private T DeserializeResponse<T>(string payload)
        {
            try
            {
                // The non-generic overload takes typeof(T) and its result is cast back to T; a
                // JSON null body yields null for a reference type.
                return (T)JsonConvert.DeserializeObject(payload, typeof (T));
            }
            catch (JsonSerializationException sex)
            {
                Log.Error("Could not deserialize received content.", sex);
                throw new OdnoklassnikiContractException("Could not deserialize received content.", sex);
            }
        }

        private static async Task<string> WrapAllExceptions(Func<Task<string>> requestFunc)
        {
            try
            {
                return await requestFunc();
            }
            catch (OdnoklassnikiHttpRequestException)
            {
               // The two library exception types are rethrown unchanged, so they are not wrapped a
               // second time as OdnoklassnikiException.
               throw;
            }
            catch (OdnoklassnikiContractException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Log.Error("Received unexpected exception during request.", ex);
                throw new OdnoklassnikiException("Received unexpected exception during request.", ex);
            }
        }

        private Task<string> SafePostRequestAsString(string requestUrl)
        {
            return WrapAllExceptions(() => PostRequestAsString(requestUrl));
        }

        private static string WithoutQuery(string url)
        {
            // Example: "a/b?x=1" gives "a/b". A URL without '?' comes back unchanged, and null
            // stays null because the null-conditional yields -1.
            var queryIndex = url?.IndexOf('?') ?? -1;
            return queryIndex < 0 ? url : url.Substring(0, queryIndex);
        }

        private async Task<string> GetRequestAsString(string url)
        {
            using (var client = _getHttpClient())
            {
                HttpResponseMessage response;
                string payload;

                try
                {
                    Log.Debug($"Send GET request via URL {WithoutQuery(url)}.");
                    response = await client.GetAsync(url).ConfigureAwait(false);
                    // The body is read before the status check, so its length is logged even for
                    // an error response.
                    payload = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
                catch (HttpRequestException httpEx)
                {
                    Log.Error("Could not perform GET request due to HTTP/s issue.", httpEx);
                    throw new OdnoklassnikiHttpRequestException("Could not perform GET request due to HTTP/s issue.", httpEx);
                }

                try
                {
                    Log.Debug($"Received content of {payload?.Length ?? 0} characters.");
                    // EnsureSuccessStatusCode throws HttpRequestException for a non-2xx code, and
                    // the catch below reports that as a contract violation rather than a transport
                    // failure.
                    response.EnsureSuccessStatusCode();

                    return payload;
                }
                catch (HttpRequestException httpEx)
                {
                    Log.Error("Received response contains unsuccessful status code.", httpEx);
                    throw new OdnoklassnikiContractException("Received response contains unsuccessful status code.", httpEx);
                }
            }
        }

        /// <summary>
        /// This method is public, so a direct call skips WrapAllExceptions; SendPostRequest reaches
        /// it through SafePostRequestAsString. The request body is an empty string, so every
        /// argument travels in the URL.
        /// </summary>
        public async Task<string> PostRequestAsString(string url)
        {
            using (var client = _getHttpClient())
            {
                HttpResponseMessage response;
                string payload;

                try
                {
                    Log.Debug($"Send POST request via URL {WithoutQuery(url)}.");
                    response = await client.PostAsync(url, new StringContent(string.Empty)).ConfigureAwait(false);
                    payload = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
                catch (HttpRequestException httpEx)
                {
                    Log.Error("Could not perform POST request due to HTTP/s issue.", httpEx);
                    throw new OdnoklassnikiHttpRequestException("Could not perform POST request due to HTTP/s issue.", httpEx);
                }

                try
                {
                    Log.Debug($"Received content of {payload?.Length ?? 0} characters.");
                    response.EnsureSuccessStatusCode();

                    return payload;
                }
                catch (HttpRequestException httpEx)
                {
                    Log.Error("Received response contains unsuccessful status code.", httpEx);
                    throw new OdnoklassnikiContractException("Received response contains unsuccessful status code.", httpEx);
                }
            }
        }
    }
}
