/*
 * Adds a store-bonus collect area to the payment page popup and lets the user claim the store
 * bonus from it. OnInitialize creates the area and subscribes to its click only when the bonus is
 * available and the "store_bonus" assets are already present; otherwise it only requests those
 * assets. OnStart takes the first store bonus and, if the area exists and the bonus is active,
 * shows its coin amount, with the promotion multiplier when that promotion is enabled. A click
 * collects the bonus through layered retry and error strategies, then updates the balance, removes
 * the local bonus, and animates the area and the popup's get-more button.
 */
using System;
using System.Linq;
using SF.Common.Controllers.Infra;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.StoreBonus;
using BRITEVEX.CommonViews.BalanceAnimation;
using BRITEVEX.CommonViews.Contracts.Parameters;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.PaymentPageFacelift.EventStream;
using BRITEVEX.PaymentPageFacelift.View;
using Messaging;
using Monosyne.Scene.V3;
using BRITEVEX.PaymentPageFacelift.View.StoreBonus;
using BRITEVEX.Promotions.Contracts;
using BRITEVEX.Promotions.Model;
using BRITEVEX.Shared;
using BRITEVEX.Shared.ContactSupport;
using BRITEVEX.Shared.Gifts.View;
using BRITEVEX.TextResources;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using SF.Common.UI;
using ApiCommunication.Exceptions;
using BRITEVEX.Analytics;
using Core.Utils;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    public class PaymentPageFaceliftStoreBonusController : UIControllerBase
    {
        private readonly IExecutionStrategies _executionStrategies;
        private readonly InvisibleOverlayFactory _invisibleOverlayFactory;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IUserBonusService _userBonusService;
        private readonly BalanceIndicationSettings _balanceIndicationSettings;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICommandFactory _commandFactory;
        private readonly IPromotionProvider _promotionProvider;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IPaymentPageStoreBonus _popup;
        private readonly EventBus.IEventBusPublisher _eventBusPublisher;

        /// <summary>
        /// Set only by CreateAndAddStoreBonusArea; stays null when integration did not happen, and
        /// OnStart guards against that through _isResourcesIntegrated.
        /// </summary>
        private IPaymentPageStoreBonusArea _collectStoreBonusArea;
        /// <summary>
        /// Refreshed on every OnStart; the click handler collects and removes this bonus, so it
        /// relies on OnStart having run first.
        /// </summary>
        private UserBonus _storeBonus;
        
        /// <summary>
        /// Becomes true only after the area was created and subscribed, so later IntegrateResources
        /// calls do nothing and OnStart may use the area.
        /// </summary>
        private bool _isResourcesIntegrated;

        public PaymentPageFaceliftStoreBonusController(IPaymentPageStoreBonus popup, IExecutionStrategies executionStrategies, IUIFactory uiFactory, 
            InvisibleOverlayFactory invisibleOverlayFactory, SlotomaniaAnalytics analytics, IUserBonusService userBonusService, IOverlayFactory overlayFactory,
            BalanceIndicationSettings balanceIndicationSettings, IRemoteAssetsHandler assetsHandler, ICommandFactory commandFactory, 
            IPromotionProvider promotionProvider, IBalanceProvider balanceProvider, EventBus.IEventBusPublisher eventBusPublisher)
            : base(uiFactory, overlayFactory)
        {
            _userBonusService = userBonusService;
            _balanceIndicationSettings = balanceIndicationSettings;
            _executionStrategies = executionStrategies;
            _invisibleOverlayFactory = invisibleOverlayFactory;
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
            _promotionProvider = promotionProvider;
            _balanceProvider = balanceProvider;
            _eventBusPublisher = eventBusPublisher;
            _popup = popup;
            _analytics = analytics;
        }
        
        protected override void OnInitialize()
        {
            IntegrateResources();
        }

        protected override void OnDispose()
        {
            
        }
        
        protected override void OnStart()
        {         
            // FirstOrDefault yields null when there is no store bonus, and CanShowStoreBonus
            // rejects that.
            _storeBonus = _userBonusService.GetBonusesInfo(BonusTypeId.StoreBonus).FirstOrDefault();
            
            if (_isResourcesIntegrated && CanShowStoreBonus(_storeBonus))
            {
                // The promo branch needs both a promotions object and the store-bonus promotion
                // enabled; in every other case the plain amount is shown.
                if (_promotionProvider.Promotions != null && _promotionProvider.Promotions.IsEnabled(GamePromotion.StoreBonus, true))
                {
                    StoreBonusPromoData promoData =_promotionProvider.Promotions.Get(GamePromotion.StoreBonus).GetData<StoreBonusPromoData>();
                    _collectStoreBonusArea.ShowStoreBonusWithPromo(_storeBonus.GetCoinRewardAmount(), promoData.multiplier);
                }
                else
                {
                    _collectStoreBonusArea.ShowStoreBonus(_storeBonus.GetCoinRewardAmount());
                }
            }
        }
        
        private void IntegrateResources()
        {
            // Returns early when already integrated or when the service reports no store bonus, so
            // no assets are requested in that case.
            if (_isResourcesIntegrated || !_userBonusService.IsBonusAvailable(BonusTypeId.StoreBonus))
            {
                return;
            }
            
            if (_assetsHandler.IsAssetsAvailable("store_bonus"))
            {
                CreateAndInitializeIntegratedResources();
                _isResourcesIntegrated = true;
            }
            else
            {
                // This only requests the assets; the flag stays false, so OnStart shows nothing
                // unless IntegrateResources runs again while the assets are present.
                _assetsHandler.RequestResources("store_bonus");
            }
        }
        
        /// <summary>
        /// An override that skips the base call leaves the click unsubscribed, and unless it calls
        /// CreateAndAddStoreBonusArea the area stays null while the flag is still set to true.
        /// </summary>
        protected virtual void CreateAndInitializeIntegratedResources()
        {            
            CreateAndAddStoreBonusArea();
            _collectStoreBonusArea.CollectStoreBonusClicked += OnCollectStoreBonusBtnClicked;           
        }
        
        private static bool CanShowStoreBonus(UserBonus bonusInfo)
        {
            // A bonus counts as showable only when it exists, carries StoreBonusInfo, and that
            // info is active.
            return bonusInfo != null && bonusInfo.GetBonusInfo<StoreBonusInfo>() != null && 
                   bonusInfo.GetBonusInfo<StoreBonusInfo>().IsActive;
        }

        protected override void OnStop()
        {
        }

        private async void OnCollectStoreBonusBtnClicked()
        {
            CollectUserBonusResponse collectBonusResponse;
            // The visible overlay covers the whole server call; both it and the locked context are
            // released before the result is applied.
            using (OverlayFactory.Show(ViewContext))
            {
                // The locked context is what the strategies use to show their popups; the finally
                // block disposes it even when collection throws.
                IViewContext lockedContext = await ViewContext.Lock();
                {
                    try
                    {
                        // Each With wraps the function built so far in one more strategy: retry
                        // with a popup when there is no internet, an already-collected popup for
                        // ApiResponseException codes that ServerErrorRegistry marks as already
                        // collected, a contact-support popup for all other ApiResponseException
                        // codes, and the contact-support command for recoverable exceptions.
                        collectBonusResponse = await Exec.AsyncBlock(async () =>
                        {
                            return await _userBonusService.Collect(_storeBonus.BonusId, _storeBonus.BonusType, false);
                        }).With(func =>
                        {
                            return _executionStrategies.RetryIfNoInternetWithPopup(func, lockedContext);
                        }).With(func =>
                        {
                            return _executionStrategies.ExecuteOnException<ApiResponseException, CollectUserBonusResponse>(func, async () =>
                            {
                                await lockedContext.Show(UIFactory.CreateAndInitialize<AlreadyCollectedPopup>());
                            }, ex => IsAlreadyCollected(ex.ErrorCode));
                        }).With(func =>
                        {
                            return _executionStrategies.ExecuteOnException<ApiResponseException, CollectUserBonusResponse>(func, async () =>
                            {
                                await _commandFactory.Get<ContactSupportCommand>().Execute(this, new PopupTextDescriptor(AppResources.Popups_title_SorryEMark,
                                    AppResources.Popups_line_GiftCouldNotBeCollected, AppResources.Popups_btnName_Ok), lockedContext);
                            }, ex => !IsAlreadyCollected(ex.ErrorCode));
                        }).With(func =>
                        {
                            return _executionStrategies.ExecuteOnRecoverableException(func, () =>
                            {
                                return _commandFactory.Get<ContactSupportCommand>().Execute(lockedContext);
                            });
                        }).Build();
                    }
                    finally
                    {
                        lockedContext?.Dispose();
                    }
                }
            }

            // An invisible overlay blocks input while the result is applied and the animations
            // run.
            using (_invisibleOverlayFactory.Show(ViewContext))
            {
                // A null response skips the balance and bonus updates, but the area still switches
                // to its collected state.
                if (collectBonusResponse != null)
                {
                    LogStoreBonusCollected();
                    // The balance from the server response replaces the local real balance before
                    // the local bonus entry is removed.
                    _balanceProvider.Balance.SetRealBalance(collectBonusResponse.balance);
                    _userBonusService.RemoveBonus(_storeBonus.BonusType, _storeBonus.BonusId);
                    
                    // With balance indication enabled for this screen, the area animates and its
                    // callback publishes a coins-animation event whose settings start from the
                    // area's coin icon; otherwise the area just shows its collected state.
                    if (_balanceIndicationSettings.IsEnabled(BalanceIndicationScreen.FaceliftPaymentPage))
                    {
                        await _collectStoreBonusArea.StartCollectStoreBonusAnimation(() =>
                        {
                            _eventBusPublisher
                                .Publish("BRITEVEX.Arena:Coins", "StartCoinsAnimation",
                                    CoinsFlyAnimationSettingsFactory.DefaultFromNode(_collectStoreBonusArea.CoinIcon));
                        });
                    }
                    else
                    {
                        _collectStoreBonusArea.ShowCollectedState();
                    }
                }
                else
                {
                    _collectStoreBonusArea.ShowCollectedState(); 
                }

                // Runs after either outcome, still under the invisible overlay.
                await _popup.AnimateGetMoreBtn();
            }
        }

        private void LogStoreBonusCollected()
        {
            // Logs a user-action event in the transaction funnel tagged BUSINESS_MONITORING; it is
            // called only after a non-null collect response.
            _analytics.LogEvent(_analytics.CreateEventBuilder(
                PaymentPageFaceliftEvents.PaymentPageFaceliftUserActionEvent(string.Empty, "2",
                    string.Empty, string.Empty, string.Empty, string.Empty, "BUSINESS_MONITORING"))
                .ApplyFunnel("transaction")
                .Build());
        }
        
        private static bool IsAlreadyCollected(long errorCode)
        {
            return ServerErrorRegistry.IsBonusAlreadyCollectedError(errorCode);
        }

        protected void CreateAndAddStoreBonusArea()
        {
            PaymentPageFaceliftStoreBonusButtonArea storeBonusButton = UIFactory.CreateAndInitialize<
                PaymentPageFaceliftStoreBonusButtonArea>();
            // The popup receives the area first, then the field is set to the same instance, which
            // the click subscription and OnStart rely on.
            _popup.AddStoreBonus(storeBonusButton);
            _collectStoreBonusArea = storeBonusButton;
        }
    }
}
