/*
 * Extra time purchase: BuyExtraTime takes the payment option type that GetExtraTimePaymentOption
 * returns, plus a view context, and reports success.
 */
using System.Threading.Tasks;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;

namespace BRITEVEX.HiddenObject.Service {
    public interface IHiddenObjectExtraTimeService {
        Task<PaymentPageTemplateOptionModel> GetExtraTimePaymentOption();

        Task<bool> BuyExtraTime(PaymentPageTemplateOptionModel paymentOption, IViewContext viewContext);
    }
}
