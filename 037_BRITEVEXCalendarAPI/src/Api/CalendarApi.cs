/*
 * Fetches one calendar's state from the server. GetCalendarState builds a GET address on the
 * calendar communicator whose path ends in the calendar id. It passes that address to the injected
 * request conveyor, along with a factory that produces the user and session id fields. The method
 * returns the conveyor's task, typed as CalendarDto.
 */
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using BRITEVEX.Calendar.API.Dto;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Calendar.API.Api
{
    public class CalendarApi : ICalendarApi
    {
        private readonly IRequestConveyor _requestConveyor;
        private readonly IGameSession _gameSession;

        public CalendarApi(IRequestConveyor requestConveyor, IGameSession gameSession)
        {
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
        }

        public Task<CalendarDto> GetCalendarState(string calendarId)
        {
            // The id is joined to the path as given, so a null id produces the path
            // "client/calendar/".
            var request = new ApiCommunication.Network.RpcAddress(
                ServerCommunicator.CalendarCommunicator,
                "client/calendar/" + calendarId,
                Core.Http.RequestPlacement.Path,
                Core.Http.HttpMethod.Get);
            // The fields are built inside a lambda, so the user and session ids are read from the
            // game session when the conveyor calls it, not when this method runs.
            return _requestConveyor.MakeRequest<CalendarDto>(request, () =>
                    new UniformRequest()
                        .WithUserIdCamelCase(_gameSession.UserId)
                        .WithSessionIdCamelCase(_gameSession.SessionId)
                        .Fields,
                    new RequestExecutionParams(false),
                    null,
                    "application/x-www-form-urlencoded");
        }
    }
}
