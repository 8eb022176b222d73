/*
 * Runs the popup shown after a milestone is reached. With a loading overlay up, it fetches three
 * partial views from the composed view manager in parallel, fills them from interactor data, and
 * then shows the celebration view. Clicks move the user from celebration to decision to
 * are-you-sure through view transitions. The keep-spinning buttons on the last two views end the
 * popup with KeepSpinning, and the quick-rally button ends it with Exited after the
 * challenge-succeed presenter finishes. Failures, including false interactor results turned into
 * exceptions, go to OnException. OnException hides the overlay and hands over to an error
 * presenter.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Presenter;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Interactor;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Presenter
{
    public class LevelRushMilestoneSucceedPopupPresenter : PresenterBase<LevelRushMilestoneSucceedShowResult>
    {
        private readonly ILevelRushRallyComposedViewManager _viewProvider;
        private readonly IViewContext _viewContext;
        private readonly ILevelRushMilestoneSucceedInteractor _interactor;

        private readonly IOverlay _overlay;

        private ILevelRushMilestoneSucceedCelebrationView _celebrationView;
        private ILevelRushMilestoneSucceedAreYouSureView _areYouSureView;
        private ILevelRushMilestoneSucceedDecisionView _decisionView;

        public LevelRushMilestoneSucceedPopupPresenter(ILevelRushRallyComposedViewManager viewProvider,
            IViewContext viewContext,
            ILevelRushMilestoneSucceedInteractor interactor,
            IOverlayFactory overlayFactory)
        {
            _viewProvider = viewProvider;
            _viewContext = viewContext;
            _interactor = interactor;

            _overlay = new Overlay(overlayFactory, _viewContext.CreateChild());
        }

        protected override Task OnInitialize()
        {
            _overlay.ShowOverlay();

            // The steps run in order and each gets DisposeToken. An exception in any step skips
            // the rest and goes to OnException, with Unit.Nothing as the fallback value.
            // OnInitialize returns at once while this chain runs.
            Observable.FromAsync(InitializeViews)
                .Then(SetupView, DisposeToken)
                .Then(ShowView, DisposeToken)
                .Catch<Unit, Exception>(OnException, Unit.Nothing, DisposeToken)
                .Observe();

            return CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private async Task<Unit> InitializeViews()
        {
            var celebrationViewTask = _viewProvider.GetPartialView<ILevelRushMilestoneSucceedCelebrationView>(DisposeToken);
            var areYouSureViewTask = _viewProvider.GetPartialView<ILevelRushMilestoneSucceedAreYouSureView>(DisposeToken);
            var decisionViewTask = _viewProvider.GetPartialView<ILevelRushMilestoneSucceedDecisionView>(DisposeToken);
            // The three requests run concurrently. Awaiting WhenAll first means the Result reads
            // below do not block, and a failure in any request faults this method before any view
            // field is assigned.
            await Task.WhenAll(celebrationViewTask, areYouSureViewTask, decisionViewTask);
            
            _celebrationView = celebrationViewTask.Result;
            _areYouSureView = areYouSureViewTask.Result;
            _decisionView = decisionViewTask.Result;

            return Unit.Nothing;
        }

        private Task<Unit> SetupView()
        {
            var milestoneIndex = _interactor.CurrentMilestoneNumber;
            var headerTexts = _celebrationView.GetHeaderTexts();
            // CurrentMilestoneNumber is used as a zero-based index into the header texts and
            // clamped to the last entry. With three texts, index 1 picks the second and index 5
            // picks the third. The list must not be empty, because Last() throws on an empty
            // sequence.
            var headerText = milestoneIndex > headerTexts.Count - 1 ? headerTexts.Last() : headerTexts[milestoneIndex];
            
            // reward
            _celebrationView.SetReward(_interactor.ResolveCardView(_interactor.CurrentMilestoneNumber));
            // The displayed number is one-based, so milestone index 0 is shown as "1".
            _celebrationView.SetMilestoneNumber((_interactor.CurrentMilestoneNumber + 1).ToString());
            _celebrationView.SetHeaderText(headerText);

            // booster
            if (_interactor.XpBooster.HasValue)
            {
                _decisionView.SetBoosterActive(true);
                _areYouSureView.SetBoosterActive(true);
                _decisionView.SetMultiplier(_interactor.XpBooster.ToString());
                _areYouSureView.SetMultiplier(_interactor.XpBooster.ToString());
            }
            else
            {
                _decisionView.SetBoosterActive(false);
                _areYouSureView.SetBoosterActive(false);
            }

            // next milestone
            _decisionView.SetReward(_interactor.ResolveCardView(_interactor.NextMilestoneNumber));
            _areYouSureView.SetMilestoneNumber((_interactor.NextMilestoneNumber + 1).ToString());
            _areYouSureView.SetReward(_interactor.NextMilestoneReward);
            return CompletedTask;
        }

        private async Task<Unit> ShowView()
        {
            _overlay.HideOverlay();
            
            // Handlers are attached before the celebration view is shown, so its first click is
            // handled.
            Subscribe();
            await _viewProvider.TransitTo(_celebrationView, DisposeToken);

            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _celebrationView.OnNextClicked += IntroClicked;
            _decisionView.KeepSpinningClicked += OnKeepSpinning;
            _decisionView.PlayBallinkoClicked += OnAreYouSureClicked;
            _areYouSureView.KeepSpinningClicked += OnKeepSpinning;
            _areYouSureView.QuickRallyClicked += OnPlayBallinkoClicked;
        }

        private void Unsubscribe()
        {
            // The views are assigned only after InitializeViews succeeds. If the presenter is
            // disposed before then, or loading failed, nothing was subscribed and there is nothing
            // to detach.
            if (_celebrationView == null || _decisionView == null || _areYouSureView == null)
            {
                return;
            }

            _celebrationView.OnNextClicked -= IntroClicked;
            _decisionView.KeepSpinningClicked -= OnKeepSpinning;
            _decisionView.PlayBallinkoClicked -= OnAreYouSureClicked;
            _areYouSureView.KeepSpinningClicked -= OnKeepSpinning;
            _areYouSureView.QuickRallyClicked -= OnPlayBallinkoClicked;
        }

        private async void OnPlayBallinkoClicked()
        {
            _overlay.ShowOverlay();
            // GrabAndGo reports whether the bonus was created. ShowPlayBallinko turns false into
            // an exception, and Catch routes any failure to OnException.
            await Observable.FromAsync(() => _interactor.GrabAndGo(DisposeToken))
                .Then(ShowPlayBallinko, DisposeToken)
                .Catch<Unit, Exception>(OnException, Unit.Nothing, DisposeToken);
            _overlay.HideOverlay();
        }

        private async void OnAreYouSureClicked()
        {
            await _viewProvider.TransitTo(_areYouSureView, DisposeToken);
        }

        private async Task<Unit> ShowPlayBallinko(bool bonusCreated)
        {
            if (!bonusCreated)
            {
                throw new Exception("Can't create Ballinko bonus");
            }

            _overlay.HideOverlay();
            // The challenge-succeed presenter runs as a child on its own child view context. This
            // popup completes with Exited only after that child finishes.
            await AddChild<LevelRushRallyChallengeSucceedPresenter>(b =>
            {
                b.RegisterInstance(_viewContext.CreateChild()).As<IViewContext>();
            }).Observe();
            Complete(LevelRushMilestoneSucceedShowResult.Exited);
            return Unit.Nothing;
        }

        private async void OnKeepSpinning()
        {
            _overlay.ShowOverlay();
            // A false result from KeepSpinning becomes an exception so it reaches OnException, and
            // Catch then yields false. As a result, the popup completes with KeepSpinning only
            // when the interactor call succeeded.
            var keptSpinning = await Observable.FromAsync(async () =>
                {
                    if (!await _interactor.KeepSpinning(DisposeToken))
                    {
                        throw new Exception("Can't keep spinning");
                    }
                    return true;
                })
                .Catch<bool, Exception>(OnException, false, DisposeToken);
            _overlay.HideOverlay();
            if (keptSpinning)
            {
                Complete(LevelRushMilestoneSucceedShowResult.KeepSpinning);
            }
        }

        private async void IntroClicked()
        {
            await _viewProvider.TransitTo(_decisionView, DisposeToken);
        }

        private void OnException(Exception exception)
        {
            _overlay.HideOverlay();
            // The error presenter gets a fresh child context tied to DisposeToken. Once it
            // finishes, this popup completes, so a failure at any step ends the popup.
            AddChild<ErrorPresenter, Exception, IViewContext>(exception, _viewContext.CreateChild(DisposeToken))
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
