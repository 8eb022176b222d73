/*
 * Wraps the casino guard backend endpoints as five asynchronous calls that all use one shared JSON
 * server communicator. The constructor binds each endpoint path to an RpcAddress with its HTTP
 * method and request placement. Each public method passes that address to the request conveyor
 * inside an Exec async block and wraps it in ReturnOnRecoverableException with a null fallback
 * value. Read calls send an empty UniformRequest as URL parameters with a form-urlencoded content
 * type, while write calls serialize their DTO to a JSON body. Callers must therefore handle a null
 * result from the read methods.
 */
using System;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Core.Utils;
using Newtonsoft.Json;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Utils;
using BRITEVEX.CasinoGuard.Dto.Service;
using BRITEVEX.CasinoGuard.Dto.Service.Request;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.Contracts.Api;
using System.Threading.Tasks;

namespace BRITEVEX.CasinoGuard.Service
{
    public class CasinoGuardApi : ICasinoGuardApi
    {
        /// <summary>
        /// These are relative endpoint paths. SettingsRpc serves both the GET read and the PUT
        /// write, which differ only by method and placement.
        /// </summary>
        public const string ChallengeRpc = "challenge";
        public const string AcknowledgeRaidRpc = "challenge/raid/confirm";
        public const string TriggerRaidRpc = "challenge/processRaids";
        public const string SettingsRpc = "settings";

        private readonly IRequestConveyor _requestConveyor;
        private readonly IExecutionStrategies _executionStrategies;

        private readonly RpcAddress _statusRpc;
        private readonly RpcAddress _triggerRpc;
        private readonly RpcAddress _acknowledgeRpc;
        private readonly RpcAddress _getSettingsRpc;
        private readonly RpcAddress _postSettingRpc;


        public CasinoGuardApi(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor, IExecutionStrategies executionStrategies)
        {
            // All five addresses share this communicator, which is built from the
            // stage_data:casino_guard_service_path setting key with JSON handling, so changing
            // that key moves every endpoint at once.
            IServerCommunicator communicator = communicatorBuilder.Build("stage_data:casino_guard_service_path", ServerCommunicatorType.Json);
            _statusRpc = new RpcAddress(communicator, ChallengeRpc, RequestPlacement.URLParameters, HttpMethod.Get);
            // Triggering raids is a POST, yet like the GETs it carries no payload: its request is
            // an empty UniformRequest placed in URL parameters.
            _triggerRpc = new RpcAddress(communicator, TriggerRaidRpc, RequestPlacement.URLParameters, HttpMethod.Post);
            _acknowledgeRpc = new RpcAddress(communicator, AcknowledgeRaidRpc, RequestPlacement.Body, HttpMethod.Put).WithExpectNullData();
            _getSettingsRpc = new RpcAddress(communicator, SettingsRpc, RequestPlacement.URLParameters, HttpMethod.Get);
            // This uses the same path as _getSettingsRpc; only the PUT method and body placement
            // set it apart.
            _postSettingRpc = new RpcAddress(communicator, SettingsRpc, RequestPlacement.Body, HttpMethod.Put).WithExpectNullData();
            _requestConveyor = requestConveyor;
            _executionStrategies = executionStrategies;
        }

        public Task<CasinoGuardChallengeStatusDto> GetStatus()
        {
            // The request factory builds a fresh empty UniformRequest for each call, and the
            // serializer is null, as in the other URL-parameter calls. Because the fallback is
            // null, the task can complete with a null status DTO.
            return Exec.AsyncBlock(
                    () => _requestConveyor.MakeRequest<CasinoGuardChallengeStatusDto>(_statusRpc, () => new UniformRequest(), new RequestExecutionParams(false), (Func<object, string>) null, "application/x-www-form-urlencoded")
                )
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (CasinoGuardChallengeStatusDto) null))
                .Build();
        }

        public Task<CasinoGuardTriggerRaidDto> TriggerRaid()
        {
            return Exec.AsyncBlock(
                    () => _requestConveyor.MakeRequest<CasinoGuardTriggerRaidDto>(_triggerRpc, () => new UniformRequest(), new RequestExecutionParams(false), (Func<object, string>) null, "application/x-www-form-urlencoded")
                )
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (CasinoGuardTriggerRaidDto) null))
                .Build();
        }

        public Task AcknowledgeRaid(string challengeId, int raidIndex)
        {
            // The DTO is built once, before the async block, so the request factory lambda returns
            // this same instance every time it runs.
            var requestDto = new CasinoGuardRaidConfirmDto
            {
                challengeId = challengeId,
                raidIndex = raidIndex
            };
            // JsonConvert.SerializeObject produces the JSON body. The generic type is object, and
            // the non-generic Task return discards whatever comes back.
            return Exec.AsyncBlock(
                    () => _requestConveyor.MakeRequest<object>(_acknowledgeRpc, () => requestDto, new RequestExecutionParams(false), JsonConvert.SerializeObject, "application/json")
                )
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (object) null))
                .Build();
        }

        /// <summary>
        /// A null result here is mapped by CasinoGuardService to a null settings model rather than
        /// an exception.
        /// </summary>
        public Task<CasinoGuardUserSettingsDto> GetSettings()
        {
            return Exec.AsyncBlock(
                    () => _requestConveyor.MakeRequest<CasinoGuardUserSettingsDto>(_getSettingsRpc, () => new UniformRequest(), new RequestExecutionParams(false), (Func<object, string>) null, "application/x-www-form-urlencoded")
                )
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (CasinoGuardUserSettingsDto) null))
                .Build();
        }

        public Task SaveSettings(CasinoGuardUserSettingsDto settings)
        {
            // The caller's settings object is sent as is; CasinoGuardService fills only
            // pushNotificationsDisabled before calling this.
            return Exec.AsyncBlock(
                    () => _requestConveyor.MakeRequest<object>(_postSettingRpc, () => settings, new RequestExecutionParams(false), JsonConvert.SerializeObject, "application/json")
                )
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (object) null))
                .Build();
        }
    }
}
