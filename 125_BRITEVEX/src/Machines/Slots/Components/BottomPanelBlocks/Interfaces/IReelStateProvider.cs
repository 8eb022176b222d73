/*
 * Reel lifecycle notifications: ten parameterless Action events cover spins, free spins, respins,
 * idle, autospins and an immediate stop, and one Action<SpinResponseEx> event carries the spin
 * response itself.
 */
using System;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces
{
    public interface IReelStateProvider
    {
        event Action StartFreeSpins;

        event Action EndFreeSpins;

        event Action ImmediatelyStop;

        event Action StartSpins;

        event Action EndSpins;

        event Action StartIdle;

        event Action StopIdle;

        event Action StartAutospins;

        event Action StopAutospins;

        event Action StartReSpins;

        event Action<SpinResponseEx> SpinResponse;
    }
}
