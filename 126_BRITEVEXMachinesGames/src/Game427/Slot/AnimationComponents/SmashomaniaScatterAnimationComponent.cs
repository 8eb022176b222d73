/*
 * Builds the Smashomania scatter-spin animation timeline by overriding the data-driven scatter
 * component's phase hooks, sharing SmashomaniaActionBuilder with the regular-spin component. The
 * bottom panel is disabled after the reels stop and re-enabled after the feature animation, but
 * only when the current response's progressive has just finished. The feature animation is placed
 * either before or during win lines depending on whether "Win Lines" is available. After win
 * lines, sticky-wild and number-drawing sets play in a fixed order, then a medals update is
 * dispatched and the shared after-win-lines actions follow.
 */
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Extensions;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;

namespace BRITEVEX.Machines.Games.Game427.Slot.AnimationComponents
{
    using BRITEVEX.SlotEventDispatcher;
    public class SmashomaniaScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        private readonly IChannelControllable _animationPlayer;
        private readonly SmashomaniaActionBuilder _actionBuilder;

        public SmashomaniaScatterAnimationComponent
        (
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent
        )
        : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _actionBuilder = new SmashomaniaActionBuilder();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Disables the bottom panel only if the progressive has just finished;
            // GetFeatureAnimation applies the same check to enable it again afterwards.
            builder.AddIf
            (
               IsProgressiveJustFinished(),
               GetDisableBottomPanelAction()
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // The feature animation goes here only when "Win Lines" is unavailable; otherwise
            // GetFeatureAnimationDuringGeneralWinLines adds it, so availability decides which
            // phase carries it.
            builder.AddIf
            (
                !FeaturesEventDto.IsFeatureAvailable("Win Lines"),
                new GCFriendlyLazyAction(GetFeatureAnimation)
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // A parallel builder makes the sticky-wild intro set play alongside the feature
            // animation instead of before it.
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("StickyWildFeature", "Intro Set");

            builder.AddActionIfFeatureAvailable
            (
                "Win Lines",
                new GCFriendlyLazyAction(GetFeatureAnimation)
            );

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            // A series builder keeps these steps in order: the sticky-wild sets update and then
            // hide, the number-drawing sets prepare, animate and show the counter popup, then
            // medals update, then the shared after-win-lines actions. Each set is skipped when its
            // feature is not available.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable
            (
                "StickyWildFeature",
                "Update Set"
            );

            builder.AddSetIfFeatureAvailable
            (
                "StickyWildFeature",
                "Hide Set"
            );

            builder.AddSetIfFeatureAvailable
            (
                "NumberDrawing",
                "Prepare animation"
            );

            builder.AddSetIfFeatureAvailable
            (
                "NumberDrawing",
                "Anim Set"
            );

            builder.AddSetIfFeatureAvailable
            (
                "NumberDrawing",
                "ShowNumbersDrawingCounterPopupSetId"
            );

            // Dispatched on every scatter spin, after the number-drawing sets and before the
            // shared after-win-lines actions.
            builder.Add
            (
                new DispatchEventAction
                (
                    GameEnvironment.SlotEventDispatcher,
                    new SimpleEventWithId("MedalsUpdateEvent"),
                    true
                )
            );

            builder.Add
            (
                _actionBuilder.BuildFeatureAnimationAfterWinLines
                (
                    FeaturesEventDto,
                    GameEnvironment.SlotState.IsAutospins
                )
            );

            return builder.Build();
        }

        /// <summary>
        /// Unlike the regular-spin version, this call passes false for the bonus-games flag and
        /// null for the bonus-game storage, and it plays the "MapsFeature" "Disable button" set
        /// instead of "Enable button".
        /// </summary>
        private AbstractIntervalAction GetFeatureAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add
            (
                _actionBuilder.BuildFeatureAnimation
                (
                    _animationPlayer,
                    FeaturesEventDto,
                    IsProgressiveJustFinished(),
                    GameEnvironment.SlotEventDispatcher,
                    false,
                    GameEnvironment.SlotState.IsAutospins,
                    null
                )
            );

            builder.AddIf
            (
                IsProgressiveJustFinished(),
                GetEnableBottomPanelAction()
            );

            builder.AddSetIfFeatureAvailable("MapsFeature", "Disable button");

            return builder.Build();
        }

        /// <summary>
        /// Evaluated against CurrentResponse on each call, so the disable and enable checks each
        /// read the response at the moment their phase is built.
        /// </summary>
        private bool IsProgressiveJustFinished()
        {
            return CurrentResponse.Progressive.IsProgressiveJustFinished();
        }
    }
}
