/*
 * Matches skuId 42 only; Build ignores the dto and returns a fresh PachinkoRewardModelBase on each
 * call, so none of the dto's fields carry over.
 */
using BRITEVEX.Pachinko.Service.Dto.Rewards;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.Service.Model.Builder.Rewards
{
    public class PachinkoPiggyRewardBuilder : IPachinkoRewardBuilder
    {
        public bool CanBuild(int skuId)
        {
            return skuId == 42;
        }

        public PachinkoRewardModelBase Build(PachinkoRewardDataDto dto)
        {
            return new PachinkoRewardModelBase();
        }
    }
}
