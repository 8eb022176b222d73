/*
 * Turns the HTTP result of a standalone registration call into a RegisterResponse or an exception.
 * Each entry in the processor table pairs an HTTP status with the server code read from the body.
 * OK and Created pairs return the deserialized data, and known error pairs throw typed exceptions.
 * A contract-mismatch processor comes last. The base class gets the server code for these
 * predicates from GetServerCodeFromResponse.
 */
using System.Net;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Standalone.Registration.Model.Dto;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Standalone.Registration
{
    public class StandaloneRegisterResponseProcessor : ApiResponseProcessor<RegisterResponse>, IStandaloneRegisterResponseProcessor
    {
        /// <summary>
        /// Ok and Created share code 0, so the HTTP status alone tells these two successes apart.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int Created = 0;
        public static readonly int BadRequest = -400;
        public static readonly int CouldntGenerateDeviceId = -186005;
        public static readonly int UserStatusIsInactive = -186002;
        public static readonly int InternalError = -1;

        /// <summary>
        /// Built once in the constructor and exposed to the base class through ResponseProcessors.
        /// </summary>
        private readonly IHttpResponseProcessor<RegisterResponse>[] _responseProcessors;
        protected override IHttpResponseProcessor<RegisterResponse>[] ResponseProcessors => _responseProcessors;

        public StandaloneRegisterResponseProcessor()
        {
            // Status 400 appears twice, once with server code -400 and once with -186005, and each
            // gets its own message.
            _responseProcessors = new IHttpResponseProcessor<RegisterResponse>[]
            {
                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                    httpResponse => httpResponse.GetResultSafe().Data
                ),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.Created && serverCode == Created,
                    httpResponse => httpResponse.GetResultSafe().Data
                ),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == BadRequest,
                    httpResponse => { throw new ClientErrorException("Invalid request parameters."); }
                ),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest &&
                                                serverCode == CouldntGenerateDeviceId,
                    httpResponse => { throw new ClientErrorException("Couldn't generate device id with passed params."); }
                ),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.Forbidden &&
                                                serverCode == UserStatusIsInactive,
                    httpResponse =>
                    {
                        // A 403 with server code -186002 becomes a blocked-user exception rather
                        // than a generic client error.
                        throw new UserIsBlockedException("User status is inactive.");
                    }
                ),

                new SimpleHttpResponseProcessor<RegisterResponse>(
                    (statusCode, serverCode) => statusCode == HttpStatusCode.InternalServerError &&
                                                serverCode == InternalError,
                    httpResponse => { throw new ServerErrorException("Internal server error."); }
                ),

                new MismatchingContractResponseProcessor<RegisterResponse>()
            };
        }

        /// <summary>
        /// A null body yields server code 0. For example, a 200 response whose body deserializes to
        /// null still satisfies the OK predicate, because Ok is 0.
        /// </summary>
        protected override int GetServerCodeFromResponse(RegisterResponse dto)
        {
            var serverCode = 0;
            if (dto != null)
            {
                serverCode = dto.code;
            }

            return serverCode;
        }
    }
}
