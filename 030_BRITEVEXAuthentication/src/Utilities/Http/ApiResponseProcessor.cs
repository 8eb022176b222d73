/*
 * Base dispatcher for API replies: it takes the parsed result, rejects replies without a status
 * code, extracts the subclass's server code and hands the reply to the first processor in
 * ResponseProcessors whose test accepts that status and code pair.
 */
using global::ApiCommunication.Network;

namespace BRITEVEX.Authentication.Utilities.Http
{
  public abstract class ApiResponseProcessor<TResponseDto> : IApiResponseProcessor<TResponseDto>
  {
    public virtual TResponseDto ProcessResponse(ApiResponse<TResponseDto> response)
    {
      // Takes the DTO from GetResultSafe on the response; the login and refresh subclass overrides
      // this method to deserialize the body itself instead.
      var result = response.GetResultSafe();
      var statusCode = response.HttpResponse.StatusCode;

      if (!statusCode.HasValue)
      {
        response.EnsureSuccess();
        response.HttpResponse.EnsureSuccess();

        throw new global::Core.AppException("Unexpected flow during processing incomplete http response.");
      }

      var serverCode = GetServerCodeFromResponse(result.Data);
      foreach (var responseProcessor in ResponseProcessors)
      {
        if (responseProcessor.CanProcessResponse(statusCode.Value, serverCode))
        {
          return responseProcessor.ProcessResponse(response);
        }
      }

      throw new global::Core.AppException("Unexpected flow during processing processing completed http response.");
    }

    protected abstract IHttpResponseProcessor<TResponseDto>[] ResponseProcessors { get; }

    protected abstract int GetServerCodeFromResponse(TResponseDto dto);
  }
}
