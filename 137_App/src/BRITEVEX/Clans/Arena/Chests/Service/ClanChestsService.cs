// The clan chests service (BRITEVEX.Clans.Arena.Chests.Service.ClanChestsService, which 123's ClansArenaModule registers
// as IClanChestsService): a clan's chest cycle from the chests server (GET cycle/{clanId}), as its model; a call that
// fails in a way the app recovers from answers the empty model.
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.Api;
using BRITEVEX.Clans.Arena.Chests.Model;

namespace BRITEVEX.Clans.Arena.Chests.Service
{
    public class ClanChestsService : IClanChestsService
    {
        private readonly IClanChestsApi _chestsApi;
        private readonly IClanChestsModelBuilder _modelBuilder;
        private readonly IExecutionStrategies _executionStrategies;

        public ClanChestsService(IClanChestsApi chestsApi, IClanChestsModelBuilder modelBuilder, IExecutionStrategies executionStrategies)
        {
            _chestsApi = chestsApi;
            _modelBuilder = modelBuilder;
            _executionStrategies = executionStrategies;
        }

        public async Task<ClanChestsModel> GetChests(string clanId)
        {
            var dto = await Exec.AsyncBlock(() => _chestsApi.GetChests(clanId))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, (ClanChestsDto)null))
                .Build();
            return _modelBuilder.Build(dto, clanId);
        }
    }
}
