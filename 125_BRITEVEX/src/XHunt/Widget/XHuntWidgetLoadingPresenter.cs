/*
 * Loads static and dynamic assets at the same time and completes with true only if both loads
 * report true; any exception completes with false. OnInitialize returns at once without awaiting,
 * and the continuations are tied to DisposeToken.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.XHunt.Widget.Interactor;

namespace BRITEVEX.XHunt.Widget
{
    public class XHuntWidgetLoadingPresenter : PresenterBase<bool>
    {
        private readonly IXHuntWidgetLoadingInteractor _interactor;

        public XHuntWidgetLoadingPresenter(IXHuntWidgetLoadingInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            var staticAssetsTask = _interactor.LoadStaticAssets(DisposeToken);
            var dynamicAssetsTask = _interactor.LoadDynamicAssets(DisposeToken);
            Task.WhenAll(staticAssetsTask, dynamicAssetsTask)
                .Then(OnLoadingCompleted, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);

            return CompletedTask;
        }

        /// <summary>
        /// Nothing to release: the pending loads are tied to DisposeToken.
        /// </summary>
        protected override void OnDispose()
        {
        }

        private void OnLoadingCompleted(bool[] loadingResults)
        {
            // The results are AND-ed, so {true, false} gives false.
            var loadingResult = loadingResults.All(r => r);
            Complete(loadingResult);
        }

        private void OnException(System.Exception ex)
        {
            Complete(false);
        }
    }
}
