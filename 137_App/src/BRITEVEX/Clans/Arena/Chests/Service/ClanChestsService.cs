// The clan chests service (BRITEVEX.Clans.Arena.Chests.Service.ClanChestsService, which 123's ClansArenaModule registers
// as IClanChestsService): a clan's chest cycle from the chests server (GET cycle/{clanId}), as its model.
using System.Threading.Tasks;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.Api;
using BRITEVEX.Clans.Arena.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.Service
{
    public class ClanChestsService : IClanChestsService
    {
        private readonly IClanChestsApi _chestsApi;
        private readonly IClanChestsModelBuilder _modelBuilder;

        public ClanChestsService(IClanChestsApi chestsApi, IClanChestsModelBuilder modelBuilder)
        {
            _chestsApi = chestsApi;
            _modelBuilder = modelBuilder;
        }

        public async Task<ClanChestsModel> GetChests(string clanId)
        {
            var dto = await _chestsApi.GetChests(clanId);
            return _modelBuilder.Build(dto, clanId);
        }
    }
}
