/*
 * Flag set of slot states. Unknown is 0 and every other state is its own bit from 1 << 0 to 1 <<
 * 10, so states combine: Regular | AfterResponse = 1 | 32 = 33. SlotStateKeyAction below is a
 * plain enum of nine actions.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components.Infra
{
    [Flags]
    public enum SlotState
    {
        Unknown = 0,
        Regular = 1 << 0,
        RegularFreespins = 1 << 1,
        GiftFreespins = 1 << 2,
        RegularRespin = 1 << 3,
        FreespinRespin = 1 << 4,
        AfterResponse = 1 << 5,
        NotStarted = 1 << 6,
        SpinStopping = 1 << 7,
        SpinningUp = 1 << 8,
        // Added: the slot's moments the icon watermark states name ("Regular_OnReelsStopped", "Regular_OnSpinResponse").
        OnReelsStopped = 1 << 9,
        OnSpinResponse = 1 << 10
    }

    public enum SlotStateKeyAction
    {
        StartGeneralFreeSpins,
        StartFreeSpins,
        StartGiftFreeSpins,
        BeforeStopFreeSpins,
        StopGeneralFreeSpins,
        StopFreeSpins,
        StopGiftFreeSpins,
        StartGeneralRespin,
        StopGeneralRespin,
    }
}
