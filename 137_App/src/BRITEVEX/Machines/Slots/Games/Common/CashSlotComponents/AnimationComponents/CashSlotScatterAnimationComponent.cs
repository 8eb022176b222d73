// Stand-in written from the program's callers (Game469's VeniceJackpotScatterAnimationComponent): the cash slot's scatter
// animation component, which no file holds; a machine overrides its feature-animation hooks. First cut: the hooks play nothing.
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public partial class CashSlotScatterAnimationComponent : global::BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents.DataDrivenScatterAnimationComponent
    {
        public CashSlotScatterAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent) { }
    }
}
