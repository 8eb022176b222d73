/*
 * Wraps the SicBo server calls. Each method builds an RpcAddress on the SicBo communicator from a
 * relative path and an HTTP method. It then hands that address to the request conveyor with a
 * factory that fills a UniformRequest with the session's user and session ids, plus any fields the
 * call needs. The generic argument sets the result type of each task, and every request declares a
 * form-url-encoded content type.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Dal.Requests;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SicBo.Dto;
using Newtonsoft.Json;

namespace BRITEVEX.SicBo.API
{
    public class SicBoApi: ISicBoApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public SicBoApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public async Task<SicBoDto> GetSicBoState(string id)
        {
            var request =  new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/config", RequestPlacement.Custom, HttpMethod.Get);
            // The body is supplied as a lambda, so the user and session ids are read from the game
            // session when the conveyor calls it, not when this method runs.
            return await _requestConveyor.MakeRequest<SicBoDto>(request,
                () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId), 
                contentType: "application/x-www-form-urlencoded");
        }

        public Task<SicBoFullConfigDto> GetSicBofFullConfig(string gameType = null)
        {
            var urlPath = "client/fullConfig";
            // A null gameType keeps the plain path; otherwise it is appended as a segment, so
            // "abc" gives "client/fullConfig/abc" and an empty string gives "client/fullConfig/".
            urlPath = gameType != null ? urlPath + "/" + gameType : urlPath;
            var request =  new RpcAddress(ServerCommunicator.SicBoCommunicator, urlPath, RequestPlacement.Custom, HttpMethod.Get);
            return  _requestConveyor.MakeRequest<SicBoFullConfigDto>(request,
                () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId), 
                contentType: "application/x-www-form-urlencoded");
        }   

        public Task<string[]> GetSicBoList(string featureId)
        {
            var request =  new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/game/user", RequestPlacement.Custom, HttpMethod.Get);
            // featureId is sent under the field name gameOwner.
            return _requestConveyor.MakeRequest<string[]>(request,
                () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId).WithField("gameOwner", featureId), 
                contentType: "application/x-www-form-urlencoded");
        }

        public Task<SicBoBonusInfoDto> GetSicBoBonus(string gameGuid)
        {
            var request =  new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/game/instance", RequestPlacement.Custom, HttpMethod.Get);
            return _requestConveyor.MakeRequest<SicBoBonusInfoDto>(request,
                () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId).WithField("gameGuid", gameGuid), 
                contentType: "application/x-www-form-urlencoded");
        }
        
        public Task<SicBoResultDto> PlaySicBo(string guid, string[] data)
        {
            // This is the only POST call here; the bets array and the game guid are added as
            // fields beside the session ids.
            var request =  new RpcAddress(ServerCommunicator.SicBoCommunicator, "client/game/play", RequestPlacement.Custom, HttpMethod.Post);
            return  _requestConveyor.MakeRequest<SicBoResultDto>(request,
                () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                    .WithSessionIdCamelCase(_gameSession.SessionId).WithField("bets",data).WithField("gameGuid", guid), 
                contentType: "application/x-www-form-urlencoded");
        }
    }
}
