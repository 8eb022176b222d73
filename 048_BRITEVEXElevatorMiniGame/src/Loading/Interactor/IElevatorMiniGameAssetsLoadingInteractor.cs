/*
 * Context-driven asset loading contract: a synchronous intro-assets check plus asynchronous static
 * and dynamic asset loads, each returning a bool.
 */
using System.Threading.Tasks;
using BRITEVEX.ElevatorMiniGame.Api.Model;

namespace BRITEVEX.ElevatorMiniGame.Loading.Interactor
{
    internal interface IElevatorMiniGameAssetsLoadingInteractor
    {
        bool IsIntroAssetsLoaded(ElevatorMiniGameContext context);
        Task<bool> LoadStaticAssets(ElevatorMiniGameContext context);
        Task<bool> LoadDynamicAssets(ElevatorMiniGameContext context);
    }
}
