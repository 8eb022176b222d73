/*
 * Customizes the respin animations of a cash-slot game by overriding the base builders and by
 * attaching lazy animations to transitions of the respin game state machine. OnInitialize
 * subscribes to the slot state's respin start and stop events, which switch the personal jackpots
 * panel between "fs" and "regular", and registers the transition animations. OnDispose removes the
 * subscriptions. Each builder combines series or parallel action builders gated by
 * FeaturesEventDto and usually wraps the base animation. AddConfiguration has to be called before
 * any builder runs, because nearly all of them read _configuration.
 */
namespace BRITEVEX.Machines.Games.Game518.Slot.Animations
{
	using Autofac;
	using global::EventBus.Extensions;
	using MinigameEngine.Scene;
	using Monosyne.Actions;
	using Monosyne.Actions.Interval;
	using Monosyne.Components;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using global::ReelsEngine;
	using Shared_code.Utils.Extentions;
	using BRITEVEX.AnimationActions;
	using BRITEVEX.AnimationActions.StateMachine;
	using BRITEVEX.AnimationPlayer.Contracts;
	// using BRITEVEX.Machines.BetLimitation.Actions; (a namespace the program does not hold; nothing of it is used here)
	using BRITEVEX.Machines.Controllers.Events;
	using BRITEVEX.Machines.Games.Game518.Model.Features;
	using BRITEVEX.Machines.Games.Game518.Slot.Precog;
	using BRITEVEX.Machines.Slots;
	using BRITEVEX.Machines.Slots.Components.Composite;
	using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
	using BRITEVEX.Machines.Slots.Games.Common;
	using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
	using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
	// using BRITEVEX.Machines.SlotEngine.Core.Actions.MultiIndependentReelEngine; (a namespace the program does not hold; nothing of it is used here)
	using BRITEVEX.Machines.Networking.Model;
	using BRITEVEX.Machines.Slots.Games.Common.Actions.AnimationPlayer;
	using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
	using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
	using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
	using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;
	using BRITEVEX.Shared.Common;

	internal class WitchinWinsRespinAnimationComponent : CashSlotRespinAnimationComponent
	{
		/// <summary>
		/// Assigned only by AddConfiguration, not by the constructor, so it stays null until then
		/// and any builder that reads feature or set ids from it would throw.
		/// </summary>
		private ISlotComponents518Configuration _configuration;

		/// <summary>
		/// Taken from the animation player component once, at construction, and used only to wait
		/// for the anticipation channel to stop.
		/// </summary>
		private readonly IChannelControllable _animationPlayer;

		private readonly global::EventBus.IEventBusPublisher _eventBusPublisher;

		private readonly global::EventBus.IEventBusService _eventBusService;

		private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;

		public WitchinWinsRespinAnimationComponent(MachinesEventAggregator machinesEventAggregator,
			ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
			MultiIndependentReelEngineEventSystemComponent engineComponent,
			DefaultMultiEngineReelEngineComponent reelEngineComponent,
			AnimationPlayerComponent animationPlayerComponent,
			global::EventBus.IEventBusService eventBusService,
			global::EventBus.IEventBusPublisher eventBusPublisher)
			: base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
		{
			_animationPlayer = animationPlayerComponent.AnimationPlayer;
			_eventBusPublisher = eventBusPublisher;
			_eventBusService = eventBusService;
			_reelEngineComponent = reelEngineComponent;
		}

