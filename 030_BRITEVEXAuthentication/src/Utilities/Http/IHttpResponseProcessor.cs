/*
 * Pairs a check on an HTTP status and server code with processing of the response.
 */
using ApiCommunication.Network;
using System.Net;

namespace BRITEVEX.Authentication.Utilities.Http
{
    public interface IHttpResponseProcessor<T>
    {
        bool CanProcessResponse(HttpStatusCode statusCode, int serverCode);

        T ProcessResponse(ApiResponse<T> response);
    }
}
