// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.BingorillaBonusAnimationComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Components.Events;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.PostponedEmotionSounds;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Interval;
using Monosyne.Actions;
using System.Collections.Generic;

namespace BRITEVEX.GameNRE.Model
{
    public partial class BingorillaBonusAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenBonusAnimationComponent
    {
        /// <summary>
        /// Forwards the event aggregator, the reels animation builder and the optional art engine
        /// to DataDrivenBonusAnimationComponent's constructor unchanged, and adds no state. Because
        /// artMainEngine defaults to null, a caller or container may leave it out. How a missing
        /// engine is handled is decided by the base, not here. The first two arguments have no
        /// default and must be given.
        /// </summary>
        public BingorillaBonusAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            ArtEngineComponent artMainEngine = null) : base(machinesEventAggregator, reelsAnimationBuilderComponent, artMainEngine) { }
    }
}
