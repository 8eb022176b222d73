/*
 * Starts a store purchase for a tile and shows a follow-up popup that depends on the outcome.
 * Execute keeps an overlay on the controller's view while MakePurchase maps the tile to a payment
 * type and hands the purchase to BuyWithSlotoBucks, passing transaction creation as a deferred
 * callback. A stopped controller gets no popups, and the flow result is returned unchanged in
 * every case.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Model;
using SF.Common.View;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Contracts.View;
using BRITEVEX.Payments.API.Converter;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using BRITEVEX.SlotoStore.ViewModel.Tiles.Info;
using XLog;

namespace BRITEVEX.SlotoStore.Purchase.Commands
{
	public class SlotoStorePurchaseCommand
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("SlotoStorePurchaseCommand");
		private readonly IPaymentFlow _paymentFlow;
		private readonly IPaymentPopups _paymentPopups;
		private readonly IPaymentSystem _paymentSystem;
		private readonly IOverlayFactory _overlayFactory;

		public SlotoStorePurchaseCommand(
			IPaymentFlow paymentFlow,
			IPaymentPopups paymentPopups,
			IPaymentSystem paymentSystem,
			IOverlayFactory overlayFactory)
		{
			_paymentFlow = paymentFlow;
			_paymentPopups = paymentPopups;
			_paymentSystem = paymentSystem;
			_overlayFactory = overlayFactory;
		}

		/// <summary>
		/// Make a purchase for item from slotostore
		/// </summary>
		public async Task<PaymentFlowResult> Execute(
			IControllerBase controller,
			SlotoStoreTileContent tileContent,
			TransactionSourceType sourceType,
			string inAppId = "")
		{
			// The overlay stays up through the purchase and any result popup, and it is disposed
			// on every exit, including the early return for a stopped controller.
			using (_overlayFactory.Show(controller.ViewContext))
			{
				var paymentFlowResult = await MakePurchase(tileContent, sourceType, inAppId, controller);

				Log.Info($"Payment status = {paymentFlowResult.Status}");

				if (controller.StopToken.IsCancellationRequested)
				{
					Log.Info("Parent controller stopped.");
					return paymentFlowResult;
				}

				using (var childContext = controller.ViewContext.CreateChild())
				{
					// Success and HandleManually show nothing here, and any status not listed also
					// falls through with no popup.
					switch (paymentFlowResult.Status)
					{
						case PaymentFlowStatus.Blocked:
							await _paymentPopups.ShowPaymentsRestrictedPopup(controller, childContext);
							break;
						case PaymentFlowStatus.PaymentFailed:
						case PaymentFlowStatus.Cancelled:
							await _paymentPopups.ShowPurchaseFailedPopup(controller, string.Empty, childContext);
							break;
						case PaymentFlowStatus.Failed:
							await _paymentPopups.ChooseAndShowPurchaseFailedPopup(controller, paymentFlowResult.Payment, childContext);
							break;
						case PaymentFlowStatus.Success:
							break;
						case PaymentFlowStatus.HandleManually:
							break;
					}

					Log.Info(LogCategory.Feature | LogCategory.Payments, $"PaymentFlow result status {paymentFlowResult.Status}");
					return paymentFlowResult;
				}
			}
		}

		private Task<PaymentFlowResult> MakePurchase(SlotoStoreTileContent tileContent, TransactionSourceType sourceType, string inAppId, IControllerBase controller)
		{
			// skuId keeps the default SkuId for every tile type except GemsPP, which gets
			// SecondCurrencyPackage; the converted payment type is used for both the transaction
			// and the flow.
			var skuId = default(SkuId);
			if (tileContent.Type == SlotoStoreTileType.GemsPP)
			{
				skuId = SkuId.SecondCurrencyPackage;
			}

			// Direct cast: a tile whose Info is not a SlotoStorePaymentPageTileInfo throws
			// InvalidCastException before any payment starts.
			var option = (SlotoStorePaymentPageTileInfo)tileContent.Info;
			var paymentType = SkuIdToPaymentTypeConverter.Convert(skuId);

			// Passed to the flow as a delegate rather than called here, so BuyWithSlotoBucks
			// decides whether and when a transaction is created; it captures option, sourceType
			// and inAppId.
			Task<CreateTransactionResult> CreateTransaction() =>
				_paymentSystem.CreateTransaction(
					paymentType,
					option.MobileProductName,
					option.Cost,
					option.PaymentPageId,
					option.OptionId,
					option.PageAttributeId,
					sourceType,
					new KeyValuePair<string, string>[] { },
					null,
					inAppId,
					"");

			return _paymentFlow.BuyWithSlotoBucks(
				controller,
				option.PageAttributeId,
				paymentType,
				option.MobileProductName,
				option.Cost,
				null,
				CreateTransaction);
		}
	}
}
