/*
 * Dice state flags; None is bit 1 rather than zero, so the zero value has no name.
 */
using System;

namespace BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto
{
    [Flags]
    public enum DiceBonusDiceState
    {
        None =      1 << 0,
        Winning =   1 << 1,
        Stick =     1 << 2,
        Roll =      1 << 3
    }
}
