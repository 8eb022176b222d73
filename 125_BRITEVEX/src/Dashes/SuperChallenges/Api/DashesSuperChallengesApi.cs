/*
 * Fetches feature info for a dashes sub-feature from the dashes managed service. The constructor
 * builds one server communicator from the stage config key, and each GetInfo call pairs it with a
 * per-feature address and a request factory, then hands both to the request conveyor, which
 * performs the call and deserializes the reply into the info DTO.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Dashes.SuperChallenges.Api.Dto;

namespace BRITEVEX.Dashes.SuperChallenges.Api
{
    public class DashesSuperChallengesApi
    {
        public const string InfoEndpoint = "{0}/info";

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicator _communicator;

        public DashesSuperChallengesApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            // The communicator is built once per instance, so every request from this class goes
            // to the service path resolved here.
            _communicator = builder.Build("stage_data:dashes_service_path", ServerCommunicatorType.SfManagedService);
        }

        /// <summary>
        /// The feature name becomes the route prefix, so "super" is sent to "super/info".
        /// </summary>
        public Task<DashesSuperChallengesFeatureInfoDto> GetInfo(string feature)
        {
            var address = new RpcAddress(_communicator, string.Format(InfoEndpoint, feature), RequestPlacement.Body, HttpMethod.Post);

            // Session and user ids are read when the conveyor invokes the factory rather than when
            // GetInfo is called, so the body carries whatever ids the session holds at that
            // moment.
            object Factory()
            {
                return new UniformRequest()
                       .WithSessionIdCamelCase(_gameSession.SessionId)
                       .WithUserIdCamelCase(_gameSession.UserId);
            }

            // The request is a POST with the parameters in the body, labelled as form-urlencoded
            // content.
            return _requestConveyor.MakeRequest<DashesSuperChallengesFeatureInfoDto>(
                address,
                Factory,
                new RequestExecutionParams(true),
                null,
                "application/x-www-form-urlencoded");
        }
    }
}
