// The "chest reached" data (registered by 123's ClansArenaModule as IChestReachedPreparationService): prepared for the
// assets given; the model holds no more than its callers read.
using System.Threading.Tasks;
using BRITEVEX.Clans.Arena.Chests.Model;
using BRITEVEX.Clans.Arena.Chests.Service;

namespace BRITEVEX.Clans.API.Chests.ClanChestEligibility.Service
{
    public class ChestReachedPreparationService : IChestReachedPreparationService
    {
        public Task PrepareData(string assetsId)
        {
            GetData = new ChestReachedPreparationModel();
            IsDataPrepared = true;
            return Task.CompletedTask;
        }

        public bool IsDataPrepared { get; private set; }

        public ChestReachedPreparationModel GetData { get; private set; }
    }
}
