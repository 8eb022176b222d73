/*
 * Fetches the widget list from the Widgets server communicator through the request conveyor. It
 * sends the current session's user and session ids as form-encoded fields and deserializes the
 * reply into WidgetsResponseDto.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using Core.Http;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Widgets.Model.Dto;

namespace BRITEVEX.Widgets.Api
{
    public class WidgetsApi : IWidgetsApi
    {
        /// <summary>
        /// Shared static endpoint description: a GET to "widgets" on the Widgets communicator,
        /// using the RequestPlacement.LangUrl placement.
        /// </summary>
        private static readonly RpcAddress GetWidgetsRpc = new RpcAddress(ServerCommunicator.Widgets, "widgets",
            RequestPlacement.LangUrl, HttpMethod.Get);

        private readonly IGameSession _gameSession;
        private readonly IRequestConveyor _requestConveyor;
        
        public WidgetsApi(IGameSession gameSession, IRequestConveyor requestConveyor)
        {
            _gameSession = gameSession;
            _requestConveyor = requestConveyor;
        }

        public Task<WidgetsResponseDto> GetWidgets()
        {
            // The fields are built inside a lambda, so the user and session ids are read when the
            // conveyor builds the request, not when GetWidgets is called.
            return _requestConveyor.MakeRequest<WidgetsResponseDto>(GetWidgetsRpc,
                () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId).WithSessionIdCamelCase(_gameSession.SessionId).Fields,
                new RequestExecutionParams(true), null, "application/x-www-form-urlencoded");
        }
    }
}
