/*
 * Formats a duration in seconds as localized plural text: under one day it shows whole hours,
 * otherwise whole days, with the template resolved per count from the timer container.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.MyDailyTreat.Util
{
  public static class MyDailyTreatTimeFormatter
  {
    public static string TicksToTime(long seconds, ControlNode timerContainer, IPluralTextResolver resolver)
    {
      var time = TimeSpan.FromSeconds(seconds);
      var days = time.Days;
      
      // Minutes are dropped, so 5,400 seconds shows 1 hour.
      if (days < 1)
      {
        var hours = time.Hours;
        var hrSpecificTmpl = resolver.InitFromArt(timerContainer, "txtTimer_hr_{0}").Resolve(hours);
        return String.Format(hrSpecificTmpl, hours.ToString());
      }

      var daySpecificTmpl = resolver.InitFromArt(timerContainer, "txtTimer_day_{0}").Resolve(days);
      return String.Format(daySpecificTmpl, days.ToString());
    }
  }
}
