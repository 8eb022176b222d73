/*
 * Game-type-specific part of asset loading: a cache refresh, dynamic assets for the game type, and
 * the asset key per game type.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Loader
{
    internal interface IElevatorMiniGameTypeSpecificAssetsLoader
    {
        Task<Unit> UpdateAssetsCache(ElevatorMiniGameInfo gameInfo);

        Task<bool> LoadDynamicGameSpecificAssets(ElevatorMiniGameInfo gameInfo);

        string GetAssetKeyPerGameType(ElevatorMiniGameInfo gameInfo);
    }
}
