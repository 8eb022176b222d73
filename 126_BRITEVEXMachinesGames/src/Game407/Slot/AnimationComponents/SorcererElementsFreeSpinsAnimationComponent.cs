/*
 * Drives the free-spins animations for the Bagua collection and competition features. On
 * initialize it hands its end-of-free-spins builder to the game state machine's
 * free-spins-to-bonus transition, so free spins ending into a bonus or into idle share one end
 * animation. Hooks around the win lines manage the competition sets and the bottom panel, and send
 * background-sound events. An init event queues the start animations on a named player channel.
 * Each set is added only when FeaturesEventDto reports its feature as available.
 */
using Monosyne.Actions.Interval;
using Core.Controllers.Infra.Events;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Games.Game407.Slot.MultiEngine;
using BRITEVEX.Machines.Games.Game407.Slot.MultiEngine.Transitions;

namespace BRITEVEX.Machines.Games.Game407.Slot.AnimationComponents
{
    internal class SorcererElementsFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        /// <summary>
        /// Player taken from the AnimationPlayerComponent in the constructor; AddInitAnimation
        /// queues actions on its channels.
        /// </summary>
        private readonly IChannelControllable _animationPlayer;
        
        public SorcererElementsFreeSpinsAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent)
        {
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            ((SorcererElementsExtendedGameStateMachine) GameEnvironment.GameStateMachine).SorcererElementsEndOfFreeSpinsToBonus.SetLazyAnimation(BuildEndFreeSpinAnimation);
        }
        
        protected override bool HandleEvent(IEvent e)
        {
            // Queues the init animations and still passes the event to the base handler, so base
            // handling of the same event still runs.
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                AddInitAnimation();
            }
			
            return base.HandleEvent(e);
        }
		
        /// <summary>
        /// The same transition and competition start sets as the bonus-to-free-spins animation.
        /// Here they go into "InitChannel" instead of being returned to a transition.
        /// </summary>
        private void AddInitAnimation()
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            
            builder.AddSetIfFeatureAvailable("TransitionFeature", "Anim Set");
            builder.AddSetIfFeatureAvailable("CompetitionFeature", "Start Set");
            builder.AddSetIfFeatureAvailable("CompetitionFeature", "UpdateUiColorSetId");
            
            _animationPlayer.AddInChannel("InitChannel", builder.Build());
        }
        
        protected override AbstractIntervalAction BuildEndFreeSpinToIdle()
        {
            // Runs the end animation alongside the MedalsUpdateEvent dispatch, so the medal update
            // does not wait for the animation to finish.
            return new ParallelInterval(
                BuildEndFreeSpinAnimation(),
                new DispatchEventAction
                (
                    GameEnvironment.SlotEventDispatcher,
                    new SimpleEventWithId("MedalsUpdateEvent")
                )
            );
        }
        
        /// <summary>
        /// Also used for the free-spins-to-bonus transition set in OnInitialize. The competition
        /// hide set runs in parallel with a series in which the transition animation finishes
        /// before the Bagua update set starts.
        /// </summary>
        protected AbstractIntervalAction BuildEndFreeSpinAnimation ()
        {
            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
            var seriesActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            seriesActionBuilder.AddSetIfFeatureAvailable("TransitionFeature", "Anim Set");
            seriesActionBuilder.AddSetIfFeatureAvailable("BaguaCollection", "Update Set");
            

            builder.AddSetIfFeatureAvailable("CompetitionFeature", "Hide Set");
            builder.AppendBuilder(seriesActionBuilder);


            return builder.Build();
        }
        
        /// <summary>
        /// Plays the Bagua start set and then its end set, in order, after the win lines.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            actionBuilder.AddSetIfFeatureAvailable("BaguaCollection", "Start Set");
            actionBuilder.AddSetIfFeatureAvailable("BaguaCollection", "End Set");

            return actionBuilder.Build();
        }
        
        /// <summary>
        /// This hook lowers the background sound before the general win lines, and the next hook
        /// sends the fade-up event after them.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeGeneralWinLines()
        {
            return new DispatchEventAction
            (
                GameEnvironment.SlotEventDispatcher,
                new SimpleEventWithId("PlayLowBackgroundSoundEvent")
            );
        }
        
        protected override AbstractIntervalAction GetFeatureAnimationAfterGeneralWinLines()
        {
            return new DispatchEventAction
            (
                GameEnvironment.SlotEventDispatcher,
                new SimpleEventWithId("PlayFadeUpBackgroundSoundEvent")
            );
        }
        
        /// <summary>
        /// Competition sequence before win lines: animate, update the UI colour and win amount,
        /// re-enable the bottom panel, then play the end set. The panel is the one disabled in
        /// GetFeatureAnimationAfterReelsStop.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationBeforeWinLines()
        {
            var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
            actionBuilder.AddSetIfFeatureAvailable("CompetitionFeature", "Anim Set");
            actionBuilder.AddSetIfFeatureAvailable("CompetitionFeature", "UpdateUiColorSetId");
            actionBuilder.AddSetIfFeatureAvailable("CompetitionFeature", "UpdateWinAmountSetId");
            actionBuilder.AddActionIfFeatureAvailable("CompetitionFeature", GetEnableBottomPanelAction());
            actionBuilder.AddSetIfFeatureAvailable("CompetitionFeature", "End Set");
            return actionBuilder.Build();
        }
        
        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var competitionIsAvailable = FeaturesEventDto.IsFeatureAvailable("CompetitionFeature");
            // Disables the bottom panel only when the competition feature is available, matching
            // the re-enable step before win lines. Otherwise it returns an EmptyIntervalAction
            // built with 0.
            return competitionIsAvailable ? GetDisableBottomPanelAction() : new EmptyIntervalAction(0);
        }
    }
}
