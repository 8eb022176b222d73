/*
 * Turns the raw reply of the Facebook connect call into either its data or a typed exception. The
 * constructor builds an ordered table of handlers, and the base class reads it through
 * ResponseProcessors. Each handler pairs a test on the HTTP status and the numeric server code
 * with what to do on a match. GetServerCodeFromResponse supplies that code by parsing the body's
 * code text. Success is 200 or 204 with code 0, every other listed pair throws, and
 * MismatchingContractResponseProcessor is placed last, after all the specific pairs.
 */
using System.Net;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Facebook.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Facebook.Connect
{
    /// <summary>
    /// Maps each pair of HTTP status and server code from the Facebook connect call to a result or a typed
    /// exception: the registration service's codes for a bad request or token, and the connect refusals (the
    /// account's connect limit, a Facebook account already connected to another account, a blocked user).
    /// </summary>
    public class FacebookConnectResponseProcessor : ApiResponseProcessor<ConnectResponse>, IFacebookConnectResponseProcessor
    {
        /// <summary>
        /// Ok and UsersHaveBeenConnected are both 0, so only the status (200 or 204) tells the two
        /// success rows apart.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int UsersHaveBeenConnected = 0;

        /// <summary>
        /// Each refusal code below is matched with one status only: 10102 counts only under 403 and
        /// 10999 only under 500, so the same code under another status matches none of the specific
        /// rows.
        /// </summary>
        public static readonly int InvalidRequestParams = 10100;
        public static readonly int FacebookTokenExpired = 10101;
        public static readonly int UserDoesNotExist = 10106;
        public static readonly int UserReachedConnectLimit = 10107;
        public static readonly int AlreadyConnectedToDifferentAccount = 10200;
        /// <summary>
        /// 20101 maps to SocialReauthenticationException, while 10101 (expired token) maps to the
        /// plain ClientErrorException, so a caller tells the two apart by exception type.
        /// </summary>
        public static readonly int ReauthenticateRequired = 20101;
        public static readonly int UserIsBlocked = 10102;

        public static readonly int InternalError = 10999;

        private readonly IHttpResponseProcessor<ConnectResponse>[] _httpResponseProcessors;

        protected override IHttpResponseProcessor<ConnectResponse>[] ResponseProcessors => _httpResponseProcessors;

        /// <summary>A missing or non-numeric code reads as 0.</summary>
        protected override int GetServerCodeFromResponse(ConnectResponse dto)
        {
            // Starts at 0, so a null dto or an empty code yields 0; int.TryParse also leaves 0
            // when it fails. Code "10107" gives 10107, but "abc" gives 0, so a 200 whose body code
            // is unreadable still matches the success row.
            var serverCode = 0;
            if (dto != null && !string.IsNullOrEmpty(dto.code))
            {
                int.TryParse(dto.code, out serverCode);
            }
            return serverCode;
        }

        public FacebookConnectResponseProcessor()
        {
            // Rows test status and code together. The two success rows hand back the reply's data,
            // and the rest throw from inside their lambda. Example: 400 with code "10200" gives
            // ConnectedToAnotherAccountException, and 403 with code "10102" gives
            // UserIsBlockedException.
            _httpResponseProcessors = new IHttpResponseProcessor<ConnectResponse>[]
            {
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                    httpResponse => httpResponse.GetResultSafe().Data),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.NoContent && serverCode == UsersHaveBeenConnected,
                    httpResponse => httpResponse.GetResultSafe().Data),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidRequestParams,
                    httpResponse => { throw new ClientErrorException("Invalid request parameters."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == FacebookTokenExpired,
                    httpResponse => { throw new ClientErrorException("Token expired."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserDoesNotExist,
                    httpResponse => { throw new ClientErrorException("User does not exist."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserReachedConnectLimit,
                    httpResponse => { throw new ReachedConnectLimitException("User reached connect limit."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == AlreadyConnectedToDifferentAccount,
                    httpResponse => { throw new ConnectedToAnotherAccountException("Already connected to another Facebook user."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == ReauthenticateRequired,
                    httpResponse => { throw new SocialReauthenticationException("User should reauthenticate due to expired token or changed password."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserIsBlocked,
                    httpResponse => { throw new UserIsBlockedException("User is blocked."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.InternalServerError && serverCode == InternalError,
                    httpResponse => { throw new ServerErrorException("Internal server error."); }),
                new MismatchingContractResponseProcessor<ConnectResponse>()
            };
        }
    }
}
