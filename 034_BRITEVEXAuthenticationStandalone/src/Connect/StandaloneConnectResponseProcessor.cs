/*
 * Turns a connect or force-link ApiResponse into either the response data or a typed exception.
 * The base ApiResponseProcessor relies on the two overrides here. GetServerCodeFromResponse pulls
 * an integer code from the body, and ResponseProcessors supplies the handler table built in the
 * constructor. Each handler pairs a test on HTTP status and server code with a result: success
 * pairs return the body's data, and known 400 codes throw domain exceptions.
 */
using System.Net;
using ApiCommunication.Network;
using BRITEVEX.Authentication.Connect.Exceptions;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.Authentication.Utilities.Http;

namespace BRITEVEX.Authentication.Standalone.Connect
{
    public class StandaloneConnectResponseProcessor : ApiResponseProcessor<Model.Dto.ConnectResponse>, IStandaloneConnectResponseProcessor
    {
        /// <summary>
        /// Ok and UsersHaveBeenConnected share the value 0, so the two success entries are told
        /// apart only by HTTP status, 200 versus 204.
        /// </summary>
        public static readonly int Ok = 0;
        public static readonly int UsersHaveBeenConnected = 0;
        /// <summary>
        /// These negative values are the server codes matched by the 400 entries below.
        /// </summary>
        public static readonly int LinkWithAlreadyDeletedUser = -186010;
        public static readonly int LinkWithPreviousLinkedUser = -186011;
        public static readonly int MergeWithAlreadyDeletedUser = -186012;
        public static readonly int MergeLimitWasReached = -186013;
        public static readonly int MergeUserToItself = -186014;

        /// <summary>
        /// Built once per instance in the constructor and never reassigned, so every read of
        /// ResponseProcessors returns the same array.
        /// </summary>
        private readonly IHttpResponseProcessor<Model.Dto.ConnectResponse>[] _httpResponseProcessors;

        protected override IHttpResponseProcessor<Model.Dto.ConnectResponse>[] ResponseProcessors => _httpResponseProcessors;

        protected override int GetServerCodeFromResponse(Model.Dto.ConnectResponse dto)
        {
            // Defaults to 0, so a null body, an empty code, or text that int.TryParse rejects
            // (which also writes 0) all read as code 0. For example, a 204 with no code yields 0
            // and matches the UsersHaveBeenConnected entry.
            int serverCode = 0;
            if (dto != null && !string.IsNullOrEmpty(dto.code))
            {
                int.TryParse(dto.code, out serverCode);
            }

            return serverCode;
        }

        public StandaloneConnectResponseProcessor()
        {
            // Every status and code pair below is distinct, so at most one specific entry can
            // match a response, and MismatchingContractResponseProcessor comes after them.
            // Example: a 400 whose code is "-186013" parses to -186013, matches the
            // MergeLimitWasReached entry and throws ReachedConnectLimitException.
            _httpResponseProcessors = new IHttpResponseProcessor<Model.Dto.ConnectResponse>[]
                {
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.OK && serverCode == Ok,
                        httpResponse =>
                        {
                            return httpResponse.GetResultSafe().Data;
                        }),
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.NoContent && serverCode == UsersHaveBeenConnected,
                        httpResponse =>
                        {
                            return httpResponse.GetResultSafe().Data;
                        }),
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == LinkWithAlreadyDeletedUser,
                        httpResponse =>
                        {
                            // Deleted-user link and merge codes both surface as
                            // UserIsBlockedException and differ only in message.
                            throw new UserIsBlockedException("Link with blocked user.");
                        }),
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == LinkWithPreviousLinkedUser,
                        httpResponse =>
                        {
                            throw new ConnectedToAnotherAccountException("Already linked to another user.");
                        }),
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == MergeWithAlreadyDeletedUser,
                        httpResponse =>
                        {
                            throw new UserIsBlockedException("Merge with blocked user.");
                        }),
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == MergeLimitWasReached,
                        httpResponse =>
                        {
                            throw new ReachedConnectLimitException("Reached merge limit");
                        }),
                    new SimpleHttpResponseProcessor<Model.Dto.ConnectResponse>(
                        (statusCode, serverCode) => statusCode == HttpStatusCode.BadRequest && serverCode == MergeUserToItself,
                        httpResponse =>
                        {
                            // Merging a user into itself reuses
                            // ConnectedToAnotherAccountException, so callers catching it can tell
                            // this case from a previous link only by the message.
                            throw new ConnectedToAnotherAccountException("Merge to itself");
                        }),
                    new MismatchingContractResponseProcessor<Model.Dto.ConnectResponse>()
                };
        }
    }
}
