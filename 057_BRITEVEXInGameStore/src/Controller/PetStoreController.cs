/*
 * Runs the pet shop on top of StoreControllerBase, paying in green gems. After the base builds the
 * store model, it adds child controllers for loot boxes, prices, page info and gems offers, then
 * looks for a pending loot box to restore. The popup it creates sends "continue" and "restore"
 * actions back here. After a purchase, SuccessPurchase refreshes the model and balance, gets the
 * box guid, lets the gems offer apply, opens the box, asks the pet book for duplicates over the
 * event bus and hands the merged contents to the popup. After each await the controller checks
 * IsControllerAlive, and most failed steps end in a contact-support popup.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Utils;
using Monosyne;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.EventBusExtensions.Params;
using ContentSystem.Scenes;
using EventBus;
using EventBus.Extensions;
using EventBus.Request.Publish;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using XLog;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Api.EventBus.PetStore;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model.GemsOffer;
using BRITEVEX.InGameStore.Model.PetStore;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.PetStore;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextResources;

namespace BRITEVEX.InGameStore.Controller
{
    public class PetStoreController : StoreControllerBase
    {
        private readonly UIFactory _uiFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly GenericCommandProxy _commandProxy;

        private InGameLootBoxController _lootBoxController;
        private AvailablePriceCalculatorController _availablePriceCalculatorController;
        /// <summary>
        /// Pending box found by TryPurchaseRestoring; while non-null, a newly created popup offers
        /// a restore action and SuccessPurchase passes it to GetLootBoxGuid, and RestorePurchase
        /// clears it after a successful restore.
        /// </summary>
        private LootBoxInfoDto _restorePurchaseLootBox;
        /// <summary>
        /// Created lazily by GetPaymentFlowViewContext and then reused for both purchase overlays
        /// and the gems offer.
        /// </summary>
        private IViewContext _paymentFlowViewContext;
        private AvailablePagesInfoProviderController _availablePagesInfoProviderController;
        private GemsOfferController _gemsOfferController;

        /// <summary>
        /// The base gets pet-store versions of the purchase-type converter and the model builder,
        /// plus a logger named after this controller.
        /// </summary>
        public PetStoreController(IEventBusService eventBusService, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, ISecondCurrencyBalanceService balanceService, IPaymentPageTemplateService paymentPageTemplateService, IPaymentFlow paymentFlow, PetStoreAnalytics storeAnalytics, ControllerFactory controllerContext, UIFactory uiFactory, IObservableViewContext observableViewContext, GenericCommandProxy commandProxy)
            : base(eventBusService, overlayFactory, assetsHandler, balanceService, paymentPageTemplateService, paymentFlow, storeAnalytics, new PetStoreTransactionSourceByPurchaseTypeConverter(), new PetStoreModelBuilder(), XLog.LogManager.Default.GetLogger("PetStoreController"), controllerContext)
        {
            _uiFactory = uiFactory;
            _observableViewContext = observableViewContext;
            _commandProxy = commandProxy;
        }

        protected override CurrencyId GetCurrentCurrency()
        {
            return CurrencyId.GreenGems;
        }

        protected override async Task InitStoreModel()
        {
            await base.InitStoreModel();

            // When the base leaves no model, this returns before any child controller is added, so
            // the child controller fields stay null and no restore check runs.
            if (_storeModel == null)
            {
                Log.Error(LogCategory.Feature, "PetStore - storeModel is null");
                await ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                return;
            }

            _lootBoxController = AddController<InGameLootBoxController>();
            _lootBoxController.WithData("happyPaws");

            _availablePriceCalculatorController = AddController<AvailablePriceCalculatorController>();
            // The price calculator is given the same green gems currency that GetCurrentCurrency
            // reports.
            _availablePriceCalculatorController.WithData(_storeModel, GetCurrentCurrency(), notifyEveryUpdate: false);

            _availablePagesInfoProviderController = AddController<AvailablePagesInfoProviderController>();

            _gemsOfferController = AddController<GemsOfferController>();

            // Not awaited, so InitStoreModel can finish before the pending box is known.
            TryPurchaseRestoring();
        }

        /// <summary>
        /// The box is stored before the pet book open event is published, so a popup created in
        /// response already sees the pending box and gets the restore action.
        /// </summary>
        private async void TryPurchaseRestoring()
        {
            var lootBoxInfoDto = await _lootBoxController.GetLootBox();
            if (lootBoxInfoDto != null)
            {
                _restorePurchaseLootBox = lootBoxInfoDto;
                _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBookAndPetStore");
            }
        }

        protected override void ShowInGameStore()
        {
            (StoreModelBuilder as PetStoreModelBuilder).UpdateButtonsParams(_storeModel);
            SetViewContext(_observableViewContext.ViewContext);
            base.ShowInGameStore();
        }

        protected override PaymentPageType[] GetPaymentPageTypes()
        {
            return new[] { PaymentPageType.Pets_Shop_Happy_Paws };
        }

        protected override async Task<StorePopupBase> CreateStorePopup()
        {
            PetStorePopup storePopupBase = _uiFactory.Create<PetStorePopup>();

            // This error popup call is not awaited, and the method returns null at once.
            if (storePopupBase == null)
            {
                Log.Error(LogCategory.Feature, "Can not load PetStorePopup resources.");
                ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                return null;
            }

            storePopupBase.OnContinue += PurchaseContinue;
            // Decided once, when the popup is built; a pending box found later is not offered by
            // this popup.
            storePopupBase.PurchaseRestoringAction = _restorePurchaseLootBox == null ? (Action)null : RestorePurchase;
            // On close, the continue handler is removed and the close event carries whether a
            // purchase succeeded during this session.
            storePopupBase.Closed += (OperationResult<Unit> result) =>
            {
                storePopupBase.OnContinue -= PurchaseContinue;
                _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", _wasSuccessfulPurchase);
            };

            await _availablePagesInfoProviderController.SetStorePopup(storePopupBase);
            return storePopupBase;
        }

        /// <summary>
        /// Maps the pending box type to a purchase type through the popup; a negative value means
        /// the popup has no matching type, and nothing else happens.
        /// </summary>
        private async void RestorePurchase()
        {
            var petStorePopup = _storePopup as PetStorePopup;
            if (petStorePopup != null && _restorePurchaseLootBox != null)
            {
                var purchaseType = petStorePopup.GetPurchaseTypeBoxType(_restorePurchaseLootBox.Type);
                if (purchaseType < 0)
                {
                    Log.Error(LogCategory.Feature, $"Can not restore buying bundle. _restorePurchaseLootBox.type:{_restorePurchaseLootBox.Type}");
                    return;
                }

                // Set before the purchase runs, so the close event reports success even if a later
                // step of SuccessPurchase fails.
                _wasSuccessfulPurchase = true;

                await SuccessPurchase(purchaseType);
                if (!IsControllerAlive) { return; }

                // Cleared only after SuccessPurchase, because SuccessPurchase reads the pending
                // box to get its guid.
                _restorePurchaseLootBox = null;
                StoreModelBuilder.UpdateAfterPurchase(_storeModel, purchaseType);

                _storePopup?.FinishBuying(purchaseType);
                _storePopup?.UpdateState(_storeModel);
            }
            else
            {
                Log.Error(LogCategory.Feature, $"Can not restore buying bundle. PetStorePopup:{petStorePopup} _restorePurchaseLootBox:{_restorePurchaseLootBox}");
            }
        }

        /// <summary>
        /// Recomputes the button parameters, then moves the popup on to the next purchase.
        /// </summary>
        private void PurchaseContinue()
        {
            (StoreModelBuilder as PetStoreModelBuilder).UpdateButtonsParams(_storeModel);
            (_storePopup as PetStorePopup).NextPurchase(_storeModel);
        }

        protected override async Task SuccessPurchase(Int32 purchaseType)
        {
            string lootBoxGuid;

            // Each using block shows an overlay in the payment flow context and removes it when
            // the block ends, early returns included.
            using (_overlayFactory.Show(GetPaymentFlowViewContext()))
            {
                await UpdateStoreModel(_storeModel);
                if (!IsControllerAlive) { return; }

                await _balanceService.RefreshBalance(BalanceUpdateType.Purchase);
                if (!IsControllerAlive) { return; }

                // For a normal purchase the pending box is null here; for a restore it is the
                // stored box.
                lootBoxGuid = await _lootBoxController.GetLootBoxGuid(_restorePurchaseLootBox);
                if (!IsControllerAlive) { return; }

                if (lootBoxGuid == null)
                {
                    Log.Error(LogCategory.Feature, "LootBox service do not return Box guid.");
                    await ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                    return;
                }
            }

            var gemsOfferPopup = _storePopup as IGemsOfferPopup;
            // Runs between the two overlay blocks; only a Failed status stops the flow, and it
            // does so without an error popup.
            var upgradeStatus = await _gemsOfferController.ApplyOffer(gemsOfferPopup, GetPaymentFlowViewContext(), TransactionSourceType.PetStoreGemsOffer, PaymentPageType.Pets_Shop_Gems_Offer);
            if (!IsControllerAlive) { return; }

            if (upgradeStatus == GemsOfferStatus.Failed)
            {
                Log.Error(LogCategory.Feature, "Upgrade LootBox failed.");
                return;
            }

            LootBoxContentDto lootBoxContentDto;
            DuplicatesInfoDto duplicatesInfo;

            using (_overlayFactory.Show(GetPaymentFlowViewContext()))
            {
                lootBoxContentDto = await _lootBoxController.OpenLootBox(lootBoxGuid);
                if (!IsControllerAlive) { return; }

                if (lootBoxContentDto == null)
                {
                    Log.Error(LogCategory.Feature, "Open LootBox failed. Guid:" + lootBoxGuid);
                    await ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                    return;
                }

                try
                {
                    var duplicatesInfoRequest = _eventBusService.PublishRequest<DuplicatesInfoDto>("BRITEVEX.PetBook", "GetDuplicates");
                    // The pending request is kept in _subscriptions while awaited and removed once
                    // it answers.
                    _subscriptions.Add(duplicatesInfoRequest);
                    duplicatesInfo = await duplicatesInfoRequest.Task;
                    _subscriptions.Remove(duplicatesInfoRequest);

                    // A null answer shows an error popup and returns, so the box is opened but its
                    // contents are never shown.
                    if (duplicatesInfo == null)
                    {
                        Log.Error(LogCategory.Feature, "Can not get duplicates info.");
                        await ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                        return;
                    }

                    if (!IsControllerAlive) { return; }
                }
                catch (Exception ex)
                {
                    Log.Error(LogCategory.Feature, "Can not get duplicates info.", ex);
                    if (IsControllerAlive)
                    {
                        // The error popup is shown only while the controller is alive; the method
                        // returns either way.
                        await ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                    }
                    return;
                }
            }

            var petStorePopup = _storePopup as IPageablePopup;
            // Free-spin items are computed from the contents before extra items are appended; the
            // extra items depend on the gems offer status, so three opened items plus one extra
            // give four entries.
            var plusFreeSpinLootBoxItems = _lootBoxController.GetPlusFreeSpinLootBoxItems(duplicatesInfo, lootBoxContentDto, petStorePopup);
            var additionalItems = _lootBoxController.GetAdditionalLootBoxItems(upgradeStatus, lootBoxContentDto);
            lootBoxContentDto.Contents = lootBoxContentDto.Contents.Concat(additionalItems).ToArray();

            // Published before the empty-contents check, so it also fires when the error popup
            // follows.
            _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened");
            if (lootBoxContentDto.Contents == null || lootBoxContentDto.Contents.Length == 0)
            {
                Log.Error("LootBox service do not return Box content.");
                await ShowErrorPopup(shouldBackToLobby: true, popupBody: AppResources.SomethingWentWrong);
                return;
            }

            ShowLootBoxItems(lootBoxContentDto, plusFreeSpinLootBoxItems);
        }

        protected override Task FailPurchase(Int32 purchaseType)
        {
            // A failed purchase simply closes the popup, if there is one.
            _storePopup?.DoClose(Unit.Nothing);
            return TaskUtils.CompletedTask;
        }

        private void ShowLootBoxItems(LootBoxContentDto lootBoxContentDto, System.Collections.Generic.List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            (_storePopup as PetStorePopup)?.SetLootBoxContent(lootBoxContentDto, plusFreeSpinLootBoxItems);
        }

        protected override IViewContext GetPaymentFlowViewContext()
        {
            if (_paymentFlowViewContext == null)
            {
                // The child context is tied to StopToken and created once per controller.
                _paymentFlowViewContext = _observableViewContext.ViewContext.CreateChild(StopToken);
            }

            return _paymentFlowViewContext;
        }

        /// <summary>
        /// Waits for the contact-support popup, which gets its own new child context, and then
        /// publishes the pet book error only when asked to and the controller is still alive; every
        /// call here passes true.
        /// </summary>
        private async Task ShowErrorPopup(Boolean shouldBackToLobby, String popupBody)
        {
            await _commandProxy
                .Execute(
                    "ServicePopups",
                    "ContactSupport",
                    new ContactSupportBusCommandParams(
                        _observableViewContext.ViewContext.CreateChild(StopToken), 
                        new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots, popupBody, AppResources.Popups_btnName_Ok)
                    )
                );

            if (IsControllerAlive && shouldBackToLobby)
            {
                _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookErrorOccured");
            }
        }
    }
}
