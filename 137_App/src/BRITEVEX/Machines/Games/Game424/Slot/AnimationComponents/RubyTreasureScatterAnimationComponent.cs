// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents.RubyTreasureScatterAnimationComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using Monosyne.ArtManipulation.CommonActions;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Games.Game424.Slot.AnimationComponents
{
    public partial class RubyTreasureScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent
    {
        /// <summary>
        /// Hands its three arguments directly to the data-driven scatter animation base and does
        /// nothing further in construction. The third argument is optional: when it is left out,
        /// null goes to the base as the art engine rather than being filled in here. The order of
        /// the base call matches the order of the parameters, so adding a dependency means
        /// extending both lists the same way.
        /// </summary>
        public RubyTreasureScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) { }
    }
}
