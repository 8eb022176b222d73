/*
 * Lists the costs of coin offers on the cached payment page and signals when that page data
 * changes. GetCoinsCosts reads the model from the cache service, and the constructor forwards the
 * cache's DataUpdated as Updated until Dispose unsubscribes.
 */
using System.Linq;
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model;
using SF.Common.Model;
using BRITEVEX.Shared.Payments.Service;

namespace BRITEVEX.PaymentPageFacelift.Service
{
	public class PaymentPageFaceliftCoinsCostsMonitor : ICoinsCostsMonitor, System.IDisposable
	{
		private readonly PaymentPageFaceliftCacheService _paymentPageCacheService;

		#region ICoinsCostsMonitor

		public event System.Action Updated = () => { };

		#endregion

		public PaymentPageFaceliftCoinsCostsMonitor(PaymentPageFaceliftCacheService paymentPageCacheService)
		{
			_paymentPageCacheService = paymentPageCacheService;
			_paymentPageCacheService.DataUpdated += OnPaymentPageDataUpdated;
		}

		#region ICoinsCostsMonitor

		public async Task<double[]> GetCoinsCosts()
		{
			// Keeps the options of Coins-type cards whose first main benefit has SkuId 0 and
			// returns their costs in card and option order; with no such options the array is
			// empty.
			return (await _paymentPageCacheService.GetModel())
				.CardHolders.SelectMany(ch => ch.Cards)
				.Where(card => card.Type == PaymentPageTemplateCardType.Coins)
				.SelectMany(card => card.Options)
				.Where(option => option.MainBenefits[0].SkuId == (SkuId)0L)
				.Select(option => option.Cost)
				.ToArray();
		}

		#endregion

		private void OnPaymentPageDataUpdated()
		{
			Updated();
		}

		public void Dispose()
		{
			_paymentPageCacheService.DataUpdated -= OnPaymentPageDataUpdated;
		}
	}
}
