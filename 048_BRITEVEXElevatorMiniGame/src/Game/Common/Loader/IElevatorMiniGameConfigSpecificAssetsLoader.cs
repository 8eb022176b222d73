/*
 * Config-specific part of asset loading: a cache refresh, dynamic config assets, intro loading,
 * and the asset key chosen per configuration for a game info.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Loader
{
    internal interface IElevatorMiniGameConfigSpecificAssetsLoader
    {
        Task<Unit> UpdateAssetsCache(ElevatorMiniGameInfo gameInfo);

        Task<bool> LoadDynamicConfigSpecificAssets(ElevatorMiniGameInfo gameInfo);

        Task<Unit> LoadIntro(ElevatorMiniGameInfo gameInfo);

        string GetAssetKeyPerConfig(ElevatorMiniGameInfo gameInfo);
    }
}
