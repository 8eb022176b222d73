/*
 * Builds the cycle-finish model for a reward DTO and attaches the bundle named by its bundle id
 * when the bundles service returns one with that id. A null DTO yields the Empty model. A missing,
 * empty or unmatched bundle id still builds a model, with BundleModel.Empty in place of the
 * bundle.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Model;
using XLog;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Service
{
    public class ChestCycleFinishMessageBundleService : IChestCycleFinishMessageBundleService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChestCycleFinishMessageBundleService));

        private readonly IClanChestsCycleFinishModelBuilder _builder;
        private readonly IBundlesService _bundlesService;

        public ChestCycleFinishMessageBundleService(IClanChestsCycleFinishModelBuilder builder, 
            IBundlesService bundlesService)
        {
            _builder = builder;
            _bundlesService = bundlesService;
        }

        public async  Task<ClanChestsCycleFinishModel> GetCycleFinishModel(ClanChestsCycleFinishDto dto)
        {
            if (dto == null)
            {
                Log.Error("Failed to build Model. ClanChestsCycleFinishDto is null.");
                return ClanChestsCycleFinishModel.Empty;
            }
            
            if (!string.IsNullOrEmpty(dto.bundleId))
            {
                var bundles = await _bundlesService.GetBundlesList(new[]{dto.bundleId});
                // The list is searched by id rather than taking its first entry, so a reply that
                // lacks the requested bundle falls through to the empty-bundle build below.
                var requestedBundle = bundles.FirstOrDefault(b=>b.Id == dto.bundleId); 
                if (requestedBundle != null)
                {
                    return await _builder.Build(dto, requestedBundle);
                }
            }

            return await _builder.Build(dto, BundleModel.Empty);
        }
    }
}
