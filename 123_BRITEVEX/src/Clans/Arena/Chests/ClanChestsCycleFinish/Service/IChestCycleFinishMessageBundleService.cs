/*
 * Turns a cycle finish DTO into a cycle finish model asynchronously; unlike the model builder, it
 * takes no bundle argument.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Service
{
    public interface IChestCycleFinishMessageBundleService
    {
        Task<ClanChestsCycleFinishModel> GetCycleFinishModel(ClanChestsCycleFinishDto dto);
    }
}
