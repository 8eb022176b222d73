/*
 * Turns an elapsed time in milliseconds into localized "ago" text for the restore popup.
 * Milliseconds are rounded up to whole minutes. The result is then a plural days text, a plural
 * minutes text, a plural hours text, or the hoursMinutesAgo format filled with hours and minutes.
 * The plural templates are resolved from the popup's art, keyed by patterns such as "daysAgo_{0}".
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.RestoreYourBalance.Utils
{
    public static class RestoreYourBalanceTimeFormatter
    {
        private const int MillisecondsInMinute = 60000;
        
        public static string GetFormattedTimeString(double milliseconds, IPluralTextResolver textResolver, ControlNode restoreYourBalancePopup, string hoursMinutesAgo)
        {
            // Any partial minute counts as a whole one: 60,001 ms becomes 2 minutes and 1 ms
            // becomes 1 minute.
            var elapsedTime = TimeSpan.FromMinutes(Math.Ceiling(milliseconds / (double)MillisecondsInMinute));            
            // The days text is resolved before the check, even when it is not returned.
            var daysString = GetDaysString(elapsedTime, textResolver, restoreYourBalancePopup);

            // Days show only from one day upward, and only when the total hours are above 23 or the
            // minute part is at least 56; other values fall through to the hours and minutes text.
            if (elapsedTime.Days != 0
                && (elapsedTime.TotalHours > 23 || elapsedTime.Minutes >= 56))
            {
                return daysString;
            }

            return GetHoursAndMinutesString(elapsedTime, textResolver, restoreYourBalancePopup, hoursMinutesAgo);
        }

        private static string GetDaysString(TimeSpan timeSpan, IPluralTextResolver pluralTextResolver, ControlNode restoreYourBalancePopup)
        {
            var daysAgoFormattedTextTemplate = pluralTextResolver.InitFromArt(restoreYourBalancePopup, "daysAgo_{0}");
            
            return string.Format(daysAgoFormattedTextTemplate.Resolve(timeSpan.Days), timeSpan.Days.ToString());
        }

        private static string GetHoursAndMinutesString(TimeSpan timeSpan, IPluralTextResolver pluralTextResolver, ControlNode restoreYourBalancePopup, string hoursMinutesAgo)
        {
            var hours = Convert.ToInt32(Math.Floor(timeSpan.TotalHours));
            var minutes = timeSpan.Minutes;
            var minutesTotal = timeSpan.TotalMinutes;

            const int minutesOfHour = 60;
            const int dangerThresholdForMinutes = minutesOfHour - 5;

            // Minutes from 56 to 59 round the hour up, so 1 h 57 min becomes 2 hours.
            if (minutes > dangerThresholdForMinutes)
            {
                hours++;
            }

            // Under 56 total minutes only minutes are shown, so 55 minutes gives the minutes text
            // for 55. At 56 minutes the code falls through with hours already raised to 1, which
            // gives 1 hour.
            if (minutesTotal < dangerThresholdForMinutes + 1)
            {
                var minutesAgoFormattedTextTemplate = pluralTextResolver.InitFromArt(restoreYourBalancePopup, "minutesAgo_{0}");

                return string.Format(minutesAgoFormattedTextTemplate.Resolve(minutes), minutes.ToString());
            }

            // Within 5 minutes of a whole hour only hours are shown: 122 minutes gives 2 hours,
            // while 90 minutes reaches the combined format with 1 and 30.
            if (minutes > dangerThresholdForMinutes
                || minutes < 5)
            {
                var hoursAgoFormattedTextTemplate = pluralTextResolver.InitFromArt(restoreYourBalancePopup, "hoursAgo_{0}");

                return string.Format(hoursAgoFormattedTextTemplate.Resolve(hours), hours.ToString());
            }

            var hoursAndMinutesString = string.Format(hoursMinutesAgo, hours, minutes);

            return hoursAndMinutesString;
        }
    }
}
