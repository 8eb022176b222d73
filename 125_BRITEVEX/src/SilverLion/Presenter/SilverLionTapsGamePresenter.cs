/*
 * Runs one tap-game round on the view. SetInitialData computes the round length and shows the
 * intro, EnableTapButton arms the tap button, and the first tap starts the countdown; later taps
 * advance the bowl progress and call the round's tap callback. Each countdown tick shows the time
 * left and advances the timer progress, and expiry ends the round and raises OnRoundFinished with
 * the tap count. Rewards reported through ProcessRegularWin build running coin and gem totals,
 * which the finish methods replace with the final model's totals. Every step reads or writes the
 * state in the shared SilverLionTapGameStateHolder, which also lets an app pause suspend the round
 * and a later tap resume it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core.Events;
using Linq.Extras;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using SF.Common.UI.Animation;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Events;
using SM.InitCommands.Command;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Command;
using BRITEVEX.SilverLion.Configs;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.Data.Model;
using BRITEVEX.SilverLion.Data.Restoring;
using BRITEVEX.SilverLion.View;
using BRITEVEX.SilverLion.View.AdditionalResources;
using BRITEVEX.SilverLion.View.AdditionalResources.RewardTile;
using BRITEVEX.SilverLion.View.Game;
using BRITEVEX.SilverLion.View.Sound;
using BRITEVEX.StaticAssetsLoadingSettings;
using XLog;

namespace BRITEVEX.SilverLion.Presenter
{
    /// <summary>
    /// State changes go through the injected holder rather than a private field, so any other
    /// holder of the same instance sees Intro, InGame, Suspended and RoundFinished as this
    /// presenter sets them.
    /// </summary>
    public class SilverLionTapsGamePresenter : PresenterBase<ISilverLionTapsGameView>
    {
        /// <summary>
        /// Matched against reward.Type in ProcessRegularWin; a type that matches none of the three
        /// changes no amount, but the counters are still refreshed.
        /// </summary>
        private const string CoinsRewardType = "COINS";
        private const string GemsRewardType = "GEMS";
        private const string BigCoinsRewardType = "BIG_COIN";
        private const int ProgressAnimationTimeMs = 300;
        /// <summary>
        /// Limit on big coin values waiting in the queue. When a new big coin arrives with this
        /// many pending, the oldest is credited at once.
        /// </summary>
        private const int MaxBigCoinsCount = 5;
        private static readonly Logger Log = LogManager.Default.GetLogger("SilverLionTapsGamePresenter");

        /// <summary>
        /// Every event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action<int> OnRoundFinished = (a) => {};
        public event Action<ContainerNode,double, double> OnCoinsReceive = (a,b,c) => {  };
        public event Action OnShowInfoPopupClicked = () => {};
        public event Action OnReadyForTutorialPopup= () => {};

        /// <summary>
        /// Big coin win values not yet added to _currentCoinsAmount. Each value is credited when
        /// the view raises BigCoinShown or when the queue is full.
        /// </summary>
        private readonly Queue<double> _bigCoinsQueue;
        private readonly IProgressAnimatorFactory _animatorFactory;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly ICountDownTimer _countDownTimer;
        private readonly SilverLionTapGameStateHolder _gameStateHolder;
        private readonly IAppEvents _appEvents;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// No-op until SetInitialData replaces it with the round's tap callback.
        /// </summary>
        private Action _tapAction = () => { };
        /// <summary>
        /// Both animators are recreated before a premium round and disposed together with the view.
        /// </summary>
        private IProgressAnimator _timerProgressAnimator;
        private IProgressAnimator _bowlProgressAnimator;
        private SubscriptionToken _appPausedSubscriptionToken;
        private SubscriptionToken _appResumedSubscriptionToken;
        /// <summary>
        /// Set while ResumeGame awaits the view's resume animation, so repeated taps in the
        /// Suspended state do not restart the timer twice.
        /// </summary>
        private bool _isResuming;

        /// <summary>
        /// Keyed by sphere index; SetSku shows keys 0, 1 and 2 as the left, center and right
        /// rewards, and PrepareFinalRewards replaces or removes entries.
        /// </summary>
        private Dictionary<int, AbstractNode> _additionalSku;
        private Dictionary<int, string> _skuTextData;

        private double _currentCoinsAmount;
        private double _currentGemsAmount;
        private double _jackpotAmount;
        private int _tapsCount;
        /// <summary>
        /// Seconds left in the round, including bonus time. It is decremented once per tick and
        /// used again by ResumeGame as the remaining length.
        /// </summary>
        private int _roundTime;
        private int _extraRoundTime;
        /// <summary>
        /// Target value for the timer animator. It is reset to 0 in SetInitialData, rises by one on
        /// each tick and jumps by the remaining round time in ProcessMaxCap.
        /// </summary>
        private int _progressTime;
        private int _additionalPromoRoundTime;

        /// <summary>
        /// True only when the settings report availability and extra round time is positive. It
        /// decides both whether the extra seconds are added and which badge is shown.
        /// </summary>
        private bool IsInnerCircleIndicationActive =>
            _innerCircleAvailableSettings.IsAvailable && _extraRoundTime > 0;

        public SilverLionTapsGamePresenter(PresenterParameters parameters,
            IProgressAnimatorFactory animatorFactory, SilverLionTapGameStateHolder gameStateHolder, 
            IInnerCircleAvailableSettings innerCircleAvailableSettings, ICountDownTimer countDownTimer,
            IAppEvents appEvents, ICommandFactory commandFactory) : base(parameters)
        {
            _animatorFactory = animatorFactory;
            _gameStateHolder = gameStateHolder;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _countDownTimer = countDownTimer;
            _appEvents = appEvents;
            _commandFactory = commandFactory;
            // The bowl animator reports to UpdateProgressIndication and the timer animator reports
            // to UpdateTimerProgress, which forward values to the view.
            _bowlProgressAnimator = animatorFactory.Create(View.FramePulse,0, UpdateProgressIndication);
            _timerProgressAnimator = animatorFactory.Create(View.FramePulse, 0, UpdateTimerProgress);
            // Shows zeros here, because no totals have been set yet.
            View.UpdateWinCounters(_currentCoinsAmount, _currentGemsAmount);

            SubscribeToEvents();

            _bigCoinsQueue = new Queue<double>();
            _gameStateHolder = gameStateHolder;
        }

        public void SetInitialData(SilverLionStartRoundParams startParams, Dictionary<int, string> skuTextData,
            Action promoAction)
        {
            _roundTime = startParams.RoundTime;
            _tapAction = startParams.TapAction;
            _additionalSku = startParams.AdditionalSku;
            _skuTextData = skuTextData;
            _additionalPromoRoundTime = startParams.AdditionalPromoRoundTime;
            // Must be assigned before IsInnerCircleIndicationActive is read below, since that
            // property checks this field.
            _extraRoundTime = startParams.AdditionalRoundTime;
            // Example: RoundTime 20, promo time 5 and extra time 10 with the inner circle
            // available give 35 seconds; with it unavailable, the round is 25 seconds.
            _roundTime += _additionalPromoRoundTime;
            if (IsInnerCircleIndicationActive)
            {
                _roundTime += _extraRoundTime;
            }

            // The view is told only whether a promo action exists.
            View.SubscribeToStart(promoAction != null);
            _progressTime = 0;
            SetSku();
            // Taps in Intro match no case in OnHitButtonClick and are ignored until
            // EnableTapButton moves the state to HitToStart.
            _gameStateHolder.CurrentState = SilverLionTapGameState.Intro;
            // A premium round clears the totals and tap count left from the previous round before
            // the view starts it.
            if (startParams.IsPremiumRound)
            {
                ResetDataBeforePremiumRound();
            }

            View.StartRound(_roundTime, _additionalPromoRoundTime, 
                startParams.MaxBowlProgressSize, startParams.IsPremiumRound, promoAction);
        }

        /// <summary>
        /// Puts the game straight into RoundFinished, so taps are only logged, and shows the given
        /// totals without storing them in the running amounts.
        /// </summary>
        public void RestoreGameWithTransition(double coins, double gems, Dictionary<int, AbstractNode> skuData, 
            Dictionary<int, string> skuTextData)
        {
            _additionalSku = skuData;
            _skuTextData = skuTextData;
            _gameStateHolder.CurrentState = SilverLionTapGameState.RoundFinished;
            SetSku();
            View.ShowTransitionRestoring(coins, gems);
        }

        public void SetNameToCongratulationPopup(string userName)
        {
            View.SetNameToCongratulationPopup(userName);
        }

        /// <summary>
        /// The model's totals overwrite the running amounts. PrepareFinalRewards runs before the
        /// view call, so the view receives the adjusted _additionalSku.
        /// </summary>
        public void ShowFinishAnimations(SilverLionTapGameFinishModel silverLionTapGameFinishModel)
        {
            _jackpotAmount = silverLionTapGameFinishModel.TotalJackpotWinValue;
            _currentCoinsAmount = silverLionTapGameFinishModel.TotalCoinsWinValue;
            _currentGemsAmount = silverLionTapGameFinishModel.TotalGemsWinValue;
            PrepareFinalRewards(silverLionTapGameFinishModel.SphereModel);

            View.ShowFinishAnimations(silverLionTapGameFinishModel.TotalCoinsWinValue, 
                silverLionTapGameFinishModel.TotalGemsWinValue, _additionalSku, 
                silverLionTapGameFinishModel.FinalPopupType);
        }

        /// <summary>
        /// Clears the pending big coins, because the final totals already replace the running
        /// amounts. A GameManiaBadge entry is replaced by a newly prepared container and a Coins
        /// entry is removed. Entries for any other SKU id are left as they are.
        /// </summary>
        private void PrepareFinalRewards(SphereModel[] sphereModel)
        {
            _bigCoinsQueue.Clear();
            foreach (var skuData in sphereModel)
            {
                switch (skuData.SkuId)
                {
                    case SkuId.GameManiaBadge:
                        // Remove does nothing when the key is absent and ensures the Add below
                        // never meets an existing key.
                        _additionalSku.Remove(skuData.SphereId);
                        var container = _commandFactory
                            .Get<SilverLionTapGamePrepareGameManiaIconCommand>()
                            .Execute(skuData.SkuModel, View.GetSkuHolderBounds());
                        _additionalSku.Add(skuData.SphereId, container);
                        View.ShowGameManiaBadge(skuData.SphereId);
                        break;
                    case SkuId.Coins:
                        _additionalSku.Remove(skuData.SphereId);
                        break;
                }
            }
        }

        /// <summary>
        /// The same preparation as ShowFinishAnimations, but the jackpot is also passed on. Later,
        /// ReadyForSetJackpot reads the stored _jackpotAmount.
        /// </summary>
        public void ShowFinishWithJackpotAnimations(SilverLionTapGameFinishModel silverLionTapGameFinishModel)
        {
            _jackpotAmount = silverLionTapGameFinishModel.TotalJackpotWinValue;
            _currentCoinsAmount = silverLionTapGameFinishModel.TotalCoinsWinValue;
            _currentGemsAmount = silverLionTapGameFinishModel.TotalGemsWinValue;
            PrepareFinalRewards(silverLionTapGameFinishModel.SphereModel);
            View.ShowFinishWithJackpotAnimations(_currentCoinsAmount, _currentGemsAmount,
                _jackpotAmount, _additionalSku, silverLionTapGameFinishModel.FinalPopupType);
        }

        public void CloseView()
        {
            View.CloseView();
        }

        /// <summary>
        /// Adds the remaining round time to _progressTime, so the timer animator's next target
        /// reaches the round's end, and sets the countdown's end to the current moment.
        /// </summary>
        public void ProcessMaxCap()
        {
            _progressTime += _roundTime;
            _countDownTimer.Reset(DateTime.UtcNow);
        }

        /// <summary>
        /// Coins are credited here and gems are credited inside ShowGemsAnimation. Big coins wait
        /// in the queue, so the counters updated below do not yet include a new big coin.
        /// </summary>
        public void ProcessRegularWin(SilverLionTapRewardModel reward)
        {
            switch (reward.Type)
            {
                case CoinsRewardType:
                    _currentCoinsAmount += reward.WinValue;
                    View.ShowCoinParticles();
                    break;
                case GemsRewardType:
                    ShowGemsAnimation(reward);
                    break;
                case BigCoinsRewardType:
                    ShowBigCoinAnimation(reward);
                    break;
            }

            View.UpdateWinCounters(_currentCoinsAmount, _currentGemsAmount);
        }

        private void SubscribeToEvents()
        {
            View.OnIntroAnimationFinished += OnIntroFinished;
            View.OnTap += OnHitButtonClick;
            View.BigCoinShown += UpdateBigCoinAmount;
            View.OnInfoButtonClicked += OnInfoButtonClicked;
            View.OnCoinsReceive += OnCoinsReceiveAnimation;
            View.ReadyForSetJackpot += OnReadyForSetJackpot;
            View.OnShowVipBenefitBadge += OnShowVipBenefitBadge;
            View.OnHideVipBenefitBadge += OnHideVipBenefitBadge;
            _countDownTimer.Tick += OnTimerUpdate;
            _countDownTimer.Expire += OnTimeExpire;
            // The tokens are kept so that UnsubscribeEvents can dispose them.
            _appPausedSubscriptionToken = _appEvents.AppPausedEvent.SubscribeWithToken(OnAppPaused);
            _appResumedSubscriptionToken = _appEvents.AppResumedEvent.SubscribeWithToken(OnAppResumed);
        }

        /// <summary>
        /// Only readies the view; the timer restarts when the player next taps in the Suspended
        /// state.
        /// </summary>
        private void OnAppResumed()
        {
            if (_gameStateHolder.CurrentState == SilverLionTapGameState.Suspended)
            {
                View.SetReadyToResumeGame();
            }
        }

        /// <summary>
        /// Only a running round is suspended; a pause during the intro or before the first tap
        /// leaves the state unchanged.
        /// </summary>
        private void OnAppPaused()
        {
            if (_gameStateHolder.CurrentState == SilverLionTapGameState.InGame)
            {
                _gameStateHolder.CurrentState = SilverLionTapGameState.Suspended;
                _countDownTimer.Stop();
            }
        }

        /// <summary>
        /// The timer restarts with the seconds still left in _roundTime. The state returns to
        /// InGame only after the view's resume animation finishes, so taps meanwhile still reach
        /// this method and stop at the guard.
        /// </summary>
        private async Task ResumeGame()
        {
            if (_isResuming)
            {
                return;
            }

            _isResuming = true;
            try
            {
                await View.OnGameResumed();
                _countDownTimer.Reset(DateTime.UtcNow + TimeSpan.FromSeconds(_roundTime));
                _countDownTimer.Start();
                _gameStateHolder.CurrentState = SilverLionTapGameState.InGame;
            }
            finally
            {
                // The flag is cleared even if the view's resume task fails, so a later tap can try
                // again.
                _isResuming = false;
            }
        }

        private void OnReadyForSetJackpot()
        {
            View.ShowJackpotCountingAnimations(_jackpotAmount, _currentCoinsAmount);
        }

        private void OnCoinsReceiveAnimation(ContainerNode containerNode)
        {
            // The reported coin amount includes the jackpot.
            OnCoinsReceive?.Invoke(containerNode, _currentCoinsAmount + _jackpotAmount, _currentGemsAmount);
        }

        private void OnInfoButtonClicked()
        {
            // The info popup is offered only while no round is running.
            if (_gameStateHolder.CurrentState != SilverLionTapGameState.InGame)
            {
                OnShowInfoPopupClicked();
            }
        }

        private void OnIntroFinished()
        {
            OnReadyForTutorialPopup();
        }

        public void EnableTapButton()
        {
            _gameStateHolder.CurrentState = SilverLionTapGameState.HitToStart;
        }

        /// <summary>
        /// States without a case here, such as Intro, ignore the tap.
        /// </summary>
        private async void OnHitButtonClick()
        {
            switch (_gameStateHolder.CurrentState)
            {
                case SilverLionTapGameState.Suspended:
                    Log.Info($"Resume game. Tap: {_tapsCount}");
                    ResumeGame();
                    break;
                case SilverLionTapGameState.RoundFinished:
                    Log.Info("RoundFinished");
                    break;
                case SilverLionTapGameState.InGame:
                    _tapsCount++;
                    // The bowl target equals the tap count, so the third tap animates toward 3
                    // over 300 ms.
                    _bowlProgressAnimator.Animate(_tapsCount, ProgressAnimationTimeMs);
                    _tapAction();
                    Log.Info($"Tap: {_tapsCount}");
                    break;
                case SilverLionTapGameState.HitToStart:
                    // The state is set before the await, so a second tap during the prepare
                    // animation counts as a game tap instead of starting the round again.
                    _gameStateHolder.CurrentState = SilverLionTapGameState.InGame;
                    await View.ShowPrepareToStartAnim();
                    StartRound();
                    Log.Info($"Round started. Round time: {_roundTime}");
                    break;
            }
        }

        private void ShowGemsAnimation(SilverLionTapRewardModel reward)
        {
            // The check runs before the win is added, so only the first positive gems win, while
            // the total is still about zero, adds the gems indication.
            if (Math.Abs(_currentGemsAmount) < 0.1 && reward.WinValue > 0)
            {
                View.AddGemsIndicationToProgressBar();
            }

            View.ShowGemsParticles();
            _currentGemsAmount += reward.WinValue;
        }

        private void ShowBigCoinAnimation(SilverLionTapRewardModel reward)
        {
            // An empty queue means this is the first pending big coin, so the shadow is shown. A
            // full queue credits its oldest value first: with 5 pending, a sixth arrival dequeues
            // one and enqueues one, leaving 5.
            switch (_bigCoinsQueue.Count)
            {
                case 0:
                    View.ShowShadow();
                    break;
                case MaxBigCoinsCount:
                    _currentCoinsAmount += _bigCoinsQueue.Dequeue();
                    break;
            }

            _bigCoinsQueue.Enqueue(reward.WinValue);
            View.ShowBigCoinAnimations(reward.WinValue);
        }

        /// <summary>
        /// Each BigCoinShown credits the oldest pending value in arrival order. The shadow is
        /// hidden once nothing is pending, and the guard skips crediting if the event arrives with
        /// an empty queue.
        /// </summary>
        private void UpdateBigCoinAmount()
        {
            if (!_bigCoinsQueue.IsNullOrEmpty())
            {
                _currentCoinsAmount += _bigCoinsQueue.Dequeue();
            }

            if (_bigCoinsQueue.Count == 0)
            {
                View.HideShadow();
            }

            View.UpdateWinCounters(_currentCoinsAmount, _currentGemsAmount);
        }

        private void StartRound()
        {
            View.SetTimeLeft(_roundTime);
            // The countdown ends _roundTime seconds after the moment of the first tap.
            _countDownTimer.ResetAndStart(DateTime.UtcNow + TimeSpan.FromSeconds(_roundTime));
        }

        public void SetTransitionData(Dictionary<int, AbstractNode> additionalSku, Dictionary<int, string> skuTextData,
            Dictionary<int, string> skuDescriptionTextData)
        {
            _additionalSku = additionalSku;
            _skuTextData = skuTextData;
            SetSku();
            View.AddSkuDescriptionText(skuDescriptionTextData);
        }

        /// <summary>
        /// Callers check ContainsKey first, because indexing a missing key throws. A sphere without
        /// description text gets an empty string.
        /// </summary>
        private Tuple<AbstractNode, string> SetSkuRewardForSphere(int index)
        {
            var node = _additionalSku[index];
            var description = string.Empty;
            if (_skuTextData.ContainsKey(index))
            {
                description = _skuTextData[index];
            }
            return new Tuple<AbstractNode, string>(node, description);
        }

        private void ResetDataBeforePremiumRound()
        {
            _currentCoinsAmount = 0;
            _currentGemsAmount = 0;
            _tapsCount = 0;
            // New animators are created, and the old ones are disposed first.
            _bowlProgressAnimator.DisposeIfNotNull();
            _timerProgressAnimator.DisposeIfNotNull();
            _bowlProgressAnimator =
                _animatorFactory.Create(View.FramePulse, 0, UpdateProgressIndication);
            _timerProgressAnimator =
                _animatorFactory.Create(View.FramePulse, 0, UpdateTimerProgress);
            // Targets 0 with zero duration, so the bowl indication starts the premium round at 0.
            _bowlProgressAnimator.Animate(0, 0);
            View.UpdateWinCounters(_currentCoinsAmount, _currentGemsAmount);
        }

        /// <summary>
        /// Shows _roundTime before decrementing it and animates to _progressTime before
        /// incrementing it. For a 30-second round, the first tick shows 30 and targets 0, leaving
        /// 29 and 1.
        /// </summary>
        private void OnTimerUpdate(TimeSpan timerSpan)
        {
            View.SetTimeLeft(_roundTime);
            _timerProgressAnimator.Animate(_progressTime++, 1000);
            _roundTime--;
        }

        private void OnTimeExpire()
        {
            // The state is set first, so any tap after expiry is only logged.
            _gameStateHolder.CurrentState = SilverLionTapGameState.RoundFinished;
            View.SetTimeLeft(0);
            // Targets the current _progressTime, which has counted every tick plus any jump from
            // ProcessMaxCap.
            _timerProgressAnimator.Animate(_progressTime, 1000);
            OnRoundFinished(_tapsCount);
            Log.Info($"OnTimeExpire. Tap: {_tapsCount}");
        }

        private void UpdateProgressIndication(double progress)
        {
            View.UpdateBowlProgress(progress);
        }

        private void UpdateTimerProgress(double progress)
        {
            View.UpdateTimerProgress(progress);
        }

        private void SetSku()
        {
            // Without SKU data nothing is shown, so this can be called before any data arrives.
            if (_additionalSku == null)
            {
                return;
            }
            
            // Every entry goes to UpdateSkuReward; only keys 0, 1 and 2 are also placed in the
            // left, center and right slots.
            View.UpdateSkuReward(_additionalSku, _skuTextData);
            if (_additionalSku.ContainsKey(0))
            {
                var skuReward = SetSkuRewardForSphere(0);
                View.SetLeftSku(skuReward.Item1, skuReward.Item2);
            }

            if (_additionalSku.ContainsKey(1))
            {
                var skuReward = SetSkuRewardForSphere(1);
                View.SetCenterSku(skuReward.Item1, skuReward.Item2);
            }
                
            if (_additionalSku.ContainsKey(2))
            {
                var skuReward = SetSkuRewardForSphere(2);
                View.SetRightSku(skuReward.Item1, skuReward.Item2);
            }
        }

        /// <summary>
        /// Removes every handler and token that SubscribeToEvents attached, so the view, timer and
        /// app events stop calling this presenter.
        /// </summary>
        private void UnsubscribeEvents()
        {
            View.OnIntroAnimationFinished -= OnIntroFinished;
            View.OnTap -= OnHitButtonClick;
            View.BigCoinShown -= UpdateBigCoinAmount;
            View.OnInfoButtonClicked -= OnInfoButtonClicked;
            View.OnCoinsReceive -= OnCoinsReceiveAnimation;
            View.ReadyForSetJackpot -= OnReadyForSetJackpot;
            View.OnShowVipBenefitBadge -= OnShowVipBenefitBadge;
            View.OnHideVipBenefitBadge -= OnHideVipBenefitBadge;
            _countDownTimer.Tick -= OnTimerUpdate;
            _countDownTimer.Expire -= OnTimeExpire;
            _appPausedSubscriptionToken.DisposeIfNotNull();
            _appResumedSubscriptionToken.DisposeIfNotNull();
        }

        private void OnHideVipBenefitBadge()
        {
            // The inner-circle badge takes precedence; the promo-time badge is used only when that
            // is inactive and promo time is positive.
            if (IsInnerCircleIndicationActive)
            {
                View.HideVipBenefitBadge();
            }
            else if (_additionalPromoRoundTime > 0)
            {
                View.HideExtraTimeBadge(_additionalPromoRoundTime);
            }
        }

        private void OnShowVipBenefitBadge()
        {
            if (IsInnerCircleIndicationActive)
            {
                // Shows the sum of both bonuses: extra time 10 and promo time 5 show 15.
                View.ShowVipBenefitBadge(_extraRoundTime + _additionalPromoRoundTime);
            }
            else if (_additionalPromoRoundTime > 0)
            {
                View.ShowExtraTimeBadge(_additionalPromoRoundTime);
            }
        }

        protected override void OnViewDispose()
        {
            // The timer is disposed along with the subscriptions and both animators before the
            // base cleanup runs.
            _countDownTimer.Dispose();
            UnsubscribeEvents();
            _timerProgressAnimator.DisposeIfNotNull();
            _bowlProgressAnimator.DisposeIfNotNull();
            base.OnViewDispose();
        }
    }
}
