/*
 * Formats a time value with the pattern hh\:mm\:ss through the shared TimeFormatter, for anything
 * that takes an ITimeFormatter.
 */
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Popup.Presenter
{
	internal class WildCardExpirationTimeFormatter : ITimeFormatter
	{
		public string FormatTime(long timeValue)
		{
			return TimeFormatter.FormatTimeToEndFullHours(timeValue, "hh\\:mm\\:ss");
		}
	}
}
