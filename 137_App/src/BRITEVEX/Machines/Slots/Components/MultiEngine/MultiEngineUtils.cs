// Written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineUtils is used here but not held by this program.
// Helpers of the multi-engine animations: an action made for each reel engine, all run together; the spin config of an
// engine's regular spin (its free-spin config during autospins, as the single-engine animations do).
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Components.Infra;
using Monosyne.Actions.Interval;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public static class MultiEngineUtils
    {
        public static AbstractIntervalAction CreateAllEnginesParallelAction(IReadOnlyList<ReelEngine> reelEngines, Func<int, AbstractIntervalAction> actionFactory) =>
            new ParallelInterval(Enumerable.Range(0, reelEngines.Count).Select(actionFactory));

        public static ISpinConfig GetRegularOrAutospinSpinConfig(SlotStateProvider slotState, IGameConfig gameConfig) =>
            slotState.IsAutospins ? gameConfig.FreeSpinConfig : gameConfig.RegularSpinConfig;
    }
}