		public void AddConfiguration(ISlotComponents518Configuration configuration)
		{
			_configuration = configuration;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// These subscriptions are paired with the unsubscriptions in OnDispose.
			GameEnvironment.SlotState.StartGeneralRespin += OnRespinBegin;
			GameEnvironment.SlotState.StopGeneralRespin += OnRespinEnd;

			// The cast requires the environment's state machine to be the respin variant over
			// SpinResponseEx; any other type throws InvalidCastException here during
			// initialization.
			var gameStateMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
			// Factories are registered rather than finished actions, so each animation is built
			// later and reads FeaturesEventDto and _configuration at that time.
			gameStateMachine.BeginRespinsToRespins.SetLazyAnimation(() => BeginRespinsToRespinsAction());
			gameStateMachine.EndRespinsToIdle.SetLazyAnimation(() => EndRespinsToIdleAction());
			// Ending respins into the end of free spins reuses the idle ending, while both
			// transitions into free spins below use the variant that also starts the free spin
			// background sound.
			gameStateMachine.EndRespinsToEndFreeSpin.SetLazyAnimation(() => EndRespinsToIdleAction());
			gameStateMachine.EndRespinsToFreeSpin.SetLazyAnimation(() => EndRespinsToFreeSpinsAction());
			gameStateMachine.EndOfRespinsToBeginFreeSpin.SetLazyAnimation(() => EndRespinsToFreeSpinsAction());
		}
		
		protected override void OnDispose()
		{
			// Removing the handlers stops the slot state from keeping a reference to this
			// component and calling it after disposal.
			GameEnvironment.SlotState.StartGeneralRespin -= OnRespinBegin;
			GameEnvironment.SlotState.StopGeneralRespin -= OnRespinEnd;

			base.OnDispose();
		}

		protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
		{
			// Personal jackpot popups are closed over the event bus before the coin grab win popup
			// appears, and the event still continues to base handling.
			if (SlotEventDispatcher.SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
			{
				_eventBusPublisher.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
			}

			return base.HandleEvent(e);
		}

		protected override AbstractIntervalAction BuildMakeRequestToStopBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			// The precog sequence replaces the base stop only when the response counts no free
			// spins and the helper approves rendering; in every other case the base sequence is
			// used unchanged.
			if (CurrentResponse.TotalFreeSpins == 0
				&& PrecogAnimationHelper.ShouldRenderPrecog(FeaturesEventDto, _configuration))
			{
				// The precog animation set runs in parallel with a series made of the precog delay
				// set, then the reel stop, then stopping the spin sound, so the reels stop only
				// after the delay set finishes.
				var parallelActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
				var seriesActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

				parallelActionBuilder.AddSetIfFeatureAvailable(_configuration.PrecogFeatureId, _configuration.PrecogAnimationSetId);
				seriesActionBuilder.AddSetIfFeatureAvailable(_configuration.PrecogFeatureId, _configuration.PrecogDelaySetId);
				seriesActionBuilder.Add(ReelsAnimationBuilderComponent.BuildReelsStopAnimation(ReelsStopAnimationDto));
				seriesActionBuilder.Add(StopStartSpinSound(GetRegularSoundModel()));

				parallelActionBuilder
					.AppendBuilder(seriesActionBuilder);

				return parallelActionBuilder.Build();
			}

			return base.BuildMakeRequestToStopBeginRespinsAnimation(currentResponse, previousResponse);
		}

		protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			// The respin node is found by breadth-first search each time this animation is built.
			var respin = GameEnvironment.RootScene.BfSearch<ControlNode>("respin");
			var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			// When the anticipation feature is present, the sequence first waits for the
			// anticipation channel to stop, then moves the respin node to the show state, then
			// runs the base sequence.
			builder.AddActionIfFeatureAvailable("AnticipationFeature", new WaitForChannelStopAction("AnticipationChannel", _animationPlayer));
			builder.Add(new ChangeStateAction(_configuration.ShowRsStateId, () => respin.StateMachine, false));
			builder.Add(base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse));

