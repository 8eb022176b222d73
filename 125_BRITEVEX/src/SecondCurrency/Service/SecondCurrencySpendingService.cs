/*
 * Spends second currency. The price is first checked against the balance service's locally cached
 * balance, and the purchase API is called only when the cache covers it.
 */
using System.Threading.Tasks;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Model;
using BRITEVEX.SecondCurrency.Interface;

namespace BRITEVEX.SecondCurrency.Service
{
	public class SecondCurrencySpendingService : ISecondCurrencySpendingService
	{
		private readonly ISecondCurrencyApi _secondCurrencyApi;
		private readonly ISecondCurrencyBalanceService _secondCurrencyBalance;

		public SecondCurrencySpendingService(ISecondCurrencyApi secondCurrencyApi, ISecondCurrencyBalanceService secondCurrencyBalance)
		{
			_secondCurrencyApi = secondCurrencyApi;
			_secondCurrencyBalance = secondCurrencyBalance;
		}

		public async Task<SecondCurrencySpendingResult> Purchase(long paymentPageAttributeId, double price, int transactionSourceType, CurrencyId currencyId = CurrencyId.Gems)
		{
			var balance = _secondCurrencyBalance.GetCurrencyBalance(currencyId);
			// For price 150 and balance 100, differ is 50 and is reported as the shortfall. For
			// price 100 and balance 100, differ is 0 and the purchase proceeds.
			var differ = price - balance;
			if (differ > 0)
			{
				return new SecondCurrencySpendingResult(SecondCurrencySpendingResultType.NotEnoughBalance, differ, currencyId);
			}

			var result = SecondCurrencySpendingResultType.Success;
			try
			{
				await _secondCurrencyApi.Purchase(paymentPageAttributeId, transactionSourceType);
			}
            catch (Core.AppException)
			{
				result = SecondCurrencySpendingResultType.PurchaseFailed;
			}

			// The result reports the currencyId that was passed.
			return new SecondCurrencySpendingResult(result, 0, currencyId);
		}
	}
}
