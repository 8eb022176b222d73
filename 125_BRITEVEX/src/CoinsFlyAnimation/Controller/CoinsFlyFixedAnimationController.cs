/*
 * Handles coin and SlotoBucks fly animations through event bus notifications. A coin start sets
 * the new real balance at once, then creates the animation view asynchronously. When the first
 * coin hits, the displayed balance counts up from its old value. When the coin animation ends or
 * is hidden, it is detached and the finished notification is published, which completes
 * ShowCoinsFlyFixedAnimationCommand. At most one animation of each kind exists at a time. OnStart
 * has to run before any notification is handled, and OnStop unsubscribes and removes both
 * animations.
 */
using System;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using XLog;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.CoinsFlyAnimation.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace BRITEVEX.CoinsFlyAnimation.Controller
{
    public class CoinsFlyFixedAnimationController : ControllerBase
    {
        private const int AnimationUpdateDuration = 2000;
        /// <summary>
        /// Must match the category and type names in ShowCoinsFlyFixedAnimationCommand, or its task
        /// never completes.
        /// </summary>
        private const string NotificationCategoryName = "BRITEVEX.Arena:Coins";
        private const string NotificationType_CoinAnimation_Start = "StartCoinsAnimation";
        private const string NotificationType_CoinAnimation_Hide = "HideCoinsAnimation";
        private const string NotificationType_SlotoBucksAnimation_Start = "StartSlotoBucksAnimation";
        private const string NotificationType_CoinsAnimation_End = "CoinsAnimationFinished";
        private const string CoinsAnimationAssetName = "coins_premade_fly_animation";
        private const string SlotoBucksAnimationAssetName = "sloto_bucks_accumulation_animation";

        private readonly IEventBusService _eventBusService;
        private readonly UIFactory _uiFactory;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IBalanceProvider _balanceProvider;
        /// <summary>
        /// The view field and the creating flag together gate StartAnimation, so only one coin
        /// animation exists at a time.
        /// </summary>
        private CoinsFixedAnimation _runningAnimation;
        private bool _isCreatingAnimation;
        private SlotoBucksFlyAnimation _runningBucksAnimation;
        private bool _isCreatingBucksAnimation;
        /// <summary>
        /// Each progress animator belongs to its animation and is disposed with it in
        /// ClearLeftovers.
        /// </summary>
        private ProgressAnimator _progressAnimator;
        private ProgressAnimator _bucksProgressAnimator;
        private IDisposable[] _subscriptions;

        public CoinsFlyFixedAnimationController(IEventBusService eventBusService, UIFactory uiFactory, IRemoteAssetsHandler remoteAssetsHandler, IBalanceProvider balanceProvider)
        {
            _eventBusService = eventBusService;
            _uiFactory = uiFactory;
            _remoteAssetsHandler = remoteAssetsHandler;
            _balanceProvider = balanceProvider;
        }

        public override bool HasFastInitialization => true;

        /// <inheritdoc />
        protected override void OnInitialize()
        {
        }

        /// <inheritdoc />
        protected override void OnStart()
        {
            // The tokens are kept so OnStop can dispose all three subscriptions.
            _subscriptions = new[]
            {
                _eventBusService.Subscribe<CoinsFlyFixedAnimationParameters>(NotificationCategoryName, NotificationType_CoinAnimation_Start, StartAnimation),
                _eventBusService.SubscribeSimple(NotificationCategoryName, NotificationType_CoinAnimation_Hide, HideAnimation),
                _eventBusService.Subscribe<CoinsFlyFixedAnimationParameters>(NotificationCategoryName, NotificationType_SlotoBucksAnimation_Start, StartSlotoBucksAnimation)
            };
        }

        private async void StartAnimation(CoinsFlyFixedAnimationParameters parameters)
        {
            // Read before the real balance changes, so the count-up starts from what the player
            // currently sees.
            double prevBalance = _balanceProvider.Balance.DisplayBalanceWithoutReservedDelta;
            // A CoinsRealBalance of zero or less means "not given". Example: real 1000 and delta
            // 250 with CoinsRealBalance 0 gives 1250, while CoinsRealBalance 5000 gives 5000.
            double coinsResultBalance = parameters.CoinsRealBalance > 0 ? parameters.CoinsRealBalance : _balanceProvider.Balance.RealBalance + parameters.CoinsDecreaseDelta;
            // The balance is committed before the availability check, so skipping the animation
            // loses only the visuals.
            _balanceProvider.Balance.SetRealBalance(coinsResultBalance);
            if (!_remoteAssetsHandler.IsAssetsAvailable(CoinsAnimationAssetName) || _runningAnimation != null || _isCreatingAnimation)
            {
                // animation asset is not available or is animation already running - immediately finish task
                
                _eventBusService.PublishSimple(NotificationCategoryName, NotificationType_CoinsAnimation_End);
                return;
            }

            // The field is only assigned after the await, so the creating flag keeps a second start
            // from passing the running check meanwhile.
            _isCreatingAnimation = true;
            try
            {
                // The finally block clears the flag even if creation throws or is cancelled
                // through StopToken.
                _runningAnimation = await _uiFactory.CreateAndInitializeAsync<CoinsFixedAnimation>(StopToken);
            }
            finally
            {
                _isCreatingAnimation = false;
            }
            // If the controller stopped during the await, the view is not configured or attached.
            if(!IsControllerAlive)
                return;

            _runningAnimation.SetBalance(prevBalance);
            _runningAnimation.DrawOrder = int.MaxValue;
            // The animator starts at prevBalance and pushes values into the view's SetBalance on
            // FramePulse.
            _progressAnimator = new ProgressAnimator(_runningAnimation.FramePulse, prevBalance, _runningAnimation.SetBalance);
            // The end of the animation leads to RemoveAnimation, which publishes the finished
            // notification.
            _runningAnimation.AnimationEnded += RemoveAnimation;

            // The count-up targets prevBalance plus delta. Example: 1000 and 250 animate from 1000
            // to 1250.
            _runningAnimation.FirstCoinHit += () => UpdateBalance(parameters.CoinsDecreaseDelta, prevBalance, _progressAnimator);
            // The caller supplies the container, and removal later finds it through Parent, so it
            // is not stored here.
            parameters.CoinsAnimationContainer.AddChild(_runningAnimation);
            _runningAnimation.CoinsIndication_Show();
        }

        private async void StartSlotoBucksAnimation(CoinsFlyFixedAnimationParameters parameters)
        {
            // Unlike the coin path, a skipped start publishes nothing.
            if (!_remoteAssetsHandler.IsAssetsAvailable(SlotoBucksAnimationAssetName) || _runningBucksAnimation != null || _isCreatingBucksAnimation)
                return;

            _isCreatingBucksAnimation = true;
            try
            {
                _runningBucksAnimation = await _uiFactory.CreateAndInitializeAsync<SlotoBucksFlyAnimation>(StopToken);
            }
            finally
            {
                _isCreatingBucksAnimation = false;
            }
            if (!IsControllerAlive)
                return;

            // The start value comes from the parameters, and the balance provider is neither read
            // nor changed.
            double prevBalance = parameters.CoinsRealBalance;

            _runningBucksAnimation.SetBalance(prevBalance);
            _runningBucksAnimation.DrawOrder = int.MaxValue;
            _bucksProgressAnimator = new ProgressAnimator(_runningBucksAnimation.FramePulse, prevBalance, _runningBucksAnimation.SetBalance);
            _runningBucksAnimation.AnimationEnded += RemoveBucksAnimation;

            // The view decides when the count-up begins by raising ReadyForUpdateBalance.
            _runningBucksAnimation.ReadyForUpdateBalance += () => UpdateBalance(parameters.CoinsDecreaseDelta, prevBalance, _bucksProgressAnimator);
            parameters.CoinsAnimationContainer.AddChild(_runningBucksAnimation);
            _runningBucksAnimation.CoinsIndication_Show();
        }

        private void HideAnimation()
        {
            // Only the coin removal publishes the finished notification.
            RemoveAnimation();
            RemoveBucksAnimation();
        }

        /// <summary>
        /// Shared by both animations, each passing its own animator.
        /// </summary>
        private static void UpdateBalance(double delta, double prevBalance, ProgressAnimator progressAnimator)
        {
            double balance = prevBalance + delta;
            progressAnimator.Animate(prevBalance, balance, AnimationUpdateDuration);
        }

        private void RemoveAnimation()
        {
            // This guard turns repeated calls into no-ops, for example an end followed by a hide
            // or a stop, so at most one finished notification is sent per animation.
            if (_runningAnimation == null)
                return;
            _runningAnimation.AnimationEnded -= RemoveAnimation;
            ClearLeftovers(_runningAnimation, _progressAnimator);
            // The field is cleared before publishing, so a handler that starts a new animation
            // during the notification passes the running check.
            _runningAnimation = null;
            _eventBusService.PublishSimple(NotificationCategoryName, NotificationType_CoinsAnimation_End);
        }

        private static void ClearLeftovers(AbstractNode animation, IDisposable progressAnimator)
        {
            if (animation == null)
                return;
            // A view that was never attached is skipped here, but its animator is still disposed.
            if (animation.Parent is ContainerNode parentNode)
                parentNode.RemoveChild(animation, ComponentRemoveMode.DisposeIfNotChild);
            progressAnimator.DisposeIfNotNull();
        }

        private void RemoveBucksAnimation()
        {
            if (_runningBucksAnimation == null)
                return;
            _runningBucksAnimation.AnimationEnded -= RemoveBucksAnimation;
            ClearLeftovers(_runningBucksAnimation, _bucksProgressAnimator);
            _runningBucksAnimation = null;
        }

        protected override void OnStop()
        {
            // Unsubscribing first keeps new starts from arriving while the animations are torn
            // down.
            _subscriptions.DisposeAll();
            // Removing a running coin animation publishes the finished notification, so a pending
            // command task still completes on stop.
            RemoveAnimation();
            RemoveBucksAnimation();
        }

        protected override void OnDispose()
        {
        }
    }
}
