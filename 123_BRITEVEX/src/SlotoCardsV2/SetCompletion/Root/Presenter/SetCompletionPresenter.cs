/*
 * Runs the set-completion flow for a given group of completion keys. If the parameters or keys are
 * missing, it completes at once. Otherwise it runs a loading child presenter and then the shiny,
 * regular and clans set-completed routers one after another. Each router is awaited until its
 * child finishes, and after the last one the presenter completes itself.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.SetCompletion.Api.Context;
using BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Presenter;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Router;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Router;
using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Router;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Root.Presenter
{
    internal class SetCompletionPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionPresenter));
        private readonly Parameters _parameters;

        public SetCompletionPresenter(Parameters parameters)
        {
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            var setCompletionParameters = _parameters?.SetCompletionParameters;
            // Null parameters, a null SetCompletionParameters or a null CompletionKeyInfo all mean
            // there is nothing to show.
            if (setCompletionParameters == null || setCompletionParameters.CompletionKeyInfo == null)
            {
                Log.Info("No completed sets.");
                Complete();
                return Task.CompletedTask;
            }

            // The order of the Then steps fixes the order of the popups: shiny first, then
            // regular, then clans.
            Observable.FromAsync(Loading)
                .Then(x => ShowShinySetCompleted(), DisposeToken)
                .Then(x => ShowRegularSetCompleted(), DisposeToken)
                .Then(x => ShowClansSetCompleted(), DisposeToken)
                .Then(x => Complete(), DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> Loading()
        {
            // The loading child returns a boolean; false is logged as not loaded, and this
            // presenter is completed.
            var result =
                await AddChild<SetCompletionLoadingPresenter, SetCompletionParameters>(_parameters.SetCompletionParameters)
                    .ObserveWithResult();

            if (!result)
            {
                Log.Info("Set completion isn't loaded");
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowRegularSetCompleted()
        {
            await AddChild<RegularSetCompletedRouter>().Observe();

            return Unit.Nothing;
        }
        
        private async Task<Unit> ShowClansSetCompleted()
        {
            await AddChild<ClansSetCompletedRouter>().Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> ShowShinySetCompleted()
        {
            await AddChild<ShinySetCompletedRouter>().Observe();

            return Unit.Nothing;
        }

        /// <summary>
        /// Wraps the completion keys and the refreshBonuses flag into the SetCompletionParameters
        /// that is passed to the loading presenter.
        /// </summary>
        public class Parameters
        {
            public SetCompletionParameters SetCompletionParameters { get; }

            public Parameters(ISetCompletionParametersKeyInfo completionKeyInfo, bool refreshBonuses)
            {
                SetCompletionParameters = new SetCompletionParameters(completionKeyInfo, refreshBonuses);
            }
        }
    }
}
