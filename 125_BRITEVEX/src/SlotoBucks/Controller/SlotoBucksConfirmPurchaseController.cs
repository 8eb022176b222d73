/*
 * Asks the user to confirm a purchase with the optional currency and completes with a
 * PurchaseForOptionalCurrencyResult. The DTO set beforehand decides whether a dialog is shown at
 * all: only when its currency is SlotoBucks and its cost fits the balance. Otherwise the result is
 * declined without any UI. ShowConfirmationDialog loads the dialog assets, starts fetching
 * info-page assets, shows ConfirmationDialogView, and maps load failures, a dead controller or an
 * incomplete popup to Cancelled. While the popup is up, its events publish open, choice and
 * info-page messages on the event bus; OnDispose detaches them and disposes the popup.
 */
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SlotoBucks.Contracts;
using BRITEVEX.SlotoBucks.View;
using System.Threading.Tasks;
using XLog;
namespace BRITEVEX.SlotoBucks.Controller
{
    public class SlotoBucksConfirmPurchaseController : UIControllerWithResultBase<PurchaseForOptionalCurrencyResult>
    {
        private const CurrencyId SlotoBucksCurrency = CurrencyId.SlotoBucks;
        private const string ConfirmationDialogPopupAssetTag = "sloto_bucks_confirmation_dialog";
        private const string InfoPageAssetTag = "sloto_bucks_info_page";
        
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IEventBusPublisher _eventBusPublisher;
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoBucksConfirmPurchaseController");
        
        private PurchaseForOptionalCurrencyDto _purchaseForOptionalCurrencyDto;
        private ConfirmationDialogView _popup;
        
