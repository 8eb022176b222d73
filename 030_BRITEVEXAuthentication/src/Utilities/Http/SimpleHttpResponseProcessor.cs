/*
 * Adapts two delegates into an IHttpResponseProcessor: one decides from the status and server code
 * whether this entry handles the reply, the other produces the result or throws.
 */
using System;
using System.Net;

using global::ApiCommunication.Network;

namespace BRITEVEX.Authentication.Utilities.Http
{
  public class SimpleHttpResponseProcessor<T> : IHttpResponseProcessor<T>
  {
    private readonly Func<HttpStatusCode, int, bool> _canProcessResponseFunc;
    /// <summary>
    /// This delegate may throw instead of returning, which is how the error entries in the login
    /// table report failures.
    /// </summary>
    private readonly Func<ApiResponse<T>, T> _processResponseFunc;

    public SimpleHttpResponseProcessor(Func<HttpStatusCode, int, bool> canProcessResponseFunc, Func<ApiResponse<T>, T> processResponseFunc)
    {
      _canProcessResponseFunc = canProcessResponseFunc;
      _processResponseFunc = processResponseFunc;
    }

    public bool CanProcessResponse(HttpStatusCode statusCode, int serverCode)
    {
      return _canProcessResponseFunc(statusCode, serverCode);
    }

    public T ProcessResponse(ApiResponse<T> response)
    {
      return _processResponseFunc(response);
    }
  }
}
