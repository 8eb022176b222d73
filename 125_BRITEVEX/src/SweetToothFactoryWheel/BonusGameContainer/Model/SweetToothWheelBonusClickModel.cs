/*
 * Click model that hands the click state to MiniGameClickModel and stores the sector info passed
 * in as the read-only BonusSectorInfo field.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model
{
    public class SweetToothWheelBonusClickModel : MiniGameClickModel
    {
        public readonly SweetToothWheelBonusSectorInfo BonusSectorInfo;

        public SweetToothWheelBonusClickModel(MiniGameClickState state, SweetToothWheelBonusSectorInfo bonusSectorInfo) 
            : base(state)
        {
            BonusSectorInfo = bonusSectorInfo;
        }
    }
}