			return builder.Build();
		}

		protected override AbstractIntervalAction BuildRespinsLineAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var seriesActionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			// Order depends on the response: when the next spin will be the first respin, the base
			// line animation plays before the coin grab "Anim Set"; on later respins the set plays
			// first.
			if (currentResponse.Respin.NextSpinWillBeFirstRespin)
			{
				seriesActionBuilder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));
				seriesActionBuilder.AddSetIfFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId, "Anim Set");
			}
			else
			{
				seriesActionBuilder.AddSetIfFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId, "Anim Set");
				seriesActionBuilder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));
			}
			return seriesActionBuilder.Build();
		}

		protected override AbstractIntervalAction GetFeatureAnimationAfterReelsStop()
		{
			var animationBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			// The bottom panel is disabled only when the coin grab feature is available; otherwise
			// an empty series is returned. It is enabled again at the end of respins.
			if (FeaturesEventDto.IsFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId))
			{
				animationBuilder.Add(GetDisableBottomPanelAction());
			}
			return animationBuilder.Build();
		}

		protected override AbstractIntervalAction BuildInitToRespinsRecoveryAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var panel = GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel");
			var respin = GameEnvironment.RootScene.BfSearch<ControlNode>("respin");
			// Recovery runs everything at once: the base recovery, the panel's "fs" state, the
			// respin show state, and the coin grab "Recovery Set".
			var animationBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);
			animationBuilder.Add(base.BuildInitToRespinsRecoveryAnimation(currentResponse, previousResponse));
			animationBuilder.Add(new ChangeStateAction("fs", () => panel.StateMachine, false));
			animationBuilder.Add(new ChangeStateAction(_configuration.ShowRsStateId, () => respin.StateMachine, false));
			animationBuilder.AddSetIfFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId, "Recovery Set");

			return animationBuilder.Build();
		}

		/// <summary>
		/// Runs on StartGeneralRespin and looks up the panel by id on every call.
		/// </summary>
		private void OnRespinBegin(SpinResponseEx response)
		{
			var panel = GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel");
			panel.PostStateMachineEvent("fs");
		}

		private void OnRespinEnd(SpinResponseEx response)
		{
			var panel = GameEnvironment.RootScene.FindById<ControlNode>("personal_jackpots_panel");
			panel.PostStateMachineEvent("regular");
		}

		protected override AbstractIntervalAction BuildStopToEndRespinsAnimation(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
		{
			var builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			// The end sequence plays the coin grab and respin end sets and the stop-spin sound
			// set, then the base ending, then enables the bottom panel, and finally dispatches
			// EnableMaxBetSpin.
			builder.AddSetIfFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId, "End Set");
			builder.AddSetIfFeatureAvailable("Respin", "End Set");
			builder.AddSetIfFeatureAvailable("RespinBackgroundSoundFeature", "RespinStopSpinSoundFeature");
			builder.Add(base.BuildStopToEndRespinsAnimation(currentResponse, previousResponse));
			builder.Add(GetEnableBottomPanelAction());
			builder.Add(new DispatchEventAction(GameEnvironment.SlotEventDispatcher, new SlotEventDispatcher.SimpleEventWithId("EnableMaxBetSpin", null), true));

			return builder.Build();
		}

		/// <summary>
		/// Built lazily for the transition from beginning respins into respins.
		/// </summary>
		private AbstractIntervalAction BeginRespinsToRespinsAction()
		{
			var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			actionBuilder
				.AddSetIfFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId, _configuration.InitialAnimationSetId);
			return actionBuilder.Build();
		}

		private AbstractIntervalAction EndRespinsToIdleAction()
		{
			var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);
			actionBuilder.AddSetIfFeatureAvailable(_configuration.CoinsGrabIconsAnimationFeatureId, _configuration.DisposeSetId);
			// After the dispose set, any postponed mega win popup is requested, and then the
			// custom-order popup event is dispatched downward from Parent; both steps are instant
			// functions.
			actionBuilder.Add(new FuncIntervalAction(() => _eventBusService.PublishSimple("MegaWinPopup", "ShowPostponedMegaWinPopupEvent"), true));
			actionBuilder.Add(new FuncIntervalAction(() => Parent.DispatchDivingEvent(new ShowPopupInCustomOrderEvent()), true));
			return actionBuilder.Build();
		}

		private AbstractIntervalAction EndRespinsToFreeSpinsAction()
		{
			var actionBuilder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

			// Nests the complete idle ending, including both popup steps, before the free spin
			// background sound event.
			actionBuilder.Add(EndRespinsToIdleAction());
			actionBuilder.Add(
				new DispatchEventAction(
					GameEnvironment.SlotEventDispatcher,
					new SlotEventDispatcher.SimpleEventWithId("PlayFreeSpinBackgroundSoundEvent", null),
					true
				)
			);

			return actionBuilder.Build();
		}
	}
}
