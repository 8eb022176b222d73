/*
 * Sets up an HttpClient for a request to a given RPC address.
 */
using System.Net.Http;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra
{
  public interface IHttpClientConfigurator
  {
    void Configure(HttpClient client, RpcAddress rpcAddress);
  }
}
