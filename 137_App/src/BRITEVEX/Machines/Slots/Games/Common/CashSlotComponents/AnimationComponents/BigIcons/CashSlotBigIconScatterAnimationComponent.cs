// Written from the program's callers (Game480's CashSquadScatterAnimationComponent): the cash slot's scatter animation for
// machines with big icons, which no file holds; a machine overrides its hooks. First cut: the hooks play nothing and a big
// icon retrigger is not possible unless a machine says so; the rest is the cash slot's scatter animation.
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents.BigIcons
{
    public class CashSlotBigIconScatterAnimationComponent : CashSlotScatterAnimationComponent
    {
        public CashSlotBigIconScatterAnimationComponent(MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
        }

        protected virtual bool IsBigIconRetriggerPossible() => false;

        /// <summary>The super-stack animation a machine builds its scatter's big icons with (its machine sets it).</summary>
        internal global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.IconsAnimation.IAnimationBuilderBase SuperStackAnimationBuilder { get; set; }

    }
}
