/*
 * Bit-flag states; each value is a power of two, so Show | Animate gives 6.
 */
using System;

namespace BRITEVEX.Machines.Games.Game457.Slot.FreeSpinMultiplayer
{
    [Flags]
    public enum RobinHoodFreeSpinMultiplayerState
    {
        None = 0,
        Hide = 1,
        Show = 2,
        Animate = 4
    }
}
