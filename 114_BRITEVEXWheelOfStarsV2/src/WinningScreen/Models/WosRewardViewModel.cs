/*
 * Holds the reward data the winning screen shows. The extra-rewards array starts empty rather than
 * null, so Length checks work before anything is assigned.
 */
using SF.Common.Extensions;
using BRITEVEX.WheelOfStarsV2.Common.Model.Models;

namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Models
{
    internal class WosRewardViewModel
    {
        public double CoinsAmount;
        public WOSAdditionalRewardModel[] AdditionalRewards = new WOSAdditionalRewardModel[0];
    }
}
