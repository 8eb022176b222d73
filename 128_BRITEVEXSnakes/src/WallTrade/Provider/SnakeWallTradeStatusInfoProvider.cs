/*
 * Supplies the wall trade item name for the snl feature.
 */
using System.Threading.Tasks;
using BRITEVEX.BoardGame.API.Model;
using XLog;
using BRITEVEX.Snakes.API;
using BRITEVEX.Snakes.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using BRITEVEX.Wall.API.WallTrade;

namespace BRITEVEX.Snakes.WallTrade.Provider
{
    public class SnakeWallTradeStatusInfoProvider : IWallTradeStatusInfoProvider, IWallTradeFeatureProvider
    {
        /// <summary>
        /// Both arguments are ignored; every call gets an already completed task holding the same
        /// localized dice roll name.
        /// </summary>
        public Task<string> GetItemName(int itemId, int itemGroupId)
        {
            return Task.FromResult(AppResources.Snake_WallTrade_DiceRoll);
        }

        public GameFeature Feature => GameFeature.snl;
    }
}
