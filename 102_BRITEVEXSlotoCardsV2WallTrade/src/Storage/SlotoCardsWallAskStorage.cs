/*
 * Holds the latest wall ask model in memory; readers get SlotoCardsWallAskModel.Empty until a
 * model is stored, or after null is stored.
 */
using BRITEVEX.SlotoCardsV2.WallTrade.Model;

namespace BRITEVEX.SlotoCardsV2.WallTrade.Storage
{
  public class SlotoCardsWallAskStorage : ISlotoCardsWallAskStorage, ISlotoCardsWallAskStorageMutable
  {
    private SlotoCardsWallAskModel _getModel;

    public void UpdateTradeInfo(SlotoCardsWallAskModel model) => _getModel = model;

    public SlotoCardsWallAskModel GetModel => _getModel ?? SlotoCardsWallAskModel.Empty;
  }
}
