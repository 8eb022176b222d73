/*
 * Sends the server request that creates the pass payment page and reports whether a response came
 * back. The RPC address is built once in the constructor from the stage data communicator. Each
 * call posts the session and user ids as a form-encoded body.
 */
using System;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using System.Threading.Tasks;

namespace BRITEVEX.XHunt.Payments.Service
{
    public class XHuntPaymentsService : IXHuntPaymentsService
    {
        private readonly IRequestConveyor _requestConveyor;        
        private readonly IGameSession _gameSession;            
        private readonly RpcAddress _createPaymentPageRpc;
        
        public XHuntPaymentsService(IServerCommunicatorBuilder communicatorBuilder, 
            IRequestConveyor requestConveyor, 
            IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;            
            
            var xHuntRpc = communicatorBuilder.Build("stage_data:xhunt_service_path", ServerCommunicatorType.StageData);
            _createPaymentPageRpc = new RpcAddress(xHuntRpc, "pass/createPaymentPage", Core.Http.RequestPlacement.DataStream, Core.Http.HttpMethod.Post);            
        }

        public async Task<bool> CreatePaymentPage()
        {
            // The local function builds the request fields on demand, so the session and user ids
            // are read each time it is invoked rather than once at construction.
            object Func() => new UniformRequest().WithSessionIdUnderscore(_gameSession.SessionId)
                .WithUserIdUnderscore(_gameSession.UserId).Fields;
            
            try
            {
                var response = await _requestConveyor.MakeRequest<object>(_createPaymentPageRpc, (Func<object>) Func,
                    new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");   
                // A null response counts as failure; the response content is otherwise ignored.
                return response != null;
            }
            catch (Exception)
            {
                // Any exception becomes false, so LoadPaymentPage sees a failed request instead of
                // a faulted task.
                return false;
            }
        }
    }
}
