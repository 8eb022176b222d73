/*
 * Supplies the array of trade arena card views.
 */
using BRITEVEX.SlotoCardsV2.WallTrade.View;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Provider
{
    public interface ISlotoCardsTradeArenaItemProvider
    {
        SlotoCardsTradeArenaCardView[] Provide();
    }
}
