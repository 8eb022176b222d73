/*
 * Fetches the boosters of one feature from the stage data server with an HTTP GET to
 * "<feature>/info". The communicator is built once in the constructor from a configured service
 * path. Each call sends the session's user and session ids in camel-case form through a request
 * factory and the request conveyor, then returns the deserialized booster array.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using Core.Http;
using Monosyne.Ext;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MissionsBoosters.Dto;

namespace BRITEVEX.MissionsBoosters.API
{
    public class MissionsBoostersApi : IMissionsBoostersApi
    {
        public const string MissionBoostersInfoTemplate = "{0}/info";
        private readonly IServerCommunicator _communicator;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public MissionsBoostersApi(IServerCommunicatorBuilder serverCommunicatorBuilder, IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            _communicator = serverCommunicatorBuilder.Build("stage_data:mission_boosters_service_path", ServerCommunicatorType.StageData);
        }

        public Task<MissionsBoostersBoosterDto[]> Get(string feature)
        {
            var address = new RpcAddress(_communicator, string.Format(MissionBoostersInfoTemplate, feature), RequestPlacement.Url, HttpMethod.Get);
            System.Func<object> makeUniformRequestFunc = () => new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);
            // Passes RequestExecutionParams(true), null for the next argument and a
            // form-urlencoded content type; the task is returned as is, without awaiting it here.
            return _requestConveyor.MakeRequest<MissionsBoostersBoosterDto[]>(address, makeUniformRequestFunc, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
    }   
}
