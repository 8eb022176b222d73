/*
 * Builds "Month day, year" text, reading monthNames at Month - 1, so month 3 takes index 2.
 */
using System;

namespace BRITEVEX.Trophies.MainPanel.Interactor
{
	public class TrophiesDateFormatter : ITrophiesDateFormatter
	{
		public string Format(DateTime date, string[] monthNames)
		{
			var month = monthNames[date.Month - 1];
			var day = date.Day;
			var year = date.Year;
		    
			return string.Format("{0} {1}, {2}", month, day, year);
		}
	}
}
