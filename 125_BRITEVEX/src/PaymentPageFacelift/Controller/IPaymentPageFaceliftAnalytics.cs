/*
 * Analytics contract for the payment page. LogEvent takes a prebuilt EventStreamEvent, and the
 * other methods log buy, close, benefits, impression failure and success from page models.
 */
using EventStreaming;
using EventStreaming.Model;
using SF.Common.UI;
using BRITEVEX.PaymentPageFacelift.Enum;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.PaymentPageFacelift.Controller
{
    public interface IPaymentPageFaceliftAnalytics
    {
        void LogEvent(EventStreamEvent e);

        void LogBuyClicked(
            PaymentPageTemplateModel model,
            PaymentPageTemplateOptionModel option,
            PaymentPageTemplateCardHolderModel holder);

        void LogCloseClicked(PaymentPageTemplateModel model);

        void LogBenefitsOpened(
            PaymentPageTemplateModel model,
            PaymentPageTemplateCardModel card,
            PaymentPageTemplateCardHolderModel holder);

        /// <summary>
        /// model defaults to null, so an impression failure can be logged without a page model.
        /// </summary>
        void LogImpressionFail(PaymentPageTemplateModel model = null);

        void LogSuccessEvent(PaymentPageTemplateModel model);
    }
}
