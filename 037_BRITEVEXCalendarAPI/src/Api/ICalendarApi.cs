/*
 * Contract for fetching a calendar's state by id, implemented by CalendarApi.
 */
using System.Threading.Tasks;
using BRITEVEX.Calendar.API.Dto;

namespace BRITEVEX.Calendar.API.Api
{
    public interface ICalendarApi
    {
        Task<CalendarDto> GetCalendarState(string calendarId);
    }
}
