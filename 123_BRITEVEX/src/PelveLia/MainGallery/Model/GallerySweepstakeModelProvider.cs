/*
 * Loads the gallery sweepstake list from the dynamic assets service and turns it into a
 * GallerySweepstakeModel. The asset ID is read from dynamic config once, at construction, and
 * every fetch uses it. The fetched DTO is passed to GallerySweepstakeModelBuilder, and a null
 * response yields the Empty model.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using DynamicConfig;
using XLog;

namespace BRITEVEX.SlotoCards.MainGallery.Model
{
    public class GallerySweepstakeModelProvider
    {
        private readonly GallerySweepstakeModelBuilder _builder;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly string _sweepstakesAssetsId;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GallerySweepstakeModelProvider));

        public GallerySweepstakeModelProvider(
            GallerySweepstakeModelBuilder builder,
            IDynamicConfig dynamicConfig,
            IDynamicAssetsService dynamicAssetsService)
        {
            _builder = builder;
            _dynamicAssetsService = dynamicAssetsService;
            // Read only here, so a later config change is not seen by an existing instance.
            _sweepstakesAssetsId = dynamicConfig.Get<string>("collectibles:collection_one_sweepstakes_assets_id");
        }

        public async Task<GallerySweepstakeModel> GetGallerySweepstakeModel(CancellationToken stopToken)
        {
            // Uses the cached fetch for the "gallerySweepstakes" object and passes the caller's
            // token through for cancellation.
            var itemDto = await _dynamicAssetsService.GetObjectAssetWithCache<GallerySweepstakeDto>(
                _sweepstakesAssetsId, "gallerySweepstakes", stopToken);

            // A null response gives Empty, so both branches return a model rather than null.
            if (itemDto == null)
            {
                Log.Error($"Assets service for GallerySweepstakes AssetsId = {_sweepstakesAssetsId} return null.");
                return GallerySweepstakeModel.Empty;
            }

            return _builder.Build(itemDto);
        }
    }
}
