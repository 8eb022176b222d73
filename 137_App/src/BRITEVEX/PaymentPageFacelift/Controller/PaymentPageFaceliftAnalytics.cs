/*
 * Each public method builds one event through PaymentPageFaceliftEvents and sends it to the
 * analytics through LogEvent. Numbers are formatted with the invariant culture. A null model,
 * option, holder or benefit turns each field that depends on it into an empty string instead of
 * stopping the event.
 */
using System.Globalization;
using System.Linq;
using BRITEVEX.Analytics;
using BRITEVEX.PaymentPageFacelift.EventStream;
using EventStreaming;
using Newtonsoft.Json.Linq;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    /// <summary>
    /// The payment page's events: its impression (success or failure) and the player's actions on it (buy, close,
    /// additional benefits opened), with the page's dynamic UI and the option chosen.
    /// </summary>
    public class PaymentPageFaceliftAnalytics : IPaymentPageFaceliftAnalytics
    {
        private readonly SlotomaniaAnalytics _analytics;

        public PaymentPageFaceliftAnalytics(SlotomaniaAnalytics analytics)
        {
            _analytics = analytics;
        }

        public void LogEvent(EventStreamEvent e) => _analytics.LogEvent(e);

        public void LogBuyClicked(PaymentPageTemplateModel model, PaymentPageTemplateOptionModel option, PaymentPageTemplateCardHolderModel holder)
        {
            // Only the option's first main benefit is reported.
            var benefit = option?.MainBenefits?.FirstOrDefault();
            // The fields after the action are, in order: the cost, the benefit's SKU id as an
            // integer, the holder's position and the amount.
            LogEvent(PaymentPageFaceliftEvents.PaymentPageFaceliftUserActionEvent(DynamicUiId(model), UserAction.Completed,
                option?.Cost.ToString(CultureInfo.InvariantCulture) ?? string.Empty,
                benefit != null ? ((long)benefit.SkuId).ToString(CultureInfo.InvariantCulture) : string.Empty,
                holder?.PositionId.ToString(CultureInfo.InvariantCulture) ?? string.Empty,
                benefit?.Data?.Value<double?>("amount")?.ToString(CultureInfo.InvariantCulture) ?? string.Empty));
        }

        public void LogCloseClicked(PaymentPageTemplateModel model) =>
            LogEvent(PaymentPageFaceliftEvents.PaymentPageFaceliftUserActionEvent(DynamicUiId(model), UserAction.Canceled,
                string.Empty, string.Empty, string.Empty, string.Empty));

        public void LogBenefitsOpened(PaymentPageTemplateModel model, PaymentPageTemplateCardModel card, PaymentPageTemplateCardHolderModel holder) =>
            LogEvent(PaymentPageFaceliftEvents.PaymentPageFaceliftUserActionEvent(DynamicUiId(model), UserAction.OpenAditionalBenefits,
                string.Empty, string.Empty, holder?.PositionId.ToString(CultureInfo.InvariantCulture) ?? string.Empty, string.Empty));

        /// <summary>
        /// The default of null lets a failure be logged before any model exists; both ids are then
        /// empty strings.
        /// </summary>
        public void LogImpressionFail(PaymentPageTemplateModel model = null) =>
            LogEvent(PaymentPageFaceliftEvents.PaymentPageFaceliftImpressionFailEvent(DynamicUiId(model), PageId(model)));

        public void LogSuccessEvent(PaymentPageTemplateModel model) =>
            LogEvent(PaymentPageFaceliftEvents.PaymentPageFaceliftImpressionSuccessEvent(DynamicUiId(model), PageId(model)));

        private static string DynamicUiId(PaymentPageTemplateModel model) => model?.DynamicUi?.AssetId ?? string.Empty;

        private static string PageId(PaymentPageTemplateModel model)
        {
            // The page id comes from the first option found, walking the holders, then their
            // cards, then their options in order; no option at all gives an empty string.
            var option = model?.CardHolders?.SelectMany(h => h.Cards).SelectMany(c => c.Options).FirstOrDefault();
            return option?.PaymentPageId.ToString(CultureInfo.InvariantCulture) ?? string.Empty;
        }
    }
}
