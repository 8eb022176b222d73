/*
 * Builder contract turning a payment pages DTO into a model, given an array of page types.
 */
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Model.Builder
{
    public interface ISlotoStorePaymentPagesModelBuilder
    {
        SlotoStorePaymentPagesModel Build(SlotoStorePaymentPagesDto dto, PaymentPageType[] pageTypeIds);
    }
}