        public SlotoBucksConfirmPurchaseController(IUIFactory uiFactory, IOverlayFactory overlayFactory, 
                                                   ISecondCurrencyBalanceService balanceService, IRemoteAssetsHandler remoteAssetsHandler,
                                                   IEventBusPublisher eventBusPublisher) 
            : base(uiFactory, overlayFactory)
        {
            _balanceService = balanceService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>
        /// Read fresh on each access, so the cost check and the dialog both use the current
        /// balance.
        /// </summary>
        private double GetBalance => _balanceService.GetCurrencyBalance(CurrencyId.SlotoBucks);

        /// <summary>
        /// Must be called before start; a null DTO leads to a declined result with nothing shown.
        /// </summary>
        public void SetPurchaseForOptionalCurrencyDto(PurchaseForOptionalCurrencyDto dto)
        {
            _purchaseForOptionalCurrencyDto = dto;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // Declined is the default for a null DTO, another currency id, or a cost above the
            // balance. For example, cost 120 with balance 100 skips the dialog and completes with
            // Accepted false, Cancelled false.
            var result = ConfirmationDialogResult.Declined;
            
            if (_purchaseForOptionalCurrencyDto != null)
            {
                if (_purchaseForOptionalCurrencyDto.currencyId == (int)SlotoBucksCurrency &&
                    _purchaseForOptionalCurrencyDto.cost <= GetBalance)
                {
                    result = await ShowConfirmationDialog();
                }
            }

            var isAccepted = result == ConfirmationDialogResult.Accepted;
            var isCancelled = result == ConfirmationDialogResult.Cancelled;

            // The two flags are never both true. Cancelled gives Accepted false and Cancelled
            // true, Accepted gives true and false, and Declined gives false and false.
            var purchaseResult = !isCancelled
                                     ? new PurchaseForOptionalCurrencyResult
                                       {
                                           Accepted = isAccepted,
                                           Cancelled = false
                                       }
                                     : new PurchaseForOptionalCurrencyResult
                                       {
                                           Accepted = false,
                                           Cancelled = true
                                       };
            
            Complete(purchaseResult);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // The popup is kept after showing, so its handlers are detached and it is disposed
            // here rather than when the dialog closes.
            if (_popup != null)
            {
                _popup.InfoButtonClicked -= OnInfoButtonClicked;
                _popup.Opened -= OnConfirmOpened;
                _popup.Closed -= OnConfirmClosed;
                _popup.Dispose();
            }
        }

        private async Task<ConfirmationDialogResult> ShowConfirmationDialog()
        {
            // A failure here maps to Cancelled, not Declined, so the caller can tell that no
            // choice was made.
            if (!await LoadResources(ConfirmationDialogPopupAssetTag) || !IsControllerAlive)
            {
                Log.Error("Confirmation Dialog resource failed to load or controller has died.");
                return ConfirmationDialogResult.Cancelled;
            }
            
            // Info-page assets are requested without waiting, so they can load while the dialog is
            // open. OnInfoButtonClicked still waits on the same tag before using them.
            _remoteAssetsHandler.RequestResources(InfoPageAssetTag);

            _popup = await UIFactory.CreateAndInitializeAsync<ConfirmationDialogView>(StopToken);
            
            if (!IsControllerAlive || _popup == null)
            {
                _popup?.Dispose();
                return ConfirmationDialogResult.Cancelled;;
            }
            
            // The dialog receives the current balance and the DTO's cost.
            _popup.WithData(GetBalance, _purchaseForOptionalCurrencyDto.cost);
            _popup.InfoButtonClicked += OnInfoButtonClicked;
            _popup.Opened += OnConfirmOpened;
            _popup.Closed += OnConfirmClosed;
            
            Log.Info("Confirmation Dialog will be shown.");
            var result = await this.ShowPopup(_popup, null, ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());

            // A dead controller or a popup result that did not complete both map to Cancelled.
            if (!IsControllerAlive || !result.IsCompleted)
            {
                return ConfirmationDialogResult.Cancelled;
            }
            
            return result.Result;
        }

        private async void OnInfoButtonClicked()
        {
            // Waits for the info-page assets, which are usually already in flight from the request
            // made before the popup.
            if (!await LoadResources(InfoPageAssetTag) || !IsControllerAlive)
            {
                Log.Error("InfoPage resource failed to load or controller has died.");
                return;
            }
            
            Log.Info("InfoPage will be shown.");
            // Asks the event bus to show the info pages in this controller's view context, marked
            // as opened from the confirmation popup. The request is tied to DisposeToken rather
            // than StopToken.
            await _eventBusPublisher.PublishRequestWithoutResponseSafe("BRITEVEX.SlotoBucks",
                                                                       "ShowInfoPages",
                                                                       new ShowInfoPagesArg
                                                                       {
                                                                           ViewContextId = ViewContext.Id,
                                                                           OpenedFrom = "ConfirmationPopup"
                                                                       },
                                                                       DisposeToken);
        }
        
        private void OnConfirmOpened()
        {
            _eventBusPublisher.PublishSimple("BRITEVEX.SlotoBucks", "ConfirmSlotoBucksPopupWasOpened");
        }
        
        private void OnConfirmClosed(Core.OperationResult<ConfirmationDialogResult> result)
        {
            // A cancelled operation or a Cancelled result gives "none", Accepted gives
            // "sloto_bucks", and any other result, such as Declined, gives "coins".
            string choice = result.IsCancelled || result.Result == ConfirmationDialogResult.Cancelled
                                ? "none"
                                : result.Result == ConfirmationDialogResult.Accepted
                                    ? "sloto_bucks"
                                    : "coins";

            ((IEventBusSerializablePublisher)_eventBusPublisher).SerializeAndPublish("BRITEVEX.SlotoBucks", "UserMadeChoiceOnSlotoBucksConfirmPopup",
                                                                                     new UserChoiceOnConfirmPopupDto {choice = choice});
        }

        /// <summary>
        /// Shared by the dialog and info-page paths. False means the assets did not load, and the
        /// wait is cancelled with StopToken.
        /// </summary>
        private Task<bool> LoadResources(string assetTag)
        {
            return _remoteAssetsHandler.RequestAndWait(assetTag, StopToken);
        }
    }
}
