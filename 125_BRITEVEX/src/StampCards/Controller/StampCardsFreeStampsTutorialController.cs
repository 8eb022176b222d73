/*
 * Runs the free stamps tutorial as a child controller that completes with a bool. Startup is one
 * chained pipeline: check whether free stamps are owed, cover the screen with an overlay, grant
 * the stamps and re-fetch the card. Only when the card's counts match the expected tutorial state
 * does it load assets, create the popup and hook its Opened event, then hide the overlay and show
 * the popup. When the popup opens it plays an animation chosen by the payment page type and closes
 * itself, and a completed popup result passes the refreshed card to OnTutorialShown.
 */
using JetBrains.Annotations;
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.StampCards.Api;
using BRITEVEX.StampCards.Command;
using BRITEVEX.StampCards.Model;
using BRITEVEX.StampCards.Services;
using BRITEVEX.StampCards.View;
using XLog;
using Observable = SF.Common.Observable;

namespace BRITEVEX.StampCards.Controller
{
    public class StampCardsFreeStampsTutorialController : ControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StampCardsFreeStampsTutorialController");

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly IStampCardsService _stampCardsService;

        private readonly PaymentPageType _paymentPageType;
        /// <summary>
        /// Starts as the card from the parameters and is replaced by RefreshStampCard after the
        /// reward, so OnTutorialShown receives the post-reward card.
        /// </summary>
        private StampCardModel _stampCard;
        private StampCardFreeStampsTutorialView _popup;
        /// <summary>
        /// Held from ShowOverlay until HideOverlay; OnStop disposes it as well, so the overlay is
        /// also released when the controller stops.
        /// </summary>
        private IDisposable _overlayToken;

        /// <summary>
        /// Starts as a no-op, so the Invoke in ProcessPopupResult has a handler even when the
        /// caller assigns none.
        /// </summary>
        public Action<StampCardModel> OnTutorialShown = model => { };

        private bool IsPopupCreated => _popup != null;

        public StampCardsFreeStampsTutorialController(
            StampCardsFreeStampsTutorialControllerParameters controllerParameters,
            IRemoteAssetsHandler assetsHandler,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IStampCardsService stampCardsService)
        {
            _stampCard = controllerParameters.CardModel;
            _paymentPageType = controllerParameters.PaymentPageType;
            
            _assetsHandler = assetsHandler;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
            _commandFactory = commandFactory;
            _stampCardsService = stampCardsService;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // ThenIfTrue and ThenIf gate each stage on the previous stage's result, as the
            // predicates show; ShowOverlay, RewardFreeStamps and RefreshStampCard run in turn, and
            // the card count check is combined with the refresh result before assets are
            // requested. The HideOverlay stage ignores whether popup data was set.
            var result = await Observable.FromAsync(NeedRewardFreeStamps)
                .ThenIfTrue(ShowOverlay, false, StopToken)
                .ThenIfTrue(RewardFreeStamps, false, StopToken)
                .ThenIfTrue(RefreshStampCard, false, StopToken)
                .ThenIf(isStampCardRefreshed => isStampCardRefreshed && StampQuantitiesMatchTutorial(), RequestAssets, false, StopToken)
                .ThenIf(AssetsLoaded, CreatePopup, null, StopToken)
                .ThenIf(PopupCreated, TrySetPopupData, false, StopToken)
                .Then(isPopupDataSet => HideOverlay(), StopToken)
                .ThenIf(isOverlayHidden => isOverlayHidden && IsPopupCreated, ShowPopup, new OperationResult<Unit>(), StopToken)
                .Then(ProcessPopupResult, StopToken);
            
            // The pipeline's final bool, produced by ProcessPopupResult, becomes this controller's
            // result.
            Complete(result);
        }

        protected override void OnStop()
        {
            // The popup exists only when CreatePopup succeeded; the handler is detached before
            // disposal because the popup may never have opened.
            if (_popup != null)
            {
                _popup.Opened -= OnPopupOpened;
                _popup.Dispose();
            }

            _overlayToken.DisposeIfNotNull();
            _overlayToken = null;
        }

        protected override void OnDispose(){}
        
