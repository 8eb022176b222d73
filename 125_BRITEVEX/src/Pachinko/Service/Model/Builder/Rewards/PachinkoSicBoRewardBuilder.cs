/*
 * Builds PachinkoSicBoRewardModel for skuId 115, the same id the converter maps to
 * PachinkoSicBoRewardDataDto, copying chips value, chips amount and game owner.
 */
using BRITEVEX.Pachinko.Service.Dto.Rewards;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.Service.Model.Builder.Rewards
{
    public class PachinkoSicBoRewardBuilder : IPachinkoRewardBuilder
    {
        public bool CanBuild(int skuId)
        {
            return skuId == 115;
        }

        public PachinkoRewardModelBase Build(PachinkoRewardDataDto dto)
        {
            // A null dto, a base PachinkoRewardDataDto or any other subtype yields
            // PachinkoSicBoRewardModel.Empty instead.
            if (dto is PachinkoSicBoRewardDataDto sicBoReward)
            {
                return new PachinkoSicBoRewardModel(sicBoReward.chipsValue, sicBoReward.chipsAmount, sicBoReward.gameOwner);
            }

            return PachinkoSicBoRewardModel.Empty;
        }
    }
}
