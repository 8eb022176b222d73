/*
 * Immutable result of one spin: whether the game ended, the previous and next wheels, and the
 * final rewards, all fixed at construction with no null checks.
 */
namespace BRITEVEX.WheelOfStarsV2.Common.Model.Models.Spin
{
    internal class SpinResultModel
    {
        public readonly bool GameFinished;
        public readonly WheelModel PreviousWheel;
        public readonly WheelModel NextWheel;
        public readonly FinalRewardsModel FinalRewards;

        public SpinResultModel(bool gameFinished,
            WheelModel previousWheel, WheelModel nextWheel,
            FinalRewardsModel finalRewards)
        {
            GameFinished = gameFinished;
            PreviousWheel = previousWheel;
            NextWheel = nextWheel;
            FinalRewards = finalRewards;
        }
    }
}
