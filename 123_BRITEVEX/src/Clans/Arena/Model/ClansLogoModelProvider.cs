/*
 * Fetches the clan logo list DTO from the dynamic assets service and turns it into a
 * ClansLogoModel through the injected builder. A null asset result is logged and replaced by
 * ClansLogoModel.Empty instead of being passed to the builder.
 */
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Logs;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClansLogoModelProvider : IClansLogoModelProvider
    {
        private readonly IClansLogoModelBuilder _builder;
        private readonly IClanConfig _clanConfig;
        private readonly IDynamicAssetsService _dynamicAssetsService;

        private Logger Log => LogManager.Default.GetLogger<ClansLogoModelProvider>();

        public ClansLogoModelProvider(IClansLogoModelBuilder builder, 
            IClanConfig clanConfig, 
            IDynamicAssetsService dynamicAssetsService)
        {
            _builder = builder;
            _clanConfig = clanConfig;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<ClansLogoModel> GetModel()
        {
            // The asset is addressed by the configured ClansAssetsId and the fixed type key
            // "clansLogo"; both appear in the error message below to identify the failing request.
            var clansLogoDto = await _dynamicAssetsService.GetObjectAssetWithCache<Dto.ClanLogoListDto>(_clanConfig.ClansAssetsId, "clansLogo");
            if (clansLogoDto == null)
            {
                Log.Error($"Assets service for Clans Logo AssetsId = {_clanConfig.ClansAssetsId} AssetsType clansLogo return null.");
                return ClansLogoModel.Empty;
            }

            return _builder.Build(clansLogoDto);
        }
    }
}
