/*
 * Adds the Medusa teaser to free-spin spins and controls the bottom panel around it. After the
 * reels stop, the panel is disabled when a teaser will play on an ordinary free spin, and then the
 * base after-stop animation runs. Before win lines, the teaser plays, then the base animation
 * runs, then the panel is re-enabled if the teaser feature is present.
 */
using BRITEVEX.Machines.Games.Game374.Slot.FreeSpins;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Games.Game495.AnimationComponents
{
    class Medusa2FreeSpinsAnimationComponent : MedusaFreeSpinsAnimationComponent
    {
        private readonly Medusa2ActionBuilder _actionBuilder;

        public Medusa2FreeSpinsAnimationComponent(AnimationPlayerComponent animationPlayerComponent, MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _actionBuilder = new Medusa2ActionBuilder(animationPlayerComponent.AnimationPlayer);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // The enable step runs after the teaser and the base animation; it depends only on
            // "TeaserFeature" being available, so it also runs on spins where
            // ShouldBeDisabledBottomPanel was false.
            return CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                                         .AddAction(_actionBuilder.GetTeaserAnimation(FeaturesEventDto))
                                         .AddAction(base.GetFeatureAnimationBeforeWinLines())
                                         .AddIfFeatureAvailable("TeaserFeature", base.GetEnableBottomPanelAction())
                                         .Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The disable step comes before the base after-stop animation, so the panel is already
            // off by the time the teaser is built later in the spin.
            return CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                                         .AddActionIf(ShouldBeDisabledBottomPanel, base.GetDisableBottomPanelAction())
                                         .AddAction(base.GetFeatureAnimationAfterReelsStop())
                                         .Build();
        }

        /// <summary>
        /// True only when the teaser is present and the current response is neither bonus nor
        /// scatter nor the start of free spins; for example, a teaser on the spin that begins free
        /// spins gives false, and the panel is left as it was.
        /// </summary>
        private bool ShouldBeDisabledBottomPanel
        {
            get
            {
                return FeaturesEventDto.IsFeatureAvailable("TeaserFeature") &&
                       !CurrentResponse.IsBonus && !CurrentResponse.IsScatter && !CurrentResponse.FreeSpins.IsBegin;
            }
        }
    }
}
