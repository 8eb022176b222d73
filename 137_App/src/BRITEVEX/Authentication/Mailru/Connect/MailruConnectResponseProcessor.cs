/*
 * Reads the Mail.ru connect reply into its data or a typed exception. It uses an ordered table of
 * status-and-code handlers, built once in the constructor and exposed to the base class through
 * ResponseProcessors. GetServerCodeFromResponse supplies the code the handlers test, and
 * MismatchingContractResponseProcessor is placed last, after every specific pair.
 */
using System.Net;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Mailru.Connect.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Mailru.Connect
{
    /// <summary>
    /// Maps the connect call's HTTP status and server code (the registration service's codes) to the answer or an
    /// exception; a missing or unreadable code counts as 0, so 200 or 204 without a body is a success.
    /// </summary>
    public class MailruConnectResponseProcessor : ApiResponseProcessor<ConnectResponse>, IMailruConnectResponseProcessor
    {
        /// <summary>
        /// Each code is tied to one status below: 10102 is matched only with 403 and 10999 only
        /// with 500, so the same code under another status matches none of the specific rows.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int InvalidRequestParams = 10100;
        /// <summary>
        /// Unlike the Facebook processor, 10101 here maps to SocialReauthenticationException rather
        /// than ClientErrorException.
        /// </summary>
        public static readonly int TokenIsInvalid = 10101;
        public static readonly int UserIsBlocked = 10102;
        public static readonly int UserDoesNotExist = 10106;
        public static readonly int UserReachedConnectLimit = 10107;
        public static readonly int AlreadyConnectedToDifferentAccount = 10200;
        public static readonly int InternalError = 10999;

        private readonly IHttpResponseProcessor<ConnectResponse>[] _responseProcessors;

        public MailruConnectResponseProcessor()
        {
            // The two success rows share code 0 and differ only in status (200 or 204), and the
            // others throw from their lambda. Example: 400 with code "10107" gives
            // ReachedConnectLimitException, and 400 with "10200" gives
            // ConnectedToAnotherAccountException.
            _responseProcessors = new IHttpResponseProcessor<ConnectResponse>[]
            {
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                    httpResponse => httpResponse.GetResultSafe().Data),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.NoContent && serverCode == Ok,
                    httpResponse => httpResponse.GetResultSafe().Data),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidRequestParams,
                    httpResponse => throw new ClientErrorException("Invalid request parameters.")),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == TokenIsInvalid,
                    httpResponse => throw new SocialReauthenticationException("The Mailru token is not valid.")),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserDoesNotExist,
                    httpResponse => throw new ClientErrorException("User does not exist.")),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == UserReachedConnectLimit,
                    httpResponse => throw new ReachedConnectLimitException("User reached connect limit.")),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == AlreadyConnectedToDifferentAccount,
                    httpResponse => throw new ConnectedToAnotherAccountException("Already connected to another Mailru user.")),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserIsBlocked,
                    httpResponse => throw new UserIsBlockedException("User is blocked.")),
                new SimpleHttpResponseProcessor<ConnectResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.InternalServerError && serverCode == InternalError,
                    httpResponse => throw new ServerErrorException("Internal server error.")),
                new MismatchingContractResponseProcessor<ConnectResponse>()
            };
        }

        protected override IHttpResponseProcessor<ConnectResponse>[] ResponseProcessors => _responseProcessors;

        protected override int GetServerCodeFromResponse(ConnectResponse dto)
        {
            // Example: "10106" gives 10106, while "abc" gives 0 because int.TryParse leaves 0 when
            // it fails, so that reply is judged like a success code.
            var serverCode = 0;
            if (dto != null && !string.IsNullOrEmpty(dto.code))
            {
                int.TryParse(dto.code, out serverCode);
            }
            return serverCode;
        }
    }
}
