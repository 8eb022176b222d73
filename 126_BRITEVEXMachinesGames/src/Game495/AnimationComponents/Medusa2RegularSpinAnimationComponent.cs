/*
 * Adds a Medusa2ActionBuilder teaser to the data-driven regular spin animation. Before win lines
 * it plays the teaser, then the base animation, then re-enables the bottom panel when
 * TeaserFeature is available. After reels stop it disables the panel first when
 * ShouldBeDisabledBottomPanel holds. The enable needs only TeaserFeature, while the disable also
 * requires a spin that is not bonus, scatter or a free-spin start, so on those spins this class
 * enables the panel without having disabled it.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game495.AnimationComponents
{
    public class Medusa2RegularSpinAnimationComponent : DataDrivenRegularSpinAnimationComponentOld
    {
        private readonly Medusa2ActionBuilder _actionBuilder;

        public Medusa2RegularSpinAnimationComponent(AnimationPlayerComponent animationPlayerComponent, MachinesEventAggregator machinesEventAggregator, ReelsAnimationBuilderComponent reelsAnimationBuilderComponent) : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            // Built once from the animation player and reused for every teaser request.
            _actionBuilder = new Medusa2ActionBuilder(animationPlayerComponent.AnimationPlayer);
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            // Steps run in the order added: teaser, base before-win-lines animation, then the
            // conditional panel enable.
            return ((IActionBuilder) CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                .AddAction(_actionBuilder.GetTeaserAnimation(FeaturesEventDto))
                .AddAction(base.GetFeatureAnimationBeforeWinLines())
                .AddIfFeatureAvailable("TeaserFeature", base.GetEnableBottomPanelAction())).Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The disable is added ahead of the base after-stop animation, so it comes first in
            // the series.
            return ((IActionBuilder) CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto)
                .AddActionIf(ShouldBeDisabledBottomPanel, GetDisableBottomPanelAction())
                .AddAction(base.GetFeatureAnimationAfterReelsStop())).Build();
        }

        private bool ShouldBeDisabledBottomPanel
        {
            get
            {
                // Each term is read when the property is evaluated during action building, so it
                // reflects the current response at that moment.
                return FeaturesEventDto.IsFeatureAvailable("TeaserFeature") &&
                       !CurrentResponse.IsBonus &&
                       !CurrentResponse.IsScatter &&
                       !CurrentResponse.FreeSpins.IsBegin;
            }
        }
    }
}
