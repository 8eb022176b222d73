using System;
using BRITEVEX.TextResources;

namespace BRITEVEX.Tutorial.Controller.HiddenObjects.Utils
{
    public static class HiddenObjectTimeFormatter
    {
        public static string FormatTime(TimeSpan timeSpan)
        {
            // 70 seconds or more uses the plural unit, 60 to 69 the singular, and under 60 only
            // the seconds. For example, 75 s becomes "1:15" plus the plural word, and an hour and
            // five minutes "65:00".
            if(timeSpan.TotalSeconds >= 70)
            {
                return string.Format("{0}:{1:00} {2}", (int)timeSpan.TotalMinutes, timeSpan.Seconds, AppResources.Minutes);
            } else if(timeSpan.TotalSeconds >= 60)
            {
                return string.Format("{0}:{1:00} {2}", timeSpan.Minutes, timeSpan.Seconds, AppResources.Minute);
            } else
            {
                return string.Format("{0} {1}", timeSpan.Seconds, AppResources.Seconds);
            }
        }
    }
}
