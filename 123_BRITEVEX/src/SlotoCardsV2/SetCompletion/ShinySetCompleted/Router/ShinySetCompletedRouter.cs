/*
 * Shows the stored shiny sets one popup at a time when initialized. It reads every stored set,
 * opens a child presenter for each and waits for it to finish before starting the next, then
 * completes itself. If anything in that sequence throws, an error presenter is shown instead, and
 * the router completes after either path.
 */
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router
{
    internal class ShinySetCompletedRouter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ShinySetCompletedRouter");

        private readonly IShinySetCompletedRouterInteractor _interactor;

        public ShinySetCompletedRouter(IShinySetCompletedRouterInteractor interactor)
        {
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            // OnInitialize does not await the flow; it starts the chain, tied to DisposeToken, and
            // returns at once.
            Observable.FromAsync(() => ShowSetCompleted())
            .Catch(ShowError, DisposeToken)
            .Then(x => Complete(), DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose() {}

        private async Task<Unit> ShowSetCompleted()
        {
            var setCompletedInfoArray = _interactor.GetShinyCompletedSets();
            // With no sets the flow ends at once and the router still completes through the Then
            // below.
            if (setCompletedInfoArray.Length == 0)
            {
                Log.Info("No Shiny completed sets.");
                return Unit.Nothing;
            }
            foreach(var setCompletedInfo in setCompletedInfoArray)
            {
                // Awaiting Observe serializes the popups, so the second set appears only after the
                // first presenter has finished.
                await AddChild<Single.Presenter.ShinySetCompletedPresenter, SetCompletionInfo>(setCompletedInfo)
                .Observe();
            }
            return Unit.Nothing;
        }

        private async Task<Unit> ShowError(System.Exception e)
        {
            await AddChild<ErrorPresenter>()
                .Observe();
            return Unit.Nothing;
        }
    }
}
