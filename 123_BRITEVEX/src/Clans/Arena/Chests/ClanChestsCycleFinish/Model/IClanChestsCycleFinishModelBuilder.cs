/*
 * Builds a cycle finish model asynchronously from the cycle finish DTO and a bundle model.
 */
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.Model
{
    public interface IClanChestsCycleFinishModelBuilder
    {
        Task<ClanChestsCycleFinishModel> Build(ClanChestsCycleFinishDto dto, BundleModel bundle);
    }
}
