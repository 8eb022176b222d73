/*
 * Drives the puzzle-fragment store popup on top of StoreControllerBase. After the base model is
 * built, it adds helper controllers and checks in the background for an unopened loot box to
 * restore. CreateStorePopup wires the popup's events and hands the popup to the helpers. A
 * purchase click passes through a confirmation tooltip before the base payment flow runs.
 * SuccessPurchase refreshes the model and balance, opens the box, may apply a gems offer, fetches
 * duplicates info, appends at most one wild item and shows the result. Each await is followed by
 * an IsControllerAlive check so a stopped controller leaves the flow silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using EventBus.Request.Publish;
using Monosyne;
using BRITEVEX.Payments.API.Contracts.Service;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using BRITEVEX.SecondCurrency.API.Enum;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Api.EventBus.PetStore;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model.GemsOffer;
using BRITEVEX.InGameStore.Model.PuzzleStore;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.PuzzleStore;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.TextResources;
using BRITEVEX.Segmentation.API;
using ContentSystem.Scenes;
using BRITEVEX.InGameStore.Model;

namespace BRITEVEX.InGameStore.Controller
{
    public class PuzzleStoreController : StoreControllerBase
    {
        private readonly UIFactory _uiFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly GenericCommandProxy _commandProxy;
        
        private InGameLootBoxController _lootBoxController;
        private AvailablePriceCalculatorController _availablePriceCalculatorController;
        /// <summary>
        /// Set when the loot box controller reports a pending box at start-up. While non-null, a
        /// newly created popup offers a restore action, and SuccessPurchase passes it to
        /// GetLootBoxGuid. Cleared only after a restored purchase completes.
        /// </summary>
        private LootBoxInfoDto _restorePurchaseLootBox;
        /// <summary>
        /// Created lazily by GetPaymentFlowViewContext and then reused for every overlay and gems
        /// offer during the controller's lifetime.
        /// </summary>
        private IViewContext _paymentFlowViewContext;
        
        private AvailablePagesInfoProviderController _availablePagesInfoProviderController;
        private GemsOfferController _gemsOfferController;
        private PurchaseConfirmTooltipController _purchaseConfirmTooltipController;
        private DiscountDisplayController _discountDisplayController;
        private RandomSoundOnBoxOpenController _soundOnBoxOpen;
        private WildItemController _wildItemController;

        public PuzzleStoreController(IEventBusService eventBusService, IOverlayFactory overlayFactory, 
            IRemoteAssetsHandler assetsHandler, ISecondCurrencyBalanceService balanceService,
            IPaymentPageTemplateService paymentPageTemplateService, IPaymentFlow paymentFlow,
            PuzzleStoreAnalytics storeAnalytics, ControllerFactory controllerContext,
            UIFactory uiFactory, IObservableViewContext observableViewContext, 
            GenericCommandProxy commandProxy)
            : base(eventBusService, overlayFactory, assetsHandler, balanceService, paymentPageTemplateService, 
                paymentFlow, storeAnalytics, new PuzzleStoreTransactionSourceByPurchaseTypeConverter(), 
                new PuzzleStoreModelBuilder(), XLog.LogManager.Default.GetLogger("PuzzleStoreController"), controllerContext)
        {
            _uiFactory = uiFactory;
            _observableViewContext = observableViewContext;
            _commandProxy = commandProxy;
        }

        protected override CurrencyId GetCurrentCurrency()
        {
            return CurrencyId.PuzzleFragment;
        }
        
        protected override async Task InitStoreModel()
        {
            await base.InitStoreModel();
            
            // With no model, the method returns before any helper controller is added, so none of
            // the fields below are assigned.
            if(_storeModel == null)
            {
                Log.Error(LogCategory.Feature, "PuzzleStore - storeModel is null");
                await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                return;
            }

            _lootBoxController = AddController<InGameLootBoxController>();
            _lootBoxController.WithData("cubs_and_joeys");
            _availablePriceCalculatorController = AddController<AvailablePriceCalculatorController>();
            _availablePriceCalculatorController.WithData(_storeModel, GetCurrentCurrency(), true);
            _availablePagesInfoProviderController = AddController<AvailablePagesInfoProviderController>();
            _gemsOfferController = AddController<GemsOfferController>();
            _purchaseConfirmTooltipController = AddController<PurchaseConfirmTooltipController>();
            _discountDisplayController = AddController<DiscountDisplayController>();
            // The 10D literal makes this a double[], so 20 is stored as 20.0.
            _discountDisplayController.WithData(new[] {10D, 20}, _storeModel);
            _soundOnBoxOpen = AddController<RandomSoundOnBoxOpenController>();
            _wildItemController = AddController<WildItemController>();
            
            // Not awaited because the method is async void: InitStoreModel finishes before the
            // pending-box check does.
            TryPurchaseRestoring();
        }

        private async void TryPurchaseRestoring()
        {
            var lootBox = await _lootBoxController.GetLootBox();

            if (lootBox != null)
            {
                _restorePurchaseLootBox = lootBox;
                // Asks PetBook to open itself together with the store. The popup created
                // afterwards sees the stored box and exposes the restore action.
                _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBookAndPetStore");
            }
        }

        protected override void ShowInGameStore()
        {
            ((PuzzleStoreModelBuilder) StoreModelBuilder).UpdateButtonsParams(_storeModel);
            SetViewContext(_observableViewContext.ViewContext);
            base.ShowInGameStore();
        }

        protected override PaymentPageType[] GetPaymentPageTypes()
        {
            return new[] {PaymentPageType.PuzzleStore};
        }

        protected override async Task<StorePopupBase> CreateStorePopup()
        {
            PuzzleStorePopup storePopupBase = _uiFactory.Create<PuzzleStorePopup>();
            
            // The error popup is fired without awaiting, and null is returned straight away to the
            // base class.
            if (storePopupBase == null)
            {
                Log.Error(LogCategory.Feature, "Can not load PuzzleStorePopup resources.");
                ShowErrorPopup(true, AppResources.SomethingWentWrong);
                return null;
            }
            
            storePopupBase.OnContinue += PurchaseContinue;
            // Decided once, at creation. A pending box that appears after the popup exists does
            // not add the action to it.
            storePopupBase.PurchaseRestoringAction = _restorePurchaseLootBox == null ? (Action) null : RestorePurchase;
            
            // Unsubscribes OnContinue so a closed popup no longer drives NextPurchase, then
            // reports whether any purchase in this session succeeded.
            storePopupBase.Closed += (result) =>
            {
                storePopupBase.OnContinue -= PurchaseContinue;
                _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", _wasSuccessfulPurchase);
            };
            // Awaited, so page info is set up before the other helpers receive the popup.
            await _availablePagesInfoProviderController.SetStorePopup(storePopupBase);
            _discountDisplayController.SetStorePopup(storePopupBase);
            _soundOnBoxOpen.SetStorePopup(storePopupBase);
            _wildItemController.SetStorePopup(storePopupBase);

            return storePopupBase;
        }

        private async void RestorePurchase()
        {
            var storePopup = _storePopup as PuzzleStorePopup;
            
            if (storePopup != null && _restorePurchaseLootBox != null)
            {
                // The popup maps the box type to one of its purchase types. A negative result
                // means no button matches, and the restore is abandoned with the box still
                // pending.
                int purchaseType = storePopup.GetPurchaseTypeBoxType(_restorePurchaseLootBox.Type);

                if (purchaseType < 0)
                {
                    Log.Error(LogCategory.Feature, "Can not restore buying bundle. _restorePurchaseLootBox.type:" + _restorePurchaseLootBox.Type);
                    return;
                }

                // Set before SuccessPurchase so that closing the popup during the flow still
                // reports success.
                _wasSuccessfulPurchase = true;
                
                await SuccessPurchase(purchaseType);

                if (!IsControllerAlive)
                {
                    return;
                }

                // Cleared only after SuccessPurchase returns with the controller alive, even if
                // that flow ended early on an error.
                _restorePurchaseLootBox = null;
                
                StoreModelBuilder.UpdateAfterPurchase(_storeModel, purchaseType);
                _storePopup?.FinishBuying(purchaseType);
                _storePopup?.UpdateState(_storeModel, false);
            }
            else
            {
                Log.Error(LogCategory.Feature, $"Can not restore buying bundle. PuzzleStorePopup:{storePopup} _restorePurchaseLootBox:{_restorePurchaseLootBox}");
            }
        }

        protected override async void StorePopupOnPurchaseButtonClicked(int purchaseType)
        {
            var paymentPageTemplate = _storeModel.GetPaymentOptionsByType(purchaseType);
            // If the tooltip is declined, the base payment flow is skipped and the popup simply
            // moves on using the current model.
            var confirmTooltip = await _purchaseConfirmTooltipController.ShowTooltip(_storePopup, purchaseType, paymentPageTemplate);
            
            if (confirmTooltip)
            {
                base.StorePopupOnPurchaseButtonClicked(purchaseType);
            }
            else
            {
                (_storePopup as PuzzleStorePopup).NextPurchase(_storeModel);
            }
        }

        /// <summary>
        /// Handler for the popup's OnContinue. It recomputes button parameters first, so
        /// NextPurchase sees the updated model.
        /// </summary>
        private void PurchaseContinue()
        {
            ((PuzzleStoreModelBuilder)StoreModelBuilder).UpdateButtonsParams(_storeModel);
            (_storePopup as PuzzleStorePopup).NextPurchase(_storeModel);
        }

        protected override async Task SuccessPurchase(int purchaseType)
        {
            LootBoxContentDto lootBoxContentDto;

            // The first overlay covers the model refresh, the balance refresh and opening the box.
            // A null guid or null content ends the purchase with the error popup.
            using (_overlayFactory.Show(GetPaymentFlowViewContext()))
            {
                await UpdateStoreModel(_storeModel);

                if (!IsControllerAlive)
                {
                    return;
                }

                await _balanceService.RefreshBalance(BalanceUpdateType.InAppPurchase);
                  
                if (!IsControllerAlive)
                {
                    return;
                }

                // Passes the pending restore box, if any, so the guid can come from that box
                // rather than from a fresh purchase.
                string lootBoxGuid = await _lootBoxController.GetLootBoxGuid(_restorePurchaseLootBox);

                if (!IsControllerAlive)
                {
                    return;
                }

                if (lootBoxGuid == null)
                {
                    Log.Error(LogCategory.Feature, "LootBox service do not return Box guid.");
                    await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                    return;
                }

                lootBoxContentDto = await _lootBoxController.OpenLootBox(lootBoxGuid);

                if (!IsControllerAlive)
                {
                    return;
                }

                if (lootBoxContentDto == null)
                {
                    Log.Error(LogCategory.Feature, "Open LootBox failed. Guid:" + lootBoxGuid);
                    await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                    return;
                }
            }

            GemsOfferStatus upgradeStatus = GemsOfferStatus.None;
            
            // The gems offer is tried only when the box completed no sets. A Failed status is only
            // logged, and the flow continues with it, because the status is later passed to
            // GetWildPuzzles.
            if (lootBoxContentDto.AdditionalInfo.CompletedSets.Length == 0)
            {
                IGemsOfferPopup popup = _storePopup as IGemsOfferPopup;

                upgradeStatus = await _gemsOfferController.ApplyOffer(
                    popup, 
                    GetPaymentFlowViewContext(), 
                    TransactionSourceType.PuzzleFragments, 
                    PaymentPageType.PackSpecialOffer
                );

                if (!IsControllerAlive)
                {
                    return;
                }

                if (upgradeStatus == GemsOfferStatus.Failed)
                {
                    Log.Error(LogCategory.Feature, "Purchase Wild Puzzle failed.");
                }
            }

            DuplicatesInfoDto duplicateDto;
            var wildPuzzles = new List<LootBoxItemDto>();
            
            // A second overlay covers the duplicates request. The request stays in _subscriptions
            // only while it is pending.
            using (_overlayFactory.Show(GetPaymentFlowViewContext()))
            {
                try
                {
                    IRequest<DuplicatesInfoDto> duplicatesInfoRequest =
                        _eventBusService.PublishRequest<DuplicatesInfoDto>("BRITEVEX.PetBook", "GetDuplicates");

                    _subscriptions.Add(duplicatesInfoRequest);

                    duplicateDto = await duplicatesInfoRequest.Task;
                    _subscriptions.Remove(duplicatesInfoRequest);

                    if (duplicateDto == null)
                    {
                        Log.Error(LogCategory.Feature, "Can not get duplicates info.");
                        // Any failure here, including an exception, ends the purchase with the
                        // error popup and without showing the box.
                        await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                        return;
                    }

                    // Checked after the null check, so a null reply still shows the error popup
                    // even if the controller has stopped.
                    if (!IsControllerAlive)
                    {
                        return;
                    }
                }
                catch(Exception ex)
                {
                    Log.Error(LogCategory.Feature, "Can not get duplicates info.", ex);
                    // An exception ends the purchase either way, but the error popup is shown only
                    // while the controller is alive.
                    if (IsControllerAlive)
                    {
                        await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                    }
                    return;
                }
            }
            
            var pagable = _storePopup as IPageablePopup;
            // Free-spin items are derived from the duplicates info together with the opened
            // contents, before any wild item is appended.
            var plusFreeSpinLootBoxItems = _lootBoxController.GetPlusFreeSpinLootBoxItems(duplicateDto, lootBoxContentDto, pagable);

            _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened");

            var wilds = await _wildItemController.GetWildPuzzles(lootBoxContentDto, upgradeStatus);
            
            // Only the first wild item returned is kept, whatever the count.
            if (wilds.Count > 0)
            {
                wildPuzzles.Add(wilds[0]);
            }
            
            if (!IsControllerAlive)
            {
                return;
            }

            // Null contents are treated as empty, and the wild item goes at the end. For example,
            // null contents plus one wild gives a one-item array, which passes the emptiness check
            // below.
            lootBoxContentDto.Contents = (lootBoxContentDto.Contents ?? Enumerable.Empty<LootBoxItemDto>()).Concat(wildPuzzles).ToArray();

            if (lootBoxContentDto.Contents == null || lootBoxContentDto.Contents.Length == 0)
            {
                Log.Error(LogCategory.Feature, "LootBox service do not return Box content.");
                await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                return;
            }

            // Plays a random voiceover and then hands the contents and free-spin items to the
            // popup.
            ShowLootBoxItems(lootBoxContentDto, plusFreeSpinLootBoxItems);
        }

        /// <summary>
        /// Every failed purchase type is handled the same way: it is logged, an error popup is
        /// shown, and PetBook's error event is sent.
        /// </summary>
        protected override async Task FailPurchase(int purchaseType)
        {
            Log.Error(LogCategory.Feature, "Fail on Box purchase.");
            await ShowErrorPopup(true, AppResources.SomethingWentWrong);
        }

        private void ShowLootBoxItems(LootBoxContentDto lootBoxContentDto, List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            _soundOnBoxOpen.OnBoxOpened();
            (_storePopup as PuzzleStorePopup)?.SetLootBoxContent(lootBoxContentDto, plusFreeSpinLootBoxItems);
        }

        protected override IViewContext GetPaymentFlowViewContext()
        {
            // Created with StopToken, so the child context is tied to this controller's stop.
            if (_paymentFlowViewContext == null)
            {
                //use child context to prevent popup from being discarded after store bundles are updated
                _paymentFlowViewContext = _observableViewContext.ViewContext.CreateChild(StopToken);
            }
            
            return _paymentFlowViewContext;
        }

        /// <summary>
        /// Awaits the contact-support popup, using a fresh child context on each call. After it
        /// closes, the PetBook error event is published if the flag is set and the controller is
        /// alive. Every caller here passes true.
        /// </summary>
        private async Task ShowErrorPopup(bool shouldBackToLobby, string popupBody)
        {
            await _commandProxy.Execute(
                "ServicePopups",
                "ContactSupport",
                new ContactSupportBusCommandParams(
                    viewContext: _observableViewContext.ViewContext.CreateChild(StopToken),
                    textDescriptor: new PopupTextDescriptor(title: AppResources.Popups_title_OopsWithDots, text: popupBody, buttonText: AppResources.Popups_btnName_Ok)));

            if (IsControllerAlive && shouldBackToLobby)
            {
                _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookErrorOccured");
            }
        }
    }
}
