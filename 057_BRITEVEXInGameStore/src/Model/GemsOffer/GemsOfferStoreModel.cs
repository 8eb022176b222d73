/*
 * Holds the gems offer's offers, its buttons and a private copy of the player's balances per
 * currency. The constructor copies each balance entry into its own dictionary, so Decrease,
 * Increase and Update change only this copy and not the caller's dictionary. Every balance method
 * ignores currencies absent at construction, and GetBalance reports 0 for them.
 */
using System.Collections.Generic;
using System.Linq;
using PaymentPageTemplate.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.InGameStore.Model.GemsOffer {

    public class GemsOfferStoreModel : IStoreModel {
        /// <summary>
        /// Keys are fixed at construction; no method adds a currency later.
        /// </summary>
        readonly IDictionary<CurrencyId, double> _balances = new Dictionary<CurrencyId, double>();

        public List<OfferModel> Offers { get; private set; }
        public List<ButtonParams> ButtonsParams { get; set; }

        public GemsOfferStoreModel(List<OfferModel> offers,
            IDictionary<CurrencyId, double> balances) {
            Offers = offers;
            // balances must not be null; each entry is copied once.
            foreach (var key in balances.Keys) {
                _balances.Add(key, balances[key]);
            }
        }

        /// <summary>
        /// Matches the argument directly against PositionId; null when no offer has it.
        /// </summary>
        public PaymentPageTemplateOptionModel GetPaymentOptionsByType(int positionId) {
            return Offers
                .FirstOrDefault(
                    o => o.PositionId == positionId)?.
                PaymentOptions;
        }

        public double GetBalance(CurrencyId currencyId) {
            if (!_balances.ContainsKey(currencyId)) {
                return 0;
            }

            return _balances[currencyId];
        }

        public void DecreaseBalance(double cost, CurrencyId currencyId) {
            if (!_balances.ContainsKey(currencyId)) {
                return;
            }

            // For example 100 with cost 30 becomes 70; the result is not clamped at zero.
            _balances[currencyId] -= cost;
        }

        public void IncreaseBalance(double cost, CurrencyId currencyId) {
            if (!_balances.ContainsKey(currencyId)) {
                return;
            }

            _balances[currencyId] += cost;
        }

        public void UpdateBalance(double cost, CurrencyId currencyId) {
            if (!_balances.ContainsKey(currencyId)) {
                return;
            }

            // Overwrites the stored balance with the given value instead of adjusting it.
            _balances[currencyId] = cost;
        }

        /// <summary>
        /// Replaces the list; ButtonsParams is not rebuilt here.
        /// </summary>
        public void UpdateOffers(List<OfferModel> offers) {
            Offers = offers;
        }
    }

}
