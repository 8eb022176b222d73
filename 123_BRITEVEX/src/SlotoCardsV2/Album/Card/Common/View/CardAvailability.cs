/*
 * Whether a card is shown closed or open.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public enum CardAvailability
    {
        Closed,
        Open
    }
}
