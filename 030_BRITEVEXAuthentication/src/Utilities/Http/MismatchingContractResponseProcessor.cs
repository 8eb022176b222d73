/*
 * Catch-all processor that accepts every status and code pair and throws a
 * MismatchedContractException naming the status, so it belongs at the end of a processor list.
 */
using System.Net;

using global::ApiCommunication.Network;

using BRITEVEX.Authentication.Exceptions;

namespace BRITEVEX.Authentication.Utilities.Http
{
  public class MismatchingContractResponseProcessor<T> : IHttpResponseProcessor<T>
  {
    public bool CanProcessResponse(HttpStatusCode statusCode, int serverCode)
    {
      return true;
    }

    public T ProcessResponse(ApiResponse<T> response)
    {
      throw new MismatchedContractException(string.Format("Received response with unprocessed status {0}.", response.HttpResponse.StatusCode));
    }
  }
}
