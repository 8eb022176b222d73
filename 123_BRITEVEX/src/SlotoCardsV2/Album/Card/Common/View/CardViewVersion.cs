/*
 * Card visual versions; New is the default that ICardsViewFactory uses for indicated card views.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public enum CardViewVersion
    {
        New,
        Old,
        Current,
        Legacy
    }
}
