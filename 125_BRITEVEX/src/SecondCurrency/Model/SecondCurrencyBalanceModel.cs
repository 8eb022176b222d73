/*
 * Keeps a balance per currency id, seeded with seven known currencies at the no-data value.
 * Updates pass through each currency's timestamp check, and reads return -1 for ids that have
 * never been added.
 */
using System.Collections.Generic;

using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SecondCurrency.Model
{
    public class SecondCurrencyBalanceModel
    {
        private readonly Dictionary<CurrencyId, SecondCurrencyBalance> _currencies;

        /// <summary>
        /// Create empty balance model.
        /// </summary>
        public SecondCurrencyBalanceModel()
        {
            _currencies = new Dictionary<CurrencyId, SecondCurrencyBalance>()
            {
                {CurrencyId.GEM, new SecondCurrencyBalance(CurrencyId.GEM)},
                {CurrencyId.GEM_2, new SecondCurrencyBalance(CurrencyId.GEM_2)},
                {CurrencyId.KNIGHTS_GEM, new SecondCurrencyBalance(CurrencyId.KNIGHTS_GEM)},
                {CurrencyId.MERMAIDS_GEM, new SecondCurrencyBalance(CurrencyId.MERMAIDS_GEM)},
                {CurrencyId.SPHINX_GEM, new SecondCurrencyBalance(CurrencyId.SPHINX_GEM)},
                {CurrencyId.UNICORN_GEM, new SecondCurrencyBalance(CurrencyId.UNICORN_GEM)},
                {CurrencyId.SLOTO_BUCKS, new SecondCurrencyBalance(CurrencyId.SLOTO_BUCKS)}
            };
        }

        public bool Update(CurrencyId currencyId, double value, long updateDataTs)
        {
            // An id outside the seeded set is added on its first update, so later reads return its
            // value instead of -1.
            if (!_currencies.TryGetValue(currencyId, out SecondCurrencyBalance balance))
            {
                balance = new SecondCurrencyBalance(currencyId);
                _currencies.Add(currencyId, balance);
            }

            // Returns whether the value was applied, according to the timestamp rule in
            // SecondCurrencyBalance.Update.
            return balance.Update(value, updateDataTs);
        }

        public double GetCurrencyValue(CurrencyId currencyId)
        {
            // Defaults to the no-data marker, so readers such as the balance controller can show
            // an unknown state for unseen ids.
            double value = SecondCurrencyBalance.NoBalanceDataValue;
            if (_currencies.TryGetValue(currencyId, out SecondCurrencyBalance balance))
            {
                value = balance.Value;
            }

            return value;
        }
    }
}
