/*
 * How a card animates: not at all, fully or briefly.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public enum CardAnimationType
    {
        None,

        Full,

        Brief
    }
}
