/*
 * Starts the asset load when the presenter initializes and completes the presenter with the load's
 * boolean result. Initialization returns at once while the load runs in the background. The
 * dispose token is passed both to the load and to its continuation.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.WhammyMinigame.Game.Loading.Interactor;

namespace BRITEVEX.WhammyMinigame.Game.Loading.Presenter
{
    public class WhammyMinigameLoadingPresenter : PresenterBase<bool>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(WhammyMinigameLoadingPresenter));
        
        private readonly IWhammyMinigameLoadingInteractor _loadingInteractor;

        public WhammyMinigameLoadingPresenter(IWhammyMinigameLoadingInteractor loadingInteractor)
        {
            _loadingInteractor = loadingInteractor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(() => _loadingInteractor.LoadAssets(DisposeToken)).Then(ResourceLoadFinished, DisposeToken);
            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
        }
        
        private void ResourceLoadFinished(bool success)
        {
            // A failed load is logged, but it is still passed on as a false result for the caller
            // to handle.
            if (!success)
            {
                Log.Error("Assets was not loaded");
            }
            Complete(success);
        }
    }
}
