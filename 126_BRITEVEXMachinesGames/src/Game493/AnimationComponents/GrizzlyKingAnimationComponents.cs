/*
 * Builds the Grizzly King feature animations for free spins and regular spins by overriding hooks
 * of the cash slot animation components. Each hook creates a series or parallel composite builder
 * over the current FeaturesEventDto, adds named animation sets or actions only when the named
 * feature is available, and returns the built interval action. Both components share the
 * reels-start hook through GrizzlyKingAnimationBuilder. In regular spins the fly coin animation
 * plays in a named player channel, and the idle-to-request animation waits on that same channel
 * id, so the two hooks are linked through it. The coins grab hooks disable the bottom panel around
 * the feature and, in free spins, enable it again after the intro.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using SF.Common.Enums;
using SF.Common.View;
using BRITEVEX.Animations;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.JumbotronFeature.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Components.Promotions;
using BRITEVEX.Machines.Slots.Games.Common.Factories;
using System;
using System.Threading.Tasks;
using Core.Events;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request;
using EventBus.Request.Publish;
using BRITEVEX.FeaturesManager.Contracts;
using XLog;

namespace BRITEVEX.Machines.Games.Game493.AnimationComponents
{
    /// <summary>
    /// Holds no state, so each component creating its own instance gives the same result.
    /// </summary>
    internal class GrizzlyKingAnimationBuilder
    {
        /// <summary>
        /// Returns a series that plays the icon animation feature's "Stop Set" while the reels
        /// start, added only when that feature is available in the given event data.
        /// </summary>
        public AbstractIntervalAction GetFeatureAnimationDuringReelsStart(FeaturesEventDto featuresEventDto)
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(featuresEventDto);

            builder.AddSetIfFeatureAvailable("IconAnimationFeature", "Stop Set");

            return builder.Build();
        }
    }
    
    /// <summary>
    /// Free spins variant: starts the background sound on the first free spin and runs the icon,
    /// draw id and coins grab animations at their hook points.
    /// </summary>
    public class GrizzlyKingFreeSpinsAnimationComponent : CashSlotFreeSpinsAnimationComponent
    {
        private readonly GrizzlyKingAnimationBuilder _animationBuilder;

        public GrizzlyKingFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator, 
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent, 
            PromotionsRepositoryComponent promotionsRepositoryComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
            _animationBuilder = new GrizzlyKingAnimationBuilder();
        }

        /// <summary>
        /// Dispatches the free spin background sound event through the slot event dispatcher
        /// instead of playing an animation.
        /// </summary>
        protected override AbstractIntervalAction BuildFirstFreeSpinAnimation()
        {
            return new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SlotEventDispatcher.SimpleEventWithId("PlayFreeSpinBackgroundSoundEvent"), true);
        }

        /// <summary>
        /// Parallel builder, so the icon "Play Set" and the draw id "Replace Set" run at the same
        /// time during general win lines.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("IconAnimationFeature", "Play Set");
            builder.AddSetIfFeatureAvailable("IconsDrawIdChangeFeature", "Replace Set");

            return builder.Build();
        }

        /// <summary>
        /// Passes null where the regular spin component passes the bottom panel disable handler, so
        /// only the cheat area handler is given here.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddActionIfFeatureAvailable("CoinsGrabFeature", new RunCommandAction(
                new DisableBottomPanelCommand(null, MachinesEventAggregator.DisableCheatArea)));

            return builder.Build();
        }

        /// <summary>
        /// Series order matters: the bottom panel is enabled only after the coins grab "Intro Set"
        /// has finished.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");
            builder.AddActionIfFeatureAvailable("CoinsGrabFeature", new RunCommandAction(new EnableBottomPanelCommand(null, MachinesEventAggregator.EnableChaetArea)));

            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            return _animationBuilder.GetFeatureAnimationDuringReelsStart(FeaturesEventDto);
        }
    }

    /// <summary>
    /// Regular spin variant: waits for the map, runs the fly coin and coins grab animations, and
    /// skips line animation once a respin has finished.
    /// </summary>
    public class GrizzlyKingRegularSpinAnimationComponent : CashSlotRegularSpinAnimationComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(GrizzlyKingRegularSpinAnimationComponent));

        private readonly IEventBusService _eventBusService;
        private readonly GrizzlyKingAnimationBuilder _animationBuilder;
        /// <summary>
        /// Taken from the player component in the constructor and used both to play the fly
        /// sequence and to wait for its channel to stop.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;

        public GrizzlyKingRegularSpinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            PromotionsRepositoryComponent promotionsRepositoryComponent,
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusService eventBusService)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, promotionsRepositoryComponent)
        {
            _eventBusService = eventBusService;
            _animationBuilder = new GrizzlyKingAnimationBuilder();
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        /// <summary>
        /// The base idle-to-request animation runs alongside the wait on the fly coin channel, so
        /// this step is not finished while the fly sequence started in
        /// GetFeatureAnimationBeforeWinLines is still playing.
        /// </summary>
        protected override AbstractIntervalAction BuildIdleToMakeRequestAnimation()
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            builder.AddActionIfFeatureAvailable("FlyCoinFeature",
                new WaitForChannelStopAction("FlyChanellId", _animationPlayer));
            builder.Add(base.BuildIdleToMakeRequestAnimation());

            return builder.Build();
        }

        /// <summary>
        /// Series order: wait for the map request, disable the bottom panel and cheat area, play
        /// the fly coin twink, start the fly sequence in its channel, then the voiceover and the
        /// coins grab intro.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.Add(new WaitTaskAction(TryOpenMapAndWait()));
            builder.AddActionIfFeatureAvailable("CoinsGrabFeature", new RunCommandAction(
                new DisableBottomPanelCommand(MachinesEventAggregator.DisableBottomPanel, MachinesEventAggregator.DisableCheatArea)));

            // Checked directly instead of through AddSetIfFeatureAvailable because two animations
            // are needed and the fly sequence must be wrapped in a channel action.
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                builder.Add(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Twink Parallel"));

                // The fly sequence and the start notification run as one series inside the
                // "FlyChanellId" channel, the id that BuildIdleToMakeRequestAnimation waits on.
                builder.Add(new PlayInChannelAction("FlyChanellId",
                    new SeriesAction(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Fly Sequence"),
                        FeaturesEventDto.GetAnimationById("FlyIcons start notification", "Start Set")), _animationPlayer));
            }

            builder.AddSetIfFeatureAvailable("Play random voiceover", "Play Set");
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Intro Set");

            return builder.Build();
        }

        /// <summary>
        /// Publishes a TryOpenMap request on the event bus and returns its task for WaitTaskAction;
        /// if reading the task throws, the error is logged and a completed task is returned so the
        /// series goes on.
        /// </summary>
        private Task TryOpenMapAndWait()
        {
            IRequest<UnitSerializable> request = _eventBusService.PublishRequest<UnitSerializable>("BRITEVEX.ChipsProgressBar", "TryOpenMap");
            try
            {
                return request.Task;
            }
            catch (Exception ex)
            {
                Log.Error("Can not open map.", ex);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Regular spins have no feature animation during general win lines; a zero-length empty
        /// action keeps the hook's result non-null.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringGeneralWinLines()
        {
            return new EmptyIntervalAction(0);
        }

        /// <summary>
        /// When the current response reports a finished respin, no line animation is built at all;
        /// in every other case the base behaviour applies unchanged.
        /// </summary>
        protected override AbstractIntervalAction BuildRegularLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse, PlayAnimationContext playAnimationContext, bool playGeneralWinAfterBonus = true)
        {
            if (currentResponse.Respin.IsRespinFinished)
            {
                return new EmptyIntervalAction(0);
            }
            
            return base.BuildRegularLineAnimation(currentResponse, previousResponse, playAnimationContext, playGeneralWinAfterBonus);
        }

        /// <summary>
        /// Delegates to the shared builder so regular spins and free spins play the same reel-start
        /// set.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            return _animationBuilder.GetFeatureAnimationDuringReelsStart(FeaturesEventDto);
        }
    }
}
