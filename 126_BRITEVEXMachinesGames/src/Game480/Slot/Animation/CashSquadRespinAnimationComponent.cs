/*
 * Builds the respin animations for a cash slot. OnInitialize finds three scene nodes and attaches
 * animations to three state machine transitions: entering respins from idle or bonus, and ending
 * respins to idle. The stop-to-begin-respins animation runs with the CoinsGrabFeature bottom panel
 * disabled. The first respin's line animation gets expanding-wild and win-line sets before the
 * base lines. The node fields are set only in OnInitialize, and the indicator animation reads them
 * through closures, so initialization must come before those transitions play.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.Animation
{
    using System;
    using Core.Controllers.Infra.Events;
    using GameStateMachine;
    using JetBrains.Annotations;
    // using Machines.MachineStateMachine.Controllers.Events; (a namespace the program does not hold; nothing of it is used here)
    using Machines.Networking.Model;
    using Machines.Slots;
    using Machines.Slots.Games.Common.ReelActions;
    using Monosyne.Scene.V3;
    using BRITEVEX.AnimationPlayer.Contracts;
    using Machines.Slots.Games.Common.CashSlotComponents.AnimationComponents;
    using Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes;
    using Machines.Slots.Games.Common.Commands;
    using Machines.Slots.Games.Common.Commands.Base;
    using global::EventBus;
    using global::EventBus.Extensions;
    using Machines.Slots.Games.Common.Features.FeatureEvent;
    using Machines.Slots.Games.Common.FeatureManager.AbstractAction;
    using Machines.Slots.Games.Common.AnimationPlayer;
    using Machines.Slots.Games.Common.Actions.AnimationPlayer;
    using Machines.Slots.Games.Common.Actions.Builders;
    // using Machines.Slots.Games.Common.NodesEngine.Extensions; (a namespace the program does not hold; nothing of it is used here)
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.AnimationActions.Text;
    using BRITEVEX.SlotEventDispatcher;
    internal class CashSquadRespinAnimationComponent : CashSlotRespinAnimationComponent
    {
        public CashSquadRespinAnimationComponent(
            MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent,
            MultiIndependentReelEngineEventSystemComponent engineComponent,
            IEventBusService eventBusService,
            AnimationPlayerComponent animationPlayerComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, engineComponent)
        {
            _eventBusService = eventBusService;
            // Only the player is kept; BuildEndRespinsToIdle uses it to wait for a channel to
            // stop.
            _animationPlayer = animationPlayerComponent.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            ContainerNode rootNode = GameEnvironment.RootScene;
            _textContainer = rootNode.BfSearch<ControlNode>("respin");
            _explosion = rootNode.BfSearch<ControlNode>("explosion");
            // This search starts from _explosion, not the root, so it depends on the line above
            // having found that node.
            _textBox = _explosion.BfSearch<AbstractNode>("numm_fs");

            // This is a direct cast, so it throws InvalidCastException if the environment holds a
            // different state machine type.
            var machine = (CashSquadExtendedGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            // Both ways into respins share one indicator animation, while the end transition takes
            // BuildEndRespinsToIdle itself as its factory.
            machine.IdleToBeginRespin.SetLazyAnimation(() => new GCFriendlyLazyAction(SetStartFsIndicator));
            machine.BonusToBeginRespin.SetLazyAnimation(() => new GCFriendlyLazyAction(SetStartFsIndicator));
            machine.EndRespinsToIdle.SetLazyAnimation(BuildEndRespinsToIdle);
        }

        protected override bool HandleEvent(IEvent e)
        {
            // Publishing the close request does not consume the event; it still reaches the base
            // handler below.
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowWinCoinGrabPopupEvent"))
            {
                _eventBusService.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
            }

            return base.HandleEvent(e);
        }

        protected override AbstractIntervalAction BuildStopToBeginRespinsAnimation(
            SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // In series, the panel stays disabled for the whole base animation and is re-enabled
            // only after it ends.
            return new SeriesAction(
                DisableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature"),
                base.BuildStopToBeginRespinsAnimation(currentResponse, previousResponse),
                EnableBottomPanelByFeatureId(_eventBusService, "CoinsGrabFeature", true));
        }

        protected override AbstractIntervalAction BuildRespinsLineAnimation(
            SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            ICompositeActionBuilder builder = CompositeActionBuilder.CreateSeriesActionBuilder(FeaturesEventDto);

            // Only the spin that leads into the first respin gets the extra sets; later respins
            // add just the base animation.
            if (currentResponse.Respin.NextSpinWillBeFirstRespin)
            {
                IFeatureBuilderGeneralInfo builderGeneralInfo = FeaturesEventDto.GetFeatureBuilderInfo("Win Lines");
                // If "Win Lines" is unavailable, the expanding-wild start set is skipped as well.
                if (builderGeneralInfo.IsAvailable)
                {
                    builder.Add(new GetFeatureAnimationCommand(FeaturesEventDto, "Expanding Wild", "Start Set").GetCommandResult());

                    // The sound uses the CurrentResponse property's win amount, not the parameter,
                    // and plays alongside the win lines set.
                    builder.Add(new ParallelInterval(
                        PushEmotionSound(CurrentResponse.WinAmount),
                        FeaturesEventDto.GetAnimationById(builderGeneralInfo.Id, "General win lines Set")));
                }
            }

            // Always appended last, so the base line animation follows any first-respin sets.
            builder.Add(base.BuildRespinsLineAnimation(currentResponse, previousResponse));

            return builder.Build();
        }

        private AbstractIntervalAction SetStartFsIndicator()
        {
            // The three changes run in parallel with turbo off; each lambda reads its node field
            // only when the action uses it.
            return new ParallelInterval(
                new ChangeStateAction("show", new Func<Monosyne.Fsm.BaseState>(() => _explosion.StateMachine), turbo: false),
                new ChangeTextAction(3.ToString(), new Func<AbstractNode>(() => _textBox), turbo: false),
                new ChangeStateAction("rs_many", new Func<Monosyne.Fsm.BaseState>(() => _textContainer.StateMachine), turbo: false));
        }

        [NotNull]
        private AbstractIntervalAction BuildEndRespinsToIdle()
        {
            // Order matters: the multi feature starts, then the feature queue, then the sequence
            // blocks until the "CashSquadReelEngineComponent" channel stops.
            return new SeriesAction(
                new StartFeatureAction(
                    "CashSquadMultiFeatureId",
                    0,
                    GameEnvironment.SlotEventDispatcher),
                new StartFeatureAction(
                    "CashSquadFeatureQueueId",
                    0,
                    GameEnvironment.SlotEventDispatcher),
                new WaitForChannelStopAction(
                    "CashSquadReelEngineComponent",
                    _animationPlayer));
        }

        private readonly IEventBusService _eventBusService;
        private readonly IChannelControllable _animationPlayer;

        /// <summary>
        /// These stay null until OnInitialize runs.
        /// </summary>
        private ControlNode _textContainer;
        private ControlNode _explosion;

        private AbstractNode _textBox;
    }
}
