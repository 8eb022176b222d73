/*
 * Checks by hero id whether static game assets are loaded, or loads them asynchronously.
 */
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Game.Recovery.Interactor
{
    internal interface IElevatorMiniGameRecoveryPopupLoadingInteractor
    {
        bool IsGameStaticAssetsLoaded(int heroId);
        Task<bool> LoadGameStaticAssets(int heroId);
    }
}
