/*
 * Contract for a payment page banner source: an integer priority, an asynchronous visibility
 * check, and cancellable asynchronous creation of banner models.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PaymentPageFacelift.API.Banner
{
    public interface IPaymentPageFaceliftBannerContentFactory
    {
        int Priority { get; }
        Task<List<PaymentPageBannerModel>> CreateViews(CancellationToken token);
        Task<bool> CanShow();
    }
}
