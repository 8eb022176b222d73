/*
 * Write side of the ask storage, taking an updated model.
 */
using BRITEVEX.SlotoCardsV2.WallTrade.Model;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Storage
{
    public interface ISlotoCardsWallAskStorageMutable
    {
        void UpdateTradeInfo(SlotoCardsWallAskModel model);
    }
}
