/*
 * Holds what a wheel round needs before spinning: the round id, the texts shown on the inner wheel
 * sectors, the free-spin amount text and the starting angle of the external wheel. All of these
 * are readonly fields set once in the constructor.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelFreeSpins.BonusGameContainer.Models
{
    public class FreeSpinsWheelBonusStartModel : MiniGameStartModel
    {
        public readonly int RoundId;
        public readonly string[] ValuesOnInnerWheel;
        public readonly string FreeSpinAmount;
        public readonly float ExternalWheelAngle;

        public FreeSpinsWheelBonusStartModel(MiniGameStartState state, int roundId, string[] valuesOnInnerWheel, string freeSpinAmount, float externalWheelAngle): base(state)
        {
	        RoundId = roundId;
	        ValuesOnInnerWheel = valuesOnInnerWheel;
	        FreeSpinAmount = freeSpinAmount;
	        ExternalWheelAngle = externalWheelAngle;
        }
	}
}
