/*
 * Holds what the wheel needs before a spin: the start state, all sectors in combination order, and
 * the second currency balance shown in the preview and reused as the click start amount.
 */
using System.Collections.Generic;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.WheelCubsAndJoeys.BonusGameContainer.Model
{
    public class CubsAndJoeysWheelBonusStartModel : MiniGameStartModel
    {
        public readonly IReadOnlyList<CubsAndJoeysWheelBonusSectorInfo> Sectors;

        public readonly double Balance;

        public CubsAndJoeysWheelBonusStartModel(MiniGameStartState state,
            IReadOnlyList<CubsAndJoeysWheelBonusSectorInfo> sectors, double balance) : base(state)
        {
            Sectors = sectors;
            Balance = balance;
        }
    }
}
