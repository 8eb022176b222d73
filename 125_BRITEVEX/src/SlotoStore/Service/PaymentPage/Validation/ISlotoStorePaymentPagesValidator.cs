/*
 * Checks a payment pages DTO against given page types and answers with a bool.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Validation
{
    public interface ISlotoStorePaymentPagesValidator
    {
        bool Validate(SlotoStorePaymentPagesDto dto, PaymentPageType[] pageTypeIds);
    }
}
