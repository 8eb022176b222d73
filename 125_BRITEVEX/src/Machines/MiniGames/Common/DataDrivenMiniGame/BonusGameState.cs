/*
 * Flags enum of bonus-game phases; each named phase has its own bit, so values can be combined.
 */
using System;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame
{
    [Flags]
    public enum BonusGameState
    {
        None,
        Start = 0x1,
        Restore = 0x2,
        Click = 0x4,
        Finish = 0x8
    }
}
