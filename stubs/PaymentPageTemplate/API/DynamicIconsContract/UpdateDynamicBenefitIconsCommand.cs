// Stand-in for the payment page library's benefit icons update (PaymentPageTemplate.API.DynamicIconsContract): each icon
// of the page's dynamic asset (when the page has one) read from the dynamic assets and kept for the benefits' views, in
// the icons store the dispose command empties.
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;

namespace PaymentPageTemplate.API.DynamicIconsContract
{
    public class UpdateDynamicBenefitIconsCommand : IUpdateDynamicBenefitIconsCommand
    {
        private readonly IDynamicAssetsService _dynamicAssets;
        private readonly DynamicBenefitIcons _icons;

        public UpdateDynamicBenefitIconsCommand(IDynamicAssetsService dynamicAssets, DynamicBenefitIcons icons)
        {
            _dynamicAssets = dynamicAssets;
            _icons = icons;
        }

        public async Task Execute(string[] iconIds, CancellationToken token, string dynamicAssetId)
        {
            if (string.IsNullOrEmpty(dynamicAssetId))
                return;
            foreach (var iconId in iconIds)
            {
                var stream = await _dynamicAssets.GetMediaAsset(dynamicAssetId, iconId, token);
                if (token.IsCancellationRequested)
                {
                    stream?.Dispose();
                    return;
                }
                if (stream != null)
                    _icons.Set(iconId, stream);
            }
        }
    }
}
