/*
 * Performs an HTTP GET and deserializes the JSON body into a Response wrapper with
 * Newtonsoft.Json, turning deserialization failures into SDK exceptions.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Vkontakte.DTOs.Output;
using Vkontakte.Exceptions;

namespace Vkontakte.Services
{
    internal class HttpGetClient : IHttpGetClient
    {
        private readonly Func<HttpClient> _getHttpClient;

        public HttpGetClient(Func<HttpClient> getHttpClient)
        {
            _getHttpClient = getHttpClient;
        }

        public async Task<Response<T>> GetAsync<T>(string url)
        {
            // The client from the factory is disposed after each request, so the factory must hand
            // out an instance that can be disposed here.
            using (var httpClient = _getHttpClient())
            {
                // This call is outside the try, so network and HTTP status failures propagate
                // unwrapped.
                var responseBody = await httpClient.GetStringAsync(url);
                try
                {
                    return JsonConvert.DeserializeObject<Response<T>>(responseBody);
                }
                catch (JsonSerializationException exception)
                {
                    throw new VkontakteContractException("Cannot deserialize requested DTO", exception);
                }
                catch (Exception exception)
                {
                    throw new UnknownErrorOccurredException("Unknown error occured during processing request to Vkontakte API.", exception);
                }
            }
        }
    }
}
