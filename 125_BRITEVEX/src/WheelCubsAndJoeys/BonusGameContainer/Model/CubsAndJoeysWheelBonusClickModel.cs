/*
 * Carries one spin's outcome: the click state from the base class, the won sector, and the second
 * currency amount before and after the win, which the response animation counts between.
 */
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model;

namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model
{
    public class CubsAndJoeysWheelBonusClickModel : MiniGameClickModel
    {
        public readonly CubsAndJoeysWheelBonusSectorInfo BonusSectorInfo;

        public readonly double FinalAmount;

        public readonly double StartAmount;

        public CubsAndJoeysWheelBonusClickModel(MiniGameClickState state,
            CubsAndJoeysWheelBonusSectorInfo bonusSectorInfo, double startAmount, double finalAmount) : base(state)
        {
            BonusSectorInfo = bonusSectorInfo;
            StartAmount = startAmount;
            FinalAmount = finalAmount;
        }
    }
}
