using System;

namespace BRITEVEX.Machines.Slots.Components.BonusGame.Detectors
{
    /// <summary>
    /// None is 1 &lt;&lt; 0, so default(SlotStartDetectorType), which is 0, matches no named
    /// member.
    /// </summary>
    [Flags]
    public enum SlotStartDetectorType
    {
        /// <summary>
        /// Example: Regular | FreeSpins gives 6.
        /// </summary>
        None       = 1 << 0,
        Regular    = 1 << 1,
        FreeSpins  = 1 << 2,
        Respin     = 1 << 3,
        Bonus      = 1 << 4,
        AnotherMachine = 1 << 5,
        BonusOnly = 1 << 6,
        External = 1 << 7,
        NON_SLOT = 1 << 8,
        OnResponseReceived = 1 << 9,
        OnSlotStart = 1 << 10,
        // Added: named by machine 477; the next flag, as the tree does not show its value.
        SlotStartMessage = 1 << 11
    }
}
