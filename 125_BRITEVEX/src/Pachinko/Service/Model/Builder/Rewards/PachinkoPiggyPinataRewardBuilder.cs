/*
 * Matches skuId 118 only and returns a new bare PachinkoRewardModelBase on each call, ignoring the
 * dto's contents, including its amount.
 */
using BRITEVEX.Pachinko.Service.Dto.Rewards;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.Service.Model.Builder.Rewards
{
    public class PachinkoPiggyPinataRewardBuilder : IPachinkoRewardBuilder
    {
        public bool CanBuild(int skuId)
        {
            return skuId == 118;
        }

        public PachinkoRewardModelBase Build(PachinkoRewardDataDto dto)
        {
            return new PachinkoRewardModelBase();
        }
    }
}
