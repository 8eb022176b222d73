/*
 * Builds quick-buy offer analytics events and logs them through the injected analytics service.
 * The impression-shown and purchase-started methods work the same way: each takes a sale percent
 * from the offer's coins benefit, picks a size-format string, reads the trigger's configured time
 * from the trigger settings and formats cost, coin amount and machine id as strings for the ES
 * factory methods. The trigger and offer-received events carry only the trigger type, plus the
 * offer id for the received event, and pass null in the other fields.
 */
using System.Globalization;
using PaymentPageTemplate.API.Model.Benefits;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.QuickBuyOffer.Settings;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.QuickBuyOffer.Analytics
{
	public class QuickBuyOfferAnalytics
	{
		private const string POPUP_BIG = "popup_big";
		private const string POPUP_SMALL = "popup_small";

		private readonly RenvatraAnalytics _analytics;
		private readonly QuickBuyOfferPanelSettings _panelSettings;
		private readonly QuickBuyOfferTriggerSettings _triggerSettings;

		public QuickBuyOfferAnalytics(RenvatraAnalytics analytics, 
			QuickBuyOfferPanelSettings panelSettings, 
			QuickBuyOfferTriggerSettings triggerSettings)
		{
			_analytics = analytics;
			_panelSettings = panelSettings;
			_triggerSettings = triggerSettings;
		}

		public void SendImpressionShownEvent(int machineId,
			PersonalOfferViewModel offerViewModel, TriggerType triggerId)
		{
			var salePercent = GetSalePercent(offerViewModel.CoinsBenefit);
			// The big popup format is used only when the init screen is enabled and the panel is
			// not shown in the widget panel; for example, InitScreenEnabled true with
			// ShowInWidgetPanel true gives popup_small.
			var defaultSizeFormat = _panelSettings.InitScreenEnabled && !_panelSettings.ShowInWidgetPanel ? POPUP_BIG : POPUP_SMALL;
			_analytics.LogEvent(ES.QuickBuyOfferImpressionSuccessEvent(
				offerViewModel.OfferId,
				offerViewModel.AssetId,
				defaultSizeFormat,
				GetX(triggerId),
				offerViewModel.Cost.ToString(CultureInfo.InvariantCulture),
				offerViewModel.CoinsAmount.ToString(),
				salePercent,
				machineId.ToString()
			));
		}

		public void SendImpressionPurchaseEvent(int machineId,
			TransactionSourceType transactionSourceType, PersonalOfferViewModel offerViewModel, TriggerType triggerId)
		{
			var salePercent = GetSalePercent(offerViewModel.CoinsBenefit);
			// The purchase event chooses its format from the transaction source, not from the
			// panel settings: ImpressionPayment gives popup_big and any other source gives
			// popup_small.
			var defaultSizeFormat = transactionSourceType == TransactionSourceType.ImpressionPayment ? POPUP_BIG : POPUP_SMALL;
			_analytics.LogEvent(ES.QuickBuyOfferPurchaseStartedEvent(
				offerViewModel.OfferId,
				offerViewModel.AssetId,
				defaultSizeFormat,
				GetX(triggerId),
				offerViewModel.Cost.ToString(CultureInfo.InvariantCulture),
				offerViewModel.CoinsAmount.ToString(),
				salePercent,
				machineId.ToString(),
				((int)transactionSourceType).ToString()
			));
		}
		
		public void SendTriggerEvent(int triggerType)
		{
			_analytics.LogEvent(ES.QuickBuyOfferSendTriggerEvent(null, null, triggerType.ToString()));
		}

		public void SendQuickBuyOfferReceivedEvent(string offerId, int triggerType)
		{
			_analytics.LogEvent(ES.QuickBuyOfferReceivedEvent(offerId, null, triggerType.ToString()));
		}

		/// <summary>
		/// The benefit is dereferenced without a check, so a null coins benefit throws
		/// NullReferenceException.
		/// </summary>
		private string GetSalePercent(PaymentPageTemplateBenefitDataCoinsModel coinsBenefit)
		{
			// Returns null rather than "0" when there is no discount.
			return coinsBenefit.HasDiscount ? coinsBenefit.DiscountPercentage.ToString() : null;
		}

		private string GetX(TriggerType triggerId)
		{
			// A configured time of zero is reported as null; for example, 30 becomes "30" and 0
			// becomes null.
			var result = _triggerSettings.GetTimeByTriggerType(triggerId);
			return result != 0 ? result.ToString() : null;
		}
	}
}
