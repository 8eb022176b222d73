/*
 * Result model of a spin click, pairing the base click state with the info of the chosen wheel
 * sector.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer.Model
{
    public class HappyPawsWheelBonusClickModel : MiniGameClickModel
    {
        public readonly HappyPawsWheelBonusSectorInfo BonusSectorInfo;

        public HappyPawsWheelBonusClickModel(MiniGameClickState state,
            HappyPawsWheelBonusSectorInfo bonusSectorInfo) : base(state)
        {
            BonusSectorInfo = bonusSectorInfo;
        }
    }
}
