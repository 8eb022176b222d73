/*
 * Answers whether an after-purchase bonus is active by looking for known SKU ids among the
 * benefits in the cached payment page model. Each bonus type maps to a fixed SKU array, and each
 * check awaits the cache service's model and flattens its card holders, cards and benefits. The
 * constructor subscribes to the cache's DataUpdated and re-raises it as this service's own event
 * until Dispose unsubscribes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Model;
using BRITEVEX.Shared.Payments.Service;

namespace BRITEVEX.PaymentPageFacelift.Service
{
	public class PaymentPageFaceliftAfterPurchaseBonusIndicatorsService : IAfterPurchaseBonusIndicatorsService, System.IDisposable
	{
		private readonly PaymentPageFaceliftCacheService _paymentPageCacheService;
		/// <summary>
		/// Looking up a bonus type missing from this map throws KeyNotFoundException; DrinkOnUs
		/// maps to an empty array, so Contains never matches and both checks return false for it.
		/// </summary>
		private readonly Dictionary<AfterPurchaseBonusType, SkuId[]> _bonusTypeToSkuIds = new Dictionary<AfterPurchaseBonusType, SkuId[]>
		{
			{ AfterPurchaseBonusType.Stash, new []{ (SkuId)93L, (SkuId)10004L } },
			{ AfterPurchaseBonusType.FEATURE_BANK, new []{ (SkuId)10003L } },
			// The coins result asks for drinks-on-us on every purchase; no SKU of it is known to this client.
			{ AfterPurchaseBonusType.DrinkOnUs, new SkuId[0] }
		};

		#region IAfterPurchaseBonusIndicatorsService

		/// <summary>
		/// Starting with an empty delegate lets the event be raised with no subscribers and no null
		/// check.
		/// </summary>
		public event System.Action DataUpdated = () => { };

		#endregion

		public PaymentPageFaceliftAfterPurchaseBonusIndicatorsService(PaymentPageFaceliftCacheService paymentPageCacheService)
		{
			_paymentPageCacheService = paymentPageCacheService;
			_paymentPageCacheService.DataUpdated += OnPaymentPageDataUpdated;
		}

		#region IAfterPurchaseBonusIndicatorsService

		public Task<AfterPurchaseBonusType[]> GetBonusIndicatorsData()
		{
			throw new System.NotImplementedException("Method should not be called with Facelift Payment Page enabled");
		}

		public async Task<bool> HasActiveBonus(AfterPurchaseBonusType bonusType)
		{
			var model = await _paymentPageCacheService.GetModel();
			var skuIds = _bonusTypeToSkuIds[bonusType];
			// Example: for Stash the set is 93 and 10004, so any card whose benefits include SkuId
			// 10004 makes the result true.
			return model.CardHolders
				.SelectMany(holder => holder.Cards)
				.SelectMany(card => card.Benefits)
				.Any(benefit => skuIds.Contains(benefit.SkuId));
		}

		public async Task<bool> HasActiveBonusByOption(AfterPurchaseBonusType bonusType, int optionId)
		{
			var model = await _paymentPageCacheService.GetModel();
			var skuIds = _bonusTypeToSkuIds[bonusType];
			// Only cards offering an option with this optionId are kept, and their card-level
			// Benefits are tested, not anything on the matching option itself.
			return model
				.CardHolders.SelectMany(holder => holder.Cards)
				.Where(card => card.Options.Any(option => option.OptionId == optionId))
				.SelectMany(card => card.Benefits)
				.Any(benefit => skuIds.Contains(benefit.SkuId));
		}

		#endregion

		private void OnPaymentPageDataUpdated()
		{
			DataUpdated();
		}

		public void Dispose()
		{
			_paymentPageCacheService.DataUpdated -= OnPaymentPageDataUpdated;
		}
	}
}
