/*
 * Fetches the personal jackpot state for one jackpot type over RPC. Each call gives the request
 * conveyor a delegate that builds a uniform request holding the jackpot type key and the session's
 * user and session ids. The request goes form-url-encoded to the personal jackpots communicator,
 * and the reply comes back as the jackpot info DTO.
 */
using System.Threading.Tasks;
using BRITEVEX.Contracts.Session;
using BRITEVEX.PersonalJackpots.API.Data;

namespace BRITEVEX.PersonalJackpots.API
{
    using ApiCommunication.API.Infra.Communicators;
    using ApiCommunication.API.Infra.Conveyor;
    using SF.Common.Dal.Communicators;
    using SF.Common.Dal.Model.UniformRequest;
    using System;
    using UniformRequest=SF.Common.Dal.Model.UniformRequest.UniformRequest;

    public class PersonalJackpotsApi: IPersonalJackpotsApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly ApiCommunication.Network.RpcAddress _rpcAddress;

        public PersonalJackpotsApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _rpcAddress = new ApiCommunication.Network.RpcAddress(ServerCommunicator.PersonalJackpotsCommunicator, string.Empty);
        }

        public async Task<PersonalJackpotsInfoDto> GetPersonalJackpotsStateByKey(string key)
        {
            // The request is built inside a delegate, so the user and session ids are read from
            // the session each time the conveyor invokes it, not when this method is entered.
            Func<object> updateRequest = () => new UniformRequest().WithField("jackpotType", key)
                                                                   .WithUserIdCamelCase(_gameSession.UserId)
                                                                   .WithSessionIdCamelCase(_gameSession.SessionId);
            return await _requestConveyor.MakeRequest<PersonalJackpotsInfoDto>(_rpcAddress, updateRequest, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
    }
}