        private Task<bool> NeedRewardFreeStamps()
        {
            // Without a card there is nothing to reward, so false is returned without running the
            // command.
            if (_stampCard == null)
            {
                return Task.FromResult(false);
            }
            
            return _commandFactory.Get<StampCardFreeStampsNeedRewardCommand>().Execute(_stampCard);
        }

        private Task<bool> ShowOverlay()
        {
            _overlayToken = _overlayFactory.Show(ViewContext);
            return Task.FromResult(true);
        }

        private Task<bool> HideOverlay()
        {
            // Always reports true, so the show stage depends only on whether the popup was
            // created.
            _overlayToken.DisposeIfNotNull();
            return Task.FromResult(true);
        }
        
        private Task<bool> RewardFreeStamps()
        {
            return _commandFactory.Get<StampCardFreeStampsRewardCommand>().Execute();
        }

        private async Task<bool> RefreshStampCard()
        {
            // Re-fetches after the reward so the count check sees the granted stamps.
            _stampCard = await _stampCardsService.GetActiveStampCard(ViewContext, StopToken);
            
            return _stampCard != null;
        }

        private bool StampQuantitiesMatchTutorial()
        {
            // Example: a card with 3 current stamps, 3 of them regular and 1 remaining, passes; 3
            // current with only 2 regular fails, and no assets are requested.
            return _stampCard.CurrentStampsQuantity == 3 &&
                   _stampCard.GetStampsQuantityByType(StampType.Regular) == 3 &&
                   _stampCard.RemainingStampsQuantity == 1;
        }

        private Task<bool> RequestAssets()
        {
            return _assetsHandler.RequestAndWait("stamp_card_free_stamps_tutorial", StopToken);
        }

        private bool AssetsLoaded(bool assetsLoaded)
        {
            if (!assetsLoaded)
            {
                Log.Error("Can't load assets for free stamps tutorial popup");
            }
            return assetsLoaded;
        }

        private Task<StampCardFreeStampsTutorialView> CreatePopup()
        {
            Log.Info("Creating free stamps tutorial popup...");

            return _uiFactory.CreateAndInitializeAsync<StampCardFreeStampsTutorialView>(StopToken);
        }

        /// <summary>
        /// Stores the result even when it is null, so IsPopupCreated and OnStop reflect what
        /// CreatePopup produced.
        /// </summary>
        private bool PopupCreated(StampCardFreeStampsTutorialView popup)
        {
            _popup = popup;
            return IsPopupCreated;
        }

        private Task<bool> TrySetPopupData()
        {
            // Only subscribes here; the animation and the close happen later in OnPopupOpened,
            // once the view raises Opened.
            _popup.Opened += OnPopupOpened;

            return Task.FromResult(true);
        }

        private async void OnPopupOpened()
        {
            // Detached first so the animation runs only once per popup, even if Opened fires
            // again.
            _popup.Opened -= OnPopupOpened;

            // Page types other than these two play no animation, and the popup closes at once.
            switch (_paymentPageType)
            {
                case PaymentPageType.MainPaymentPage:
                    await _popup.PlayPaymentPageAnimation();
                    break;
                
                case PaymentPageType.PersonalOffer:
                    await _popup.PlayPersonalOfferAnimation();
                    break;
            }
            
            // Closes the popup after the animation, with no value to return.
            _popup.DoClose(Unit.Nothing);
        }

        private Task<OperationResult<Unit>> ShowPopup()
        {
            Log.Info("Showing free stamps tutorial popup...");
            
            return ViewContext.Show(_popup, StopToken);
        }

        private async Task<bool> ProcessPopupResult(OperationResult<Unit> result)
        {
            // A popup result that did not complete gives false without notifying the caller.
            if (!result.IsCompleted)
            {
                return false;
            }

            // Runs the callback with the refreshed card under CancellationToken.None, so StopToken
            // does not cancel it; the alive check afterwards covers a stop during the callback.
            await Core.Utils.TaskUtils.Run(() => OnTutorialShown.Invoke(_stampCard), CancellationToken.None);

            if (!IsControllerAlive)
            {
                return false;
            }

            return true;
        }
    }
}
