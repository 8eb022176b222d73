/*
 * Adds coins-grab and fly-coin behaviour to the cash-slot respin animations. OnInitialize
 * subscribes to general respin start and stop and caches a win text node; OnDispose removes both
 * subscriptions. The start and stop handlers switch the personal jackpots panel to "fs" and back
 * to "regular". The respin builders wrap the base animations in series. Entering respins plays the
 * fly-coin sequence and then waits on the fly and anticipation channels. Line animations place the
 * coins-grab "Anim Set" before or after the base animation. The bottom panel is disabled after the
 * reels stop and re-enabled at the end of respins. Recovery sets the panel state in parallel with
 * the base animation.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Actions;
using Monosyne.Actions.Factories;
using Monosyne.Actions.Interval;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Factories;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Contracts.Enums;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
using BRITEVEX.Machines.Slots.Games.Common.EventsManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using SM.SharedTypes.Contracts.ReelsEngine;
using Monosyne.Ext;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game492.Slot.AnimationComponents
{
    internal class MolezillaRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
	    /// <summary>
	    /// Used for channel playback, for the channel waits and for the temporary-channel update
	    /// set.
	    /// </summary>
	    private readonly IChannelControllable _animationPlayer;
        /// <summary>
        /// Publishes the popup-closing message when the win popup event arrives.
        /// </summary>
        private readonly IEventBusPublisher _eventBusPublisher;
        /// <summary>
        /// This is assigned only in OnInitialize, so HandleEvent relies on initialization having
        /// run before the welcome popup event.
        /// </summary>
        private TextRendererNode _winAmountText;

        public MolezillaRespinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent engineComponent, 
            AnimationPlayerComponent animationPlayerComponent,
            IEventBusPublisher eventBusPublisher)
            :base(machinesEventAggregator,
                reelsAnimationBuilderComponent,
                engineComponent)
        {
	        _animationPlayer = animationPlayerComponent.AnimationPlayer;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnInitialize()
        {
            // The base initializes first, and then the respin handlers are attached.
            base.OnInitialize();
            GameEnvironment.SlotState.StartGeneralRespin += OnRespinBegin;
            GameEnvironment.SlotState.StopGeneralRespin += OnRespinEnd;
            // A breadth-first search finds the "win_amount" control, and a second search inside it
            // finds the "numm_fs" text renderer.
            _winAmountText = Scenes.ReelScene.BfSearch<ControlNode>("win_amount").BfSearch<TextRendererNode>("numm_fs");
        }

        protected override void OnDispose()
        {
            // These detach the same handlers attached in OnInitialize, so slot state stops calling
            // into this component after disposal.
            GameEnvironment.SlotState.StartGeneralRespin -= OnRespinBegin;
            GameEnvironment.SlotState.StopGeneralRespin -= OnRespinEnd;
            base.OnDispose();
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Both popup reactions are side effects only; the event still reaches the base
            // handler, whose result is returned.
            if (BRITEVEX.SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
            {
                // This sends "PersonalJackpots.CloseAllPopups" as a simple event on the
                // "InternalSlot" bus channel.
                _eventBusPublisher.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }
            if (BRITEVEX.SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "ShowWelcomeCoinGrabPopupEvent"))
            {
                // This clears the cached win amount text node.
                _winAmountText.TextLineRenderer.Text = string.Empty;
            }
            return base.HandleEvent(e);
        }

        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The series builder makes each added step wait for the previous one to finish.
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Inside this branch the intro set is fetched directly with GetAnimationById, because
            // availability is already checked.
            if (FeaturesEventDto.IsFeatureAvailable("FlyCoinFeature"))
            {
                builder.Add(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "Intro Set"));
                // These are the same three fly-coin animations as the regular spin, but without
                // the delay and the bonus-game start.
                builder.Add(new PlayInChannelAction("FlyChanellId",
                    new SeriesAction(FeaturesEventDto.GetAnimationById("FlyCoinFeature", "FlyAnim"), FeaturesEventDto.GetAnimationById(
                                "FlyCoinFeature",
                                "SplashAfterFly"), FeaturesEventDto.GetAnimationById(
                                "FlyCoinFeature",
                                "DisposeActions")), _animationPlayer));

                // An explicit wait holds the series until the fly channel stops, before
                // anticipation and the base respin start.
                builder.Add(new WaitForChannelStopAction("FlyChanellId", _animationPlayer));
            }

            // This wait runs whether or not FlyCoinFeature is available, so the base respin start
            // never overlaps anticipation playback.
            builder.Add(new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));

			builder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));

            return builder.Build();
        }

        protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // When the next spin is the first respin, the base line animation plays before the
            // coins-grab set; on later respins the set plays first.
            if (currentResponse.Respin.NextSpinWillBeFirstRespin)
            {
                builder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));
                builder.AddSetIfFeatureAvailable("CoinsGrabIconsAnimationFeature", "Anim Set");
            }
            else
            {
                builder.AddSetIfFeatureAvailable("CoinsGrabIconsAnimationFeature", "Anim Set");

                builder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));
            }
            
            return builder.Build();
        }

        protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
        {
            var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            if (FeaturesEventDto.IsFeatureAvailable("CoinsGrabIconsAnimationFeature"))
            {
                // The panel is disabled only when the coins-grab feature is available; otherwise
                // this returns an empty series.
                builder.Add(GetDisableBottomPanelAction());
            }
            return builder.Build();
        }

        protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // The panel is looked up at build time and captured by the lambda below, which reads
            // its state machine only when the action runs.
            var panel = GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel");

            var builder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            // The base recovery, the "fs" state change and the recovery set all run in parallel.
            builder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));

            builder.Add(new ChangeStateAction("fs", () => panel.StateMachine));

            builder.AddSetIfFeatureAvailable("CoinsGrabIconsAnimationFeature", "Recovery Set");

            return builder.Build();
        }

		private void OnRespinBegin(SpinResponseEx response)
		{
		    // The panel is switched here through PostStateMachineEvent, while recovery switches it
		    // through ChangeStateAction.
		    GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel").PostStateMachineEvent("fs");
			
			// This plays in a temporary channel straight from the event handler, outside any
			// sequence built by this component.
			_animationPlayer.PlayInTemporaryChannel(FeaturesEventDto.GetAnimationById("CoinsGrabIconsAnimationFeature", "Update Set"));
		}

		private void OnRespinEnd(SpinResponseEx response)
		{
		    GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel").PostStateMachineEvent("regular");
		}

		protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

			builder.AddSetIfFeatureAvailable("CoinsGrabIconsAnimationFeature", "Anim Set");

			builder.Add(base.BuildStopToEndRespinsAnimation(currentResponse, previousResponse));

			// The panel is re-enabled after the base ending animation, and unconditionally,
			// although the disable above depends on feature availability.
			builder.Add(GetEnableBottomPanelAction());

		    return builder.Build();
		}
    }
}
