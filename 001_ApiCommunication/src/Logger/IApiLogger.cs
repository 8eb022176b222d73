/*
 * Callbacks for a request's stages: its start with the request object, the raw HTTP response, the
 * processed UniformResponse, and an InvalidResponseException for a response that fails.
 */
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Core.Http;

namespace ApiCommunication.Logger
{
  public interface IApiLogger
  {
    void OnStart(RpcAddress rpcAddress, object request);
    void OnExecuted(HttpResponse<string> response);
    void OnProcessed<T>(RpcAddress rpcAddress, object request, HttpResponse<string> response, UniformResponse<T> apiResponse);
    void OnInvalidResponse(RpcAddress rpcAddress, object request, HttpResponse<string> response, InvalidResponseException ex);
  }
}
