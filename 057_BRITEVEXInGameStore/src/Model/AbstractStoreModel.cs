/*
 * Holds the shared state of a store screen: the current offers, a per-currency balance table
 * filled from the caller's dictionary at construction, and the button parameters that a builder
 * fills in. Balance changes only affect currencies present at construction. An unknown currency
 * reads as zero, and writes to it are ignored. Subclasses supply GetPaymentOptionsByType to map a
 * purchase type to an offer's payment options, and UpdateOffers swaps the offer list and raises
 * OnUpdate for listeners.
 */
using System;
using System.Collections.Generic;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model
{
    public abstract class AbstractStoreModel: IStoreModel
    {
        public List<OfferModel> Offers { get; private set; }
        public event Action OnUpdate;
        public List<ButtonParams> ButtonsParams { get; set; }
        /// <summary>
        /// Keys are fixed by the constructor; no method here adds a currency afterwards.
        /// </summary>
        protected readonly Dictionary<CurrencyId, double> Balances = new Dictionary<CurrencyId, double>();

        public AbstractStoreModel(List<OfferModel> offers, IDictionary<CurrencyId, double> balances)
        {
            Offers = offers;

            foreach (var currency in balances.Keys)
            {
                Balances.Add(currency, balances[currency]);
            }
        }

        public abstract PaymentPageTemplateOptionModel GetPaymentOptionsByType(int purchaseType);

        public double GetBalance(CurrencyId currencyId)
        {
            if (!Balances.ContainsKey(currencyId))
            {
                return 0d;
            }

            return Balances[currencyId];
        }

        public void DecreaseBalance(double cost, CurrencyId currencyId)
        {
            if (!Balances.ContainsKey(currencyId))
            {
                return;
            }

            // A cost larger than the balance makes it negative; nothing clamps it at zero.
            Balances[currencyId] -= cost;
        }

        public void IncreaseBalance(double cost, CurrencyId currencyId)
        {
            if (!Balances.ContainsKey(currencyId))
            {
                return;
            }

            Balances[currencyId] += cost;
        }

        /// <summary>
        /// Replaces the stored balance with the passed value instead of applying it as a delta.
        /// </summary>
        public void UpdateBalance(double cost, CurrencyId currencyId)
        {
            if (!Balances.ContainsKey(currencyId))
            {
                return;
            }

            Balances[currencyId] = cost;
        }

        public void UpdateOffers(List<OfferModel> offers)
        {
            Offers = offers;
            // Raised only after Offers is replaced, so handlers see the new list.
            OnUpdate?.Invoke();
        }
    }
}
