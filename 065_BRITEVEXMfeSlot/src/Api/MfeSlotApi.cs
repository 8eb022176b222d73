/*
 * Implements both calls through the shared request conveyor. The status call builds a cloud
 * address from a configured path key and the status endpoint constant, then posts a JSON body with
 * the guid and status text. The resource call targets the machines service at a path built from
 * the machine id and sends the session's user and session ids. Each call returns the conveyor's
 * parsed reply.
 */
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Core.Http.Model;
using Newtonsoft.Json;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Games.API.Model;
using BRITEVEX.MfeSlot.API;
using BRITEVEX.MfeSlot.API.Models;
using BRITEVEX.MfeSlot.Constants;
using BRITEVEX.MfeSlot.Dto;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.MfeSlot.Api
{
    public class MfeSlotApi : IMfeSlotApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _serverCommunicatorBuilder;
        /// <summary>
        /// Serializer handed to the conveyor for the status request; the resource request uses an
        /// overload that takes none.
        /// </summary>
        private readonly Func<object, string> _query = JsonConvert.SerializeObject;
        private readonly IGameSession _gameSession;

        public MfeSlotApi(IRequestConveyor requestConveyor, IServerCommunicatorBuilder serverCommunicatorBuilder, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _serverCommunicatorBuilder = serverCommunicatorBuilder;
            _gameSession = gameSession;
        }

        public async Task<MfeStatusDtoModel> SendMfeStatus(MfeSlotSocketDto data, MfeSlotStatus status)
        {
            var rpcAddress = new RpcAddress(_serverCommunicatorBuilder.Build("stage_data:mfe_slot_path", ServerCommunicatorType.Cloud), MfeSlotConstants.MfeOrchestratorStatus, RequestPlacement.Component, HttpMethod.Post);

            // Passed as a delegate, so the body is produced only when the conveyor calls it; the
            // status travels as its ToString text.
            object RequestBody() => new MfeSlotRequestDto()
            {
                guid = data.Guid,
                slotStatus = status.ToString(),
            };

            return await _requestConveyor.MakeRequest<MfeStatusDtoModel>(rpcAddress, RequestBody, new RequestExecutionParams(), _query, "application/json");
        }

        public async Task<MachineDto> GetMfeSlotResource(int machineId)
        {
            var rpcAddress = new RpcAddress(
                ServerCommunicator.MachinesService,
                MfeSlotConstants.GetMfeMachineResourcesEndpointPath(machineId));

            // User and session ids are read from the game session when the delegate runs, not when
            // the method starts.
            UniformRequest RequestBody() => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                                                                    .WithSessionIdCamelCase(_gameSession.SessionId);

            // ConfigureAwait(false) lets the continuation resume off the caller's context, unlike
            // the status call, which awaits without it.
            return await _requestConveyor.MakeRequest<MachineDto>(rpcAddress, RequestBody, new RequestExecutionParams())
                                                                .ConfigureAwait(false);
        }
    }
}
