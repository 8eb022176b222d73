/*
 * Adds replacement of the final rewards model to the read-only storage.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage
{
    internal interface IFinalRewardStorageMutator : IFinalRewardStorage
    {
        void UpdateRewardsModel(FinalRewardsModel rewardsModel);
    }
}
