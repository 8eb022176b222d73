using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API.Model;

namespace BRITEVEX.SecondCurrency.API
{
    /// <summary>
    /// Spends second currency on a payment page's offer.
    /// </summary>
    public interface ISecondCurrencySpendingService
    {
        Task<SecondCurrencySpendingResult> Purchase(long paymentPageAttributeId, double price, int transactionSourceType, CurrencyId currencyId = CurrencyId.Gems);
    }
}
