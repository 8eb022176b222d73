/*
 * Formats a long time value as a string.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Timer.View
{
    internal interface ITimeFormatter
    {
        string FormatTime(long timeValue);
    }
}
