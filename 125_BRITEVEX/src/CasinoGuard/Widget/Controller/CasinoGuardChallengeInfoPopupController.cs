/*
 * Shows the challenge info popup modally and ends when the popup closes or the challenge timer
 * expires. OnStart hooks timer expiry, locks the shared view context, shows an overlay and runs
 * ShowInfoPopup. ShowInfoPopup loads the popup, wires the info, raid alert timer, reward icon and
 * booster purchase presenters, then awaits the modal. The info button opens the info page
 * controller as a child, and a successful booster purchase closes the popup. The finally block in
 * OnStart calls Complete on every exit path, and OnStop unhooks whatever handlers were attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Booster.Command;
using BRITEVEX.CasinoGuard.Booster.Presenter;
using BRITEVEX.CasinoGuard.Booster.Presenter.Interface;
using BRITEVEX.CasinoGuard.Command;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Timer.View;
using BRITEVEX.CasinoGuard.Timer.View.Interface;
using BRITEVEX.CasinoGuard.Widget.Presenter;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.CasinoGuard.Widget.View;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Presenters.Presenter;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using PaymentPageTemplate.API.Model;
using XLog;

namespace BRITEVEX.CasinoGuard.Widget.Controller
{
    public class CasinoGuardChallengeInfoPopupController : ControllerWithResultBase<Monosyne.Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardChallengeInfoPopupController");

        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly CasinoGuardChallengeRepository _challengeRepository;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly ICasinoGuardTimeService _timeService;
        private readonly IContextlessControllerRunner _contextlessControllerRunner;
        private readonly IOverlayFactory _overlayFactory;
        private readonly CasinoGuardAnalytics _analytics;
        private readonly ICasinoGuardSettings _guardSettings;

        /// <summary>
        /// These fields are set during ShowInfoPopup and read by the click and expiry handlers;
        /// they stay null if start ends before the popup is built, which is why OnStop and
        /// OnChallengeTimerExpired check for null.
        /// </summary>
        private CasinoGuardInfoPopupPresenter _popupPresenter;
        private PaymentPageTemplateOptionModel _boosterPaymentOption;
        private CasinoGuardBuyBoosterPresenter _buyPresenter;

        public CasinoGuardChallengeInfoPopupController(CasinoGuardChallengeRepository challengeRepository,
            ICasinoGuardViewFactory viewFactory,
            IObservableViewContext observableViewContext,
            IPresenterFactory presenterFactory,
            ICommandFactory commandFactory,
            ICasinoGuardTimeService timeService,
            IContextlessControllerRunner contextlessControllerRunner,
            IOverlayFactory overlayFactory,
            CasinoGuardAnalytics analytics, 
            ICasinoGuardSettings guardSettings)
        {
            _challengeRepository = challengeRepository;
            _presenterFactory = presenterFactory;
            _commandFactory = commandFactory;
            _timeService = timeService;
            _contextlessControllerRunner = contextlessControllerRunner;
            _overlayFactory = overlayFactory;
            _analytics = analytics;
            _guardSettings = guardSettings;
            _viewFactory = viewFactory;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
            // do nothing
        }

        protected override async void OnStart()
        {
            try
            {
                // Expiry is hooked before the context check, and OnStop unhooks it whether or not
                // the popup was shown.
                _timeService.ChallengeTimerExpired += OnChallengeTimerExpired;

                // Without a showable context the controller logs and returns, and the finally
                // block still completes it with Nothing.
                if (_observableViewContext.CanViewContextShow == false)
                {
                    Log.Error("Can't show challenge info popup no active context");
                    return;
                }

                // The view context stays locked for the whole popup lifetime and is released by
                // the using block; the token is checked again after the lock await, so a stop
                // during locking ends the start here.
                using (IViewContext viewContext = await _observableViewContext.ViewContext.Lock(StopToken))
                {
                    StopToken.ThrowIfCancellationRequested();
                    // The overlay shown on the locked context stays up until ShowInfoPopup returns
                    // or throws.
                    using (_overlayFactory.Show(viewContext))
                    {
                        await ShowInfoPopup(viewContext);
                    }
                }
            }
            catch (CasinoGuardResourceException e)
            {
                // A CasinoGuardResourceException is logged as an error rather than rethrown.
                Log.Error(e.Message);
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Creation of challenge info popup canceled, stack trace = {e.StackTrace}");
            }
            finally
            {
                Complete(Monosyne.Unit.Nothing);
            }
        }
        
        private async Task ShowInfoPopup(IViewContext viewContext)
        {
            Log.Info("Create challenge info popup");
            // Loaded under StopToken, so a cancelled load that throws OperationCanceledException
            // is caught and logged by OnStart.
            CasinoGuardChallengeInfoPopup popup =
                await _viewFactory.LoadAndCreate<CasinoGuardChallengeInfoPopup>("casino_guard_info_popup", StopToken);

            // The popup is disposed when this block ends, either after the modal returns or on any
            // exception.
            using (popup)
            {
                _popupPresenter = _presenterFactory.CreateWithParam<CasinoGuardInfoPopupPresenter, ICasinoGuardInfoPopup, CasinoGuardChallengeModel>(popup, _challengeRepository.ChallengeModel);
                _popupPresenter.InfoBtnClicked += OnInfoBtnClicked;

                if (_guardSettings.InnerCircleIndicationEnabled)
                {
                    _popupPresenter.ShowInnerCircle();
                }
                
                // The raid alert timer presenter is created on the popup and enabled at once; no
                // reference to it is kept.
                _presenterFactory.Create<CasinoGuardRaidAlertTimerPresenter, ICasinoGuardRaidAlertTimerView>(popup).Enable();

                // Rewards with SkuId 0 are left out, so the coin reward read by GetCoins gets no
                // stash icon; only the remaining SKUs are turned into icons.
                List<AbstractNode> icons = await _commandFactory.Get<CasinoGuardGetSkuIconsListCommand>()
                    .CreateStashIcons("casino_guard_info_popup",
                        _challengeRepository.ChallengeModel.Rewards.Where(r => (ulong) r.SkuId != 0).ToArray(), StopToken);
                _popupPresenter.AddRewardIcons(icons);

                // The booster payment option is fetched before the buy presenter is created and
                // kept in a field, because BuyBooster later passes the same option to the purchase
                // command.
                _boosterPaymentOption = await _commandFactory.Get<CasinoGuardBuyBoosterCommand>()
                    .GetBoosterPaymentOption(StopToken);

                _buyPresenter =
                    _presenterFactory
                        .CreateWithParam<CasinoGuardBuyBoosterPresenter, ICasinoGuardBuyBoosterView,
                            CasinoGuardBuyBoosterPresenterParams>(popup,
                            new CasinoGuardBuyBoosterPresenterParams(_boosterPaymentOption, _challengeRepository));
                _buyPresenter.BuyClicked += BuyBooster;

                Log.Info("Show challenge info popup");
                // Opened is hooked before ShowModal so the impression is tracked when the modal
                // opens, and it is unhooked once the modal's await returns.
                popup.Opened += TrackImpressionSuccess;
                await viewContext.ShowModal<Monosyne.Unit, AbstractNode>(popup,
                    StopToken);
                popup.Opened -= TrackImpressionSuccess;
                Log.Info("Info challenge popup closed");
            }
        }

        private void TrackImpressionSuccess()
        {
            _analytics.TrackArena();
        }

        private async void BuyBooster()
        {
            // The handler unhooks itself first, so further clicks are ignored while a purchase is
            // in progress.
            _buyPresenter.BuyClicked -= BuyBooster;
            try
            {
               _analytics.TrackBoosterInArenaClicked();

                bool wasBought = await _commandFactory.Get<CasinoGuardBuyBoosterCommand>().BuyBooster(_challengeRepository,
                    _boosterPaymentOption, TransactionSourceType.CG_IN_POPUP,
                    _observableViewContext.ViewContext, StopToken);
                // A successful purchase closes the popup and leaves the handler unhooked; a
                // purchase that returns false hooks it again, so the buy button responds again.
                if (wasBought)
                {
                    _popupPresenter.ClosePopup();
                    return;
                }

                _buyPresenter.BuyClicked += BuyBooster;
            }
            catch (OperationCanceledException e)
            {
                // A cancelled purchase is only logged, and the buy handler stays unhooked.
                Log.Info($"Booster purchase canceled, stack trace = {e.StackTrace}");
            }
        }

        protected override void OnStop()
        {
            _timeService.ChallengeTimerExpired -= OnChallengeTimerExpired;
            if (_popupPresenter != null)
            {
                _popupPresenter.InfoBtnClicked -= OnInfoBtnClicked;
            }

            if (_buyPresenter != null)
            {
                _buyPresenter.BuyClicked -= BuyBooster;
            }
        }

        protected override void OnDispose()
        {
            // do nothing
        }
        
        private void OnChallengeTimerExpired()
        {
            Log.Info("Challenge timer expired");
            if (_popupPresenter != null)
            {
                 _popupPresenter.ClosePopup();
            }
            // The controller completes here without waiting for ShowInfoPopup to unwind.
            Complete(Monosyne.Unit.Nothing);
        }

        private async void OnInfoBtnClicked()
        {
            try
            {
                _analytics.TrackInfoButtonClicked();
                // The info page controller runs with this controller as its parent and with
                // StopToken; a cancellation is only logged.
                await _contextlessControllerRunner.RunUnsafe<CasinoGuardInfoPagePopupController, Monosyne.Unit>(this, null, null, StopToken);
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Show info page popup interrupted, stack trace = {e.StackTrace}");
            }
        }
    }
}
