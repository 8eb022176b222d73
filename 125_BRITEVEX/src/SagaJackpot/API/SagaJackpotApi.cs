/*
 * Fetches jackpot spin info for one machine from a rules service. The constructor resolves the
 * communicator from a config key, fixes the POST address for the spin-info path, and reads the
 * jackpot rule id once. GetSagaJackpotSpinInfo then hands the request conveyor that address and a
 * request factory, and returns the conveyor's typed result.
 */
using BRITEVEX.SagaJackpot.Model.Dto;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using ApiCommunication.Network;
using System;
using System.Threading.Tasks;
using DynamicConfig;

namespace BRITEVEX.SagaJackpot.API
{
    public class SagaJackpotApi : ISagaJackpotApi
    {
        public const string SpinInfo = "rule/JACKPOT/spinInfo";

        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly RpcAddress _infoRpc;
        private readonly int _jackpotRuleId;

        public SagaJackpotApi(IRequestConveyor requestConveyor, IGameSession gameSession, IServerCommunicatorBuilder communicatorBuilder, IDynamicConfig dynamicConfig)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            IServerCommunicator communicator = communicatorBuilder.Build("stage_data:saga_jackpot_reward_rules_service_path", ServerCommunicatorType.Standard);
            _infoRpc = new RpcAddress(communicator, SpinInfo, RequestPlacement.Body, HttpMethod.Post);
            // Read once at construction, so every request from this instance sends the same rule
            // id.
            _jackpotRuleId = dynamicConfig.Get<int>("saga_jackpot:jackpot_rule_id");
        }

        public Task<SagaJackpotsFullSpinInfoDto> GetSagaJackpotSpinInfo(int machineId)
        {
            Func<object> creator = CreateRequest(machineId);
            return _requestConveyor.MakeRequest<SagaJackpotsFullSpinInfoDto>(_infoRpc, creator, new RequestExecutionParams(true));
        }

        /// <summary>
        /// Returns a delegate instead of a built request, so the session and user ids are read when
        /// the conveyor invokes it, not when the call is made.
        /// </summary>
        private Func<object> CreateRequest(int machineId)
        {
            return () => new UniformRequest()
                .WithSessionIdCamelCase(_gameSession.SessionId)
                .WithUserIdCamelCase(_gameSession.UserId)
                .WithField("ruleId", _jackpotRuleId)
                .WithField(nameof(machineId), machineId);
        }
    }
}
