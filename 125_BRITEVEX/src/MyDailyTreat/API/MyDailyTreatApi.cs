/*
 * Client for the daily treats server service. Both calls build an RPC address on one shared
 * communicator and send it through the request conveyor as a form-urlencoded body. The body
 * carries the current user and session ids, and each call returns the parsed claim or calendar
 * DTO.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.API.Infra.Parsers;
using ApiCommunication.AutoJsonParser.Production.Attributes;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.MyDailyTreat.Dto;

namespace BRITEVEX.MyDailyTreat.API
{
    public class MyDailyTreatApi : IMyDailyTreatApi
    {
        private readonly IGameSession _gameSession;
        private readonly ApiCommunication.API.Infra.Conveyor.IRequestConveyor _requestConveyor;
        private readonly global::ApiCommunication.API.Infra.Communicators.IServerCommunicator _communicator;
        
        public MyDailyTreatApi(IGameSession gameSession,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
            // The communicator is built once per instance as a World communicator from the
            // stage_data:daily_treats_service_path setting, and both endpoints reuse it.
            _communicator = communicatorBuilder.Build("stage_data:daily_treats_service_path",
                ServerCommunicatorType.World);
        }

        public Task<MyDailyTreatClaimDto> Claim()
        {
            var rpcAddress = new RpcAddress(_communicator, "users/claim", RequestPlacement.Body);
            return _requestConveyor.MakeRequest<MyDailyTreatClaimDto>(rpcAddress, GetRequestFunc(),
                new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }

        public Task<MyDailyTreatCalendarDto> GetTreatsCalendar()
        {
            var rpcAddress = new RpcAddress(_communicator, "users", RequestPlacement.Body);
            return _requestConveyor.MakeRequest<MyDailyTreatCalendarDto>(rpcAddress, GetRequestFunc(), new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }

        /// <summary>
        /// Returns a delegate rather than a ready request, so the user and session ids are read
        /// from the game session each time the delegate is invoked, not when it is created.
        /// </summary>
        private Func<object> GetRequestFunc() => () =>
            new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId);
        
        
    }
}
