/*
 * Start model for the wheel bonus: it passes the start state on to MiniGameStartModel and keeps
 * the sector list it is given, by reference, as the read-only Sectors field.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.SweetToothFactoryWheel.BonusGameContainer.Model
{
    public class SweetToothFactoryWheelBonusStartModel : MiniGameStartModel
    {
        public readonly IReadOnlyList<SweetToothWheelBonusSectorInfo> Sectors;

        public SweetToothFactoryWheelBonusStartModel(MiniGameStartState state, IReadOnlyList<SweetToothWheelBonusSectorInfo> sectors) 
            : base(state)
        {
            Sectors = sectors;
        }
    }
}
