/*
 * Drives the reward screen. On initialize it shows an overlay and loads bonuses through the reward
 * interactor. It then either shows the reward modal with a collect child presenter, or, on a null
 * reward or any exception, logs an analytics error and shows an error child presenter. In both
 * paths this presenter completes when the child it added completes. Its view context is a child
 * context that is disposed along with the presenter.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.SlotoCardsBingo.Analytics;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Presenter;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
    public class BingoRewardPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IBingoRewardView _view;
        private readonly IBingoRewardInteractor _rewardInteractor;
        private readonly IOverlay _overlay;
        private readonly IBingoAnalytics _analytics;

        public BingoRewardPresenter(
            IViewContext viewContext, 
            IBingoRewardView view, 
            IBingoRewardInteractor rewardInteractor, 
            IOverlay overlay,
            IBingoAnalytics analytics)
        {
            // The child context gets no cancellation token of its own; its lifetime ends only
            // through OnDispose.
            _viewContext = viewContext.CreateChild(default(CancellationToken));
            _view = view;
            _rewardInteractor = rewardInteractor;
            _overlay = overlay;
            _analytics = analytics;
        }

        protected override Task OnInitialize() =>
            LoadRewards();

        protected override void OnDispose() =>
            _viewContext.Dispose();

        private Task LoadRewards()
        {
            _overlay.ShowOverlay();

            // Any exception from LoadBonuses, including the cancelled reload delay, lands in
            // OnException and takes the error flow.
            return Observable.FromAsync(() => _rewardInteractor.LoadBonuses())
                .Then(_ => OnBonusesLoaded(), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        private Unit OnBonusesLoaded()
        {
            // LoadBonuses stores null when both attempts miss a completed combination; that case
            // is sent to the error flow here instead of showing the modal.
            if (_rewardInteractor.Reward != null)
            {
                _overlay.HideOverlay();
                _viewContext.ShowModal(_view, DisposeToken);
                if (_rewardInteractor.SpecialPrize.IsInsignificant())
                {
                    _view.HideSpecialBingo();
                }

                // The collect presenter takes over from here, and its completion completes this
                // presenter.
                AddChild<BingoCollectRewardPresenter>()
                    .Observe()
                    .Then(Complete, DisposeToken);
            }
            else
            {
                // The returned task is not awaited, so this continuation returns immediately while
                // the error presenter runs.
                ErrorFlow();
            }
            
            return Unit.Nothing;
        }

        private Task<Unit> OnException(System.Exception e)
        {
            return ErrorFlow();
        }

        /// <summary>
        /// Shared by the null-reward and exception paths. The overlay is hidden before the error
        /// presenter appears, and the Select maps the result to Unit so it fits the Catch handler's
        /// type.
        /// </summary>
        private Task<Unit> ErrorFlow()
        {
            _overlay.HideOverlay();
            _analytics.LogBingoError(BingoErrorType.InitializeReward);

            return AddChild<BingoRewardErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken)
                .Select(() => Unit.Nothing, DisposeToken);
        }
    }
}
