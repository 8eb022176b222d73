/*
 * Start model that carries the wheel sectors, in the order the caller supplies them, alongside the
 * base start state.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelHappyPaws.BonusGameContainer.Model
{
    public class HappyPawsWheelBonusStartModel : MiniGameStartModel
    {
        public readonly IReadOnlyList<HappyPawsWheelBonusSectorInfo> Sectors;

        public HappyPawsWheelBonusStartModel(MiniGameStartState state, IReadOnlyList<HappyPawsWheelBonusSectorInfo> sectors) : base(state)
        {
            Sectors = sectors;
        }
    }
}
