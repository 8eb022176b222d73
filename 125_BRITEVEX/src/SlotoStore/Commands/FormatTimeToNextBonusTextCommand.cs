/*
 * Formats a countdown with one of three format strings supplied by the caller: whole hours only,
 * hours and minutes, or total minutes when under one hour.
 */
using System;

namespace BRITEVEX.SlotoStore.Commands
{
    public class FormatTimeToNextBonusTextCommand
    {
        public string Execute(TimeSpan timeToNextBonus, string hoursMinutesShortened,
            string hoursShortened, string minutesShortened)
        {
            // Hours include whole days, so 1 day 2 hours 5 minutes formats as 26 hours 5 minutes.
            var hours = (int)timeToNextBonus.TotalHours;
            if (hours > 0)
            {
                // Seconds are ignored, so 2 h 0 min 45 s uses the hours-only format.
                if (timeToNextBonus.Minutes < 1)
                {
                    return string.Format(hoursShortened, hours);
                }

                return string.Format(hoursMinutesShortened, hours, timeToNextBonus.Minutes);
            }

            // Under one hour, 45 min 30 s gives 45. A negative span also lands here.
            return string.Format(minutesShortened, (int)timeToNextBonus.TotalMinutes);
        }
    }
}
