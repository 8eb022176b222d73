// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.AceMachine.Loading.Interactor;
using BRITEVEX.AceMachine.ErrorHandling;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.AceMachine.Loading.Presenter
{
    /// <summary>
    /// Shows an overlay while the machine's static assets and its dynamic assets and state load,
    /// then completes with true once both loads succeed. A failure in either load opens the error
    /// presenter as a child, and this presenter completes with false when that child finishes.
    /// Disposing hides the overlay again, so it stays up through both the load and any error
    /// display.
    /// </summary>
    class AceMachineLoadingPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AceMachineLoadingPresenter");
        
        private readonly IOverlay _overlay;
        private readonly IAceMachineLoadingInteractor _loadingInteractor;

        public AceMachineLoadingPresenter(
            IOverlay overlay,
            IAceMachineLoadingInteractor loadingInteractor)
        {
            _overlay = overlay;
            _loadingInteractor = loadingInteractor;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            // Both load tasks are created before either is awaited, so the two loads run side by
            // side, and each is handed DisposeToken so disposal can stop it.
            var staticTask = Observable.FromAsync(() => _loadingInteractor.LoadStaticAssets(DisposeToken));
            var dynamicTask = Observable.FromAsync(() => _loadingInteractor.LoadDynamicAssetsAndState(DisposeToken));

            Task.WhenAll(staticTask, dynamicTask).Then(
                ResourceLoadFinished,
                DisposeToken)
                .Catch(ShowError,
                    Unit.Nothing,
                    DisposeToken);

            // Initialization returns at once; the result arrives later through Complete.
            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            _overlay.HideOverlay();
        }

        private void ResourceLoadFinished(Unit[] result)
        {
            Complete(true);
        }

        private void ShowError(Exception exception)
        {
            var errorParameters = new AceMachineErrorPresenterParameters(exception);
            AddChild<AceMachineErrorPresenter, AceMachineErrorPresenterParameters>(errorParameters)
                .Observe().Then(()=>Complete(false),
                    DisposeToken);
        }
    }
}
