/*
 * Adds the fly-coin sequence to the cash-slot regular spin animations. Before win lines, when
 * FlyCoinFeature is available, it queues the intro set and then plays a chained fly, splash,
 * dispose, delay and bonus-start sequence in the "FlyChanellId" channel. When leaving idle for the
 * next request, it waits on that same channel in parallel with the base animation. The player
 * taken from the component and the FeaturesEventDto from the base are shared by both builders.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game492.Slot.AnimationComponents
{
    public class MolezillaRegularSpinAnimationComponent : CashSlotRegularSpinAnimationComponent
    {
	    /// <summary>
	    /// The channel-capable player from the animation component; both overrides use it to play
	    /// into "FlyChanellId" and to wait on it.
	    /// </summary>
	    readonly IChannelControllable _animationPlayer;

        public MolezillaRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator,
                reelsAnimationBuilderComponent,
                promotionsRepositoryComponent)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

		protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
		{
			// A parallel builder lets the channel wait run alongside the base request animation
			// instead of delaying it.
			var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

			// This is added only when FlyCoinFeature is available; otherwise the parallel group
			// holds just the base animation.
			builder.AddActionIfFeatureAvailable("FlyCoinFeature", new WaitForChannelStopAction("FlyChanellId", _animationPlayer));

		    builder.Add(base.BuildIdleToMakeRequestAnimation());
		    return builder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
		{
			var builder = CompositeActionBuilder.CreateQuickSeriesActionBuilder(FeaturesEventDto);

			// This is queued first in the quick series, so the intro set comes before the channel
			// playback added below.
			builder.AddSetIfFeatureAvailable("FlyCoinFeature","Intro Set");

			// An explicit check is needed because the channel sequence is built by hand rather
			// than through AddSetIfFeatureAvailable.
			if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
			{
                // The steps run in order: FlyAnim, SplashAfterFly, DisposeActions, an 1800 delay,
                // then SocialBonusGameFeature starts with argument 0.
                builder.Add(new PlayInChannelAction("FlyChanellId", new SeriesAction(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "FlyAnim"), FeaturesEventDto.GetAnimationById(
			            "FlyCoinFeature",
			            "SplashAfterFly"), FeaturesEventDto.GetAnimationById(
			            "FlyCoinFeature",
			            "DisposeActions"),
					  new DelayAction(1800), new StartFeatureAction("SocialBonusGameFeature", 0, GameEnvironment.SlotEventDispatcher))
					  , _animationPlayer));

			}

		    return builder.Build();
		}

        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            // A zero-length empty action replaces the base behaviour, so nothing plays during
            // general win lines.
            return new EmptyIntervalAction(0);
        }
    }
}
