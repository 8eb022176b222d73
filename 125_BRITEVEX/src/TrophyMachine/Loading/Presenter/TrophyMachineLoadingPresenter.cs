/*
 * Shows an overlay, then loads the "trophy_machine" static assets and the dynamic assets and state
 * at the same time, and reports the outcome as the presenter's bool result. The two loads are
 * joined with Task.WhenAll. Success completes with true. A failure opens an error presenter as a
 * child and completes with false once that child finishes. OnInitialize returns at once without
 * waiting for the loads, and the overlay is hidden only in OnDispose.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.FeatureMachineCommon.ErrorHandling;
using BRITEVEX.FeatureMachineCommon.Loading.Interactor;
using BRITEVEX.TrophyMachine.ErrorHandling;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.TrophyMachine.Loading.Presenter
{
    class TrophyMachineLoadingPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TrophyMachineLoadingPresenter");
        
        private readonly IOverlay _overlay;
        private readonly IMachineLoadingInteractor _loadingInteractor;

        public TrophyMachineLoadingPresenter(
            IOverlay overlay,
            IMachineLoadingInteractor loadingInteractor)
        {
            _overlay = overlay;
            _loadingInteractor = loadingInteractor;
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            var staticTask = Observable.FromAsync(() => _loadingInteractor.LoadStaticAssets("trophy_machine", DisposeToken));
            var dynamicTask = Observable.FromAsync(() => _loadingInteractor.LoadDynamicAssetsAndState(DisposeToken));

            // Both loads and both continuations are given DisposeToken, so disposing the presenter
            // reaches the interactor calls as well as the success and error handlers.
            Task.WhenAll(staticTask, dynamicTask).Then(
                ResourceLoadFinished,
                DisposeToken)
                .Catch(ShowError,
                    Unit.Nothing,
                    DisposeToken);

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
            var errorParameters = new MachineErrorPresenterParameters(exception);
            AddChild<TrophyMachineErrorPresenter, MachineErrorPresenterParameters>(errorParameters)
                .Observe().Then(()=>Complete(false),
                    DisposeToken);
        }
    }
}
