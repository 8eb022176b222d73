/*
 * Fetches bundle descriptions by id with a GET request to the bundles server communicator, tagging
 * it with the current session's user and session ids. The request conveyor receives a factory that
 * builds the request fields and returns a task of the decoded bundle array.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Bundles.API.Model.Dto;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Bundles.API
{
    public class BundlesApi : IBundlesApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public BundlesApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<BundleDto[]> GetBundlesList(string[] bundleIds)
        {
            // Ids are joined with commas into one field, so ["a","b"] becomes "a,b". A null array
            // sends a null field.
            object SerializedRequestCreator() => new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithField("bundleIds", bundleIds != null ? string.Join(",", bundleIds) : null).Fields;

            return _requestConveyor.MakeRequest<BundleDto[]>(GetBundlesListRpc, SerializedRequestCreator, new RequestExecutionParams(true));
        }

        private static readonly RpcAddress GetBundlesListRpc = new RpcAddress(ServerCommunicator.Bundles, string.Empty, RequestPlacement.Uri, HttpMethod.Get);
    }
}
