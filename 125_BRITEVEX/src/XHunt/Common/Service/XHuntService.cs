/*
 * Client for the chase server endpoints: one chase by id, the active chase, and a brief of the
 * active chase. Each method builds a form-encoded request that carries the current session and
 * user ids. It sends the request through the request conveyor to an address on a communicator
 * built for the XHunt server type. Any failure is turned into a null result.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using Core.Network;
using Core.Utils;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.XHunt.Common.Service.Dto;

namespace BRITEVEX.XHunt.Common.Service
{
    internal class XHuntService : IXHuntService
    {
        private readonly ApiCommunication.API.Infra.Communicators.IServerCommunicator _communicator;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;
        private readonly RpcAddress _activeChaseRpc;
        private readonly RpcAddress _activeChaseBriefRpc;

        public XHuntService(IServerCommunicatorBuilder communicatorBuilder, IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            // The communicator is built once, and every endpoint address in this class shares it.
            _communicator = communicatorBuilder.Build("stage_data:xhunt_service_path", ServerCommunicatorType.XHunt);

            // The two fixed endpoints get their addresses once here.
            _activeChaseRpc = new RpcAddress(_communicator, "chase/active", RequestPlacement.Body, HttpMethod.Post);
            _activeChaseBriefRpc = new RpcAddress(_communicator, "chase/active/brief", RequestPlacement.Body, HttpMethod.Post);
        }

        public async System.Threading.Tasks.Task<XHuntChaseDto> GetChase(string chaseId)
        {
            // The per-chase address is built on each call because its path holds the id; for
            // example, id abc gives chase/abc.
            var chaseRpc = new RpcAddress(_communicator, $"chase/{chaseId}", RequestPlacement.Body, HttpMethod.Post);

            // The request fields are passed as a delegate rather than a built object, so the
            // session and user ids are read whenever the conveyor calls it.
            object Request() => new UniformRequest().WithSessionIdUnderscore(_gameSession.SessionId).WithUserIdUnderscore(_gameSession.UserId).Fields;
            Task<XHuntChaseDto> Data() => _requestConveyor.MakeRequest<XHuntChaseDto>(chaseRpc, Request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");

            try
            {
                return await Exec.AsyncBlock(Data).Build();
            }
            catch (Exception)
            {
                // Any exception, including network or parse failures, becomes null, so callers
                // must treat null as no data.
                return null;
            }
        }

        public async System.Threading.Tasks.Task<XHuntChaseDto> GetActiveChase()
        {
            object Request() => new UniformRequest().WithSessionIdUnderscore(_gameSession.SessionId).WithUserIdUnderscore(_gameSession.UserId).Fields;
            Task<XHuntChaseDto> Data() => _requestConveyor.MakeRequest<XHuntChaseDto>(_activeChaseRpc, Request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");

            try
            {
                return await Exec.AsyncBlock(Data).Build();
            }
            catch (Exception)
            {
                // A failure is reported as null, the same way as in GetChase.
                return null;
            }
        }

        public async System.Threading.Tasks.Task<XHuntActiveChaseBriefDto> GetActiveChaseBrief()
        {
            object Request() => new UniformRequest().WithSessionIdUnderscore(_gameSession.SessionId).WithUserIdUnderscore(_gameSession.UserId).Fields;
            Task<XHuntActiveChaseBriefDto> Data() => _requestConveyor.MakeRequest<XHuntActiveChaseBriefDto>(_activeChaseBriefRpc, Request, new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");

            try
            {
                return await Exec.AsyncBlock(Data).Build();
            }
            catch (Exception)
            {
                // A null brief makes XHuntProgressService raise no events for that notification.
                return null;
            }
        }
    }
}
