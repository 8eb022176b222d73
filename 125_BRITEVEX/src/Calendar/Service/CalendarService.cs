/*
 * Fetches the calendar state for an id through ICalendarApi and wraps the call in the shared
 * execution strategies. As a result, failures reach the caller as a null CalendarDto rather than
 * as a thrown exception.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Calendar.API.Api;
using BRITEVEX.Calendar.API.Dto;

namespace BRITEVEX.Calendar.Service
{
    public class CalendarService
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly ICalendarApi _calendarApi;

        public CalendarService(IExecutionStrategies executionStrategies, ICalendarApi calendarApi)
        {
            _executionStrategies = executionStrategies;
            _calendarApi = calendarApi;
        }

        public async Task<CalendarDto> GetCalendarState(string calendarId)
        {
            // Both strategies are given null as their fallback value, so callers must null-check
            // the result before passing it to CalendarModel.UpdateCalendarState.
            return await Exec.AsyncBlock(() => _calendarApi.GetCalendarState(calendarId))
                .With(func => _executionStrategies.ReturnOnException(func, (CalendarDto) null))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (CalendarDto) null))
                .Build();
        }
    }
}
