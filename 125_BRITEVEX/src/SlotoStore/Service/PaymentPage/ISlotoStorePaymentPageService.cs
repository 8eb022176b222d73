/*
 * Service contract returning payment page models; GetPaymentPages takes typed PaymentPageType
 * values where the API contract takes plain integers.
 */
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;

namespace BRITEVEX.SlotoStore.Service.PaymentPage
{
    public interface ISlotoStorePaymentPageService
    {
        Task<SlotoStorePaymentPagesModel> GetSlotoStorePaymentPages();
        Task<SlotoStorePaymentPagesModel> GetPaymentPages(PaymentPageType[] pageTypeIds = null, long[] pageIds = null);
    }
}
