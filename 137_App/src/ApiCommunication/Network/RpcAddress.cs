using System;
using System.Collections.Generic;
using System.Linq;
using ApiCommunication.API.Infra.Communicators;
using Core.Http;

namespace ApiCommunication.Network
{
    /// <summary>
    /// One server call's address: the communicator (the service, which also reads its answers), the
    /// method's path under it, where the request's fields go and the HTTP verb. Parameters and request
    /// query parameters both go into the URL's query string; headers go with the request. Attestation
    /// signatures, the long-poll communicator, the bearer token and the response scheme check have no
    /// counterpart in this program: those arguments are accepted and not used.
    /// </summary>
    public class RpcAddress
    {
        public RpcAddress(IServerCommunicator serverCommunicator, string MethodPath,
            RequestPlacement placement = RequestPlacement.Body, HttpMethod httpMethod = HttpMethod.Post,
            IDictionary<string, string> parameters = null, bool useSessionAttestationSignature = false,
            bool usePayloadAttestationSignature = false, bool useLongPollCommunicator = false, TimeSpan? timeout = null,
            bool expectNonSuccessStatusCode = false, IDictionary<string, string> requestQueryParameters = null,
            bool responseCheckScheme = false, bool withBearerToken = false, bool expectAnyNonSuccessStatusCode = false,
            IDictionary<string, string> headers = null)
        {
            ServerCommunicator = serverCommunicator;
            RpcMethod = MethodPath;
            RequestPlacement = placement;
            HttpMethod = httpMethod;
            Query = requestQueryParameters == null ? parameters
                : (parameters ?? new Dictionary<string, string>()).Concat(requestQueryParameters).ToDictionary(p => p.Key, p => p.Value);
            Timeout = timeout;
            ExpectNonSuccessStatusCode = expectNonSuccessStatusCode || expectAnyNonSuccessStatusCode;
            Headers = headers;
        }

        /// <summary>The address with where its fields go named as requestPlacement (047's double mini-game calls).</summary>
        public RpcAddress(IServerCommunicator serverCommunicator, string MethodPath, RequestPlacement requestPlacement)
            : this(serverCommunicator, MethodPath, requestPlacement, HttpMethod.Post)
        {
        }

        /// <summary>The address with its HTTP verb named as method (125's level map collect call).</summary>
        public RpcAddress(IServerCommunicator serverCommunicator, string MethodPath, HttpMethod method,
            RequestPlacement placement = RequestPlacement.Body)
            : this(serverCommunicator, MethodPath, placement, method)
        {
        }

        public IServerCommunicator ServerCommunicator { get; }

        public string RpcMethod { get; }

        public RequestPlacement RequestPlacement { get; }

        public HttpMethod HttpMethod { get; }

        /// <summary>Parameters always sent in the URL's query string, whatever the placement.</summary>
        public IDictionary<string, string> Query { get; }

        /// <summary>Headers sent with the request (a service that reads the session token from one).</summary>
        public IDictionary<string, string> Headers { get; }

        /// <summary>When set, the call gives up after this long; otherwise the client's default applies.</summary>
        public TimeSpan? Timeout { get; private set; }

        /// <summary>The caller reads the answer of an unsuccessful status itself (an error body it maps).</summary>
        public bool ExpectNonSuccessStatusCode { get; private set; }

        public RpcAddress WithTimeout(TimeSpan timeout)
        {
            var copy = Copy();
            copy.Timeout = timeout;
            return copy;
        }

        public RpcAddress WithExpectNonSuccessStatusCode()
        {
            var copy = Copy();
            copy.ExpectNonSuccessStatusCode = true;
            return copy;
        }

        /// <summary>
        /// The caller takes an answer without data (an empty body) as valid; the request manager reads every answer the
        /// same way, so the address needs no mark.
        /// </summary>
        public RpcAddress WithExpectNullData() => Copy();

        /// <summary>The answer is not taken from a cache on the way: the request says so in its Cache-Control header.</summary>
        public RpcAddress WithNoCache()
        {
            var headers = new Dictionary<string, string>(Headers ?? new Dictionary<string, string>()) { ["Cache-Control"] = "no-cache" };
            return new RpcAddress(ServerCommunicator, RpcMethod, RequestPlacement, HttpMethod, Query, timeout: Timeout,
                expectNonSuccessStatusCode: ExpectNonSuccessStatusCode, headers: headers);
        }

        private RpcAddress Copy()
        {
            return new RpcAddress(ServerCommunicator, RpcMethod, RequestPlacement, HttpMethod, Query, timeout: Timeout,
                expectNonSuccessStatusCode: ExpectNonSuccessStatusCode, headers: Headers);
        }

        public override string ToString()
        {
            return $"{HttpMethod} {ServerCommunicator?.Name}/{RpcMethod}";
        }
    }
}
