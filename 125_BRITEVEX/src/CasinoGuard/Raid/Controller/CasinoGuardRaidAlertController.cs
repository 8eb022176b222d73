/*
 * Shows the raid warning popup ahead of a scheduled raid, with a countdown and an option to buy a
 * booster. OnStart loads "casino_guard_raid_alert" and creates the alert, auto-close, timer and
 * buy-booster presenters. It fetches the booster payment option and waits on the popup allowance
 * monitor. Then ShowPopup locks the view context and shows the popup modally, but only if the next
 * raid time is still in the future. BuyBooster runs from the buy click and relies on the
 * presenters and payment option stored during OnStart. Complete(Unit.Nothing) runs in the finally
 * block, whatever the outcome.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View.Communication;
using SF.Common.View.Exceptions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Booster.Command;
using BRITEVEX.CasinoGuard.Booster.Presenter;
using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.CasinoGuard.Raid.Presenter;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.View;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.CasinoGuard.Raid.Controller 
{
    public class CasinoGuardRaidAlertController : ControllerWithResultBase<Unit> 
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardRaidAlertController));

        
        private readonly CasinoGuardChallengeRepository _challengeRepository;
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICasinoGuardPopupAllowanceMonitor _popupAllowanceMonitor;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ICasinoGuardSettings _casinoGuardSettings;
        private readonly IDateTimeService _dateTimeService;
        private readonly CasinoGuardAnalytics _analytics;
        private readonly ICommandFactory _commandFactory;
        
        
        /// <summary>
        /// Filled in OnStart before the buy presenter exists. BuyBooster later passes the same
        /// value to the purchase.
        /// </summary>
        private PaymentPageTemplateOptionModel _boosterPaymentOption;
        private CasinoGuardBuyBoosterPresenter _buyPresenter;
        private CasinoGuardAutoClosePresenter _autoClosePresenter;
        private CasinoGuardRaidAlertPresenter _raidAlertPresenter;


        public CasinoGuardRaidAlertController(
            CasinoGuardChallengeRepository challengeRepository,
            ICasinoGuardViewFactory viewFactory, 
            IPresenterFactory presenterFactory,
            ICasinoGuardPopupAllowanceMonitor popupAllowanceMonitor,
            IObservableViewContext observableViewContext,
            ICasinoGuardSettings casinoGuardSettings,
            IDateTimeService dateTimeService,
            CasinoGuardAnalytics analytics, 
            ICommandFactory commandFactory)
        {
            _challengeRepository = challengeRepository;
            _viewFactory = viewFactory;
            _presenterFactory = presenterFactory;
            _popupAllowanceMonitor = popupAllowanceMonitor;
            _observableViewContext = observableViewContext;
            _casinoGuardSettings = casinoGuardSettings;
            _dateTimeService = dateTimeService;
            _analytics = analytics;
            _commandFactory = commandFactory;
        }
        
        protected override void OnInitialize()
        { 
        }

        /// <summary>
        /// As an async void method, it reports its result only through Complete in the finally
        /// block. Resource errors are logged as errors and cancellation as info; any other
        /// exception still passes through the finally block.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                Log.Info("Create raid alert popup");
                var popup = await _viewFactory.LoadAndCreate<CasinoGuardRaidAlertPopup>(
                    "casino_guard_raid_alert",
                    StopToken);

                // The popup is disposed when this block exits, including when ShowPopup skips the
                // modal.
                using (popup)
                {
                    _raidAlertPresenter = _presenterFactory.Create<CasinoGuardRaidAlertPresenter, ICasinoGuardRaidAlertPopup>(popup);

                    // The alert uses its own auto-close timeout setting, in seconds. The reference
                    // is kept so BuyBooster can stop the timer.
                    _autoClosePresenter = _presenterFactory
                        .CreateWithParam<CasinoGuardAutoClosePresenter, ICasinoGuardAutoCloseablePopup,
                            CasinoGuardAutoCloseParameters>(popup,
                            new CasinoGuardAutoCloseParameters(_casinoGuardSettings.AutoCloseRaidAlertTimeSec));

                    // The timer presenter is enabled straight away and no reference to it is kept.
                    _presenterFactory.Create<CasinoGuardRaidAlertTimerPresenter, ICasinoGuardRaidAlertTimerView>(popup)
                        .Enable();

                    // Must finish before the buy presenter is built, because that presenter is
                    // constructed with this option.
                    _boosterPaymentOption = await _commandFactory
                        .Get<CasinoGuardBuyBoosterCommand>()
                        .GetBoosterPaymentOption(StopToken);
                
                    _buyPresenter = _presenterFactory
                        .CreateWithParam<CasinoGuardBuyBoosterPresenter, ICasinoGuardBuyBoosterView,
                            CasinoGuardBuyBoosterPresenterParams>(popup,
                            new CasinoGuardBuyBoosterPresenterParams(_boosterPaymentOption, _challengeRepository));

                    // Subscribed before the popup is shown. OnStop removes it.
                    _buyPresenter.BuyClicked += BuyBooster;

                    // All setup is done before this wait, so the popup only waits here for
                    // permission from the allowance monitor.
                    await _popupAllowanceMonitor.WaitShowingAllowance(StopToken);
                
                    Log.Info("Wait for popup queue to show raid alert popup");
                    await ShowPopup(popup);
                }

            }
            catch (CasinoGuardResourceException e)
            {
                Log.Error(e.Message ?? "");
            }
            catch (System.OperationCanceledException e)
            {
                Log.Info($"Showing raid alert popup canceled, stack trace = {e.StackTrace}");
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }

        /// <summary>
        /// Detaches itself and stops the auto-close timer before purchasing, so repeated clicks
        /// cannot start parallel purchases and the timer does not close the popup mid-purchase.
        /// </summary>
        private async void BuyBooster()
        {
            _buyPresenter.BuyClicked -= BuyBooster;
            _autoClosePresenter.StopTimer();
            try
            {
                // Tagged with TransactionSourceType.CasinoGuardRaidAlert, which separates these
                // purchases from the full-raid popup's.
                var bought = await _commandFactory
                    .Get<CasinoGuardBuyBoosterCommand>()
                    .BuyBooster(_challengeRepository, _boosterPaymentOption,
                        TransactionSourceType.CasinoGuardRaidAlert, _observableViewContext.ViewContext,StopToken);
                // After a successful purchase, the alert is closed and the handler stays detached.
                // Otherwise it is re-attached so the player can retry.
                if (bought)
                {
                    _raidAlertPresenter.ClosePopup();
                    return;
                }

                _buyPresenter.BuyClicked += BuyBooster;
            }
            catch (System.OperationCanceledException e)
            {
                // A cancelled purchase leaves the handler detached.
                Log.Info($"Booster purchase canceled, stack trace = {e.StackTrace}");
            }
        }

        private async Task ShowPopup(CasinoGuardRaidAlertPopup popup)
        {
            // Holding the view-context lock keeps other views from using it while this check runs
            // and the modal is shown. The modal goes through the child context the lock returns.
            using (var childContext = await _observableViewContext.ViewContext.Lock())
            {
                // Waiting for the lock can take time, so cancellation is checked again once the
                // lock is held.
                StopToken.ThrowIfCancellationRequested();
                
                // The raid time is re-checked after the wait, because an alert whose raid is no
                // longer in the future is pointless. For example, with NextRaidUtc at 12:00, a
                // current time of 12:05 skips the popup, and exactly 12:00 also skips it.
                if (_challengeRepository.ChallengeModel.NextRaidUtc <= _dateTimeService.UtcNow())
                {
                    Log.Info(
                        $"Alert popup skipped, raid warning at {_challengeRepository.ChallengeModel.NextRaidUtc} not relevant for current time {_dateTimeService.UtcNow()}");
                    return;
                }

                Log.Info("Showing alert popup");

                // Impressions are counted only when the popup actually opens, never when the popup
                // is skipped above.
                popup.Opened += TrackImpression;
                await childContext.ShowModal<Unit, AbstractNode>(popup, StopToken, null);
                popup.Opened -= TrackImpression;
            }
        }

        private void TrackImpression()
        {
            _analytics.TrackAlert();
        }

        protected override void OnStop()
        {
            // The null check covers a stop that arrives before OnStart created the buy presenter.
            if (_buyPresenter != null) _buyPresenter.BuyClicked -= BuyBooster;
        }

        protected override void OnDispose()
        {
        }
    }
}
