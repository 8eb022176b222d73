/*
 * Names a server and its base URL and builds UniformResponse values from a delegate giving
 * response data for a type, with a separate error path.
 */
using System;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Communicators
{
  public interface IServerCommunicator
  {
    bool SupportsErrorResponse { get; }
    string Name { get; }
    string BaseUrl { get; }

    UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate);

    UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate);
  }
}
