/*
 * Turns the raw response of the connect call into either its ConnectResponse data or a specific
 * exception. The server code is read from the body's code string. Each entry of the processor
 * array pairs an HTTP status and a server code with a handler: the two success pairs return the
 * body, the six error pairs throw a typed exception, and a mismatching-contract processor sits
 * last in the array.
 */
using System.Net;
using ApiCommunication.Network;
using BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.AppleSignIn.Connect
{
    public class AppleSignInConnectResponseProcessor : ApiResponseProcessor<ConnectResponse>, IAppleSignInConnectResponseProcessor
    {
        /// <summary>
        /// Both success codes are 0, which is also what GetServerCodeFromResponse returns for a
        /// null body, an empty code or unparsable text, so a 200 or 204 with no code still matches
        /// a success pair.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int UsersHaveBeenConnected = 0;

        /// <summary>
        /// Error codes only match together with one status in the constructor: 10100, 10106, 10107
        /// and 10200 with 400, 10102 with 403, and 10999 with 500.
        /// </summary>
        public static readonly int InvalidRequestParams = 10100;
        public static readonly int UserDoesNotExist = 10106;
        public static readonly int UserReachedConnectLimit = 10107;
        public static readonly int AlreadyConnectedToDifferentAccount = 10200;
        public static readonly int UserIsBlocked = 10102;

        public static readonly int InternalError = 10999;

        private readonly IHttpResponseProcessor<ConnectResponse>[] _httpResponseProcessors;

        protected override IHttpResponseProcessor<ConnectResponse>[] ResponseProcessors => _httpResponseProcessors;

        /// <summary>
        /// Parses the body's code as an int, returning 0 when the body is null or the code is null
        /// or empty.
        /// </summary>
        protected override int GetServerCodeFromResponse(ConnectResponse dto)
        {
            var serverCode = 0;
            if(dto != null && !string.IsNullOrEmpty(dto.code))
            {
                // On text that is not a valid int, including an overflowing value such as
                // "99999999999", TryParse sets serverCode to 0, so the result matches the success
                // codes.
                int.TryParse(dto.code, out serverCode);
            }
            return serverCode;
        }

        public AppleSignInConnectResponseProcessor()
        {
            // No two status and code pairs here overlap, so a response matches at most one of the
            // first eight entries. For example, a 400 with code "10107" throws
            // ReachedConnectLimitException, while a 400 with code "10102" matches none of them and
            // is left to the final entry.
            _httpResponseProcessors = new IHttpResponseProcessor<ConnectResponse>[] {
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
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserDoesNotExist,
                    httpResponse => { throw new ClientErrorException("User does not exist."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserReachedConnectLimit,
                    httpResponse => { throw new ReachedConnectLimitException("User reached connect limit."); }),
                new SimpleHttpResponseProcessor<ConnectResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == AlreadyConnectedToDifferentAccount,
                    httpResponse => { throw new ConnectedToAnotherAccountException("Already connected to another Apple Sign In user."); }),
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
