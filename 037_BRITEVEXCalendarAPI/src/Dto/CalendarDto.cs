/*
 * Holds a calendar's state: pin day, month and day of month, and an array of per-day entries.
 */
namespace BRITEVEX.Calendar.API.Dto
{
    public class CalendarDto
    {
        public int pinDay;
        public int pinMonth;
        public int pinDayOfMonth;
        public DayItemDto[] dayFeatures;
    }
}
