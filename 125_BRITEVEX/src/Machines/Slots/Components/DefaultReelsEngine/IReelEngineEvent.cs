/*
 * Reel-engine notifications: three per-reel events carry an EngineInfo and an int, and two
 * whole-slot events carry only the EngineInfo.
 */
using System;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.UI.Panels.Data;

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public interface IReelEngineEvent
    {
        event Action<EngineInfo, int> ReelAccelerated;

        event Action<EngineInfo, int> ReelDirectionChanged;

        event Action<EngineInfo, int> ReelStopped;

        event Action<EngineInfo> SlotsAccelerated;

        event Action<EngineInfo> SlotsStopped;
    }
}
