/*
 * Shows the full-raid popup for one raid and lets the player buy a booster from it. OnStart runs
 * ShowPopup, which loads the "casino_guard_raid" view and builds the raid presenter. It fills that
 * presenter with stolen, before-raid and after-raid reward icons, then attaches auto-close,
 * coin-recount and buy-booster presenters. It then waits on the popup allowance monitor and shows
 * the popup modally. The popup presenter, auto-close presenter, buy presenter and booster payment
 * option are kept in fields because BuyBooster reads them later, from the buy click.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Booster.Command;
using BRITEVEX.CasinoGuard.Booster.Presenter;
using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
using BRITEVEX.CasinoGuard.Command;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.CasinoGuard.Raid.Controller.Param;
using BRITEVEX.CasinoGuard.Raid.Model;
using BRITEVEX.CasinoGuard.Raid.Presenter;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.CasinoGuard.Raid.Controller 
{
    public class CasinoGuardFullRaidController : ControllerWithResultBase<Unit> 
    {
        /// <summary>
        /// The logger name is a fixed string rather than nameof, so entries from this class appear
        /// under "CasinoGuardRaidController".
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardRaidController"); 


        private readonly CasinoGuardRaidModel _raidModel;
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICasinoGuardPopupAllowanceMonitor _popupAllowanceMonitor;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ICommandFactory _commandFactory;
        private readonly ICasinoGuardSettings _casinoGuardSettings;
        private readonly CasinoGuardAnalytics _analytics;
        private readonly CasinoGuardChallengeRepository _modelRepository;

        /// <summary>
        /// Assigned at the start of ShowPopup. AddRewardIcons and BuyBooster dereference it, so
        /// both depend on ShowPopup having created it first.
        /// </summary>
        private CasinoGuardFullRaidPresenter _popupPresenter;
        /// <summary>
        /// Fetched once, before the buy presenter is built, and passed again to BuyBooster, so the
        /// purchase uses the same option the buy view was set up with.
        /// </summary>
        private PaymentPageTemplateOptionModel _boosterPaymentOption;
        private CasinoGuardBuyBoosterPresenter _buyPresenter;
        private CasinoGuardAutoClosePresenter _autoClosePresenter;


        /// <summary>
        /// The raid model and challenge repository arrive bundled in one params object; the
        /// remaining dependencies are injected separately.
        /// </summary>
        public CasinoGuardFullRaidController(
            CasinoGuardFullRaidControllerParams controllerParams,
            ICasinoGuardViewFactory viewFactory,
            IPresenterFactory presenterFactory,
            ICasinoGuardPopupAllowanceMonitor popupAllowanceMonitor,
            IObservableViewContext observableViewContext,
            ICommandFactory commandFactory,
            ICasinoGuardSettings casinoGuardSettings, 
            CasinoGuardAnalytics analytics)
        {
            _raidModel = controllerParams.RaidModel;
            _modelRepository = controllerParams.ChallengeRepository;
            _viewFactory = viewFactory;
            _presenterFactory = presenterFactory;
            _popupAllowanceMonitor = popupAllowanceMonitor;
            _observableViewContext = observableViewContext;
            _commandFactory = commandFactory;
            _casinoGuardSettings = casinoGuardSettings;
            _analytics = analytics;
        }
        
        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Because this is async void, the caller gets no task; the outcome is reported only
        /// through Complete. The finally block runs Complete whether the popup closes normally,
        /// loading throws a resource exception, StopToken cancels, or any other exception escapes.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                await ShowPopup();
            }
            catch (CasinoGuardResourceException e)
            {
                // A null exception message is logged as an empty string.
                Log.Error(e.Message ?? "");
            }
            catch (System.OperationCanceledException e)
            {
                Log.Info($"Showing full raid popup canceled, stack trace = {e.StackTrace}");
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }

        private async Task ShowPopup()
        {
            Log.Info("Create full raid popup");
            // Loading takes StopToken, so stopping the controller during the load ends in the
            // OperationCanceledException handler in OnStart.
            var popup = await _viewFactory.LoadAndCreate<CasinoGuardFullRaidPopup>("casino_guard_raid", StopToken);
            // The popup is disposed when this block exits, either after the modal finishes or when
            // any awaited step throws.
            using (popup)
            {
                _popupPresenter = _presenterFactory.CreateWithParam<CasinoGuardFullRaidPresenter,
                    ICasinoGuardFullRaidPopup, CasinoGuardRaidModel>(popup, _raidModel);

              // Must run after _popupPresenter is assigned, because each icon step hands its list
              // to that presenter.
              await  AddRewardIcons();

                // The auto-close timeout comes from settings, in seconds. The reference is kept so
                // BuyBooster can stop the timer.
                _autoClosePresenter = _presenterFactory
                    .CreateWithParam<CasinoGuardAutoClosePresenter, ICasinoGuardAutoCloseablePopup,
                        CasinoGuardAutoCloseParameters>(popup,
                        new CasinoGuardAutoCloseParameters(_casinoGuardSettings.AutoCloseRaidPopupsTimeSec));

                // No reference is kept to this presenter. It gets the coin totals before the raid
                // and now, plus the animation length in milliseconds, for example 500 before, 300
                // now and 1000 ms.
                _presenterFactory
                    .CreateWithParam<CasinoGuardCoinsRecountPresenter, ICasinoGuardCoinsRecountView,
                        CasinoGuardCoinsRecountParameters>(popup,
                        new CasinoGuardCoinsRecountParameters(_raidModel.BeforeRaidRewards.GetCoins(),_raidModel.CurrentRewards.GetCoins(), _casinoGuardSettings.CoinsRecountAnimationTimeMs));
                
                // Awaited before the buy presenter is created, because that presenter is
                // constructed with this payment option.
                _boosterPaymentOption = await _commandFactory
                    .Get<CasinoGuardBuyBoosterCommand>()
                    .GetBoosterPaymentOption(StopToken);
                
                _buyPresenter = _presenterFactory
                    .CreateWithParam<CasinoGuardBuyBoosterPresenter, ICasinoGuardBuyBoosterView,
                        CasinoGuardBuyBoosterPresenterParams>(popup,
                        new CasinoGuardBuyBoosterPresenterParams(_boosterPaymentOption, _modelRepository));
                
                // OnStop removes this subscription, and BuyBooster removes and re-adds it around a
                // purchase.
                _buyPresenter.BuyClicked += BuyBooster;
                
                // The popup is not shown until the monitor's task completes. StopToken can end
                // this wait with cancellation.
                await _popupAllowanceMonitor.WaitShowingAllowance(StopToken);

                Log.Info("Show full raid popup");

                // Impression tracking is tied to the popup's Opened event, so it is counted when
                // the view opens rather than when ShowModal is called. The handler is removed once
                // ShowModal's task completes.
                popup.Opened += TrackImpression;
                await _observableViewContext.ViewContext.ShowModal<Unit, AbstractNode>(popup, StopToken,
                    null);
                popup.Opened -= TrackImpression;

            }
        }

        private void TrackImpression()
        {
            _analytics.TrackFullRaid();
        }

        /// <summary>
        /// An async void click handler. It unsubscribes first, so further clicks during the
        /// purchase cannot start a second one. It also stops the auto-close timer, so the timer
        /// does not close the popup mid-purchase.
        /// </summary>
        private async void BuyBooster()
        {
            _buyPresenter.BuyClicked -= BuyBooster;
            _autoClosePresenter.StopTimer();
            try
            {
                _analytics.TrackBoosterInRaidClicked();
                // The purchase is tagged with TransactionSourceType.CasinoGuardRaid and runs in
                // the shared view context, under StopToken.
                var bought = await _commandFactory
                    .Get<CasinoGuardBuyBoosterCommand>()
                    .BuyBooster(_modelRepository, _boosterPaymentOption,
                        TransactionSourceType.CasinoGuardRaid, _observableViewContext.ViewContext,StopToken);
                // On success, the popup is closed through its presenter and the click handler
                // stays detached.
                if (bought)
                {
                    _popupPresenter.ClosePopup();
                    return;
                }

                // When nothing was bought, the handler is re-attached so the player can try again.
                // The auto-close timer stays stopped.
                _buyPresenter.BuyClicked += BuyBooster;
            }
            catch (System.OperationCanceledException e)
            {
                // On cancellation the handler is not re-attached, so further clicks do nothing.
                Log.Info($"Booster purchase canceled, stack trace = {e.StackTrace}");
            }
        }

        protected override void OnStop()
        {
            // The null check covers a stop that arrives before ShowPopup reached the buy
            // presenter.
            if (_buyPresenter != null) _buyPresenter.BuyClicked -= BuyBooster;
        }

        protected override void OnDispose()
        {
        }
        
        
        /// <summary>
        /// The three icon sets are built one after another, in the order stolen, before-raid,
        /// after-raid.
        /// </summary>
        private async Task AddRewardIcons()
        {
            await AddStolenRewardIcons();
            await AddBeforeRaidRewards();
            await AddAfterRaidRewards();
        }

        private async Task AddStolenRewardIcons()
        {
            // Stolen rewards go through CreateStolenSkuIcons, while the before and after sets use
            // CreateStashIcons. All three use the same "casino_guard_raid" view name.
            var list = await _commandFactory
                .Get<CasinoGuardGetSkuIconsListCommand>()
                .CreateStolenSkuIcons("casino_guard_raid", _raidModel.StolenRewards, StopToken);
            _popupPresenter.AddStolenSkuIcons(list);
        }
        
        private async Task AddBeforeRaidRewards()
        {
            var list = await _commandFactory
                .Get<CasinoGuardGetSkuIconsListCommand>()
                .CreateStashIcons("casino_guard_raid", _raidModel.BeforeRaidRewards, StopToken);
            _popupPresenter.AddBeforeRewardsSkuIcons(list);
        }

        private async Task AddAfterRaidRewards()
        {
            // Uses the raid model's current rewards, the same source as the coin-recount target.
            var list = await _commandFactory
                .Get<CasinoGuardGetSkuIconsListCommand>()
                .CreateStashIcons("casino_guard_raid", _raidModel.CurrentRewards, StopToken);
            _popupPresenter.AddAfterRaidRewardIcons(list);
        }
    }
}
