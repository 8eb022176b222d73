/*
 * One day entry in a calendar reply: its position, feature strings and a user-event flag.
 */
namespace BRITEVEX.Calendar.API.Dto
{
    public class DayItemDto
    {
        public int day;
        public int month;
        public int dayOfMonth;
        public string[] features;
        public bool userEvent;
    }
}
