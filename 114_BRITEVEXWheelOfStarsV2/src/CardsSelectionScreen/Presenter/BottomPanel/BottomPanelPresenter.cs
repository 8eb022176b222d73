/*
 * Drives the bottom panel of the card selection screen. Card selection events from the aggregator
 * adjust a BottomPanelStateHolder, whose change events then update the remaining stars, the
 * milestone progress bar, the wheel icons and the super-star counter on the view. Progress and
 * super-star changes are animated through ConcurrentAsyncAnimator instances that read the live
 * state, so a burst of changes collapses into one catching-up animation. InitializeView must build
 * the state holder before Subscribe hooks its events. The presenter completes with a
 * CardsSelectionModel when Continue is accepted, with an Exception if initialization throws, and
 * also when the tooltips child finishes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Event;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using BRITEVEX.WheelOfStarsV2.Common.Analytics;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Tooltips;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Utils;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Analytics;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.BottomPanel
{  
    internal class BottomPanelPresenter : PresenterBase<BottomPanelPresenter.PresenterResult>
    {
        /// <summary>
        /// Counter text as current / target; for example, 3 super stars of 10 gives "3 / 10".
        /// </summary>
        private const string SuperStarsCountStringFormat = "{0} / {1}";
        /// <summary>
        /// Time the super-star counter stays open after catching up, polled in 0.1 s slices, which
        /// gives 17 checks.
        /// </summary>
        private const double SuperStarsCounterCloseTimeoutSec = 1.7;
        private readonly ICardsSelectionScreenBottomPanelView _view;
        private readonly IBottomPanelInteractor _interactor;
        private readonly ICardSelectionEventAggregator _cardSelectionEventAggregator;
        private readonly IViewContext _viewContext;
        private readonly WOSCardsViewData _viewData;
        private readonly ICardsSelectionScreenAnalytics _analytics;
        private readonly IWOSStatisticsCollector _statisticsCollector;
        private ConcurrentAsyncAnimator<int> _superStarsAnimator;
        private ConcurrentAsyncAnimator<float> _progressBarAnimator;
        private BottomPanelStateHolder _bottomPanelState;
        /// <summary>
        /// Fraction of the progress bar filled at each milestone. The state holder indexes this
        /// array in parallel with the milestone array, so it needs at least as many cutouts as
        /// there are milestones.
        /// </summary>
        private readonly float[] _progressBarCutouts = new[] {0.3f, 0.6f, 1f};
        /// <summary>
        /// Set by a swallowed Continue click so that the next click goes through; any screen touch
        /// clears it.
        /// </summary>
        private bool _isCanContinue;
        private int _initialSuperStarsCount;
        /// <summary>
        /// True only while the current selection came from Choose For Me. A manual card change or
        /// Deselect All clears it, and its value is reported in the selection result.
        /// </summary>
        private bool _chooseForMeResultUsed;

        internal class PresenterResult
        {
            public Exception Exception { get; set; }
            public CardsSelectionModel SelectionResult { get; set; }
        }

        public BottomPanelPresenter(WOSCardsViewData viewData, 
            ICardsSelectionScreenBottomPanelView view, 
            IBottomPanelInteractor interactor,
            ICardSelectionEventAggregator cardSelectionEventAggregator,
            IViewContext viewContext,
            ICardsSelectionScreenAnalytics analytics,
            IWOSStatisticsCollector statisticsCollector)
        {
            _viewData = viewData;
            _view = view;
            _interactor = interactor;
            _cardSelectionEventAggregator = cardSelectionEventAggregator;
            _viewContext = viewContext;
            _analytics = analytics;
            _statisticsCollector = statisticsCollector;
        }

        protected override Task OnInitialize()
        {
            // Initialization runs through an observable, so any exception reaches OnErrorHandler,
            // which completes the presenter with that exception. OnInitialize itself returns at
            // once.
            Observable.FromAsync(Initialize).Catch(OnErrorHandler, Unit.Nothing, DisposeToken);
            return Task.CompletedTask;
        }

        private Task<Unit> Initialize()
        {
            // Order matters: InitializeView creates _bottomPanelState, which Subscribe
            // dereferences.
            InitializeView();
            Subscribe();
            // The tooltips child shares the same state holder, and this presenter completes when
            // the child does.
            AddChild<TooltipsPresenter, TooltipsPresenter.TooltipsPresenterParams>(new TooltipsPresenter.TooltipsPresenterParams(_bottomPanelState)).Observe().Then(Complete, DisposeToken);
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            UnSubscribe();
        }

        private void InitializeView()
        {
            var milestones = _interactor.GetMilestones();
            var maxSuperStars = _interactor.GetTargetSuperStarsCount();
            var total = _interactor.GetTotalAvailableStarsCount();
            _initialSuperStarsCount = _interactor.GetInitialSuperStarsCount();
            var isChooseForMeEnabled = _interactor.IsChooseForMeEnabled();
            _view.InitializeSegmentedMapping();
            InitBottomPanel(isChooseForMeEnabled);
            _view.InitializeBottomPanel();
            // Indexes the first three milestones, so the interactor must return at least three.
            _view.SetMilestones(milestones[0], milestones[1], milestones[2]);
            _view.SetContinueButtonActive(false);
            _view.SetMaxSuperStarsCount(maxSuperStars);
            // The initial super stars are added before Subscribe runs, so no handler fires for
            // them here. The explicit calls below update the view instead.
            _bottomPanelState = new BottomPanelStateHolder(milestones, _progressBarCutouts, maxSuperStars, total);
            _bottomPanelState.AddSuperStars(_initialSuperStarsCount);
            
            // Both animators must exist before OnSuperStarsChanged is called below, because a
            // non-zero initial count reaches _superStarsAnimator.
            _superStarsAnimator = new ConcurrentAsyncAnimator<int>(AnimateSuperStars, DisposeToken);
            _progressBarAnimator = new ConcurrentAsyncAnimator<float>(AnimateProgressBar, DisposeToken);
            // A delta of 0 only refreshes the remaining-stars count, without showing a "+n" text.
            OnStarsChanged(0);
            OnSuperStarsChanged(_initialSuperStarsCount);
        }

        private void InitBottomPanel(bool isChooseForMeEnabled)
        {
            _view.ShowChooseForMePanel();
            _view.SetChooseForMeEnabled(isChooseForMeEnabled);
        }

        private void Subscribe()
        {
            _cardSelectionEventAggregator.CardSelected.Subscribe(OnCardSelected);
            _cardSelectionEventAggregator.CardDeSelected.Subscribe(OnCardDeselected);
            _cardSelectionEventAggregator.SetBatchedAmounts.Subscribe(OnBatchedAmountsPlaced);
            _view.ContinueButtonClicked += OnContinueButtonClicked;
            _view.ChooseForeMeButtonClicked += OnChooseForMeButtonClicked;
            _view.ShowOnlyChosenButtonClicked += ShowOnlyChosenButtonClicked;
            _view.DeselectAllButtonClicked += OnDeselectAllButtonClicked;
            _bottomPanelState.StarsChanged += OnStarsChanged;
            _bottomPanelState.SuperStarsChanged += OnSuperStarsChanged;
            _bottomPanelState.WheelChanged += OnWheelChanged;
            _bottomPanelState.ProgressChanged += OnProgressChanged;
            _view.OnTouch += OnScreenTouched;

        }

        private void UnSubscribe()
        {
            _cardSelectionEventAggregator.CardSelected.Unsubscribe(OnCardSelected);
            _cardSelectionEventAggregator.CardDeSelected.Unsubscribe(OnCardDeselected);
            _cardSelectionEventAggregator.SetBatchedAmounts.Unsubscribe(OnBatchedAmountsPlaced);
            _view.ContinueButtonClicked -= OnContinueButtonClicked;
            _view.ChooseForeMeButtonClicked -= OnChooseForMeButtonClicked;
            _view.ShowOnlyChosenButtonClicked -= ShowOnlyChosenButtonClicked;
            _view.DeselectAllButtonClicked -= OnDeselectAllButtonClicked;
            _view.OnTouch -= OnScreenTouched;
            
            // The state holder may be missing on dispose if initialization stopped before
            // InitializeView created it.
            if (_bottomPanelState != null)
            {
                _bottomPanelState.StarsChanged -= OnStarsChanged;
                _bottomPanelState.SuperStarsChanged -= OnSuperStarsChanged;
                _bottomPanelState.WheelChanged -= OnWheelChanged;
                _bottomPanelState.ProgressChanged -= OnProgressChanged;
            }
        }

        private void OnBatchedAmountsPlaced(IBatchedAmountsViewData viewData)
        {
            // The batch reports absolute amounts, so each one is turned into a delta against the
            // current total before it is added.
            var addedStars = viewData.StarsAmount - _bottomPanelState.Stars;
            _bottomPanelState.AddStars(addedStars); 
            
            // Super stars stay offset by the initial count. For example, with initial 3, current 5
            // and a batch amount of 4, the delta is 4 - 5 + 3 = 2, which leaves 7 = 4 + 3.
            var addedSuperStars = viewData.SuperstarsAmount - _bottomPanelState.SuperStars + _initialSuperStarsCount; 
            
            
            _bottomPanelState.AddSuperStars(addedSuperStars);
        }

        /// <summary>
        /// Re-arms the one-click confirmation in IsNeedInterruptContinueClick.
        /// </summary>
        private void OnScreenTouched()
        {
            _isCanContinue = false;
        }
        
        private void OnCardSelected(ICardViewData obj)
        {
            // The regular price feeds stars, which drive progress and wheels; the special price
            // feeds super stars.
            _bottomPanelState.AddStars(obj.Price.GetAmountByType(PriceType.Regular));
            _bottomPanelState.AddSuperStars(obj.Price.GetAmountByType(PriceType.Special));
            _chooseForMeResultUsed = false;
        }

        private void OnCardDeselected(ICardViewData obj)
        {
            _bottomPanelState.AddStars(obj.Price.GetAmountByType(PriceType.Regular) * -1);
            _bottomPanelState.AddSuperStars(obj.Price.GetAmountByType(PriceType.Special) * -1);
            
            // Once no stars are selected, the view is switched the same way Deselect All switches
            // it.
            if (_bottomPanelState.Stars == 0)
            {
                _view.SwitchChooseForMeToDeselectAll(true);
            }

            _chooseForMeResultUsed = false;
        }

        private void OnChooseForMeButtonClicked()
        {
            _cardSelectionEventAggregator.DeselectAllClicked.Raise();
            _view.SwitchChooseForMeToDeselectAll(false);
            _cardSelectionEventAggregator.ChooseForMeSelected.Raise();
            _view.PlayChooseForMeAnimation();
            // Set after both events are raised. If those events lead to OnCardSelected or
            // OnCardDeselected calls before returning, the flag still ends up true.
            _chooseForMeResultUsed = true;
        }
        
        private void OnDeselectAllButtonClicked()
        {
            _statisticsCollector.AddChosenDeselected();
            _cardSelectionEventAggregator.DeselectAllClicked.Raise();
            _view.SwitchChooseForMeToDeselectAll(true);
            _chooseForMeResultUsed = false;
        }

        private void ShowOnlyChosenButtonClicked()
        {
            _cardSelectionEventAggregator.ShowOnlySelectedClicked.Raise();
        }

        /// <summary>
        /// Swallows one Continue click when stars exceed the reached milestone or super stars
        /// exceed the target. For example, at milestone 10 with 14 stars the delta is 4, so the
        /// first click returns true and the next returns false, unless a touch cleared
        /// _isCanContinue in between.
        /// </summary>
        private bool IsNeedInterruptContinueClick()
        {
            var superstarsDelta = _bottomPanelState.GetSuperstarsDelta();
            var starsDelta = _bottomPanelState.GetStarsDelta();
            
            if (superstarsDelta > 0 || starsDelta > 0)
            {
                if (!_isCanContinue)
                {
                    _isCanContinue = true;
                    return true;
                }
            }

            return false;
        }
        
        private void OnContinueButtonClicked()
        {
            var isInterruptContinueClick = IsNeedInterruptContinueClick();
            
            // Nothing happens before the first milestone is reached. Analytics are logged with
            // true only for the swallowed click.
            if (!_bottomPanelState.CanGoSpin || isInterruptContinueClick)
            {
                if (isInterruptContinueClick)
                {
                    _analytics.LogCardsSelectionScreenOnContinueButton(true);
                }
                return;
            }
            
            _analytics.LogCardsSelectionScreenOnContinueButton(false);
            var result = BuildSelectionResult();
            Complete(new PresenterResult { SelectionResult = result });
        }

        private void OnStarsChanged(int delta)
        {
            _view.SetRemainingStarsCount(_bottomPanelState.RemainingStars);
            
            if (delta > 0)
            {
                _view.ShowProgressChangeText(_bottomPanelState.Progress, $"+{delta}");
            }
        }

        /// <summary>
        /// If a progress animation is already running, this call is dropped. The running loop
        /// chases the live Progress, so it still ends at the new value.
        /// </summary>
        private async void OnProgressChanged(float previous, float current)
        {
            await _progressBarAnimator.Execute(previous);
        }

        private async void OnSuperStarsChanged(int delta)
        {
            _view.SetSuperStarsCountText(
                string.Format(SuperStarsCountStringFormat, _bottomPanelState.SuperStars, _bottomPanelState.TargetSuperStars));
            
            if (delta == 0)
            {
                return;
            }

            // When the target exceeds the view's counter capacity, only the final full or default
            // animation plays instead of stepping the counter.
            if (_bottomPanelState.TargetSuperStars > _view.MaxSuperStarsCount)
            {
                ExecuteSimplifiedAnimFlow();
            }
            else
            {
                await _superStarsAnimator.Execute(delta);
            }
        }

        private void ExecuteSimplifiedAnimFlow()
        {
            if (_bottomPanelState.SuperStars >= _bottomPanelState.TargetSuperStars)
            {
                _view.PlaySuperStarFullAnimation();
                return;
            }
            
            _view.PlaySuperStarDefaultAnimation();
        }

        /// <summary>
        /// Wheel indices are milestone indices, and -1 means none. For example, -1 to 1 enables
        /// wheels 0 and 1, and 2 to 0 disables wheels 1 and 2; the wheel at the new index is left
        /// as it was.
        /// </summary>
        private void OnWheelChanged(int prevWheelId, int newWheelId)
        {
            if (prevWheelId < newWheelId)
            {
                for (var i = prevWheelId + 1; i <= newWheelId; i++)
                {
                    _view.EnableWheel(i, true);
                }
            }
            else
            {
                for (var i = newWheelId + 1; i <= prevWheelId; i++)
                {
                    _view.EnableWheel(i, false);
                }
            }
            
            // Continue is enabled exactly when some milestone is reached.
            _view.SetContinueButtonActive(newWheelId >= 0);
        }

        /// <summary>
        /// Collects every card with a positive counter into parallel id and amount arrays. It then
        /// adds the earned wheels: the reached milestone's wheel and, when super stars meet the
        /// target, the special wheel.
        /// </summary>
        private CardsSelectionModel BuildSelectionResult()
        {
            var cards = new List<int>();
            var cardsAmount = new List<int>();
            var gifts = new List<int>();
            foreach (var cardSetViewData in _viewData.SetsViewData)
            {
                foreach (var cardViewData in cardSetViewData.ItemsData)
                {
                    if (cardViewData.Counter > 0)
                    {
                        cards.Add(cardViewData.Id);
                        cardsAmount.Add(cardViewData.Counter);
                    }
                }
            }

            if (_bottomPanelState.CurrentWheelIndex >= 0)
            {
                gifts.Add(_interactor.GetWheelIdByIndex(_bottomPanelState.CurrentWheelIndex));
            }

            if (_bottomPanelState.SpecialWheelActive)
            {
                gifts.Add(_interactor.GetSpecialWheelId());
            }
            
            return new CardsSelectionModel
            {
                Cards = cards.ToArray(),
                CardsAmount = cardsAmount.ToArray(),
                WheelIds = gifts.ToArray(),
                ChooseForMe = _chooseForMeResultUsed
            };
        }

        /// <summary>
        /// Moves the bar from previousProgress toward the live Progress in steps of at most 0.05,
        /// awaiting the view at each step. For example, 0.3 to 0.42 goes 0.35, 0.40, 0.42. The
        /// amount tooltip is hidden meanwhile and shown again only if the loop finishes without
        /// cancellation.
        /// </summary>
        private async Task AnimateProgressBar(float previousProgress, CancellationToken stopToken)
        {
            OnProgressBarAnimationStarted();
            var currentProgress = previousProgress;
            // Progress is re-read on each iteration, so changes made during the animation are
            // followed in either direction.
            while (!(_bottomPanelState.Progress - currentProgress).IsInsignificant(0.0001f))
            {
                var sign = Math.Sign(_bottomPanelState.Progress - currentProgress);
                var sub = _bottomPanelState.Progress - currentProgress;
                var delta = Math.Abs(sub) > 0.05f ? 0.05f*sign : sub;
                currentProgress += delta;
                await _view.SetProgress(currentProgress);
                if (stopToken.IsCancellationRequested)
                {
                      return;
                }
            }
            OnProgressBarAnimated();
        }

        private void OnProgressBarAnimationStarted()
        {
            _view.HideAmoutTooltip();
        }
        
        private void OnProgressBarAnimated()
        {
            _view.ShowAmoutTooltip(_bottomPanelState.Stars);
        }

        /// <summary>
        /// Steps the counter by one from the pre-change value toward the live SuperStars. It then
        /// keeps the counter open up to 1.7 s for further changes, closes it, and plays the full or
        /// default animation. Nothing animates while SuperStars is above the target.
        /// </summary>
        private async Task AnimateSuperStars(int delta, CancellationToken stopToken)
        {
            if (_bottomPanelState.SuperStars > _bottomPanelState.TargetSuperStars)
            {
                return;
            }

            // SuperStars already includes delta, so this recovers the value from before the
            // change.
            var initialStars = _bottomPanelState.SuperStars - delta;
            await _view.OpenCardsCounter(delta > 0);
            
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            var currentStars = initialStars;
            while (currentStars != _bottomPanelState.SuperStars)
            {
                var step = currentStars < _bottomPanelState.SuperStars ? 1 : -1;
                await _view.SetSuperStarsCount(currentStars + step, step > 0);
                currentStars += step;
                if (stopToken.IsCancellationRequested)
                {
                    return;
                }

                if (currentStars == _bottomPanelState.SuperStars)
                {
                    // Waits in 0.1 s slices; a change during the wait breaks out so that the outer
                    // loop resumes stepping.
                    for (double i = 0; i < SuperStarsCounterCloseTimeoutSec * 10; i++)
                    {
                        await Task.Delay(TimeSpan.FromSeconds(0.1));
                        if (stopToken.IsCancellationRequested)
                        {
                            return;
                        }
                        
                        if (currentStars != _bottomPanelState.SuperStars)
                        {
                            break;
                        }
                    }
                }
            }
            
            await _view.CloseCardsCounter();
            if (stopToken.IsCancellationRequested)
            {
                return;
            }

            // A change that arrived while the counter was closing is applied directly as the final
            // value.
            if (currentStars != _bottomPanelState.SuperStars)
            {
                _view.SetSuperStarsCount(_bottomPanelState.SuperStars, currentStars < _bottomPanelState.SuperStars);
            }

            if (_bottomPanelState.SuperStars >= _bottomPanelState.TargetSuperStars)
            {
                _view.PlaySuperStarFullAnimation();
            }
            else
            {
                _view.PlaySuperStarDefaultAnimation();
            }
        }

        /// <summary>
        /// An error ends the presenter with the exception instead of a selection.
        /// </summary>
        private void OnErrorHandler(Exception exception)
        {
            Complete(new PresenterResult{ Exception = exception });
        }
    }
}
