/*
 * Runs one challenge popup from asset loading to close, then completes with Unit. OnStart loads
 * the dynamic assets and creates the popup view. It picks a presenter by popup type (Intro, End,
 * otherwise Losing) and prepares rewards, SKU icons and the remaining time. It attaches bubble
 * speech, plus auto-close for Losing popups. Then it waits for the allowance monitor, locks the
 * shared view context, shows the popup modally and runs the deluxe offer if the model has one. The
 * presenter's Closing event drives the close: End popups collect rewards before the close
 * animation. WithTime must be called before OnStart reaches PreparePopup, or 0 seconds are passed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Model;
using BRITEVEX.CasinoGuard.ChallengePopup.DynamicAsset.Provider;
using BRITEVEX.CasinoGuard.ChallengePopup.Model;
using BRITEVEX.CasinoGuard.ChallengePopup.Presenter;
using BRITEVEX.CasinoGuard.ChallengePopup.Presenter.Interface;
using BRITEVEX.CasinoGuard.ChallengePopup.View;
using BRITEVEX.CasinoGuard.Command;
using BRITEVEX.CasinoGuard.DeluxeOffer.Controller;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.CasinoGuard.ChallengePopup.Controller
{
    public class CasinoGuardChallengePopupController : ControllerWithResultBase<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("CasinoGuardChallengePopupController");

        private readonly CasinoGuardChallengePopupModel _popupModel;
        private readonly ICasinoGuardAssetModelProvider _assetModelProvider;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly ICasinoGuardPopupAllowanceMonitor _popupAllowanceMonitor;
        private readonly ICommandFactory _commandFactory;
        private readonly ICasinoGuardSettings _casinoGuardSettings;
        private readonly IContextlessControllerRunner _controllerRunner;
        private readonly CasinoGuardAnalytics _analytics;

        /// <summary>
        /// Remaining challenge time handed to the presenter. It is 0 unless WithTime set it.
        /// </summary>
        private int _timeLeftSec;
        /// <summary>
        /// Null until OnStart creates it, which is why OnStop checks for null.
        /// </summary>
        private ICasinoGuardChallengePopupPresenter _presenter;
        /// <summary>
        /// Set when the shared context is locked. ShowOffer uses it as the parent of the offer's
        /// child context.
        /// </summary>
        private IViewContext _popupContext;

        public CasinoGuardChallengePopupController(
            CasinoGuardChallengePopupModel popupModel,
            ICasinoGuardAssetModelProvider assetModelProvider,
            IPresenterFactory presenterFactory,
            ICasinoGuardViewFactory viewFactory,
            IObservableViewContext observableViewContext,
            ICasinoGuardPopupAllowanceMonitor popupAllowanceMonitor,
            ICommandFactory commandFactory,
            ICasinoGuardSettings casinoGuardSettings,
            IContextlessControllerRunner controllerRunner,
            CasinoGuardAnalytics analytics)
        {
            _popupModel = popupModel;
            _assetModelProvider = assetModelProvider;
            _presenterFactory = presenterFactory;
            _viewFactory = viewFactory;
            _observableViewContext = observableViewContext;
            _popupAllowanceMonitor = popupAllowanceMonitor;
            _commandFactory = commandFactory;
            _casinoGuardSettings = casinoGuardSettings;
            _controllerRunner = controllerRunner;
            _analytics = analytics;
            _timeLeftSec = 0;
        }

        public void WithTime(int timeLeftSec)
        {
            _timeLeftSec = timeLeftSec;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Only resource errors and cancellation are caught. Any other exception still passes
        /// through finally, so Complete runs, and then escapes this async void method.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                Log.Info($"Get dynamic assets for {_popupModel.PopupType} popup");
                CasinoGuardAssetModel assetModel = await _assetModelProvider.Provide(_popupModel.AssetId, StopToken);

                Log.Info($"Create {_popupModel.PopupType} popup");
                var popup = await _viewFactory.LoadAndCreate<CasinoGuardChallengePopup>(
                    "casino_guard_challenge", StopToken);
                // The popup view is disposed after the modal and the deluxe offer finish, or as
                // soon as an exception leaves the block.
                using (popup)
                {
                    Log.Info($"Prepare {_popupModel.PopupType} popup");
                    _presenter = CreatePresenter(popup, assetModel);
                    _presenter.Closing += OnPopupClosing;
                    // Rewards whose SkuId is 0 are left out, so only rewards with a SKU get a
                    // stash icon.
                    var skuIcons = await _commandFactory
                        .Get<CasinoGuardGetSkuIconsListCommand>().CreateStashIcons(
                            "casino_guard_challenge", _popupModel.Rewards
                                .Where(r => r.SkuId != 0).ToArray(), StopToken);
                    await _presenter.PreparePopup(_popupModel.Rewards, skuIcons, _timeLeftSec, StopToken);

                    // Only Losing popups close themselves after the configured number of seconds.
                    if (_popupModel.PopupType == CasinoGuardChallengePopupType.Losing)
                    {
                        _presenterFactory
                            .CreateWithParam<CasinoGuardAutoClosePresenter, ICasinoGuardAutoCloseablePopup,
                                CasinoGuardAutoCloseParameters>(popup,
                                new CasinoGuardAutoCloseParameters(_casinoGuardSettings.AutoCloseLosingPopupTimeSec));
                    }

                    // The setting is in seconds and the presenter takes milliseconds; a setting of
                    // 4 becomes 4000.
                    _presenterFactory
                        .CreateWithParam<CasinoGuardBubbleSpeechPresenter, ICasinoGuardBubbleSpeechView,
                            CasinoGuardBubbleSpeechParameters>(popup,
                            new CasinoGuardBubbleSpeechParameters(
                                _casinoGuardSettings.AutoSwitchBubbleSpeechTimeSec * 1000));

                    // Allowance is awaited before the view context is locked, so this wait does
                    // not hold the context.
                    await _popupAllowanceMonitor.WaitShowingAllowance(StopToken);

                    Log.Info($"Show {_popupModel.PopupType} popup");
                    // The locked context is disposed when the using block ends, after both the
                    // modal and the offer.
                    var context = await _observableViewContext.ViewContext.Lock(StopToken);
                    using (_popupContext = context)
                    {
                        // Re-checks cancellation because the lock may be granted after a stop.
                        StopToken.ThrowIfCancellationRequested();
                        // The handler is attached only while ShowModal runs, so later Opened
                        // events are not tracked.
                        popup.Opened += TrackImpression;
                        await _popupContext.ShowModal(popup, StopToken);
                        popup.Opened -= TrackImpression;
                        // The offer runs after the modal returns but while the locked context is
                        // still held.
                        await ShowOffer();
                    }
                }
            }
            catch (CasinoGuardResourceException e)
            {
                Log.Error(e.Message);
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Showing {_popupModel.PopupType} popup canceled, stack trace = {e.StackTrace}");
            }
            finally
            {
                // Completion happens on success, cancellation and every other exit alike.
                Complete(Unit.Nothing);
            }
        }

        private void TrackImpression()
        {
            // Intro popups record no impression.
            if (_popupModel.PopupType == CasinoGuardChallengePopupType.End
                || _popupModel.PopupType == CasinoGuardChallengePopupType.Losing)
            {
                _analytics.TrackEndPopup();
            }
        }

        /// <summary>
        /// Detaching Closing stops close requests that arrive after stop from collecting rewards or
        /// animating.
        /// </summary>
        protected override void OnStop()
        {
            if (_presenter != null)
            {
                _presenter.Closing -= OnPopupClosing;
            }
        }

        protected override void OnDispose()
        {
        }

        private ICasinoGuardChallengePopupPresenter CreatePresenter(
            CasinoGuardChallengePopup popup, CasinoGuardAssetModel assetModel)
        {
            // Any type other than Intro and End falls through to the Losing presenter.
            if (_popupModel.PopupType == CasinoGuardChallengePopupType.Intro)
            {
                return _presenterFactory
                    .CreateWithParam<CasinoGuardIntroPopupPresenter, ICasinoGuardIntroPopup,
                        CasinoGuardAssetModel>(popup, assetModel);
            }

            if (_popupModel.PopupType == CasinoGuardChallengePopupType.End)
            {
                return _presenterFactory
                    .CreateWithParam<CasinoGuardCompletePopupPresenter, ICasinoGuardCompletePopup,
                        CasinoGuardAssetModel>(popup, assetModel);
            }

            return _presenterFactory
                .CreateWithParam<CasinoGuardLosingPopupPresenter, ICasinoGuardLosingPopup,
                    CasinoGuardAssetModel>(popup, assetModel);
        }

        /// <summary>
        /// Event handlers are async void, so only cancellation is caught here, and other exceptions
        /// escape. Touches are disabled before any await, which keeps further input out while the
        /// close is in progress.
        /// </summary>
        private async void OnPopupClosing()
        {
            try
            {
                Log.Info($"Closing {_popupModel.PopupType} popup");
                _presenter.DisableTouches();

                // For End popups, rewards are collected before the close animation starts.
                if (_popupModel.PopupType == CasinoGuardChallengePopupType.End)
                {
                    await Collect();
                }

                await _presenter.ClosePopup();
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Closing {_popupModel.PopupType} popup canceled, stack trace = {e.StackTrace}");
            }
        }

        private async Task ShowOffer()
        {
            if (_popupModel.HasDeluxeOffer)
            {
                // The child context takes StopToken and is disposed once the offer controller
                // returns.
                using (IViewContext offerContext = _popupContext.CreateChild(StopToken))
                {
                    // Hands the child context to the offer controller through its SetViewContext.
                    await _controllerRunner
                        .RunUnsafe<CasinoGuardDeluxeOfferController, CasinoGuardDeluxeOfferModel, Unit>(
                            this, _popupModel.DeluxeOfferModel,
                            c => c.SetViewContext(offerContext));
                }
            }
        }

        private async Task Collect()
        {
            // Bound to StopToken, so a stop cancels collection; OnPopupClosing then logs it.
            await _commandFactory.Get<CasinoGuardCollectRewardsCommand>().Execute(_popupModel.Rewards, StopToken);
        }
    }
}
