/*
 * Extends the free-spin animations with snowball wilds. When a stop is requested, the snowball
 * wild animation built from the current view reels runs first and the base stop animation follows.
 * When a spin starts, wild animations are stopped before the base start animation. The activator
 * comes from the injected snowball component, which must already be initialised.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.Slot
{
    using Machines.Slots.Components.Animations;
    using Monosyne.Actions.Interval;
    using Networking.Model;
    using global::ReelsEngine.BaseGame.Config;

    internal class AllStarsChristmasFreespinAnimationComponent : FreespinAnimationComponent
    {
        private readonly AllStarsChristmasSnowballAnimationComponent _snowballAnimationComponent;

        public AllStarsChristmasFreespinAnimationComponent(AllStarsChristmasSnowballAnimationComponent snowballAnimationComponent)
            : base(null)
        {
            _snowballAnimationComponent = snowballAnimationComponent;
        }

        protected override AbstractIntervalAction MakeRequestToStopFreeSpinsAnimation(BaseActionPlanBuilder apb, SpinResponseEx current, SpinResponseEx previous)
        {
            // FreeSpinsReels supplies the columns from which replacement icons for the snowball
            // wilds are drawn at random.
            return new SequenceInterval(
                _snowballAnimationComponent.SnowballAnimationActivator.ActivateWildAnimation(current.ViewReels, StartGameResponse.FreeSpinsReels),
                base.MakeRequestToStopFreeSpinsAnimation(apb, current, previous));
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(BaseActionPlanBuilder apb, ISpinConfig spinConfig)
        {
            // StopWildAnimation does nothing when game mania is on, so sticky wilds then stay
            // across free spins.
            return new SequenceInterval(
                _snowballAnimationComponent.SnowballAnimationActivator.StopWildAnimation(),
                base.CreateStartSpinAnimation(apb, spinConfig));
        }
    }
}
