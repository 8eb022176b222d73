/*
 * API contract fetching payment pages filtered by raw integer type ids and page ids, both
 * optional.
 */
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Service.PaymentPage.Dto;

namespace BRITEVEX.SlotoStore.Service.PaymentPage.Api
{
    public interface ISlotoStorePaymentPageApi
    {
        Task<SlotoStorePaymentPagesDto> GetPaymentPages(int[] pageTypeIds = null, long[] pageIds = null);
    }
}
