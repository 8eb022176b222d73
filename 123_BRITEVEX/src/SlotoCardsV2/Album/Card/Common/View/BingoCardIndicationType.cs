/*
 * Bingo indication on a card; Complete is an alias that shares Collected's value, so the two
 * compare equal.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public enum BingoCardIndicationType
    {
        None,

        Pending,

        Collected,
        Complete = Collected
    }
}
