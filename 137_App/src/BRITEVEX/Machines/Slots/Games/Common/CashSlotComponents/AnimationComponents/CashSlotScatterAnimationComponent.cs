// Stand-in written from the program's callers (Game469's VeniceJackpotScatterAnimationComponent): the cash slot's scatter
// animation component, which no file holds; a machine overrides its feature-animation hooks. First cut: the hooks play nothing.
namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents
{
    public partial class CashSlotScatterAnimationComponent
    {
        public CashSlotScatterAnimationComponent(global::BRITEVEX.Machines.MachinesEventAggregator machinesEventAggregator, global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) { }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeaturesEventDto FeaturesEventDto { get; set; }
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetDisableBottomPanelAction() => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        public virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetEnableBottomPanelAction() => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationBeforeWinLines() => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        protected virtual global::Monosyne.Actions.Interval.AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines() => new global::Monosyne.Actions.Interval.EmptyIntervalAction();
        protected virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => false;
    }
}
