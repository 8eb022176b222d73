/*
 * Routes the outcome of a store purchase to the handler for its result type and sums it up as a
 * PaymentPageResult. A null or empty result takes the failure path: three feature offers are
 * triggered in sequence, then a purchase-failed personal offer, and only IsHandled is set. Any
 * other result is sent by runtime type to the coins, gems or boosters handler, whose boolean
 * becomes IsHandled, and type tests fill in the remaining flags.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Boosters.API.Model;
using BRITEVEX.FeatureOffer.API;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.PersonalOffers.API.Service;
using BRITEVEX.SlotoStore.Purchase.Result.Commands.Handlers;

namespace BRITEVEX.SlotoStore.Purchase.Result.Commands
{
	public class SlotoStoreHandlePurchaseResultCommand
	{
		private readonly IPersonalOffersService _personalOffers;
		private readonly IFeatureOfferService _featureOfferService;
		private readonly ICommandFactory _commandFactory;

		public SlotoStoreHandlePurchaseResultCommand(
			IPersonalOffersService personalOffers,
			IFeatureOfferService featureOfferService,
			ICommandFactory commandFactory
		)
		{
			_personalOffers = personalOffers;
			_featureOfferService = featureOfferService;
			_commandFactory = commandFactory;
		}

		public async Task<BRITEVEX.Payments.API.Model.Result.PaymentPageResult> Execute(BuyResultBase buyResult, IControllerBase controller)
		{
			// Null and EmptyBuyResult.Instance are treated alike: no handler runs, and IsHandled
			// stays false unless the personal offer reports that it handled the event.
			if (buyResult == null || buyResult == EmptyBuyResult.Instance)
			{
				await TriggerFeatureOffers(controller.StopToken);
				var isHandled = false;
				if (!controller.StopToken.IsCancellationRequested)
				{
					isHandled = await _personalOffers.TriggerOffer(TriggerType.PurchaseFailed);
				}

				return new BRITEVEX.Payments.API.Model.Result.PaymentPageResult { IsHandled = isHandled };
			}

			var isResultHandled = await HandlePaymentPageResult(buyResult, controller);
			var boostersResult = buyResult as BuyBoostersResultBase;
			// For a result that is not a BuyBoostersResultBase, BoosterType is 0, and IsHandled
			// mirrors whatever the dispatched handler returned.
			var result = new BRITEVEX.Payments.API.Model.Result.PaymentPageResult
			{
				IsHandled = isResultHandled,
				IsCoinsResult = buyResult is BuyCoinsResult,
				IsGemsResult = buyResult is BuySecondCurrencyResult,
				IsBoosterResult = buyResult is BuyBoostersResultBase,
				BoosterType = boostersResult != null ? (int)boostersResult.Type : 0
			};
			return result;
		}

		private Task<bool> HandlePaymentPageResult(BuyResultBase result, IControllerBase controller)
		{
			// Cases are tested top to bottom and the first matching type wins; an unknown result
			// type returns false without showing anything.
			switch (result)
			{
				case BuyCoinsResult coinsResult:
					return _commandFactory.Get<SlotoStoreHandleCoinsPurchaseCommand>().Execute(controller, coinsResult);
				case BuySecondCurrencyResult gemsResult:
					return _commandFactory.Get<SlotoStoreHandleGemsPurchaseCommand>().Execute(controller, gemsResult);
				case BuyBoostersResultBase boostersResult:
					return _commandFactory.Get<SlotoStoreHandleBoosterPurchaseCommand>().Execute(controller, boostersResult);
				default:
					return Task.FromResult(false);
			}
		}

		private async Task TriggerFeatureOffers(System.Threading.CancellationToken cancellationToken)
		{
			var featureOfferData = new FeatureOfferData(FeatureOfferTrigger.OnPurchaseFinished, FeatureOfferType.BoosterReminderNotification);
			await _featureOfferService.Trigger(featureOfferData, cancellationToken);

			// Each trigger is awaited before the next, and a cancelled token stops the sequence,
			// so a stop after the first trigger leaves the other two untriggered.
			if (cancellationToken.IsCancellationRequested) return;

			featureOfferData = new FeatureOfferData(FeatureOfferTrigger.OnPurchaseFinished, FeatureOfferType.BoostersPromotion);
			await _featureOfferService.Trigger(featureOfferData, cancellationToken);

			if (cancellationToken.IsCancellationRequested) return;

			featureOfferData = new FeatureOfferData(FeatureOfferTrigger.OnPurchaseFinished, FeatureOfferType.SkylandsPromotion);
			await _featureOfferService.Trigger(featureOfferData, cancellationToken);
		}
	}
}
