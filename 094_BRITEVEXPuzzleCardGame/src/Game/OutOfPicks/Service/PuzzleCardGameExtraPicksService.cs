/*
 * Fetches and buys extra picks paid in the Gods second currency, per game skin. Each skin maps to
 * a payment page type and a transaction source, and the payment page's options give price, old
 * price, attribute id and picks count. When the balance is short, a buy may first trigger a gems
 * special offer. It then runs the second-currency payment flow in a loop, retrying a non-success
 * only after the player bought currency through a feature offer and the refreshed balance covers
 * the price. One cancellation token source, shared by all requests, marks the service as completed
 * and stops the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.FeatureOffer.API.Models;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PuzzleCardGame.API;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SecondCurrency.API.Model;
using XLog;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Service
{
    public class PuzzleCardGameExtraPicksService : IPuzzleCardGameExtraPicksService, IDisposable
    {
        private const string PicksFieldName = "picks";
        
        /// <summary>
        /// Price placed in ExtraPicksInfo when no payment page info could be read, so callers can
        /// tell it from a real price.
        /// </summary>
        private const double InvalidExtraPicksPrice = -1;
        /// <summary>
        /// Longest wait for a balance change event before the balance is refreshed anyway.
        /// </summary>
        private static readonly TimeSpan TimeOut = new TimeSpan(0, 0, 0, 30);
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(PuzzleCardGameExtraPicksService));

        /// <summary>
        /// Only these three skins are mapped; indexing with any other skin type throws
        /// KeyNotFoundException in both public methods.
        /// </summary>
        private static readonly Dictionary<PuzzleGameSkinType, PaymentParameters> PaymentPageInfos = new()
        {
            {PuzzleGameSkinType.FortuneGlam, new PaymentParameters(PaymentPageType.PuzzlegamePicks, TransactionSourceType.PuzzlegamePicks)},
            {PuzzleGameSkinType.FortunePuppy, new PaymentParameters(PaymentPageType.PuzzlegameFortunePuppyPicks, TransactionSourceType.PuzzlegameFortunePuppy)},
            {PuzzleGameSkinType.OzarkGold, new PaymentParameters(PaymentPageType.PuzzlegameOagPicks, TransactionSourceType.PuzzlegameOzarkGold)}
        };

        private readonly IPaymentFlow _paymentFlow;
        private readonly IPaymentSystem _paymentSystem;
        private readonly IViewContext _viewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ISecondCurrencyBalanceService _secondCurrencyBalanceService;
        private readonly IGemsOfferService _gemsOfferService;
        private readonly IFeatureOfferService _featureOfferService;
        private readonly IFeatureProvider _featureProvider;
        /// <summary>
        /// Its token is passed to payment page requests, and its cancellation state is what
        /// Completed reports.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        

        /// <summary>
        /// Created anew for each ProcessPayment call and completed by OnSecondCurrencyChanged on
        /// the first Gods balance change.
        /// </summary>
        private TaskCompletionSource<bool>? _balanceUpdateCompletionSource;

        private IDisposable? _featureOfferSubscription;
        /// <summary>
        /// Set by OnBuyResultReceived during a payment flow and reset at the start of each
        /// ProcessPicksPayment; TryProcessSecondCurrencyPayment waits for a balance update only
        /// when it is true.
        /// </summary>
        private bool _purchaseProvided;

        public bool IsComfortZoneBasedPuzzleGemsOffer => _featureProvider.IsFeatureIdEnabled(GameFeatureString.ComfortZoneBasedPuzzleGemsOffer);

        private bool Completed => _cancellationTokenSource.IsCancellationRequested;
        private double CurrentBalance => _secondCurrencyBalanceService.GetCurrencyBalance(CurrencyId.Gods);

        public PuzzleCardGameExtraPicksService(IPaymentFlow paymentFlow, IPaymentSystem paymentSystem, IViewContext viewContext, IEventBusSubscriber eventBusSubscriber,
            ISecondCurrencyBalanceService secondCurrencyBalanceService, IGemsOfferService gemsOfferService, IFeatureOfferService featureOfferService, IFeatureProvider featureProvider)
        {
            this._paymentFlow = paymentFlow;
            this._paymentSystem = paymentSystem;
            // The service owns a child view context for the payment flow and disposes it in
            // Dispose.
            _viewContext = viewContext.CreateChild();
            _eventBusSubscriber = eventBusSubscriber;
            _secondCurrencyBalanceService = secondCurrencyBalanceService;
            _gemsOfferService = gemsOfferService;
            _featureOfferService = featureOfferService;
            _featureProvider = featureProvider;
            _cancellationTokenSource = new CancellationTokenSource();
        }
        
        public void Dispose()
        {
            _viewContext.Dispose();
            _cancellationTokenSource.Dispose();
            UnsubscribeFeatureOffer();
        }
        
        /// <summary>
        /// Returns the number of picks bought: -1 when no payment page info exists, 0 when a
        /// triggered gems offer still leaves the balance below the cost, otherwise the result of
        /// ProcessPayment.
        /// </summary>
        public async Task<int> BuyExtraPicks(PuzzleGameSkinType skinType)
        {
            PaymentParameters paymentPageParameters = PaymentPageInfos[skinType];
            PaymentPageInfo? paymentInfo = await GetPaymentPageInfo(paymentPageParameters.PaymentPageType);

            if (paymentInfo == null)
            {
                Logger.Error("Failed to retrieve payment page info for purchasing extra picks.");
                return -1;
            }
            
            double cost = paymentInfo.Price;
            long paymentAttributeId = paymentInfo.PaymentPageAttributeId;
            
            // Example: a cost of 100 and a balance of 60 leave 40 missing; with
            // IsComfortZoneBasedPuzzleGemsOffer true and an offer of at least 40 gems, the special
            // offer is shown, and if the balance is still under 100 afterwards no payment is
            // attempted.
            double missingBalanceValue = cost - CurrentBalance;
            if (missingBalanceValue > 0d && IsComfortZoneBasedPuzzleGemsOffer)
            {
                double offeredGemsAmount = await _gemsOfferService.GetOfferedGemsAmount(missingBalanceValue);
                if (offeredGemsAmount >= missingBalanceValue)
                {
                    await TriggerSpecialOffer(missingBalanceValue, paymentPageParameters.PaymentPageSourceType);
                    if (CurrentBalance < cost)
                    {
                        return 0;
                    }
                }
            }

            return await ProcessPayment(cost, paymentAttributeId, paymentInfo.PicksCount, paymentPageParameters.PaymentPageSourceType);
        }

        private Task TriggerSpecialOffer(double missingValue, TransactionSourceType transactionSourceType)
        {
            // The missing amount is truncated to whole units, e.g. 40.7 becomes 40, and the
            // transaction source is passed as its integer value.
            var featureOfferData = new FeatureOfferSecondCurrencyData(FeatureOfferTrigger.PuzzleGameOut,
                FeatureOfferType.ExtraPicksUsingGems, (long)missingValue, (int)transactionSourceType, FeatureOfferDisplayType.Modal);
            return _featureOfferService.Trigger(featureOfferData);
        }

        public async Task<ExtraPicksInfo?> GetExtraPicksInfo(PuzzleGameSkinType skinType)
        {
            PaymentParameters paymentPageParameters = PaymentPageInfos[skinType];
            PaymentPageInfo? paymentInfo = await GetPaymentPageInfo(paymentPageParameters.PaymentPageType);

            if (paymentInfo == null)
            {
                Logger.Error("Failed to retrieve payment page info for purchasing extra picks.");
                // Zero picks, the invalid price marker and a zero old price stand for an
                // unavailable offer.
                return new ExtraPicksInfo(0, InvalidExtraPicksPrice, 0);
            }

            return new ExtraPicksInfo(paymentInfo.PicksCount, paymentInfo.Price, paymentInfo.OldPrice);
        }

        /// <summary>
        /// Every option overwrites info, so the result describes the last option; a response with
        /// no options yields null.
        /// </summary>
        private async Task<PaymentPageInfo?> GetPaymentPageInfo(PaymentPageType paymentPageType)
        {
            PaymentPageInfo? info = null;

            // No extra query parameters are sent, and the shared token lets cancellation abort the
            // request.
            QueryPaymentPageV3Response paymentResponse = await _paymentSystem.GetPaymentPageV3(paymentPageType, new KeyValuePair<string, string>[0], _cancellationTokenSource.Token);

            paymentResponse.options.Each(option =>
            {
                double price = option.cost;
                double oldPrice = option.oldCost;
                long paymentPageAttributeId = option.pageAttributeId;
                int picksCount = ExtractPicksCount(option);

                info = new PaymentPageInfo(price, paymentPageAttributeId, picksCount, oldPrice);
            });

            return info;
        }

        private static int ExtractPicksCount(OptionV3 paymentOption)
        {
            long picks = 0;

            // Only the first bundle item's sku data is read; a missing bundle, item or sku data
            // gives 0 picks.
            Dictionary<string, object>? skuData = paymentOption.bundle?.bundleItems.FirstOrDefault()?.skuData;
            if (skuData == null)
            {
                return 0;
            }

            if (skuData.TryGetValue(PicksFieldName, out object? value))
            {
                // The value is unboxed as long, so it must be stored as a boxed long; an absent
                // key leaves the count at 0.
                picks = (long) value;
            }

            // The cast to int keeps only the low 32 bits of larger values.
            return (int) picks;
        }

        /// <summary>
        /// Tries the picks payment and, after each non-success, retries only when
        /// TryProcessSecondCurrencyPayment confirms enough balance. A Failed result or completion
        /// returns -1, an unconfirmed currency purchase returns 0, and success returns the expected
        /// picks count.
        /// </summary>
        private async Task<int> ProcessPayment(double price, long paymentPageAttributeId, int expectedPicksCount, TransactionSourceType transactionSourceType)
        {
            // Must exist before ProcessPicksPayment subscribes, since OnSecondCurrencyChanged
            // completes it through the null-forgiving operator.
            _balanceUpdateCompletionSource = new TaskCompletionSource<bool>(false);
            
            Logger.Info("ProcessPayment| Try to buy extra picks for second currency.");

            var picksPurchaseResult = await ProcessPicksPayment(price, paymentPageAttributeId, transactionSourceType);

            while (picksPurchaseResult != SecondCurrencySpendingResultType.Success)
            {
                Logger.Info("ProcessPayment| Handle non-successful case of picks purchase.");

                if (picksPurchaseResult == SecondCurrencySpendingResultType.Failed || Completed)
                {
                    // Purchase was rejected or buy service completed for another reason outside this method (e.g in case of cancelling the purchase) 
                    Logger.Info("ProcessPayment| Return 0 picks in case if either purchase result is 'failed' or service completed.");
                    return -1;
                }

                bool result = await TryProcessSecondCurrencyPayment(price);
                if (!result || Completed)
                {
                    // Purchasing second currency was failed or buy service completed for another reason outside this method (e.g in case of cancelling the purchase) 
                    Logger.Info("ProcessPayment| Return 0 picks in case if either second currency payment 'failed' or service completed.");
                    return 0;
                }
                
                Logger.Info("ProcessPayment| Try purchase extra picks again.");
                
                picksPurchaseResult = await ProcessPicksPayment(price, paymentPageAttributeId, transactionSourceType);
            }
            
            Logger.Info("ProcessPayment| Extra picks purchase succeeded. Return expected amount of picks.");
            return expectedPicksCount;
        }

        /// <summary>
        /// Listens for feature-offer purchase events and balance changes only while the payment
        /// flow is awaited; _purchaseProvided is reset first so that it reflects this attempt
        /// alone.
        /// </summary>
        private async Task<SecondCurrencySpendingResultType> ProcessPicksPayment(double price, long paymentPageAttributeId, TransactionSourceType transactionSourceType)
        {
            _purchaseProvided = false;
            SubscribeFeatureOffer();
            SecondCurrencySpendingResultType result = await _paymentFlow.BuyWithSecondCurrencyInViewContext(_viewContext, paymentPageAttributeId, price,
                transactionSourceType, CurrencyId.Gods, true, true, false);
            // Unsubscribing here also removes the balance handler, so a balance change after the
            // flow no longer completes the wait source.
            UnsubscribeFeatureOffer();

            return result;
        }

        /// <summary>
        /// Returns true only when a currency purchase was reported, the service is still running
        /// after both the wait and the refresh, and the refreshed Gods balance covers the price.
        /// </summary>
        private async Task<bool> TryProcessSecondCurrencyPayment(double price)
        {
            if (!_purchaseProvided)
            {
                Logger.Info("TryProcessSecondCurrencyPayment| Return false if purchase was not provided.");
                return false;
            }

            Logger.Info("TryProcessSecondCurrencyPayment| Monitor balance update with semaphore.");
            
            // Wait for balance update or wait for 30 seconds
            await Task.WhenAny(_balanceUpdateCompletionSource.Task, Task.Delay(TimeOut));

            if (Completed)
            {
                Logger.Info("TryProcessSecondCurrencyPayment| Return false if service completed after awaiting TaskCompletionSource.");
                return false;
            }
            
            // The balance is refreshed even after a timeout, so the check below uses the latest
            // balance either way.
            await _secondCurrencyBalanceService.RefreshBalance(BalanceUpdateType.Default);
            
            if (Completed)
            {
                Logger.Info("TryProcessSecondCurrencyPayment| Return false if service completed after awaiting balance refresh.");
                return false;
            }
            
            double currentBalance = _secondCurrencyBalanceService.GetCurrencyBalance(CurrencyId.Gods);
            // Example: a balance of 100 against a price of 100 passes, while 99.5 does not.
            bool result = currentBalance >= price;
            
            Logger.Info($"TryProcessSecondCurrencyPayment| Current user's gems balance is {currentBalance}.");
            Logger.Info($"TryProcessSecondCurrencyPayment| Return {result} once second currency balance updated cause 'enoughGems' == {result}.");

            return result;
        }

        private void SubscribeFeatureOffer()
        {
            // Subscribes to the FeatureOffer channel's closed-with-buy-success event, which
            // carries the payment page type.
            _featureOfferSubscription = _eventBusSubscriber.Subscribe<PaymentPageType>("FeatureOffer",
                "FeatureOfferClosedWithBuySuccess", OnBuyResultReceived);
            _secondCurrencyBalanceService.SecondCurrencyChanged += OnSecondCurrencyChanged;
        }

        private void UnsubscribeFeatureOffer()
        {
            _featureOfferSubscription.DisposeIfNotNull();
            _featureOfferSubscription = null;
            _secondCurrencyBalanceService.SecondCurrencyChanged -= OnSecondCurrencyChanged;
        }

        private void OnSecondCurrencyChanged(SecondCurrencyInfo secondCurrencyInfo)
        {
            if (secondCurrencyInfo.CurrencyId != CurrencyId.Gods)
            {
                return;
            }
            
            Logger.Info("OnSecondCurrencyBalanceChanged| Second currency balance changed.");
            
            _secondCurrencyBalanceService.SecondCurrencyChanged -= OnSecondCurrencyChanged; // Unsubscribe once time changed triggered
            // TrySetResult leaves an already completed source unchanged, so a repeated call does
            // not throw.
            _balanceUpdateCompletionSource!.TrySetResult(true);
        }

        private void OnBuyResultReceived(PaymentPageType pageType)
        {
            Logger.Info($"OnBuyResultReceived| Handled buy result received event with payment page type {pageType}");
            // Only a purchase on this page type counts as provided currency; other page types are
            // logged and ignored.
            if (pageType == PaymentPageType.DiamondUsePayPage)
            {
                _purchaseProvided = true;
            }
        }
        
        
        /// <summary>
        /// Immutable snapshot of one payment option; the constructor takes the old price last,
        /// unlike the property order.
        /// </summary>
        private sealed class PaymentPageInfo
        {
            public double Price { get; }
            
            public double OldPrice { get; }
        
            public long PaymentPageAttributeId { get; }
        
            public int PicksCount { get; }

            public PaymentPageInfo(double price, long paymentPageAttributeId, int picksCount, double oldPrice)
            {
                Price = price;
                PaymentPageAttributeId = paymentPageAttributeId;
                PicksCount = picksCount;
                OldPrice = oldPrice;
            }
        }
        
        /// <summary>
        /// Pairs a skin's payment page type with the transaction source used for its purchases and
        /// feature offers.
        /// </summary>
        private sealed class PaymentParameters
        {
            public PaymentPageType PaymentPageType { get; }
            
            public TransactionSourceType PaymentPageSourceType { get; }
            
            public PaymentParameters(PaymentPageType paymentPageType, TransactionSourceType paymentPageSourceType)
            {
                PaymentPageType = paymentPageType;
                PaymentPageSourceType = paymentPageSourceType;
            }
        }
    }
}
