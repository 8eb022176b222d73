/*
 * Runs the loading step that comes before set completion popups. It first checks that completed
 * sets exist, then shows an overlay while it loads assets and set completion info in parallel. It
 * completes with true only when both loads report success.
 */
using System.Linq;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using SF.Common;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Interactor;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Model;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Presenter
{
    [UsedImplicitly]
    internal class SetCompletionLoadingPresenter : PresenterBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionLoadingPresenter));
        private readonly ISetCompletionLoadingInteractor _interactor;
        private readonly IOverlay _overlay;
        private readonly SetCompletionParameters _parameters;

        public SetCompletionLoadingPresenter(ISetCompletionLoadingInteractor interactor, IOverlay overlay,
            SetCompletionParameters parameters)
        {
            _interactor = interactor;
            _overlay = overlay;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            // When there is no usable key info, the presenter completes at once without showing
            // the overlay or loading anything.
            if (!_interactor.CheckCompletedSets(_parameters))
            {
                Log.Warn("Missing information for loading completed sets or no any completed sets.");
                Complete();
                return Task.FromResult(Unit.Nothing);
            }
            
            _overlay.ShowOverlay();

            var loadAssetsTask = Observable.FromAsync(() => _interactor.LoadAssets(DisposeToken));
            var loadInfoTask = Observable.FromAsync(() => _interactor.LoadSetCompletionInfo(_parameters, DisposeToken));

            // The combined task is not awaited, so OnInitialize returns while loading continues.
            // For example, assets true and info false give All = false, and any exception also
            // completes with false.
            Task.WhenAll(loadAssetsTask, loadInfoTask)
                .Then(x => CompleteLoading(x.All(r => r)), DisposeToken)
                .Catch(ex => CompleteLoading(false), Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Hiding the overlay here as well means it does not stay up if the presenter is
            // disposed while loading is still running.
            _overlay.HideOverlay();
        }

        private void CompleteLoading(bool result)
        {
            _overlay.HideOverlay();
            Complete(result);
        }
    }
}
