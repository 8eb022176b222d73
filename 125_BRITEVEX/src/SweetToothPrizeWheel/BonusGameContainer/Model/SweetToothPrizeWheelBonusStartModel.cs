/*
 * Holds the sectors built from a preview response, in server order. The action builder reads the
 * grab value from the first sector and the spin value from the win-all sector.
 */
namespace BRITEVEX.SweetToothPrizeWheel.BonusGameContainer.Model
{
    using System.Collections.Generic;
    using BRITEVEX.MinigameCore.Dto;

    public class SweetToothPrizeWheelBonusStartModel : MiniGameStartModel
    {
        public readonly IReadOnlyList<SweetToothPrizeWheelBonusSectorInfo> Sectors;

        public SweetToothPrizeWheelBonusStartModel(MiniGameStartState state, IReadOnlyList<SweetToothPrizeWheelBonusSectorInfo> sectors) : base(state)
        {
            Sectors = sectors;
        }
    }
}
