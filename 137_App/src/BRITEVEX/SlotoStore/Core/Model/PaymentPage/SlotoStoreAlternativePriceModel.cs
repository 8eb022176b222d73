using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.SlotoStore.Core.Model.PaymentPage
{
    /// <summary>
    /// An option's price in another currency (the local price); Empty when the page gives none.
    /// </summary>
    public class SlotoStoreAlternativePriceModel
    {
        public static readonly SlotoStoreAlternativePriceModel Empty = new SlotoStoreAlternativePriceModel(default(CurrencyId), 0);

        public readonly CurrencyId CurrencyId;
        public readonly double Value;

        public SlotoStoreAlternativePriceModel(CurrencyId currencyId, double value)
        {
            CurrencyId = currencyId;
            Value = value;
        }
    }
}
