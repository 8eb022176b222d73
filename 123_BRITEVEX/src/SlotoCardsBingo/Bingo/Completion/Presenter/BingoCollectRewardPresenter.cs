/*
 * Drives the bingo reward screen. On initialization it subscribes to view events and plays the
 * reward animation, which the first tap on the view can cut short through a cancellation token.
 * When the animation task ends, it fills in per-category line counts and the summed coin total,
 * then enables the collect button. Pressing collect or closing the view both run one collect flow,
 * which shows an overlay while the interactor collects all bonuses. Success starts a coin fly
 * animation from the view's coin position and completes after a fixed wait; a false result or an
 * exception logs an analytics error and hands over to a child error presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using SF.Common.UI;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.SlotoCardsBingo.Analytics;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Interactor;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Completion.View;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Model;
using BRITEVEX.SlotoCardsBingo.ErrorHandling.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Scene.Extensions;
using SF.Common.Model;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
    using Logger = XLog.Logger;
    using LogManager = XLog.LogManager;
    
    public class BingoCollectRewardPresenter : PresenterBase
    {
        private readonly IBingoRewardView _view;
        private readonly IBingoCollectRewardInteractor _interactor;
        private readonly IOverlay _overlay;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IBingoRewardScreenAnimator _rewardScreenAnimator;
        private readonly ICoinsFullValueFormatter _fullValueFormatter;
        private readonly IBonusLineCountFormatter _lineCountFormatter;
        private readonly IBingoAnalytics _analytics;
        /// <summary>
        /// The first tap on the view cancels this source so the animator can skip ahead. It is
        /// created once per presenter, so skipping can happen only once, and it is disposed in
        /// OnDispose.
        /// </summary>
        private readonly CancellationTokenSource _skipCts;
        
        /// <summary>
        /// Wait in milliseconds (3000 ms, three seconds) between publishing the coin fly animation
        /// and completing this presenter.
        /// </summary>
        private readonly int FlyCoinsAnimationDelay = 3000;

        public BingoCollectRewardPresenter(
            IBingoRewardView view,
            IBingoCollectRewardInteractor interactor,
            IOverlay overlay,
            IEventBusPublisher eventBusPublisher,
            IBingoRewardScreenAnimator rewardScreenAnimator,
            ICoinsFullValueFormatter fullValueFormatter,
            IBonusLineCountFormatter lineCountFormatter,
            IBingoAnalytics analytics)
        {
            _skipCts = new CancellationTokenSource();
            _view = view;
            _interactor = interactor;
            _overlay = overlay;
            _eventBusPublisher = eventBusPublisher;
            _rewardScreenAnimator = rewardScreenAnimator;
            _fullValueFormatter = fullValueFormatter;
            _lineCountFormatter = lineCountFormatter;
            _analytics = analytics;
        }
        
        protected override Task OnInitialize()
        {
            // Subscribing before the animation starts lets a tap during the animation reach
            // OnViewClicked and skip it.
            Subscribe();

            // SetFinalState runs only after the task from AnimateView completes, so final values
            // and the active collect button come after the animation.
            return AnimateView()
                .Then(_ => SetFinalState(), DisposeToken);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            // Unsubscribing first means no later tap can reach Cancel on the disposed source.
            _skipCts.Dispose();
        }
        
        private void OnCollectClicked()
        {
            CollectFlow();
        }

        /// <summary>
        /// The close result is not inspected, so closing the view collects exactly as the collect
        /// button does.
        /// </summary>
        private void OnClosedClicked(OperationResult<bool> result)
        {
            CollectFlow();
        }

        /// <summary>
        /// Both outcomes hide the overlay shown here: OnAllBonusesCollected on success, and
        /// ErrorFlow on a false result or an exception. Select maps the success result to Unit so
        /// that Catch can fall back to ErrorFlow with the same result type.
        /// </summary>
        private Task CollectFlow()
        {
            _overlay.ShowOverlay();
            // The cast to Task gives both branches of the conditional a common type, because
            // ErrorFlow returns Task<Unit>.
            return Observable.FromAsync(() => _interactor.CollectAllBonuses())
                .Then(collected => collected ? OnAllBonusesCollected() : (Task)ErrorFlow(), DisposeToken)
                .Select(() => Unit.Nothing, DisposeToken)
                .Catch((Exception e) => ErrorFlow(), DisposeToken);
        }

        private Task OnAllBonusesCollected()
        {
            _overlay.HideOverlay();

            // The coin animation settings are built from this world point, so the coins start
            // where the view reports its coin position.
            Vector2D worldPoint = _view.GetCoinsAnimationPosition();

            _eventBusPublisher.Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                CoinsFlyAnimationSettingsFactory.DefaultFromWorldPoint(worldPoint));

            // Completion is tied to this fixed delay after publishing, not to any signal that the
            // coin animation has finished.
            return Task.Delay(FlyCoinsAnimationDelay)
                .Then(Complete, DisposeToken);
        }
        
        private void OnViewClicked()
        {
            // Only the first tap cancels; later taps find the source already cancelled and do
            // nothing.
            if (!_skipCts.IsCancellationRequested)
            {
                _skipCts.Cancel();
            }
        }
        
        /// <summary>
        /// Hands the regular, special and full bonuses from the interactor to the animator, then
        /// awaits the animation with the skip token. It returns Unit so the result can be chained
        /// with Then.
        /// </summary>
        private async Task<Unit> AnimateView()
        {
            IReadOnlyCollection<SlotoCardsBingoUserBonus> regular = _interactor.RegularBonuses;
            IReadOnlyCollection<SlotoCardsBingoUserBonus> special = _interactor.SpecialBonuses;
            SlotoCardsBingoUserBonus full = _interactor.FullBonus;
            
            _rewardScreenAnimator.Initialize(regular, special, full);
            await _rewardScreenAnimator.Animate(_skipCts.Token);
            return Unit.Nothing;
        }
        
        /// <summary>
        /// The bonuses are read from the interactor again, so the final state shows whatever the
        /// interactor holds at this point. The collect button is enabled only after the item states
        /// and the total are set.
        /// </summary>
        private Task<Unit> SetFinalState()
        {
            IReadOnlyCollection<SlotoCardsBingoUserBonus> regular = _interactor.RegularBonuses;
            IReadOnlyCollection<SlotoCardsBingoUserBonus> special = _interactor.SpecialBonuses;
            SlotoCardsBingoUserBonus full = _interactor.FullBonus;
            
            SetFinalBonusValues(regular, special, full);
            SetFinalCoinsValue(regular, special, full);
            
            _view.SetCollectButtonActive(true);
            return Task.FromResult(Unit.Nothing);
        }
        
        private Task<Unit> ErrorFlow()
        {
            _overlay.HideOverlay();
            _analytics.LogBingoError(BingoErrorType.CollectReward);
            // This presenter completes when the child error presenter finishes.
            BingoRewardErrorPresenter pres = AddChild<BingoRewardErrorPresenter>();
            return pres.Observe().Then(Complete, DisposeToken);
        }

        private void Subscribe()
        {
            _view.ViewClicked += OnViewClicked;
            _view.CollectClicked += OnCollectClicked;
            _view.Closed += OnClosedClicked;
        }
        
        private void Unsubscribe()
        {
            _view.ViewClicked -= OnViewClicked;
            _view.CollectClicked -= OnCollectClicked;
            _view.Closed -= OnClosedClicked;
        }
        
        /// <summary>
        /// Regular and special items are always set, appearing dimmed when empty. The full item is
        /// set only when a full bonus exists; otherwise its view is left as it was.
        /// </summary>
        private void SetFinalBonusValues(
            IReadOnlyCollection<SlotoCardsBingoUserBonus> regularBonuses,
            IReadOnlyCollection<SlotoCardsBingoUserBonus> specialBonuses,
            SlotoCardsBingoUserBonus fullBonus)
        {
            SetRewardItem(regularBonuses, RewardItemViewType.Regular);
            SetRewardItem(specialBonuses, RewardItemViewType.Special);

            if (fullBonus != null)
            {
                SetRewardItem(new[] { fullBonus }, RewardItemViewType.Full);
            }
        }

        private void SetFinalCoinsValue(
            IReadOnlyCollection<SlotoCardsBingoUserBonus> regularBonuses,
            IReadOnlyCollection<SlotoCardsBingoUserBonus> specialBonuses,
            SlotoCardsBingoUserBonus fullBonus)
        {
            // Example: regular bonuses worth 100 and 200, a special bonus worth 50 and no full
            // bonus give 100 + 200 + 50 + 0 = 350, which is then formatted. An empty collection
            // sums to 0, and a null full bonus counts as 0 through ??.
            double regularCoins = regularBonuses.Sum(b => b.Bonus.GetBonusValue());
            double specialCoins = specialBonuses.Sum(b => b.Bonus.GetBonusValue());
            double fullCoins = fullBonus?.Bonus.GetBonusValue() ?? 0;

            double totalCoins = regularCoins + specialCoins + fullCoins;
            string valueStr = _fullValueFormatter.Format(totalCoins);
            
            _view.SetTotalCoinsValue(valueStr);
        }
        
        private void SetRewardItem(IReadOnlyCollection<SlotoCardsBingoUserBonus> rewardItem, RewardItemViewType type)
        {
            IBingoRewardItemView view = _view.GetRewardItem(type);
            
            // The count is formatted and set even when it is zero, so the multiplier text is
            // updated before the multiplier is hidden.
            string lineCountStr = _lineCountFormatter.Format(rewardItem.Count);
            view.SetMultiplierValue(lineCountStr);

            if (rewardItem.Count > 0)
            {
                view.SetState(RewardItemViewState.Enabled);
                view.SetMultiplierState(RewardItemMiltiplierViewState.Show);
            }
            else
            {
                view.SetState(RewardItemViewState.DimmedStatic);
                view.SetMultiplierState(RewardItemMiltiplierViewState.Hide);
            }
        }
    }
}
