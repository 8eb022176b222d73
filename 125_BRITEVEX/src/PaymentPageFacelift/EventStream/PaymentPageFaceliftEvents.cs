/*
 * Builds the three analytics events for the payment page facelift: an impression success, an
 * impression failure and a user action. Each method returns a new EventStreamEvent whose name is
 * fixed and whose fields are key-value string pairs, with filter_event_type placed first. Every
 * method defaults filterEventType to "BUSINESS_MONITORING" when the caller omits it.
 */
using System.Collections.Generic;
using EventStreaming;

namespace BRITEVEX.PaymentPageFacelift.EventStream
{
	public static class PaymentPageFaceliftEvents
	{
		/// <summary>
		/// The success and fail events carry the same three fields and differ only in event name,
		/// so a consumer can tell them apart by name alone.
		/// </summary>
		public static EventStreamEvent PaymentPageFaceliftImpressionSuccessEvent(
			string dynamicUiId, string pageId, string filterEventType  = "BUSINESS_MONITORING")
		{
			return new EventStreamEvent("PAYMENT_PAGE_FACELIFT_IMPRESSION_SUCCESS")
			{
				Fields = new[]
				{
					new KeyValuePair<string, string>("filter_event_type", filterEventType),
					new KeyValuePair<string, string>("dynamic_ui_id", dynamicUiId),
					new KeyValuePair<string, string>("page_id", pageId)
				}
			};
		}

		public static EventStreamEvent PaymentPageFaceliftImpressionFailEvent(
			string dynamicUiId, string pageId, string filterEventType = "BUSINESS_MONITORING")
		{
			return new EventStreamEvent("PAYMENT_PAGE_FACELIFT_IMPRESSION_FAIL")
			{
				Fields = new[]
				{
					new KeyValuePair<string, string>("filter_event_type", filterEventType),
					new KeyValuePair<string, string>("dynamic_ui_id", dynamicUiId),
					new KeyValuePair<string, string>("page_id", pageId)
				}
			};
		}

		/// <summary>
		/// Every value is a string, so callers must format cost, option number and quantity
		/// themselves; the seven fields keep the parameter order.
		/// </summary>
		public static EventStreamEvent PaymentPageFaceliftUserActionEvent(string dynamicUiId, string userAction,
			string optionCost, string optionSkuId, string chosenOptionNumber, string optionQuantity, string filterEventType = "BUSINESS_MONITORING")
		{
			return new EventStreamEvent("PAYMENT_PAGE_FACELIFT_USER_ACTION")
			{
				Fields = new[]
				{
					new KeyValuePair<string, string>("filter_event_type", filterEventType),
					new KeyValuePair<string, string>("dynamic_ui_id", dynamicUiId),
					new KeyValuePair<string, string>("user_action", userAction),
					new KeyValuePair<string, string>("option_cost", optionCost),
					new KeyValuePair<string, string>("option_sku_id", optionSkuId),
					new KeyValuePair<string, string>("chosen_option_number", chosenOptionNumber),
					new KeyValuePair<string, string>("option_quantity", optionQuantity)
				}
			};
		}
	}
}
