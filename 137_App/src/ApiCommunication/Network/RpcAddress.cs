using System;
using System.Collections.Generic;
using ApiCommunication.API.Infra.Communicators;
using Core.Http;

namespace ApiCommunication.Network
{
    /// <summary>
    /// One server call's address: the communicator (the service, which also reads its answers), the
    /// method's path under it, where the request's fields go and the HTTP verb.
    /// </summary>
    public class RpcAddress
    {
        public RpcAddress(IServerCommunicator serverCommunicator, string rpcMethod,
            RequestPlacement requestPlacement = RequestPlacement.Body, HttpMethod httpMethod = HttpMethod.Post,
            IDictionary<string, string> query = null)
        {
            ServerCommunicator = serverCommunicator;
            RpcMethod = rpcMethod;
            RequestPlacement = requestPlacement;
            HttpMethod = httpMethod;
            Query = query;
        }

        public IServerCommunicator ServerCommunicator { get; }

        public string RpcMethod { get; }

        public RequestPlacement RequestPlacement { get; }

        public HttpMethod HttpMethod { get; }

        /// <summary>Parameters always sent in the URL's query string, whatever the placement.</summary>
        public IDictionary<string, string> Query { get; }

        /// <summary>When set, the call gives up after this long; otherwise the client's default applies.</summary>
        public TimeSpan? Timeout { get; private set; }

        public RpcAddress WithTimeout(TimeSpan timeout)
        {
            return new RpcAddress(ServerCommunicator, RpcMethod, RequestPlacement, HttpMethod, Query) { Timeout = timeout };
        }

        public override string ToString()
        {
            return $"{HttpMethod} {ServerCommunicator?.Name}/{RpcMethod}";
        }
    }
}
