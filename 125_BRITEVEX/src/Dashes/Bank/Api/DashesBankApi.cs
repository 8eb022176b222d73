/*
 * Reads the Dashes bank state from a service whose communicator is built from the
 * stage_data:dashes_bank_service_path key. The RPC address for the info path is built once in the
 * constructor. Each GetBankState call passes a body carrying the session's user and session ids
 * through the request conveyor.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Dashes.Bank.Model.Dto;

namespace BRITEVEX.Dashes.Bank.Api
{
    public class DashesBankApi : IDashesBankApi
    {
        public const string GetBankStatePath = "info";

        private readonly RpcAddress _getInfoRpc;
        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;

        public DashesBankApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder builder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;

            var communicator = builder.Build("stage_data:dashes_bank_service_path");
            _getInfoRpc = new RpcAddress(communicator, GetBankStatePath, RequestPlacement.Url, HttpMethod.Get);
        }

        public Task<DashesBankDto> GetBankState()
        {
            // The body is a function, so the user and session ids are read from the session only
            // when the conveyor invokes it, not when GetBankState is called.
            Func<object> requestBodyFunc = () => new UniformRequest()
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId);

            return _requestConveyor.MakeRequest<DashesBankDto>(_getInfoRpc, requestBodyFunc);
        }
    }
}
