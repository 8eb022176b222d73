/*
 * Read access to the final rewards model.
 */
using BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin;

namespace BRITEVEX.WheelOfStarsV2.Common.Storage
{
    public interface IFinalRewardStorage
    {
        FinalRewardsModel RewardsModel { get; }
    }
}
