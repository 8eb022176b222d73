/*
 * Read side of the ask storage, returning the current model.
 */
using BRITEVEX.SlotoCardsV2.WallTrade.Model;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Storage
{
    public interface ISlotoCardsWallAskStorage
    {
        SlotoCardsWallAskModel GetModel { get; }
    }
}
