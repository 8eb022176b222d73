/*
 * Entry presenter for the milestone-succeed flow. It runs a loading flow with an overlay that
 * preloads static assets, the milestone cards and the current challenge. It then opens the popup
 * presenter only if the flow reports success, and completes with the popup's result. A failed load
 * completes with no result, and an exception shows an error presenter and completes when that
 * closes.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.LoadingFlow.Common;
using BRITEVEX.Viper.Extensions.LoadingFlow.Presenter;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Presenter
{
    public class LevelRushMilestoneSucceedPresenter : PresenterBase<LevelRushMilestoneSucceedShowResult>
    {
        private readonly IViewContext _viewContext;
        private readonly LevelRushMilestoneBallinkoCardsLoader _cardsLoader;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;

        public LevelRushMilestoneSucceedPresenter(IViewContext viewContext, LevelRushMilestoneBallinkoCardsLoader cardsLoader, ILevelRashRallyChallengeProvider challengeProvider)
        {
            _viewContext = viewContext;
            _cardsLoader = cardsLoader;
            _challengeProvider = challengeProvider;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(Load)
                .Then(ShowPopup, DisposeToken)
                .Catch<Unit, Exception>(OnException, Unit.Nothing, DisposeToken)
                .Observe();
            return CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<bool> Load()
        {
            var parameters = new LoadingFlowParameters()
                .WithOverlay()
                .WithStaticAssets("levelrushrally_milestone_succeed")
                .WithPredicatePreloader(() => _cardsLoader.Load(DisposeToken))
                .WithPredicatePreloader(LoadChallenge);
            // ShowPopup receives the single bool returned by the loading flow for the whole set of
            // preloaders.
            return await AddChild<LoadingFlowPresenter, LoadingFlowParameters>(parameters).ObserveWithResult();
        }

        private async Task<bool> LoadChallenge()
        {
            // Any exception, or a null current challenge, becomes false. A missing challenge is
            // therefore reported to the loading flow as a failed preload and does not reach
            // OnException.
            try
            {
                var challenge = await _challengeProvider.GetCurrentChallenge(false);
                return challenge != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private async Task<Unit> ShowPopup(bool loaded)
        {
            if (!loaded)
            {
                // Completes without a result value, unlike the popup path, which forwards the
                // popup's result.
                Complete();
                return Unit.Nothing;
            }

            Complete(await AddChild<LevelRushMilestoneSucceedPopupPresenter>().ObserveWithResult());
            return Unit.Nothing;
        }
        
        private void OnException(Exception exception)
        {
            AddChild<ErrorPresenter, Exception, IViewContext>(exception, _viewContext.CreateChild(DisposeToken))
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
