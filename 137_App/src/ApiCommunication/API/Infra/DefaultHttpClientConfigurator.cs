using System;
using System.Net.Http;
using System.Net.Http.Headers;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra
{
    /// <summary>
    /// Asks for JSON answers and gives each call its address's timeout, or 30 seconds.
    /// </summary>
    public class DefaultHttpClientConfigurator : IHttpClientConfigurator
    {
        private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30);

        public void Configure(HttpClient client, RpcAddress rpcAddress)
        {
            client.Timeout = rpcAddress.Timeout ?? DefaultTimeout;
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }
    }
}
