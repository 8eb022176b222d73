/*
 * Runs one gem payment for extending inbox gift cards and completes with true on success, false
 * otherwise. The owner sets the coupons and page option model through the With methods before
 * start. OnInitialize subscribes to four bus events that record the verified transaction, whether
 * a gem offer closed with a purchase, and the offer's quantity and price. OnStart then runs
 * BuyInternal, which pays through the payment flow, retries after a balance refresh when gems were
 * just bought from an offer, and sends analytics. OnStop disposes the subscriptions so the
 * callbacks stop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.TransactionStatus;
using BRITEVEX.PlayerProfile.Inbox.Analytics;
using BRITEVEX.PlayerProfile.Inbox.Model.InnerItem;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
  public class InboxExtendGiftCardsController : ControllerWithResultBase<bool>
  {
    private readonly IPaymentFlow _paymentFlow;
    private readonly IEventBusService _busService;
    private readonly ISecondCurrencyBalanceService _balanceService;
    private readonly IExtendGiftCardsAnalytics _analytics;
    private readonly IExtendGiftsStatisticsCollector _giftCardsStatistics;
    private readonly IOverlayFactory _overlayFactory;
    private PaymentPageTemplateOptionModel _model;
    private List<InboxCouponInnerModel> _coupons;
    /// <summary>
    /// Last verified payment transaction from the "Payments" topic; read only for the analytics
    /// transaction id and may still be null at that point.
    /// </summary>
    private ITransactionStatusModel _transaction;
    /// <summary>
    /// Set only when a GemOffer or GemOfferFromSlot page closes with a purchase, and nothing here
    /// clears it. So each later AcquireMoreCurrencyAndRetry result leads to a balance refresh and
    /// another attempt while the controller is alive.
    /// </summary>
    private bool _gemsPurchasedFromOffer;
    private List<IDisposable> _subcriptions = new List<IDisposable>();

    public InboxExtendGiftCardsController(IPaymentFlow paymentFlow, IEventBusService busService, 
                                        IExtendGiftCardsAnalytics analytics, IExtendGiftsStatisticsCollector giftCardsStatistics, 
                                        ISecondCurrencyBalanceService balanceService, IOverlayFactory overlayFactory)
    {
      _paymentFlow = paymentFlow;
      _busService = busService;
      _analytics = analytics;
      _giftCardsStatistics = giftCardsStatistics;
      _balanceService = balanceService;
      _overlayFactory = overlayFactory;
    }
    
    /// <summary>
    /// Must run before start: the coupons reach only the out-of-gems analytics event on failure.
    /// </summary>
    public InboxExtendGiftCardsController WithCoupons(List<InboxCouponInnerModel> coupons)
    {
      _coupons = coupons;
      return this;
    }

    /// <summary>
    /// Must run before start, because BuyInternal reads PageAttributeId and Cost from this model.
    /// </summary>
    public InboxExtendGiftCardsController WithPageTemplateOptionModel(PaymentPageTemplateOptionModel model)
    {
      _model = model;
      return this;
    }

    /// <summary>
    /// Subscribing here, before OnStart begins the purchase, means offer events raised while the
    /// payment window is open are already captured.
    /// </summary>
    protected override void OnInitialize()
    {
      var paymentVerificationSubscription = _busService.Subscribe<ITransactionStatusModel>("Payments",
        "PaymentTransactionVerified", OnTransactionCreated);
      var offerClosedWithPurchaseSubscription = _busService.Subscribe<PaymentPageType>("FeatureOffer", 
        "FeatureOfferClosedWithBuySuccess", OnGemsFromOfferPurchased);
      var offerQuantityPurchasedSubscription = _busService.Subscribe<double>("FeatureOfferTopic", 
        "FeatureOfferBoughtSuccessfullyWithQuantity",
        OnQuantityFromOfferRecived);
      var offerPricePurchasedSubscription = _busService.Subscribe<double>("FeatureOfferTopic", 
        "FeatureOfferBoughtSuccessfullyWithPrice",
        OnPriceFromOfferRecived);
      
      _subcriptions.Add(paymentVerificationSubscription);
      _subcriptions.Add(offerClosedWithPurchaseSubscription);
      _subcriptions.Add(offerQuantityPurchasedSubscription);
      _subcriptions.Add(offerPricePurchasedSubscription);
    }

    /// <summary>
    /// Because this is async void, the base class regains control at the first await, and Complete
    /// runs only once the whole purchase, including any retries, has finished.
    /// </summary>
    protected override async void OnStart()
    {
      _analytics.SetGemsOfferNumber(_model);
      Complete(await BuyInternal(_coupons, _model, ViewContext, _overlayFactory));
    }

    protected override void OnStop()
    {
      _subcriptions.DisposeAll();
    }

    private async Task<bool> BuyInternal(List<InboxCouponInnerModel> coupons, PaymentPageTemplateOptionModel model, 
                                         IViewContext viewContext, IOverlayFactory overlayFactory)
    {
      SecondCurrencySpendingResultType result = SecondCurrencySpendingResultType.Error;
      // The overlay is disposed at the end of the block, so it covers only the payment call and
      // not the analytics that follow.
      using (overlayFactory.Show(viewContext))
      {
        result = await _paymentFlow.BuyWithSecondCurrencyInViewContext(viewContext, model.PageAttributeId, 
                                                                       model.Cost, 
                                                                       TransactionSourceType.InboxExtendGiftCards, 
                                                                       CurrencyId.Gems,
                                                                       waitForClosingWindow: true,
                                                                       shouldRestartGame: true);
      }
      // On success the statistics record whether the gems came from an offer, and the transaction
      // id is sent only in that case.
      if (result == SecondCurrencySpendingResultType.Success)
      {
        _giftCardsStatistics.SetPurchased(_gemsPurchasedFromOffer);
        if (_gemsPurchasedFromOffer)
        {
          _analytics.SetGemsOfferTransactionId(_transaction?.TransactionTicket);
        }
        return true;
      }

      // Example: the first call returns AcquireMoreCurrencyAndRetry, the player buys a GemOffer,
      // and OnGemsFromOfferPurchased sets the flag. The balance is refreshed, the recursive call
      // returns Success, and true comes back up the chain. Without a gem offer purchase, this
      // result falls through to the failure path.
      if (result == SecondCurrencySpendingResultType.AcquireMoreCurrencyAndRetry 
        && _gemsPurchasedFromOffer)
      {
        // Update currency balance from server and retry just to make sure that purchase was successfull
        using (overlayFactory.Show(viewContext))
        {
          await _balanceService.RefreshBalance(BalanceUpdateType.Gems);
        }

        // The refresh awaits, so the controller may have stopped meanwhile; if so, no retry
        // happens and the code falls through to return false.
        if (IsControllerAlive)
        {
          return await BuyInternal(coupons, model, viewContext, overlayFactory);
        }
      }
      
      // The failure path resets the reported offer gem amount to 0 before sending the out-of-gems
      // event, and skips both once the controller is dead.
      if (IsControllerAlive)
      {
        _analytics.SetGemsAmountPurchasedFromOffer(0);
        _analytics.SendIgnoreOutOfGems(coupons);
      }

      return false;
    }

    private void OnGemsFromOfferPurchased(PaymentPageType paymentPageType)
    {
      if (paymentPageType == PaymentPageType.GemOffer ||
          paymentPageType == PaymentPageType.GemOfferFromSlot)
      {
        _gemsPurchasedFromOffer = true;
      }
    }

    private void OnQuantityFromOfferRecived(double quantity)
    {
      // The cast truncates toward zero: a quantity of 12.7 is reported as 12.
      _analytics.SetGemsAmountPurchasedFromOffer((long)quantity);
    }
    
    private void OnPriceFromOfferRecived(double price)
    {
      _analytics.SetGemsPricePurchasedFromOffer(price);
    }

    private void OnTransactionCreated(ITransactionStatusModel transactionStatusModel)
    {
      _transaction = transactionStatusModel;
    }

    /// <summary>
    /// Nothing to release here; the bus subscriptions are disposed in OnStop.
    /// </summary>
    protected override void OnDispose()
    {
    }
  }
}
