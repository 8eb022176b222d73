/*
 * Checks and asynchronously loads three per-hero static asset groups, intro, game and info, each
 * reporting success as a bool.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Common.Loader
{
    internal interface IElevatorMiniGameStaticAssetsLoader
    {
        bool IntroAssetsLoaded(int heroId);
        bool GameAssetsLoaded(int heroId);
        bool InfoAssetsLoaded(int heroId);

        Task<bool> LoadIntroStaticAssets(int heroId);
        Task<bool> LoadGameStaticAssets(int heroId);
        Task<bool> LoadInfoAssets(int heroId);
    }
}
