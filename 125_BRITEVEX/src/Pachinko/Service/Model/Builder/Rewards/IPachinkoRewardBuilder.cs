/*
 * Reward builder contract. CanBuild checks a sku id, and Build turns a PachinkoRewardDataDto into
 * a PachinkoRewardModelBase.
 */
using BRITEVEX.Pachinko.Service.Dto.Rewards;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.Service.Model.Builder.Rewards
{
    public interface IPachinkoRewardBuilder
    {
        bool CanBuild(int skuId);

        PachinkoRewardModelBase Build(PachinkoRewardDataDto dto);
    }
}
