/*
 * Carries what the bonus shows when it starts or is restored: round id, inner and outer wheel
 * values, the current free-spin count and the inner wheel angle. The values arrive as strings, and
 * the builder parses the outer values and FreeSpinAmount as integers, so those must be numeric.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.GetMeAStoryMajorBonus.BonusGameContainer.Models
{
    public class GetMeAStoryMajorBonusStartModel : MiniGameStartModel
    {
        public readonly int RoundId;
        public readonly string[] ValuesOnInnerWheel;
        public readonly string[] ValuesOnOuterWheel;
        public readonly string FreeSpinAmount;
        public readonly float InnerWheelAngle;

        public GetMeAStoryMajorBonusStartModel(MiniGameStartState state, int roundId, string[] valuesOnInnerWheel, string[] valuesOnOuterWheel, string freeSpinAmount, float innerWheelAngle) : base(state)
        {
            RoundId = roundId;
            ValuesOnInnerWheel = valuesOnInnerWheel;
            ValuesOnOuterWheel = valuesOnOuterWheel;
            FreeSpinAmount = freeSpinAmount;
            InnerWheelAngle = innerWheelAngle;
        }
    }
}
