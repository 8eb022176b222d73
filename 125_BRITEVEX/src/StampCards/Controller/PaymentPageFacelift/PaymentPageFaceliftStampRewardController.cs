/*
 * Shows stamp reward popups in response to stamp card service events, and collects the
 * completed-card user bonus when the player presses collect. A granted stamp opens a plain reward
 * popup. A completed card refreshes the user bonuses, picks the newest StampCardCompleted bonus,
 * and opens a popup showing its value. InitRewardPopup loads remote assets, builds the view and
 * its two presenters, and replaces any presenter already held. _bonus links the completed-card
 * popup to CollectClicked, which collects the bonus, plays a coins animation into the popup's
 * balance container, and closes the popup. An event bus request lets other code wait while a stamp
 * reward popup is on screen.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Linq.Extras;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.Utils;
using TypeExtensions = SF.Common.Utils.TypeExtensions;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.View;
using BRITEVEX.StampCards.View.Reward;
using BRITEVEX.StampCards.View.Reward.Interfaces;
using BRITEVEX.StampCards.View.Reward.Presenter;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using UIControllerWithResultBase = SF.Common.Controllers.Infra.UIControllerWithResultBase;
using XLog;

namespace BRITEVEX.StampCards.Controller.PaymentPageFacelift
{
    public class PaymentPageFaceliftStampRewardController : UIControllerWithResultBase, ICommandFactoryAware
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PaymentPageFaceliftStampRewardController");

        private readonly IPresenterFactory _presenterFactory;
        private readonly StampRewardFactory _stampFactory;
        private readonly ICommandFactory _cmdFactory;
        private readonly IStampCardsService _stampCardsService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly ICommandFactory _commandFactory;
        private readonly IUserBonusService _userBonusService;
        private readonly IExecutionStrategies _executionStrategies;

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IObservableViewContext _observableViewContext;
        private UserBonus _bonus;
        private StampRewardPopupPresenter _rewardPopupPresenter;

        private IDisposable _stampRewardShownRequestSubscription;
        /// <summary>
        /// Completed in the constructor, so a wait request made before any popup is shown returns
        /// immediately. ShowRewardPopup replaces it with a pending source for the time its popup is
        /// visible.
        /// </summary>
        private TaskCompletionSource<bool> _animationTaskCompletionSource = new TaskCompletionSource<bool>();

        public PaymentPageFaceliftStampRewardController(IStampCardsService stampCardsService, IUIFactory uiFactory, IOverlayFactory overlayFactory, ICommandFactory commandFactory, IUserBonusService userBonusService, IExecutionStrategies executionStrategies, IRemoteAssetsHandler remoteAssetsHandler, IPresenterFactory presenterFactory, StampRewardFactory stampFactory, ICommandFactory cmdFactory, IEventBusSubscriber eventBusSubscriber, IObservableViewContext observableViewContext)
            : base(uiFactory, overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _stampFactory = stampFactory;
            _cmdFactory = cmdFactory;
            _eventBusSubscriber = eventBusSubscriber;
            _observableViewContext = observableViewContext;
            _commandFactory = commandFactory;
            _stampCardsService = stampCardsService;
            _userBonusService = userBonusService;
            _executionStrategies = executionStrategies;
            _remoteAssetsHandler = remoteAssetsHandler;

            _animationTaskCompletionSource.TrySetResult(true);
        }

        public override Boolean HasFastInitialization
        {
            get { return true; }
        }


        public ICommandFactory CommandFactory
        {
            get { return _commandFactory; }
        }

        protected override void OnInitialize()
        {
            // The subscription is created at initialization, before OnStart, and is disposed only
            // in OnDispose, so requests are answered even while the controller is stopped.
            _stampRewardShownRequestSubscription = _eventBusSubscriber.SubscribeSimpleRequest(
                "BRITEVEX.StampCards",
                "WaitUntilStampsReceivingAnimationShown",
                OnWaitUntilStampsReceivingAnimationShown);
        }

        protected override void OnStart()
        {
            // Each handler is also called once directly, to process rewards queued before the
            // subscriptions existed.
            _stampCardsService.OnBonusReady += HandleCardCompleted;
            _stampCardsService.StampRewarded += HandleRewardedStamp;
            HandleCardCompleted();
            HandleRewardedStamp();
        }

        protected override void OnStop()
        {
            // The presenter may still be open; removing its handler stops a later click from
            // collecting through a stopped controller.
            if (_rewardPopupPresenter != null)
            {
                _rewardPopupPresenter.CollectClicked -= CollectClicked;
            }

            _stampCardsService.OnBonusReady -= HandleCardCompleted;
            _stampCardsService.StampRewarded -= HandleRewardedStamp;
        }

        protected override void OnDispose()
        {
            if (_stampRewardShownRequestSubscription != null)
            {
                _stampRewardShownRequestSubscription.Dispose();
            }
        }

        private async void HandleCardCompleted()
        {
            // At most one completed-card reward is dequeued per call.
            if (_stampCardsService.HasCardCompletedReward)
            {
                Log.Info("Bonus is ready.");
                var rewardModel = _stampCardsService.DequeueCompletedStamp();
                await ShowBonusReadyPopup(rewardModel);
            }
        }

        private async Task ShowBonusReadyPopup(StampRewardModel rewardModel)
        {
            // Stored in a field once the popup is built, because CollectClicked later collects this bonus.
            var bonus = await GetBonus();
            if (bonus == null || !IsControllerAlive)
                return;

            // The overlay covers only the popup build and is removed before the popup is shown.
            // Liveness is checked after each await because the controller may stop while it waits.
            using (var lockedContext = await ViewContext.Lock(StopToken))
            {
                if (!IsControllerAlive)
                    return;

                PaymentPageFaceliftStampRewardPopupView popupView;
                using (OverlayFactory.Show(lockedContext))
                {
                    popupView = await InitPopup(bonus, rewardModel);
                }

                if (popupView == null || !IsControllerAlive) {
                    return;
                }

                // _bonus is set only after the popup was built, just before showing it, so a
                // failed build never leaves a bonus waiting for CollectClicked.
                _bonus = bonus;
                await this.ShowPopup(popupView, lockedContext);
            }
        }

        private async Task<UserBonus> GetBonus()
        {
            // Bonuses are refreshed first so that a bonus granted for the just-completed card is
            // in the list.
            await _userBonusService.Refresh();

            if (!IsControllerAlive)
                return null;
            
            var stampCardsBonusesList = _userBonusService.GetBonuses(BonusTypeId.StampCardCompleted).ToList();

            if (stampCardsBonusesList.IsNullOrEmpty())
            {
                Log.Info("No available bonus to collect.");
                return null;
            }

            // The newest bonus wins. For example, with bonuses created at timestamps 100 and 250,
            // the one at 250 is returned. An empty list returns null, and the popup is then
            // skipped.
            var stampCardsBonuses = stampCardsBonusesList
                .OrderByDescending(b => b.CreatedTs)
                .ToList();

            var bonusToCollect = stampCardsBonuses.First();
            return bonusToCollect;
        }

        private async Task CollectStampCardBonus(UserBonus bonus)
        {
            CollectUserBonusResponse resp;
            using (OverlayFactory.Show(ViewContext.CreateChild(StopToken)))
            {
                // The call runs under the ReturnOnRecoverableException strategy; a null response
                // below is treated as nothing to animate.
                resp = await Core.Utils.Exec
                    .AsyncBlock(() => _userBonusService.Collect(bonus.BonusId, bonus.BonusType, bonus.ReceivedFromNewBonusFrontend))
                    .With(func => _executionStrategies.ReturnOnRecoverableException(func))
                    .Build();
            }

            if (resp == null || !IsControllerAlive)
                return;

            // Only the coin currency SKU is read. If it is absent, amount is null and no animation
            // plays.
            double? amount = resp.SkuUnitResults.FirstOrDefault(p => p.SkuUnit.skuId == SkuId.CoinCurrency)?.SkuUnit.skuData.amount;

            // Amounts the helper treats as insignificant at a 0.01 tolerance skip the animation.
            // The coins fly into the current popup's balance container, so this must run before
            // CollectClicked closes and clears that presenter.
            if (amount.HasValue && !TypeExtensions.IsInsignificant(amount.Value, 0.01))
            {
                var animSettings = new CoinsFlyFixedAnimationParameters(_rewardPopupPresenter.BalanceContainer,
                    amount.Value);
                await _cmdFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(animSettings);
            }
        }

        private async void HandleRewardedStamp()
        {
            if (_stampCardsService.HasStampReward)
            {
                // A TUTORIAL reward is dequeued and then dropped, so it is consumed without a
                // popup.
                StampRewardModel stampModel = _stampCardsService.DequeueStampReward();
                
                if(stampModel.Source == "TUTORIAL")
                    return;

                // This locks the shared observable view context rather than this controller's own
                // ViewContext.
                using (var lockedContext = await _observableViewContext.ViewContext.Lock(StopToken))
                {
                    if (IsControllerAlive)
                    {
                        await ShowRewardPopup(lockedContext, stampModel);   
                    }
                }
            }
        }

        private async Task OnWaitUntilStampsReceivingAnimationShown(CancellationTokenSource cts)
        {
            // The field is read when the request arrives, so a request made while a popup is
            // visible waits for that popup to finish.
            await _animationTaskCompletionSource.Task;
        }

        private async Task ShowRewardPopup(IViewContext viewContext, StampRewardModel stampRewardModel) {
            StampRewardPopupPresenter presenter;
            using (OverlayFactory.Show(viewContext)) {
                presenter = await InitRewardPopup(stampRewardModel);
                
                if (presenter == null || !IsControllerAlive) {
                    var pointer = presenter != null ? "was" : "wasn't";
                    var successor = IsControllerAlive ? "is" : "isn't";
                    Log.Info($"Can't init reward popup, popup {pointer} initialized, controller {successor} alive.");
                    return;
                }
            }
            
            // A pending source is created only after the presenter was built, so a failed build
            // never leaves waiters blocked.
            _animationTaskCompletionSource = new TaskCompletionSource<bool>();
            // A plain stamp popup carries no bonus, so clearing _bonus stops its collect button
            // from collecting a bonus left by an earlier completed-card popup.
            _bonus = null;
        
            Log.Info("Start show stamps reward popup");
            try
            {
                await this.ShowPopup(presenter.Popup, viewContext);
                Log.Info("Finish show stamps reward popup");
            }
            finally
            {
                // Completed even if ShowPopup throws, so waiters are released.
                _animationTaskCompletionSource.TrySetResult(true);
            }
        }

        private async Task<PaymentPageFaceliftStampRewardPopupView> InitPopup(UserBonus bonus, StampRewardModel rewardModel)
        {
            var presenter = await InitRewardPopup(rewardModel);

            if(presenter == null)
            {
                Log.Info("Stamp reward presenter was not created");
                return null;
            }

            // The popup shows the bonus value next to the reward model's base amount.
            presenter.SetRewardAmount(bonus.GetBonusValue(), rewardModel.BaseAmount);

            var popup = presenter.Popup;
            return popup;
        }

        private async Task<StampRewardPopupPresenter> InitRewardPopup(StampRewardModel stampRewardModel) {
            // Asset loading, view creation, and stamp view building can each fail or outlast the
            // controller; any of these returns null, and callers then skip the popup.
            bool isAssetsLoaded = await _remoteAssetsHandler.RequestAndWait("stamp_card_reward", StopToken);
            if (!isAssetsLoaded || !IsControllerAlive) 
            {
                var pointer = isAssetsLoaded ? "are" : "aren't";
                var successor = IsControllerAlive ? "is" : "isn't";
                Log.Error($"Can't load Stamp Reward popup. Resources {pointer} loaded. Controller {successor} alive.");
                return null;
            }
            
            var popup = await UIFactory.CreateAndInitializeAsync<PaymentPageFaceliftStampRewardPopupView>(StopToken);

            if (!IsControllerAlive || popup == null) {
                return null;
            }
            
            var parameters = await _stampFactory.CreateStampViews(stampRewardModel.StampsAmount, stampRewardModel.PreviousStamps, stampRewardModel.StampTypes, StopToken);
            if (!IsControllerAlive) {
                Log.Info($"Stamp reward popup showing cancelled, controller stopped");
                return null;
            }
        
            // The dynamic stamps presenter is built from the created stamp views and then passed
            // in as the popup presenter's parameter.
            var staticPresenter = _presenterFactory.CreateWithParam<StampRewardDynamicStampsPresenter, IStampRewardDynamicStamps, StampRewardStampsParameters>(popup, parameters);
            var presenter = _presenterFactory.CreateWithParam<StampRewardPopupPresenter, IStampRewardPopup, StampRewardDynamicStampsPresenter>(popup, staticPresenter);

            presenter.CollectClicked += CollectClicked;
        
            presenter.InitStaticStamps(stampRewardModel.StampsAmount, stampRewardModel.PreviousStamps, stampRewardModel.GrantedStampsAmount, stampRewardModel.StampTypes);

            // Only one popup presenter is tracked; any earlier one is closed before it is
            // replaced.
            if (_rewardPopupPresenter != null)
            {
                _rewardPopupPresenter.Close();
            }
            _rewardPopupPresenter = presenter;
            return presenter;
        }

        private async void CollectClicked()
        {
            // Unsubscribing first makes a second click do nothing. _bonus is taken and cleared
            // before awaiting, so the bonus is collected at most once.
            _rewardPopupPresenter.CollectClicked -= CollectClicked;
            var bonus = _bonus;
            _bonus = null;
            
            try
            {
                if (bonus != null)
                    await CollectStampCardBonus(bonus);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so the popup still closes after a failed
                // collect.
                Log.Error("Failed to collect ", ex);
            }

            // If the controller stopped during collection, the presenter is left as it is.
            if (!IsControllerAlive)
                return;
            
            _rewardPopupPresenter.Close();
            _rewardPopupPresenter = null;
        }
    }
}
