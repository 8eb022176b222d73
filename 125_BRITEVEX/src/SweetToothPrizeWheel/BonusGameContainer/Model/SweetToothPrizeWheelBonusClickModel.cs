/*
 * Carries the sector the server picked for a play. BonusSectorInfo is null when the played item id
 * matches no preview sector.
 */
namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model
{
    using BRITEVEX.MinigameCore.Dto;

    public class SweetToothPrizeWheelBonusClickModel : MiniGameClickModel
    {
        public readonly SweetToothPrizeWheelBonusSectorInfo BonusSectorInfo;

        public SweetToothPrizeWheelBonusClickModel(MiniGameClickState state, SweetToothPrizeWheelBonusSectorInfo bonusSectorInfo) : base(state)
        {
            BonusSectorInfo = bonusSectorInfo;
        }
    }
}
