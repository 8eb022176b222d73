/*
 * Turns the HTTP reply of the Facebook register call into a RegisterResponse or an exception. The
 * body is parsed only to read its numeric server code. That code and the HTTP status are offered
 * to an ordered list of processors, and the first whose predicate matches handles the response.
 * The list, built in the constructor, maps each known status/code pair to a success result or a
 * specific exception, and it ends with a contract-mismatch processor. A response without a status
 * code goes through the EnsureSuccess checks instead.
 */
using System.Net;
using Core;
using Newtonsoft.Json;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Facebook.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;
using ApiResponse = ApiCommunication.Network.ApiResponse<BRITEVEX.Authentication.Facebook.Registration.Model.Dto.RegisterResponse>;

namespace BRITEVEX.Authentication.Facebook.Registration
{
    public class FacebookRegisterResponseProcessor : ApiResponseProcessor<RegisterResponse>, IFacebookRegisterResponseProcessor
    {
        /// <summary>
        /// These are server codes carried in the body's code field, and each one is matched only
        /// together with one HTTP status in the constructor's table.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int InvalidRequestParams = 10100;
        public static readonly int FacebookTokenExpired = 10101;
        public static readonly int FacebookApiError = 10103;
        public static readonly int UserDoesNotExist = 10106;

        public static readonly int RetryableFacebookError = 20100;
        public static readonly int ReauthenticateRequired = 20101;
        public static readonly int MissingPermission = 20102;

        public static readonly int UserIsBlocked = 10102;
        public static readonly int InternalError = 10999;

        private readonly IHttpResponseProcessor<RegisterResponse>[] _responseProcessors;

        protected override IHttpResponseProcessor<RegisterResponse>[] ResponseProcessors => _responseProcessors;

        public override RegisterResponse ProcessResponse(ApiResponse response)
        {
            var rawValue = response.HttpResponse.GetResult();

            // A null or empty body yields a null dto, which GetServerCodeFromResponse turns into
            // server code 0.
            var dto = string.IsNullOrEmpty(rawValue) ? null : JsonConvert.DeserializeObject<RegisterResponse>(rawValue);

            var statusCode = response.HttpResponse.StatusCode;

            // A null status code marks an incomplete HTTP response. The two EnsureSuccess calls
            // get the first chance to throw, and if both return, an AppException is thrown, so
            // this path never returns a value.
            if (statusCode == null)
            {
                response.EnsureSuccess();
                response.HttpResponse.EnsureSuccess();

                throw new AppException("Unexpected flow during processing incomplete http response.");
            }

            var serverCode = GetServerCodeFromResponse(dto);

            // Order decides the result because the first match wins. For example, status 400 with
            // code "10101" fails the 200/0 check and the 400/10100 check, then matches the third
            // entry and throws ClientErrorException "Token expired.".
            foreach (var httpResponseProcessor in ResponseProcessors)
            {
                if (httpResponseProcessor.CanProcessResponse(statusCode.Value, serverCode))
                {
                    return httpResponseProcessor.ProcessResponse(response);
                }
            }

            // This is reached only if no processor, including the last one, accepts the
            // status/code pair.
            throw new AppException("Unexpected flow during processing completed http response.");
        }

        /// <summary>
        /// Reads the code field of the parsed body. A null dto, an empty code, or text that is not
        /// an int all give 0, because int.TryParse also leaves 0 on failure. A 200 response with
        /// such a body therefore matches the Ok entry.
        /// </summary>
        protected override int GetServerCodeFromResponse(RegisterResponse dto)
        {
            var parsedServerCode = 0;

            if (dto != null && !string.IsNullOrEmpty(dto.code))
            {
                int.TryParse(dto.code, out parsedServerCode);
            }

            return parsedServerCode;
        }

        public FacebookRegisterResponseProcessor()
        {
            // Success is only status 200 with server code 0, and its value comes from
            // GetResultSafe().Data rather than from the dto parsed above. Every other listed pair
            // throws: 400 with 20101 raises SocialReauthenticationException, 403 with 10102 raises
            // UserIsBlockedException, and 500 with 10999 raises ServerErrorException. The
            // contract-mismatch processor sits last, so every specific pair is tried before it.
            _responseProcessors = new IHttpResponseProcessor<RegisterResponse>[]
            {
                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                    httpResponse => httpResponse.GetResultSafe().Data),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidRequestParams,
                    httpResponse => { throw new ClientErrorException("Invalid request parameters."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == FacebookTokenExpired,
                    httpResponse => { throw new ClientErrorException("Token expired."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == FacebookApiError,
                    httpResponse => { throw new ClientErrorException("Facebook API error."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserDoesNotExist,
                    httpResponse => { throw new ClientErrorException("User does not exist."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == RetryableFacebookError,
                    httpResponse => { throw new ClientErrorException("Retryable Facebook error. Wait and retry."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == ReauthenticateRequired,
                    httpResponse => { throw new SocialReauthenticationException("User should reauthenticate due to expired token or changed password."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == MissingPermission,
                    httpResponse => { throw new ClientErrorException("Missing permission. Check application permissions."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserIsBlocked,
                    httpResponse => { throw new UserIsBlockedException("User is blocked."); }),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.InternalServerError && serverCode == InternalError,
                    httpResponse => { throw new ServerErrorException("Internal server error."); }),

                new MismatchingContractResponseProcessor<RegisterResponse>(),
            };
        }
    }
}
