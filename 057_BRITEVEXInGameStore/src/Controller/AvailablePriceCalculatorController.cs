/*
 * Works out whether the balance in one currency covers the cheapest active offer in that currency,
 * and whether any active offer uses that currency at all. WithData sets the model and currency and
 * publishes the result once; with notifyEveryUpdate it also republishes on model updates and on
 * balance changes of that currency. Other code can also ask on demand through the request
 * subscription made in OnInitialize, and OnDispose removes all of these hooks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using Monosyne.Ext;
using EventBus.Events.Data;
using SF.Common.Controllers.Infra;
using BRITEVEX.InGameStore.Api.EventBus.AvailablePrice;
using BRITEVEX.InGameStore.Model;
using BRITEVEX.InGameStore.Model.EvroTec;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;

namespace BRITEVEX.InGameStore.Controller
{
    public class AvailablePriceCalculatorController : ControllerBase
    {
        private IStoreModel _storeModel;
        private CurrencyId _currencyId;
        private readonly IEventBusService _eventBusService;
        private readonly ISecondCurrencyBalanceService _balanceService;

        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public AvailablePriceCalculatorController(IEventBusService eventBusService, ISecondCurrencyBalanceService balanceService)
        {
            _eventBusService = eventBusService;
            _balanceService = balanceService;
        }

        protected override void OnInitialize()
        {
            // The request handler exists from initialization, so it can be asked before WithData,
            // in which case CheckAvailablePrice answers null.
            _subscriptions.Add(_eventBusService.SubscribeRequest<UnitSerializable, AvailablePriceDto>("BRITEVEX.InGameStoreTopic", "BRITEVEX.CheckAvailablePrice", CheckAvailablePrice));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            // Unhooks only when the model is an AbstractStoreModel, the same condition WithData
            // uses when hooking.
            if (_storeModel is AbstractStoreModel storeModel)
            {
                storeModel.OnUpdate -= Notify;
            }

            // Removing a handler that was never added, as when notifyEveryUpdate was false, has no
            // effect.
            _balanceService.OnBalanceChanged -= OnBalanceChanged;
        }

        public void WithData(IStoreModel storeModel, CurrencyId currencyId, bool notifyEveryUpdate = false)
        {
            _storeModel = storeModel;
            _currencyId = currencyId;
            // Publishes immediately, so WithData needs a non-null model whose offers list is set.
            Notify();
            if (notifyEveryUpdate)
            {
                if (_storeModel is AbstractStoreModel abstractStoreModel)
                {
                    abstractStoreModel.OnUpdate += Notify;
                }

                _balanceService.OnBalanceChanged += OnBalanceChanged;
            }
        }

        private void OnBalanceChanged(double balance, CurrencyId currencyId, BalanceUpdateType updateType)
        {
            // Balance changes in other currencies are ignored.
            if (currencyId == _currencyId)
            {
                Notify();
            }
        }

        private void Notify()
        {
            _eventBusService.SerializeAndPublish("BRITEVEX.InGameStoreTopic", "BRITEVEX.CalculatedAvailablePrice", CalculateAvailablePrice(_storeModel, _currencyId));
        }

        private Task<AvailablePriceDto> CheckAvailablePrice(UnitSerializable unit, System.Threading.CancellationTokenSource token)
        {
            if (_storeModel != null)
            {
                return Task.FromResult(CalculateAvailablePrice(_storeModel, _currencyId));
            }
            // No model has been set yet, so the reply is null rather than a computed result.
            return Task.FromResult<AvailablePriceDto>(null);
        }
        private AvailablePriceDto CalculateAvailablePrice(IStoreModel storeModel, CurrencyId currencyId)
        {
            // With active offers costing 30 and 50 in this currency, a balance of 40 gives
            // ContainsAvailablePrice true and a balance of 20 gives false.
            var minPrice = CalculateMinPriceByCurrency(storeModel.Offers, currencyId);
            var balance = storeModel.GetBalance(currencyId);

            // With no matching offer the minimum is 0, so ContainsAvailablePrice is true for any
            // non-negative balance; ContainsAvailableOfferByCurrency being false tells that case
            // apart.
            return new AvailablePriceDto()
            {
                ContainsAvailablePrice = balance >= minPrice,
                ContainsAvailableOfferByCurrency = IsOfferWithCurrency(storeModel.Offers, currencyId),
            };
        }
        public double CalculateMinPriceByCurrency(List<OfferModel> offers, CurrencyId minByCurrency)
        {
            var minPrice = 0d;
            // Inactive offers and offers in other currencies are skipped; the length check keeps
            // Min from throwing on an empty array.
            var availableOffers = offers.Where(o => o.IsActiveOffer && minByCurrency == o.PaymentOptions.CurrencyId).ToArray();
            if (availableOffers.Length > 0)
            {
                minPrice = availableOffers.Min(o => o.Cost);
            }
            return minPrice;
        }
        private static bool IsOfferWithCurrency(List<OfferModel> offers, CurrencyId currencyId)
        {
            // True as soon as one active offer uses the currency.
            return offers.FirstOrDefault(o => o.IsActiveOffer && currencyId == o.PaymentOptions.CurrencyId) != null;
        }
    }
}
