/*
 * Reads the Mail.ru registration reply into its data or a typed exception. It uses an ordered
 * table of status-and-code handlers that the base class reaches through ResponseProcessors, with
 * the code taken from the body by GetServerCodeFromResponse. Only 200 with code 0 is a success
 * here, and MismatchingContractResponseProcessor is placed last.
 */
using System.Net;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Mailru.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Mailru.Registration
{
    /// <summary>
    /// Maps the registration's HTTP status and server code (the registration service's codes) to the answer or an
    /// exception; a missing or unreadable code counts as 0.
    /// </summary>
    public class MailruRegisterResponseProcessor : ApiResponseProcessor<RegisterResponse>, IMailruRegisterResponseProcessor
    {
        /// <summary>
        /// A smaller set than the connect processor's: there are no user-missing, connect-limit or
        /// other-account codes, and no 204 success row.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int InvalidRequestParams = 10100;
        public static readonly int TokenIsInvalid = 10101;
        public static readonly int UserIsBlocked = 10102;
        public static readonly int InternalError = 10999;

        private readonly IHttpResponseProcessor<RegisterResponse>[] _responseProcessors;

        public MailruRegisterResponseProcessor()
        {
            // Example: 400 with code "10101" gives SocialReauthenticationException, 403 with
            // "10102" gives UserIsBlockedException, and 500 with "10999" gives
            // ServerErrorException. A 204 matches none of the specific rows.
            _responseProcessors = new IHttpResponseProcessor<RegisterResponse>[]
            {
                new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                    httpResponse => httpResponse.GetResultSafe().Data),
                new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == InvalidRequestParams,
                    httpResponse => throw new ClientErrorException("Invalid request parameters.")),
                new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == TokenIsInvalid,
                    httpResponse => throw new SocialReauthenticationException("The Mailru token is not valid.")),
                new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden && serverCode == UserIsBlocked,
                    httpResponse => throw new UserIsBlockedException("User is blocked.")),
                new SimpleHttpResponseProcessor<RegisterResponse>((statusCode, serverCode) => statusCode == HttpStatusCode.InternalServerError && serverCode == InternalError,
                    httpResponse => throw new ServerErrorException("Internal server error.")),
                new MismatchingContractResponseProcessor<RegisterResponse>()
            };
        }

        protected override IHttpResponseProcessor<RegisterResponse>[] ResponseProcessors => _responseProcessors;

        protected override int GetServerCodeFromResponse(RegisterResponse dto)
        {
            // Same parsing as the connect processors: a null dto, an empty code or a non-numeric
            // code all yield 0, because int.TryParse leaves 0 when it fails. So a 200 without a
            // readable code still matches the success row.
            var serverCode = 0;
            if (dto != null && !string.IsNullOrEmpty(dto.code))
            {
                int.TryParse(dto.code, out serverCode);
            }
            return serverCode;
        }
    }
}
