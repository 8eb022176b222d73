/*
 * Asynchronous API that fetches balances for several currency ids in one call and makes a purchase
 * by payment page attribute id and transaction source type.
 */
using System.Threading.Tasks;
using BRITEVEX.SecondCurrency.Model.Dto;

namespace BRITEVEX.SecondCurrency.Interface
{
    public interface ISecondCurrencyApi
    {
        Task<SecondCurrencyBalancesPackDto> GetBalance(string[] currencyIds);

        Task<MakePurchaseResponse> Purchase(long paymentPageAttributeId, int transactionSourceType);
    }
}
