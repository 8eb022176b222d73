/*
 * Roar screen view: a frame pulse plus tile setup, round value display, win animations, tile
 * sounds and tile type or visibility changes. Only UpdatePremiumRoundValue and PlayRoarAnimation
 * return tasks, so callers can await just those two; the rest return void.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data.Model;
using System.Collections.Generic;

namespace BRITEVEX.SilverLion.View.Game
{

    public interface ISilverLionTapGameRoarView : IPresenterView
    {
        IFramePulse FramePulse { get; }
        
        void InitTiles(Dictionary<int, List<int>> openedTiles);
        void InitStartRoundValue(double startValue);
        Task UpdatePremiumRoundValue(double startValue);
        void PlayTileWinAnim(SilverLionRoarWinData winData);
        void PlayCentralItemWinAnimation();
        void PlaySkuWinAnim(string sphereId);
        void PlayTileBrokenSound(int tileSoundId);
        Task PlayRoarAnimation();
        /// <summary>
        /// SetTileType and HideTile both address a single tile by an item id together with a tile
        /// id.
        /// </summary>
        void SetTileType(int itemId, int tileId, string type);
        void HideTile(int itemId, int tileId);
        void ShowTilesPromoMessage(int openedTilesCount);
    }
}
