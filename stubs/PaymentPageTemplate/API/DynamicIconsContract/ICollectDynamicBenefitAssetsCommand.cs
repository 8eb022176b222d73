// Stand-in for the payment page template library's command contract that fetches the benefits' dynamic icons
// (PaymentPageTemplate.API.DynamicIconsContract).
using System.Threading;
using System.Threading.Tasks;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public interface ICollectDynamicBenefitAssetsCommand
    {
        Task Execute(CancellationToken token);
    }
}
