// Stand-in for the payment page library's benefit icons update contract (PaymentPageTemplate.API.DynamicIconsContract):
// the icons of the given ids made ready from the page's dynamic asset.
using System.Threading;
using System.Threading.Tasks;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public interface IUpdateDynamicBenefitIconsCommand
    {
        Task Execute(string[] iconIds, CancellationToken token, string dynamicAssetId);
    }
}
