// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents.RubyTreasureFreeSpinsAnimationComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.Fsm;
using Monosyne.Tools;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents
{
    public partial class RubyTreasureFreeSpinsAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Passes its three dependencies, in the same order, to the data-driven free-spins
        /// animation base and adds no logic of its own. Because artMainEngine is optional and
        /// defaults to null, a caller may pass only the aggregator and the builder. The null is
        /// forwarded as it is, not replaced, so no engine is held here unless one is supplied.
        /// </summary>
        public RubyTreasureFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) { }
    }
}
