using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.WallTrade.Models;

namespace BRITEVEX.Wall.API.WallTrade
{
    /// <summary>
    /// Asks the player's clan wall for an item of one feature (a card, a ticket): Init binds the service to its
    /// feature; the wall must be available (the player in a clan) and the feature's trade on.
    /// </summary>
    public interface IWallTradeAskService
    {
        void Init(GameFeature feature);

        bool IsAvailableWall { get; }

        Task RefreshAvailabilityOfWall();

        bool IsTradeForFeatureEnabled();

        Task<WallTradeFeatureAskInfoModel> GetTradeFeatureInfo();

        Task<WallTradeFeatureAskModel> AskItem(int itemId, long amount = 1);
    }
}
