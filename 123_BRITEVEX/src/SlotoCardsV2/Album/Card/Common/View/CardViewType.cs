/*
 * Card view size: small or big.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public enum CardViewType
    {
        Small,
        Big
    }
}
