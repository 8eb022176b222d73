/*
 * Turns a login or refresh HTTP reply into its DTO or a typed exception. ProcessResponse
 * deserializes the raw body itself, asks the subclass for the numeric server code, then walks an
 * ordered table of processors that each pair an HTTP status with a server code; the first whose
 * test passes returns the payload or throws. Subclasses hand the table back through
 * ResponseProcessors and supply GetServerCodeFromResponse. A catch-all entry at the end turns any
 * unlisted status and code pair into a MismatchedContractException.
 */
using System.Net;

using Newtonsoft.Json;

using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Login.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Login
{
  /// <summary>
  /// Overrides the base ProcessResponse only in how it obtains the DTO used for the server code;
  /// the dispatch loop is the same.
  /// </summary>
  public abstract class BaseLoginAndRefreshResponseProcessor<TResponse> : ApiResponseProcessor<TResponse>
  {
    /// <summary>
    /// Server result codes compared with the value GetServerCodeFromResponse extracts; Ok is 0,
    /// which is also what the login subclass reports when the body has no usable code.
    /// </summary>
    public static readonly int Ok = 0;
    public static readonly int InvalidRequestParams = 10100;
    public static readonly int TokenHasExpired = 10101;
    public static readonly int InvalidToken = 10104;
    public static readonly int LastLoginDataDoesNotExist = 10106;
    public static readonly int UnknownClientTypeName = 10107;
    public static readonly int UnsupportedClientVersion = 10108;
    public static readonly int InvalidLanguageFormat = 10109;
    public static readonly int InvalidTimezoneFormat = 10110;
    public static readonly int UserIsBlocked = 10102;
    public static readonly int RestrictedLogin = 10103;
    public static readonly int UserConsentRequired = 10116;
    public static readonly int UserConsentDeclined = 10117;
    public static readonly int InternalError = 10999;

    /// <summary>
    /// Built per instance. Each status and code pair appears once, so the entries exclude each
    /// other and only the catch-all's last place matters; an entry added after it is never reached.
    /// The success entry returns the Data of the response's own result, not the DTO parsed in
    /// ProcessResponse, and the consent-declined entry parses the raw body again into a
    /// SupportTokenDto carried by the exception. Example: 400 with code 10101 matches the third
    /// entry and throws "Token has expired."; a 404, or a 403 with code 0, reaches the catch-all.
    /// </summary>
    protected readonly IHttpResponseProcessor<TResponse>[] _responseProcessors = {
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                                                                                    httpResponse => httpResponse.GetResultSafe().Data),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidRequestParams,
                                                                                    httpResponse => throw new ClientErrorException("Invalid request parameters.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == TokenHasExpired,
                                                                                    httpResponse => throw new ClientErrorException("Token has expired.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidToken,
                                                                                    httpResponse => throw new ClientErrorException("Invalid token.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == LastLoginDataDoesNotExist,
                                                                                    httpResponse => throw new ClientErrorException("Last login data does not exist.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UnknownClientTypeName,
                                                                                    httpResponse => throw new ClientErrorException("Unknown client type.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UnsupportedClientVersion,
                                                                                    httpResponse => throw new UnsupportedClientVersionException("Unsupported client version.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidLanguageFormat,
                                                                                    httpResponse => throw new ClientErrorException("Invalid language format.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidTimezoneFormat,
                                                                                    httpResponse => throw new ClientErrorException("Invalid timezone format.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserIsBlocked,
                                                                                    httpResponse => throw new UserIsBlockedException("User is blocked.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == RestrictedLogin,
                                                                                    httpResponse => throw new PrasUserIsBlockedException("Restricted login for PRAS user.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.InternalServerError && serverCode == InternalError,
                                                                                    httpResponse => throw new ServerErrorException("Internal server error.")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserConsentRequired,
                                                                                    httpResponse => throw new ConsentRequiredException("User consent is required")),
                                                                                  new SimpleHttpResponseProcessor<TResponse>(
                                                                                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserConsentDeclined,
                                                                                    httpResponse => throw new ConsentDeclinedException("User is declined consent", JsonConvert.DeserializeObject<SupportTokenDto>(httpResponse.HttpResponse.GetResultSafe()))),
                                                                                  new MismatchingContractResponseProcessor<TResponse>()
                                                                                };

    /// <summary>
    /// Unlike the base version it reads the body text and parses it with Json.NET here, so a body
    /// that is not valid JSON throws a Json.NET exception before the status is checked.
    /// </summary>
    public override TResponse ProcessResponse(global::ApiCommunication.Network.ApiResponse<TResponse> response)
    {
      var content = response.HttpResponse.GetResult();

      // An empty or null body yields default(TResponse), null for a class DTO, which
      // GetServerCodeFromResponse then has to accept.
      var result = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<TResponse>(content) : default(TResponse);
      var statusCode = response.HttpResponse.StatusCode;

      // No status means the request did not complete; the two EnsureSuccess calls get the chance
      // to raise the transport error, and if both return, the AppException below is thrown.
      if (!statusCode.HasValue)
      {
        response.EnsureSuccess();
        response.HttpResponse.EnsureSuccess();

        throw new global::Core.AppException("Unexpected flow during processing incomplete http response.");
      }

      // Example: a 200 reply whose body has code "0" or no code gives 0, matches the first entry
      // and returns the payload.
      var serverCode = GetServerCodeFromResponse(result);
      foreach (var responseProcessor in ResponseProcessors)
      {
        if (responseProcessor.CanProcessResponse(statusCode.Value, serverCode))
        {
          return responseProcessor.ProcessResponse(response);
        }
      }

      // Reached only if ResponseProcessors lacks a catch-all; the shared table ends with one, so
      // with it this line does not run.
      throw new global::Core.AppException("Unexpected flow during processing processing completed http response.");
    }
  }
}
