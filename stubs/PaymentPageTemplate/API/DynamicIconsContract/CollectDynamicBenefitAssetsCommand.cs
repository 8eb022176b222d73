// Stand-in for the payment page template library's command that fetches the benefits' dynamic icons
// (PaymentPageTemplate.API.DynamicIconsContract): the icons are the remote assets of their tag, requested and waited
// for (they are ready once requested here: the icons are placeholders).
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public class CollectDynamicBenefitAssetsCommand : ICollectDynamicBenefitAssetsCommand
    {
        public const string BenefitIconsTag = "payment_page_benefit_icons";

        private readonly IRemoteAssetsHandler _assetsHandler;

        public CollectDynamicBenefitAssetsCommand(IRemoteAssetsHandler assetsHandler)
        {
            _assetsHandler = assetsHandler;
        }

        public Task Execute(CancellationToken token) => _assetsHandler.RequestAndWait(BenefitIconsTag, token);
    }
}
