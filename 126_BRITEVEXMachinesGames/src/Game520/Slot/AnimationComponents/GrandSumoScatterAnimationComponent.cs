/*
 * Extends the data-driven scatter animation so that, before the general win lines, it first waits
 * for the animation player's AnticipationChannel to stop, then plays the base class's pre-win-line
 * feature animation. The wait is added only when AnticipationFeature is available in the current
 * feature events. The animation player is taken from AnimationPlayerComponent once, at
 * construction.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.AnimationPlayer.Contracts;

using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.IconReels;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.IconReels.ActionBuilders;

namespace BRITEVEX.Machines.Games.Game520.Slot.AnimationComponents
{
    public class GrandSumoScatterAnimationComponent : DataDrivenScatterAnimationComponent
    {
        #region Private Fields

        private readonly IChannelControllable _animationPlayer;

        #endregion

        #region Constructor

        public GrandSumoScatterAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent,
            
            SlotEngine.ArtEngine.Core.ArtEngineComponent artMainEngine = null)
            : base(machinesEventAggregator,
                   reelsAnimationBuilderComponent,
                   artMainEngine)
        {
            // Only the player's channel interface is kept; the component itself is not stored.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        #endregion

        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            // A series builder runs its actions in order, so the base feature animation starts
            // only after the channel wait has finished.
            var result = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // When the feature is absent, the wait is skipped and the series holds only the base
            // animation.
            result.AddActionIfFeatureAvailable(
                "AnticipationFeature",
                new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));

            result.Add(base.GetFeatureAnimationBeforeGeneralWinLines());

            return result.Build();
        }
    }
}
