/*
 * Loading steps: validate the game info, load the state, refresh the asset cache and load the
 * intro. StartLoadDynamicAssets returns void, while WaitForAllResources is the awaitable call and
 * takes a stop token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.ElevatorMiniGame.Common.Model;

namespace BRITEVEX.ElevatorMiniGame.Game.Loading.Interactor
{
    internal interface IElevatorMiniGameLoadingInteractor
    {
        bool ValidateGameInfo(ElevatorMiniGameInfo gameInfo);
        
        Task<Unit> LoadGameState(ElevatorMiniGameInfo gameInfo, CancellationToken stopToken);

        Task<Unit> UpdateAssetsCache();

        Task<Unit> LoadIntro();

        void StartLoadDynamicAssets();

        Task<Unit> WaitForAllResources(CancellationToken stopToken);
    }
}
