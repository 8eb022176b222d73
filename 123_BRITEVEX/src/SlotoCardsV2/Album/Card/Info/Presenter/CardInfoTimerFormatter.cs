/*
 * Formats the card info timer value as full hours, minutes and seconds through the shared
 * TimeFormatter with an hh:mm:ss pattern.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Info.Presenter
{
	using SF.Common.Utils;
	using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;

	internal class CardInfoTimerFormatter : ITimeFormatter
	{
		/// <inheritdoc />
		public string FormatTime(long timeValue) => TimeFormatter.FormatTimeToEndFullHours(timeValue, "hh\\:mm\\:ss");
	}
}
