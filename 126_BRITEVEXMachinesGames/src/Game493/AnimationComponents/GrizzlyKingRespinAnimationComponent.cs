/*
 * Builds the respin animation sequences for this game by wrapping each base cash-slot respin
 * animation in a composite builder tied to FeaturesEventDto, which adds feature-specific set
 * actions before or after the base sequence. Most builders run their steps in series, and the
 * line-win builder runs them in parallel. During initialization, a lazily built idle-to-respin
 * animation is registered on the game state machine, and it reuses the plain base recovery
 * sequence. Incoming events also pass through a hook that closes popups on one event before normal
 * handling continues.
 */
using Monosyne.Actions.Base;
using Monosyne.Actions.Interval;
using EventBus;
using EventBus.Extensions;
using Core.Controllers.Infra.Events;
using Monosyne.Actions.Instant;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Games.Game493.GameStateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Shared.Configuration;
using BRITEVEX.Machines.Shared.ReelsData.DataManager;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ActionsEx;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Shared;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;

namespace BRITEVEX.Machines.Games.Game493.AnimationComponents
{
    /// <summary>
    /// Respin animation component for the GrizzlyKing game
    /// </summary>
    internal class GrizzlyKingRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        /// <summary>
        /// Used only to publish the close-popups message in HandleEvent.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly GrizzlyKingAnimationBuilder _animationBuilder;


        public GrizzlyKingRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
                                                    ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
                                                    MultiIndependentReelEngineEventSystemComponent engineComponent,
                                                    IEventBusPublisher eventBusPublisher)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusPublisher = eventBusPublisher;
            // Each component gets its own builder instance, which supplies the reel-start feature
            // animation.
            _animationBuilder = new GrizzlyKingAnimationBuilder();
        }

        protected override void OnInitialize()
        {
            // Base initialization runs first so the inherited state is set up before the state
            // machine is touched. The cast throws if the environment's state machine is not this
            // game's extended type. Passing a method rather than an action defers the build until
            // the transition needs it.
            base.OnInitialize();
            ((GrizzlyKingExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine).IdleToBeginRespin.SetLazyAnimation<GrizzlyKingIdleToRespins<SpinResponseEx>>(BuildIdleToBeginRespins);
           
        }

        protected override bool HandleEvent(IEvent e)
        {
            // The popup close is a side effect only, so the event still reaches the base handler
            // below whatever its type.
            if(e.IsSimpleEvent("ShowWinCoinGrabPopupEvent"))
            {
                _eventBusPublisher.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }

            return base.HandleEvent(e);
        }

        public override AbstractIntervalAction BuildImmediatelyStopToStopAnimation()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // The set step is queued ahead of the base stop animation, so it plays before the
            // reels finish stopping in the series.
            builder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            builder.Add(base.BuildImmediatelyStopToStopAnimation());
            return builder.Build();
        }


        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // Here the base transition plays first, and the feature sets follow it in series.
            builder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));


            builder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");
            builder.AddSetIfFeatureAvailable("Fast Cash", "sound_anim");
            builder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            return builder.Build();
        }


        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            // On recovery, the three feature sets come before the base sequence, so they play
            // before it.
            builder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "Show Set");
            builder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            builder.AddSetIfFeatureAvailable("Fast Cash", "Anim Set");
            builder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));
            return builder.Build();
        }



        private AbstractIntervalAction BuildIdleToBeginRespins()
        {
            // Calling the base method skips this class's override, so this idle-to-respin path
            // leaves out the three recovery sets. It reads the responses stored on the base
            // component when the lazy animation is built.
            return base.BuildInitToRespinsRecoveryAnimation(base.CurrentResponse, base.PreviousResponse);
        }


        protected override AbstractIntervalAction BuildStopToRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Anim Set");
            builder.Add(base.BuildStopToRespinsAnimation(currentResponse, previousResponse));
            return builder.Build();
        }

        /// <summary>
        /// The end sequence runs in series. It hides one set and shows the jackpot set, waits a
        /// fixed delay, updates the coin set and plays the jackpot end set. It then re-enables the
        /// bottom panel before the base end animation runs.
        /// </summary>
        protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            builder.AddSetIfFeatureAvailable("LastIconInRowAnticipationFeature", "Hide Set");
            builder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "Show Set");
            // The delay separates showing the jackpot set from the coin update that follows it.
            builder.Add(new DelayAction(1500));
            builder.AddSetIfFeatureAvailable("CoinsGrabFeature", "Update Set");
            builder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "end");

            // This matches the panel disable in GetFeatureAnimationAfterReelsStop, so the panel is
            // usable again once respins end.
            builder.Add(GetEnableBottomPanelAction());
            builder.Add(base.BuildStopToEndRespinsAnimation(currentResponse, previousResponse));
           
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // A parallel builder lets the jackpot show set play at the same time as the base line
            // animation, not before it.
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            builder.AddSetIfFeatureAvailable("JackpotWinAnticipationFeature", "Show Set");
            builder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            // The bottom panel is disabled only when the jackpot feature is available. Otherwise a
            // zero-length empty action is returned, so callers always get an action to run.
            return
                FeaturesEventDto.IsFeatureAvailable("JackpotWinAnticipationFeature")
                    ? base.GetDisableBottomPanelAction()
                    : new EmptyIntervalAction(0);
        }

        protected override AbstractIntervalAction GetFeatureAnimationDuringReelsStart()
        {
            // The work is delegated to the builder created in the constructor, which is given the
            // current feature data.
            return _animationBuilder.GetFeatureAnimationDuringReelsStart(FeaturesEventDto);
        }
    }
}
