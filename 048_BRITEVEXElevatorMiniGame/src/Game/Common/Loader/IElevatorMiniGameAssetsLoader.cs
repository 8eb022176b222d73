/*
 * Combined asset loader: it refreshes the cache, loads the intro, loads game-type and config
 * specific dynamic assets, and caches assets for a state.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.BonusGame.Model;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Loader
{
    internal interface IElevatorMiniGameAssetsLoader
    {
        Task<Unit> UpdateAssetsCache(ElevatorMiniGameInfo gameInfo);

        Task<Unit> LoadIntro(ElevatorMiniGameInfo gameInfo);

        Task<bool> LoadDynamicGameSpecificAssets(ElevatorMiniGameInfo gameInfo);

        Task<bool> LoadDynamicConfigSpecificAssets(ElevatorMiniGameInfo gameInfo);

        Task<bool> CacheAssets(BonusGameState gameState, ElevatorMiniGameInfo gameInfo);

        /// <summary>
        /// Takes both state and info, the same inputs that the separate load and cache calls use.
        /// </summary>
        Task<bool> WhenAllLoadedAndCached(BonusGameState gameState, ElevatorMiniGameInfo gameInfo);
    }
}
