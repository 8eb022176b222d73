/*
 * Holds the current final rewards model. It is written through one interface and read through the
 * other. Before the first update it holds an empty reward list. Each update replaces the whole
 * model by reference.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto;
using BRITEVEX.WheelOfStarsV2.Common.Service.Dto.Spin;
using BRITEVEX.WheelOfStarsV2.Common.Utils;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage {
    internal class FinalRewardStorageMutator : IFinalRewardStorageMutator, IFinalRewardStorage {
        public FinalRewardsModel RewardsModel => _rewardsModel;

        private FinalRewardsModel _rewardsModel = new FinalRewardsModel(new RewardModel[0]);
        
        public FinalRewardStorageMutator() {
        }

        public void UpdateRewardsModel(FinalRewardsModel rewardsModel)
        {
            // No null check, so the stored value is whatever the caller passes.
            _rewardsModel = rewardsModel;
        }
    }
}
