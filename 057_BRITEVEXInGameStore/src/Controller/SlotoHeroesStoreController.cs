/*
 * Runs the SlotoHeroes in-game store on top of StoreControllerBase. After the base model is built,
 * it adds child controllers for loot boxes, price calculation, available pages and gems offers,
 * then looks for a pending loot box that can be restored. CreateStorePopup wires the popup's
 * events and offers a restore action only when such a box was found. A fresh or restored purchase
 * follows one path: refresh the model and balance, get the box guid, open the box, ask the pet
 * book for duplicates, and hand the contents to the popup. Most awaits are followed by a liveness
 * check, and failures end in a contact-support popup plus a pet book error event.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.InGameStore.Analytics;
using BRITEVEX.InGameStore.Api.EventBus.PetStore;
using BRITEVEX.InGameStore.Contracts;
using BRITEVEX.InGameStore.Model.SlotoHeroes;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.SlotoHeroesStore;
using BRITEVEX.InGameStore.View.SlotoHeroesStore.Tutorial;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextResources;
using BRITEVEX.Tutorial.Api.Handler;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Publish;
using EventBus.Serializable;
using PaymentPageTemplate.API;
using XLog;

namespace BRITEVEX.InGameStore.Controller
{
	/// <summary>
	/// Represents controller for the SlotoHeroes store.
	/// </summary>
	public class SlotoHeroesStoreController : StoreControllerBase
    {
        private readonly UIFactory _uiFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly GenericCommandProxy _commandProxy;
        /// <summary>
        /// Created in InitStoreModel; the methods that use it expect InitStoreModel to have run
        /// with a non-null store model.
        /// </summary>
        private InGameLootBoxController _lootBoxController;
        private AvailablePriceCalculatorController _availablePriceCalculatorController;
        /// <summary>
        /// Pending loot box found by TryPurchaseRestoring or CheckGiftedLootBox; while non-null the
        /// popup gets a restore action and SuccessPurchase passes it to GetLootBoxGuid;
        /// RestorePurchase clears it after a successful restore.
        /// </summary>
        private LootBoxInfoDto _restorePurchaseLootBox;
        /// <summary>
        /// Created lazily on first use by GetPaymentFlowViewContext and reused afterwards.
        /// </summary>
        private IViewContext _paymentFlowViewContext;
        private AvailablePagesInfoProviderController _availablePagesInfoProviderController;
        private GemsOfferController _gemsOfferController;
        private readonly ITutorialHandler _tutorialHandler;

        /// <summary>
        /// Creates instance of <see cref="SlotoHeroesStoreController"/> type.
        /// </summary>
        public SlotoHeroesStoreController(
            IEventBusService eventBusService,
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            ISecondCurrencyBalanceService balanceService,
            IPaymentPageTemplateService paymentPageTemplateService,
            IPaymentFlow paymentFlow,
            SlotoHeroesStoreAnalytics storeAnalytics,
            ControllerFactory controllerContext,
            UIFactory uiFactory,
            IObservableViewContext observableViewContext,
            GenericCommandProxy commandProxy,
            ITutorialHandler tutorialHandler
        ) : base(
            eventBusService,
            overlayFactory,
            assetsHandler,
            balanceService,
            paymentPageTemplateService,
            paymentFlow,
            storeAnalytics,
            new SlotoHeroesStoreTransactionSourceByPurchaseTypeConverter(),
            new SlotoHeroesStoreModelBuilder(),
            LogManager.Default.GetLogger("SlotoHeroesStoreController"),
            controllerContext
        )
        {
            _uiFactory = uiFactory;
            _observableViewContext = observableViewContext;
            _commandProxy = commandProxy;
            _tutorialHandler = tutorialHandler;
        }

        /// <summary>
        /// Always reports the free currency, and InitStoreModel passes this same value to the price
        /// calculator.
        /// </summary>
        protected override CurrencyId GetCurrentCurrency()
        {
            return CurrencyId.Free;
        }

        protected override async Task InitStoreModel()
        {
            await base.InitStoreModel();
            // When the base leaves the model null, no child controllers are created and the
            // initialized event is not published.
            if (_storeModel == null)
            {
                Log.Error(LogCategory.Feature, "storeModel is null");
                await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                return;
            }

            _lootBoxController = AddController<InGameLootBoxController>();
            _lootBoxController.WithData("slotoheroes");

            _availablePriceCalculatorController = AddController<AvailablePriceCalculatorController>();
            _availablePriceCalculatorController.WithData(_storeModel, GetCurrentCurrency(), true);

            _availablePagesInfoProviderController = AddController<AvailablePagesInfoProviderController>();

            _gemsOfferController = AddController<GemsOfferController>();

            // Started without being awaited, so the initialized event below can be published
            // before the loot box lookup finishes.
            TryPurchaseRestoring();

            _eventBusService.SerializeAndPublish("BRITEVEX.InGameStore",
                "InGameStoreInitialized", UnitSerializable.Nothing);
        }

        /// <summary>
        /// When the loot box controller returns a box, stores it for restoring and publishes the
        /// pet book request to open the pet book and pet store; a null result changes nothing.
        /// </summary>
        private async void TryPurchaseRestoring()
        {
            LootBoxInfoDto lootBox = await _lootBoxController.GetLootBox();
            if (lootBox != null)
            {
                _restorePurchaseLootBox = lootBox;
                _eventBusService.PublishSimple("BRITEVEX.PetBook",
                    "BRITEVEX.OpenPetBookAndPetStore");
            }
        }

        /// <summary>
        /// Refreshes the button parameters on the model and sets the view context before the base
        /// show logic runs.
        /// </summary>
        protected override void ShowInGameStore()
        {
            ((SlotoHeroesStoreModelBuilder)StoreModelBuilder).UpdateButtonsParams(_storeModel);
            SetViewContext(_observableViewContext.ViewContext);
            base.ShowInGameStore();
        }

        protected override PaymentPageType[] GetPaymentPageTypes()
        {
            // Only the SlotoHeroes payment page type is requested.
            return new[] { PaymentPageType.SlotoHeroes };
        }

        protected override async Task<StorePopupBase> CreateStorePopup()
        {
            SlotoHeroesStorePopup storePopup = _uiFactory.Create<SlotoHeroesStorePopup>();
            // A null popup means its resources could not be loaded: an error popup is requested
            // and null is returned.
            if (storePopup == null)
            {
                Log.Error(LogCategory.Feature, "Can not load SlotoHeroesStorePopup resources.");
                ShowErrorPopup(true, AppResources.SomethingWentWrong);
                return null;
            }

            // The pending box check runs before wiring so that PurchaseRestoringAction below
            // reflects its result; the controller may be disposed during the await, hence the
            // liveness check.
            await CheckGiftedLootBox();
            if (!this.IsAlive())
            {
                return null;
            }

            storePopup.OnPopupShowed += PopupShowed;
            storePopup.OnContinue += PurchaseContinue;
            // With no pending box the popup gets a null restore action, so no restore is offered.
            storePopup.PurchaseRestoringAction = _restorePurchaseLootBox == null ? (Action) null : RestorePurchase;
            // On close the two handlers are detached and the close event carries whether a
            // purchase succeeded.
            storePopup.Closed += result =>
            {
                storePopup.OnPopupShowed -= PopupShowed;
                storePopup.OnContinue -= PurchaseContinue;
                _eventBusService.Publish("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed",
                    _wasSuccessfulPurchase);
            };

            // The available pages provider gets the popup before it is returned; disposal during
            // this await also yields null.
            await _availablePagesInfoProviderController.SetStorePopup(storePopup);
            if (!this.IsAlive())
            {
                return null;
            }

            return storePopup;
        }

        /// <summary>
        /// Sets the pending box only when one is found; a null result leaves any earlier value in
        /// place.
        /// </summary>
        private async Task CheckGiftedLootBox()
        {
            LootBoxInfoDto lootBox = await _lootBoxController.GetLootBox();

            if (!this.IsAlive())
            {
                return;
            }

            if (lootBox != null)
            {
                _restorePurchaseLootBox = lootBox;
            }
        }

        /// <summary>
        /// Maps the stored box type to a purchase type through the popup, then runs the normal
        /// success path with the stored box. A negative purchase type, a popup of another type or
        /// no stored box logs an error and does nothing more.
        /// </summary>
        private async void RestorePurchase()
        {
            SlotoHeroesStorePopup slotoHeroesStorePopup = _storePopup as SlotoHeroesStorePopup;

            if (slotoHeroesStorePopup != null && _restorePurchaseLootBox != null)
            {
                int purchaseType = slotoHeroesStorePopup.GetPurchaseTypeBoxType(_restorePurchaseLootBox.Type);

                if (purchaseType < 0)
                {
                    Log.Error(LogCategory.Feature,
                        $"Can not restore buying bundle. _restorePurchaseLootBox.type:{_restorePurchaseLootBox.Type}");

                    return;
                }

                slotoHeroesStorePopup.HideBackButton();
                // Set before SuccessPurchase, so the close event reports success even if the popup
                // closes while the box is being opened.
                _wasSuccessfulPurchase = true;

                await SuccessPurchase(purchaseType);

                if (!IsControllerAlive)
                {
                    return;
                }

                // Cleared only after SuccessPurchase, because SuccessPurchase passes this box to
                // GetLootBoxGuid.
                _restorePurchaseLootBox = null;
                StoreModelBuilder.UpdateAfterPurchase(_storeModel, purchaseType);

                _storePopup?.FinishBuying(purchaseType);
                _storePopup?.UpdateState(_storeModel);
            }
            else
            {
                Log.Error(LogCategory.Feature,
                    $"Can not restore buying bundle. PetStorePopup:{slotoHeroesStorePopup} _restorePurchaseLootBox:{_restorePurchaseLootBox}");
            }
        }

        /// <summary>
        /// Handles the popup's continue event: refreshes the button parameters, then moves the
        /// popup to the next purchase with the updated model.
        /// </summary>
        private void PurchaseContinue()
        {
            ((SlotoHeroesStoreModelBuilder)StoreModelBuilder).UpdateButtonsParams(_storeModel);
            (_storePopup as SlotoHeroesStorePopup)
                .NextPurchase(_storeModel);
        }

        /// <summary>
        /// The back button is hidden first, then the base purchase handling runs.
        /// </summary>
        protected override void StorePopupOnPurchaseButtonClicked(int purchaseType)
        {
            (_storePopup as SlotoHeroesStorePopup)
                ?.HideBackButton();

            base.StorePopupOnPurchaseButtonClicked(purchaseType);
        }

        /// <summary>
        /// Steps run in a fixed order, each only while the controller is alive after the previous
        /// await: update the model, refresh the balance, get the guid, open the box, fetch
        /// duplicates, then show and publish the contents. A null guid, null content or a failed
        /// duplicates request shows the error popup and stops.
        /// </summary>
        protected override async Task SuccessPurchase(int purchaseType)
        {
            await UpdateStoreModel(_storeModel);
            if (!IsControllerAlive)
            {
                return;
            }

           // Refreshes balances tagged as an in-app purchase update.
           await _balanceService.RefreshBalance(BalanceUpdateType.BALANCES_UPDATE_TYPE_INAPP_PURCHASE);
            if (!IsControllerAlive)
            {
                return;
            }

            // The stored restore box is passed here; it is null unless a pending box was found
            // earlier.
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

            LootBoxContentDto lootBoxContentDto = await _lootBoxController.OpenLootBox(lootBoxGuid);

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

            DuplicatesInfoDto duplicatesInfo;

            try
            {
                IRequest<DuplicatesInfoDto>
                    request = _eventBusService.PublishRequest<DuplicatesInfoDto>("BRITEVEX.PetBook", "GetDuplicates");
                // The pending request is kept in _subscriptions while it is awaited and removed
                // once it completes normally.
                _subscriptions.Add(request);

                // A null reply shows the error popup and the flow stops; an exception from the
                // request ends the same way through the catch below.
                duplicatesInfo = await request.Task;
                _subscriptions.Remove(request);
                
                if (duplicatesInfo == null)
                {
                    Log.Error(LogCategory.Feature, "Can not get duplicates info.");
                    await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                    return;
                }
                if (!IsControllerAlive)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Can not get duplicates info.", e);
                if (IsControllerAlive)
                {
                    await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                }
                return;
            }

            // Null when the popup does not implement IPageablePopup; it is passed on as is.
            IPageablePopup pageablePopup = _storePopup as IPageablePopup;

            List<LootBoxItemDto> plusFreeSpinLootBoxItems =
                _lootBoxController.GetPlusFreeSpinLootBoxItems(duplicatesInfo, lootBoxContentDto, pageablePopup);
            
            // Published before the content check, so it fires even when the box content then turns
            // out to be empty.
            _eventBusService.PublishSimple("BRITEVEX.InGameStoreTopic", "LootBoxOpened");

            // Null or empty contents count as failure, and nothing is shown or published for them.
            if (lootBoxContentDto.Contents == null || lootBoxContentDto.Contents.Length == 0)
            {
                Log.Error("LootBox service do not return Box content.");
                await ShowErrorPopup(true, AppResources.SomethingWentWrong);
                return;
            }
            
            ShowLootBoxItems(lootBoxContentDto, plusFreeSpinLootBoxItems);

            // Only the contents and additional info are copied into the published DTO.
            _eventBusService.SerializeAndPublish("BRITEVEX.InGameStore", "LootBoxPurchasedItems",
                CreateLootBoxPurchasedDto(lootBoxContentDto));
        }

        private static LootBoxPurchasedDto CreateLootBoxPurchasedDto(LootBoxContentDto lootBoxContentDto)
        {
            return new LootBoxPurchasedDto
            {
                Contents = lootBoxContentDto.Contents,
                AdditionalInfo = lootBoxContentDto.AdditionalInfo
            };
        }

        /// <summary>
        /// A failed purchase only closes the popup; no error popup is shown.
        /// </summary>
        protected override Task FailPurchase(int purchaseType)
        {
            _storePopup?.DoClose();
            return TaskUtils.CompletedTask;
        }

        private void ShowLootBoxItems(LootBoxContentDto lootBoxContentDto,
            List<LootBoxItemDto> plusFreeSpinLootBoxItems)
        {
            (_storePopup as SlotoHeroesStorePopup)
                ?.SetLootBoxContent(lootBoxContentDto, plusFreeSpinLootBoxItems);
        }

        /// <summary>
        /// Built once as a child of the observable view context tied to StopToken, then reused for
        /// every payment flow.
        /// </summary>
        protected override IViewContext GetPaymentFlowViewContext()
        {
            if (_paymentFlowViewContext == null)
            {
                _paymentFlowViewContext = _observableViewContext.ViewContext.CreateChild(StopToken);
            }

            return _paymentFlowViewContext;
        }

        /// <summary>
        /// Handles the popup's shown event by starting the tutorial.
        /// </summary>
        private void PopupShowed()
        {
            ShowFtue();
        }

        /// <summary>
        /// Sets up the slotoheroes tutorial stage, then shows the purchase tutorial step if the
        /// controller is still alive; both calls use DisposeToken.
        /// </summary>
        private async Task ShowFtue()
        {
            await _tutorialHandler.Setup(new[] { "slotoheroes_ftue" }, TutorialStepsDependency.Stage,
                "slotoheroes_tutorial", DisposeToken);
            
            if (!this.IsAlive())
            {
                return;
            }
            
            await _tutorialHandler.ShowStep<SlotoHeroesStorePurchaseTutorial>("slotoheroes_ftue",
                5, DisposeToken);
        }

        /// <summary>
        /// Runs the contact-support command with a new child view context, an Oops title, the given
        /// body and an Ok button. After it completes, the pet book error event is published only if
        /// the controller is alive and shouldBackToLobby is set. Every caller in this class passes
        /// true.
        /// </summary>
        private async Task ShowErrorPopup(bool shouldBackToLobby, string popupBody)
        {
            await _commandProxy.Execute("ServicePopups", "ContactSupport",
                new ContactSupportBusCommandParams(_observableViewContext.ViewContext.CreateChild(StopToken),
                    new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots, popupBody,
                        AppResources.Popups_btnName_Ok)));

            if (IsControllerAlive && shouldBackToLobby)
            {
                _eventBusService.PublishSimple("BRITEVEX.PetBook",
                    "BRITEVEX.PetBookErrorOccured");
            }
        }
    }
}
